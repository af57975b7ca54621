/*
 * These tests cover the geometry layer and build every solid with Cube, an axis-aligned box made
 * of twelve triangles, so expected counts and extents follow directly from box positions.
 * TcCubeProvider wraps one cube as a collision object provider whose X can be moved. With it, the
 * collision manager tests check group filtering, rebuilding when RequiresUpdate reports a move,
 * and removal. Further tests cover the grid space's cell sorting, partitioning and angles in
 * TcMathUtils, and scene graph bounds. The rest check named axis movement within joint limits and
 * the change events raised by geometry and cell nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DigitalRune.Geometry;
using DigitalRune.Geometry.Collisions;
using DigitalRune.Geometry.Meshes;
using DigitalRune.Geometry.Partitioning;
using DigitalRune.Geometry.Shapes;
using DigitalRune.Mathematics.Algebra;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.DradaRio.Cell.TechnologyBase.CollisionChecking;
using Valdano.Kinematics.SceneGraph;
using Valdano.Kinematics.SceneGraph.Kinematics.Joints;
using Xunit;

namespace Valdano.Tests.TechnologyBase
{
    public class TcGeometryTests
    {
        /// <summary>The twelve triangles of the box from corner to corner + size.</summary>
        private static TriangleMesh Cube(double x, double y, double z, double size = 1)
        {
            var mesh = new TriangleMesh();
            // Bit 0 of i picks the x offset, bit 1 the y offset and bit 2 the z offset, so corner
            // 5 (binary 101) is (x + size, y, z + size).
            Vector3F Corner(int i) => new Vector3F((float)(x + size * (i & 1)), (float)(y + size * ((i >> 1) & 1)), (float)(z + size * ((i >> 2) & 1)));
            // Each quad lists its corners around the face, in this order of faces: z-min, z-max,
            // y-min, y-max, x-min, x-max. Triangles 2k and 2k+1 belong to face k, so triangle 8
            // lies on the x-min face.
            foreach (var face in new[] { new[] { 0, 1, 3, 2 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 3, 7, 6 }, new[] { 0, 2, 6, 4 }, new[] { 1, 3, 7, 5 } })
            {
                mesh.Add(new Triangle(Corner(face[0]), Corner(face[1]), Corner(face[2])));
                // The quad a,b,c,d is split along the diagonal a–c into (a,b,c) and (a,c,d).
                mesh.Add(new Triangle(Corner(face[0]), Corner(face[2]), Corner(face[3])));
            }

            return mesh;
        }

        /// <summary>
        /// A provider for one unit cube placed at X along the x axis, in a fixed collision group.
        /// </summary>
        private class TcCubeProvider : TiCollisionObjectProvider
        {
            private readonly int mGroup;

            public TcCubeProvider(double x, int group)
            {
                mGroup = group;
                X = x;
                // The list is built at once, so CollisionObjects is never null after construction.
                UpdateCollisionObjects();
            }

            public double X { get; set; }

            /// <summary>
            /// A test sets this after changing X, and the manager sees it through RequiresUpdate.
            /// </summary>
            public bool Moved { get; set; }

            public List<CollisionObject> CollisionObjects { get; private set; }

            /// <summary>
            /// Every provider has its own node instance, so Assert.Same can tell which provider a
            /// collision object was resolved to.
            /// </summary>
            public object Data { get; } = new TcCellSceneGraphNode(1, true);

            public bool RequiresUpdate() => Moved;

            /// <summary>
            /// Clears Moved and replaces the whole list with a new collision object at the current
            /// X. Any collision object read before the call no longer belongs to the provider.
            /// </summary>
            public void UpdateCollisionObjects()
            {
                Moved = false;
                CollisionObjects = new List<CollisionObject>
                {
                    new CollisionObject(new GeometricObject(new TriangleMeshShape(Cube(X, 0, 0)))) { CollisionGroup = mGroup }
                };
            }

            public void Dispose()
            {
            }
        }

        [Fact]
        public void CollisionManagerReportsOverlapsBetweenGroupsAndResolvesThemToNodes()
        {
            var manager = new TcCollisionManager { MeshPartitionType = PartitionType.CompressedAABB };
            // The cubes span [0,1], [0.5,1.5], [0.25,1.25], [3,4] and [0.1,1.1] in x, so every
            // cube except far overlaps the first.
            var setup = new TcCubeProvider(0, TcCollisionGroups.Setup);
            var machine = new TcCubeProvider(0.5, TcCollisionGroups.Machine);
            var sameGroup = new TcCubeProvider(0.25, TcCollisionGroups.Setup);
            var far = new TcCubeProvider(3, TcCollisionGroups.CustomMachinePart);
            var neverColliding = new TcCubeProvider(0.1, TcCollisionGroups.NoCollisions);
            foreach (var provider in new[] { setup, machine, sameGroup, far, neverColliding })
            {
                manager.AddCollisionObjectProvider(provider);
            }

            manager.Update();
            var contacts = manager.GetContacts().ToList();
            var setupObject = setup.CollisionObjects[0];

            // Setting MeshPartitionType to CompressedAABB gives each mesh shape a
            // CompressedAabbTree partition.
            Assert.IsType<CompressedAabbTree>(((TriangleMeshShape)setupObject.GeometricObject.Shape).Partition);
            // Only two pairs count: machine with setup, and machine with sameGroup. Setup and
            // sameGroup share a group, neverColliding is in NoCollisions, and far touches nothing.
            Assert.Equal(2, contacts.Count);
            Assert.All(contacts, c => Assert.Contains(machine.CollisionObjects[0], new[] { c.ObjectA, c.ObjectB }));
            // Setup has exactly one contact set, the one with machine.
            var setupContacts = manager.GetContacts(setupObject).Single();
            Assert.True(manager.TryResolve(setupObject, setupContacts.First(), out var resolved));
            Assert.Same(setup.Data, resolved);
            Assert.True(manager.TryGetNodeForCollisionObject(setupObject, out var node));
            Assert.Same(setup.Data, node);
            // A collision object that was never added resolves to nothing.
            Assert.False(manager.TryResolve(new CollisionObject(new GeometricObject()), setupContacts.First(), out _));
        }

        [Fact]
        public void CollisionManagerRebuildsMovedProvidersAndForgetsRemovedOnes()
        {
            var manager = new TcCollisionManager();
            var setup = new TcCubeProvider(0, TcCollisionGroups.Setup);
            var machine = new TcCubeProvider(3, TcCollisionGroups.Machine);
            manager.AddCollisionObjectProvider(setup);
            manager.AddCollisionObjectProvider(machine);

            // The cubes at x 0 and 3 are two units apart, so there is no contact.
            manager.Update();
            Assert.Empty(manager.GetContacts());

            machine.X = 0.5;
            machine.Moved = true;
            // Update rebuilds machine because RequiresUpdate returns true, and the new cube at
            // [0.5,1.5] overlaps setup.
            manager.Update();
            // machine.CollisionObjects[0] is read after Update, so it is the rebuilt object.
            Assert.Single(manager.GetContacts(machine.CollisionObjects[0]));

            manager.RemoveCollisionObjectProvider(machine);
            // Removing the provider drops both its contacts and its object-to-node mapping.
            Assert.Empty(manager.GetContacts());
            Assert.False(manager.TryGetNodeForCollisionObject(machine.CollisionObjects[0], out _));
        }

        [Fact]
        public void GridSpaceSortsTrianglesIntoCells()
        {
            // Bounds 0 to 2 are split into 2×2×2 cells, each one unit wide, so the first cube
            // fills cell (0,0,0) and the second fills cell (1,1,1).
            var grid = new TcGridSpace(new Vector3D(0, 0, 0), new Vector3D(2, 2, 2), 2, 2, 2);
            var first = Cube(0, 0, 0);
            grid.AddTriangleMesh(first, 1);
            grid.AddTriangleMesh(Cube(1, 1, 1), 2);
            // Triangle 8 is the first triangle of the cube's x-min face.
            var leftFace = first.GetTriangle(8);

            Assert.Equal(6, grid.QueryForNearestTriangles(new Vector3D(0.5, 0.5, 0.5)).Count);
            // With 2, the value the second cube was added with, the query near the first cube
            // finds nothing, while at (2,2,2) it finds all twelve triangles of the second cube.
            Assert.Empty(grid.QueryForNearestTriangles(new Vector3D(0.5, 0.5, 0.5), 2));
            Assert.Equal(12, grid.QueryForNearestTriangles(new Vector3D(2, 2, 2), 2).Count);
            // The point (3,0,0) lies outside the grid bounds.
            Assert.Empty(grid.QueryForNearestTriangles(new Vector3D(3, 0, 0)));
            // A query around a triangle leaves that triangle itself out of the result.
            Assert.Equal(9, grid.QueryForNearestTriangles(leftFace, 1).Count);
            Assert.DoesNotContain(leftFace, grid.QueryForNearestTriangles(leftFace, 1));
            // There is one mesh per cell: 2 × 2 × 2 = 8.
            Assert.Equal(8, grid.GetMeshes().Count());
            // A cube at 5 lies wholly outside the bounds and is rejected.
            Assert.Throws<ArgumentOutOfRangeException>(() => grid.AddTriangleMesh(Cube(5, 5, 5)));

            // A zero z extent with one cell in z gives a flat 2×2 grid on the plane z = 0.
            var flat = new TcGridSpace(new Vector3D(0, 0, 0), new Vector3D(2, 2, 0), 2, 2, 1);
            var square = new TriangleMesh();
            // Triangles 0 and 1 of a size-2 cube form its z-min face, the square from (0,0,0) to
            // (2,2,0).
            square.Add(Cube(0, 0, 0, 2).GetTriangle(0));
            square.Add(Cube(0, 0, 0, 2).GetTriangle(1));
            flat.AddTriangleMesh(square);
            Assert.Equal(2, flat.QueryForNearestTriangles(new Vector3D(0.5, 0.5, 0)).Count);
            // The point at z = 1 is off the flat grid.
            Assert.Empty(flat.QueryForNearestTriangles(new Vector3D(0.5, 0.5, 1)));
        }

        [Fact]
        public void MathUtilsPartitionMeshesAndMeasureAngles()
        {
            var mesh = Cube(0, 0, 0);
            // A second cube 100 units away gives two clusters far apart within one mesh.
            foreach (var triangle in Enumerable.Range(0, 12).Select(Cube(100, 0, 0).GetTriangle))
            {
                mesh.Add(triangle);
            }

            var parts = TcMathUtils.GetPartitionMeshes(mesh, new Vector3D(0, 0, 0), new Vector3D(101, 1, 1)).ToList();

            Assert.True(parts.Count > 1);
            // Every part holds triangles from one side of x = 50 only, so no part mixes the two
            // cubes.
            Assert.All(parts, part => Assert.Single(Enumerable.Range(0, part.NumberOfTriangles).Select(i => part.GetTriangle(i).Vertex0.X > 50).Distinct()));
            // The total is at least 24 rather than exactly 24, since a triangle may be counted in
            // more than one part.
            Assert.True(parts.Sum(p => p.NumberOfTriangles) >= 24);
            // Turning (1,0,0) into (0,1,0) about +z gives +π/2, and swapping them gives −π/2. The
            // check uses 9 places for doubles and 6 for floats.
            Assert.Equal(Math.PI / 2, TcMathUtils.GetAngleOnPlane(new Vector3D(1, 0, 0), new Vector3D(0, 1, 0), new Vector3D(0, 0, 1)), 9);
            Assert.Equal(-Math.PI / 2, TcMathUtils.GetAngleOnPlane(new Vector3F(0, 1, 0), new Vector3F(1, 0, 0), new Vector3F(0, 0, 1)), 6);
            // The tolerance 1e-9 accepts three points on the x axis and rejects a set where the
            // middle point is lifted by 1 in y.
            Assert.True(TcMathUtils.IsCollinear(new Vector3D(0, 0, 0), new Vector3D(1, 0, 0), new Vector3D(2, 0, 0), 1e-9));
            Assert.False(TcMathUtils.IsCollinear(new Vector3D(0, 0, 0), new Vector3D(1, 1, 0), new Vector3D(2, 0, 0), 1e-9));
        }

        [Fact]
        public void NodeBoundsIncludeMovedChildrenOnRequest()
        {
            var parent = new TcGenericGeometrySceneGraphNode(new[] { new TcRuneGeometry(new TriangleMeshShape(Cube(0, 0, 0))) }, new TiSceneGraphGeometry[0]);
            var child = new TcGenericGeometrySceneGraphNode(new[] { new TcRuneGeometry(new TriangleMeshShape(Cube(0, 0, 0))) }, new TiSceneGraphGeometry[0])
            {
                // The child's cube is shifted 5 along x, to [5,6].
                PoseLocal = new PoseD(new Vector3D(5, 0, 0))
            };
            parent.Children.Add(child);
            var empty = new TcKinematicSceneGraphNode();

            // Without the flag only the parent's own cube counts, ending at x = 1. With it, the
            // box spans both cubes, x from 0 to 6.
            var own = parent.GetGeometricObjectsAabb().Value;
            var all = parent.GetGeometricObjectsAabb(true).Value;

            Assert.Equal(1, own.Maximum.X);
            Assert.Equal(0, all.Minimum.X);
            Assert.Equal(6, all.Maximum.X);
            // A node with no geometry and no children has no box.
            Assert.Null(empty.GetGeometricObjectsAabb(true));
        }

        [Fact]
        public void AxesAreMovedByNodeName()
        {
            var machine = new TcKinematicSceneGraphNode();
            var linear = new TcLinearJoint();
            // The linear axis is limited to −10 to 10, and the rotary axis to −90 to 180.
            linear.Socket.Minimum = -10;
            linear.Socket.Maximum = 10;
            var rotation = new TcRotationJoint();
            rotation.Socket.MinimumAngleValue = -90;
            rotation.Socket.MaximumAngleValue = 180;
            var x = new TcKinematicSceneGraphNode { Name = "X" };
            x.Joints.Add(linear);
            var c = new TcKinematicSceneGraphNode { Name = "C" };
            c.Joints.Add(rotation);
            machine.Children.Add(x);
            // C sits below X rather than directly under the machine, yet the calls below still
            // find it by name.
            x.Children.Add(c);

            machine.SetAxisPositionAbs(5, "X");
            // Relative moves add to the current value: 5 + 2 = 7 for X, and 30 − 10 = 20 for C.
            machine.SetAxisPositionRel(2, "X");
            machine.SetAxisPositionAbs(30, "C");
            machine.SetAxisPositionRel(-10, "C");

            Assert.Equal(7, machine.GetAxisPositionAbs("X"));
            Assert.Equal(20, machine.GetAxisPositionAbs("C"));
            // The limit setters move each joint to its socket's Minimum or Maximum.
            machine.SetAxisPositionToMax("X");
            machine.SetAxisPositionToMin("C");
            Assert.Equal(10, linear.CurrentPosition);
            Assert.Equal(-90, rotation.CurrentAngle);
            machine.SetAxisPositionToMin("X");
            machine.SetAxisPositionToMax("C");
            Assert.Equal(-10, linear.CurrentPosition);
            Assert.Equal(180, rotation.CurrentAngle);
            // An axis name that no node carries throws.
            Assert.Throws<InvalidOperationException>(() => machine.GetAxisPositionAbs("Y"));
        }

        [Fact]
        public void GeometryNodesKeepTheirGeometriesAndRaiseChanges()
        {
            var kept = new TcRuneGeometry(new TriangleMeshShape(Cube(0, 0, 0)));
            var dropped = new TcRuneGeometry(new TriangleMeshShape(Cube(2, 0, 0)));
            // kept is passed in the first array and dropped in the second.
            var node = new TcGenericGeometrySceneGraphNode(new[] { kept }, new[] { dropped });
            var changes = 0;
            node.GeometryChanged += (s, e) => changes++;
            var poseChanges = 0;
            kept.PoseChanged += (s, e) => poseChanges++;
            // Setting the pose raises PoseChanged once.
            kept.Pose = new Pose(new Vector3F(1, 0, 0), Matrix33F.Identity);

            node.AddGeometry(dropped, true);
            // Adding dropped and then filtering it out leaves only kept, and only one
            // GeometryChanged is counted over the two calls.
            node.Geometries = node.Geometries.Where(g => g != dropped);

            Assert.Equal(new[] { kept }, node.Geometries);
            Assert.Single(node.Meshes);
            Assert.Single(node.CollisionGeometries);
            Assert.Equal(1, changes);
            Assert.Equal(1, poseChanges);
            // Clearing empties the geometries and raises one more change.
            node.ClearGeometricObjects();
            Assert.Empty(node.Geometries);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void CellNodesRaiseCollisionAndVisibilityChanges()
        {
            var neverColliding = new TcCellSceneGraphNode(TcCollisionGroups.NoCollisions, true);
            var node = new TcCellSceneGraphNode(TcCollisionGroups.Setup, true);
            var events = new List<string>();
            node.IsVisibleChanged += (s, e) => events.Add("visible " + e.Value);
            node.IsCollisionRelevantChanged += (s, e) => events.Add("relevant " + e.Value);
            node.CanChangeCollisionRelevanceChanged += (s, e) => events.Add("changeable " + e.Value);

            // Setting IsVisible to true raises nothing here, so the recorded events start with
            // "visible False".
            node.IsVisible = true;
            node.IsVisible = false;
            node.IsCollisionRelevant = false;
            node.CanChangeCollisionRelevance = false;

            // A node in NoCollisions starts neither collision relevant nor allowed to change that.
            Assert.False(neverColliding.IsCollisionRelevant);
            Assert.False(neverColliding.CanChangeCollisionRelevance);
            // Without the second constructor argument, the node can change its collision
            // relevance.
            Assert.True(new TcCellSceneGraphNode(TcCollisionGroups.Setup).CanChangeCollisionRelevance);
            Assert.Equal(new[] { "visible False", "relevant False", "changeable False" }, events);
        }
    }
}
