/*
 * Drives the update dialog. The Install and Download commands build a list of package files, then
 * download each one from the repository with the stored user and password. Each file's checksum is
 * checked against a response header before the file is unzipped. Install mode then starts the
 * single setup.exe elevated and raises CloseRequested; download-only mode opens the target folder
 * instead. The CanDownload, CanCancel and CanClose flags switch the buttons on and off, and
 * ResetUi restores them after every ending except a started install. A CancellationTokenSource
 * created for each run lets Cancel stop the awaited reads, and DownloadResult records the outcome
 * for the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Valdano.CascadedSettings;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.DradaRio.Cell.UI.MVVM;
using Valdano.DradaRio.Cell.UI.MVVM.Commands;

namespace Valdano.DradaRio.Cell.OnlineUpdate.MVVM
{
    public class TcDownloadUpdateViewModel : TcViewModel
    {
        /// <summary>
        /// Target folder of the current run: the temp "VALDANOUpdate" folder for Install, or a
        /// subfolder of the user's chosen folder for Download. Both commands rewrite it before
        /// running, and DeleteDownloadFolder removes it after a failure.
        /// </summary>
        private string                   mDownloadPath;
        private bool                     mCheckForUpdates;

        private readonly string                   mUser;
        private readonly string                   mPassword;
        private readonly string                   mArtifactory;
        private readonly TcUpdateInfo             mUpdateInfo;
        private readonly TiSettingsWritable mSettings;

        private string mProgressMessage;
        private int    mProgress;

        private bool mCanClose;
        private bool mCanCancel;
        private bool mCanDownload;

        private string mChangelog;
        /// <summary>
        /// Fixed at the start of each run. Its Count is the "of m" total shown in the progress
        /// message.
        /// </summary>
        private IList<string> mFileNames;
        /// <summary>
        /// Replaced on every run. A Cancel before the first run finds it null, and the
        /// null-conditional call then does nothing.
        /// </summary>
        private CancellationTokenSource mCancellationTokenSource;
        /// <summary>
        /// True only while the first file downloads. That file unzips into the download root, where
        /// InstallFrom looks for setup.exe; later files go under "content".
        /// </summary>
        private bool mIsMainPackage;
        private bool mDownloadOnly;
        /// <summary>
        /// One-based index of the file being downloaded, used only in the progress message.
        /// </summary>
        private int mCurrentFileCount;

        internal TcDownloadUpdateViewModel(
            string                               applicationName,
            string                               user,
            string                               password,
            TcPackageVersion                     currentVersion,
            string                               artifactory,
            TcUpdateInfo                         updateInfo,
            string                               changelog,
            TiSettingsWritable              settings,
            TiFolderBrowser                     folderBrowser)
        {
            mUser = user;
            mPassword = password;
            mArtifactory = artifactory;
            mUpdateInfo = updateInfo;
            mSettings = settings;

            mDownloadPath = Path.Combine(Path.GetTempPath(), "VALDANOUpdate");

            ApplicationName = string.Format(Properties.Resources.UpdateForApplicationName, applicationName);
            InstalledVersion = currentVersion.ToDisplayString();
            NewestVersion = updateInfo.UpdateVersion.ToDisplayString();

            DownloadCommand = new TcDelegateCommand(
                "Download",
                () =>
                {
                    mDownloadOnly = true;
                    // An empty result means the folder dialog was cancelled, so nothing is
                    // downloaded. mDownloadOnly stays true until InstallCommand resets it.
                    var tempDownloadPath = folderBrowser.GetDownloadFolder();
                    if (!string.IsNullOrEmpty(tempDownloadPath))
                    {
                        // For example, the chosen folder C:\Temp with NewestVersion "2.1" gives
                        // C:\Temp\DradaRio Cell 2.1 Installer.
                        mDownloadPath = Path.Combine(tempDownloadPath, "DradaRio Cell " + NewestVersion + " Installer");
                        Download();
                    }
                }
                );

            InstallCommand = new TcDelegateCommand(
                "Install",
                () =>
                {
                    // Reset because an earlier Download run may have pointed mDownloadPath at a
                    // user folder.
                    mDownloadPath = Path.Combine(Path.GetTempPath(), "VALDANOUpdate");
                    mDownloadOnly = false;
                    Download();
                }
                );

            CancelCommand = new TcDelegateCommand(
                "Cancel",
                Cancel
                );

            ProgressMessage = Properties.Resources.ClickDownloadToDownload;

            // ShowUpdateProperties is set only when the installed version compares greater than
            // "0".
            if (currentVersion.IsGreaterThan("0"))
            {
                ShowUpdateProperties = true;
            }

            CanDownload = true;
            CanClose = true;
            CanCancel = false;

            Changelog = changelog;

            mDownloadOnly = false;

            // Starts as Cancelled, so closing the dialog without running anything reports
            // Cancelled.
            DownloadResult = TeDownloadResult.Cancelled;

            this.CurrentUserIsLocalAdmin = TcOnlineUpdateUtilities.CurrentUserIsLocalAdmin();
            // Read once here; only the CheckForUpdates setter writes the value back.
            mCheckForUpdates = mSettings.GetCheckForUpdates();
        }

        public bool CurrentUserIsLocalAdmin { get; }

        public TcDelegateCommand InstallCommand { get; set; }

        public bool ShowUpdateProperties { get; set; }

        public string Changelog
        {
            get => mChangelog;
            set
            {
                if (mChangelog != value)
                {
                    mChangelog = value;
                    RaisePropertyChanged(nameof(Changelog));
                }
            }
        }

        /// <summary>
        /// Every change is written to the settings and saved at once, with no separate confirm
        /// step.
        /// </summary>
        public bool CheckForUpdates
        {
            get => mCheckForUpdates;
            set
            {
                if (mCheckForUpdates != value)
                {
                    mCheckForUpdates = value;
                    mSettings.SetCheckForUpdates(value);
                    mSettings.Save();
                    RaisePropertyChanged(nameof(CheckForUpdates));
                }
            }
        }

        public TeDownloadResult DownloadResult { get; private set; }

        public string NewestVersion { get; }

        public string InstalledVersion { get; }

        public string ApplicationName { get; set; }

        /// <summary>
        /// Initialised with an empty handler, so the event is never null even before the view
        /// subscribes.
        /// </summary>
        public event EventHandler CloseRequested = (c, e) => { };

        public TcDelegateCommand CancelCommand { get; set; }

        public TcDelegateCommand DownloadCommand { get; set; }

        public string ProgressMessage
        {
            get { return mProgressMessage; }
            set
            {
                if (mProgressMessage != value)
                {
                    mProgressMessage = value;
                    RaisePropertyChanged("ProgressMessage");
                }
            }
        }

        public int Progress
        {
            get { return mProgress; }
            set
            {
                if (mProgress != value)
                {
                    mProgress = value;
                    RaisePropertyChanged("Progress");
                }
            }
        }

        public bool CanClose
        {
            get { return mCanClose; }
            set
            {
                if (mCanClose != value)
                {
                    mCanClose = value;
                    RaisePropertyChanged("CanClose");
                }
            }
        }

        public bool CanDownload
        {
            get { return mCanDownload; }
            set
            {
                if (value != mCanDownload)
                {
                    mCanDownload = value;
                    RaisePropertyChanged("CanDownload");
                }
            }
        }

        public bool CanCancel
        {
            get { return mCanCancel; }
            set
            {
                if (mCanCancel != value)
                {
                    mCanCancel = value;
                    RaisePropertyChanged("CanCancel");
                }
            }
        }

        /// <summary>
        /// Invoked by the Cancel button and by the view on every window close. It signals the
        /// running download's token, and the await then throws OperationCanceledException inside
        /// Download. A Success result is kept so that closing after a started install does not
        /// overwrite it.
        /// </summary>
        private void Cancel()
        {
            TcLogger.WriteInfo("Update cancelled by user");
            mCancellationTokenSource?.Cancel();

            if (DownloadResult == TeDownloadResult.Success)
            {
                return;
            }
            DownloadResult = TeDownloadResult.Cancelled;
        }

        /// <summary>
        /// Because this is async void, every failure must be caught here or it escapes to the UI
        /// thread. The specific catch blocks come before the general Exception block so that each
        /// gets its own message and DownloadResult.
        /// </summary>
        private async void Download()
        {
            mCancellationTokenSource = new CancellationTokenSource();
            CanDownload = false;
            CanCancel = true;
            CanClose = false;
            Progress = 0;
            ProgressMessage = Properties.Resources.PrepareDownload;

            TcLogger.WriteInfo("Starting download of update");

            try
            {
                // Download-only takes every package's FileName as is. Install mode resolves the
                // names from PackageId through the utilities, after clearing the temp folder.
                if (mDownloadOnly)
                {
                    mFileNames = mUpdateInfo.Packages.Select(p => p.FileName).ToList();
                }
                else
                {
                    // Wiped first so that files from an earlier run cannot mix in; InstallFrom
                    // fails if the root holds anything other than exactly one setup.exe.
                    if (Directory.Exists(mDownloadPath))
                    {
                        Directory.Delete(mDownloadPath, true);
                    }
                    Directory.CreateDirectory(mDownloadPath);

                    mFileNames = TcOnlineUpdateUtilities.GetPackageFileNames(mUpdateInfo.PackageId, mUpdateInfo.Packages);
                }

                mCurrentFileCount = 1;
                mIsMainPackage = true;

                // Files download one after another. Only the first one counts as the main package.
                foreach (var file in mFileNames)
                {
                    await DownloadFile(file, mDownloadPath, mCancellationTokenSource.Token);
                    mIsMainPackage = false;
                    mCurrentFileCount++;
                }

                ProgressMessage = Properties.Resources.UpdateFinished;
                // The download-only branch below resets this to Cancelled through ResetUi, so the
                // caller sees Success only after an install was started.
                DownloadResult = TeDownloadResult.Success;

                if (mDownloadOnly)
                {
                    CanCancel = false;
                    CanClose = true;

                    ResetUi(Properties.Resources.UpdateFinished, TeDownloadResult.Cancelled);
                    // Starting a directory path through the shell opens it in a folder window for
                    // the user.
                    Process.Start(mDownloadPath);
                    return;
                }

                // InstallFrom throws TcUpdateInstallationException when it cannot start setup.
                // CloseRequested is raised only after a successful start, and the view then sets
                // DialogResult true and closes.
                InstallFrom(mDownloadPath);
                CloseRequested?.Invoke(this, EventArgs.Empty);
            }
            catch (OperationCanceledException)
            {
                // TaskCanceledException derives from OperationCanceledException, so cancelled
                // reads and writes also land here.
                ResetUi(Properties.Resources.DownloadCancelled, TeDownloadResult.Cancelled);
                DeleteDownloadFolder();
            }
            catch (TcChecksumMismatchException)
            {
                TcLogger.WriteError($"Checksum incorrect. [Id:{TeMessageId.CheckSumNotCorrect}]", null);
                ResetUi(Properties.Resources.CheckSumIncorrect, TeDownloadResult.Failed);
                DeleteDownloadFolder();
            }
            catch (TcUpdateInstallationException ex)
            {
                ResetUi(Properties.Resources.InstallationStartError, TeDownloadResult.Failed);
                TcLogger.WriteError($"{Properties.Resources.InstallationStartError} [Id:{TeMessageId.ErrorStartingTheInstallation}]", ex);
                DeleteDownloadFolder();
            }
            catch (UnauthorizedAccessException e)
            {
                // Unlike the other handlers, this one leaves the download folder in place.
                TcLogger.WriteError($"No access to download directory. [Id:{TeMessageId.NoAccessToDownloadDirectory}]", e);
                ResetUi(Properties.Resources.DirectoryAccessError, TeDownloadResult.Failed);
            }
            catch (Exception e)
            {
                TcLogger.WriteError($"Error during download of update. [Id:{TeMessageId.ErrorDuringDownloadOfUpdate}]", e);
                ResetUi(Properties.Resources.ErrorDownload, TeDownloadResult.Failed);
                DeleteDownloadFolder();
            }
        }

        /// <summary>
        /// Deletes the download folder after a failure or a cancel. A folder that is missing or
        /// locked stays and is logged: the handlers of the async void Download must not throw.
        /// </summary>
        private void DeleteDownloadFolder()
        {
            try
            {
                if (Directory.Exists(mDownloadPath))
                {
                    Directory.Delete(mDownloadPath, true);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                TcLogger.WriteError($"No access to download directory. [Id:{TeMessageId.NoAccessToDownloadDirectory}]", e);
            }
        }

        /// <summary>
        /// Shared ending for every path except a started install: it re-enables Download and Close,
        /// disables Cancel, clears progress and sets the given result.
        /// </summary>
        private void ResetUi(string progressMessage, TeDownloadResult downloadResult)
        {
            ProgressMessage = progressMessage;
            Progress = 0;
            CanCancel = false;
            CanClose = true;
            CanDownload = true;
            DownloadResult = downloadResult;
        }

        /// <summary>
        /// Imported so that InstallFrom can start setup with the "runas" verb, which asks Windows
        /// for elevation.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Windows service documentation.")]
        [DllImport("shell32.dll")]
        private static extern IntPtr ShellExecute(int hwnd, string cmd, string file, string param1, string param2, int swmode);

        /// <summary>
        /// Downloads one package, checks its checksum, unzips it and deletes the archive.
        /// Cancellation can stop it before the request or during any read or write. A checksum
        /// mismatch throws TcChecksumMismatchException, and an unusable response or an archive
        /// entry outside the target throws one of the exceptions Download catches.
        /// </summary>
        private async Task DownloadFile(string filePathRelativeToUpdateRepository, string targetDirectory, CancellationToken token)
        {
            // Checked first so that a cancel between two files stops before the next request.
            token.ThrowIfCancellationRequested();

            // Only the file name is kept, so "x/y.zip" is saved as targetDirectory\y.zip.
            var targetPath = Path.Combine(targetDirectory, Path.GetFileName(filePathRelativeToUpdateRepository));
            var targetFolder = Path.GetDirectoryName(targetPath);
            if (File.Exists(targetPath))
            {
                File.Delete(targetPath);
            }

            if (targetFolder != null && !Directory.Exists(targetFolder))
            {
                Directory.CreateDirectory(targetFolder);
            }

            // The URL is mArtifactory + "packages/" + the relative path, so mArtifactory must end
            // with a slash.
            var request = (HttpWebRequest)WebRequest.Create(mArtifactory + "packages/" + filePathRelativeToUpdateRepository);

            request.Timeout = 10000;
            request.Credentials = new NetworkCredential(mUser, mPassword);

            var response = await Task.Factory.FromAsync(
                request.BeginGetResponse,
                request.EndGetResponse,
                null);

            var buffer = new byte[4096];
            // WebHeaderCollection.GetValues returns null when the header is absent, which ends in
            // the mismatch exception after the download.
            var checksum = response.Headers.GetValues("X-Checksum-Sha256");

            using (var targetFileStream = File.OpenWrite(targetPath))
            using (var responseStream = response.GetResponseStream())
            {
                var contentLength = response.ContentLength;

                // A missing stream or an unknown length (-1) stops the download, because the
                // progress below divides by contentLength.
                if (responseStream == null || contentLength == -1)
                {
                    throw new InvalidOperationException();
                }

                var contentString = GetPrettySizeString(contentLength);

                // Start download
                Progress = 0;

                var currentSizeRead = 0;
                var size = await responseStream.ReadAsync(buffer, 0, buffer.Length, token);

                while (size > 0)
                {
                    await targetFileStream.WriteAsync(buffer, 0, size, token);

                    currentSizeRead += size;
                    size = await responseStream.ReadAsync(buffer, 0, buffer.Length, token);

                    // Percentage of the bytes written so far. For example, 2048 of 8192 bytes
                    // gives 25.
                    var progress = (int)(((double)currentSizeRead / contentLength) * 100.0);
                    Progress = progress;
                    ProgressMessage = string.Format(Properties.Resources.DownloadInProgress, progress, contentString, mCurrentFileCount, mFileNames.Count);
                }

                Progress = 100;

                await targetFileStream.FlushAsync(token);
                // Closed before hashing so that the whole file is on disk when the checksum is
                // computed.
                targetFileStream.Close();
            }

            //Checksum create
            TcLogger.WriteInfo("Create Checksum");

            ProgressMessage = Properties.Resources.CheckingCheckSum;

            // Compared with the first header value by exact, case-sensitive string equality.
            var computedChecksum = new TcChecksumGenerator().CreateCheckSum(targetPath);

            if (checksum == null || !computedChecksum.Equals(checksum.FirstOrDefault()))
            {
                throw new TcChecksumMismatchException();
            }

            // Later packages unzip into their own folder. For example, "driver.zip" goes to
            // targetDirectory\content\driver.
            if (!mIsMainPackage)
            {
                targetDirectory = Path.Combine(targetDirectory, "content", Path.GetFileNameWithoutExtension(targetPath));
            }

            // The trailing separator keeps the prefix check below from accepting a sibling folder
            // such as "VALDANOUpdate2".
            var baseDirectory = Path.GetFullPath(targetDirectory);
            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                baseDirectory += Path.DirectorySeparatorChar;
            }

            using (var zip = ZipFile.OpenRead(targetPath))
            {
                foreach (var zipFile in zip.Entries)
                {
                    var filePath = Path.GetFullPath(Path.Combine(targetDirectory, zipFile.FullName));

                    // An entry whose full path leaves baseDirectory raises InvalidDataException.
                    // The general handler in Download reports it and deletes the folder.
                    if (!filePath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidDataException();
                    }

                    if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    }

                    // Overwrite is on, so a later package can replace a file that an earlier one
                    // extracted.
                    zipFile.ExtractToFile(filePath, true);
                }
            }

            // The archive is removed in both modes, so the folder ends up holding only extracted
            // files.
            File.Delete(targetPath);
        }
        
        /// <summary>
        /// Searches only the top level of the folder, where the main package was unzipped. A
        /// setup.exe under "content" is never considered.
        /// </summary>
        private void InstallFrom(
            string directory)
        {
            var potentialSetups = Directory.GetFiles(directory, "setup.exe").ToList();

            if (potentialSetups.Count == 0)
            {
                TcLogger.WriteError($"setup.exe was not found! [Id:{TeMessageId.SetupExeWasNotFound}]", null);
                throw new TcUpdateInstallationException();
            }
            if (potentialSetups.Count > 1)
            {
                TcLogger.WriteError($"Multiple setup.exe files found. No idea, which one to pick. [Id:{TeMessageId.MultipleSetupExeFilesFound}]", null);
                throw new TcUpdateInstallationException();
            }

            var setupExePath = potentialSetups[0];

            TcLogger.WriteInfo($"Starting installation of update");

            // ShellExecute returns a value of 32 or less when it fails or the user declines the elevation.
            if (ShellExecute(0, "runas", setupExePath, "", "", 5).ToInt64() <= 32)
            {
                throw new TcUpdateInstallationException();
            }

            TcLogger.WriteInfo($"Installation process started, closing updater.");
            DownloadResult = TeDownloadResult.Success;
        }

        /// <summary>
        /// Divides by 1024 until the value is below 1024 or the unit reaches TB, then prints at
        /// most two decimals. For example, 1572864 bytes gives 1536 KB, then 1.5 MB.
        /// </summary>
        private string GetPrettySizeString(long fileSizeInBytes)
        {
            double fileSizeToShow = fileSizeInBytes;
            string[] sizes = { "B", "KB", "MB", "GB", "TB" };
            int order = 0;
            while (fileSizeToShow >= 1024 && order < sizes.Length - 1)
            {
                order++;
                fileSizeToShow = fileSizeToShow / 1024;
            }

            return $"{fileSizeToShow:0.##} {sizes[order]}";
        }
    }
}
