using System;
using System.CodeDom.Compiler;

namespace Valdano.MathLib.UnitsOfMeasurement
{
    /// <summary>
    /// Represents measurement unit that can be defined within the XML configuration file
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public struct Unit
    {
        /// <summary>
        /// Represents the offset from the set measurement system base unit
        /// </summary>
        public double Offset { get; set; }

        /// <summary>
        /// Represents the conversion factor from the set measurement system base unit
        /// </summary>
        public decimal Factor { get; set; }

        /// <summary>
        /// Represents the name of the measurement system unit
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Equality comparison operator
        /// </summary>
        /// <param name="lhs">left hand side</param>
        /// <param name="rhs">right hand side</param>
        /// <returns>true if the object are equal, false otherwise</returns>
        public static bool operator ==(Unit lhs, Unit rhs)
        {
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Inequality comparison operator
        /// </summary>
        /// <param name="lhs">left hand side</param>
        /// <param name="rhs">right hand side</param>
        /// <returns>true if the objects are not equal, false otherwise</returns>
        static public bool operator !=(Unit lhs, Unit rhs)
        {
            return !(lhs==rhs);
        }

        /// <summary>
        /// Overriden version of the ToString method
        /// </summary>
        /// <returns>String representation of the Name property</returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Overriden version of the GetHashCode method
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = Offset.GetHashCode();
                result = ( result * 397 ) ^ ( Offset.GetHashCode() * 397 );
                result = ( result * 397 ) ^ ( Name != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Name) : 0 );
                return result;
            }
        }

        /// <summary>
        /// Overriden version of the Equals method
        /// </summary>
        /// <param name="obj">object to compare with</param>
        /// <returns>true if the objects are equal, false otherwise</returns>
        public override bool Equals (object obj)
        {
            if (obj is Unit) {
                var other = (Unit)obj;
                return Factor == other.Factor && Offset == other.Offset && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
            } else {
                return false;
            }
        }
    }
}
