using System;
using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement.Facilities
{
    /// <summary>
    /// Metric Unit Facilities for Length.
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public static class LengthFacilities
    {
        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the double operand and the Unit property to km(kilometer).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with km unit</returns>
        public static Measurement<Length> km(this double operand)
        {
            return new Measurement<Length>(operand, Length.Kilometer);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the decimal operand and the Unit property to km(kilometer).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with km unit</returns>
        public static Measurement<Length> km(this decimal operand)
        {
            return new Measurement<Length>(operand, Length.Kilometer);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the double operand and the Unit property to m(meter).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with m unit</returns>
        public static Measurement<Length> m(this double operand)
        {
            return new Measurement<Length>(operand, Length.Meter);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the decimal operand and the Unit property to m(meter).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with m unit</returns>
        public static Measurement<Length> m(this decimal operand)
        {
            return new Measurement<Length>(operand, Length.Meter);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the double operand and the Unit property to cm(centimeter).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with cm unit</returns>
        public static Measurement<Length> cm(this double operand)
        {
            return new Measurement<Length>(operand, Length.Centimeter);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the decimal operand and the Unit property to cm(centimeter).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with cm unit</returns>
        public static Measurement<Length> cm(this decimal operand)
        {
            return new Measurement<Length>(operand, Length.Centimeter);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the double operand and the Unit property to dm(decimeter).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with dm unit</returns>
        public static Measurement<Length> dm(this double operand)
        {
            return new Measurement<Length>(operand, Length.Decimeter);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the decimal operand and the Unit property to dm(decimeter).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with dm unit</returns>
        public static Measurement<Length> dm(this decimal operand)
        {
            return new Measurement<Length>(operand, Length.Decimeter);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the double operand and the Unit property to mm(millimeter).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with mm unit</returns>
        public static Measurement<Length> mm(this double operand)
        {
            return new Measurement<Length>(operand, Length.Millimeter);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the decimal operand and the Unit property to mm(millimeter).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with mm unit</returns>
        public static Measurement<Length> mm(this decimal operand)
        {
            return new Measurement<Length>(operand, Length.Millimeter);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the double operand and the Unit property to µm(micrometer).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with µm unit</returns>
        public static Measurement<Length> µm(this double operand)
        {
            return new Measurement<Length>(operand, Length.Micrometer);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the decimal operand and the Unit property to µm(micrometer).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with µm unit</returns>
        public static Measurement<Length> µm(this decimal operand)
        {
            return new Measurement<Length>(operand, Length.Micrometer);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the double operand and the Unit property to inch.
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with inch unit</returns>
        public static Measurement<Length> inch(this double operand)
        {
            return new Measurement<Length>(operand, Length.Inch);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the decimal operand and the Unit property to inch.
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with inch unit</returns>
        public static Measurement<Length> inch(this decimal operand)
        {
            return new Measurement<Length>(Convert.ToDouble(operand), Length.Inch);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the double operand and the Unit property to ft(foot).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with ft unit</returns>
        public static Measurement<Length> ft(this double operand)
        {
            return new Measurement<Length>(operand, Length.Foot);
        }

        /// <summary>
        /// Creates a new instance of the Length dimension 
        /// and sets the Value property to equal the decimal operand and the Unit property to ft(foot).
        /// </summary>
        /// <param name="operand">value</param>
        /// <returns>Length dimension with ft unit</returns>
        public static Measurement<Length> ft(this decimal operand)
        {
            return new Measurement<Length>(Convert.ToDouble(operand), Length.Foot);
        }
    }
}
