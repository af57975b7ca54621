using DigitalRune.Geometry.Collisions;
using System.Collections.Generic;

namespace Valdano.DradaRio.Cell.TechnologyBase.CollisionChecking
{
    /// <summary>
    /// Provides CollisionObjects belonging to a shared domainobject
    /// </summary>
    public interface TiCollisionObjectProvider
    {
        /// <summary>
        /// The collision objects related to the domainobject
        /// </summary>
        List<CollisionObject> CollisionObjects { get; }

        /// <summary>
        /// The domainobject, eg a SceneGraphElement
        /// </summary>
        object Data { get; }

        /// <summary>
        /// Should the CollisionObjectService ask for an update?
        /// </summary>
        /// <returns>true if CollisionObjectService should call UpdateCollisionObjects, false to leave current CollisionObjects as they are</returns>
        bool RequiresUpdate();

        /// <summary>
        /// Called by CollisionObjectService to request the provider to produce a new set of CollisionObjects.
        /// </summary>
        void UpdateCollisionObjects();

        /// <summary>
        /// Releases the provider and its collision objects.
        /// </summary>
        void Dispose();
    }
}
