namespace Valdano.MathLib.UnitsOfMeasurement {
    
    
    /// <summary>
    /// Units of measurement <see cref="Acceleration"/>.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGen" +
        "erator", "9.0.0.0")]
    public class Acceleration : global::Valdano.MathLib.UnitsOfMeasurement.Dimension<Acceleration> {
        
        static Acceleration() {
            InitializeOrdersOfMagnitude("m/s²");
        }

        /// <summary>Meter per second squared</summary>
        public static Acceleration MeterPerSecond {
            get {
                return new Acceleration();
            }
        }

        /// <summary>
        /// Gets a new instance for the default unit
        /// </summary>
        public Acceleration()
            : base() { }
    }
}
