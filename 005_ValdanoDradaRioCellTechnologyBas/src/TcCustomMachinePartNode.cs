/*
 * Machine element node built with display geometries only; its collision geometry list always
 * starts empty.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// Class that represents the everything but cutting needle tip
  /// </summary>
  public class TcCustomMachinePartNode : TcMachineElementNode
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="geometries"> The geometries to display </param>
    /// <param name="collisionGroup"> Collision group for distance computations </param>
    /// <param name="isCollisionRelevant"> flag to show if collision is relevant </param>
    public TcCustomMachinePartNode(List<TiSceneGraphGeometry> geometries, int collisionGroup, bool isCollisionRelevant)
      : base(geometries, new List<TiSceneGraphGeometry>(), collisionGroup, isCollisionRelevant)
    {
    }

    /// <summary>
    /// Gets the monikers involved in this node
    /// </summary>
    /// <returns>List of monikers</returns>
    public List<string> GetMonikerIds()
    {
      // Only TcScdocGeometry entries count; other geometry types are skipped, order follows
      // Geometries, duplicates are kept, and an empty list comes back when none match.
      return Geometries.OfType<TcScdocGeometry>().Select(sc => sc.MonikerIdString).ToList();
    }
  }
}
