/*
 * User-action message recording that a node's collision relevance was set: node type, node name
 * and the new flag. The constructor packs them into an immutable
 * TcSetCollisionRelevanceInformation, serialized under CollisionInformation. The action id, type,
 * elapsed time and optional exception go to the base class.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcSetCollisionRelevanceInformation
    {
        public TcSetCollisionRelevanceInformation(string nodeType, string nodeName, bool collisionRelevance)
        {
            NodeType = nodeType;
            NodeName = nodeName;
            CollisionRelevance = collisionRelevance;
        }

        public string NodeType { get; }

        public string NodeName { get; }

        public bool CollisionRelevance { get; }
    }

    public class TcSetCollisionRelevanceMessage : TcUserActionMessage
    {
        public TcSetCollisionRelevanceMessage(string nodeType, string nodeName, bool collisionRelevance, string actionId, string actionType, TimeSpan elapsed, Exception exception = null) : base(actionId, actionType, elapsed, exception)
        {
            CollisionInformation = new TcSetCollisionRelevanceInformation(nodeType,nodeName,collisionRelevance);
        }

        public TcSetCollisionRelevanceInformation CollisionInformation { get;  }
    }
}
