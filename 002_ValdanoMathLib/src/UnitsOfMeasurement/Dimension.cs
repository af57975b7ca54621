using System;
using System.Collections.ObjectModel;

namespace Valdano.MathLib.UnitsOfMeasurement
{
    /// <summary>
    /// A dimension of measurement; an instance stands for one of its units.
    /// Each dimension keeps its own table of units, filled by its static constructor.
    /// A value in a unit is converted to the base unit as (value + Offset) × Factor.
    /// </summary>
    /// <typeparam name="TDimension">The dimension itself</typeparam>
    public abstract class Dimension<TDimension> where TDimension : Dimension<TDimension>, new()
    {
        /// <summary>
        /// The units of the dimension by name; names are case-sensitive (mm and Mm differ)
        /// </summary>
        protected class UnitTable : KeyedCollection<string, Unit>
        {
            /// <summary>
            /// Creates an empty table with case-sensitive names
            /// </summary>
            public UnitTable() : base(StringComparer.Ordinal) { }

            /// <summary>
            /// The key of a unit is its name
            /// </summary>
            protected override string GetKeyForItem(Unit item)
            {
                return item.Name;
            }
        }

        /// <summary>
        /// The units of this dimension
        /// </summary>
        protected static UnitTable Units { get; } = new UnitTable();

        /// <summary>
        /// The name of the base unit, whose factor is 1
        /// </summary>
        protected static string BaseUnitSymbol { get; set; }

        /// <summary>
        /// Creates an instance for the base unit
        /// </summary>
        protected Dimension()
        {
            Unit = Units[BaseUnitSymbol];
        }

        /// <summary>
        /// Creates an instance for the given unit
        /// </summary>
        protected Dimension(Unit unit)
        {
            Unit = unit;
        }

        /// <summary>
        /// Creates an instance for the unit of the given name
        /// </summary>
        protected Dimension(string unitName)
            : this(Units[unitName])
        {
        }

        /// <summary>
        /// The unit this instance stands for
        /// </summary>
        public Unit Unit { get; private set; }

        /// <summary>
        /// Registers the base unit and one unit per SI prefix of it, e.g. km and mm for m
        /// </summary>
        protected static void InitializeOrdersOfMagnitude(string baseSymbol)
        {
            BaseUnitSymbol = baseSymbol;
            Units.Add(new Unit { Factor = 1, Name = baseSymbol });
            foreach (var magnitude in OrderOfMagnitude.All)
            {
                Units.Add(new Unit { Factor = (decimal)magnitude.Value, Name = magnitude.Prefix + baseSymbol });
            }
        }

        /// <summary>
        /// Gets a new instance for the base unit with the given prefix
        /// </summary>
        protected static TDimension GetNewInstanceFor(Magnitude magnitude)
        {
            return FromString(magnitude.Prefix + BaseUnitSymbol);
        }

        /// <summary>
        /// Gets a new instance for the unit of the given name
        /// </summary>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">the dimension has no unit of that name</exception>
        public static TDimension FromString(string unitName)
        {
            // creating the instance runs the dimension's static constructor, which fills the table
            Dimension<TDimension> instance = new TDimension();
            instance.Unit = Units[unitName];
            return (TDimension)instance;
        }

        /// <summary>
        /// Converts a value in this unit to the base unit
        /// </summary>
        public double ToDefault(double value)
        {
            return (value + Unit.Offset) * (double)Unit.Factor;
        }

        /// <summary>
        /// Converts a value in the base unit to this unit
        /// </summary>
        public double ScaleTo(double value)
        {
            return value / (double)Unit.Factor - Unit.Offset;
        }

        /// <summary>
        /// Instances are equal when they stand for the same unit
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is TDimension other && other.Unit == Unit;
        }

        /// <summary>
        /// Hash code of the unit
        /// </summary>
        public override int GetHashCode()
        {
            return Unit.GetHashCode();
        }

        /// <summary>
        /// The name of the unit
        /// </summary>
        public override string ToString()
        {
            return Unit.Name;
        }
    }
}
