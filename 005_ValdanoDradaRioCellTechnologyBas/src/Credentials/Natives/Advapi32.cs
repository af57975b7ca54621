/*
 * Declares P/Invoke entry points into the Windows Credential Manager for reading, writing,
 * deleting and enumerating stored credentials.
 */
using System;
using System.Runtime.InteropServices;

namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials.Natives
{
    internal static class Advapi32
    {
        /// <summary>
        /// Windows allocates the credential buffer returned through the handle, and CredFree
        /// releases it; SetLastError lets callers read the failure code with
        /// Marshal.GetLastWin32Error after a false return.
        /// </summary>
        [DllImport("Advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredRead(string target, TeCredentialType type, int reservedFlag, out TcCredentialSafeHandle credentialPtr);

        [DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredDelete(string target, TeCredentialType type, int reservedFlag);

        [DllImport("Advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredWrite([In] ref TcCredential userCredential, [In] uint flags);

        /// <summary>
        /// With the Unicode charset, the runtime binds this undecorated entry point to the
        /// wide-character CredEnumerateW export.
        /// </summary>
        [DllImport("advapi32", EntryPoint = "CredEnumerate", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredEnumerate(string filter, int flag, out int count, out TcCredentialSafeHandle pCredentials);

        [DllImport("Advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
        public static extern bool CredFree([In] IntPtr cred);
    }
}
