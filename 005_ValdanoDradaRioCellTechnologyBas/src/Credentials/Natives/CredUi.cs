/*
 * Declares the P/Invoke entry points of the Windows credential UI library (credui.dll). One shows
 * the Windows credential prompt; TcCredUiInfo is passed to it by reference to set the parent
 * window, message, caption and banner. The other two pack a user name and password into an
 * authentication buffer and unpack such a buffer back into strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials.Natives
{
    /// <summary>
    /// The native CREDUI_INFOW structure that sets the owner and the texts of the prompt.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct TcCredUiInfo
    {
        /// <summary>
        /// Holds the byte size of the structure, which the native API expects to be set before the
        /// call.
        /// </summary>
        public int Size;
        public IntPtr Parent;
        public string MessageText;
        public string CaptionText;
        public IntPtr Banner;
    }

    internal static class CredUi
    {
        [DllImport("credui.dll", EntryPoint = "CredUIPromptForWindowsCredentialsW", CharSet = CharSet.Unicode)]
        public static extern TeCredentialUIReturnCodes CredUIPromptForWindowsCredentials(ref TcCredUiInfo uiInfo, int authError, ref uint authPackage,
            IntPtr inAuthBuffer, uint inAuthBufferSize, out IntPtr outAuthBuffer, out uint outAuthBufferSize, ref bool save, TePromptForWindowsCredentialsFlags flags);

        /// <summary>
        /// With a zero buffer pointer the call fails and writes the needed size into
        /// packedCredentialsSize, so a caller sizes the buffer first and then calls again.
        /// </summary>
        [DllImport("credui.dll", EntryPoint = "CredPackAuthenticationBufferW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredPackAuthenticationBuffer(int flags, string userName, string password, IntPtr packedCredentials, ref int packedCredentialsSize);

        /// <summary>
        /// Each max* argument passes in the capacity of its StringBuilder in characters and
        /// receives the length actually written.
        /// </summary>
        [DllImport("credui.dll", EntryPoint = "CredUnPackAuthenticationBufferW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredUnPackAuthenticationBuffer(int flags, IntPtr authBuffer, uint authBufferSize, StringBuilder userName, ref int maxUserName,
            StringBuilder domainName, ref int maxDomainName, StringBuilder password, ref int maxPassword);
    }
}
