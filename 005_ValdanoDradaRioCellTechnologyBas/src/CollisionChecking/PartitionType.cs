namespace Valdano.DradaRio.Cell.TechnologyBase.CollisionChecking
{
    /// <summary>
    /// Enumeration of collision partition types.
    /// </summary>
    public enum PartitionType
    {
        /// <summary>
        /// No partition type.
        /// </summary>
        None,
        /// <summary>
        /// DigitalRune dynamic AABBTree.
        /// </summary>
        DynamicAABB,
        /// <summary>
        /// DigitalRune compressed AABBTree.
        /// </summary>
        CompressedAABB,
        /// <summary>
        /// DigitalRune sweep and prune.
        /// </summary>
        SweepAndPrune,
        /// <summary>
        /// Aabb tree that uses splitting heuristics.
        /// </summary>
        AdaptiveAABB,
        /// <summary>
        /// DigitalRune static AabbTree.
        /// </summary>
        StaticAAbb,
        /// <summary>
        /// DigitalRune dual partition.
        /// </summary>
        DualPartition
    }
}
