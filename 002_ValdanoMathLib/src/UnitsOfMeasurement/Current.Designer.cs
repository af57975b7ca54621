namespace Valdano.MathLib.UnitsOfMeasurement {
    
    
    /// <summary>
    /// Units of measurement <see cref="Current"/>.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGen" +
        "erator", "9.0.0.0")]
    public class Current : global::Valdano.MathLib.UnitsOfMeasurement.Dimension<Current> {
        
        static Current() {
            InitializeOrdersOfMagnitude("A");
        }

        /// <summary>Ampere</summary>
        public static Current Ampere {
            get {
                return new Current();
            }
        }

        /// <summary>Kiloampere</summary>
        public static Current Kiloampere {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Kilo);
            }
        }

        /// <summary>Milliampere</summary>
        public static Current Milliampere {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Milli);
            }
        }

        /// <summary>Microampere</summary>
        public static Current Microampere {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Micro);
            }
        }

        /// <summary>
        /// Gets a new instance for the default unit
        /// </summary>
        public Current()
            : base() { }
    }
}
