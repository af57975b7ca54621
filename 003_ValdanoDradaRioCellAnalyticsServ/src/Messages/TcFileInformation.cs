/*
 * Describes a file by extension and size in megabytes. Instances are created only through FromPath
 * or Unknown.
 */
using System.IO;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcFileInformation
    {
        private const string UNKNOWN = "unknown";

        private TcFileInformation(string extension, double? sizeInMegabytes)
        {
            Extension = extension;
            SizeInMegabytes = sizeInMegabytes;
        }

        public static TcFileInformation FromPath(string path)
        {
            // Trim drops the leading dot, e.g. "part.nc" gives "nc"; a name without an extension
            // gives an empty string.
            var ext = Path.GetExtension(path).Trim('.');
            var fileInfo = new FileInfo(path);
            if (!fileInfo.Exists)
            {
                // A file that does not exist has no size, so SizeInMegabytes stays null and the
                // writer leaves it out of the JSON.
                return new TcFileInformation(!string.IsNullOrEmpty(ext) ? ext : UNKNOWN, null);
            }

            // Bytes divided by 1024 twice, without rounding, e.g. 3,145,728 bytes give 3.0.
            var size = fileInfo.Length / 1024.0 / 1024.0;
            return new TcFileInformation(ext, size);
        }

        public static TcFileInformation Unknown()
        {
            return new TcFileInformation(UNKNOWN, null);
        }

        public double? SizeInMegabytes { get; }

        public string Extension { get; }
    }
}
