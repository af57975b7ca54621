namespace Valdano.MathLib.UnitsOfMeasurement {
    
    
    /// <summary>
    /// Units of measurement <see cref="Angle"/>.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGen" +
        "erator", "9.0.0.0")]
    public class Angle : global::Valdano.MathLib.UnitsOfMeasurement.Dimension<Angle> {
        
        static Angle() {
            InitializeOrdersOfMagnitude("°");
            Units.Add(new Unit() { Factor = (180m /(decimal)(System.Math.PI)), Name="rad" });
            Units.Add(new Unit() { Factor = 0.9m, Name="gon" });
            Units.Add(new Unit() { Factor = 1.40625m, Name="brad" });
        }

        /// <summary>
        /// Gets a new instance for the default unit
        /// </summary>
        public Angle()
            : base() { }

        private Angle(Unit unit)
            : base(unit) { }

        /// <summary>Degree</summary>
        public static Angle Degree {
            get {
                return new Angle();
            }
        }

        /// <summary>Radian</summary>
        public static Angle Radian {
            get {
                return new Angle(Units["rad"]);
            }
        }

        /// <summary>Grade</summary>
        public static Angle Grade {
            get {
                return new Angle(Units["gon"]);
            }
        }

        /// <summary>Brad</summary>
        public static Angle Brad {
            get {
                return new Angle(Units["brad"]);
            }
        }
    }
}
