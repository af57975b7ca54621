using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement {
    /// <summary>
    /// Represents a value in the dimension of Velocity
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public class Velocity: Dimension<Velocity> {
        static Velocity() {
            InitializeOrdersOfMagnitude("m/s");
            Units.Add(new Unit{Factor = 1m / 3.6m, Name = "km/h"});
            Units.Add(new Unit{Factor = 1m / 2.237m, Name = "mph"});
            Units.Add(new Unit{Factor = 1m / 60, Name = "m/min"});
            Units.Add(new Unit{Factor = (decimal)0.0254, Name = "in/s"});
            Units.Add(new Unit{Factor = 0.0254m / 60, Name = "in/min"});
            Units.Add(new Unit{Factor = (decimal)0.0254, Name = "\"/s"});
            Units.Add(new Unit{Factor = (decimal)0.3048, Name = "ft/s"});
            Units.Add(new Unit{Factor = (decimal)0.3048, Name = "'/s"});
        }

        /// <summary>
        /// Represents a number in the base unit MeterPerSecond
        /// </summary>
        public Velocity() {}

        private Velocity(Unit unit) : base(unit) {}

        /// <summary>
        /// Represents the base unit instance of MeterPerSecond
        /// </summary>
        static public Velocity MeterPerSecond {
            get {
                return new Velocity();
            }
        }
        /// <summary>
        /// Represents a value in MeterPerMinute
        /// </summary>
        static public Velocity MeterPerMinute {
            get {
                return new Velocity(Units["m/min"]);
            }
        }
        /// <summary>
        /// Represents a value in CentimeterPerSecond
        /// </summary>
        static public Velocity CentimeterPerSecond {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Centi);
            }
        }
        /// <summary>
        /// Represents a value in MillimeterPerSecond
        /// </summary>
        static public Velocity MillimeterPerSecond {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Milli);
            }
        }
        /// <summary>
        /// Represents a value in KilometerPerHour
        /// </summary>
        static public Velocity KilometerPerHour {
            get {
                return new Velocity(Units["km/h"]);
            }
        }
        /// <summary>
        /// Represents a value in MilesPerHour
        /// </summary>
        static public Velocity MilesPerHour {
            get {
                return new Velocity(Units["mph"]);
            }
        }
        /// <summary>
        /// Represents a value in InchPerSecond
        /// </summary>
        static public Velocity InchPerSecond {
            get {
                return new Velocity(Units["in/s"]);
            }
        }
        /// <summary>
        /// Represents a value in InchPerMinute
        /// </summary>
        static public Velocity InchPerMinute {
            get {
                return new Velocity(Units["in/min"]);
            }
        }
        /// <summary>
        /// Represents a value in FootPerSecond
        /// </summary>
        static public Velocity FootPerSecond {
            get {
                return new Velocity(Units["ft/s"]);
            }
        }
    }
}
