/*
 * Reads and moves single axes of a kinematic scene graph by axis name. Each public method looks up
 * the descendant node whose Name equals the axis name and takes its first joint. It then branches
 * on the joint type: a linear joint is driven through CurrentPosition, and any other joint is
 * handled as a rotation joint through CurrentAngle. The private overload pairs do the actual write
 * for each joint type, either setting an absolute value, adding an offset, or copying the socket's
 * limit.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
    using System.Linq;

    using Kinematics.SceneGraph;

    using Kinematics.SceneGraph.Kinematics.Joints;

    public static class TcKinematicSceneGraphNodeExtensions
    {
        #region get axis position

        public static double GetAxisPositionAbs(this TcKinematicSceneGraphNode kinTree, string strAxis)
        {
            TiJoint<TiSocket, TiPlug> joint = kinTree.GetJoint(strAxis);

            if (joint is TcLinearJoint linearJoint)
            {
                return linearJoint.CurrentPosition;
            }

            // Any joint that is not linear is cast to a rotation joint, and another joint type
            // makes this cast throw InvalidCastException.
            var rotationJoint = (TcRotationJoint)joint;
            return rotationJoint.CurrentAngle;
        }

        #endregion get axis position

        #region set axis position

        /// <summary>
        /// Returns true whenever it returns; an unknown axis name throws from the lookup instead of
        /// returning false.
        /// </summary>
        public static bool SetAxisPositionAbs(this TcKinematicSceneGraphNode kinTree, double position, string strAxis)
        {
            TiJoint<TiSocket, TiPlug> joint = kinTree.GetJoint(strAxis);

            if (joint is TcLinearJoint linearJoint)
            {
                SetPositionAbs(linearJoint, position);
            }
            else
            {
                var rotationJoint = joint as TcRotationJoint;
                SetPositionAbs(rotationJoint, position);
            }

            return true;
        }

        /// <summary>
        /// Adds the offset to the current value, e.g. a linear axis at 10 moved by -2.5 ends at
        /// 7.5.
        /// </summary>
        public static bool SetAxisPositionRel(this TcKinematicSceneGraphNode kinTree, double position, string strAxis)
        {
            TiJoint<TiSocket, TiPlug> joint = kinTree.GetJoint(strAxis);

            if (joint is TcLinearJoint linearJoint)
            {
                SetPositionRel(linearJoint, position);
            }
            else
            {
                var rotationJoint = joint as TcRotationJoint;
                SetPositionRel(rotationJoint, position);
            }

            return true;
        }

        /// <summary>
        /// Moves the axis to the upper limit held by its joint's socket: Maximum for a linear
        /// joint, MaximumAngleValue for a rotation joint.
        /// </summary>
        public static bool SetAxisPositionToMax(this TcKinematicSceneGraphNode kinTree, string strAxis)
        {
            TiJoint<TiSocket, TiPlug> joint = kinTree.GetJoint(strAxis);

            if (joint is TcLinearJoint linearJoint)
            {
                SetPositionToMax(linearJoint);
            }
            else
            {
                var rotationJoint = joint as TcRotationJoint;
                SetPositionToMax(rotationJoint);
            }

            return true;
        }

        public static bool SetAxisPositionToMin(this TcKinematicSceneGraphNode kinTree, string strAxis)
        {
            // Looks the joint up here rather than through GetJoint and uses First, so a node with
            // no joints throws InvalidOperationException instead of yielding null.
            TiJoint<TiSocket, TiPlug> joint = kinTree.Descendants.First(des => des.Name == strAxis).Joints.First();

            if (joint is TcLinearJoint linearJoint)
            {
                SetPositionToMin(linearJoint);
            }
            else
            {
                var rotationJoint = joint as TcRotationJoint;
                SetPositionToMin(rotationJoint);
            }

            return true;
        }

        private static void SetPositionAbs(TcLinearJoint joint, double position)
        {
            joint.CurrentPosition = position;
        }

        private static void SetPositionAbs(TcRotationJoint joint, double position)
        {
            joint.CurrentAngle = position;
        }

        private static void SetPositionRel(TcLinearJoint joint, double position)
        {
            joint.CurrentPosition += position;
        }

        private static void SetPositionRel(TcRotationJoint joint, double position)
        {
            joint.CurrentAngle += position;
        }

        private static void SetPositionToMax(TcLinearJoint joint)
        {
            joint.CurrentPosition = joint.Socket.Maximum;
        }

        private static void SetPositionToMax(TcRotationJoint joint)
        {
            joint.CurrentAngle = joint.Socket.MaximumAngleValue;
        }

        private static void SetPositionToMin(TcLinearJoint joint)
        {
            joint.CurrentPosition = joint.Socket.Minimum;
        }

        private static void SetPositionToMin(TcRotationJoint joint)
        {
            joint.CurrentAngle = joint.Socket.MinimumAngleValue;
        }

        #endregion set axis position

        #region get joint

        private static TiJoint<TiSocket, TiPlug> GetJoint(this TcKinematicSceneGraphNode kinTree, string strAxis)
        {
            // First throws InvalidOperationException when no descendant has the given name, and
            // FirstOrDefault returns null when that node has no joints. If several descendants
            // share the name, only the first one is used.
            return kinTree.Descendants.First(des => des.Name == strAxis).Joints.FirstOrDefault();
        }

        #endregion get joint
    }
}
