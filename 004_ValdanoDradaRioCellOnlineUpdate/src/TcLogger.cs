/*
 * Writes timestamped info and error lines to a single Installer.log under the user's local
 * application data folder. The folder is created once, when the type is first used. Every call
 * opens, writes and closes the file, so nothing is buffered between calls.
 */
using System;
using System.IO;
using System.Threading;

namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    internal static class TcLogger
    {
        private static readonly string sLoggingPath;

        static TcLogger()
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                       "/VALDANO/DradaRio/Cell/Logs/";

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            sLoggingPath = Path.Combine(path, "Installer.log");
        }

        public static void WriteError(string message, Exception e = null)
        {
            var output = BuildLogMessage("ERROR",message, e);

            // The first write creates the file, and every later write appends one line to it.
            if (!File.Exists(sLoggingPath))
            {
                File.WriteAllText(sLoggingPath, output);
            }
            else
            {
                File.AppendAllText(sLoggingPath, output);
            }
        }

        public static void WriteInfo(string message)
        {
            var output = BuildLogMessage("INFO", message);

            if (!File.Exists(sLoggingPath))
            {
                File.WriteAllText(sLoggingPath, output);
            }
            else
            {
                File.AppendAllText(sLoggingPath, output);
            }
        }

        private static string BuildLogMessage(string level, string message, Exception e = null)
        {
            if (e == null)
            {
                // Each line has the form timestamp|LEVEL|message, with the timestamp in the
                // round-trip "o" format and a CRLF at the end.
                return $"{DateTime.Now.ToString("o", Thread.CurrentThread.CurrentUICulture)}|{level}|{message}\r\n";
            }
            // When an exception is given, its full ToString text, including the stack trace,
            // follows after " | ".
            return $"{DateTime.Now.ToString("o", Thread.CurrentThread.CurrentUICulture)}|{level}|{message} | {e}\r\n";
        }
    }
}
