using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities {
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    static public class SpecificWeightFacilities {
        static public Measurement<SpecificWeight> KgPerCubicMeter(this double operand)
        {
            return new Measurement<SpecificWeight>(operand,SpecificWeight.KgPerCubicMeter);
        }
        static public Measurement<SpecificWeight> KgPerCubicDm(this double operand)
        {
            return new Measurement<SpecificWeight>(operand,SpecificWeight.KgPerCubicDecimeter);
        }
        static public Measurement<SpecificWeight> PoundPerCubicFoot(this double operand)
        {
            return new Measurement<SpecificWeight>(operand,SpecificWeight.PoundPerCubicFoot);
        }
    }
}
