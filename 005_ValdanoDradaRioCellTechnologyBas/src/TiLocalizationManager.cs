using System;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// The digit counts below are the number of decimal places, chosen separately for general,
    /// high-precision, angle and velocity values.
    /// </summary>
    public interface TiLocalizationManager
    {
        /// <summary>
        /// Gets the culture of the currently running application
        /// </summary>
        /// <remarks>
        /// null = no culture is set
        /// </remarks>
        string CurrentCulture { get; }

        /// <summary>
        /// The number of valid digits after the whole number part
        /// </summary>
        int ValidDigitsLength { get; }

        /// <summary>
        /// The number of valid digits after the whole number for high accuracy values
        /// </summary>
        int ValidDigitsHighPrecisionLength { get; }

        /// <summary>
        /// The number of valid digits after the whole number for angles
        /// </summary>
        int ValidDigitsAngle { get; }

        /// <summary>
        /// The number of valid digits after the whole number for velocities
        /// </summary>
        int ValidDigitsVelocity { get; }

        /// <summary>
        /// Gets the ui symbols.
        /// </summary>
        /// <value>The ui symbols.</value>
        TcUnitSymbols UiSymbols { get; }

        /// <summary>
        /// Gets the ui unit system.
        /// </summary>
        /// <value>The ui unit system.</value>
        TeUnitSystem UiUnitSystem { get; }

        /// <summary>
        /// Sets the culture of the currently running application.
        /// </summary>
        void Initialize(string[] commandLineArgs);

        /// <summary>
        /// Event will be fired after culture was changed.
        /// </summary>
        event EventHandler<EventArgs> CultureChanged;
    }
}
