/*
 * Scene graph node holding display geometries and collision geometries in its own lists. Changes
 * through the Geometries setter, AddGeometry or ClearGeometricObjects go through
 * RaiseGeometryChanged, which raises GeometryChanged and then the base class's content change
 * notification. Edits to the collision list, or to geometry objects changed in place, raise
 * nothing until RaiseGeometryChanged is called by hand.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System.Collections.Generic;
  using System.Linq;

  using DigitalRune.Geometry.Meshes;

  using Valdano.Kinematics.SceneGraph;
  using Valdano.Kinematics.SceneGraph.Notification;

  /// <summary>
  /// Provides a node that contains generic geometry without specific semantics.
  /// </summary>
  /// <seealso cref="T:Valdano.Kinematics.SceneGraph.TcKinematicSceneGraphNode" />
  public class TcGenericGeometrySceneGraphNode : TcKinematicSceneGraphNode
  {
    /// <summary>
    /// The geometries
    /// </summary>
    private readonly List<TiSceneGraphGeometry> mGeometries;

    /// <summary>
    /// Initializes a new instance of the <see cref="TcGenericGeometrySceneGraphNode"
    ///  /> class.
    /// </summary>
    /// <param name="geometries">The visualisation geometries.</param>
    /// <param name="collisionGeometries">The collision shapes.</param>
    public TcGenericGeometrySceneGraphNode(IEnumerable<TiSceneGraphGeometry> geometries, IEnumerable<TiSceneGraphGeometry> collisionGeometries)
    {
      // ToList copies both inputs, so later changes to the caller's sequences do not reach the
      // node.
      this.mGeometries = geometries.ToList();
      this.CollisionGeometries = collisionGeometries.ToList();
    }

    /// <summary>
    /// Event that is fired when <see cref="P:Valdano.Kinematics.SceneGraph.TcKinematicSceneGraphNode.Geometries"
    /// /> changes <b> or </b> when the geometries in <see cref="P:Valdano.Kinematics.SceneGraph.TcKinematicSceneGraphNode.Geometries"
    /// /> are changed, i.e
    /// Aabb changes.
    /// </summary>
    /// <remarks>Use <see cref="M:Valdano.Kinematics.SceneGraph.TcKinematicSceneGraphNode.RaiseGeometryChanged"
    /// />  in case geometes are changed but the list of <see cref="P:Valdano.Kinematics.SceneGraph.TcKinematicSceneGraphNode.Geometries"
    /// />. The Event will not trigger when an object, that is added as a reference from another class, is changed inside 
    /// but not "notified" to the node.
    /// For Example <see cref="P:Valdano.Kinematics.SceneGraph.TcKinematicSceneGraphNode.PoseWorld" /> changes.  </remarks>
    public event GeometryChangedEventHandler GeometryChanged;

    /// <summary>
    /// Gets or sets the geometries. If set an event that the collection has changed will be raised.
    /// </summary>
    /// <value>The geometries. </value>
    public IEnumerable<TiSceneGraphGeometry> Geometries
    {
      get
      {
        // Returns the live list itself typed as IEnumerable, so readers see later additions and
        // clears.
        return this.mGeometries;
      }
      set
      {
        // The snapshot must come before Clear: if value is this node's own list or a lazy query
        // over it, clearing first would empty the source.
        value = value.ToList();
        this.mGeometries.Clear();
        foreach (var geometricObject in value)
        {
          // Adds silently so assigning many geometries raises one notification at the end instead
          // of one per item; an empty sequence still raises it.
          this.AddGeometry(geometricObject, true);
        }

        this.RaiseGeometryChanged();
      }
    }

    /// <summary>
    /// set the collision meshes
    /// </summary>
    public List<TiSceneGraphGeometry> CollisionGeometries { get; }

    /// <summary>
    /// Gets the meshes.
    /// </summary>
    /// <value>The meshes.</value>
    public IEnumerable<ITriangleMesh> Meshes
    {
      get
      {
        // Evaluated lazily on each enumeration, flattening every geometry's meshes in list order.
        return this.Geometries.SelectMany(GetMeshes);
      }
    }

    /// <summary>
    /// Adds the geometric object.
    /// </summary>
    /// <param name="geometry">The geometry to add.</param>
    /// <param name="silent">If true the geometry changed event is not raised.</param>
    public void AddGeometry(TiSceneGraphGeometry geometry, bool silent = false)
    {
      this.mGeometries.Add(geometry);
      if (silent)
      {
        // With silent true the caller takes over raising the change notification.
        return;
      }

      this.RaiseGeometryChanged();
    }

    /// <summary>
    /// Clears the geometric objects.
    /// </summary>
    public void ClearGeometricObjects()
    {
      this.mGeometries.Clear();
      // Raises even when the list was already empty.
      this.RaiseGeometryChanged();
    }

    /// <summary>
    /// Gets the meshes.
    /// </summary>
    /// <param name="geometricObject">The geometric object.</param>
    /// <returns>System.Collections.Generic.IEnumerable&lt;ITriangleMesh&gt;.</returns>
    public static IEnumerable<ITriangleMesh> GetMeshes(TiSceneGraphGeometry geometricObject)
    {
      return geometricObject.GetMeshes();
    }

    /// <summary>
    /// Issues a <see cref="F:Valdano.Kinematics.SceneGraph.TcKinematicSceneGraphNode.GeometryChanged"/> and a <see cref="F:Valdano.Kinematics.SceneGraph.TcKinematicSceneGraphNode.ContentChanged"
    /// /> event.
    /// </summary>
    public void RaiseGeometryChanged()
    {
      GeometryChanged?.Invoke(this, new TcGeometryChangedEventArgs());
      // Order is GeometryChanged first, then the content change.
      RaiseContentChanged(new TcContentChangedEventArgs());
    }
  }
}
