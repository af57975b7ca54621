/*
 * Machine element node for mounting workpieces that adds rails, a plate, fitting holes and a
 * per-instance id to the base node's geometry.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Valdano.Kinematics.SceneGraph;
using Valdano.Kinematics.SceneGraph.Kinematics.Joints;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
  public class TcWorkpieceMountingNode : TcMachineElementNode
  {
    public TcWorkpieceMountingNode(List<TcDemmelerRail> rails, TcDemmelerPlate plate, List<TcFittingHole> fittingHoles,
      List<TiSceneGraphGeometry> geometries,
      List<TiSceneGraphGeometry> collisionGeometries,
      int collisionGroup, bool isCollisionRelevant) :
      base(geometries, collisionGeometries, collisionGroup, isCollisionRelevant)
    {
      // AsReadOnly wraps the given lists without copying, so later changes the caller makes to
      // them show through Rails and FittingHoles.
      Rails = rails.AsReadOnly();
      Plate = plate;
      FittingHoles = fittingHoles.AsReadOnly();
      // A fresh GUID is made on each construction, so two nodes built from identical data still
      // have different ids.
      Id = System.Guid.NewGuid();
    }

    public System.Guid Id { get; }

    public TcDemmelerPlate Plate { get; }

    public ReadOnlyCollection<TcDemmelerRail> Rails { get; }

    public ReadOnlyCollection<TcFittingHole> FittingHoles { get; }
  }
}
