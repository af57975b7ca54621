/*
 * Wraps a DigitalRune GeometricObject so it can sit in a geometry node: pose, shape, scale and
 * bounding box pass through to the wrapped object, and its PoseChanged and ShapeChanged events are
 * raised again with this wrapper as sender.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using DigitalRune.Geometry;
  using DigitalRune.Geometry.Meshes;
  using DigitalRune.Geometry.Shapes;
  using DigitalRune.Mathematics.Algebra;

  using System;
  using System.Collections.Generic;

  /// <summary>
  /// RUNE (= DigitalRune) geometry that is put in the <see cref="TcGenericGeometrySceneGraphNode"/> to be visualized.
  /// </summary>
  public class TcRuneGeometry : TiSceneGraphGeometry, IGeometricObject
  {
    private readonly GeometricObject mGeometricObject;

    public TcRuneGeometry(Shape shape)
    {
      mGeometricObject = new GeometricObject(shape);
      // Forwarding handlers are attached once per instance; the pose constructor repeats the same
      // wiring because it does not chain to this one.
      mGeometricObject.PoseChanged += (s, e) => PoseChanged?.Invoke(this, e);
      mGeometricObject.ShapeChanged += (s, e) => ShapeChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Chains to the shape constructor, so forwarding is set up before UseSharpEdges is stored; the
    /// other constructors leave it false.
    /// </summary>
    public TcRuneGeometry(Shape shape, bool useSharpEdges):this(shape)
    {
      UseSharpEdges = useSharpEdges;
    }
    public TcRuneGeometry(Shape shape, Pose pose)
    {
      mGeometricObject = new GeometricObject(shape, pose);
      mGeometricObject.PoseChanged += (s, e) => PoseChanged?.Invoke(this, e);
      mGeometricObject.ShapeChanged += (s, e) => ShapeChanged?.Invoke(this, e);
    }

    public IGeometricObject Clone()
    {
      // Returns a clone of the wrapped object, not a new TcRuneGeometry, so MaterialKey,
      // UseSharpEdges and the forwarding do not carry over.
      return mGeometricObject.Clone();
    }

    public Pose Pose
    {
      get { return mGeometricObject.Pose; }
      set { mGeometricObject.Pose = value; }
    }

    public event EventHandler<EventArgs> PoseChanged;
    public event EventHandler<ShapeChangedEventArgs> ShapeChanged;

    public Vector3F Scale
    {
      get { return mGeometricObject.Scale; }
    }

    public string MaterialKey { get; set; }

    public IEnumerable<ITriangleMesh> GetMeshes()
    {
      // Only triangle mesh shapes yield a mesh; any other shape gives an empty sequence.
      var mesh = mGeometricObject.Shape as TriangleMeshShape;
      if (mesh != null)
      {
        yield return mesh.Mesh;
      }
    }

    public GeometricObject GetGeometricObject()
    {
      // Changes made through the returned object still reach this wrapper's events.
      return mGeometricObject;
    }

    public Aabb Aabb
    {
      get { return mGeometricObject.Aabb; }
    }

    public Shape Shape
    {
      get { return mGeometricObject.Shape; }
    }

    public bool UseSharpEdges { get; }
  }
}
