using System.Collections.Generic;
using System.Linq;
using DigitalRune.Geometry.Meshes;
using DigitalRune.Mathematics.Algebra;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
  public static class TcMathUtils
  {
    /// <summary>
    /// Cuts a list into two sublists.
    /// </summary>
    /// <typeparam name="T">The list type of the elements.</typeparam>
    /// <param name="pts">The list.</param>
    /// <param name="stepSize">The partition size.</param>
    /// <returns>The two parts.</returns>
    public static (List<List<T>>, List<List<T>>) PartitionList<T>(List<T> pts, int stepSize)
    {
      var parts1 = new List<List<T>>();
      var parts2 = new List<List<T>>();

      for (int i = 0; i < pts.Count; i += stepSize)
      {
        int size = stepSize;

        if (pts.Count - i < stepSize)
        {
          size = pts.Count - i;
        }

        if (parts1.Count <= parts2.Count)
        {
          parts1.Add(pts.GetRange(i, size));
        }
        else
        {
          parts2.Add(pts.GetRange(i, size));
        }
      }

      return (parts1, parts2);
    }

    /// <summary>
    /// Cuts a mesh into submeshes using a grid space.
    /// </summary>
    /// <param name="mesh">The original mesh.</param>
    /// <param name="min">min of mesh</param>
    /// <param name="max">max of mesh</param>
    /// <returns>The submeshes.</returns>
    public static IEnumerable<TriangleMesh> GetPartitionMeshes(ITriangleMesh mesh, Vector3D min, Vector3D max)
    {
      // Grid bounds are widened by 10 units on every side so triangles on the box edge fall
      // inside.
      Vector3D partitionSize = 10 * Vector3D.One;

      var nr_tri = mesh.NumberOfTriangles;

      // Cells per axis grow one per 10000 triangles, clamped to 2..6: 25000 triangles gives 3, so
      // 27 cells.
      int cellMeshcount = (int)System.Math.Max(2, System.Math.Ceiling(nr_tri / 10000.0));
      cellMeshcount = System.Math.Min(6, cellMeshcount);

      var gridSpace = new TcGridSpace(min - partitionSize, max + partitionSize, cellMeshcount, cellMeshcount, cellMeshcount);

      gridSpace.AddTriangleMesh(mesh, 0);

      return gridSpace.GetMeshes();
    }

    /// <summary>
    /// Gets the angle in XY on a plane defined by the normal. See https://math.stackexchange.com/questions/878785/how-to-find-an-angle-in-range0-360-between-2-vectors for explanation.
    /// </summary>
    /// <param name="v1">First vector.</param>
    /// <param name="v2">Second vector.</param>
    /// <param name="normal">Normal defining the plane.</param>
    /// <returns>The angle.</returns>
    public static double GetAngleOnPlane(Vector3F v1, Vector3F v2, Vector3F normal)
    {
      // Signed angle in radians in (-π, π], positive when v1 to v2 turns counterclockwise about
      // the normal; the normal must be perpendicular to the plane for the sign to hold.
      var dotProduct = Vector3F.Dot(v1, v2);
      var det = Vector3F.Dot(normal, Vector3F.Cross(v1, v2));
      return System.Math.Atan2(det, dotProduct);
    }

    /// <summary>
    /// Gets the angle in XY on a plane defined by the normal. See https://math.stackexchange.com/questions/878785/how-to-find-an-angle-in-range0-360-between-2-vectors for explanation.
    /// </summary>
    /// <param name="v1">First vector.</param>
    /// <param name="v2">Second vector.</param>
    /// <param name="normal">Normal defining the plane.</param>
    /// <returns>The angle.</returns>
    public static double GetAngleOnPlane(Vector3D v1, Vector3D v2, Vector3D normal)
    {
      var dotProduct = Vector3D.Dot(v1, v2);
      var det = Vector3D.Dot(normal, Vector3D.Cross(v1, v2));
      return System.Math.Atan2(det, dotProduct);
    }

    /// <summary>
    /// Determines if the points are collinear. epsilon = 1.0e-12 is a good default but under certain circumstances the epsilon must increased. <br/>
    /// </summary>
    /// <param name="startPoint">Start point.</param>
    /// <param name="viaPoint">Middle point.</param>
    /// <param name="endPoint">End point.</param>
    /// <param name="epsilon">The epsilon value. Any positive number below 2 including zero. <br/>
    /// For a 100% exact calculation the epsilon should be zero. <br/>
    /// epsilon = 1.0e-10 is a good default to prevent floating point error.<br/>
    /// If under certain circumstances this does not work out you have to increase the epsilon.<br/>
    /// </param>
    /// <returns>True if the points are collinear. False if not</returns>
    public static bool IsCollinear(Vector3D startPoint, Vector3D viaPoint, Vector3D endPoint, double epsilon)
    {
      var v1 = startPoint - viaPoint;
      var v2 = endPoint - viaPoint;

      // For a via point between the ends the directions are opposite, so the dot is -1 and er is
      // 0; er ranges 0..2. A via point equal to an end has a zero vector whose normalization is
      // undefined.
      var er = (1 + Vector3D.Dot(v1.Normalized, v2.Normalized));

      return er <= epsilon;
    }
  }
}
