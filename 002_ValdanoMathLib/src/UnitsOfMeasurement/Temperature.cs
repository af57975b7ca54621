using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement {
    /// <summary>
    /// Represents a value in the dimension of Temperature
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public class Temperature: Dimension<Temperature> {
        static Temperature() {
            InitializeOrdersOfMagnitude("K");
            Units.Add(new Unit{Factor = 1, Offset = 273.15, Name = "°C"});
            Units.Add(new Unit{Factor = (decimal)5 / 9, Offset = 459.67, Name = "°F"});
        }

        /// <summary>
        /// Represents a number in the base unit Kelvin
        /// </summary>
        public Temperature() {}

        private Temperature(Unit unit) : base(unit) {}

        /// <summary>
        /// Represents the base unit instance of Kelvin
        /// </summary>
        static public Temperature Kelvin {
            get {
                return new Temperature();
            }
        }
        /// <summary>
        /// Represents a value in Celsius
        /// </summary>
        static public Temperature Celsius {
            get {
                return new Temperature(Units["°C"]);
            }
        }
        /// <summary>
        /// Represents a value in Fahrenheit
        /// </summary>
        static public Temperature Fahrenheit {
            get {
                return new Temperature(Units["°F"]);
            }
        }
    }
}
