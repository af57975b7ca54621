using System;
using System.Linq;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities
{
    /// <summary>
    /// Provides static extension methods to create measurements from numbers.
    /// </summary>    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class TimeFacilities
    {


        public static Measurement<Time> yr(this double operand)
        {
            return new Measurement<Time>(operand, Time.Year);
        }
        public static Measurement<Time> mth(this double operand)
        {
            return new Measurement<Time>(operand, Time.Month);
        }
        public static Measurement<Time> s(this double operand)
        {
            return new Measurement<Time>(operand, Time.Second);
        }
        public static Measurement<Time> min(this double operand)
        {
            return new Measurement<Time>(operand, Time.Minute);
        }
        public static Measurement<Time> h(this double operand)
        {
            return new Measurement<Time>(operand, Time.Hour);
        }
        public static Measurement<Time> d(this double operand)
        {
            return new Measurement<Time>(operand, Time.Day);
        }
        public static Measurement<Time> ms(this double operand)
        {
            return new Measurement<Time>(operand, Time.Millisecond);
        }
        public static Measurement<Time> µs(this double operand)
        {
            return new Measurement<Time>(operand, Time.Microsecond);
        }

        public static TimeSpan ToTimespan(this Measurement<Time> operand)
        {
            return TimeSpan.FromMilliseconds(operand.ScaleTo(Time.Millisecond).Value);
        }

        public static Measurement<Time> AsTime(this TimeSpan timeSpan)
        {
            return TimeFacilities.ms(timeSpan.TotalMilliseconds);
        }

    }
}
