namespace Valdano.DradaRio.Cell.TechnologyBase
{
    using System;

    [Flags]
    public enum TeTransformationVariance
    {
        /// <summary>
        /// -1 sets every bit, including bits beyond RotateZ. A test against All matches any
        /// combination of flags.
        /// </summary>
        All = -1,
        /// <summary>
        /// No transformation allowed
        /// </summary>
        None = 0,

        /// <summary>
        /// X-translations allowed
        /// </summary>
        TranslateX = 1 << 0,

        /// <summary>
        /// Y-translations allowed
        /// </summary>
        TranslateY = 1 << 1,

        /// <summary>
        /// Z-translations allowed
        /// </summary>
        TranslateZ = 1 << 2,

        /// <summary>
        /// X-rotations allowed
        /// </summary>
        RotateX = 1 << 3,

        /// <summary>
        /// Y-rotations allowed
        /// </summary>
        RotateY = 1 << 4,

        /// <summary>
        /// Z-rotations allowed
        /// </summary>
        RotateZ = 1 << 5

    }
}
