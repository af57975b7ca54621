using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using Valdano.DradaRio.Cell.TechnologyBase.Credentials.Natives;

namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials
{
    /// <summary>
    /// Reads, writes and deletes generic credentials in the Windows credential store and asks the
    /// user for credentials with the Windows prompt.
    /// </summary>
    public static class TcCredentialManager
    {
        private const int ERROR_NOT_FOUND = 1168;

        private const int MAX_LENGTH = 513;

        /// <summary>
        /// Reads the generic credential stored for the application; null when none is stored.
        /// </summary>
        /// <exception cref="Win32Exception">the store failed for another reason</exception>
        public static Credentials.TcCredential ReadCredential(string applicationName)
        {
            if (!Advapi32.CredRead(applicationName, TeCredentialType.Generic, 0, out var handle))
            {
                var error = Marshal.GetLastWin32Error();
                if (error == ERROR_NOT_FOUND)
                {
                    return null;
                }

                throw new Win32Exception(error);
            }

            using (handle)
            {
                var credential = handle.GetCredential();
                var password = credential.CredentialBlob == IntPtr.Zero
                    ? string.Empty
                    : Marshal.PtrToStringUni(credential.CredentialBlob, (int)credential.CredentialBlobSize / 2);
                return new Credentials.TcCredential(credential.Type, applicationName, credential.UserName, password, credential.Comment);
            }
        }

        /// <summary>
        /// Stores the user name and the secret as the generic credential of the application,
        /// replacing one stored before.
        /// </summary>
        /// <exception cref="Win32Exception">the store refused the credential</exception>
        public static void WriteCredential(string applicationName, string userName, string secret, TeCredentialPersistence persistence)
        {
            var credential = new Natives.TcCredential
            {
                Type = TeCredentialType.Generic,
                TargetName = applicationName,
                UserName = userName,
                CredentialBlobSize = (uint)Encoding.Unicode.GetByteCount(secret ?? string.Empty),
                CredentialBlob = Marshal.StringToCoTaskMemUni(secret ?? string.Empty),
                Persist = persistence
            };

            try
            {
                if (!Advapi32.CredWrite(ref credential, 0))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            finally
            {
                Marshal.FreeCoTaskMem(credential.CredentialBlob);
            }
        }

        /// <summary>
        /// Deletes the generic credential of the application; nothing happens when none is stored.
        /// </summary>
        /// <exception cref="Win32Exception">the store failed for another reason</exception>
        public static void DeleteCredential(string applicationName)
        {
            if (!Advapi32.CredDelete(applicationName, TeCredentialType.Generic, 0))
            {
                var error = Marshal.GetLastWin32Error();
                if (error != ERROR_NOT_FOUND)
                {
                    throw new Win32Exception(error);
                }
            }
        }

        /// <summary>
        /// Asks the user for a user name and a password; null when the user cancels.
        /// The result tells whether the user ticked the save box (Hidden when it was not shown).
        /// </summary>
        /// <exception cref="Win32Exception">the prompt failed</exception>
        public static TcCredentialResult PromptForCredentials(IntPtr owner, string messageText, string captionText, string userName, TeCredentialSaveOption saveCredential)
        {
            var info = new TcCredUiInfo { Parent = owner, MessageText = messageText, CaptionText = captionText };
            info.Size = Marshal.SizeOf(info);
            var flags = TePromptForWindowsCredentialsFlags.GenericCredentials;
            if (saveCredential != TeCredentialSaveOption.Hidden)
            {
                flags |= TePromptForWindowsCredentialsFlags.ShowCheckbox;
            }

            var save = saveCredential == TeCredentialSaveOption.Selected;
            uint authPackage = 0;
            var inBuffer = IntPtr.Zero;
            var inBufferSize = 0;
            try
            {
                if (!string.IsNullOrEmpty(userName))
                {
                    // The first call only reports the size the packed user name needs.
                    CredUi.CredPackAuthenticationBuffer(0, userName, string.Empty, IntPtr.Zero, ref inBufferSize);
                    inBuffer = Marshal.AllocCoTaskMem(inBufferSize);
                    if (!CredUi.CredPackAuthenticationBuffer(0, userName, string.Empty, inBuffer, ref inBufferSize))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                }

                var result = CredUi.CredUIPromptForWindowsCredentials(ref info, 0, ref authPackage, inBuffer, (uint)inBufferSize,
                    out var outBuffer, out var outBufferSize, ref save, flags);
                if (result == TeCredentialUIReturnCodes.Cancelled)
                {
                    return null;
                }

                if (result != TeCredentialUIReturnCodes.Success)
                {
                    throw new Win32Exception((int)result);
                }

                try
                {
                    return UnpackCredentials(outBuffer, outBufferSize, saveCredential == TeCredentialSaveOption.Hidden
                        ? TeCredentialSaveOption.Hidden
                        : save ? TeCredentialSaveOption.Selected : TeCredentialSaveOption.Unselected);
                }
                finally
                {
                    Marshal.FreeCoTaskMem(outBuffer);
                }
            }
            finally
            {
                Marshal.FreeCoTaskMem(inBuffer);
            }
        }

        private static TcCredentialResult UnpackCredentials(IntPtr buffer, uint bufferSize, TeCredentialSaveOption saved)
        {
            int userNameLength = MAX_LENGTH, domainLength = MAX_LENGTH, passwordLength = MAX_LENGTH;
            var userName = new StringBuilder(userNameLength);
            var domain = new StringBuilder(domainLength);
            var password = new StringBuilder(passwordLength);
            if (!CredUi.CredUnPackAuthenticationBuffer(0, buffer, bufferSize, userName, ref userNameLength, domain, ref domainLength, password, ref passwordLength))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            return new TcCredentialResult(userName.ToString(), password.ToString(), domain.ToString(), saved);
        }
    }
}
