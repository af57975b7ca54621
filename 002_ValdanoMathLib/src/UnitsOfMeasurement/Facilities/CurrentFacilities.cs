using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities {
    /// <summary>
    /// Metric Unit Facilities for Current
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    static public class CurrentFacilities {
        static public Measurement<Current> A(this double operand)
        {
            return new Measurement<Current>(operand,Current.Ampere);
        }
        static public Measurement<Current> kA(this double operand)
        {
            return new Measurement<Current>(operand,Current.Kiloampere);
        }
        static public Measurement<Current> mA(this double operand)
        {
            return new Measurement<Current>(operand,Current.Milliampere);
        }
        static public Measurement<Current> µA(this double operand)
        {
            return new Measurement<Current>(operand,Current.Microampere);
        }
    }
}
