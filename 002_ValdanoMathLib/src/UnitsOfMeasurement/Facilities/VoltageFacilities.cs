using System.Linq;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities
{
    /// <summary>
    /// Provides static extension methods to create measurements from numbers.
    /// </summary>    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class VoltageFacilities
    {


        public static Measurement<Voltage> V(this double operand)
        {
            return new Measurement<Voltage>(operand, Voltage.Volt);
        }
        public static Measurement<Voltage> kV(this double operand)
        {
            return new Measurement<Voltage>(operand, Voltage.Kilovolt);
        }
        public static Measurement<Voltage> µV(this double operand)
        {
            return new Measurement<Voltage>(operand, Voltage.Microvolt);
        }
        public static Measurement<Voltage> mV(this double operand)
        {
            return new Measurement<Voltage>(operand, Voltage.Millivolt);
        }
    }
}
