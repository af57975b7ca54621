/*
 * xUnit tests for the analytics writer. Each test instance starts TcServerStandIn on a free
 * loopback port and installs a TcAnalyticsWriter aimed at it as the static
 * TcAnalyticsWriter.Current. The server appends every message it receives as one JSON line to a
 * temporary file. After a test writes messages through the writer or TcAnalyticsHelper, Receive
 * polls that file until the expected number of new lines appears and parses them. mLinesRead
 * carries over between Receive calls, so each call returns only messages it has not returned
 * before.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using ServerStandIn;
using Valdano.CascadedSettings;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.Tests.TechnologyBase;
using Xunit;

namespace Valdano.Tests.AnalyticsServiceCommunication
{
    /// <summary>
    /// Starts the server stand-in on a free loopback port and points the analytics writer at it
    /// through the setting Services/Analytics.
    /// </summary>
    public class TcAnalyticsTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates the empty file at once, so ReadSharedLines can open it before
        /// any message has arrived.
        /// </summary>
        private readonly string mMessagesFile = Path.GetTempFileName();
        private readonly TcServerStandIn mServer;
        /// <summary>
        /// Count of complete lines already handed out by Receive; xUnit builds a new instance per
        /// test, so it starts at zero in every test.
        /// </summary>
        private int mLinesRead;

        public TcAnalyticsTests()
        {
            var port = FreePort();
            mServer = new TcServerStandIn(port, mMessagesFile);
            var settings = TcCellSettingsTests.CreateCellSettings($"<Services><Analytics>http://127.0.0.1:{port}</Analytics></Services>");
            // Current is static, so this writer serves every caller in the process until Dispose
            // replaces it.
            TcAnalyticsWriter.Current = new TcAnalyticsWriter(settings.GetAnalyticsServer(), "Cell", "instance-1", "1.2.3");
        }

        public void Dispose()
        {
            // Current is reset before the server stops, so writes after the test go to
            // TcNullWriter and not to a closed port.
            TcAnalyticsWriter.Current = new TcNullWriter();
            mServer.Dispose();
            File.Delete(mMessagesFile);
        }

        internal static int FreePort()
        {
            // Binding port 0 makes the operating system pick an unused port; it is read back from
            // LocalEndpoint, and the listener is stopped so the server can bind the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Waits until the server has received the given number of further messages.</summary>
        private List<JObject> Receive(int count)
        {
            var watch = Stopwatch.StartNew();
            string[] lines;
            // Waits for mLinesRead + count complete lines, polling every 20 ms and failing after
            // 10 seconds; for example, with mLinesRead 1 and count 5 it waits for 6 lines and
            // returns the last 5.
            while ((lines = ReadSharedLines(mMessagesFile)).Length < mLinesRead + count)
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "the analytics message did not arrive in time");
                Thread.Sleep(20);
            }

            // All lines past mLinesRead are returned and counted, so if extra messages arrived,
            // callers that use Single fail instead of silently skipping them.
            var received = lines.Skip(mLinesRead).Select(JObject.Parse).ToList();
            mLinesRead = lines.Length;
            return received;
        }

        /// <summary>Reads the lines of a file that the server may be writing to at the same time.</summary>
        private static string[] ReadSharedLines(string path)
        {
            // FileShare.ReadWrite allows opening the file while the server still has it open for
            // writing.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                var text = reader.ReadToEnd();
                // Drops everything after the last newline, so a line still being written is never
                // parsed; with no newline yet, LastIndexOf gives -1, the substring is empty and no
                // lines result.
                return text.Substring(0, text.LastIndexOf('\n') + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        [Fact]
        public void MessageArrivesWithEnvelopeAndContent()
        {
            TcAnalyticsWriter.Current.WriteMessage(new TcUserActionMessage("open", "tool", TimeSpan.FromMilliseconds(5)));

            var message = Receive(1).Single();

            Assert.Equal("Cell", (string)message["application_name"]);
            Assert.Equal("1.2.3", (string)message["application_version"]);
            Assert.Equal("instance-1", (string)message["application_instance"]);
            Assert.Equal("action_executed_by_user", (string)message["message_type"]);
            Assert.Equal("open", (string)message["message_content"]["Action"]["Id"]);
            Assert.Equal("completed", (string)message["message_content"]["Action"]["Status"]);
            Assert.False((bool)message["message_content"]["IsNested"]);
            // A completed action carries no Error entry.
            Assert.Null(message["message_content"]["Action"]["Error"]);
            Assert.NotNull(message["message_content"]["Context"]["MemoryWorkingSetInMegabytes"]);
        }

        [Fact]
        public async Task ExecuteAndSendReportsHowTheActionEnded()
        {
            // The action writes an exit message while the helper is still running it, so that exit
            // arrives with IsNested true, while the surrounding save action reports IsNested
            // false.
            TcAnalyticsHelper.ExecuteAndSend("save", "tool", () => TcAnalyticsWriter.Current.WriteExit("inner"));
            // Cancellation is reported as canceled and not rethrown, so this await completes
            // normally.
            await TcAnalyticsHelper.ExecuteAndSend("cancel", "tool", () => throw new OperationCanceledException());
            // The cast forces the Action overload, so the TcApiException is thrown synchronously,
            // where Assert.Throws can see it, and is reported as denied.
            Assert.Throws<TcApiException>(() => TcAnalyticsHelper.ExecuteAndSend("deny", "tool", (Action)(() => throw new TcApiException("not allowed"))));
            await Assert.ThrowsAsync<InvalidOperationException>(() => TcAnalyticsHelper.ExecuteAndSend("fail", "tool", () => throw new InvalidOperationException("broken")));

            // The writer does not wait for its posts, so they may arrive in any order.
            var messages = Receive(5).Select(m => m["message_content"]).ToList();
            // Four action messages and one exit message make up the five received.
            var exit = messages.Single(m => m["ExitInformation"] != null);
            var actions = messages.Where(m => m["Action"] != null).ToDictionary(m => (string)m["Action"]["Id"]);

            Assert.True((bool)exit["IsNested"]);
            Assert.Equal("inner", (string)exit["ExitInformation"]["Reason"]);
            // The texts are sorted because posts are not awaited and arrive in any order; each
            // reads "Id Status IsNested".
            Assert.Equal(
                new[] { "cancel canceled False", "deny denied False", "fail failed False", "save completed False" },
                actions.Values.Select(m => $"{m["Action"]["Id"]} {m["Action"]["Status"]} {m["IsNested"]}").OrderBy(t => t));
            Assert.Equal("broken", (string)actions["fail"]["Action"]["Error"]);
        }

        [Fact]
        public void ExitReportsTheSecondsSinceTheProcessStarted()
        {
            // Waiting first makes the expected uptime at least two seconds, so a result stuck at
            // zero falls outside the accepted range.
            Thread.Sleep(2000);
            var expected = (DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds;

            TcAnalyticsWriter.Current.WriteExit("closed");

            var message = Receive(1).Single();
            Assert.Equal("application_exit", (string)message["message_type"]);
            // The value is read as an int and may be taken slightly later than expected, so a
            // tolerance of one second either way is allowed.
            Assert.InRange((int)message["message_content"]["ExitInformation"]["SecondsSinceStartup"], expected - 1, expected + 1);
        }

        [Fact]
        public void AnalyticsStrategyIsReadAndWrittenThroughTheSettings()
        {
            var settings = TcCellSettingsTests.CreateCellSettings();
            var changes = 0;
            settings.SettingsChanged += (s, e) => changes++;

            Assert.Equal(TeAnalyticsStrategy.None, settings.GetAnalyticsStrategy());
            settings.SetAnalyticsStrategy(TcContexts.User, TeAnalyticsStrategy.Send);
            // The Machine layer is registered after User, yet setting it to the same Send leaves
            // the resolved value unchanged, which is why only one event is expected.
            settings.SetAnalyticsStrategy(TcContexts.Machine, TeAnalyticsStrategy.Send);

            Assert.Equal(TeAnalyticsStrategy.Send, settings.GetAnalyticsStrategy());
            Assert.Equal(1, changes);
        }

        [Fact]
        public void StringsAreHashedWithSha512()
        {
            Assert.Equal("3a81oZNherrMQXNJriBBMRLm+k6JqX6iCp7u5ktV05ohkpkqJ0/BqDa6PCOj/uu9RU1EI2Q86A4qmslPpUyknw==", TcAnalyticsHelper.GetEncryptedString("abc"));
            // Hashing the current user name directly must give the same text as the dedicated user
            // name helper.
            Assert.Equal(TcAnalyticsHelper.GetEncryptedString(Environment.UserName), TcAnalyticsHelper.GetEncryptedWindowsUserName());
        }
    }
}
