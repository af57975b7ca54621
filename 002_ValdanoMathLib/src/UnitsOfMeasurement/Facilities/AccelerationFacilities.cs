using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities {
    /// <summary>
    /// Metric Unit Facilities for Acceleration
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    static public class AccelerationFacilities {
        static public Measurement<Acceleration> m_s2(this double operand)
        {
            return new Measurement<Acceleration>(operand,Acceleration.MeterPerSecond);
        }
    }
}
