using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement {
    #region Dimension Force
    /// <summary>
    /// Represents a value in the dimension of Force
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public class Force: Dimension<Force> {
        static Force() {
            InitializeOrdersOfMagnitude("N");
        }
        /// <summary>
        /// Represents the base unit instance of Newton
        /// </summary>
        static public Force Newton {
            get {
                return new Force();
            }
        }
        /// <summary>
        /// Represents a value in Kilonewton
        /// </summary>
        static public Force KiloNewton {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Kilo);
            }
        }
        /// <summary>
        /// Represents a number in the base unit Newton
        /// </summary>
        public Force() { }
    }
    #endregion
}
