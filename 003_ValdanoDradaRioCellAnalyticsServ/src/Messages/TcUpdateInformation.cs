/*
 * Immutable record of one update attempt: the installed and available versions, the result and the
 * source. All four are strings, stored as given without parsing or checks.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcUpdateInformation
    {
        public TcUpdateInformation(string installedVersion,
            string availableVersion,
            string updateResult,
            string updateSource)
        {
            InstalledVersion = installedVersion;
            AvailableVersion = availableVersion;
            UpdateResult = updateResult;
            UpdateSource = updateSource;
        }

        public string InstalledVersion { get; }

        public string AvailableVersion { get; }

        public string UpdateResult { get; }

        public string UpdateSource { get; }
    }
}
