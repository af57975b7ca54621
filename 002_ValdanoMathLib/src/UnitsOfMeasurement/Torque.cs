using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement {
    /// <summary>
    /// Represents a value in the dimension of Torque
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public class Torque: Dimension<Torque> {
        static Torque() {
            InitializeOrdersOfMagnitude("Nm");
        }
        /// <summary>
        /// Represents the base unit instance of Newtonmeter
        /// </summary>
        static public Torque Newtonmeter {
            get {
                return new Torque();
            }
        }
        /// <summary>
        /// Represents a number in the base unit Newtonmeter
        /// </summary>
        public Torque() { }
    }
}
