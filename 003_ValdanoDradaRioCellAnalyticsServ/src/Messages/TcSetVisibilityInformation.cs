/*
 * Immutable holder of a node type, a node name and a visibility flag. The constructor sets all
 * three once, with no null checks, and read-only properties expose them.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcSetVisibilityInformation
    {
        public TcSetVisibilityInformation(string nodeType,
            string nodeName,
            bool visibility)

        {
            NodeType = nodeType;
            NodeName = nodeName;
            Visibility = visibility;
        }

        public string NodeType { get; }

        public string NodeName { get; }

        public bool Visibility { get; }
    }
}
