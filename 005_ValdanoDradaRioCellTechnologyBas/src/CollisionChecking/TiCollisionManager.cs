using DigitalRune.Geometry.Collisions;
using System.Collections.Generic;
using DigitalRune.Geometry.Collisions.Algorithms;

namespace Valdano.DradaRio.Cell.TechnologyBase.CollisionChecking
{
    /// <summary>
    /// This owns the collision world fed by TiCollisionObjectProvider instances. Update refreshes
    /// the contact list that GetContacts returns. MeshPartitionType and BroadPhaseType are
    /// read-only and are changed through SetCollisionObjectPartitioning and SetBroadPhaseType.
    /// Passing null to GetContacts returns contacts for all objects rather than for one.
    /// </summary>
    public interface TiCollisionManager
    {
        /// <summary>
        /// Gets the type of partition to be used for meshes.
        /// </summary>
        PartitionType MeshPartitionType { get; }

        /// <summary>
        /// Gets the type of broad phase to be used.
        /// </summary>
        PartitionType BroadPhaseType { get; }

        /// <summary>
        /// When true, the manager is expected to keep provider collision objects current itself.
        /// When false, callers should call EnsureUpToDateCollisionObjects before querying.
        /// </summary>
        bool KeepCollisionObjectsUpToDate { get; set; }

        /// <summary>
        /// Gets the list of current <see cref="ContactSet"/>. The list can be restricted to a <see cref="CollisionObject"/>.
        /// </summary>
        /// <param name="collisionObject">The collision object to restrict the <see cref="ContactSet"/>s to.</param>
        /// <returns></returns>
        IEnumerable<ContactSet> GetContacts(CollisionObject collisionObject = null);

        /// <summary>
        /// Tries to resolve a contact, i.e. find the element on which the contact is on.
        /// </summary>
        /// <param name="collisionObject">The collision object on which the contact has been detected.</param>
        /// <param name="contact">The contact information on a resolvable item.</param>
        /// <param name="resolved">The resolved element on which the contact has been detected.</param>
        /// <returns></returns>
        bool TryResolve(CollisionObject collisionObject, Contact contact, out object resolved);

        /// <summary>
        /// This updates the list of current collisions.
        /// </summary>
        void Update();

        /// <summary>
        /// Adds a new provider of collision objects.
        /// </summary>
        /// <param name="objectProvider">The collision object provider.</param>
        void AddCollisionObjectProvider(TiCollisionObjectProvider objectProvider);

        /// <summary>
        /// Removes a collision object provider.
        /// </summary>
        /// <param name="collisionObjectProvider">The collision object provider.</param>
        void RemoveCollisionObjectProvider(TiCollisionObjectProvider collisionObjectProvider);

        /// <summary>
        /// Gets the machine element for a given <see cref="CollisionObject"/>.
        /// </summary>
        /// <param name="collisionObject">The collision object.</param>
        /// <param name="node">The machine element found by the collision object. Only valid if this method returns true.</param>
        /// <returns>True if the <see cref="CollisionObject"/>'s UserObject is a <see cref="TcCellSceneGraphNode"/>; otherwise false.</returns>
        bool TryGetNodeForCollisionObject(CollisionObject collisionObject, out TcCellSceneGraphNode node);

        /// <summary>
        /// Sets the <see cref="PartitionType"/> to use for meshes.
        /// </summary>
        void SetCollisionObjectPartitioning(PartitionType partitionType);

        /// <summary>
        /// Sets the <see cref="PartitionType"/> to use as broad phase.
        /// </summary>
        void SetBroadPhaseType(PartitionType partitionType);

        /// <summary>
        /// This brings provider collision objects up to date. A provider is asked to
        /// UpdateCollisionObjects only when its RequiresUpdate returns true.
        /// </summary>
        void EnsureUpToDateCollisionObjects();
    }
}
