using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DigitalRune.Collections;
using DigitalRune.Geometry.Collisions;
using DigitalRune.Geometry.Partitioning;
using DigitalRune.Geometry.Shapes;
using JetBrains.Annotations;
using Valdano.Kinematics.SceneGraph;

namespace Valdano.DradaRio.Cell.TechnologyBase.CollisionChecking
{
    /// <summary>
    /// Custom collision detection engine. It tests for collisions between cell objects.
    /// The collision domain works in this way: It exposes a lists of objects.
    /// Each object belongs to a group.
    /// The engine detects contacts between objects of different groups.
    /// </summary>
    public class TcCollisionManager : TiCollisionManager
    {
        private readonly List<TiCollisionObjectProvider> mCollisionObjectProviders;
        private readonly CollisionDomain mCollisionDomain;
        private readonly Dictionary<CollisionObject, Func<Contact, object>> mResolverMap;
        /// <summary>
        /// Each collision object maps to exactly one provider. Dictionary.Add throws on a
        /// duplicate, so one object cannot be in two providers or be added twice.
        /// </summary>
        private readonly Dictionary<CollisionObject, TiCollisionObjectProvider> mCollisionObjectProviderMap;

        /// <summary>
        /// The same filter is used for the broad phase and for narrow-phase detection. For example,
        /// two Machine objects (2, 2) are never tested, while Machine and Setup (2, 1) are.
        /// </summary>
        private static readonly DelegatePairFilter<CollisionObject> sDifferentGroupsFilter = new DelegatePairFilter<CollisionObject>(ObjectsHaveDifferentCollisionGroup);

        public PartitionType MeshPartitionType{get;set;} = PartitionType.DynamicAABB;

        public PartitionType BroadPhaseType { get; set; } = PartitionType.SweepAndPrune;

        public TcCollisionManager()
        {
            mResolverMap = new Dictionary<CollisionObject, Func<Contact, object>>();
            mCollisionObjectProviders = new List<TiCollisionObjectProvider>();
            mCollisionObjectProviderMap = new Dictionary<CollisionObject, TiCollisionObjectProvider>();
            mCollisionDomain = new CollisionDomain();
            mCollisionDomain.EnableMultithreading = true;
            mCollisionDomain.BroadPhase = new SweepAndPruneSpace<CollisionObject>();
            mCollisionDomain.BroadPhase.Filter = sDifferentGroupsFilter;
            mCollisionDomain.CollisionDetection.CollisionFilter = sDifferentGroupsFilter;
            mCollisionDomain.CollisionDetection.ContactFilter = null;
            // When enabled, every Update first rebuilds the objects of providers that report stale
            // data.
            KeepCollisionObjectsUpToDate = true;
        }




        /// <summary>
        /// Based on a collision object, contact and previously added collidable objects can be resolved.
        /// </summary>
        /// <param name="collisionObject"></param>
        /// <param name="contact"></param>
        /// <param name="resolved"></param>
        /// <returns></returns>
        public bool TryResolve(CollisionObject collisionObject, Contact contact, out object resolved)
        {
            // Only objects added through a provider have a resolver. The resolver ignores the
            // contact and returns the provider's Data.
            if (mResolverMap.TryGetValue(collisionObject, out var func))
            {
                resolved = func.Invoke(contact);
                return true;
            }

            resolved = null;
            return false;
        }

        public void Update()
        {
            // Takes the same lock as adding and removing objects, so detection never runs against
            // a half-replaced object set.
            lock (mCollisionDomain.CollisionObjects)
            {
                if (KeepCollisionObjectsUpToDate)
                {
                    EnsureUpToDateCollisionObjects();
                }
                // A time step of zero computes contacts for the current poses without advancing
                // time.
                mCollisionDomain.Update(0);
            }
        }

