namespace Valdano.MathLib.UnitsOfMeasurement {
    using System;
    
    
    /// <summary>
    /// Units of measurement <see cref="Length"/>.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGen" +
        "erator", "9.0.0.0")]
    public class Length : global::Valdano.MathLib.UnitsOfMeasurement.Dimension<Length> {
        
        static Length() {
            InitializeOrdersOfMagnitude("m");
            Units.Add(new Unit() { Factor = Convert.ToDecimal(0.0254), Name="inch" });
            Units.Add(new Unit() { Factor = Convert.ToDecimal(0.0254), Name="in" });
            Units.Add(new Unit() { Factor = Convert.ToDecimal(0.0254), Name="\"" });
            Units.Add(new Unit() { Factor = Convert.ToDecimal(0.3048), Name="ft" });
            Units.Add(new Unit() { Factor = Convert.ToDecimal(0.3048), Name="\'" });
        }

        /// <summary>
        /// Gets a new instance for the default unit
        /// </summary>
        public Length()
            : base() { }

        private Length(Unit unit)
            : base(unit) { }

        /// <summary>Meter</summary>
        public static Length Meter {
            get {
                return new Length();
            }
        }

        /// <summary>Kilometer</summary>
        public static Length Kilometer {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Kilo);
            }
        }

        /// <summary>Decimeter</summary>
        public static Length Decimeter {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Deci);
            }
        }

        /// <summary>Centimeter</summary>
        public static Length Centimeter {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Centi);
            }
        }

        /// <summary>Millimeter</summary>
        public static Length Millimeter {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Milli);
            }
        }

        /// <summary>Micrometer</summary>
        public static Length Micrometer {
            get {
                return GetNewInstanceFor(OrderOfMagnitude.Micro);
            }
        }

        /// <summary>Inch</summary>
        public static Length Inch {
            get {
                return new Length(Units["inch"]);
            }
        }

        /// <summary>Foot</summary>
        public static Length Foot {
            get {
                return new Length(Units["ft"]);
            }
        }
    }
}
