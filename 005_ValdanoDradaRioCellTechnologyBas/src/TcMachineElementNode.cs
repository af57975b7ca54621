/*
 * A scene graph node for a machine element that tracks whether it is used and whether it may be
 * used, raising IsUsedChanged on changes of use. Setting CanBeUsed to false forces IsUsed to false
 * and raises the event exactly once.
 */
using System;
using System.Collections.Generic;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public class TcMachineElementNode : TcCellSceneGraphNode, TiExcludability
    {
        private bool mIsUsed;

        public TcMachineElementNode(List<TiSceneGraphGeometry> geometries, List<TiSceneGraphGeometry> collisionGeometries, int collisionGroup, bool isCollisionRelevant = false)
            : base(geometries, collisionGeometries, collisionGroup, isCollisionRelevant)
        {
            // Nodes start out usable, while IsUsed starts false.
            CanBeUsed = true;
        }

        /// <summary>
        /// Defines whether the object is used in the cell design definition.
        /// </summary>
        public bool IsUsed
        {
            get => mIsUsed;
            set
            {
                // Assigning the current value raises no event.
                if (mIsUsed == value) return;
                mIsUsed = value;
                IsUsedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Represents an event which is raised when the IsUsed flag changed.
        /// </summary>
        public event EventHandler IsUsedChanged;

        private bool mCanBeUsed;

        public bool CanBeUsed
        {
            get => mCanBeUsed;
            set
            {
                mCanBeUsed = value;
                if (value) return;
                // When already unused, the IsUsed setter below returns early, so the event is
                // raised here instead, even though nothing changed.
                if (!IsUsed)
                {
                    IsUsedChanged?.Invoke(this, EventArgs.Empty);
                }
                IsUsed = false;
            }
        }
    }
}
