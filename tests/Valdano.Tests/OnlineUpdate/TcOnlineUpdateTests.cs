/*
 * Tests for the online updater against a repository tree that TcServerStandIn serves over HTTP
 * from a temporary folder. TcUpdateServerFixture writes that tree once and, through IClassFixture,
 * xUnit shares it among all tests of TcOnlineUpdateTests. The tree includes a users file of
 * name:password:repository lines and the list of repositories to search. Tests that change a
 * shared file restore it in finally, so later tests see the original tree.
 * TcCredentialManagementTests points the credential store at a temporary file through an
 * environment variable and checks prompting, reuse and deletion.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ServerStandIn;
using Valdano.DradaRio.Cell.OnlineUpdate;
using Valdano.DradaRio.Cell.OnlineUpdate.MVVM;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.DradaRio.Cell.TechnologyBase.Credentials;
using Valdano.Tests.AnalyticsServiceCommunication;
using Valdano.Tests.TechnologyBase;
using Xunit;

namespace Valdano.Tests.OnlineUpdate
{
    /// <summary>
    /// An update repository tree in a temporary folder, served by the server stand-in on a free
    /// loopback port; the address comes from the setting Services/Artifactory.
    /// </summary>
    public class TcUpdateServerFixture : IDisposable
    {
        private readonly TcServerStandIn mServer;

        public TcUpdateServerFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"));
            // Each user may read only their own repository folder; the second user is later
            // refused on mine/.
            Write("users.txt", "jane:secret:mine\njoe:other-secret:other\n");
            // other/ is listed first, so the search must pass over a repository that does not
            // belong to the user before it reaches mine/.
            Write("Firstinstallation/repositories.json", "[\"other/\", \"mine/\"]");
            // The second package has a prerelease version with a label, which is read back through
            // ToDisplayString.
            Write("mine/updateinfo.json", "{ \"MinVersion\": \"1.0.0\", \"UpdateVersion\": \"2.1.0.5\", \"PackageId\": \"Cell\", "
                + "\"Packages\": [ { \"Id\": \"Cell\", \"Version\": \"2.1.0.5\", \"FileName\": \"cell.zip\" }, { \"Id\": \"Help\", \"Version\": \"2.0.0-beta.1\", \"FileName\": \"help.zip\" } ], "
                + "\"ReleaseDate\": \"2026-11-30T00:00:00\", \"ChangeLogName\": \"changes\" }");
            Write("mine/changes-en.md", "# English changes");
            Write("mine/changes-fr.md", "# Changements");
            Write("other/updateinfo.json", "{ }");
            var port = TcAnalyticsTests.FreePort();
            // The server also receives a log path for analytics posts, inside the same folder, so
            // Dispose removes it as well.
            mServer = new TcServerStandIn(port, Path.Combine(Folder, "analytics.log"), Folder);
            // The address ends with a slash, so request paths can be appended directly, as in
            // Artifactory + "mine/updateinfo.json".
            Artifactory = TcCellSettingsTests.CreateCellSettings($"<Services><Artifactory>http://127.0.0.1:{port}/</Artifactory></Services>").GetArtifactory();
        }

        public string Folder { get; }

        public string Artifactory { get; }

        public void Write(string relativePath, string content)
        {
            var path = Path.Combine(Folder, relativePath);
            // Parent folders are created on demand, so tests can add or rewrite files while the
            // server is running.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
        }

        public void Dispose()
        {
            mServer.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    public class TcOnlineUpdateTests : IClassFixture<TcUpdateServerFixture>
    {
        private readonly TcUpdateServerFixture mServer;

        public TcOnlineUpdateTests(TcUpdateServerFixture server)
        {
            mServer = server;
        }

        private static TcOnlineUpdateUtilities Utilities() => new TcOnlineUpdateUtilities(new TcRestClient());

        [Fact]
        public void UsersRepositoryIsFoundAmongSeveralAndAnotherUsersIsRefused()
        {
            var utilities = Utilities();

            // The search returns the folder from the user's own line, and isError404 stays false
            // because every listed repository exists.
            Assert.True(utilities.GetUpdateRepository("jane", "secret", mServer.Artifactory, out var repository, out var isError404));
            Assert.Equal("mine/", repository);
            Assert.False(isError404);
            // A wrong password fails without a 404.
            Assert.False(Utilities().GetUpdateRepository("jane", "wrong", mServer.Artifactory, out _, out isError404));
            Assert.False(isError404);
            // MakeRequest returns false and passes the failure text through its out argument,
            // which contains the 403 status.
            Assert.False(new TcRestClient { EndPoint = mServer.Artifactory + "mine/updateinfo.json" }.MakeRequest("joe", "other-secret", out var refused));
            Assert.Contains("403", refused);
        }

        [Fact]
        public void MissingRepositoryAbortsTheSearch()
        {
            // gone/ does not exist, so the search hits a 404 and stops before it reaches mine/,
            // even though mine/ would match.
            mServer.Write("Firstinstallation/repositories.json", "[\"gone/\", \"mine/\"]");
            try
            {
                Assert.False(Utilities().GetUpdateRepository("jane", "secret", mServer.Artifactory, out _, out var isError404));
                Assert.True(isError404);
            }
            finally
            {
                mServer.Write("Firstinstallation/repositories.json", "[\"other/\", \"mine/\"]");
            }
        }

        [Fact]
        public void UpdateInfoIsReadWithItsVersions()
        {
            // GetUpdateInfo first finds the user's repository and then reads its updateinfo.json.
            Assert.True(Utilities().GetUpdateInfo("jane", "secret", mServer.Artifactory, out var updateInfo));

            Assert.Equal("2.1.0.5", updateInfo.UpdateVersion.ToString());
            Assert.True(updateInfo.UpdateVersion.IsGreaterThan("2.0.9"));
            Assert.True(updateInfo.MinVersion.IsGreaterThanOrEqualTo("1.0.0"));
            Assert.Equal("Cell", updateInfo.PackageId);
            Assert.Equal(new[] { "cell.zip", "help.zip" }, updateInfo.Packages.Select(p => p.FileName));
            Assert.Equal("2.0.0-beta.1", updateInfo.Packages[1].Version.ToDisplayString());
            Assert.Equal(new DateTime(2026, 11, 30), updateInfo.ReleaseDate);
            Assert.Equal("changes", updateInfo.ChangeLogName);
            // A user without a line in the users file gets no update info.
            Assert.False(Utilities().GetUpdateInfo("nobody", "secret", mServer.Artifactory, out _));
        }

        [Fact]
        public void ChangeLogFallsBackToEnglish()
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                // The change log file is chosen by the UI culture with an -en fallback: fr-FR
                // finds the French file, de-DE has none and gets English, and a name without any
                // file gives an empty string.
                Assert.Equal("# Changements", Utilities().GetChangeLog("jane", "secret", mServer.Artifactory, "changes"));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                Assert.Equal("# English changes", Utilities().GetChangeLog("jane", "secret", mServer.Artifactory, "changes"));
                Assert.Equal(string.Empty, Utilities().GetChangeLog("jane", "secret", mServer.Artifactory, "missing"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void DownloadIntoAFolderThatCannotBeMadeIsReportedAsFailed()
        {
            Assert.True(Utilities().GetUpdateInfo("jane", "secret", mServer.Artifactory, out var updateInfo));
            var settings = TcCellSettingsTests.CreateCellSettings("<Services><CheckForUpdates>true</CheckForUpdates></Services>");
            var viewModel = new TcDownloadUpdateViewModel("DradaRio Cell", "jane", "secret", "2.0.0", mServer.Artifactory, updateInfo, string.Empty, settings, new TcFolderBrowser());
            var notAFolder = Path.GetTempFileName();

            // The target folder is answered through standard input with the path of an existing
            // file, where no folder can be created.
            TcCredentialTests.WithStandardInput(notAFolder + "\n", () => { viewModel.DownloadCommand.Execute(); return 0; });
            File.Delete(notAFolder);

            Assert.Equal(TeDownloadResult.Failed, viewModel.DownloadResult);
            // After the failure the download can be started again.
            Assert.True(viewModel.CanDownload);
        }

        [Fact]
        public void EveryPackageIsKeptWhenTheInstallerToolIsMissing()
        {
            var packages = new List<TcPackageInfo>
            {
                new TcPackageInfo { Id = "Cell", Version = "2.1.0", FileName = "cell.zip" },
                new TcPackageInfo { Id = "Help", Version = "2.0.0", FileName = "help.zip" }
            };

            // Both file names come back in list order.
            Assert.Equal(new[] { "cell.zip", "help.zip" }, TcOnlineUpdateUtilities.GetPackageFileNames("Cell", packages));
        }

        [Fact]
        public void ChecksumIsLowercaseSha256OfTheFile()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");

            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", new TcChecksumGenerator().CreateCheckSum(file));
            File.Delete(file);
            // Once the file has been deleted, CreateCheckSum returns an empty string and does not
            // throw.
            Assert.Equal(string.Empty, new TcChecksumGenerator().CreateCheckSum(file));
        }
    }

    public class TcCredentialManagementTests : IDisposable
    {
        private readonly string mStore = Path.Combine(Path.GetTempPath(), "credentials-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The environment variable is process-wide; each instance points it at its own store file.
        /// </summary>
        public TcCredentialManagementTests() => Environment.SetEnvironmentVariable("VALDANO_CREDENTIAL_STORE", mStore);

        public void Dispose() => File.Delete(mStore);

        [Fact]
        public void StoredCredentialIsUsedAndAPromptedOneIsSaved()
        {
            var management = new TcCredentialManagement();

            // The first call finds nothing stored, reads the user name and password lines from
            // standard input and saves them; the second gets empty input, so its result must come
            // from the store.
            var prompted = TcCredentialTests.WithStandardInput("jane\nsecret\n", management.GetCredentials);
            var stored = TcCredentialTests.WithStandardInput(string.Empty, management.GetCredentials);

            Assert.Equal("jane", prompted.UserName);
            Assert.Equal("secret", stored.Password);
            // GetUserNameAndPassword reads the same saved credential.
            Assert.True(TcOnlineUpdateUtilities.GetUserNameAndPassword(out var userName, out _) && userName == "jane");

            management.DeleteCredentials();

            // After deletion nothing is stored under the updater's target name, so GetCredentials
            // with empty input returns null.
            Assert.Null(TcCredentialManager.ReadCredential("DradaRio Cell Updater"));
            Assert.Null(TcCredentialTests.WithStandardInput(string.Empty, management.GetCredentials));
        }
    }
}
