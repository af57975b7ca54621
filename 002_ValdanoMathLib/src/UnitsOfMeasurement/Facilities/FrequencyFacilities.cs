using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities {
    /// <summary>
    /// Metric Unit Facilities for Frequency
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    static public class FrequencyFacilities {
        static public Measurement<Frequency> Hz(this double operand)
        {
            return new Measurement<Frequency>(operand,Frequency.Hertz);
        }
        static public Measurement<Frequency> cHz(this double operand)
        {
            return new Measurement<Frequency>(operand,Frequency.Centihertz);
        }
        static public Measurement<Frequency> dHz(this double operand)
        {
            return new Measurement<Frequency>(operand,Frequency.Decihertz);
        }
        static public Measurement<Frequency> GHz(this double operand)
        {
            return new Measurement<Frequency>(operand,Frequency.Gigahertz);
        }
        static public Measurement<Frequency> kHz(this double operand)
        {
            return new Measurement<Frequency>(operand,Frequency.Kilohertz);
        }
        static public Measurement<Frequency> MHz(this double operand)
        {
            return new Measurement<Frequency>(operand,Frequency.Megahertz);
        }
        static public Measurement<Frequency> mHz(this double operand)
        {
            return new Measurement<Frequency>(operand,Frequency.Millihertz);
        }
        static public Measurement<Frequency> µHz(this double operand)
        {
            return new Measurement<Frequency>(operand,Frequency.Microhertz);
        }
    }
}
