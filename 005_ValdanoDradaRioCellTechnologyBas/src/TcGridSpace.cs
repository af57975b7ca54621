using System;
using System.Collections.Generic;
using DigitalRune.Geometry;
using DigitalRune.Geometry.Meshes;
using DigitalRune.Geometry.Shapes;
using DigitalRune.Mathematics.Algebra;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Uniform 3D grid over an axis-aligned box; triangles go into every cell their bounding box
    /// overlaps, so lookups only look at nearby cells.
    /// </summary>
    public class TcGridSpace
    {
        private readonly TcGridCell[,,] mRaster;

        private readonly Vector3D mMinimum;
        private readonly Vector3D mMaximum;
        private readonly Vector3D mCellSize;
        private readonly Vector3D mGridSize;

        private readonly int mStepCountX;
        private readonly int mStepCountY;
        private readonly int mStepCountZ;

        /// <summary>
        /// Creates the Grid Space composed of denser (discrete) cells encompassed by the given Bounding Box parameters,
        /// </summary>
        /// <param name="minimum">Min vertex of bounding box.</param>
        /// <param name="maximum">Max vertex of bounding box.</param>
        /// <param name="stepCountX">Number of cells in X direction.</param>
        /// <param name="stepCountY">Number of cells in Y direction.</param>
        /// <param name="stepCountZ">Number of cells in Z direction.</param>
        public TcGridSpace(Vector3D minimum, Vector3D maximum, int stepCountX, int stepCountY, int stepCountZ)
        {
            // A zero extent on an axis passes this check and gives a zero cell size there; CellIndex
            // puts every value on that plane into the first cell.
            if (minimum.X > maximum.X || minimum.Y > maximum.Y || minimum.Z > maximum.Z)
            {
                throw new ArgumentException(@"minimum must not be larger than maximum.");
            }

            if (stepCountX < 1 || stepCountY < 1 || stepCountZ < 1)
            {
                throw new ArgumentException(@"stepCount must be greater than zero in all directions.");
            }

            mStepCountX = stepCountX;
            mStepCountY = stepCountY;
            mStepCountZ = stepCountZ;

            mMinimum = minimum;
            mMaximum = maximum;
            mGridSize = maximum - minimum;

            var stepCounts = new Vector3D(stepCountX, stepCountY, stepCountZ);
            // Component-wise division, e.g. a 100 x 50 x 10 box with 10 x 5 x 2 steps gives cells
            // of 10 x 10 x 5.
            mCellSize = mGridSize / stepCounts;

            mRaster = new TcGridCell[mStepCountX, mStepCountY, mStepCountZ];

            // Every cell gets a list here, so Clear and GetMeshes can dereference cells without
            // null checks.
            InitializeRaster();
        }

        public Vector3D Center => (mMinimum + mMaximum) / 2;

        /// <summary>
        /// Clears all triangles of each cell in the grid.
        /// </summary>
        public void Clear()
        {
            for (var i = 0; i < mStepCountX; i++)
            {
                for (var j = 0; j < mStepCountY; j++)
                {
                    for (var k = 0; k < mStepCountZ; k++)
                    {
                        mRaster[i, j, k].TriangleList.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Adds the given mesh to the grid.
        /// </summary>
        /// <param name="mesh"></param>
        /// <param name="faceId">Triangles are to be stored together with this faceId.</param>
        public void AddTriangleMesh(ITriangleMesh mesh, int faceId = 0)
        {
            if (mesh == null) return;

            var count = mesh.NumberOfTriangles;

            for (var i = 0; i < count; i++)
            {
                var triangle = mesh.GetTriangle(i);

                // A triangle wholly outside the box lands in no cell and aborts the whole mesh;
                // triangles added before it stay in the grid.
                if (TryAddTriangleToSpace(faceId, triangle) < 1)
                {
                    throw new ArgumentOutOfRangeException(@"Triangle could not be added to any cell.");
                }
            }
        }

        /// <summary>
        /// Returns the nearest triangles in the grid for the given triangle.
        /// </summary>
        /// <param name="triangle"></param>
        /// <param name="faceId"></param>
        /// <returns></returns>
        public List<Triangle> QueryForNearestTriangles(Triangle triangle, int faceId)
        {
            var result = new List<Triangle>();

            var nearTriangles = new List<TcTriangleData>();

            var aabb = triangle.GetAabb(Pose.Identity);
            DetermineCellIndexBounds((Vector3D)aabb.Minimum, (Vector3D)aabb.Maximum,
            out var iMin, out var iMax, out var jMin, out var jMax, out var kMin, out var kMax,
                out var iMaxIndex, out var jMaxIndex, out var kMaxIndex);

            // Scans the cells that the given triangle's box overlaps, clamped to the grid.
            if (mRaster != null)
            {
                for (var i = Math.Max(iMin, 0); i <= Math.Min(iMax, iMaxIndex); i++)
                {
                    for (var j = Math.Max(jMin, 0); j <= Math.Min(jMax, jMaxIndex); j++)
                    {
                        for (var k = Math.Max(kMin, 0); k <= Math.Min(kMax, kMaxIndex); k++)
                        {
                            var cell = mRaster[i, j, k];

                            if (cell != null)
                            {
                                var count = cell.TriangleList.Count;

                                for (var n = 0; n < count; n++)
                                {
                                    var triangleInSpace = cell.TriangleList[n];
                                    if (faceId != triangleInSpace.FaceId) continue;

                                    // Marked removes duplicates from a triangle stored in several
                                    // cells; the flag lives on the shared data, so concurrent
                                    // queries would interfere.
                                    if (!triangleInSpace.Marked)
                                    {
                                        triangleInSpace.Marked = true;
                                        nearTriangles.Add(triangleInSpace);
                                    }
                                }
                            }
                        }
                    }
                }

                var nearTrisCount = nearTriangles.Count;
                for (var i = 0; i < nearTrisCount; i++)
                {
                    var nearTri = nearTriangles[i];
                    nearTri.Marked = false;
                    // Excludes the query triangle itself by comparing with the Triangle operator.
                    if (nearTri.Triangle != triangle)
                    {
                        result.Add(nearTri.Triangle);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the nearest triangles in the grid for the given point.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="faceId"></param>
        /// <returns></returns>
        public List<Triangle> QueryForNearestTriangles(Vector3D p, int faceId = 0)
        {
            var result = new List<Triangle>();

            var nearTriangles = new List<TcTriangleData>();

            DetermineCellIndexBounds(p, p,
            out var iMin, out var iMax, out var jMin, out var jMax, out var kMin, out var kMax,
                out _, out _, out _);

            // The point lies outside the grid.
            if ((iMax < 0) || (jMax < 0) || (kMax < 0) || (iMin > mStepCountX - 1) || (jMin > mStepCountY - 1) || (kMin > mStepCountZ - 1))
            {
                return result;
            }

            for (var i = iMin; i <= iMax; i++)
            {
                for (var j = jMin; j <= jMax; j++)
                {
                    for (var k = kMin; k <= kMax; k++)
                    {
                        var cell = mRaster[i, j, k];

                        if (cell == null) continue;
                        {
                            var count = cell.TriangleList.Count;

                            for (var n = 0; n < count; n++)
                            {
                                var triangleInSpace = cell.TriangleList[n];
                                // Here faceId 0 means every face, unlike the triangle overload,
                                // which requires an exact match.
                                if (faceId != 0 && triangleInSpace.FaceId != faceId) continue;
                                if (triangleInSpace.Marked) continue;
                                nearTriangles.Add(triangleInSpace);
                                triangleInSpace.Marked = true;
                            }
                        }
                    }
                }
            }

            // Clears every mark set above so the next query starts clean; skipping this would hide
            // these triangles from later queries.
            var nearTrisCount = nearTriangles.Count;
            for (var i = 0; i < nearTrisCount; i++)
            {
                var nearTri = nearTriangles[i];
                nearTri.Marked = false;
                result.Add(nearTri.Triangle);
            }

            return result;
        }

        /// <summary>
        /// Returns the triangles of each non-empty cell as a triangle mesh.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TriangleMesh> GetMeshes()
        {
            foreach (var cell in mRaster)
            {
                // Empty cells yield no mesh; a triangle spanning several cells appears in each of
                // their meshes.
                if (cell.TriangleList == null || cell.TriangleList.Count == 0) continue;
                var mesh = new TriangleMesh();
                cell.TriangleList.ForEach(t => mesh.Add(t.Triangle));
                yield return mesh;
            }
        }

        private void InitializeRaster()
        {
            for (var i = 0; i < mStepCountX; i++)
            {
                for (var j = 0; j < mStepCountY; j++)
                {
                    for (var k = 0; k < mStepCountZ; k++)
                    {
                        mRaster[i, j, k] = new TcGridCell();
                    }
                }
            }
        }

        /// <summary>
        /// Indexes are floor values (the maximum face counts to the last cell) and may fall below
        /// zero or above the max index; callers must reject or clamp them. E.g. x = 25 with minimum 0 and cell size 10 gives index 2.
        /// </summary>
        private void DetermineCellIndexBounds(Vector3D min, Vector3D max,
            out Int32 iMin, out Int32 iMax, out Int32 jMin, out Int32 jMax, out Int32 kMin, out Int32 kMax,
            out Int32 iMaxIndex, out Int32 jMaxIndex, out Int32 kMaxIndex)
        {
            iMaxIndex = mStepCountX - 1;
            jMaxIndex = mStepCountY - 1;
            kMaxIndex = mStepCountZ - 1;

            iMin = CellIndex(min.X, mMinimum.X, mMaximum.X, mCellSize.X, mStepCountX);
            iMax = CellIndex(max.X, mMinimum.X, mMaximum.X, mCellSize.X, mStepCountX);
            jMin = CellIndex(min.Y, mMinimum.Y, mMaximum.Y, mCellSize.Y, mStepCountY);
            jMax = CellIndex(max.Y, mMinimum.Y, mMaximum.Y, mCellSize.Y, mStepCountY);
            kMin = CellIndex(min.Z, mMinimum.Z, mMaximum.Z, mCellSize.Z, mStepCountZ);
            kMax = CellIndex(max.Z, mMinimum.Z, mMaximum.Z, mCellSize.Z, mStepCountZ);
        }

        /// <summary>
        /// The floor of the value's position in cells; a value on the maximum face belongs to the
        /// last cell.
        /// </summary>
        private static Int32 CellIndex(double value, double minimum, double maximum, double cellSize, Int32 stepCount)
        {
            // A flat axis has no extent to divide: on its plane is the first cell, off it is outside.
            if (cellSize == 0)
            {
                return value < minimum ? -1 : value > maximum ? stepCount : 0;
            }

            var index = (Int32)Math.Floor((value - minimum) / cellSize);
            return index == stepCount && value <= maximum ? stepCount - 1 : index;
        }

        private Int32 TryAddTriangleToSpace(Int32 faceId, Triangle triangle)
        {
            var addedTo = 0;
            // Determine minimum AABB for triangle.
            var aabb = triangle.GetAabb(Pose.Identity);

            // Determine overlapping cells.
            DetermineCellIndexBounds((Vector3D)aabb.Minimum, (Vector3D)aabb.Maximum,
            out var iMin, out var iMax, out var jMin, out var jMax, out var kMin, out var kMax,
                out var iMaxIndex, out var jMaxIndex, out var kMaxIndex);

            // The bounding box misses the grid on some axis, so nothing is added and 0 is
            // returned.
            if ((iMax < 0) || (jMax < 0) || (kMax < 0) || (iMin > iMaxIndex) || (jMin > jMaxIndex) || (kMin > kMaxIndex))
            {
                return addedTo;
            }

            // Clamping keeps a triangle partly outside the box in the border cells that it
            // overlaps.
            iMin = Math.Max(iMin, 0);
            jMin = Math.Max(jMin, 0);
            kMin = Math.Max(kMin, 0);
            iMax = Math.Min(iMax, iMaxIndex);
            jMax = Math.Min(jMax, jMaxIndex);
            kMax = Math.Min(kMax, kMaxIndex);

            // One instance is shared by all the cells, which is what lets the Marked flag remove
            // duplicates across cells.
            var triangleData = new TcTriangleData(faceId, triangle);

            for (var i = iMin; i <= iMax; i++)
            {
                for (var j = jMin; j <= jMax; j++)
                {
                    for (var k = kMin; k <= kMax; k++)
                    {
                        var cell = mRaster[i, j, k];
                        if (cell != null)
                        {
                            cell.TriangleList.Add(triangleData);
                            addedTo++;
                        }
                    }
                }
            }

            // Number of cells the triangle was stored in; 0 only when it lies fully outside.
            return addedTo;
        }
    }
}
