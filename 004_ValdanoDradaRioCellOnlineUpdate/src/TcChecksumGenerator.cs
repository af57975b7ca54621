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
                    var fileStream = fileInfo.Open(FileMode.Open);
                    fileStream.Position = 0;
                    result = BitConverter.ToString(mySHA256.ComputeHash(fileStream));             
                    fileStream.Close();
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

            result = result.Replace("-", string.Empty).ToLowerInvariant();
            return result;
        }
    }
}
