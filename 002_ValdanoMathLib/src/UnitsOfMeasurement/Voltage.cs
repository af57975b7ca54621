using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement {
    /// <summary>
    /// Represents a value in the dimension of Voltage
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public class Voltage: Dimension<Voltage> {
        static Voltage() {
            InitializeOrdersOfMagnitude("V");
        }
        /// <summary>
        /// Represents the base unit instance of Volt
        /// </summary>
        static public Voltage Volt {
            get {
                return new Voltage();
            }
        }
        /// <summary>
        /// Represents a value in Kilovolt
        /// </summary>
        static public Voltage Kilovolt {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Kilo);
            }
        }
        /// <summary>
        /// Represents a value in Millivolt
        /// </summary>
        static public Voltage Millivolt {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Milli);
            }
        }
        /// <summary>
        /// Represents a value in Microvolt
        /// </summary>
        static public Voltage Microvolt {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Micro);
            }
        }
        /// <summary>
        /// Represents a number in the base unit Volt
        /// </summary>
        public Voltage() { }
    }
}
