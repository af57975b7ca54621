/*
 * Creates an empty temporary file under the system temp folder and removes it again on Dispose.
 * Create parses the name and picks a unique path, nesting the file in a GUID-named folder when the
 * name is taken. It then creates that folder and the file and returns an instance, which only
 * Create can make because the constructor is private. Dispose deletes the file, then deletes the
 * folder holding it if that folder is not the temp root and has no files left.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public class TcTempFile : IDisposable
    {
        private TcTempFile()
        {
        }

        public void Dispose()
        {
            File.Delete(Path);
            string directoryPath = System.IO.Path.GetDirectoryName(Path);
            if (directoryPath == null)
            {
                return;
            }
            // Check to ensure we do not delete the temp path when it is empty, nor search all of it
            if (directoryPath == System.IO.Path.GetDirectoryName(GetTempFileRootDirectory()))
            {
                return;
            }
            // Check if the temp file's parent directory is empty
            bool isDirectoryEmpty = !Directory.EnumerateFiles(directoryPath, "*.*", SearchOption.AllDirectories).Any();
            if (isDirectoryEmpty)
            {
                Directory.Delete(directoryPath);
            }
        }

        public string Path { get; private set; }

        public static TcTempFile Create(string filenameOrExtension)
        {
            if (string.IsNullOrEmpty(filenameOrExtension))
            {
                throw new ArgumentException($@"Parameter may not be null or empty", nameof(filenameOrExtension));
            }

            var (filename, extension) = ParseFilenameAndExtension(filenameOrExtension);
            // Without a filename part a GUID name is used, e.g. "txt" gives <guid>.txt.
            filename = filename ?? TcStringId.Create();

            string path = System.IO.Path.Combine(GetTempFileRootDirectory(), filename + "." + extension);
            path = EnsureUniquePath(path);
            EnsureDirectoryExists(path);
            // Disposing the stream releases the handle, leaving an empty file on disk.
            File.Create(path).Dispose();
            return new TcTempFile {Path = path};
        }

        private static string GetTempFileRootDirectory() 
        {
            return System.IO.Path.GetTempPath();
        }

        private static string EnsureUniquePath(string path)
        {
            string newPath = path;
            while (File.Exists(newPath))
            {
                // For example, an existing Temp\report.txt leads to Temp\<guid>\report.txt, and
                // the loop repeats if that path also exists.
                newPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(newPath) ?? string.Empty, TcStringId.Create(), System.IO.Path.GetFileName(newPath));
            }
            return newPath;
        }

        private static void EnsureDirectoryExists(string path)
        {
            string directoryPath = System.IO.Path.GetDirectoryName(path);
            if (directoryPath != null)
            {
                Directory.CreateDirectory(directoryPath);
            }
        }

        private static (string, string) ParseFilenameAndExtension(string text)
        {
            // The filename match is greedy, so "archive.tar.gz" gives archive.tar and gz; an
            // extension with non-word characters, such as "a.b-c", fails to match and throws.
            var regex = new Regex(@"^((?<filename>.*)\.)?(?<extension>\w*)$");
            Match match = regex.Match(text);
            if (!match.Success)
            {
                throw new ArgumentException($"{text} has an invalid format");
            }
            return (match.Groups["filename"].Success ? match.Groups["filename"].Value : null, match.Groups["extension"].Value);
        }
    }
}
