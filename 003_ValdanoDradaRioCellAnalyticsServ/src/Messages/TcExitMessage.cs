/*
 * Message for application exit, carrying the reason and the seconds since startup in a nested,
 * immutable information object. Its type is EXIT. WriteExit supplies the seconds; code that
 * constructs this message directly must pass a whole-second count itself.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcExitMessage : TcAnalyticsMessage
    {
        public TcExitMessage(int secondsSinceStartup, string reason)
        {
            ExitInformation = new TcExitInformation(secondsSinceStartup, reason);
        }

        public TcExitInformation ExitInformation { get; }
        public override string Type => TcAnalyticsConstants.MessageTypes.EXIT;

        /// <summary>
        /// See WriteExit: the seconds value is the wall-clock time since the process started.
        /// </summary>
        public class TcExitInformation
        {
            public TcExitInformation(int secondsSinceStartup, string reason)
            {
                SecondsSinceStartup = secondsSinceStartup;
                Reason = reason;
            }

            public string Reason { get; }
            public int SecondsSinceStartup { get; }
        }
    }
}
