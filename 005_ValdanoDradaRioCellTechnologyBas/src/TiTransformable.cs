using DigitalRune.Geometry;
using DigitalRune.Mathematics.Algebra;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Interface to indicate that node can be transformed externally.
    /// </summary>
    public interface TiTransformable
    {
        /// <summary>
        /// Transformation direction allowed for given node.
        /// </summary>
        TeTransformationVariance TransformationVariance { get; }

        /// <summary>
        /// Gets the pose of the body before transformation has been applied.
        /// Note: Do not use the IsStatic property of the body in order to check if
        /// this is a moveable object. The caller of TryTransform() is responsible for that.
        /// For example, the DynamicallyMoveablePositionGadget in the 3DView.
        /// </summary>
        PoseD Center { get; }

        /// <summary>
        /// Transforms the body if the transformation is guaranteed to be successful.
        /// Note: Do not use the IsStatic property of the body in order to check if
        /// this is a moveable object. The caller of TryTransform() is responsible for that.
        /// For example, the DynamicallyMoveablePositionGadget in the 3DView.
        /// </summary>
        /// <param name="transform"></param>
        bool TryTransform(Matrix44D transform);

        /// <summary>
        /// Sets the transform for the body, but does not apply/report the transform until <see cref="TiTransformable.StartTransform"/> gets called.
        /// Note: Transforming a body may cause other changes to the scene graph or other bodies.
        /// </summary>
        /// <param name="transform"></param>
        void RequestTransform(Matrix44D transform);

        /// <summary>
        /// Applies the transformation.
        /// Before this call the transformation is not applied to the body's CollisionObject (and the broadphase) automatically!
        /// After the application of the transformation further calls of <see cref="TiTransformable.RequestTransform"/> will have no effect.
        /// The body changes from being responsive to be passive.
        /// </summary>
        void StartTransform();

        /// <summary>
        /// Used to initiate the start of a transform. Overwritten by graphic models to handle special
        /// needs in that case. Currently only used by the curves.
        /// </summary>
        void BeginTransform();

        /// <summary>
        /// Determines whether this instance is linked in a group with the given <see cref="TiTransformable"/>.
        /// A group contains bodies of the same type that are linked with constraints.
        /// </summary>
        /// <param name="other">The body to check.</param>
        /// <returns>True if the <see cref="TiTransformable"/> is linked in a group with the other.</returns>
        bool IsGroupedWith(TiTransformable other);
    }
}
