using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities {
    /// <summary>
    /// Metric Unit Facilities for Area
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    static public class AreaFacilities {
        static public Measurement<Area> mm2(this double operand)
        {
            return new Measurement<Area>(operand,Area.SquareMillimeter);
        }
        static public Measurement<Area> cm2(this double operand)
        {
            return new Measurement<Area>(operand,Area.SquareCentimeter);
        }
        static public Measurement<Area> m2(this double operand)
        {
            return new Measurement<Area>(operand,Area.SquareMeter);
        }
        static public Measurement<Area> foot2(this double operand)
        {
            return new Measurement<Area>(operand,Area.SquareFoot);
        }
        static public Measurement<Area> inch2(this double operand)
        {
            return new Measurement<Area>(operand,Area.SquareInch);
        }
    }
}
