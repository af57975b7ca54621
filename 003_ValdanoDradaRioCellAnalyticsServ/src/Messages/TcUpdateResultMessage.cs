/*
 * Analytics message of type UPDATE that wraps the four update strings in a TcUpdateInformation
 * built in the constructor. The base TcAnalyticsMessage uses its parameterless constructor, and
 * the information cannot be replaced after construction.
 */
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcUpdateResultMessage : TcAnalyticsMessage
    {
        public TcUpdateResultMessage(string installedVersion,
            string availableVersion,
            string updateResult,
            string updateSource)
        {
            UpdateInformation = new TcUpdateInformation(installedVersion, 
                availableVersion, 
                updateResult, 
                updateSource);
        }

        public TcUpdateInformation UpdateInformation { get; }

        public override string Type => TcAnalyticsConstants.MessageTypes.UPDATE;
    }
}
