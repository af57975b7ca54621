/*
 * User-action message for opening a file, always with the id OpenFile and no exception.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcOpenFileMessage : TcUserActionMessage
    {
        public const string ID = "OpenFile";

        public TcOpenFileMessage(string path, string actionType, TimeSpan elapsed) 
            : base (ID, actionType, elapsed)
        {
            // A null or empty path gives the unknown information; exceptions from FromPath are not
            // caught here.
            FileInformation = string.IsNullOrEmpty(path)
                ? TcFileInformation.Unknown()
                : TcFileInformation.FromPath(path);
        }

        public TcFileInformation FileInformation { get; }
    }
}
