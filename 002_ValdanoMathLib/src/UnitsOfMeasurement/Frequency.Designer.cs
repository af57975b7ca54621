namespace Valdano.MathLib.UnitsOfMeasurement {
    
    
    /// <summary>
    /// Units of measurement <see cref="Frequency"/>.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGen" +
        "erator", "9.0.0.0")]
    public class Frequency : global::Valdano.MathLib.UnitsOfMeasurement.Dimension<Frequency> {
        
        static Frequency() {
            InitializeOrdersOfMagnitude("Hz");
        }

        /// <summary>Hertz</summary>
        public static Frequency Hertz {
            get {
                return new Frequency();
            }
        }

        /// <summary>Kilohertz</summary>
        public static Frequency Kilohertz {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Kilo);
            }
        }

        /// <summary>Megahertz</summary>
        public static Frequency Megahertz {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Mega);
            }
        }

        /// <summary>Gigahertz</summary>
        public static Frequency Gigahertz {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Giga);
            }
        }

        /// <summary>Decihertz</summary>
        public static Frequency Decihertz {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Deci);
            }
        }

        /// <summary>Centihertz</summary>
        public static Frequency Centihertz {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Centi);
            }
        }

        /// <summary>Millihertz</summary>
        public static Frequency Millihertz {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Milli);
            }
        }

        /// <summary>Microhertz</summary>
        public static Frequency Microhertz {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Micro);
            }
        }

        /// <summary>
        /// Gets a new instance for the default unit
        /// </summary>
        public Frequency()
            : base() { }
    }
}
