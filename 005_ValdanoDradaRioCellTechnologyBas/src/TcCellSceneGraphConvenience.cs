/*
 * Computes axis-aligned bounding boxes over scene graph geometry, using a nullable box to mean "no
 * geometry yet". A node's own geometries are merged first, and with includeDescendants each
 * child's whole subtree is merged in recursively. The two MergeNullableAabbs overloads handle the
 * null cases, so an empty node never adds a box.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System.Linq;

  using DigitalRune.Geometry;
  using DigitalRune.Geometry.Shapes;

  using Valdano.Kinematics.SceneGraph;

  /// <summary>
  /// Class containing convenience methods for Kinematic Scene Graph nodes.
  /// </summary>
  public static class TcCellSceneGraphConvenience
  {
    /// <summary>
    /// Computes the union of all object aabbs of this node, i.e. this aabb encloses all geometric objects
    /// recursivly.
    /// Set includeDescendants to false to compute only the aabb of the objects that are added directly to this node.
    /// </summary>
    /// <param name="node"> The kinematic scene graph node to compute geometric aabbs from. </param>
    /// <param name="includeDescendants"> Indicator, whether the aabbs of the descendant nodes should be computed, too. </param>
    /// <returns> The union of all object aabbs, or null if this node and the considered descendants have no geometries. </returns>
    public static Aabb? GetGeometricObjectsAabb(this TcKinematicSceneGraphNode node, bool includeDescendants = false)
    {
      var aabbMaybe = GetGeometricObjectsAabbForSingleNode(node);
      if (includeDescendants)
      {
        // The recursive calls pass true, so once enabled every level below is included, not only
        // direct children.
        foreach (var child in node.Children)
        {
          var cellChild = child as TcGenericGeometrySceneGraphNode;
          if (cellChild != null)
          {
            aabbMaybe = MergeNullableAabbs(aabbMaybe, cellChild.GetGeometricObjectsAabb(true));
          }
          else
          {
            aabbMaybe = MergeNullableAabbs(aabbMaybe, child.GetGeometricObjectsAabb(true));
          }
        }
      }

      return aabbMaybe;
    }

    public static Aabb? MergeNullableAabbs(Aabb? first, Aabb second)
    {
      // A null first just takes second, e.g. null merged with a box from (0,0,0) to (1,1,1)
      // returns that box; otherwise Aabb.Merge gives the smallest box enclosing both.
      return first.HasValue ? Aabb.Merge(first.Value, second) : second;
    }

    public static Aabb? MergeNullableAabbs(Aabb? first, Aabb? second)
    {
      // A null second returns first unchanged, so two nulls stay null.
      return second.HasValue ? MergeNullableAabbs(first, second.Value) : first;
    }

    private static Aabb? GetGeometricObjectsAabbForSingleNode(TcKinematicSceneGraphNode node)
    {
      Aabb? aabbMaybe = null;
      // Nodes that are not TcGenericGeometrySceneGraphNode hold no geometries here and yield null.
      var sgNode = node as TcGenericGeometrySceneGraphNode;
      if (sgNode != null)
      {
        foreach (var geometricObject in sgNode.Geometries)
        {
          if (geometricObject is TcScdocGeometry)
          {
            // TcScdocGeometry boxes are merged as stored, without applying the node pose.
            aabbMaybe = MergeNullableAabbs(aabbMaybe, geometricObject.Aabb);
          }
          else if (geometricObject is TcRuneGeometry)
          {
            // TcRuneGeometry boxes are transformed by the node's world pose; geometries of any
            // other type are skipped.
            aabbMaybe = MergeNullableAabbs(aabbMaybe, geometricObject.Aabb.GetAabb(node.PoseWorld.ToPose()));
          }
        }
      }

      return aabbMaybe;
    }
  }
}
