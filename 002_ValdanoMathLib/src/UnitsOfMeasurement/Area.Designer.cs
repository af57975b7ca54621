namespace Valdano.MathLib.UnitsOfMeasurement {
    using System;
    
    
    /// <summary>
    /// Units of measurement <see cref="Area"/>.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGen" +
        "erator", "9.0.0.0")]
    public class Area : global::Valdano.MathLib.UnitsOfMeasurement.Dimension<Area> {
        
        static Area() {
            BaseUnitSymbol = "m²";
            Units.Add(new Unit() { Factor = Convert.ToDecimal(1), Name="m²" });
            Units.Add(new Unit() { Factor = Convert.ToDecimal(0.0001), Name="cm²" });
            Units.Add(new Unit() { Factor = Convert.ToDecimal(1E-06), Name="mm²" });
            Units.Add(new Unit() { Factor = Convert.ToDecimal(0.092903), Name="ft²" });
            Units.Add(new Unit() { Factor = Convert.ToDecimal(0.00064516), Name="in²" });
        }

        /// <summary>
        /// Gets a new instance for the default unit
        /// </summary>
        public Area()
            : base() { }

        private Area(Unit unit)
            : base(unit) { }

        /// <summary>Square meter</summary>
        public static Area SquareMeter {
            get {
                return new Area(Units["m²"]);
            }
        }

        /// <summary>Square centimeter</summary>
        public static Area SquareCentimeter {
            get {
                return new Area(Units["cm²"]);
            }
        }

        /// <summary>Square millimeter</summary>
        public static Area SquareMillimeter {
            get {
                return new Area(Units["mm²"]);
            }
        }

        /// <summary>Square foot</summary>
        public static Area SquareFoot {
            get {
                return new Area(Units["ft²"]);
            }
        }

        /// <summary>Square inch</summary>
        public static Area SquareInch {
            get {
                return new Area(Units["in²"]);
            }
        }
    }
}
