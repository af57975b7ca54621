using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement {
    /// <summary>
    /// Represents a value in the dimension of Time
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public class Time: Dimension<Time> {
        static Time() {
            InitializeOrdersOfMagnitude("s");
            Units.Add(new Unit{Factor = 60, Name = "min"});
            Units.Add(new Unit{Factor = 3600, Name = "h"});
            Units.Add(new Unit{Factor = 86400, Name = "d"});
            Units.Add(new Unit{Factor = 2628000, Name = "mth"});
            Units.Add(new Unit{Factor = 31536000, Name = "yr"});
        }

        /// <summary>
        /// Represents a number in the base unit Second
        /// </summary>
        public Time() {}

        private Time(string unit) : base(unit) {}

        /// <summary>
        /// Represents a value in Year
        /// </summary>
        static public Time Year {
            get {
                return new Time ("yr");
            }
        }
        /// <summary>
        /// Represents a value in Month
        /// </summary>
        static public Time Month {
            get {
                return new Time ("mth");
            }
        }
        /// <summary>
        /// Represents a value in Day
        /// </summary>
        static public Time Day {
            get {
                return new Time ("d");
            }
        }
        /// <summary>
        /// Represents a value in Hour
        /// </summary>
        static public Time Hour {
            get {
                return new Time ("h");
            }
        }
        /// <summary>
        /// Represents a value in Minute
        /// </summary>
        static public Time Minute {
            get {
                return new Time ("min");
            }
        }
        /// <summary>
        /// Represents the base unit instance of Second
        /// </summary>
        static public Time Second {
            get {
                return new Time();
            }
        }
        /// <summary>
        /// Represents a value in Millisecond
        /// </summary>
        static public Time Millisecond {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Milli);
            }
        }
        /// <summary>
        /// Represents a value in Microsecond
        /// </summary>
        static public Time Microsecond {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Micro);
            }
        }
    }
}
