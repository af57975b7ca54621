// Stand-in for DigitalRune.Geometry.Shapes and DigitalRune.Geometry.Meshes: triangles, triangle meshes
// and the triangle mesh shape as TechnologyBase uses them, written from its callers. Not the original library.
using System;
using System.Collections.Generic;
using DigitalRune.Geometry.Meshes;
using DigitalRune.Geometry.Partitioning;
using DigitalRune.Geometry.Shapes;
using DigitalRune.Mathematics.Algebra;

namespace DigitalRune.Geometry.Shapes
{
    /// <summary>A shape in local space.</summary>
    public abstract class Shape
    {
        /// <summary>The box around the shape, scaled and placed by the pose.</summary>
        public abstract Aabb GetAabb(Vector3F scale, Pose pose);
    }

    /// <summary>Tells that a shape changed.</summary>
    public class ShapeChangedEventArgs : EventArgs
    {
    }

    /// <summary>A triangle given by its three corners.</summary>
    public struct Triangle : IEquatable<Triangle>
    {
        /// <summary>Corners.</summary>
        public Vector3F Vertex0, Vertex1, Vertex2;

        /// <summary>Creates the triangle.</summary>
        public Triangle(Vector3F vertex0, Vector3F vertex1, Vector3F vertex2)
        {
            Vertex0 = vertex0;
            Vertex1 = vertex1;
            Vertex2 = vertex2;
        }

        /// <summary>The box around the triangle placed by the pose.</summary>
        public Aabb GetAabb(Pose pose)
        {
            var world = Transform(this, new Vector3F(1, 1, 1), pose);
            return Aabb.Merge(Aabb.Merge(new Aabb(world.Vertex0, world.Vertex0), world.Vertex1), world.Vertex2);
        }

        /// <summary>The triangle scaled and placed by the pose.</summary>
        public static Triangle Transform(Triangle triangle, Vector3F scale, Pose pose)
        {
            Vector3F Place(Vector3F v) => pose.ToWorldPosition(new Vector3F(v.X * scale.X, v.Y * scale.Y, v.Z * scale.Z));
            return new Triangle(Place(triangle.Vertex0), Place(triangle.Vertex1), Place(triangle.Vertex2));
        }

        /// <summary>Same corners in the same order.</summary>
        public bool Equals(Triangle other) =>
            Vertex0.Equals(other.Vertex0) && Vertex1.Equals(other.Vertex1) && Vertex2.Equals(other.Vertex2);

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is Triangle other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => (Vertex0.GetHashCode() * 397 ^ Vertex1.GetHashCode()) * 397 ^ Vertex2.GetHashCode();

        /// <summary>Same corners in the same order.</summary>
        public static bool operator ==(Triangle a, Triangle b) => a.Equals(b);

        /// <summary>Different corners.</summary>
        public static bool operator !=(Triangle a, Triangle b) => !a.Equals(b);
    }

    /// <summary>A shape made of the triangles of a mesh.</summary>
    public class TriangleMeshShape : Shape
    {
        /// <summary>The shape of the mesh.</summary>
        public TriangleMeshShape(ITriangleMesh mesh)
        {
            Mesh = mesh;
        }

        /// <summary>The triangles.</summary>
        public ITriangleMesh Mesh { get; set; }

        /// <summary>The spatial partition of the triangle indices, or null.</summary>
        public ISpatialPartition<int> Partition { get; set; }

        /// <inheritdoc />
        public override Aabb GetAabb(Vector3F scale, Pose pose)
        {
            Aabb? box = null;
            for (var i = 0; i < Mesh.NumberOfTriangles; i++)
            {
                var world = Triangle.Transform(Mesh.GetTriangle(i), scale, pose);
                var triangleBox = world.GetAabb(Pose.Identity);
                box = box.HasValue ? Aabb.Merge(box.Value, triangleBox) : triangleBox;
            }

            return box ?? new Aabb(pose.Position, pose.Position);
        }
    }
}

namespace DigitalRune.Geometry.Meshes
{
    /// <summary>A mesh of triangles read by index.</summary>
    public interface ITriangleMesh
    {
        /// <summary>The number of triangles.</summary>
        int NumberOfTriangles { get; }

        /// <summary>The triangle at the index.</summary>
        Triangle GetTriangle(int index);
    }

    /// <summary>A mesh that triangles are added to.</summary>
    public class TriangleMesh : ITriangleMesh
    {
        private readonly List<Triangle> mTriangles = new List<Triangle>();

        /// <inheritdoc />
        public int NumberOfTriangles => mTriangles.Count;

        /// <inheritdoc />
        public Triangle GetTriangle(int index) => mTriangles[index];

        /// <summary>Adds a triangle.</summary>
        public void Add(Triangle triangle) => mTriangles.Add(triangle);
    }
}
