/*
 * Scene graph geometry carrying a raw buffer, a pose and an extension. Its meshes, geometric
 * object, bounding box and rail-face box are fetched from a geometry aspects object by moniker id.
 * Every query returns an empty or default result until both the aspects object and a non-empty
 * moniker are set, either through the constructor or through SetGeometryAspects.
 */
using System.Collections.Generic;
using DigitalRune.Geometry;
using DigitalRune.Geometry.Meshes;
using DigitalRune.Geometry.Shapes;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public class TcScdocGeometry : TiSceneGraphGeometry
    {
      public TcScdocGeometry(byte[] buffer, PoseD pose, string extension, TiGeometryAspects geometry, string monikerString)
      {
        Buffer = buffer;
        Pose = pose;
        Extension = extension;
        mGeometryAspects = geometry;
        MonikerIdString = monikerString;
      }

      public string MaterialKey { get; set; }

      private TiGeometryAspects mGeometryAspects;

      public IEnumerable<ITriangleMesh> GetMeshes()
      {
        // Returns an empty list rather than null, so callers can enumerate the result without a
        // check.
        if (mGeometryAspects == null || string.IsNullOrEmpty(MonikerIdString))
        {
          return new List<ITriangleMesh>();
        }

        return mGeometryAspects.GetMeshes(MonikerIdString);
      }

      public GeometricObject GetGeometricObject()
      {
        if (mGeometryAspects == null || string.IsNullOrEmpty(MonikerIdString))
        {
          return new GeometricObject();

        }
        return mGeometryAspects.GetGeometricObject(MonikerIdString);
      }

      public Aabb Aabb
      {
        get
        {
          if (mGeometryAspects == null || string.IsNullOrEmpty(MonikerIdString))
          {
            return new Aabb();
          }
          return mGeometryAspects.GetAabb(MonikerIdString);
        }
      }

      public Shape Shape
      {
        // Always null for this geometry type.
        get { return null; }
      }

      #region TiSceneGraphGeometry
      public byte[] Buffer { get; }
      public PoseD Pose { get; }
      public string Extension { get; }
      #endregion

      public string MonikerIdString { get; set; }

      /// <summary>
      /// Sets the moniker and the aspects together so that later queries resolve against both;
      /// MonikerIdString can also be changed alone through its setter.
      /// </summary>
      public void SetGeometryAspects(string monikerString, TiGeometryAspects geometryAspects)
      {
        MonikerIdString = monikerString;
        mGeometryAspects = geometryAspects;
      }

      public Aabb? GetDemmelerFacesAabb()
      {
        if (mGeometryAspects == null || string.IsNullOrEmpty(MonikerIdString))
        {
          // Unlike the other queries, this returns null rather than an empty result when
          // unresolved.
          return null;
        }

        return mGeometryAspects.GetDemmelerFacesAabb(MonikerIdString);
      }
    }
}
