/*
 * Thrown by DownloadFile when a downloaded package's checksum differs from the server's header
 * value.
 */
using System;

namespace Valdano.DradaRio.Cell.OnlineUpdate.MVVM
{
    internal class TcChecksumMismatchException : ApplicationException
    {
        public TcChecksumMismatchException()
        {
        }
    }
}
