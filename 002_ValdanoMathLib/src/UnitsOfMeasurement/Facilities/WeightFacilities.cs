using System.Linq;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities
{
    /// <summary>
    /// Provides static extension methods to create measurements from numbers.
    /// </summary>    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class WeightFacilities
    {
        public static Measurement<Weight> g(this double operand)
        {
            return new Measurement<Weight>(operand, Weight.Gram);
        }
        public static Measurement<Weight> kg(this double operand)
        {
            return new Measurement<Weight>(operand, Weight.Kilogram);
        }
        public static Measurement<Weight> t(this double operand)
        {
            return new Measurement<Weight>(operand, Weight.Ton);
        }
        public static Measurement<Weight> mg(this double operand)
        {
            return new Measurement<Weight>(operand, Weight.Milligram);
        }
        public static Measurement<Weight> µg(this double operand)
        {
            return new Measurement<Weight>(operand, Weight.Microgram);
        }
        public static Measurement<Weight> lb(this double operand)
        {
            return new Measurement<Weight>(operand, Weight.Pound);
        }
        public static Measurement<Weight> oz(this double operand)
        {
            return new Measurement<Weight>(operand, Weight.Ounce);
        }

    }
}
