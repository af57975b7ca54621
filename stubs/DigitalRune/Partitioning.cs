// Stand-in for DigitalRune.Geometry.Partitioning and DigitalRune.Collections, written from the callers in
// TechnologyBase. Not the original library. In the original the six partition classes are different
// spatial data structures that only tune the speed of collision queries; here they share one plain
// implementation, and the collision domain compares boxes directly.
using System;

namespace DigitalRune.Collections
{
    /// <summary>Two items of the same type.</summary>
    public struct Pair<T>
    {
        /// <summary>Creates the pair.</summary>
        public Pair(T first, T second)
        {
            First = first;
            Second = second;
        }

        /// <summary>The first item.</summary>
        public T First { get; }

        /// <summary>The second item.</summary>
        public T Second { get; }
    }
}

namespace DigitalRune.Geometry.Partitioning
{
    using DigitalRune.Collections;

    /// <summary>Decides whether a pair of items is checked at all.</summary>
    public interface IPairFilter<T>
    {
        /// <summary>True when the pair is to be checked.</summary>
        bool Filter(Pair<T> pair);
    }

    /// <summary>A pair filter given by a function.</summary>
    public class DelegatePairFilter<T> : IPairFilter<T>
    {
        private readonly Func<Pair<T>, bool> mFilter;

        /// <summary>Creates the filter.</summary>
        public DelegatePairFilter(Func<Pair<T>, bool> filter)
        {
            mFilter = filter;
        }

        /// <inheritdoc />
        public bool Filter(Pair<T> pair) => mFilter(pair);
    }

    /// <summary>A spatial partition of items.</summary>
    public interface ISpatialPartition<T>
    {
        /// <summary>The filter of the pairs the partition reports, or null for all.</summary>
        IPairFilter<T> Filter { get; set; }

        /// <summary>Brings the partition up to date.</summary>
        void Update(bool forceRebuild);
    }

    /// <summary>The implementation that all partition classes of this stand-in share.</summary>
    public abstract class SpatialPartition<T> : ISpatialPartition<T>
    {
        /// <inheritdoc />
        public IPairFilter<T> Filter { get; set; }

        /// <summary>Nothing is cached, so there is nothing to rebuild.</summary>
        public void Update(bool forceRebuild)
        {
        }
    }

    /// <summary>Dynamic bounding-box tree.</summary>
    public class DynamicAabbTree<T> : SpatialPartition<T> { }

    /// <summary>Compressed bounding-box tree of triangle indices.</summary>
    public class CompressedAabbTree : SpatialPartition<int> { }

    /// <summary>Sweep-and-prune space.</summary>
    public class SweepAndPruneSpace<T> : SpatialPartition<T> { }

    /// <summary>Adaptive bounding-box tree.</summary>
    public class AdaptiveAabbTree<T> : SpatialPartition<T> { }

    /// <summary>Static bounding-box tree.</summary>
    public class AabbTree<T> : SpatialPartition<T> { }

    /// <summary>Static and dynamic partition in one.</summary>
    public class DualPartition<T> : SpatialPartition<T> { }
}
