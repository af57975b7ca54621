using System;
using System.Runtime.InteropServices;

namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials.Natives
{
    /// <summary>
    /// The native CREDENTIALW structure that CredRead returns and CredWrite takes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct TcCredential
    {
        public uint Flags;
        public TeCredentialType Type;
        public string TargetName;
        public string Comment;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
        // Size in bytes of the secret that CredentialBlob points to.
        public uint CredentialBlobSize;
        public IntPtr CredentialBlob;
        public TeCredentialPersistence Persist;
        public uint AttributeCount;
        public IntPtr Attributes;
        public string TargetAlias;
        public string UserName;
    }
}
