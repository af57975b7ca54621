using System;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// The contract carries an IsUsed state together with a change notification.
    /// </summary>
    public interface TiExcludability
    {
        /// <summary>
        /// Is this object spezified to be used or not. Never read this value in a ON_enter Method.. Take instaed IsUsedChange ( the manager write the value at this moment )
        /// </summary>
        bool IsUsed { get; set; }

        /// <summary>
        /// Occurs when IsUsed has changed to a new value
        /// </summary>
        event EventHandler IsUsedChanged;
    }
}
