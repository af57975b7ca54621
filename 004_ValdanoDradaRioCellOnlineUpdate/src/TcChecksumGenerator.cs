/*
 * Hashes a file's contents with SHA-256 and returns the digest as lowercase hexadecimal, so a
 * downloaded file can be compared with a checksum sent alongside it. Read and access failures are
 * logged and give an empty string instead of an exception.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Valdano.DradaRio.Cell.TechnologyBase;

namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    public class TcChecksumGenerator
    {
        public string CreateCheckSum(string filepath)
        {
            var result = string.Empty;

            using (var mySHA256 = SHA256.Create())
            {
                try
                {
                    var fileInfo = new FileInfo(filepath);
                    // Read-only, so a read-only file can be hashed; closed also when hashing throws.
                    using (var fileStream = fileInfo.OpenRead())
                    {
                        fileStream.Position = 0;
                        // BitConverter writes each byte as two uppercase hex digits joined by
                        // dashes, so the bytes 0xAB, 0x0F give "AB-0F".
                        result = BitConverter.ToString(mySHA256.ComputeHash(fileStream));
                    }
                }
                catch (IOException ioe)
                {
                    TcLogger.WriteError($"IO Exception on checking checksum [Id:{TeMessageId.IoExceptionOnCheckingCheckSum}]", ioe);
                }
                catch (UnauthorizedAccessException uae)
                {
                    TcLogger.WriteError($"UnauthorizedAccessException on checking checksum [Id:{TeMessageId.UnauthorizedAccessExceptionCheckingCheckSum}]", uae);
                }
            }

            // Removing the dashes and lowercasing turns "AB-0F" into "ab0f", so a full SHA-256
            // digest becomes 64 characters.
            result = result.Replace("-", string.Empty).ToLowerInvariant();
            return result;
        }
    }
}
