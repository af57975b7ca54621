// Stand-in for DigitalRune.Geometry: poses, axis-aligned boxes and geometric objects as TechnologyBase
// uses them, written from its callers. Not the original library.
using System;
using DigitalRune.Geometry.Shapes;
using DigitalRune.Mathematics.Algebra;

namespace DigitalRune.Geometry
{
    /// <summary>A position and an orientation in single precision.</summary>
    public struct Pose
    {
        /// <summary>The translation.</summary>
        public Vector3F Position;

        /// <summary>The rotation.</summary>
        public Matrix33F Orientation;

        /// <summary>Creates the pose.</summary>
        public Pose(Vector3F position, Matrix33F orientation)
        {
            Position = position;
            Orientation = orientation;
        }

        /// <summary>No translation, no rotation.</summary>
        public static Pose Identity => new Pose(new Vector3F(), Matrix33F.Identity);

        /// <summary>Transforms a point from local into world space.</summary>
        public Vector3F ToWorldPosition(Vector3F localPosition) => Orientation * localPosition + Position;
    }

    /// <summary>A position and an orientation in double precision.</summary>
    public struct PoseD
    {
        /// <summary>The translation.</summary>
        public Vector3D Position;

        /// <summary>The rotation.</summary>
        public Matrix33D Orientation;

        /// <summary>A translation without rotation.</summary>
        public PoseD(Vector3D position) : this(position, Matrix33D.Identity)
        {
        }

        /// <summary>Creates the pose.</summary>
        public PoseD(Vector3D position, Matrix33D orientation)
        {
            Position = position;
            Orientation = orientation;
        }

        /// <summary>No translation, no rotation.</summary>
        public static PoseD Identity => new PoseD(new Vector3D());

        /// <summary>The pose in single precision.</summary>
        public Pose ToPose() => new Pose((Vector3F)Position, (Matrix33F)Orientation);

        /// <summary>Applies the right pose first, then the left one (parent * local gives world).</summary>
        public static PoseD operator *(PoseD a, PoseD b) =>
            new PoseD(a.Orientation * b.Position + a.Position, a.Orientation * b.Orientation);
    }

    /// <summary>An axis-aligned bounding box.</summary>
    public struct Aabb
    {
        /// <summary>The smallest corner.</summary>
        public Vector3F Minimum;

        /// <summary>The largest corner.</summary>
        public Vector3F Maximum;

        /// <summary>Creates the box between two corners.</summary>
        public Aabb(Vector3F minimum, Vector3F maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        /// <summary>The box around this box placed by the pose.</summary>
        public Aabb GetAabb(Pose pose)
        {
            var box = new Aabb(pose.ToWorldPosition(Minimum), pose.ToWorldPosition(Minimum));
            for (var corner = 1; corner < 8; corner++)
            {
                var point = new Vector3F(
                    (corner & 1) == 0 ? Minimum.X : Maximum.X,
                    (corner & 2) == 0 ? Minimum.Y : Maximum.Y,
                    (corner & 4) == 0 ? Minimum.Z : Maximum.Z);
                box = Merge(box, pose.ToWorldPosition(point));
            }

            return box;
        }

        /// <summary>The smallest box holding both boxes.</summary>
        public static Aabb Merge(Aabb first, Aabb second) =>
            new Aabb(Vector3F.Min(first.Minimum, second.Minimum), Vector3F.Max(first.Maximum, second.Maximum));

        /// <summary>The smallest box holding the box and the point.</summary>
        public static Aabb Merge(Aabb box, Vector3F point) => Merge(box, new Aabb(point, point));

        /// <summary>Whether the boxes overlap or touch.</summary>
        public static bool AreOverlapping(Aabb a, Aabb b) =>
            a.Minimum.X <= b.Maximum.X && b.Minimum.X <= a.Maximum.X
            && a.Minimum.Y <= b.Maximum.Y && b.Minimum.Y <= a.Maximum.Y
            && a.Minimum.Z <= b.Maximum.Z && b.Minimum.Z <= a.Maximum.Z;
    }

    /// <summary>A shape placed in the world by a pose and a scale.</summary>
    public interface IGeometricObject
    {
        /// <summary>The box around the placed shape.</summary>
        Aabb Aabb { get; }

        /// <summary>Where the shape is placed.</summary>
        Pose Pose { get; }

        /// <summary>The shape in local space.</summary>
        Shape Shape { get; }

        /// <summary>The scale of the shape.</summary>
        Vector3F Scale { get; }

        /// <summary>Raised when the pose changes.</summary>
        event EventHandler<EventArgs> PoseChanged;

        /// <summary>Raised when the shape changes.</summary>
        event EventHandler<ShapeChangedEventArgs> ShapeChanged;

        /// <summary>A copy of the object.</summary>
        IGeometricObject Clone();
    }

    /// <summary>A shape placed in the world by a pose and a scale.</summary>
    public class GeometricObject : IGeometricObject
    {
        private Pose mPose = Pose.Identity;
        private Shape mShape;

        /// <summary>An object without a shape.</summary>
        public GeometricObject()
        {
        }

        /// <summary>The shape at the origin.</summary>
        public GeometricObject(Shape shape)
        {
            mShape = shape;
        }

        /// <summary>The shape placed by the pose.</summary>
        public GeometricObject(Shape shape, Pose pose)
        {
            mShape = shape;
            mPose = pose;
        }

        /// <inheritdoc />
        public event EventHandler<EventArgs> PoseChanged;

        /// <inheritdoc />
        public event EventHandler<ShapeChangedEventArgs> ShapeChanged;

        /// <inheritdoc />
        public Pose Pose
        {
            get { return mPose; }
            set
            {
                mPose = value;
                PoseChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <inheritdoc />
        public Shape Shape
        {
            get { return mShape; }
            set
            {
                mShape = value;
                ShapeChanged?.Invoke(this, new ShapeChangedEventArgs());
            }
        }

        /// <inheritdoc />
        public Vector3F Scale { get; set; } = new Vector3F(1, 1, 1);

        /// <inheritdoc />
        public Aabb Aabb => mShape?.GetAabb(Scale, mPose) ?? new Aabb(mPose.Position, mPose.Position);

        /// <summary>A copy with the same shape, pose and scale.</summary>
        public GeometricObject Clone() => new GeometricObject(mShape, mPose) { Scale = Scale };

        IGeometricObject IGeometricObject.Clone() => Clone();
    }
}
