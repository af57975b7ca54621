using System;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Interface define beta mode handling
    /// </summary>
    public interface TiBetaMode
    {
        /// <summary>
        /// Gets the enable state of beta mode
        /// </summary>
        /// <returns>true if valid beta keyis set, false otherwise</returns>
        bool GetIsEnabled();

        /// <summary>
        /// Verify the beta key 
        /// </summary>
        /// <param name="betaKey">The beta key.</param>
        /// <returns></returns>
        bool IsBetaKeyValid(string betaKey);

        /// <summary>
        /// occurs when either the beta key was changed or it has to be reevaluated
        /// </summary>
        event EventHandler ReevaluationRequired;
    }
}
