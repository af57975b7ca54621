/*
 * Holds a native credential pointer, reads the memory it points to as a TcCredential structure,
 * and on release passes the pointer to Advapi32.CredFree.
 */
using System;
using System.Runtime.InteropServices;

namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials.Natives
{
    internal sealed class TcCredentialSafeHandle : Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Passing true marks the handle as owned, so ReleaseHandle runs when the handle is
        /// disposed or finalized.
        /// </summary>
        public TcCredentialSafeHandle() : base(true)
        {
        }

        public TcCredential GetCredential()
        {
            if (!IsInvalid)
            {
                return Marshal.PtrToStructure<TcCredential>(handle);
            }
            throw new InvalidOperationException("Invalid CriticalHandle!");
        }

        protected override bool ReleaseHandle()
        {
            return Advapi32.CredFree(handle);
        }
    }
}
