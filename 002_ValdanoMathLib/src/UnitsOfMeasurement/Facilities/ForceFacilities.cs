using System.Linq;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities
{
    /// <summary>
    /// Provides static extension methods to create measurements from numbers.
    /// </summary>    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class ForceFacilities
    {


        public static Measurement<Force> N(this double operand)
        {
            return new Measurement<Force>(operand, Force.Newton);
        }
        public static Measurement<Force> kN(this double operand)
        {
            return new Measurement<Force>(operand, Force.KiloNewton);
        }
    }
}
