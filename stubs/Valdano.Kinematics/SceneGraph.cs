// Stand-in for Valdano.Kinematics: the kinematic scene graph node, its notifications and its joints as
// TechnologyBase uses them, written from its callers. Not the original library. Joints hold their
// positions and limits; they do not move the node's pose.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DigitalRune.Geometry;
using Valdano.Kinematics.SceneGraph.Kinematics.Joints;
using Valdano.Kinematics.SceneGraph.Notification;

namespace Valdano.Kinematics.SceneGraph
{
    /// <summary>A node of the scene graph: a pose relative to its parent, child nodes and joints.</summary>
    public class TcKinematicSceneGraphNode
    {
        /// <summary>Creates a node at its parent's origin.</summary>
        public TcKinematicSceneGraphNode()
        {
            Children = new TcChildCollection(this);
        }

        /// <summary>Raised when the content of the node changes.</summary>
        public event EventHandler<TcContentChangedEventArgs> ContentChanged;

        /// <summary>The name of the node.</summary>
        public string Name { get; set; }

        /// <summary>The parent, or null for a root.</summary>
        public TcKinematicSceneGraphNode Parent { get; private set; }

        /// <summary>The child nodes; adding a node makes this one its parent.</summary>
        public Collection<TcKinematicSceneGraphNode> Children { get; }

        /// <summary>All nodes below this one, depth first.</summary>
        public IEnumerable<TcKinematicSceneGraphNode> Descendants =>
            Children.SelectMany(c => new[] { c }.Concat(c.Descendants));

        /// <summary>The pose relative to the parent.</summary>
        public PoseD PoseLocal { get; set; } = PoseD.Identity;

        /// <summary>The pose in the world: the parent's world pose followed by the local one.</summary>
        public PoseD PoseWorld => Parent == null ? PoseLocal : Parent.PoseWorld * PoseLocal;

        /// <summary>The joints of the node.</summary>
        public List<TiJoint<TiSocket, TiPlug>> Joints { get; } = new List<TiJoint<TiSocket, TiPlug>>();

        /// <summary>Raises ContentChanged.</summary>
        protected void RaiseContentChanged(TcContentChangedEventArgs args)
        {
            ContentChanged?.Invoke(this, args);
        }

        private class TcChildCollection : Collection<TcKinematicSceneGraphNode>
        {
            private readonly TcKinematicSceneGraphNode mOwner;

            public TcChildCollection(TcKinematicSceneGraphNode owner)
            {
                mOwner = owner;
            }

            protected override void InsertItem(int index, TcKinematicSceneGraphNode item)
            {
                item.Parent = mOwner;
                base.InsertItem(index, item);
            }

            protected override void RemoveItem(int index)
            {
                this[index].Parent = null;
                base.RemoveItem(index);
            }
        }
    }
}

namespace Valdano.Kinematics.SceneGraph.Notification
{
    /// <summary>Handles a change of a node's geometry.</summary>
    public delegate void GeometryChangedEventHandler(object sender, TcGeometryChangedEventArgs e);

    /// <summary>Tells that a node's geometry changed.</summary>
    public class TcGeometryChangedEventArgs : EventArgs
    {
    }

    /// <summary>Tells that a node's content changed.</summary>
    public class TcContentChangedEventArgs : EventArgs
    {
    }
}

namespace Valdano.Kinematics.SceneGraph.Kinematics.Joints
{
    /// <summary>The fixed side of a joint, which holds its limits.</summary>
    public interface TiSocket
    {
    }

    /// <summary>The moving side of a joint.</summary>
    public interface TiPlug
    {
    }

    /// <summary>A joint between a socket and a plug.</summary>
    public interface TiJoint<out TSocket, out TPlug> where TSocket : TiSocket where TPlug : TiPlug
    {
        /// <summary>The socket with the joint's limits.</summary>
        TSocket Socket { get; }
    }

    /// <summary>The limits of a linear joint.</summary>
    public class TcLinearSocket : TiSocket
    {
        /// <summary>Lowest position.</summary>
        public double Minimum { get; set; }

        /// <summary>Highest position.</summary>
        public double Maximum { get; set; }
    }

    /// <summary>The limits of a rotation joint.</summary>
    public class TcRotationSocket : TiSocket
    {
        /// <summary>Lowest angle.</summary>
        public double MinimumAngleValue { get; set; }

        /// <summary>Highest angle.</summary>
        public double MaximumAngleValue { get; set; }
    }

    /// <summary>A joint that moves along an axis.</summary>
    public class TcLinearJoint : TiJoint<TcLinearSocket, TiPlug>
    {
        /// <inheritdoc />
        public TcLinearSocket Socket { get; } = new TcLinearSocket();

        /// <summary>The position along the axis.</summary>
        public double CurrentPosition { get; set; }
    }

    /// <summary>A joint that turns about an axis.</summary>
    public class TcRotationJoint : TiJoint<TcRotationSocket, TiPlug>
    {
        /// <inheritdoc />
        public TcRotationSocket Socket { get; } = new TcRotationSocket();

        /// <summary>The angle about the axis.</summary>
        public double CurrentAngle { get; set; }
    }
}
