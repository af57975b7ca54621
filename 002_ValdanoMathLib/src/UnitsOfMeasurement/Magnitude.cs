using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement
{
    using System;

    /// <summary>
    /// Class for styling values as numbers with prefix
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public struct Magnitude : IEquatable<Magnitude>
    {
        /// <summary>
        /// Actual value of the quantity
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Defined prefix for the desired magnitude
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// Creates a new instance of the Magnitude class
        /// </summary>
        /// <param name="prefix">Magnitude prefix</param>
        /// <param name="value">actual value of the quantity</param>
        public Magnitude(string prefix, double value) : this()
        {
            this.Prefix = prefix;
            this.Value = value;
        }

        /// <summary>
        /// Operator for boolean comparison
        /// </summary>
        /// <param name="lhs">left hand side</param>
        /// <param name="rhs">right hand side</param>
        /// <returns>true if left and right hand are equal, false otherwise</returns>
        public static bool operator ==(Magnitude lhs, Magnitude rhs)
        {
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Operator for boolean comparison
        /// </summary>
        /// <param name="lhs">left hand side</param>
        /// <param name="rhs">right hand side</param>
        /// <returns>true if left and right hand are equal, false otherwise</returns>
        public static bool operator ==(double lhs, Magnitude rhs)
        {
            return lhs == rhs.Value;
        }

        /// <summary>
        /// Operator for boolean comparison
        /// </summary>
        /// <param name="lhs">left hand side</param>
        /// <param name="rhs">right hand side</param>
        /// <returns>true if left and right hand are different, false otherwise</returns>
        public static bool operator !=(Magnitude lhs, Magnitude rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Operator for boolean comparison
        /// </summary>
        /// <param name="lhs">left hand side</param>
        /// <param name="rhs">right hand side</param>
        /// <returns>true if left and right hand are different, false otherwise</returns>
        public static bool operator !=(double lhs, Magnitude rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Converts from Magnitude to double
        /// </summary>
        public static implicit operator double(Magnitude operand)
        {
            return operand.Value;
        }

        /// <summary>
        /// Converts from Magnitude to long
        /// </summary>
        public static implicit operator long(Magnitude operand)
        {
            return Convert.ToInt64(operand.Value);
        }

        /// <summary>
        /// Converts from Magnitude to int
        /// </summary>
        public static implicit operator int(Magnitude operand)
        {
            return Convert.ToInt32(operand.Value);
        }

        /// <summary>
        /// Returns the actual value as double number
        /// </summary>
        /// <returns>actual value as double number</returns>
        public double ToDouble()
        {
            return (double)this;
        }

        /// <summary>
        /// Returns the actual value as 64 bit integer number
        /// </summary>
        /// <returns>actual value as 64 bit integer number</returns>
        public long ToInt64()
        {
            return (long)this;
        }

        /// <summary>
        /// Returns the actual value as 32 bit integer number
        /// </summary>
        /// <returns>actual values as 32 bit integer number</returns>
        public int ToInt32()
        {
            return (int)this;
        }

        /// <summary>
        /// Equals method implementation
        /// </summary>
        public bool Equals(Magnitude other)
        {
            return other.Value == this.Value && string.Equals(other.Prefix, this.Prefix);
        }

        /// <summary>
        /// Overriden version of the Equals method
        /// </summary>
        /// <param name="obj">object to compare with</param>
        /// <returns>true if the objects are equal, false otherwise</returns>
        public override bool Equals(object obj)
        {
            return obj is Magnitude && this.Equals((Magnitude)obj);
        }

        /// <summary>
        /// Gets unique hash code for the value and prefix pair
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // ReSharper disable NonReadonlyMemberInGetHashCode
            return (this.Value.GetHashCode() * 397) ^ (this.Prefix != null ? this.Prefix.GetHashCode() : 0);
            // ReSharper restore NonReadonlyMemberInGetHashCode
        }
    }
}
