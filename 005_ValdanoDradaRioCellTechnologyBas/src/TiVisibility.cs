using System;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Provides visibility control.
    /// </summary>
    public interface TiVisibility
    {
        /// <summary>
        /// Determine and sets the visibility of the entity in the graphics scene.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Determine and sets if the entity is relevant in collision detection..
        /// </summary>
        bool IsCollisionRelevant { get; set; }

        /// <summary>
        /// Determines if collision relevance for this entity can be changed.
        /// </summary>
        bool CanChangeCollisionRelevance { get; }

        /// <summary>
        /// Event fired when the visibility changed.
        /// </summary>
        event EventHandler<TcGenericEventArgs<bool>> IsVisibleChanged;

        /// <summary>
        /// Event fired when the ability to change collision relevance changed.
        /// </summary>
        event EventHandler<TcGenericEventArgs<bool>> CanChangeCollisionRelevanceChanged;

        /// <summary>
        /// Event fired when the collision relevance changed.
        /// </summary>
        event EventHandler<TcGenericEventArgs<bool>> IsCollisionRelevantChanged;
    }
}