        /// <summary>
        /// Gets all contact sets or contact sets of a collisionObject
        /// </summary>
        /// <param name="collisionObject"></param>
        /// <returns></returns>
        public IEnumerable<ContactSet> GetContacts(CollisionObject collisionObject = null)
        {
            if (collisionObject == null)
            {
                // Returns the domain's collection directly, so enumerate it before the next
                // Update.
                return mCollisionDomain.ContactSets;
            }

            return mCollisionDomain.GetContacts(collisionObject);
        }

        /// <summary>
        /// Removes a collision object provider. This also removes its collision objects.
        /// </summary>
        /// <param name="collisionObjectProvider"></param>
        public void RemoveCollisionObjectProvider(TiCollisionObjectProvider collisionObjectProvider)
        {
            lock (mCollisionDomain.CollisionObjects)
            {
                // Removes the objects from the domain and from both maps before the provider
                // leaves the list.
                RemoveCollisionObjects(collisionObjectProvider);
                mCollisionObjectProviders.Remove(collisionObjectProvider);
            }
        }

        /// <summary>
        /// Modifies spatial partitioning for collision shapes at runtime.
        /// Should only be called by the technology, to avoid race conditions with collision queries.
        /// This could be improved by using Immutable collections for collision shapes etc.
        /// </summary>
        /// <param name="partitionType"></param>
        public void SetCollisionObjectPartitioning(PartitionType partitionType)
        {
            MeshPartitionType = partitionType;
            // Only triangle mesh shapes carry a partition. Other shapes are left unchanged.
            var triangleMeshShapes = mCollisionDomain.CollisionObjects
                .Select(obj => obj.GeometricObject.Shape)
                .OfType<TriangleMeshShape>();
            foreach (var shape in triangleMeshShapes)
            {
                // Each mesh gets a fresh instance. None yields null, and the null-conditional call
                // then skips the rebuild.
                shape.Partition = mPartitionMap[partitionType]();
                shape.Partition?.Update(true);
            }

            // Recomputes contacts so they reflect the new partitions.
            mCollisionDomain.Update(0);
        }

        /// <summary>
        /// Modifies spatial partitioning for broadphase at runtime.
        /// Should only be called by the technology, to avoid race conditions with collision queries.
        /// This could be improved by using Immutable collections for collision shapes etc.
        /// </summary>
        /// <param name="partitionType"></param>
        public void SetBroadPhaseType(PartitionType partitionType)
        {
            BroadPhaseType = partitionType;
            // Replaces the broad phase with a new, empty instance.
            mCollisionDomain.BroadPhase = mBroadphasePartitionMap[partitionType]();
            mCollisionDomain.Update(0);
        }

        public void AddCollisionObjectProvider(TiCollisionObjectProvider objectProvider)
        {
            lock (mCollisionDomain.CollisionObjects)
            {
                // Under the lock, so that Update never enumerates the list while it changes.
                mCollisionObjectProviders.Add(objectProvider);
                AddCollisionObjects(objectProvider);
            }
        }

        /// <summary>
        /// Holds factories rather than instances, so every mesh receives its own partition object.
        /// </summary>
        private readonly Dictionary<PartitionType, Func<ISpatialPartition<int>>> mPartitionMap = new Dictionary <PartitionType, Func<ISpatialPartition<int>>>()
        {
            {PartitionType.None, ()=> { return null;  } },
            {PartitionType.DynamicAABB, ()=> { return new DynamicAabbTree<int>();  } },
            {PartitionType.CompressedAABB, ()=> { return new CompressedAabbTree();  } },
            {PartitionType.SweepAndPrune, ()=> { return new SweepAndPruneSpace<int>();  } },
            {PartitionType.AdaptiveAABB, ()=> { return new AdaptiveAabbTree<int>();  } },
            {PartitionType.StaticAAbb, ()=> { return new AabbTree<int>();  } },
            {PartitionType.DualPartition, ()=> { return new DualPartition<int>();  } }
        };

