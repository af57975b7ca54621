using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities {
    /// <summary>
    /// Metric Unit Facilities for Angle
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    static public class AngleFacilities {
        static public Measurement<Angle> degree(this double operand)
        {
            return new Measurement<Angle>(operand,Angle.Degree);
        }
        static public Measurement<Angle> rad(this double operand)
        {
            return new Measurement<Angle>(operand,Angle.Radian);
        }
        static public Measurement<Angle> gon(this double operand)
        {
            return new Measurement<Angle>(operand,Angle.Grade);
        }
        static public Measurement<Angle> brad(this double operand)
        {
            return new Measurement<Angle>(operand,Angle.Brad);
        }
    }
}
