/*
 * The logging tests share one fixture, built once for the class. It writes an NLog configuration
 * beside the test assembly, points it at a log file in a fresh temporary folder, and initialises
 * the cell logger with it. Each test logs through TcCellLogger or TcBenchmark and then reads the
 * whole file back. The assertions therefore match against the level|message layout set in that
 * configuration.
 */
using System;
using System.IO;
using NLog;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.DradaRio.Cell.TechnologyBase.Logging;
using Xunit;

namespace Valdano.Tests.TechnologyBase
{
    /// <summary>
    /// Initialises the cell logger once, with an NLog configuration beside the test assembly that
    /// writes to a log file in a temporary folder; a message printed before that is recorded.
    /// </summary>
    public class TcLoggingFixture
    {
        public TcLoggingFixture()
        {
            LogFile = Path.Combine(Path.GetTempPath(), "cell-log-" + Guid.NewGuid().ToString("N"), "cell.log");
            // This is printed before InitializeLogManager, and the first test checks that it never
            // reaches the file.
            TcCellLogger.Info.Print("printed before initialising", TeMessageId.None);
            // The layout writes only the level and the message, separated by "|", which the
            // assertions below rely on.
            File.WriteAllText(
                Path.Combine(Path.GetDirectoryName(typeof(TcLoggingFixture).Assembly.Location), "cell-tests.nlog.config"),
                "<nlog><targets><target name='file' type='File' fileName='" + LogFile + "' layout='${level}|${message}' /></targets>"
                + "<rules><logger name='*' minlevel='Trace' writeTo='file' /></rules></nlog>");
            // This must run after the file is written, since it is given only that file's name.
            TcCellLogger.InitializeLogManager("cell-tests.nlog.config", "CellTests");
        }

        public string LogFile { get; }

        public string ReadLog()
        {
            // Flushing first makes buffered entries reach the file before it is read.
            LogManager.Flush();
            return File.ReadAllText(LogFile);
        }
    }

    public class TcLoggingTests : IClassFixture<TcLoggingFixture>
    {
        private readonly TcLoggingFixture mFixture;

        public TcLoggingTests(TcLoggingFixture fixture)
        {
            mFixture = fixture;
        }

        [Fact]
        public void PrintWritesTheMessageWithItsIdToTheConfiguredFile()
        {
            TcCellLogger.Error.Print("license check failed", TeMessageId.NoLicense);
            TcCellLogger.Warn.Print("plain warning", TeMessageId.None, new InvalidOperationException("cause"));

            var log = mFixture.ReadLog();

            // A message id other than None is written as "[ID:n] " before the text; with None
            // nothing is added.
            Assert.Contains($"Error|[ID:{(int)TeMessageId.NoLicense}] license check failed", log);
            Assert.Contains("Warn|plain warning", log);
            Assert.DoesNotContain("printed before initialising", log);
        }

        [Fact]
        public void BenchmarksWriteTheirTimesThroughTheCellLogger()
        {
            // Time returns the timed function's own result, here 42.
            Assert.Equal(42, TcBenchmark.Time("answer", () => 42));
            var detailed = TcBenchmark.CreateDetailed("steps");
            detailed.Time("first", () => { });
            detailed.Time("second", () => 2);
            detailed.DumpResults();

            var log = mFixture.ReadLog();

            // The pattern accepts any padding and any decimal time before "milliseconds".
            Assert.Matches(@"Info\|BENCHMARK: +[0-9.]+ milliseconds: answer", log);
            Assert.Contains("Info|Detailed BENCHMARK steps", log);
            Assert.Contains("Total time", log);
            Assert.Contains("second", log);
        }

        [Fact]
        public void ExceptionTextNamesTheChainOfExceptions()
        {
            var exception = new InvalidOperationException("outer failure", new ArgumentException("inner failure"));

            var text = TcLoggingHelper.ExceptionToString(exception);
            var detailed = exception.ToStringDetailed();

            // The plain text lists the inner exception before the outer one.
            Assert.True(text.IndexOf("inner failure", StringComparison.Ordinal) < text.IndexOf("outer failure", StringComparison.Ordinal));
            Assert.Contains("Exception Type:        System.InvalidOperationException", text);
            Assert.Contains("=== INNER EXCEPTION ===", detailed);
            Assert.Contains(" Message: inner failure", detailed);
        }
    }
}
