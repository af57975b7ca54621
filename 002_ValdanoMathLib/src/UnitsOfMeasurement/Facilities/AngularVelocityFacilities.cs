using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities {
    /// <summary>
    /// Metric Unit Facilities for AngularVelocity
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    static public class AngularVelocityFacilities {
        static public Measurement<AngularVelocity> deg_s(this double operand)
        {
            return new Measurement<AngularVelocity>(operand,AngularVelocity.DegreePerSecond);
        }
        static public Measurement<AngularVelocity> rad_s(this double operand)
        {
            return new Measurement<AngularVelocity>(operand,AngularVelocity.RadianPerSecond);
        }
        static public Measurement<AngularVelocity> rpm(this double operand)
        {
            return new Measurement<AngularVelocity>(operand,AngularVelocity.RotationsPerMinute);
        }
        static public Measurement<AngularVelocity> rps(this double operand)
        {
            return new Measurement<AngularVelocity>(operand,AngularVelocity.RotationsPerSecond);
        }
    }
}
