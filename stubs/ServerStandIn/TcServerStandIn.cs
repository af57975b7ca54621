// Stand-in for the project's servers, bound to 127.0.0.1 on the port its command line names:
// the analytics server accepts POST /api/message/ and appends each body as one line to a file.
// Usage: mono ServerStandIn.exe <port> <analytics-file>
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace ServerStandIn
{
    /// <summary>An HTTP server on the loopback address that answers as the project's servers do.</summary>
    public class TcServerStandIn : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        private readonly string mAnalyticsFile;
        private readonly object mFileLock = new object();

        /// <summary>Starts listening on 127.0.0.1 at the port.</summary>
        public TcServerStandIn(int port, string analyticsFile)
        {
            mAnalyticsFile = analyticsFile;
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

            response.StatusCode = 404;
        }

        /// <summary>Runs the stand-in until the process is stopped.</summary>
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: ServerStandIn.exe <port> <analytics-file>");
                Environment.Exit(2);
            }

            using (new TcServerStandIn(int.Parse(args[0]), args[1]))
            {
                Console.WriteLine($"Listening on http://127.0.0.1:{args[0]}/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
