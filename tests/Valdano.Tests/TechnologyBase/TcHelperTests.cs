/*
 * Small recording fakes stand in for the writers, the progress sink and the resource manager. Each
 * fake turns calls into strings, so order and content can be compared directly. The tests cover
 * the static message reporter's fan-out, debouncing and throttling with real timers, and nested
 * progress slices. They also cover temporary files, thread switching, axis name mapping, assembly
 * resolution, resource display names and unit symbol equality.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.DradaRio.Cell.TechnologyBase.Progress;
using Xunit;

namespace Valdano.Tests.TechnologyBase
{
    public class TcHelperTests
    {
        private class TcRecordingWriter : TiMessageWriter
        {
            public readonly List<string> Calls = new List<string>();

            /// <summary>
            /// Each message is recorded with its numeric id as "message#id".
            /// </summary>
            public void WriteMessage(string message, TeMessageId messageId, bool allowDuplicates = true) => Calls.Add(message + "#" + (int)messageId);

            public void SetAutoFlush(bool flush) => Calls.Add("flush " + flush);

            public void SetCurrentStep(string step) => Calls.Add("step " + step);
        }

        private class TcRecordingProgress : IProgress<TcProgressReport>
        {
            public readonly List<string> Reports = new List<string>();

            public void Report(TcProgressReport value) => Reports.Add(value.Completion + " " + value.Message);
        }

        private class TcDictionaryResourceManager : ResourceManager
        {
            /// <summary>
            /// Only "Axis_X" has a resource, a format string with one placeholder.
            /// </summary>
            public override string GetString(string name) => name == "Axis_X" ? "Axis {0}" : null;
        }

        [Fact]
        public void MessageReporterForwardsToTheWritersHandedIn()
        {
            var info = new TcRecordingWriter();
            var warning = new TcRecordingWriter();
            var error = new TcRecordingWriter();
            // Initialize replaces static state, so every later use of TcMessageReporter in the
            // process goes to these writers.
            TcMessageReporter.Initialize(info, warning, error);

            // Flush and step settings reach all three writers, while a message reaches only the
            // writer it is written to.
            TcMessageReporter.SetAutoFlush(true);
            TcMessageReporter.SetCurrentStep("Import");
            TcMessageReporter.Error.WriteMessage("failed", TeMessageId.NoLicense);

            Assert.Equal(new[] { "flush True", "step Import" }, info.Calls);
            Assert.Equal(new[] { "flush True", "step Import" }, warning.Calls);
            Assert.Equal(new[] { "flush True", "step Import", "failed#" + (int)TeMessageId.NoLicense }, error.Calls);
        }

        [Fact]
        public void DebouncerRunsOnlyTheLastActionAfterTheQuietTime()
        {
            var debouncer = new TcDebouncer();
            var runs = new List<int>();
            var done = new ManualResetEventSlim();

            debouncer.Debounce(() => runs.Add(1), TimeSpan.FromMilliseconds(200));
            // The second call comes well inside the 200 ms quiet time of the first, and the first
            // action is never run.
            debouncer.Debounce(() => { runs.Add(2); done.Set(); }, TimeSpan.FromMilliseconds(200));

            Assert.True(done.Wait(5000));
            // The extra 300 ms, longer than the quiet time, gives a stray run of the first action
            // time to show up before runs is checked.
            Thread.Sleep(300);
            Assert.Equal(new[] { 2 }, runs);
            debouncer.Dispose();
        }

        [Fact]
        public void ThrottlerRunsTheLatestActionOnceAtTheEndOfTheWindow()
        {
            var throttler = new TcThrottler();
            var runs = new List<int>();
            var done = new ManualResetEventSlim();

            throttler.Throttle(() => runs.Add(1), TimeSpan.FromMilliseconds(200));
            // Both calls fall in one 200 ms window, and only the later action runs when the window
            // ends.
            throttler.Throttle(() => { runs.Add(2); done.Set(); }, TimeSpan.FromMilliseconds(200));

            Assert.True(done.Wait(5000));
            Thread.Sleep(300);
            Assert.Equal(new[] { 2 }, runs);
        }

        [Fact]
        public void NestedProgressMapsIntoItsSliceOfTheParent()
        {
            var parent = new TcRecordingProgress();

            // The slice 20–60 maps child progress p to 20 + p × 40 / 100, so 50 becomes 40.
            var nested = parent.CreateNestedProgress(20, 60);
            nested.Report(50, "half");
            // The inner slice 0–50 turns 100 into 50 for the nested progress, which is again 40 in
            // the parent.
            nested.CreateNestedProgress(0, 50).Report(100, "inner done");

            Assert.Equal(new[] { "40 half", "40 inner done" }, parent.Reports);
            // A slice whose start is above its end, or whose end is above 100, throws.
            Assert.Throws<ArgumentException>(() => parent.CreateNestedProgress(60, 20));
            Assert.Throws<ArgumentException>(() => parent.CreateNestedProgress(0, 101));
        }

        [Fact]
        public void TempFileIsCreatedAndRemovedWithItsOwnFolder()
        {
            var name = "cell-" + Guid.NewGuid().ToString("N") + ".txt";
            var first = TcTempFile.Create(name);
            // Creating the same name twice gives two separate folders, each file keeping the
            // requested name.
            var second = TcTempFile.Create(name);
            // A bare "xml" is taken as the extension.
            var extensionOnly = TcTempFile.Create("xml");

            Assert.True(File.Exists(first.Path) && File.Exists(second.Path));
            Assert.Equal(name, Path.GetFileName(second.Path));
            Assert.NotEqual(Path.GetDirectoryName(first.Path), Path.GetDirectoryName(second.Path));
            Assert.EndsWith(".xml", extensionOnly.Path);

            // Dispose deletes the file together with its own folder but leaves the temporary root
            // in place.
            second.Dispose();
            first.Dispose();
            extensionOnly.Dispose();

            Assert.False(File.Exists(first.Path));
            Assert.False(Directory.Exists(Path.GetDirectoryName(second.Path)));
            Assert.True(Directory.Exists(Path.GetTempPath()));
        }

        [Fact]
        public void ThreadHelperRunsWorkOnTheBackgroundAndOnTheUiThread()
        {
            // Records the test thread as the UI thread that RunOnUi targets.
            TcThreadHelper.SetUiThread();
            var uiThread = Thread.CurrentThread.ManagedThreadId;
            int backgroundThread = 0, uiRun = 0;

            // The result of Wait is not checked; the assert on backgroundThread is what shows the
            // work ran.
            TcThreadHelper.RunOnBackground(() => backgroundThread = Thread.CurrentThread.ManagedThreadId).Wait(5000);
            // Called from the recorded UI thread, RunOnUi runs the work inline and returns a task
            // that is already complete.
            var inline = TcThreadHelper.RunOnUi(() => uiRun = Thread.CurrentThread.ManagedThreadId);

            Assert.NotEqual(0, backgroundThread);
            Assert.NotEqual(uiThread, backgroundThread);
            Assert.True(inline.IsCompleted);
            Assert.Equal(uiThread, uiRun);
        }

        [Fact]
        public void ToolFrameAxisNamesMapToModificationTypesBothWays()
        {
            // The flag selects the minus direction: X with true is X_MINUS, C with false is
            // C_PLUS, and B_MINUS maps back to ("B", true).
            Assert.Equal(TeToolFrameModificationTypes.X_MINUS, TcToolFrameModificationHelper.ConvertAxisNameToType("X", true));
            Assert.Equal(TeToolFrameModificationTypes.C_PLUS, TcToolFrameModificationHelper.ConvertAxisNameToType("C", false));
            Assert.Equal(Tuple.Create("B", true), TcToolFrameModificationHelper.ConvertTypeToAxisName(TeToolFrameModificationTypes.B_MINUS));
            Assert.Throws<InvalidOperationException>(() => TcToolFrameModificationHelper.ConvertAxisNameToType("Q", false));
        }

        [Fact]
        public void AssembliesAreVersionedAndResolvedFromTheRootFolder()
        {
            var assembly = typeof(TcCellLogger).Assembly;
            TcAssemblyResolver.SetRootAssembly();
            var resolved = TcAssemblyResolver.ResolveAssembly(null, new ResolveEventArgs("Valdano.MathLib, Version=9.9.9.9, Culture=neutral, PublicKeyToken=null"));

            // GetVersion starts with the first three parts of the assembly version.
            Assert.StartsWith(assembly.GetName().Version.ToString(3), assembly.GetVersion());
            Assert.Equal("Valdano.MathLib", resolved.GetName().Name);
            Assert.Null(TcAssemblyResolver.ResolveAssembly(null, new ResolveEventArgs("No.Such.Assembly")));
        }

        [Fact]
        public void DisplayNamesComeFromTheResourcesOrTheValue()
        {
            var resources = new TcDictionaryResourceManager();

            // "Axis_{0}" with "X" becomes the key "Axis_X", whose resource "Axis {0}" is then
            // filled with "X". For "Y" there is no resource, so the value itself comes back.
            Assert.Equal("Axis X", resources.GetDisplayName("Axis_{0}", "X"));
            Assert.Equal("Y", resources.GetDisplayName("Axis_{0}", "Y"));
        }

        [Fact]
        public void UnitSymbolsDifferingInAnySymbolAreNotEqual()
        {
            var metric = new TcUnitSymbols { Length = "mm", Angle = "°", AngleVelocity = "°/s" };
            var other = new TcUnitSymbols { Length = "mm", Angle = "°", AngleVelocity = "rad/s" };

            // == compares the symbols, not references.
            Assert.True(metric == new TcUnitSymbols { Length = "mm", Angle = "°", AngleVelocity = "°/s" });
            Assert.False(metric == other);
            // A difference in AngleVelocity alone changes the hash code.
            Assert.NotEqual(metric.GetHashCode(), other.GetHashCode());
        }
    }
}
