using System;
using System.Diagnostics;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication
{
    public static class TcAnalyticsWriterExtensions
    {
        /// <summary>
        /// The value sent as seconds since startup is the wall-clock time since the process
        /// started, truncated to whole seconds. For example, 12.9 s becomes 12.
        /// </summary>
        public static void WriteExit(this TiAnalyticsWriter writer, string reason)
        {
            writer.WriteMessage(new TcExitMessage((int)(DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds, reason));
        }
    }
}
