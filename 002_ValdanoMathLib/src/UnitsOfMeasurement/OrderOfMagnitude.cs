namespace Valdano.MathLib.UnitsOfMeasurement
{
    /// <summary>
    /// The SI prefixes a dimension registers for its base unit
    /// </summary>
    public static class OrderOfMagnitude
    {
        /// <summary>Kilo, 10^3</summary>
        public static readonly Magnitude Kilo = new Magnitude("k", 1e3);

        /// <summary>Mega, 10^6</summary>
        public static readonly Magnitude Mega = new Magnitude("M", 1e6);

        /// <summary>Giga, 10^9</summary>
        public static readonly Magnitude Giga = new Magnitude("G", 1e9);

        /// <summary>Hecto, 10^2</summary>
        public static readonly Magnitude Hecto = new Magnitude("h", 1e2);

        /// <summary>Deci, 10^-1</summary>
        public static readonly Magnitude Deci = new Magnitude("d", 1e-1);

        /// <summary>Centi, 10^-2</summary>
        public static readonly Magnitude Centi = new Magnitude("c", 1e-2);

        /// <summary>Milli, 10^-3</summary>
        public static readonly Magnitude Milli = new Magnitude("m", 1e-3);

        /// <summary>Micro, 10^-6</summary>
        public static readonly Magnitude Micro = new Magnitude("µ", 1e-6);

        /// <summary>
        /// All prefixes, in the order they are registered
        /// </summary>
        internal static readonly Magnitude[] All = { Kilo, Mega, Giga, Hecto, Deci, Centi, Milli, Micro };
    }
}
