/*
 * Tests for TcSettingsManager, which stacks setting sources under context names and resolves a
 * path such as Ui/Theme from the last registered source that holds it. Xml builds an in-memory
 * source from a fragment wrapped in the required settings root, and TcEmptySource gives a layer
 * that starts with no values but accepts Set. The tests cover layered reads, writes into one
 * context followed by Save and a reload from file, and command-line overrides. They also cover
 * merging class values property by property across layers, flattening settings into info entries,
 * and converting an older stored layout through a versioned converter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Valdano.CascadedSettings;
using Valdano.CascadedSettings.Sources;
using Valdano.CascadedSettings.Sources.Xml;
using Valdano.CascadedSettings.Versioning;
using Xunit;

namespace Valdano.Tests.CascadedSettings
{
    public class TcSettingsManagerTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance keeps file-based tests apart; Dispose deletes it with
        /// all its contents.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "cs-tests-" + Guid.NewGuid().ToString("N"));

        public TcSettingsManagerTests() => Directory.CreateDirectory(mFolder);

        public void Dispose() => Directory.Delete(mFolder, true);

        /// <summary>
        /// The fragment is wrapped in a settings root because a source with any other root element
        /// is rejected.
        /// </summary>
        internal static TcXmlSource Xml(string content) =>
            new TcXmlSource(new MemoryStream(Encoding.UTF8.GetBytes("<settings>" + content + "</settings>")));

        public class TcMachineSettings
        {
            public string State { get; set; }
            public int Command { get; set; }
            public int Progress { get; set; }
            /// <summary>
            /// Total and the indexer are computed members with no stored value; after a reload,
            /// Total shows that Command and Progress were saved.
            /// </summary>
            public int Total => Command + Progress;
            public int this[int index] => index;
        }

        public class TcTool
        {
            public string Name { get; set; }
            public int Size { get; set; }
        }

        public class TcToolConverter : TiSettingVersionConverter
        {
            /// <summary>
            /// The counter is static and shared by all instances, so the versioned test resets it
            /// before counting its own conversions.
            /// </summary>
            public static int sCalls;

            public object Convert(int fromVersion, int toVersion, TiSettingReader reader, IEnumerable<string> path)
            {
                sCalls++;
                // Builds the version 2 object from the older layout by reading Name below the
                // given path into Title.
                return new TcToolV2 { Title = reader.Get<string>(path.Concat(new[] { "Name" }).ToArray()) };
            }
        }

        /// <summary>
        /// Marks TcToolV2 as version 2, with TcToolConverter used when the stored data is older.
        /// </summary>
        [TcVersionedSetting(2, typeof(TcToolConverter))]
        public class TcToolV2
        {
            public string Title { get; set; }
        }

        [Fact]
        public void LayeredReadsFollowRegistrationPriority()
        {
            var manager = new TcSettingsManager(
                (Xml("<A>1</A><B>2</B>"), TcContexts.Default),
                (Xml("<A>10</A>"), TcContexts.User));

            // User was registered after Default and overrides it, so A gives 10, while B exists
            // only in Default and falls through to 2.
            Assert.Equal(10, manager.Get<int>("A"));
            Assert.Equal(2, manager.Get<int>("B"));
            // Naming a context reads that layer alone, so the overridden Default value 1 is still
            // visible.
            Assert.Equal(1, manager.Get<int>(new[] { "A" }, TcContexts.Default));
            Assert.True(manager.HasSetting("B"));
            Assert.False(manager.HasSetting(new[] { "A" }, "Unknown"));
            Assert.Equal(7, manager.Get(new[] { "C" }, 7));
            Assert.False(manager.TryGet(new[] { "C" }, out int missing));
            Assert.True(manager.TryGet(new[] { "B" }, out int b) && b == 2);
            Assert.Throws<TcSettingNotFoundException>(() => manager.Get<int>("C", "D"));
            // A context name can be registered only once.
            Assert.Throws<ArgumentException>(() => manager.AddSource(new TcEmptySource(), TcContexts.User));
        }

        [Fact]
        public void ValueSetIntoContextIsSavedAndReadBackByNewManager()
        {
            var userFile = Path.Combine(mFolder, "user", "settings.xml");
            var manager = new TcSettingsManager((Xml("<Ui><Theme>Light</Theme></Ui>"), TcContexts.Default), (new TcXmlSource(userFile), TcContexts.User));
            var changes = new List<string>();
            manager.SettingsChanged += (s, e) => changes.Add(e.Path);

            // The same value set twice raises SettingsChanged once; event paths are the path parts
            // joined with dots.
            manager.Set(TcContexts.User, "Dark", "Ui", "Theme");
            manager.Set(TcContexts.User, "Dark", "Ui", "Theme");
            // A class value is stored as its properties under Machine.
            manager.Set(TcContexts.User, new TcMachineSettings { Command = 2, Progress = 3 }, "Machine");
            manager.Save();

            Assert.Equal(new[] { "Ui.Theme", "Machine" }, changes);
            // Setting into a context that was never registered throws InvalidDataException.
            Assert.Throws<InvalidDataException>(() => manager.Set("Unknown", 1, "X"));
            // The new manager reads only the user file, so its values prove that Save wrote the
            // User layer to disk.
            var reloaded = new TcSettingsManager((new TcXmlSource(userFile), TcContexts.User));
            Assert.Equal("Dark", reloaded.Get<string>("Ui", "Theme"));
            Assert.Equal(5, reloaded.Get<TcMachineSettings>("Machine").Total);
            Assert.Equal("settings", XDocument.Load(userFile).Root.Name);
        }

        [Fact]
        public void WrongRootElementIsRejected()
        {
            var file = Path.Combine(mFolder, "bad.xml");
            File.WriteAllText(file, "<other><A>1</A></other>");

            Assert.Throws<InvalidDataException>(() => new TcSettingsManager((new TcXmlSource(file), TcContexts.User)));
        }

        [Fact]
        public void CommandLineArgumentsOverrideFiles()
        {
            var manager = new TcSettingsManager(
                (Xml("<Ui><Theme>Light</Theme></Ui>"), TcContexts.Default),
                (new TcCommandLineSource(new[] { "app.exe", "-Ui.Theme=Dark", "-My-Setting=1", "plain" }), TcContexts.CommandLine));

            Assert.Equal("Dark", manager.Get<string>("Ui", "Theme"));
            Assert.Equal(1, manager.Get<int>("My-Setting"));
            Assert.False(manager.HasSetting("Setting"));
        }

        [Fact]
        public void ClassValuesAreMergedAcrossLayers()
        {
            var manager = new TcSettingsManager(
                (Xml("<Machine><State>4</State><Progress>3</Progress></Machine>"), TcContexts.Default),
                (Xml("<Machine><Command>1337</Command></Machine>"), TcContexts.Machine));

            // Each property comes from the highest layer that has it: Command from Machine, State
            // and Progress from Default, so Total is 1337 + 3 = 1340.
            var merged = manager.Get<TcMachineSettings>("Machine");

            Assert.Equal("4", merged.State);
            Assert.Equal(1337, merged.Command);
            Assert.Equal(3, merged.Progress);
            Assert.Equal(1340, merged.Total);
        }

        [Fact]
        public void SettingsInfoIndexesCollectionItems()
        {
            var manager = new TcSettingsManager((Xml("<Hosts><Host>a</Host><Host>b</Host></Hosts><Ui><Theme>Light</Theme></Ui>"), TcContexts.Default), (new TcEmptySource(), TcContexts.User));
            manager.Set(TcContexts.User, new List<TcTool> { new TcTool { Name = "T1", Size = 1 }, new TcTool { Name = "T2", Size = 2 } }, "Tools");
            manager.Set(TcContexts.User, "Dark", "Ui", "Theme");

            // Collection items appear as Name[index], nested properties are joined with dots, and
            // the source context is given in parentheses; User entries come before Default ones,
            // and the Default Ui.Theme is missing because User overrides it.
            var infos = manager.GetSettingsInfo().Select(i => i.ToString()).ToList();

            Assert.Equal(
                new[] { "Tools[0].Name=T1 (User)", "Tools[0].Size=1 (User)", "Tools[1].Name=T2 (User)", "Tools[1].Size=2 (User)", "Ui.Theme=Dark (User)", "Hosts[0]=a (Default)", "Hosts[1]=b (Default)" },
                infos);
            Assert.Equal(new[] { "T1", "T2" }, manager.Get<List<TcTool>>("Tools").Select(t => t.Name));
        }

        [Fact]
        public void VersionedSettingIsConvertedOnceAndKeepsItsVersionOnSave()
        {
            var file = Path.Combine(mFolder, "versioned.xml");
            // The stored data has the older layout with Name and carries no version.
            File.WriteAllText(file, "<settings><Tool><Name>Drill</Name></Tool></settings>");
            var manager = new TcSettingsManager((new TcXmlSource(file), TcContexts.User));
            TcToolConverter.sCalls = 0;

            Assert.Equal("Drill", manager.Get<TcToolV2>("Tool").Title);
            // Saving writes the converted value with its version, so the reload reads Title
            // directly and the converter count stays at 1.
            manager.Save();
            var reloaded = new TcSettingsManager((new TcXmlSource(file), TcContexts.User));

            Assert.Equal("Drill", reloaded.Get<TcToolV2>("Tool").Title);
            Assert.Equal(1, TcToolConverter.sCalls);
        }

        [Fact]
        public void PathHelperBuildsPathsFromFragments()
        {
            var helper = new TcSettingsPathHelper("Valdano", "config", "settings.config.xml");

            Assert.Equal(Path.Combine("root", "Valdano", "config", "settings.config.xml"), helper.FromRoot("root"));
            // The default settings path lies in the folder of the test assembly, which CodeBase
            // gives as a URI; the user path only has to end with the three fragments.
            Assert.Equal(Path.Combine(Path.GetDirectoryName(new Uri(typeof(TcSettingsManagerTests).Assembly.CodeBase).LocalPath), "settings.config.xml"), helper.GetDefaultSettingPath());
            Assert.EndsWith(Path.Combine("Valdano", "config", "settings.config.xml"), helper.GetUserSettingPath());
        }
    }
}
