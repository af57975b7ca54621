using System;

namespace Valdano.MathLib.UnitsOfMeasurement
{
    /// <summary>
    /// A number in a unit of a dimension
    /// </summary>
    /// <typeparam name="TDimension">The dimension of the measurement</typeparam>
    public struct Measurement<TDimension> where TDimension : Dimension<TDimension>, new()
    {
        private readonly TDimension mUnit;

        /// <summary>
        /// Creates a measurement of the value in the given unit
        /// </summary>
        public Measurement(double value, TDimension unit)
        {
            Value = value;
            mUnit = unit;
        }

        /// <summary>
        /// Creates a measurement of the value in the given unit
        /// </summary>
        public Measurement(decimal value, TDimension unit)
            : this((double)value, unit)
        {
        }

        /// <summary>
        /// The number, in the unit
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// The unit; the base unit when none was given
        /// </summary>
        public TDimension Unit
        {
            get { return mUnit ?? new TDimension(); }
        }

        /// <summary>
        /// The measurement in the base unit
        /// </summary>
        public Measurement<TDimension> ToDefault()
        {
            return new Measurement<TDimension>(Unit.ToDefault(Value), new TDimension());
        }

        /// <summary>
        /// The measurement in the given unit
        /// </summary>
        public Measurement<TDimension> ScaleTo(TDimension unit)
        {
            return new Measurement<TDimension>(unit.ScaleTo(Unit.ToDefault(Value)), unit);
        }

        /// <summary>
        /// Whether the measurement differs from the expected one by no more than the tolerance
        /// </summary>
        public bool EqualsApproximately(Measurement<TDimension> expected, Measurement<TDimension> tolerance)
        {
            return Math.Abs(ToDefault().Value - expected.ToDefault().Value) <= Math.Abs(tolerance.ToDefault().Value);
        }

        /// <summary>
        /// Sum in the unit of the left operand
        /// </summary>
        public static Measurement<TDimension> operator +(Measurement<TDimension> lhs, Measurement<TDimension> rhs)
        {
            return new Measurement<TDimension>(lhs.Value + rhs.ScaleTo(lhs.Unit).Value, lhs.Unit);
        }

        /// <summary>
        /// Difference in the unit of the left operand
        /// </summary>
        public static Measurement<TDimension> operator -(Measurement<TDimension> lhs, Measurement<TDimension> rhs)
        {
            return new Measurement<TDimension>(lhs.Value - rhs.ScaleTo(lhs.Unit).Value, lhs.Unit);
        }

        /// <summary>
        /// Scales the value by a factor
        /// </summary>
        public static Measurement<TDimension> operator *(Measurement<TDimension> lhs, double factor)
        {
            return new Measurement<TDimension>(lhs.Value * factor, lhs.Unit);
        }

        /// <summary>
        /// Divides the value by a divisor
        /// </summary>
        public static Measurement<TDimension> operator /(Measurement<TDimension> lhs, double divisor)
        {
            return new Measurement<TDimension>(lhs.Value / divisor, lhs.Unit);
        }

        /// <summary>
        /// Equal in the base unit
        /// </summary>
        public static bool operator ==(Measurement<TDimension> lhs, Measurement<TDimension> rhs)
        {
            return lhs.ToDefault().Value == rhs.ToDefault().Value;
        }

        /// <summary>
        /// Not equal in the base unit
        /// </summary>
        public static bool operator !=(Measurement<TDimension> lhs, Measurement<TDimension> rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Less in the base unit
        /// </summary>
        public static bool operator <(Measurement<TDimension> lhs, Measurement<TDimension> rhs)
        {
            return lhs.ToDefault().Value < rhs.ToDefault().Value;
        }

        /// <summary>
        /// Greater in the base unit
        /// </summary>
        public static bool operator >(Measurement<TDimension> lhs, Measurement<TDimension> rhs)
        {
            return rhs < lhs;
        }

        /// <summary>
        /// Less or equal in the base unit
        /// </summary>
        public static bool operator <=(Measurement<TDimension> lhs, Measurement<TDimension> rhs)
        {
            return !(rhs < lhs);
        }

        /// <summary>
        /// Greater or equal in the base unit
        /// </summary>
        public static bool operator >=(Measurement<TDimension> lhs, Measurement<TDimension> rhs)
        {
            return !(lhs < rhs);
        }

        /// <summary>
        /// Equal in the base unit
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Measurement<TDimension> other && this == other;
        }

        /// <summary>
        /// Hash code of the value in the base unit
        /// </summary>
        public override int GetHashCode()
        {
            return ToDefault().Value.GetHashCode();
        }

        /// <summary>
        /// The value followed by the unit, e.g. 2.5mm
        /// </summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", Value, Unit);
        }
    }
}