        /// <summary>
        /// This map has no entry for None or CompressedAABB. Passing either to SetBroadPhaseType
        /// throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<PartitionType, Func<ISpatialPartition<CollisionObject>>> mBroadphasePartitionMap = new Dictionary<PartitionType, Func<ISpatialPartition<CollisionObject>>>()
        {
            {PartitionType.DynamicAABB, ()=> { return new DynamicAabbTree<CollisionObject>();  } },
            {PartitionType.SweepAndPrune, ()=> { return new SweepAndPruneSpace<CollisionObject>();  } },
            {PartitionType.AdaptiveAABB, ()=> { return new AdaptiveAabbTree<CollisionObject>();  } },
            {PartitionType.StaticAAbb, ()=> { return new AabbTree<CollisionObject>();  } },
            {PartitionType.DualPartition, ()=> { return new DualPartition<CollisionObject>();  } }
        };


        /// <summary>
        /// Test a scene graph node based collision object if it contains this data. If found true, put found data in node variable. Otherwise false.
        /// </summary>
        /// <param name="collisionObject"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool TryGetNodeForCollisionObject(CollisionObject collisionObject, out TcCellSceneGraphNode node)
        {
            if (mCollisionObjectProviderMap.TryGetValue(collisionObject, out var provider))
            {
                if (provider.Data is TcCellSceneGraphNode castedNode)
                {
                    node = castedNode;
                    return true;
                }
            }

            node = null;
            return false;
        }

        /// <summary>
        /// Updates all collision objects of providers that require an update.
        /// This is an expensive operation when used all the time.
        /// </summary>
        public void EnsureUpToDateCollisionObjects()
        {
            // RequiresUpdate is asked once per provider, and the result is materialized before
            // locking.
            var requiresUpdate = mCollisionObjectProviders.Where(p => p.RequiresUpdate()).ToList();
            lock (mCollisionDomain.CollisionObjects)
            {
                if (requiresUpdate.Any())
                {
                    foreach (var tiCollisionObjectProvider in requiresUpdate)
                    {
                        // The order matters. Removing must use the old object list before
                        // UpdateCollisionObjects replaces it. Adding first would hit duplicate
                        // keys in the maps for objects the provider keeps.
                        RemoveCollisionObjects(tiCollisionObjectProvider);
                        tiCollisionObjectProvider.UpdateCollisionObjects();
                        AddCollisionObjects(tiCollisionObjectProvider);

                    }
                }
            }
        }

        public bool KeepCollisionObjectsUpToDate { get; set; }


        private static bool ObjectsHaveDifferentCollisionGroup([NotNull] Pair<CollisionObject> pairOfCollisionObjects)
        {
            // Objects in the NoCollisions group collide with nothing; others collide only with
            // objects of another group.
            return pairOfCollisionObjects.First.CollisionGroup != pairOfCollisionObjects.Second.CollisionGroup
                && pairOfCollisionObjects.First.CollisionGroup != TcCollisionGroups.NoCollisions
                && pairOfCollisionObjects.Second.CollisionGroup != TcCollisionGroups.NoCollisions;
        }

        private void RemoveCollisionObjects(TiCollisionObjectProvider collisionObjectProvider)
        {
            foreach (var collisionObject in collisionObjectProvider.CollisionObjects)
            {
                mCollisionDomain.CollisionObjects.Remove(collisionObject);
                mResolverMap.Remove(collisionObject);
                mCollisionObjectProviderMap.Remove(collisionObject);
            }
        }

        private void AddCollisionObjects(TiCollisionObjectProvider objectProvider)
        {
            foreach (CollisionObject collisionObject in objectProvider.CollisionObjects)
            {
                mCollisionObjectProviderMap.Add(collisionObject, objectProvider);
                if (collisionObject.GeometricObject.Shape is TriangleMeshShape triangleMesh)
                {
                    // A mesh without a partition gets one of MeshPartitionType. An existing
                    // partition is kept.
                    if (triangleMesh.Partition == null)
                    {
                        triangleMesh.Partition = mPartitionMap[MeshPartitionType]();
                    }
                }
                mCollisionDomain.CollisionObjects.Add(collisionObject);
                // The lambda captures the provider, so removal must also drop this entry.
                mResolverMap.Add(collisionObject, _ => objectProvider.Data);
            }
        }
    }
}
