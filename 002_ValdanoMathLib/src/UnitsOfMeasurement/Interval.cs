using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Valdano.MathLib.Analysis;

namespace Valdano.MathLib.UnitsOfMeasurement
{
    /// <summary>
    ///     Represents an interval of values.
    /// </summary>
    /// <typeparam name="TDimension">The dimension of the interval</typeparam>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    [XmlType(TypeName = @"Valdano.MathLib.UnitsOfMeasurement.Interval`1", Namespace = "")]
    [XmlRoot(Namespace = "", ElementName = @"Interval", IsNullable = false)]
    public struct Interval<TDimension> : IEquatable<Interval<TDimension>>, IComparable<Interval<TDimension>>, ISerializable
        where TDimension : Dimension<TDimension>, new()
    {
        #region Fields

        private TDimension mUnit;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Interval{TDimension}"/> struct.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        public Interval(Valdano.MathLib.Analysis.Interval value, TDimension unit)
            : this()
        {
            this.Value = value;
            Unit = unit;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Interval{TDimension}" /> struct.
        /// </summary>
        /// <param name="start">The start value of the interval.</param>
        /// <param name="end">The end value of the interval.</param>
        public Interval(Measurement<TDimension> start, Measurement<TDimension> end)
            : this()
        {
            this.Value = new Valdano.MathLib.Analysis.Interval(start.ToDefault().Value, end.ToDefault().Value);
            this.Unit = new TDimension();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Interval{TDimension}"/> struct.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        public Interval(Valdano.MathLib.Analysis.Interval value, string unit)
            : this(value, Dimension<TDimension>.FromString(unit))
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        [XmlIgnore]
        public TDimension Unit
        {
            get { return mUnit ?? (mUnit = new TDimension()); }
            set { mUnit = value; }
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        [XmlAttribute(AttributeName = @"unit", DataType = "string")]
        public string UnitString
        {
            get { return Unit.Unit.Name; }
            set { Unit = Dimension<TDimension>.FromString(value); }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [XmlElement("Value", typeof(Valdano.MathLib.Analysis.Interval))]
        public Valdano.MathLib.Analysis.Interval Value { get; set; }

        /// <summary>
        /// Gets the length of the range.
        /// </summary>
        /// <value>
        /// The length of the range.
        /// </value>
        [XmlIgnore]
        public Measurement<TDimension> Length { get { return End - Start; } }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the interval with a start value.
        /// </summary>
        /// <value>
        /// The start value.
        /// </value>
        public Measurement<TDimension> Start { get { return new Measurement<TDimension>(Value.Start, Unit); } }

        /// <summary>
        /// Gets the interval with an end value.
        /// </summary>
        /// <value>
        /// The end value.
        /// </value>
        public Measurement<TDimension> End { get { return new Measurement<TDimension>(Value.End, Unit); } }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="a">First interval.</param>
        /// <param name="b">Second interval.</param>
        /// <returns>
        ///   <c>true</c> if arguments are not equal; <c>false</c> otherwise.
        /// </returns>
        public static bool operator !=(Interval<TDimension> a, Interval<TDimension> b)
        {
            return !IsEqual(a.Start, b.Start) || !IsEqual(a.End, b.End);
        }

        /// <summary>
        /// Addition of two intervals.
        /// </summary>
        /// <param name="a">First interval.</param>
        /// <param name="b">Second interval.</param>
        /// <returns>assert result</returns>
        public static Interval<TDimension> operator +(Interval<TDimension> a, Interval<TDimension> b)
        {
            return new Interval<TDimension>(a.Start + b.Start, a.End + b.End);
        }

        /// <summary>
        /// Subtraction of two intervals.
        /// </summary>
        /// <param name="a">First interval.</param>
        /// <param name="b">Second interval.</param>
        /// <returns>assert result</returns>
        public static Interval<TDimension> operator -(Interval<TDimension> a, Interval<TDimension> b)
        {
            return new Interval<TDimension>(a.Start - b.Start, a.End - b.End);
        }

        /// <summary>
        /// Multiplication of two intervals.
        /// </summary>
        /// <param name="a">First interval.</param>
        /// <param name="b">Second interval.</param>
        /// <returns>Multiplication result.</returns>
        public static Interval<TDimension> operator *(Interval<TDimension> a, Valdano.MathLib.Analysis.Interval b)
        {
            var m1 = a.Start * b.Start;
            var m2 = a.Start * b.End;
            var m3 = a.End * b.Start;
            var m4 = a.End * b.End;

            var min = Math.Min(m4.Value, Math.Min(m3.Value, Math.Min(m2.Value, m1.Value)));
            var max = Math.Max(m4.Value, Math.Max(m3.Value, Math.Max(m2.Value, m1.Value)));

            return new Interval<TDimension>(new Measurement<TDimension>(min, a.Unit), new Measurement<TDimension>(max, a.Unit));
        }

        /// <summary>
        /// Division of two intervals.
        /// </summary>
        /// <param name="a">First interval.</param>
        /// <param name="b">Second interval.</param>
        /// <returns>Division result.</returns>
        public static Interval<TDimension> operator /(Interval<TDimension> a, Valdano.MathLib.Analysis.Interval b)
        {
            var m1 = a.Start / b.Start;
            var m2 = a.Start / b.End;
            var m3 = a.End / b.Start;
            var m4 = a.End / b.End;

            var min = Math.Min(m4.Value, Math.Min(m3.Value, Math.Min(m2.Value, m1.Value)));
            var max = Math.Max(m4.Value, Math.Max(m3.Value, Math.Max(m2.Value, m1.Value)));

            return new Interval<TDimension>(new Measurement<TDimension>(min, a.Unit), new Measurement<TDimension>(max, a.Unit));
        }

        /// <summary>
        /// Logical operator XOR.
        /// </summary>
        /// <param name="first">First interval.</param>
        /// <param name="second">Second interval.</param>
        /// <returns>The result of XOR operation.</returns>
        public static IEnumerable<Interval<TDimension>> operator ^(Interval<TDimension> first, Interval<TDimension> second)
        {
            return first.Complement(second).Concat(second.Complement(first)).ToList();
        }

        /// <summary>
        /// Logical operator OR.
        /// </summary>
        /// <param name="first">First interval.</param>
        /// <param name="second">Second interval.</param>
        /// <returns>The result of the OR operation.</returns>
        public static Interval<TDimension> operator |(Interval<TDimension> first, Interval<TDimension> second)
        {
            return first.Union(second);
        }

        /// <summary>
        /// Logical operator AND.
        /// </summary>
        /// <param name="first">First interval.</param>
        /// <param name="second">Second interval.</param>
        /// <returns>The result of AND operation.</returns>
        public static Interval<TDimension> operator &(Interval<TDimension> first, Interval<TDimension> second)
        {
            return first.Intersect(second);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="a">First interval.</param>
        /// <param name="b">Second interval.</param>
        /// <returns>
        ///   <c>true</c> if arguments are equal; <c>false</c> otherwise.
        /// </returns>
        public static bool operator ==(Interval<TDimension> a, Interval<TDimension> b)
        {
            return IsEqual(a.Start, b.Start) && IsEqual(a.End, b.End);
        }

        /// <summary>
        /// Unions the specified ranges.
        /// </summary>
        /// <param name="ranges">The ranges.</param>
        /// <returns>A union of intervals.</returns>
        public static IEnumerable<Interval<TDimension>> Union(IEnumerable<Interval<TDimension>> ranges)
        {
            // Sorted by start, so that every range that overlaps or touches another is its neighbour.
            ranges = ranges.OrderBy(range => range.Start.ToDefault().Value).ToList();
            var result = new List<Interval<TDimension>>();

            if (ranges.Any())
            {
                var enumerator = ranges.GetEnumerator();
                enumerator.MoveNext();

                var current = enumerator.Current;

                while (enumerator.MoveNext())
                {
                    var next = enumerator.Current;

                    if (current.IsContiguousWith(next) || current.Overlaps(next))
                    {
                        current = current.Union(next);
                    }
                    else
                    {
                        // Next interval is neither contiguous with nor overlaps the current
                        result.Add(current);
                        current = next;
                    }
                }

                // Don't forget to add the 'new' current interval
                result.Add(current);
            }

            return result;
        }

        /// <summary>
        /// Determines whether the specified first is equal.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns>
        ///   <c>true</c> if the specified first is equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsEqual(Measurement<TDimension> first, Measurement<TDimension> second, double epsilon = double.Epsilon)
        {
            return first.EqualsApproximately(second, new Measurement<TDimension>(epsilon, first.Unit));
        }

        /// <summary>
        /// Transform the current interval object to its sting representation.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0}{2}|{1}{2}]", Value.Start, Value.End, Unit);
        }

        #region Implementation of IEquatable<Interval>

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(Interval<TDimension> other)
        {
            return Start == other.Start && End == other.End;
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object.</param>
        /// <returns>
        /// true if the specified Object is equal to the current Object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj) || !(obj is Interval<TDimension>))
            {
                return false;
            }

            return Equals((Interval<TDimension>)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            return (Value.GetHashCode() * 83) + Unit.GetHashCode();
        }

        #endregion Implementation of IEquatable<Interval>

        #region Implementation of IComparable

        /// <summary>
        /// Compares the current object with another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared. The return value has the following meanings:
        /// - Less than zero: This object is less than the <paramref name="other"/> parameter.
        /// - Zero: This object is equal to <paramref name="other"/>.
        /// - Greater than zero: This object is greater than <paramref name="other"/>.
        /// </returns>
        public int CompareTo(Interval<TDimension> other)
        {
            return Math.Sign((End - Start - (other.End - other.Start)).Value);
        }

        #endregion Implementation of IComparable

        /// <summary>
        /// Determines whether the specified specification is satisfied.
        /// </summary>
        /// <param name="specification">The specification.</param>
        /// <returns>
        ///   <c>true</c> If specification is satisfied,  <c>false</c> otherwise.
        /// </returns>
        public bool IsSatisfied(Func<Interval<TDimension>, bool> specification)
        {
            if (specification == null)
            {
                return false;
            }

            return specification(this);
        }

        /// <summary>
        /// Determines whether the specified interval is approximately equal to the current interval.
        /// </summary>
        /// <param name="expected">The expected value.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>
        ///   <c>true</c> if the specified interval is approximately equal to the current interval; otherwise, <c>false</c>.
        /// </returns>
        public bool EqualsApproximately(Interval<TDimension> expected, Measurement<TDimension> tolerance)
        {
            return expected.ToDefault().Value.Equals(ToDefault().Value, tolerance.ToDefault().Value);
        }

        /// <summary>
        /// Scale the unit to the desired unit.
        /// </summary>
        /// <param name="unit">The desired unit.</param>
        /// <returns> The scaled unit. </returns>
        public Interval<TDimension> ScaleTo(TDimension unit)
        {
            if (!ReferenceEquals(Unit, unit))
            {
                return
                    new Interval<TDimension>(
                        new Valdano.MathLib.Analysis.Interval(unit.ScaleTo(ToDefault().Value.Start), unit.ScaleTo(ToDefault().Value.End)), unit);
            }

            return this;
        }

        /// <summary>
        /// Converts interval to the base unit.
        /// </summary>
        /// <returns>The interval with values set as base unit.
        /// </returns>
        public Interval<TDimension> ToDefault()
        {
            return
                new Interval<TDimension>(
                    new Valdano.MathLib.Analysis.Interval(Unit.ToDefault(Value.Start), Unit.ToDefault(Value.End)), new TDimension());
        }

        /// <summary>
        /// Complements the specified range with the range passed as an argument.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <returns>
        /// A list of interval.
        /// </returns>
        public IEnumerable<Interval<TDimension>> Complement(Interval<TDimension> range)
        {
            var result = new List<Interval<TDimension>>();

            if (Overlaps(range))
            {
                var overlap = Intersect(range);

                // Lower
                if (Start < overlap.Start)
                {
                    result.Add(new Interval<TDimension>(Start, overlap.Start));
                }

                // Upper
                if (overlap.End < End)
                {
                    result.Add(new Interval<TDimension>(overlap.End, End));
                }
            }
            else
            {
                // Nothing to complement, return own values.
                result.Add(this);
            }

            return result;
        }

        /// <summary>
        /// Gets the complement to the left of the given range.
        /// </summary>
        /// <param name="rhs">The range.</param>
        /// <returns>The left interval.</returns>
        public Interval<TDimension> ComplementLeft(Interval<TDimension> rhs)
        {
            var result = new Interval<TDimension>();

            var first = Complement(rhs).ToList();

            if (first.Any())
            {
                var left = first.First();

                if (left.Start == Start)
                {
                    result = left;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the complement to the right of the given range.
        /// </summary>
        /// <param name="rhs">The right hand range.</param>
        /// <returns>The right interval.</returns>
        public Interval<TDimension> ComplementRight(Interval<TDimension> rhs)
        {
            var result = new Interval<TDimension>();

            var first = Complement(rhs).ToList();

            if (first.Any())
            {
                var right = first.Last();

                if (right.End == End)
                {
                    result = right;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a value indicating whether this instance overlaps the specified instance.
        /// </summary>
        /// <param name="rhs">The instance to compare.</param>
        /// <returns>True if the instances overlaps; otherwise false.</returns>
        public bool Overlaps(Interval<TDimension> rhs)
        {
            if (((rhs.Start >= Start) && (rhs.Start < End))
                || ((rhs.End > Start) && (rhs.End <= End))
                || ((Start >= rhs.Start) && (Start < rhs.End))
                || ((End > rhs.Start) && (End <= rhs.End)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a range that is the intersection of this instance with the specified instance.
        /// </summary>
        /// <param name="rhs">The right hand range.</param>
        /// <returns>An intersecting range of this and the specified instance.</returns>
        public Interval<TDimension> Intersect(Interval<TDimension> rhs)
        {
            var result = new Interval<TDimension>();

            if (Overlaps(rhs))
            {
                var start = Start > rhs.Start ? Start : rhs.Start;
                start = start > rhs.End ? rhs.End : start;

                var end = End < rhs.End ? End : rhs.End;
                end = end < rhs.Start ? rhs.Start : end;

                result = new Interval<TDimension>(start, end);
            }

            return result;
        }

        /// <summary>
        /// Returns a range that is the union of this instance with the specified instance.
        /// </summary>
        /// <param name="rhs">The right hand range.</param>
        /// <returns>The resulting range.</returns>
        public Interval<TDimension> Union(Interval<TDimension> rhs)
        {
            var result = new Interval<TDimension>();

            if (IsContiguousWith(rhs) || Overlaps(rhs))
            {
                var start = Start <= rhs.Start ? Start : rhs.Start;
                var end = End >= rhs.End ? End : rhs.End;

                result = new Interval<TDimension>(start, end);
            }

            return result;
        }

        /// <summary>
        /// Determines whether the specified range is contiguous with another range.
        /// </summary>
        /// <param name="rhs">The right hand range.</param>
        /// <returns>
        /// true if specified range is contiguous; otherwise, false.
        /// </returns>
        public bool IsContiguousWith(Interval<TDimension> rhs)
        {
            return End == rhs.Start || rhs.End == Start;
        }

        /// <summary>
        /// Returns a value indicating whether the specified position occurs within this range.
        /// </summary>
        /// <param name="position">The position to test.</param>
        /// <returns>True if the specified position is contained within this instance.</returns>
        public bool Contains(Measurement<TDimension> position)
        {
            return Start <= position && position <= End;
        }

        /// <summary>
        /// Returns a value indicating whether the specified range occurs within this range.
        /// </summary>
        /// <param name="range">The range to test.</param>
        /// <returns>True if the specified range is contained within this instance.</returns>
        public bool Contains(Interval<TDimension> range)
        {
            return Start <= range.Start && range.End <= End;
        }

        /// <summary>
        /// Splits the range at the specified position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>Split result.</returns>
        public IEnumerable<Interval<TDimension>> Split(Measurement<TDimension> position)
        {
            var result = new List<Interval<TDimension>>();

            if (Contains(position))
            {
                if (position == Start)
                {
                    result.Add(new Interval<TDimension>(Start, End));
                }
                else if (position == End)
                {
                    result.Add(new Interval<TDimension>(Start, End));
                }
                else
                {
                    result.Add(new Interval<TDimension>(Start, position));
                    result.Add(new Interval<TDimension>(position, End));
                }
            }

            return result;
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">
        /// The caller does not have the required permission.
        /// </exception>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(@"Value", Value);
            info.AddValue(@"Unit", Unit.ToString());
        }

        private Interval(SerializationInfo info, StreamingContext context) : this()
        {
            try
            {
                this.Value = (Valdano.MathLib.Analysis.Interval)info.GetValue(@"Value", typeof(Valdano.MathLib.Analysis.Interval));
                this.Unit = Dimension<TDimension>.FromString(info.GetString(@"Unit"));
            }
            catch (SerializationException) 
            {
                Value = new Valdano.MathLib.Analysis.Interval();
                Unit = new TDimension();
            }
        }

        #endregion Methods
    }
}
