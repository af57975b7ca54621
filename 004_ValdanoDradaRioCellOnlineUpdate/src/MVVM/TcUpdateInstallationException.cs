/*
 * Raised by InstallFrom when setup.exe is missing, ambiguous or fails to start.
 */
using System;

namespace Valdano.DradaRio.Cell.OnlineUpdate.MVVM
{
    internal class TcUpdateInstallationException : ApplicationException
    {
        public TcUpdateInstallationException()
        {
        }
    }
}
