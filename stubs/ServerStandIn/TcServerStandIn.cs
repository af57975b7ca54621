// Stand-in for the project's servers, bound to 127.0.0.1 on the port its command line names:
// - the analytics server accepts POST /api/message/ and appends each body as one line to a file;
// - the update server answers GET with the files of a folder, laid out as the update repository:
//   Firstinstallation/ is readable by anyone, packages/ by every known user, and each other folder
//   only by the users whose repository it is. Users come from users.txt in the served folder, one
//   "name:password:repository" a line. Without credentials a protected file gets 401 with a Basic
//   challenge, another user's repository 403. Every file is sent with Content-Length and its SHA-256
//   as lowercase hex in X-Checksum-Sha256.
// Usage: mono ServerStandIn.exe <port> <analytics-file> [<update-folder>]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ServerStandIn
{
    /// <summary>An HTTP server on the loopback address that answers as the project's servers do.</summary>
    public class TcServerStandIn : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        private readonly string mAnalyticsFile;
        private readonly string mUpdateFolder;
        private readonly object mFileLock = new object();

        /// <summary>Starts listening on 127.0.0.1 at the port; without an update folder no files are served.</summary>
        public TcServerStandIn(int port, string analyticsFile, string updateFolder = null)
        {
            mAnalyticsFile = analyticsFile;
            mUpdateFolder = updateFolder == null ? null : Path.GetFullPath(updateFolder);
            mListener.Prefixes.Add($"http://127.0.0.1:{port}/");
            mListener.Start();
            Task.Run(ServeAsync);
        }

        /// <summary>Stops listening.</summary>
        public void Dispose()
        {
            mListener.Close();
        }

        private async Task ServeAsync()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await mListener.GetContextAsync();
                }
                catch (Exception) when (!mListener.IsListening)
                {
                    return;
                }

                try
                {
                    Answer(context.Request, context.Response);
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine(exception);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/api/message/")
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
                {
                    body = reader.ReadToEnd().Replace("\r", " ").Replace("\n", " ");
                }

                lock (mFileLock)
                {
                    File.AppendAllText(mAnalyticsFile, body + Environment.NewLine);
                }

                response.StatusCode = 200;
                return;
            }

            if (request.HttpMethod == "GET" && mUpdateFolder != null)
            {
                ServeUpdateFile(request, response);
                return;
            }

            response.StatusCode = 404;
        }

        private void ServeUpdateFile(HttpListenerRequest request, HttpListenerResponse response)
        {
            var relativePath = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
            if (relativePath.Length == 0)
            {
                response.StatusCode = 200;
                return;
            }

            var topFolder = relativePath.Split('/')[0];
            var users = File.Exists(UsersFile)
                ? File.ReadAllLines(UsersFile).Select(l => l.Split(':')).Where(f => f.Length == 3).ToList()
                : new System.Collections.Generic.List<string[]>();
            if (topFolder != "Firstinstallation" && (topFolder == "packages" || users.Any(u => u[2] == topFolder)))
            {
                var user = users.FirstOrDefault(u => $"{u[0]}:{u[1]}" == BasicCredentials(request));
                if (user == null)
                {
                    response.StatusCode = 401;
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"updates\"");
                    return;
                }

                if (topFolder != "packages" && user[2] != topFolder)
                {
                    response.StatusCode = 403;
                    return;
                }
            }

            var path = Path.GetFullPath(Path.Combine(mUpdateFolder, relativePath));
            if (!path.StartsWith(mUpdateFolder + Path.DirectorySeparatorChar, StringComparison.Ordinal) || path == UsersFile || !File.Exists(path))
            {
                response.StatusCode = 404;
                return;
            }

            var content = File.ReadAllBytes(path);
            using (var sha256 = SHA256.Create())
            {
                response.AddHeader("X-Checksum-Sha256", string.Concat(sha256.ComputeHash(content).Select(b => b.ToString("x2"))));
            }

            response.StatusCode = 200;
            response.ContentLength64 = content.Length;
            response.OutputStream.Write(content, 0, content.Length);
        }

        private string UsersFile => Path.Combine(mUpdateFolder, "users.txt");

        private static string BasicCredentials(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"];
            return header != null && header.StartsWith("Basic ", StringComparison.Ordinal)
                ? Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6)))
                : null;
        }

        /// <summary>Runs the stand-in until the process is stopped.</summary>
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: ServerStandIn.exe <port> <analytics-file> [<update-folder>]");
                Environment.Exit(2);
            }

            using (new TcServerStandIn(int.Parse(args[0]), args[1], args.Length > 2 ? args[2] : null))
            {
                Console.WriteLine($"Listening on http://127.0.0.1:{args[0]}/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
