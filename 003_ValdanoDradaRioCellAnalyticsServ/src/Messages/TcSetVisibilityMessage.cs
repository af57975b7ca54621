/*
 * User-action message that adds visibility details. The constructor passes action id, type,
 * elapsed time and the optional exception to the TcUserActionMessage base. It packs node type,
 * name and visibility into one TcSetVisibilityInformation, which cannot be replaced afterwards.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcSetVisibilityMessage : TcUserActionMessage
    {
        public TcSetVisibilityMessage(string nodeType,
            string nodeName,
            bool visibility,
            string actionId,
            string actionType,
            TimeSpan elapsed,
            Exception exception = null) : 

            base(actionId, actionType, elapsed, exception)
        {
            VisibilityInformation = new TcSetVisibilityInformation(nodeType, nodeName, visibility);
        }

        public TcSetVisibilityInformation VisibilityInformation { get; }
    }
}
