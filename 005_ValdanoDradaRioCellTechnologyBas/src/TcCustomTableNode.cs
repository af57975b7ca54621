/*
 * Builds a workpiece mounting node that has geometry but no rails, plate, fitting holes or
 * separate collision geometry, and reports the moniker ids of that geometry.
 */
using System.Collections.Generic;
using System.Linq;
using DigitalRune.Geometry.Shapes;

namespace Valdano.DradaRio.Cell.TechnologyBase
{

  public class TcCustomTableNode : TcWorkpieceMountingNode
  {
    public TcCustomTableNode(List<TiSceneGraphGeometry> geometries, int collisionGroup, bool isCollisionRelevant)
        : base(new List<TcDemmelerRail>(), null, new List<TcFittingHole>(), geometries, new List<TiSceneGraphGeometry>(), collisionGroup, isCollisionRelevant)
    {
      
    }

    public List<string> GetMonikerIds()
    {
      // Entries that are not TcScdocGeometry are skipped, and the ids keep the order of the base
      // node's Geometries list.
      return Geometries.OfType<TcScdocGeometry>()
                                    .Select(sc => sc.MonikerIdString)
                                    .ToList();
    }
  }
}
