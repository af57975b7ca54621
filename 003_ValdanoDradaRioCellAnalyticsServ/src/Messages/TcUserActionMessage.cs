/*
 * Message for user actions, typed USER_ACTION. The constructor packs action id, type, elapsed time
 * and an optional exception into a TcActionInformation. Subclasses such as TcSetVisibilityMessage
 * keep this Type because they do not override it.
 */
using System;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcUserActionMessage : TcAnalyticsMessage
    {
        public TcUserActionMessage(
      string actionId,
      string actionType,
      TimeSpan elapsed,
      Exception exception = null)
        {
            Action = new TcActionInformation(actionId, actionType, elapsed, exception);
        }

        public TcActionInformation Action { get; }

        public override string Type => TcAnalyticsConstants.MessageTypes.USER_ACTION;
    }
}
