/*
 * Sends analytics messages as JSON over HTTP. The static Current writer starts as a TcNullWriter
 * and is what other code writes to. A TcAnalyticsWriter attaches the shared context, marks
 * nesting, wraps each message in the envelope and posts it to /api/message/ on the configured
 * server. Nested scopes raise a counter that WriteMessage reads.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reactive.Disposables;
using System.Text;
using System.Threading;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication
{
    public class TcAnalyticsWriter : TiAnalyticsWriter
    {
        public static TiAnalyticsWriter Current { get; set; }

        /// <summary>
        /// A single context object shared by all messages. Callers update its fields, and each
        /// write serializes the values current at that moment.
        /// </summary>
        public static TcMessageContext ContextInformation { get; }

        /// <summary>
        /// One client for every message, so that its connections are reused instead of a new
        /// client, never disposed, being opened per message.
        /// </summary>
        private static readonly HttpClient sClient = new HttpClient()
        {
            DefaultRequestHeaders = { Authorization = new AuthenticationHeaderValue("Basic", "<BASIC_AUTH_CREDENTIALS>") }
        };
        private int mNestCount;
        private readonly string mAnalyticsServer;
        private readonly string mApplicationName;
        private readonly string mApplicationInstance;
        private readonly string mApplicationVersion;

        static TcAnalyticsWriter()
        {
            Current = new TcNullWriter();
            ContextInformation = new TcMessageContext();
        }

        public TcAnalyticsWriter(string analyticsServer, string applicationName, string applicationInstance, string applicationVersion)
        {
            mAnalyticsServer = analyticsServer;
            mApplicationName = applicationName;
            mApplicationInstance = applicationInstance;
            mApplicationVersion = applicationVersion;
        }

        public void WriteMessage(TcAnalyticsMessage message)
        {
            ContextInformation.RefreshMemoryFootprint();
            message.Context = ContextInformation;
            // True inside any open Nested scope of this writer instance.
            message.IsNested = mNestCount > 0;

            try
            {
                var analyticsMessageContent = new TcAnalyticsMessageContent
                {
                    ApplicationName = mApplicationName,
                    ApplicationVersion = mApplicationVersion,
                    ApplicationInstance = mApplicationInstance,
                    MessageType = message.Type,
                    MessageContent = message
                };

                // Null properties are left out, e.g. a null Error or ExportMode does not appear in
                // the JSON.
                var dataAsString = JsonConvert.SerializeObject(analyticsMessageContent, Formatting.None,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                var content = new StringContent(dataAsString, Encoding.UTF8, "application/json");

                // Not awaited, so WriteMessage returns at once. Errors while serializing or
                // starting the request are swallowed by the catch.
                sClient.PostAsync(mAnalyticsServer + "/api/message/", content);
            }
            catch (Exception) { }
        }

        public IDisposable Nested()
        {
            // Interlocked keeps the count correct across threads, and the returned disposable
            // decrements it once.
            Interlocked.Increment(ref mNestCount);
            return Disposable.Create(() => Interlocked.Decrement(ref mNestCount));
        }
    }
}
