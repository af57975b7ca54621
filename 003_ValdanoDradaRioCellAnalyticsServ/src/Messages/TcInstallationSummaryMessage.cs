/*
 * Reports an installation's outcome: culture, overall status, start and end time, installed
 * packages and duration, all as preformatted strings. The message reports INSTALLATION_SUMMARY as
 * its type.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcInstallationSummaryMessage : TcAnalyticsMessage
    {
        public TcInstallationSummaryMessage(string systemCurrentCulture, string overallStatus, string startTime, string endTime, string installedPackages, string duration)
        {
            InstallationInformation = new TcInstallationInformation(systemCurrentCulture, overallStatus, startTime, endTime, installedPackages, duration);
        }

        public override string Type => TcAnalyticsConstants.MessageTypes.INSTALLATION_SUMMARY;

        public TcInstallationInformation InstallationInformation { get; }
    }

    public class TcInstallationInformation
    {
        /// <summary>
        /// Nothing is parsed or validated; the strings are sent exactly as passed. The setters are
        /// public, so values can still be changed after construction and before the message is
        /// written.
        /// </summary>
        public TcInstallationInformation(string systemCurrentCulture, string overallStatus, string startTime, string endTime, string installedPackages, string duration)
        {
            SystemCurrentCulture = systemCurrentCulture;
            OverallStatus = overallStatus;
            StartTime = startTime;
            EndTime = endTime;
            InstalledPackages = installedPackages;
            Duration = duration;
        }

        public string SystemCurrentCulture { get; set; }

        public string OverallStatus { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public string InstalledPackages { get; set; }

        public string Duration { get; set; }
    }
}
