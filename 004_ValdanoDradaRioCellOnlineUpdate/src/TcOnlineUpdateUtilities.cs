/*
 * Talks to the update server through one shared REST client. It finds which repository a user may
 * read, fetches that repository's update description and localized change log, and works out which
 * package files still need installing. Every request path resolves the repository first, and the
 * result is cached per user name, so later calls skip the probing. Each request sets the client's
 * EndPoint just before MakeRequest, so calls on one instance must not overlap. Static helpers wrap
 * the stored credentials, read the locally installed packages through an external tool and check
 * for administrator rights.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.DradaRio.Cell.TechnologyBase.Credentials;

namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    public class TcOnlineUpdateUtilities
    {
        private readonly TiRestClient mRestClient;
        /// <summary>
        /// Maps a user name to its repository path once a probe succeeds, and lives as long as this
        /// instance.
        /// </summary>
        private readonly Dictionary<string, string> mUserRepository;
        private const string UPDATE_INFO_FILE = "updateinfo.json";
        private const string REPOSITORIES_INFO_FILE = "repositories.json";
        private const string ERROR_404 = "404";

        public TcOnlineUpdateUtilities(TiRestClient restClient)
        {
            mRestClient = restClient;
            mUserRepository = new Dictionary<string, string>();
        }

        public bool GetUpdateInfo(string userName, string passWord, string artifactory, out TcUpdateInfo updateInfo)
        {
            updateInfo = null;

            if (!GetUpdateRepository(userName, passWord, artifactory, out var updateRepository, out _))
            {
                TcLogger.WriteError($"Request for update info failed. User is unknown or not part of update group. [Id:{TeMessageId.RequestForUpdateInfoFailed}]");
                return false;
            }
            
            var sb = new StringBuilder();
            sb.Append(artifactory);
            sb.Append(updateRepository);
            sb.Append(UPDATE_INFO_FILE);

            mRestClient.EndPoint = sb.ToString();
            TcLogger.WriteInfo("Before MakeRequest. Endpoint = " + mRestClient.EndPoint);
            if (!mRestClient.MakeRequest(userName, passWord, out var response))
            {
                TcLogger.WriteError($"Request for update info failed. Request = {response} [Id:{TeMessageId.RequestForUpdateInfoFailed}]");
                return false;
            }

            updateInfo = JsonConvert.DeserializeObject<TcUpdateInfo>(response);
            return true;
        }



        /// <summary>
        /// Finds the repository the user may read by requesting updateinfo.json from each candidate
        /// listed on the server and keeping the first one that answers. A failure whose text
        /// contains "404" stops the search at once and sets isError404, while any other failure
        /// moves on to the next candidate. A false result with isError404 unset means that no
        /// candidate answered or that the list was empty.
        /// </summary>
        public bool GetUpdateRepository(string userName, string passWord, string artifactory, out string updateRepository, out bool isError404)
        {
            isError404 = false;

            // A cache hit skips all network requests, even when the password given now differs
            // from the one that succeeded.
            if (mUserRepository.TryGetValue(userName, out updateRepository))
            {
                TcLogger.WriteInfo("repository found in mUserRepositories.");
                return true;
            }

            var possibleRepositories = GetPossibleRepositories(artifactory);

            foreach (var possibleRepository in possibleRepositories)
            {
                TcLogger.WriteInfo("foreach (var possibleRepository in .... possibleRepository = " + possibleRepository);
                var sb = new StringBuilder();
                sb.Append(artifactory);
                sb.Append(possibleRepository);
                sb.Append(UPDATE_INFO_FILE);

                mRestClient.EndPoint = sb.ToString();
                TcLogger.WriteInfo("EndPoint = " + mRestClient.EndPoint);

                if (!mRestClient.MakeRequest(userName, passWord, out var response))
                {
                    TcLogger.WriteError($"MakeRequest failed: Response = {response} [Id:{TeMessageId.MakeRequestFailed}]");
                    // Here the response holds the exception message, so this check finds the
                    // status code inside that text.
                    if (!response.Contains(ERROR_404))
                    {
                        continue;
                    }

                    isError404 = true;
                    TcLogger.WriteError($"ERROR_404 detected: {response} [Id:{TeMessageId.Error404Detected}]");
                    return false;
                }

                // This is reached only after the cache lookup missed for this user name, so the
                // key is new.
                mUserRepository.Add(userName, possibleRepository);
                updateRepository = possibleRepository;
                return true;
            }

            return false;
        }

        public string GetChangeLog(string userName, string passWord, string artifactory, string changeLogName)
        {
            if (!GetUpdateRepository(userName, passWord, artifactory, out var updateRepository, out _))
            {
                return string.Empty;
            }

            // The suffix comes from the UI culture's two-letter language, except for Chinese,
            // which uses the full culture name so regional variants stay apart. For example,
            // changeLogName "ChangeLog" requests "ChangeLog-de.md" under de-DE and
            // "ChangeLog-zh-CN.md" under zh-CN. Any failure retries with "ChangeLog-en.md".
            var cultureInfo = Thread.CurrentThread.CurrentUICulture;
            var currentCulture = cultureInfo.TwoLetterISOLanguageName;

            if (currentCulture.Equals("zh"))
            {
                currentCulture = cultureInfo.Name;
            }

            var language = "-" + currentCulture + ".md";
            mRestClient.EndPoint = artifactory + updateRepository + changeLogName + language;
            if (!mRestClient.MakeRequest(userName, passWord, out var response))
            {
                TcLogger.WriteError("Request for " + language + " Changelog failed, trying to get english changelog.");
                language = "-en.md";
                mRestClient.EndPoint = artifactory + updateRepository + changeLogName + language;
                if (!mRestClient.MakeRequest(userName, passWord, out response))
                {
                    TcLogger.WriteError($"Request for fallback Changelog failed. [Id:{TeMessageId.RequestForFallbackChangelogFailed}]");
                    return string.Empty;
                }
                return response;
            }
            return response;
        }

        /// <summary>
        /// Removes the stored login, so the next GetUserNameAndPassword prompts again.
        /// </summary>
        public static void DeleteCredentials()
        {
            var cm = new TcCredentialManagement();
            cm.DeleteCredentials();
        }

        /// <summary>
        /// Reads the stored credentials or prompts for them, and returns false only when the prompt
        /// was cancelled, leaving both outputs empty.
        /// </summary>
        public static bool GetUserNameAndPassword(out string userName, out string passWord)
        {
            userName = string.Empty;
            passWord = string.Empty;

            var cm = new TcCredentialManagement();
            
            TcLogger.WriteInfo($"Before cm.GetCredentials()");
            var credentials = cm.GetCredentials();

            if (credentials == null)
            {
                TcLogger.WriteInfo($"cm.GetCredentials() failed");
                return false;    
            }

            userName = credentials.UserName;
            passWord = credentials.Password;

            return true;
        }

        /// <summary>
        /// Returns the file names of packages that still need installing. It runs InstFWcmd.exe
        /// with "list -d -j", joins the output lines and parses them as a JSON array of installed
        /// packages. If packageName itself is installed, it returns only packages that are missing
        /// locally or whose installed SemanticVersion is not at least the offered Version.
        /// Otherwise it returns every offered file, and it does the same when the tool can't run or
        /// its output can't be parsed.
        /// </summary>
        public static List<string> GetPackageFileNames(string packageName, IEnumerable<TcPackageInfo> packages)
        {
            var returnValue = new List<string>();
            var standardOut = string.Empty;
            JArray installedPackages = null;
            try
            {
                var instFwCmd = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "VALDANO", "Installation", "InstFWcmd.exe");

                using (var p = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = instFwCmd,
                        Arguments = "list -d -j",
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true,
                    }
                })
                {
                    p.Start();

                    while (!p.StandardOutput.EndOfStream)
                    {
                        var line = p.StandardOutput.ReadLine();
                        // The output is read to the end before WaitForExit, so a full output pipe
                        // can't leave the child process blocked.
                        standardOut += line;
                    }

                    p.WaitForExit();
                }

                installedPackages = JArray.Parse(standardOut);
            }
            catch (Exception e)
            {
                TcLogger.WriteError($"Could not start InstFWcmd [Id:{ TeMessageId.CouldNotStartInstFWcmd}]", e);
            }

            if (installedPackages?.Children().FirstOrDefault(c => c.Value<string>("Id") == packageName) != null)
            {
                foreach (var package in packages)
                {
                    var installedPackage = installedPackages.Children().FirstOrDefault(c => c.Value<string>("Id") == package.Id);
                    // For example, installed 1.2.0 against offered 1.3.0 fails
                    // IsGreaterThanOrEqualTo, so the file is listed, while installed 1.3.0 is
                    // skipped.
                    if (installedPackage == null || TcPackageVersion.Parse(installedPackage.Value<string>("SemanticVersion")).IsGreaterThanOrEqualTo(package.Version) == false)
                    {
                        returnValue.Add(package.FileName);
                    }
                }
            }
            else
            {
                // Online update is newly installed, add all packages
                foreach (var p in packages)
                {
                    returnValue.Add(p.FileName);
                }
            }

            return returnValue;
        }


        /// <summary>
        /// Returns true only when the current Windows identity holds the built-in Administrators
        /// role. Any failure is logged and gives false.
        /// </summary>
        public static bool CurrentUserIsLocalAdmin()
        {
            var returnValue = false;
            try
            {
                using (var windowsIdentity = WindowsIdentity.GetCurrent())
                {
                    returnValue = new WindowsPrincipal(windowsIdentity).IsInRole(WindowsBuiltInRole.Administrator);
                    TcLogger.WriteInfo("CurrentUserIsLocalAdmin(): User logged on as local administrator.");
                }
            }
            catch (Exception)
            {
                TcLogger.WriteError($"CurrentUserIsLocalAdmin() failed. [Id:{TeMessageId.CurrentUserIsLocalAdminFailed}]");
            }

            return returnValue;
        }

        /// <summary>
        /// Downloads Firstinstallation/repositories.json without credentials and returns its JSON
        /// list of repository paths. Each path is later placed between the artifactory address and
        /// a file name. On failure it returns an empty list, so callers find no repository.
        /// </summary>
        private List<string> GetPossibleRepositories(string artifactory)
        {
            TcLogger.WriteInfo("Start of GetPossibleRepositories. artifactory = " + artifactory);
            var sb = new StringBuilder();
            sb.Append(artifactory);
            sb.Append("Firstinstallation/");
            sb.Append(REPOSITORIES_INFO_FILE);

            var possibleRepositories = new List<string>();

            mRestClient.EndPoint = sb.ToString();
            TcLogger.WriteInfo("Before MakeRequest. Endpoint = " + mRestClient.EndPoint);
            if (!mRestClient.MakeRequest("", "", out var response))
            {
                TcLogger.WriteError($"MakeRequest failed: response = {response} [Id:{TeMessageId.MakeRequestFailed}]");
                TcLogger.WriteError($"GetPossibleRepositories failed. [Id:{TeMessageId.GetPossibleRepositoriesFailed}]");
                return possibleRepositories;
            }

            possibleRepositories = JsonConvert.DeserializeObject<List<string>>(response);
            TcLogger.WriteInfo("Repositories were successfully built");
            var counter = 0;
            foreach (var element in possibleRepositories)
            {
                TcLogger.WriteInfo($"Repository{counter} : {element}");
                counter++;
            }

            return possibleRepositories;
        }
    }
}
