/*
 * Defines Win32 result codes that Windows credential prompts report, plus combinable flags that
 * shape such a prompt.
 */
using System;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials.Natives
{
    internal enum TeCredentialUIReturnCodes : uint
    {
        Success = 0,

        /// <summary>
        /// This code is written in decimal while the others are hexadecimal; it equals the Win32
        /// cancel code.
        /// </summary>
        Cancelled = 1223,
        NoSuchLogonSession = 0x0520,
        NotFound = 0x0490,
        InvalidAccountName = 0x0523,
        InsufficientBuffer = 0x007A,
        InvalidParameter = 0x0057,
        InvalidFlags = 0x03EC
    }

    /// <summary>
    /// The Flags attribute lets members be OR-combined into one prompt option value.
    /// </summary>
    [Flags]
    internal enum TePromptForWindowsCredentialsFlags : uint
    {
        GenericCredentials = 0x00001,
        ShowCheckbox = 0x00002,
        AuthpackageOnly = 0x00010,
        InCredOnly = 0x00020,
        EnumerateAdmins = 0x00100,
        EnumerateCurrentUser = 0x00200,
        SecurePrompt = 0x01000,
        Pack32Wow = 0x10000000
    }
}
