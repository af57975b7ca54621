/*
 * Gets the updater's login from the platform credential store under one fixed application name.
 * When nothing is stored it prompts the user, and it stores the answer when the user ticks the
 * save option. Reading, writing and the parameterless delete all use that same name, so deleting
 * makes the next GetCredentials prompt again.
 */
using System;
using Valdano.DradaRio.Cell.OnlineUpdate.Properties;
using Valdano.DradaRio.Cell.TechnologyBase.Credentials;

namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    public class TcCredentialManagement : IDisposable
    {
        private const string ApplicationName = "DradaRio Cell Updater";

        public void Dispose()
        {
        }

        public TcCredential GetCredentials()
        {
            TcLogger.WriteInfo("Before TcCredentialManager.ReadCredential. ApplicationName: " + ApplicationName);
            // A null result counts as nothing stored and leads to the prompt below.
            var credentials = TcCredentialManager.ReadCredential(ApplicationName);

            if (credentials == null)
            {
                TcLogger.WriteInfo("credentials == null");
                var cred = TcCredentialManager.PromptForCredentials(
                    IntPtr.Zero,
                    Resources.EnterCredentials,
                    ApplicationName,
                    null,
                    TeCredentialSaveOption.Selected);

                if (cred == null)
                {
                    TcLogger.WriteInfo("cred == null after PromptForCredentials");
                    // A cancelled prompt is passed on as null, and callers treat that as the user
                    // declining to log in.
                    return null;
                }

                if (cred.CredentialSaved == TeCredentialSaveOption.Selected)
                {
                    TcLogger.WriteInfo("The user saved the the credentials.");
                    // It is saved with LocalMachine persistence, so later calls find it without
                    // prompting.
                    TcCredentialManager.WriteCredential(ApplicationName, cred.UserName, cred.Password, TeCredentialPersistence.LocalMachine);
                }

                TcLogger.WriteInfo("Before new TcCredential(...)");
                // The prompted login is wrapped as a generic credential, so both branches return
                // the same type.
                credentials = new TcCredential(TeCredentialType.Generic, ApplicationName, cred.UserName, cred.Password, string.Empty);
            }

            return credentials;
        }

        public void WriteCredentials(string applicationName, string userName, string passWord)
        {
            TcCredentialManager.WriteCredential(applicationName, userName, passWord, TeCredentialPersistence.LocalMachine);
        }

        public void DeleteCredentials(string applicationName)
        {
            TcCredentialManager.DeleteCredential(applicationName);
        }

        public void DeleteCredentials()
        {
            TcCredentialManager.DeleteCredential(ApplicationName);
        }
    }
}
