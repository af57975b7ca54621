/*
 * Runs the update check and the installation for the main application. LaunchUpdate reads the
 * running version and calls IsUpdateAvailable, which checks that the server is reachable, gets
 * credentials, resolves the user's repository and loads updateinfo.json. It then shows the
 * download dialog, or, when the installed version is below the required minimum, it downloads the
 * full installer zip, verifies its SHA-256 header, extracts it to a temp folder and starts the
 * installer elevated. IsUpdateAvailable keeps the user name and password in fields for the later
 * steps. Failures are logged and not thrown to the caller.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using Valdano.CascadedSettings;
using Valdano.DradaRio.Cell.OnlineUpdate.MVVM;
using Valdano.DradaRio.Cell.OnlineUpdate.Properties;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.DradaRio.Cell.UI.MessageBox;

namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    public class TcOnlineUpdater
    {
        private readonly TiSettingsWritable mSettings;
        private string mUserName;
        private string mPassWord;
        private readonly string mArtifactory;
        private readonly TcOnlineUpdateUtilities mUpdateUtilities;
        /// <summary>
        /// Imports Win32 ShellExecute from shell32, which is used only to start the installer with
        /// the runas verb.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern IntPtr ShellExecute(
                Int32 hwnd,
                String cmd,
                String file,
                String param1,
                String param2,
                Int32 swmode);
        public TcOnlineUpdater(TiSettingsWritable settings)
        {
            mSettings = settings;
            // The artifactory address is read once, and every endpoint in this class is built from
            // it.
            mArtifactory = mSettings.GetArtifactory();
            mUpdateUtilities = new TcOnlineUpdateUtilities(new TcRestClient());
        }

        public bool IsUpdateAvailable(TcPackageVersion currentVersion, out TcUpdateInfo updateInfo)
        {
            updateInfo = null;

            TcLogger.WriteInfo("Before CheckForInternetConnection()");
            // If the server can't be reached, a message box is shown and the method returns false
            // with updateInfo left null.
            if (!CheckForInternetConnection())
            {
                TcMessageBox.Show(IntPtr.Zero,
                                  Resources.ErrorInternetConnectionFailedMessageboxTitle,
                                  Resources.ErrorInternetConnectionFailed,
                                  MessageBoxButton.OK,
                                  TeMessageBoxIcons.Information);

                TcLogger.WriteError($"CheckForInternetConnection() failed [Id:{TeMessageId.CheckForInternetConnectionFailed}]");
                return false;
            }

            TcLogger.WriteInfo("After CheckForInternetConnection()");

            TcLogger.WriteInfo("Before GetUserNameAndPassword()");
            if (!TcOnlineUpdateUtilities.GetUserNameAndPassword(out mUserName, out mPassWord))
            {
                TcLogger.WriteError($"GetUserNameAndPassword() failed [Id:{TeMessageId.GetUserNameAndPasswordFailed}]");
                return false;
            }

            TcLogger.WriteInfo("After GetUserNameAndPassword()");

            TcLogger.WriteInfo("Before GetUpdateRepository()");
            // A failure other than 404 is handled as a refused login: the stored login is deleted
            // and the user is prompted again, repeating until a repository is found or the prompt
            // is cancelled. A 404 ends the check without touching the credentials.
            if (!mUpdateUtilities.GetUpdateRepository(mUserName, mPassWord, mArtifactory, out _, out var isError404))
            {
                if (!isError404)
                {
                    var mustRequestCredentials = true;
                    while (mustRequestCredentials)
                    {
                        TcOnlineUpdateUtilities.DeleteCredentials();

                        if (!TcOnlineUpdateUtilities.GetUserNameAndPassword(out mUserName, out mPassWord))
                        {
                            TcLogger.WriteError($"GetUserNameAndPassword() failed [Id:{TeMessageId.GetUserNameAndPasswordFailed}]");
                            return false;
                        }

                        mustRequestCredentials = !mUpdateUtilities.GetUpdateRepository(mUserName, mPassWord, mArtifactory, out _, out _);
                    }
                }
                else
                {
                    TcLogger.WriteError($"GetUpdateRepository failed, Error 404 [Id:{TeMessageId.GetUpdateRepositoryFailed}]");
                    return false;
                }
            }

            TcLogger.WriteInfo("After GetUpdateRepository()");

            TcLogger.WriteInfo("Before GetUpdateInfo()");
            if (!mUpdateUtilities.GetUpdateInfo(mUserName, mPassWord, mArtifactory, out updateInfo))
            {
                TcLogger.WriteError($"GetUpdateInfo() failed [Id:{TeMessageId.GetUpdateInfoFailed}]");
                return false;
            }

            TcLogger.WriteInfo("After GetUpdateInfo()");

            // Only a strictly newer UpdateVersion counts, so an equal version means no update.
            return updateInfo.UpdateVersion.IsGreaterThan(currentVersion);
        }

        public async Task<TeDownloadResult> LaunchUpdate(bool newInstallation, IntPtr scMainWindowHandle)
        {
            var result = TeDownloadResult.NoUpdateAvailable;
            try
            {
                var version = TcPackageVersion.Parse(GetVersion());
                // For a new installation the current version is taken as "0", so any published
                // UpdateVersion counts as newer. The real version is still used for the minimum
                // check below.
                TcPackageVersion currentVersion = newInstallation ? "0" : version;
                if (IsUpdateAvailable(currentVersion, out var updateInfo))
                {
                    // For example, running 2.0.0 with MinVersion 2.1.0 can't take the incremental
                    // update, so the user is offered the full installer instead. Answering No
                    // leaves the result at NoUpdateAvailable.
                    var isUpdateNeeded = updateInfo.MinVersion.IsGreaterThan(version);

                    if (isUpdateNeeded)
                    {
                        TcLogger.WriteError($"Installed version too old to update [Id:{TeMessageId.InstalledVersionTooOldToBeUpdated}]");

                        var dr = MessageBox.Show(Resources.InstalledVersionTooOld, Resources.CouldNotStartUpdate, MessageBoxButton.YesNo, MessageBoxImage.Hand);
                        if (dr == MessageBoxResult.Yes)
                        {
                            result = await DownloadAndInstallNewOnlineUpdate() ? TeDownloadResult.Success : TeDownloadResult.Failed;
                        }
                    }
                    else
                    {
                        result = ShowDownloadUi("DradaRio Cell", currentVersion, updateInfo, scMainWindowHandle);
                    }
                }
            }
            catch (Exception e)
            {
                TcLogger.WriteError($"Error during update installation [Id:{TeMessageId.ErrorDuringUpdateInstallation}]", e);
            }

            // After a new installation the whole application shuts down whatever the result, even
            // after an exception.
            if (newInstallation)
            {
                Application.Current.Shutdown();
            }

            return result;
        }

        internal static string GetVersion()
        {
            var asm = Assembly.GetExecutingAssembly();
            // Prefers the informational version text and otherwise uses the first three parts of
            // the assembly version, for example 3.1.4 from 3.1.4.0.
            return asm.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? asm.GetName().Version.ToString(3);
        }

        /// <summary>
        /// Gets the credentials and the change log through a new utilities instance whose
        /// repository cache is empty, so the repository is resolved again before the change log
        /// request. The dialog runs modally, and its view model carries the download result back.
        /// </summary>
        private TeDownloadResult ShowDownloadUi(string applicationName, TcPackageVersion currentVersion, TcUpdateInfo updateInfo, IntPtr scMainWindowHandle)
        {
            TcOnlineUpdateUtilities.GetUserNameAndPassword(out var userName, out var passWord);
            var utils = new TcOnlineUpdateUtilities(new TcRestClient());

            var changeLog = utils.GetChangeLog(userName, passWord, mArtifactory, updateInfo.ChangeLogName);
            var vm = new TcDownloadUpdateViewModel(applicationName, userName, passWord, currentVersion, mArtifactory, updateInfo, changeLog, mSettings, new TcFolderBrowser());
            var win = new TcDownloadUpdateView
            {
                DataContext = vm
            };

            // With a host window handle, the dialog is owned by that window and kept off the
            // taskbar. Without one, it stands alone.
            if (scMainWindowHandle != IntPtr.Zero)
            {
                var windowInteropHelper = new WindowInteropHelper(win);
                windowInteropHelper.Owner = scMainWindowHandle;
                win.ShowInTaskbar = false;
            }

            win.ShowDialog();

            return vm.DownloadResult;
        }
        
        /// <summary>
        /// Downloads the installer zip from Firstinstallation into targetDirectory, checks it
        /// against the X-Checksum-Sha256 response header and extracts it beside itself. A missing
        /// stream or an unknown length throws InvalidOperationException, and a missing or differing
        /// checksum throws TcChecksumMismatchException. Both reach
        /// DownloadAndInstallNewOnlineUpdate.
        /// </summary>
        private async Task DownloadNewOnlineUpdate(string targetDirectory)
        {
            var targetPath = Path.Combine(targetDirectory, "Valdano.DradaRio.Cell.Installer.zip");

            // The old zip is removed first because OpenWrite does not truncate, so bytes past the
            // new end would otherwise remain.
            if (File.Exists(targetPath))
            {
                File.Delete(targetPath);
            }

            // TrimEnd prevents a double slash whether or not the configured address ends in one.
            var url = mArtifactory.TrimEnd('/') + "/Firstinstallation/Valdano.DradaRio.Cell.Installer.zip";

            var request = WebRequest.Create(url) as HttpWebRequest;
            // Timeout is in milliseconds, so the response must start within 10 seconds.
            request.Timeout = 10000;
            var response = await Task<WebResponse>.Factory.FromAsync(request.BeginGetResponse, request.EndGetResponse, null);

            var buffer = new byte[4096];
            var checksum = response.Headers.GetValues("X-Checksum-Sha256");

            using (var targetFileStream = File.OpenWrite(targetPath))
            using (var responseStream = response.GetResponseStream())
            {
                var filesize = response.ContentLength;

                // ContentLength is -1 when the server sends no length, and that is handled as a
                // failed download.
                if (responseStream == null || filesize == -1)
                {
                    throw new InvalidOperationException();
                }

                // The body is copied in 4096-byte chunks until ReadAsync returns 0 at the end of
                // the stream.
                var read = await responseStream.ReadAsync(buffer, 0, buffer.Length);
                while (read > 0)
                {
                    await targetFileStream.WriteAsync(buffer, 0, read);
                    read = await responseStream.ReadAsync(buffer, 0, buffer.Length);
                }

                // The file is flushed and closed before hashing, so CreateCheckSum reads the
                // complete content.
                await targetFileStream.FlushAsync();
                targetFileStream.Close();
            }

            TcLogger.WriteInfo("Create Checksum");
            var computedChecksum = new TcChecksumGenerator().CreateCheckSum(targetPath);

            // The computed value is lowercase hex, so the header's first value must match it
            // exactly, including case. A file that can't be read gives an empty string and fails
            // this check.
            if (checksum == null || !computedChecksum.Equals(checksum.FirstOrDefault()))
            {
                    throw new TcChecksumMismatchException();
            }

            ZipFile.ExtractToDirectory(targetPath, targetDirectory);
        }

        /// <summary>
        /// Downloads the installer and starts it; false when that fails or is cancelled.
        /// </summary>
        private async Task<bool> DownloadAndInstallNewOnlineUpdate()
        {
            TcLogger.WriteInfo("Starting download of new Online update");

            // Each run uses a fresh VALDANOUpdate folder under the temp path, and leftovers from
            // an earlier run are deleted first. Any failure removes the folder again, but on
            // success it stays because the started installer runs from it.
            var downloadPath = Path.Combine(Path.GetTempPath(), "VALDANOUpdate");

            if (Directory.Exists(downloadPath))
            {
                Directory.Delete(downloadPath, true);
            }

            Directory.CreateDirectory(downloadPath);

            try
            {
                await DownloadNewOnlineUpdate(downloadPath);

                InstallFrom(downloadPath);
                return true;
            }
            catch (OperationCanceledException)
            {
                Directory.Delete(downloadPath, true);
            }
            catch (TcChecksumMismatchException)
            {
                TcLogger.WriteError($"Checksum incorrect. [Id:{TeMessageId.CheckSumNotCorrect}]");
                Directory.Delete(downloadPath, true);
            }
            catch (TcUpdateInstallationException)
            {
                Directory.Delete(downloadPath, true);
            }
            catch (Exception ex)
            {
                TcLogger.WriteError($"Error during download of online update. [Id:{TeMessageId.ErrorDuringDownloadOfOnlineUpdate}]", ex);
                Directory.Delete(downloadPath, true);
            }

            return false;
        }

        private static void InstallFrom(string directory)
        {
            // Looks only in the top level of the directory and requires exactly one installer.
            // None or several throw TcUpdateInstallationException, which the caller turns into
            // false.
            var setupExes = Directory.GetFiles(directory, "Valdano.DradaRio.Cell.Installer.exe").ToList();

            if (setupExes.Count == 0)
            {
                TcLogger.WriteError($"setup.exe was not found! [Id:{TeMessageId.SetupExeWasNotFound}]");
                throw new TcUpdateInstallationException();
            }

            if (setupExes.Count > 1)
            {
                TcLogger.WriteError($"Multiple setup.exe files found. No idea, which one to pick. [Id:{TeMessageId.MultipleSetupExeFilesFound}]");
                throw new TcUpdateInstallationException();
            }

            var setupExe = setupExes[0];
            TcLogger.WriteInfo($"Starting installation of online update");
            // ShellExecute returns a value of 32 or less when it fails or the user declines the elevation.
            if (ShellExecute(
                0,
                "runas",
                setupExe,
                "",
                "",
                5
                ).ToInt64() <= 32)
            {
                TcLogger.WriteError($"Installation could not be started. [Id:{TeMessageId.ErrorStartingTheInstallation}]");
                throw new TcUpdateInstallationException();
            }
            TcLogger.WriteInfo("Installation process started, closing updater.");
        }
        /// <summary>
        /// The server counts as reachable when a read stream to the artifactory address can be
        /// opened, and that stream is closed at once without reading. Any exception, including one
        /// from a malformed address, gives false.
        /// </summary>
        private bool CheckForInternetConnection()
        {
            try
            {
                TcLogger.WriteInfo("CheckForInternetConnection: Artifactory = " + mArtifactory + " .");
                using (var client = new WebClient())
                using (var stream = client.OpenRead(mArtifactory))
                {
                    return true;
                }
            }
            catch
            {
                TcLogger.WriteInfo("CheckForInternetConnection() no connection.");
                return false;
            }
        }
    }
}
