using System.Linq;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities
{
    /// <summary>
    /// Provides static extension methods to create measurements from numbers.
    /// </summary>    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class TemperatureFacilities
    {


        public static Measurement<Temperature> Celsius(this double operand)
        {
            return new Measurement<Temperature>(operand, Temperature.Celsius);
        }
        public static Measurement<Temperature> Kelvin(this double operand)
        {
            return new Measurement<Temperature>(operand, Temperature.Kelvin);
        }
        public static Measurement<Temperature> Fahrenheit(this double operand)
        {
            return new Measurement<Temperature>(operand, Temperature.Fahrenheit);
        }
    }
}
