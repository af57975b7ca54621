/*
 * Scene graph node that adds collision settings and visibility to the geometry node base. The
 * collision group is fixed at construction, and the NoCollisions group forces collision relevance
 * off and marks it as not changeable. IsVisible and CanChangeCollisionRelevance raise their change
 * events only when the value really changes, while IsCollisionRelevant raises its event on every
 * assignment. The IsCollisionRelevant setter does not consult CanChangeCollisionRelevance; callers
 * read that flag themselves.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using Valdano.Kinematics.SceneGraph;

  using System;
  using System.Collections.Generic;

  using Valdano.DradaRio.Cell.TechnologyBase.CollisionChecking;

  /// <summary>
  /// Provides a node that contains geometry, metadata and request properties.
  /// </summary>
  /// <seealso cref="T:Valdano.DradaRio.Cell.TechnologyBase.TcGenericGeometrySceneGraphNode" />
  public class TcCellSceneGraphNode : TcGenericGeometrySceneGraphNode, TiVisibility
  {
    /// <summary>
    /// Starts false and is set by the constructor, so its change event fires there only for a group
    /// other than NoCollisions, before any handler can be attached.
    /// </summary>
    private bool mCanChangeCollisionRelevance;
    /// <summary>
    /// The constructor overwrites this default, so a new node starts relevant only if
    /// isCollisionRelevant is true and the group is not NoCollisions.
    /// </summary>
    private bool mIsCollisionRelevant = true;
    /// <summary>
    /// New nodes are visible until IsVisible is set to false.
    /// </summary>
    private bool mIsVisible = true;

    /// <summary>
    /// Initializes a new instance of the <see cref="TcCellSceneGraphNode"/> class.
    /// </summary>
    /// <param name="geometries">The visualisation geometries.</param>
    /// <param name="collisionGeometries">The collision shapes.</param>
    /// <param name="collisionGroup"> The collision group. </param>
    /// <param name="isCollisionRelevant"> The indicator, whether collision check is enabled. Default: false </param>
    public TcCellSceneGraphNode(List<TiSceneGraphGeometry> geometries, List<TiSceneGraphGeometry> collisionGeometries, int collisionGroup, bool isCollisionRelevant = false)
      : base(geometries, collisionGeometries)
    {
      // CollisionGroup must be assigned first because the next two lines read it.
      this.CollisionGroup = collisionGroup;
      // E.g. isCollisionRelevant true with group NoCollisions still gives false.
      this.IsCollisionRelevant = isCollisionRelevant && !(this.CollisionGroup == TcCollisionGroups.NoCollisions);
      this.CanChangeCollisionRelevance = !(this.CollisionGroup == TcCollisionGroups.NoCollisions);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TcCellSceneGraphNode"/>  class without any geometries.
    /// </summary>
    /// <param name="collisionGroup"> The collision group. </param>
    /// <param name="isCollisionRelevant"> The indicator, whether collision check is enabled. Default: false </param>
    public TcCellSceneGraphNode(int collisionGroup, bool isCollisionRelevant = false)
      : this(new List<TiSceneGraphGeometry>(), new List<TiSceneGraphGeometry>(), collisionGroup, isCollisionRelevant)
    {
    }

    /// <summary>
    /// Event that is raised when
    /// <see cref="P:Valdano.DradaRio.Cell.TechnologyBase.TcCellSceneGraphNode.IsCollisionRelevant" />  has changed.
    /// </summary>
    public event EventHandler<TcGenericEventArgs<bool>> IsCollisionRelevantChanged;

    /// <summary>
    /// Gets or sets a value indicating whether [enable collision check].
    /// Rasie <see cref="P:Valdano.DradaRio.Cell.TechnologyBase.TcCellSceneGraphNode.IsCollisionRelevantChanged" /> when value has changed.
    /// </summary>
    public bool IsCollisionRelevant
    {
      get
      {
        return mIsCollisionRelevant;
      }

      set
      {
        // No equality check: assigning the current value again still raises
        // IsCollisionRelevantChanged.
        mIsCollisionRelevant = value;

        RaiseIsCollisionRelevantChanged(value);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether visibility of this node.
    /// </summary>
    public bool IsVisible
    {
      get
      {
        return mIsVisible;
      }

      set
      {
        // Equal values return early, so repeated assignments raise no event.
        if (value != mIsVisible)
        {
          mIsVisible = value;
          RaiseIsVisibleChanged(mIsVisible);
        }
      }
    }

    /// <summary>
    /// Event that is fired when
    /// <see cref="P:Valdano.DradaRio.Cell.TechnologyBase.TcCellSceneGraphNode.IsVisible" />  has changed.
    /// </summary>
    public event EventHandler<TcGenericEventArgs<bool>> IsVisibleChanged;

    /// <summary>
    /// Event that is fired when
    /// <see cref="P:Valdano.DradaRio.Cell.TechnologyBase.TcCellSceneGraphNode.CanChangeCollisionRelevance" />  has changed.
    /// </summary>
    public event EventHandler<TcGenericEventArgs<bool>> CanChangeCollisionRelevanceChanged;

    /// <summary>
    /// Flag, if changing the collision relevance is allowed
    /// </summary>
    public bool CanChangeCollisionRelevance
    {
      get
      {
        return mCanChangeCollisionRelevance;
      }

      set
      {
        if (value != mCanChangeCollisionRelevance)
        {
          mCanChangeCollisionRelevance = value;
          RaiseCanChangeCollisionRelevanceChanged(mCanChangeCollisionRelevance);
        }
      }
    }

    /// <summary>
    /// The collision group ID of the colliding object
    /// </summary>
    public int CollisionGroup { get; }

    private void RaiseCanChangeCollisionRelevanceChanged(bool canChangeCollisionRelevance)
    {
      // The event args carry the new value, so handlers need not read the property back.
      CanChangeCollisionRelevanceChanged?.Invoke(this, new TcGenericEventArgs<bool>(canChangeCollisionRelevance));
    }

    private void RaiseIsVisibleChanged(bool isVisible)
    {
      IsVisibleChanged?.Invoke(this, new TcGenericEventArgs<bool>(isVisible));
    }

    /// <summary>
    /// Raises the <see cref="P:Valdano.DradaRio.Cell.TechnologyBase.TcCellSceneGraphNode.IsCollisionRelevantChanged" />
    ///  event.
    /// </summary>
    /// <param name="value">The new value.</param>
    private void RaiseIsCollisionRelevantChanged(bool value)
    {
      IsCollisionRelevantChanged?.Invoke(this, new TcGenericEventArgs<bool>(value));
    }
  }
}
