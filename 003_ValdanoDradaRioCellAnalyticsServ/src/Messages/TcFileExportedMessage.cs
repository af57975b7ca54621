/*
 * User-action message for an exported file, adding the file's extension and size.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcFileExportedMessage : TcUserActionMessage
    {
        public TcFileExportedMessage(string path, string id, string actionType, TimeSpan elapsed, Exception exception = null) 
            : base(id, actionType, elapsed, exception)
        {
            // Any exception from FromPath, e.g. for a null path, is swallowed and replaced by the
            // unknown file information.
            try
            {
                FileInformation = TcFileInformation.FromPath(path);
            }
            catch
            {
                FileInformation = TcFileInformation.Unknown();
            }
        }

        public TcFileInformation FileInformation { get; }
    }
}
