using System.Linq;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities
{
    /// <summary>
    /// Provides static extension methods to create measurements from numbers.
    /// </summary>    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class PressureFacilities
    {


        public static Measurement<Pressure> Pa(this double operand)
        {
            return new Measurement<Pressure>(operand, Pressure.Pascal);
        }
        public static Measurement<Pressure> hPa(this double operand)
        {
            return new Measurement<Pressure>(operand, Pressure.Hectopascal);
        }
        public static Measurement<Pressure> kPa(this double operand)
        {
            return new Measurement<Pressure>(operand, Pressure.Kilopascal);
        }
        public static Measurement<Pressure> MPa(this double operand)
        {
            return new Measurement<Pressure>(operand, Pressure.Megapascal);
        }
        public static Measurement<Pressure> bar(this double operand)
        {
            return new Measurement<Pressure>(operand, Pressure.Bar);
        }
        public static Measurement<Pressure> mbar(this double operand)
        {
            return new Measurement<Pressure>(operand, Pressure.Millibar);
        }
        public static Measurement<Pressure> Psi(this double operand)
        {
            return new Measurement<Pressure>(operand, Pressure.Psi);
        }
    }
}
