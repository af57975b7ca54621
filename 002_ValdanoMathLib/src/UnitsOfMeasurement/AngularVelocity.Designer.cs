namespace Valdano.MathLib.UnitsOfMeasurement {
    
    
    /// <summary>
    /// Units of measurement <see cref="AngularVelocity"/>.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGen" +
        "erator", "9.0.0.0")]
    public class AngularVelocity : global::Valdano.MathLib.UnitsOfMeasurement.Dimension<AngularVelocity> {
        
        static AngularVelocity() {
            InitializeOrdersOfMagnitude("deg/s");
            Units.Add(new Unit() { Factor = (180m / (decimal)(System.Math.PI)), Name="rad/s" });
            Units.Add(new Unit() { Factor = 6m, Name="rpm" });
            Units.Add(new Unit() { Factor = 360m, Name="rps" });
        }

        /// <summary>
        /// Gets a new instance for the default unit
        /// </summary>
        public AngularVelocity()
            : base() { }

        private AngularVelocity(Unit unit)
            : base(unit) { }

        /// <summary>Degree per second</summary>
        public static AngularVelocity DegreePerSecond {
            get {
                return new AngularVelocity();
            }
        }

        /// <summary>Radian per second</summary>
        public static AngularVelocity RadianPerSecond {
            get {
                return new AngularVelocity(Units["rad/s"]);
            }
        }

        /// <summary>Rotations per minute</summary>
        public static AngularVelocity RotationsPerMinute {
            get {
                return new AngularVelocity(Units["rpm"]);
            }
        }

        /// <summary>Rotations per second</summary>
        public static AngularVelocity RotationsPerSecond {
            get {
                return new AngularVelocity(Units["rps"]);
            }
        }
    }
}
