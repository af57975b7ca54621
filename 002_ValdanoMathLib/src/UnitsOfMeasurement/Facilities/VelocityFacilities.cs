using System.Linq;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities
{
    /// <summary>
    /// Provides static extension methods to create measurements from numbers.
    /// </summary>    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class VelocityFacilities
    {
        public static Measurement<Velocity> m_s(this double operand)
        {
            return new Measurement<Velocity>(operand, Velocity.MeterPerSecond);
        }
        public static Measurement<Velocity> m_min(this double operand)
        {
            return new Measurement<Velocity>(operand, Velocity.MeterPerMinute);
        }
        public static Measurement<Velocity> mm_s(this double operand)
        {
            return new Measurement<Velocity>(operand, Velocity.MillimeterPerSecond);
        }
        public static Measurement<Velocity> kmh(this double operand)
        {
            return new Measurement<Velocity>(operand, Velocity.KilometerPerHour);
        }
        public static Measurement<Velocity> mph(this double operand)
        {
            return new Measurement<Velocity>(operand, Velocity.MilesPerHour);
        }
        public static Measurement<Velocity> cm_s(this double operand)
        {
            return new Measurement<Velocity>(operand, Velocity.CentimeterPerSecond);
        }
        public static Measurement<Velocity> in_s(this double operand)
        {
            return new Measurement<Velocity>(operand, Velocity.InchPerSecond);
        }
        public static Measurement<Velocity> in_min(this double operand)
        {
            return new Measurement<Velocity>(operand, Velocity.InchPerMinute);
        }
        public static Measurement<Velocity> ft_s(this double operand)
        {
            return new Measurement<Velocity>(operand, Velocity.FootPerSecond);
        }
    }
}
