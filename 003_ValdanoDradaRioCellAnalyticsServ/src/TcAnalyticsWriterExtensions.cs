using System.Diagnostics;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication
{
    public static class TcAnalyticsWriterExtensions
    {
        /// <summary>
        /// The value sent as seconds since startup is the CPU time the process has used, truncated
        /// to whole seconds, not wall-clock time. For example, 12.9 s of CPU becomes 12.
        /// </summary>
        public static void WriteExit(this TiAnalyticsWriter writer, string reason)
        {
            writer.WriteMessage(new TcExitMessage((int)Process.GetCurrentProcess().TotalProcessorTime.TotalSeconds, reason));
        }
    }
}
