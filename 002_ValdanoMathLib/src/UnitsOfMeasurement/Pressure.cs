using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement {
    /// <summary>
    /// Represents a value in the dimension of Pressure
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public class Pressure: Dimension<Pressure> {
        static Pressure() {
            InitializeOrdersOfMagnitude("Pa");
            Units.Add(new Unit{Factor = 100000, Name = "bar"});
            Units.Add(new Unit{Factor = 100, Name = "mbar"});
            Units.Add(new Unit{Factor = 6894.7572695133663040178837005m, Name = "lb/in2"});
        }

        /// <summary>
        /// Represents a number in the base unit Pascal
        /// </summary>
        public Pressure() {}

        private Pressure(Unit unit) : base(unit) {}

        /// <summary>
        /// Represents the base unit instance of Pascal
        /// </summary>
        static public Pressure Pascal {
            get {
                return new Pressure();
            }
        }
        /// <summary>
        /// Represents a value in Megapascal
        /// </summary>
        static public Pressure Megapascal {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Mega);
            }
        }
        /// <summary>
        /// Represents a value in Kilopascal
        /// </summary>
        static public Pressure Kilopascal {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Kilo);
            }
        }
        /// <summary>
        /// Represents a value in Hectopascal
        /// </summary>
        static public Pressure Hectopascal {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Hecto);
            }
        }
        /// <summary>
        /// Represents a value in Bar
        /// </summary>
        static public Pressure Bar {
            get {
                return new Pressure(Units["bar"]);
            }
        }
        /// <summary>
        /// Represents a value in Millibar
        /// </summary>
        static public Pressure Millibar {
            get {
                return new Pressure(Units["mbar"]);
            }
        }
        /// <summary>
        /// Represents a value in Psi
        /// </summary>
        static public Pressure Psi {
            get {
                return new Pressure(Units["lb/in2"]);
            }
        }
    }
}
