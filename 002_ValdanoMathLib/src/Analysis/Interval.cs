namespace Valdano.MathLib.Analysis
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Provides methods and implementations to represent an range.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    [XmlType(Namespace = "", TypeName = "Valdano.MathLib.UnitsOfMeasurement.Interval")]
    [XmlRoot(Namespace = "", ElementName = "Interval", IsNullable = false)]
    public struct Interval : IEquatable<Interval>, IComparable<Interval>, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Interval"/> struct.
        /// </summary>
        /// <param name="start">the called start value of the interval</param>
        /// <param name="end">the called end value of the interval</param>
        public Interval(double start, double end) : this()
        {
            this.Init(start, end);
        }

        /// <summary>
        /// Gets the start of the interval.
        /// </summary>
        [XmlAttribute(DataType = "double", AttributeName = "start")]
        public double Start { get; set; }

        /// <summary>
        /// Gets the end of the interval.
        /// </summary>
        [XmlAttribute(DataType = "double", AttributeName = "end")]
        public double End { get; set; }

        /// <summary>
        /// Gets the length of the interval.
        /// </summary>
        [XmlIgnore]
        public double Length
        {
            get { return this.End - this.Start; }
        }

        /// <summary>
        /// Returns the union of a set of <see cref="Interval"/> structures.
        /// </summary>
        /// <param name="ranges">The range for which to generate the union with.</param>
        /// <returns>The list of <see cref="Interval" />.</returns>
        public static IEnumerable<Interval> Union(IEnumerable<Interval> ranges)
        {
            // Sorted by start, so that every range that overlaps or touches another is its neighbour.
            ranges = Sort(ranges);

            // Create a blank list to store all the merged ranges
            var mergedIntervals = new List<Interval>();

            if (ranges.Any())
            {
                // Setup enumeration
                var enumeration = ranges.GetEnumerator();
                enumeration.MoveNext();
                var lastRange = enumeration.Current;

                while (enumeration.MoveNext())
                {
                    var range = enumeration.Current;

                    // If there is an overlap or if the ranges are contiguous merge the ranges
                    // else current and previous range are not equal and have no overlaps
                    if (lastRange.IsContiguousWith(range) || lastRange.Overlaps(range))
                    {
                        // Overlap found
                        lastRange = lastRange.Union(range);
                    }
                    else
                    {
                        // no  overlay found
                        // Add the previous to the list and use the current range as start for next comparison
                        mergedIntervals.Add(lastRange);
                        lastRange = range; // for comparing to the next range
                    }
                }

                // Add the last remained range to the list
                mergedIntervals.Add(lastRange);
            }

            return mergedIntervals;
        }

        /// <summary>
        /// Returns an sorted list of <see cref="Interval"/> structures.
        /// </summary>
        /// <param name="ranges">The range for which to generate the union with.</param>
        /// <returns>The list of <see cref="Interval" />.</returns>
        public static IEnumerable<Interval> Sort(IEnumerable<Interval> ranges)
        {
            return ranges.OrderBy(range => range.Start).ToList();
        }

        /// <summary>
        /// Checks if the two <see cref="Interval"/>s are equal.
        /// </summary>
        /// <param name="a">The first Interval.</param>
        /// <param name="b">The second Interval.</param>
        /// <returns>True if both are equal.</returns>
        public static bool operator ==(Interval a, Interval b)
        {
            return IsEqual(a.Start, b.Start) && IsEqual(a.End, b.End);
        }

        /// <summary>
        /// Checks if two <see cref="Interval"/>s are unequal.
        /// </summary>
        /// <param name="a">The first Interval.</param>
        /// <param name="b">The second Interval.</param>
        /// <returns>True if both are unequal.</returns>
        public static bool operator !=(Interval a, Interval b)
        {
            return !IsEqual(a.Start, b.Start) || !IsEqual(a.End, b.End);
        }

        /// <summary>
        /// Checks if the first interval is greater than the second.
        /// </summary>
        /// <param name="a">the first Interval.</param>
        /// <param name="b">the second Interval.</param>
        /// <returns>True if first is greater than second.</returns>
        public static bool operator >(Interval a, Interval b)
        {
            return a.Length > b.Length;
        }

        /// <summary>
        /// Checks if the first interval is less than the second.
        /// </summary>
        /// <param name="a">the first Interval.</param>
        /// <param name="b">the second Interval.</param>
        /// <returns>True if first is less than second.</returns>
        public static bool operator <(Interval a, Interval b)
        {
            return a.Length < b.Length;
        }

        /// <summary>
        /// Combine the intervals by adding start and end
        /// </summary>
        /// <param name="a">the first Interval.</param>
        /// <param name="b">the second Interval.</param>
        /// <returns>The new interval.</returns>
        public static Interval operator +(Interval a, Interval b)
        {
            return new Interval(a.Start + b.Start, a.End + b.End);
        }

        /// <summary>
        /// Combine the intervals by subtracting start and end
        /// </summary>
        /// <param name="a">the first Interval.</param>
        /// <param name="b">the second Interval.</param>
        /// <returns>The new interval.</returns>
        public static Interval operator -(Interval a, Interval b)
        {
            return new Interval(a.Start - b.Start, a.End - b.End);
        }

        /// <summary>
        /// Combine the intervals by multiplying start and end
        /// </summary>
        /// <param name="a">the first Interval.</param>
        /// <param name="b">the second Interval.</param>
        /// <returns>The new interval.</returns>
        public static Interval operator *(Interval a, Interval b)
        {
            double a1 = a.Start * b.Start;
            double a2 = a.Start * b.End;
            double a3 = a.End * b.Start;
            double a4 = a.End * b.End;
            double s = Math.Min(a4, Math.Min(a3, Math.Min(a2, a1)));
            double e = Math.Max(a4, Math.Max(a3, Math.Max(a2, a1)));
            return new Interval(s, e);
        }

        /// <summary>
        /// Combine the intervals by dividing start and end
        /// </summary>
        /// <param name="a">the first Interval.</param>
        /// <param name="b">the second Interval.</param>
        /// <returns>The new interval.</returns>
        public static Interval operator /(Interval a, Interval b)
        {
            double a1 = a.Start / b.Start;
            double a2 = a.Start / b.End;
            double a3 = a.End / b.Start;
            double a4 = a.End / b.End;
            double s = Math.Min(a4, Math.Min(a3, Math.Min(a2, a1)));
            double e = Math.Max(a4, Math.Max(a3, Math.Max(a2, a1)));
            return new Interval(s, e);
        }

        /// <summary>
        /// Combine the intervals by a logical exclusive or.
        /// </summary>
        /// <param name="first">the first Interval.</param>
        /// <param name="second">the second Interval.</param>
        /// <returns>The new intervals.</returns>
        public static IEnumerable<Interval> operator ^(Interval first, Interval second)
        {
            return first.Complement(second).Concat(second.Complement(first)).ToList();
        }

        /// <summary>
        /// Combine the intervals by a logical or.
        /// </summary>
        /// <param name="first">the first Interval.</param>
        /// <param name="second">the second Interval.</param>
        /// <returns>The new interval.</returns>
        public static Interval operator | (Interval first, Interval second)
        {
            return first.Union(second);
        }

        /// <summary>
        /// Combine the intervals by a logical and.
        /// </summary>
        /// <param name="first">the first Interval.</param>
        /// <param name="second">the second Interval.</param>
        /// <returns>The new interval.</returns>
        public static Interval operator & (Interval first, Interval second)
        {
            return first.Intersect(second);
        }

        /// <summary>
        /// Shift the interval
        /// </summary>
        /// <param name="operand">the Interval.</param>
        /// <param name="value">the amount of shift.</param>
        /// <returns>The shifted interval.</returns>
        public static Interval operator >> (Interval operand, int value)
        {
            return operand.AddDelta(value);
        }

        /// <summary>
        /// Shift the interval
        /// </summary>
        /// <param name="operand">the Interval.</param>
        /// <param name="value">the amount of shift.</param>
        /// <returns>The shifted interval.</returns>
        public static Interval operator << (Interval operand, int value)
        {
            return operand.AddDelta(-value);
        }

        /// <summary>
        /// Compares the provided interval to the current one.
        /// </summary>
        /// <param name="range">The range to compare wit</param>
        /// <returns>The sign of the sum of the differences of start and end.</returns>
        public int CompareTo(Interval range)
        {
            return Math.Sign((this.Start - range.Start) + (this.End - range.End));
        }

        /// <summary>
        /// Formats The object to an string value.
        /// </summary>
        /// <returns>The resulting string in invariant culture.</returns>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0}|{1}]", this.Start, this.End);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Interval"/> is equal to this instance.
        /// </summary>
        /// <param name="range">The range to compare with.</param>
        /// <returns>true if both ranges are equal; otherwise, false.</returns>
        public bool Equals(Interval range)
        {
            return IsEqual(this.Start, range.Start) && IsEqual(this.End, range.End);
        }

        /// <summary>
        /// Checks if two instances are equal within a given epsilon.
        /// </summary>
        /// <param name="range">The range to compare with.</param>
        /// <param name="epsilon">The range to tolerate.</param>
        /// <returns>True if both are equal within the tolerance.</returns>
        public bool Equals(Interval range, double epsilon)
        {
            return IsEqual(this.Start, range.Start, epsilon) && IsEqual(this.End, range.End, epsilon);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>true if the specified <see cref="System.Object" /> is equal to this instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is Interval))
            {
                return false;
            }
            else
            {
                return this.Equals((Interval)obj);
            }
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hashtable.</returns>
        public override int GetHashCode()
        {
            return this.Start.GetHashCode() ^ this.End.GetHashCode();
        }

        /// <summary>
        /// Adds two ranges and returns the result.
        /// </summary>
        /// <param name="range">The range to combine with.</param>
        /// <returns>the result of the addition</returns>
        public Interval Add(Interval range)
        {
            return new Interval(this.Start + range.Start, this.End + range.End);
        }

        /// <summary>
        /// Subtracts the provided values.
        /// </summary>
        /// <param name="range">The range to combine with.</param>
        /// <returns>the result of the subtraction</returns>
        public Interval Subtract(Interval range)
        {
            return new Interval(this.Start - range.Start, this.End - range.End);
        }

        /// <summary>
        /// Combines two ranges by multiplying each operand with the corresponding in the other range.
        /// </summary>
        /// <param name="range">The range to combine with.</param>
        /// <returns>The resulting range.</returns>
        public Interval Multiply(Interval range)
        {
            return this * range;
        }

        /// <summary>
        /// Combines two ranges by dividing each operand with the corresponding in the other range.
        /// </summary>
        /// <param name="range">The range to combine with.</param>
        /// <returns>The resulting range.</returns>
        public Interval Divide(Interval range)
        {
            return this / range;
        }

        /// <summary>
        /// Logically adds two interval by the and-operation.
        /// </summary>
        /// <param name="range">The range to combine with.</param>
        /// <returns>The resulting interval.</returns>
        public Interval BitwiseAnd(Interval range)
        {
            return this & range;
        }

        /// <summary>
        /// Logically adds two interval by the or-oeration.
        /// </summary>
        /// <param name="range">The range to combine with.</param>
        /// <returns>The resulting interval.</returns>
        public Interval BitwiseOr(Interval range)
        {
            return this | range;
        }

        /// <summary>
        /// Logically adds two interval by the exclusive or-oeration.
        /// </summary>
        /// <param name="range">The range to combine with.</param>
        /// <returns>The resulting interval.</returns>
        public IEnumerable<Interval> Xor(Interval range)
        {
            return this ^ range;
        }

        /// <summary>
        /// Adds a delta to the given interval.
        /// </summary>
        /// <param name="delta">the delta to be added to each side of the interval.</param>
        /// <returns>the result of add (if delta NaN the original value is returned)</returns>
        public Interval AddDelta(double delta)
        {
            if (!double.IsNaN(delta))
            {
                return new Interval(this.Start + delta, this.End + delta);
            }

            return this;
        }

        /// <summary>
        /// Adds an absolte amount based on its direction.
        /// </summary>
        /// <param name="epsilon">The delta to be added based on the direction.</param>
        /// <returns>the result of add (if delta NaN the original value is returned)</returns>
        public Interval AddEpsilon(double epsilon)
        {
            if (!double.IsNaN(epsilon))
            {
                return new Interval(
                    this.Start < this.End ? this.Start - epsilon : this.Start + epsilon,
                    this.Start < this.End ? this.End + epsilon : this.End - epsilon);
            }

            return this;
        }

        /// <summary>
        /// Determines if both ranges overlap.
        /// </summary>
        /// <param name="rhs">The right hand side range to check.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>True if they overlap excluding boundaries.</returns>
        public bool Overlaps(Interval rhs, double epsilon = double.Epsilon)
        {
            if ((IsGreaterOrEqual(rhs.Start, this.Start, epsilon) && IsLess(rhs.Start, this.End, epsilon)) ||
                (IsGreater(rhs.End, this.Start, epsilon) && IsLessOrEqual(rhs.End, this.End, epsilon)) ||
                (IsGreaterOrEqual(this.Start, rhs.Start, epsilon) && IsLess(this.Start, rhs.End, epsilon)) ||
                (IsGreater(this.End, rhs.Start, epsilon) && IsLessOrEqual(this.End, rhs.End, epsilon)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the range intersects the given one.
        /// </summary>
        /// <param name="rhs">The right hand range.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>True if ranges have an intersection.</returns>
        public bool Intersects(Interval rhs, double epsilon = double.Epsilon)
        {
            return this.Intersect(rhs, epsilon).Length > epsilon;
        }

        /// <summary>
        /// Determines if both ranges are connected
        /// </summary>
        /// <param name="rhs">The right hand side range to check.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>True if the ranges touch each other.</returns>
        public bool IsContiguousWith(Interval rhs, double epsilon = double.Epsilon)
        {
            return IsEqual(this.End, rhs.Start, epsilon) || IsEqual(rhs.End, this.Start, epsilon);
        }

        /// <summary>
        /// Determines whether this range contains the specified position.
        /// </summary>
        /// <param name="position">The position to check, for.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>
        ///   <c>true</c> if the specified position is covered; otherwise, <c>false</c> .
        /// </returns>
        public bool Contains(double position, double epsilon = double.Epsilon)
        {
            return IsLessOrEqual(this.Start, position, epsilon) && IsLessOrEqual(position, this.End, epsilon);
        }

        /// <summary>
        /// Determines whether the range contains the specified one.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>
        ///   <c>true</c> if [contains] [the specified range]; otherwise, <c>false</c> .
        /// </returns>
        public bool Contains(Interval range, Double epsilon = double.Epsilon)
        {
            return IsLessOrEqual(this.Start, range.Start, epsilon) && IsLessOrEqual(range.End, this.End, epsilon);
        }

        /// <summary>
        /// Builds the union of both ranges if they overlap or touch.
        /// </summary>
        /// <param name="rhs">The right hand side range to check.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>The resulting union</returns>
        public Interval Union(Interval rhs, double epsilon = double.Epsilon)
        {
            var result = new Interval();
            if (this.IsContiguousWith(rhs) || this.Overlaps(rhs))
            {
                double minimum = IsLessOrEqual(this.Start, rhs.Start, epsilon) ? this.Start : rhs.Start;
                double maximum = IsGreaterOrEqual(this.End, rhs.End, epsilon) ? this.End : rhs.End;
                result = new Interval(minimum, maximum);
            }

            return result;
        }

        /// <summary>
        /// Intersects the specified interval with the current one.
        /// </summary>
        /// <param name="rhs">The right hand range.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>The resulting intersection</returns>
        public Interval Intersect(Interval rhs, double epsilon = double.Epsilon)
        {
            var result = new Interval();
            if (this.Overlaps(rhs))
            {
                double minimum = IsGreater(this.Start, rhs.Start, epsilon) ? this.Start : rhs.Start;
                minimum = IsGreater(minimum, rhs.End, epsilon) ? rhs.End : minimum;
                double maximum = IsLess(this.End, rhs.End, epsilon) ? this.End : rhs.End;
                maximum = IsLess(maximum, rhs.Start, epsilon) ? rhs.Start : maximum;
                result = new Interval(minimum, maximum);
            }

            return result;
        }

        /// <summary>
        /// Calculates the complement between this and the right hand side range.
        /// </summary>
        /// <param name="range">The right hand side range.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>The resulting complement.</returns>
        public IEnumerable<Interval> Complement(Interval range, double epsilon = double.Epsilon)
        {
            var result = new List<Interval>();
            if (this.Overlaps(range))
            {
                var intersection = this.Intersect(range);
                if (IsLess(this.Start, intersection.Start, epsilon))
                {
                    result.Add(new Interval(this.Start, intersection.Start));
                }

                if (intersection.End < this.End - epsilon)
                {
                    result.Add(new Interval(intersection.End, this.End));
                }
            }
            else
            {
                result.Add(this);
            }

            return result;
        }

        /// <summary>
        /// Gets the complement on the left hand side.
        /// </summary>
        /// <param name="rhs">The right hand side.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>The resulting complement</returns>
        public Interval ComplementLeft(Interval rhs, double epsilon = double.Epsilon)
        {
            Interval result = new Interval();
            List<Interval> complements = this.Complement(rhs).ToList();

            if (complements.Any())
            {
                Interval complement = complements.FirstOrDefault();
                if (IsEqual(complement.Start, this.Start, epsilon))
                {
                    result = complement;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the complement on the right hand side.
        /// </summary>
        /// <param name="rhs">The right hand side.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>The resulting complement</returns>
        public Interval ComplementRight(Interval rhs, double epsilon = double.Epsilon)
        {
            Interval result = new Interval();
            List<Interval> complements = this.Complement(rhs).ToList();

            if (complements.Any())
            {
                Interval complement = complements.LastOrDefault();
                if (IsEqual(complement.End, this.End, epsilon))
                {
                    result = complement;
                }
            }

            return result;
        }

        /// <summary>
        /// Splits the interval to the given position on this interval.
        /// </summary>
        /// <param name="position">The position on this interval.</param>
        /// <param name="epsilon">The tolerance to be used for equallity.</param>
        /// <returns>The resulting splitted interval.</returns>
        public IEnumerable<Interval> Split(double position, double epsilon = double.Epsilon)
        {
            var intervals = new List<Interval>();
            if (this.Contains(position, epsilon))
            {
                if (IsEqual(position, this.Start, epsilon))
                {
                    intervals.Add(new Interval(this.Start, this.End));
                }
                else if (IsEqual(position, this.End, epsilon))
                {
                    intervals.Add(new Interval(this.Start, this.End));
                }
                else
                {
                    intervals.Add(new Interval(this.Start, position));
                    intervals.Add(new Interval(position, this.End));
                }
            }

            return intervals;
        }

        /// <summary>
        /// Calculates the complements of the given occupied intervals within this range.
        /// </summary>
        /// <param name="occupied">The occupied <see cref="Interval"/>s.</param>
        /// <returns>The complementary <see cref="Interval"/>s.</returns>
        public Interval[] ComplementsOf(Interval[] occupied)
        {
            var intervals = Merge(occupied);

            if (!intervals.Any())
            {
                return new[] { this };
            }

            // create the complements
            return GetComplementsOfIntervals(this, intervals);
        }

        private static Interval[] GetComplementsOfIntervals(Interval range, Interval[] occupied)
        {
            Array.Sort(occupied);

            // initialize
            var complements = new List<Interval>();
            double start = range.Start;
            foreach (var oc in occupied)
            {
                // Occupied intervals from the range's end on leave the rest of the range free.
                if (oc.Start >= range.End)
                {
                    break;
                }

                // Produce new empty interval if possible...
                if (start < oc.Start)
                {
                    complements.Add(new Interval(start, oc.Start));
                    start = oc.End;
                }
                else
                {
                    // If occ interval is inside this interval, (or overlaps the end) grow the position.
                    if (start < oc.End)
                    {
                        start = oc.End;
                    }
                }
            }

            // Add last new interval if something left...
            if (start < range.End)
            {
                complements.Add(new Interval(start, range.End));
            }

            return complements.ToArray();
        }

        /// <summary>
        /// Merges the contiguous and overlapping intervals to one interval.
        /// </summary>
        /// <param name="intervals">The intervals to be merged.</param>
        /// <returns>An array of merged intervals.</returns>
        public static Interval[] Merge(Interval[] intervals)
        {
            intervals = intervals.Distinct().ToArray();

            while (true)
            {
                var rest = intervals.ToList();
                var merged = new List<Interval>();

                // Check all for overlapping and take care of all merged already...
                foreach (Interval interval in intervals)
                {
                    bool cleanup = false;
                    foreach (var target in intervals)
                    {
                        if (interval != target)
                        {
                            if (interval.IsContiguousWith(target) || interval.Intersects(target))
                            {
                                if (rest.Contains(target))
                                {
                                    merged.Add(interval.Union(target));
                                    rest.Remove(target);

                                    // Remove the interval, which is already merged to rest of list...
                                    cleanup = true;
                                }
                            }
                        }
                    }

                    if (cleanup)
                    {
                        rest.Remove(interval);
                    }
                }

                intervals = merged.Concat(rest).ToArray();

                if (!AreAnyIntervalsContiguous(intervals))
                {
                    return intervals;
                }
            }
        }
        
        /// <summary>Checks if there are any contiguous intervals within the given array.</summary>
        /// <param name="intervals">The intervals to be checked.</param>
        /// <returns>True if there are any contiguous intervals.</returns>
        private static bool AreAnyIntervalsContiguous(Interval[] intervals)
        {
            foreach (var current in intervals)
            {
                foreach (var target in intervals)
                {
                    if (current != target)
                    {
                        if (current.IsContiguousWith(target) || current.Intersects(target))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Start", this.Start);
            info.AddValue("End", this.End);
        }

        private static bool IsEqual(double first, double second, double epsilon = double.Epsilon)
        {
            return Math.Abs(first - second) <= epsilon;
        }

        private static bool IsLessOrEqual(double first, double second, double epsilon)
        {
            return first <= (second + epsilon);
        }

        private static bool IsLess(double first, double second, double epsilon)
        {
            return first < (second - epsilon);
        }

        private static bool IsGreaterOrEqual(double first, double second, double epsilon)
        {
            return IsLessOrEqual(second, first, epsilon);
        }

        private static bool IsGreater(double first, double second, double epsilon)
        {
            return IsLess(second, first, epsilon);
        }

        private void Init(double start, double end)
        {
            // Set default values for NaN...
            if (double.IsNaN(start))
            {
                start = double.MinValue;
            }

            if (double.IsNaN(end))
            {
                end = double.MaxValue;
            }

            if (object.Equals(start, end))
            {
                start = end;
            }
            
            // If end is larger than start set values as given...
            if (start < end)
            {
                this.Start = start;
                this.End = end;
            }
            else
            {
                // If end is smaller than start swap values...
                this.Start = end;
                this.End = start;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Interval"/> struct.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">The context.</param>
        private Interval(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : this()
        {
            this.Start = info.GetDouble("Start");
            this.End = info.GetDouble("End");
        }
    }
}
