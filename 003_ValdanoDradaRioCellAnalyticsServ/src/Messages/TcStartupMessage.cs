/*
 * Startup message of type STARTUP. Its constructor builds a TcSystemInformation, so creating the
 * message runs all the system queries synchronously.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcStartupMessage : TcAnalyticsMessage
    {
        public TcStartupMessage(string applicationCulture)
        {
            SystemInformation = new TcSystemInformation(applicationCulture);
        }

        public override string Type => TcAnalyticsConstants.MessageTypes.STARTUP;

        public TcSystemInformation SystemInformation { get; }
    }
}
