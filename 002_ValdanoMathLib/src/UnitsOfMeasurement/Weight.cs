using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement {
    /// <summary>
    /// Represents a value in the dimension of SpecificWeight
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public class SpecificWeight: Dimension<SpecificWeight> {
        static SpecificWeight() {
            InitializeOrdersOfMagnitude("kg/m3");
            Units.Add(new Unit{Factor = 16.018460000000107390707717601m, Name = "lb/ft3"});
        }

        /// <summary>
        /// Represents a number in the base unit KgPerCubicMeter
        /// </summary>
        public SpecificWeight() {}

        private SpecificWeight(Unit unit) : base(unit) {}

        /// <summary>
        /// Represents the base unit instance of KgPerCubicMeter
        /// </summary>
        static public SpecificWeight KgPerCubicMeter {
            get {
                return new SpecificWeight();
            }
        }
        /// <summary>
        /// Represents a value in KgPerCubicDecimeter
        /// </summary>
        static public SpecificWeight KgPerCubicDecimeter {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Kilo);
            }
        }
        /// <summary>
        /// Represents a value in PoundPerCubicFoot
        /// </summary>
        static public SpecificWeight PoundPerCubicFoot {
            get {
                return new SpecificWeight(Units["lb/ft3"]);
            }
        }
    }

    /// <summary>
    /// Represents a value in the dimension of Weight
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public class Weight: Dimension<Weight> {
        static Weight() {
            InitializeOrdersOfMagnitude("g");
            Units.Add(new Unit{Factor = 1000000, Name = "t"});
            Units.Add(new Unit{Factor = (decimal)453.59237, Name = "lb"});
            Units.Add(new Unit{Factor = (decimal)28.349523125, Name = "oz"});
        }

        /// <summary>
        /// Represents a number in the base unit Gram
        /// </summary>
        public Weight() {}

        private Weight(Unit unit) : base(unit) {}

        /// <summary>
        /// Represents the base unit instance of Gram
        /// </summary>
        static public Weight Gram {
            get {
                return new Weight();
            }
        }
        /// <summary>
        /// Represents a value in Kilogram
        /// </summary>
        static public Weight Kilogram {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Kilo);
            }
        }
        /// <summary>
        /// Represents a value in Milligram
        /// </summary>
        static public Weight Milligram {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Milli);
            }
        }
        /// <summary>
        /// Represents a value in Microgram
        /// </summary>
        static public Weight Microgram {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Micro);
            }
        }
        /// <summary>
        /// Represents a value in Ton
        /// </summary>
        static public Weight Ton {
            get {
                return new Weight(Units["t"]);
            }
        }
        /// <summary>
        /// Represents a value in Pound
        /// </summary>
        static public Weight Pound {
            get {
                return new Weight(Units["lb"]);
            }
        }
        /// <summary>
        /// Represents a value in Ounce
        /// </summary>
        static public Weight Ounce {
            get {
                return new Weight(Units["oz"]);
            }
        }
    }
}
