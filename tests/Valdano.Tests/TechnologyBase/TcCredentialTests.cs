/*
 * Each credential test runs against its own store file. The constructor publishes that file's path
 * through the process-wide VALDANO_CREDENTIAL_STORE variable, and Dispose deletes it, so one test
 * never reads another's writes. The console prompt is driven by WithStandardInput, which points
 * file descriptor 0 at a temporary file of scripted lines for one call and then puts the original
 * input back. The tests cover overwriting and deleting entries, prompt answers and end of input,
 * and the events raised while beta mode is evaluated.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.DradaRio.Cell.TechnologyBase.Credentials;
using Xunit;

namespace Valdano.Tests.TechnologyBase
{
    /// <summary>
    /// Runs each test against its own credential store file, and can answer the console prompt by
    /// putting a file in place of standard input.
    /// </summary>
    public class TcCredentialTests : IDisposable
    {
        private const string APPLICATION_NAME = "DradaRio Cell Updater";
        /// <summary>
        /// xUnit builds a new instance for every test, so the GUID gives every test a store path no
        /// other test uses.
        /// </summary>
        private readonly string mStore = Path.Combine(Path.GetTempPath(), "credentials-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// This is set in the constructor so the variable is in place before any test body reaches
        /// the credential manager.
        /// </summary>
        public TcCredentialTests() => Environment.SetEnvironmentVariable("VALDANO_CREDENTIAL_STORE", mStore);

        /// <summary>
        /// File.Delete does not throw when the file is missing, so tests that never write a
        /// credential still dispose without error.
        /// </summary>
        public void Dispose() => File.Delete(mStore);

        /// <summary>
        /// These libc imports work on raw descriptors, so the redirection is seen by anything in
        /// the process that reads descriptor 0. They need a platform where libc can be loaded.
        /// </summary>
        [DllImport("libc")]
        private static extern int open(string path, int flags);

        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        [DllImport("libc")]
        private static extern int close(int fd);

        /// <summary>
        /// Runs action while standard input reads from a temporary file holding input, and returns
        /// its result. Descriptor 0 is shared by the whole process, so nothing else may read
        /// standard input during the call.
        /// </summary>
        internal static T WithStandardInput<T>(string input, Func<T> action)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, input);
            // This duplicate keeps the original input open while descriptor 0 is reused; it is -1
            // if dup fails.
            var saved = dup(0);
            // Flags 0 is O_RDONLY, so the file is opened for reading only.
            var replacement = open(file, 0);
            // dup2 closes whatever 0 referred to and makes 0 another handle on the file.
            dup2(replacement, 0);
            // Descriptor 0 now keeps the file open, so the handle returned by open is no longer
            // needed.
            close(replacement);
            try
            {
                return action();
            }
            finally
            {
                // When the duplicate exists, it is moved back onto 0 and then closed. Without it
                // there is no original to restore, so 0 is simply closed.
                if (saved >= 0)
                {
                    dup2(saved, 0);
                    close(saved);
                }
                else
                {
                    close(0);
                }

                // The file is deleted only after descriptor 0 stops referring to it.
                File.Delete(file);
            }
        }

        [Fact]
        public void WrittenCredentialIsReadBackUntilDeleted()
        {
            // A fresh store has no entry for the target.
            Assert.Null(TcCredentialManager.ReadCredential(APPLICATION_NAME));

            // The second write for the same target must replace the first, while the entry written
            // for another target in between is left alone.
            TcCredentialManager.WriteCredential(APPLICATION_NAME, "jane", "sécret", TeCredentialPersistence.LocalMachine);
            TcCredentialManager.WriteCredential("Other Application", "joe", "other", TeCredentialPersistence.Session);
            TcCredentialManager.WriteCredential(APPLICATION_NAME, "jane", "new secret", TeCredentialPersistence.LocalMachine);
            var credential = TcCredentialManager.ReadCredential(APPLICATION_NAME);

            Assert.Equal("jane", credential.UserName);
            Assert.Equal("new secret", credential.Password);
            Assert.Equal(TeCredentialType.Generic, credential.CredentialType);

            TcCredentialManager.DeleteCredential(APPLICATION_NAME);
            // Deleting an entry that is already gone must not throw.
            TcCredentialManager.DeleteCredential(APPLICATION_NAME);

            Assert.Null(TcCredentialManager.ReadCredential(APPLICATION_NAME));
            Assert.Equal("other", TcCredentialManager.ReadCredential("Other Application").Password);
        }

        [Fact]
        public void PromptReturnsTheAnswerAndNullWithoutInput()
        {
            // Each line answers one prompt in order: user name, then password.
            var answered = WithStandardInput("jane\nsecret\n", () =>
                TcCredentialManager.PromptForCredentials(IntPtr.Zero, "Enter your credentials", APPLICATION_NAME, null, TeCredentialSaveOption.Selected));
            // An empty first line, with "joe" passed as the default name, yields "joe" as the user
            // name.
            var hidden = WithStandardInput("\nsecret\n", () =>
                TcCredentialManager.PromptForCredentials(IntPtr.Zero, "Enter your credentials", APPLICATION_NAME, "joe", TeCredentialSaveOption.Hidden));
            // Empty input ends the stream at the first read, and the prompt then returns null.
            var cancelled = WithStandardInput(string.Empty, () =>
                TcCredentialManager.PromptForCredentials(IntPtr.Zero, "Enter your credentials", APPLICATION_NAME, null, TeCredentialSaveOption.Selected));

            Assert.Equal("jane", answered.UserName);
            Assert.Equal("secret", answered.Password);
            // The save option passed in comes back unchanged in CredentialSaved.
            Assert.Equal(TeCredentialSaveOption.Selected, answered.CredentialSaved);
            Assert.Equal("joe", hidden.UserName);
            Assert.Equal(TeCredentialSaveOption.Hidden, hidden.CredentialSaved);
            Assert.Null(cancelled);
        }

        [Fact]
        public void BetaModeNeedsTheStoredUsersKey()
        {
            var settings = TcCellSettingsTests.CreateCellSettings();
            settings.SetBetaKeyEnabled(true);
            settings.SetBetaKey("wrong key");
            var betaMode = new TcBetaMode(settings);
            var reevaluations = 0;
            // Counting starts here, so the settings changes made before construction are not
            // counted.
            betaMode.ReevaluationRequired += (s, e) => reevaluations++;

            Assert.False(betaMode.GetIsEnabled());
            TcCredentialManager.WriteCredential(APPLICATION_NAME, "jane", "secret", TeCredentialPersistence.LocalMachine);
            // Storing a credential for the application still leaves beta mode off while the key is
            // wrong.
            Assert.False(betaMode.GetIsEnabled());
            Assert.False(betaMode.IsBetaKeyValid("wrong key"));

            settings.SetBetaKey("other key");
            settings.SetBetaKeyEnabled(false);

            // Two events are counted in all over the credential write and the two settings changes
            // made after subscribing.
            Assert.Equal(2, reevaluations);
        }
    }
}
