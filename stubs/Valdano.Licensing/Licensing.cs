// Stand-in for Valdano.Licensing, the client of the licence server, written from its caller
// TcAddinLicenseHelper. Not the original library. There is no licence server here: every check,
// allocation and release is refused with error code 200 (no licence).
using System.Linq;
using Valdano.Licensing.Base;
using Valdano.Licensing.Base.Results;

namespace Valdano.Licensing
{
    /// <summary>Checks and allocates licences at the licence server.</summary>
    public static class TcLicensing
    {
        private const int NO_LICENSE = 200;

        /// <summary>Checks a licence; always refused.</summary>
        public static TcLicensingCheckResult CheckLicense(byte[] challenge, TcLicenseItem item, TcLicenseItem demoItem, bool allowDemo, string serverName, bool localOnly)
        {
            return Refused();
        }

        /// <summary>Allocates a licence; always refused.</summary>
        public static TcLicensingCheckResult AllocateLicense(byte[] challenge, TcLicenseItem item, TcLicenseItem demoItem, bool allowDemo, string serverName, bool localOnly)
        {
            return Refused();
        }

        /// <summary>Releases every allocated licence; always refused.</summary>
        public static TcLicensingCheckResult ReleaseAllHandles()
        {
            return Refused();
        }

        private static TcLicensingCheckResult Refused()
        {
            return new TcLicensingCheckResult(false, NO_LICENSE, "No licence server is available.", null);
        }
    }

    /// <summary>Builds the response the licence server signs for a check.</summary>
    public static class TcResponseProvider
    {
        /// <summary>The challenge followed by the firm code, the product code and the status.</summary>
        public static byte[] GetLicenseCheckResponse(byte[] challenge, TcLicenseItem item, bool status)
        {
            return challenge
                .Concat(System.BitConverter.GetBytes(item.FirmCode))
                .Concat(System.BitConverter.GetBytes(item.ProductCode))
                .Concat(new[] { status ? (byte)1 : (byte)0 })
                .ToArray();
        }
    }
}

namespace Valdano.Licensing.Base
{
    /// <summary>A licence: firm code and product code.</summary>
    public class TcLicenseItem
    {
        /// <summary>Creates the licence item.</summary>
        public TcLicenseItem(uint firmCode, uint productCode)
        {
            FirmCode = firmCode;
            ProductCode = productCode;
        }

        /// <summary>The firm code.</summary>
        public uint FirmCode { get; }

        /// <summary>The product code.</summary>
        public uint ProductCode { get; }
    }
}

namespace Valdano.Licensing.Base.ChallengeResponse
{
    /// <summary>A result that carries the server's signed response.</summary>
    public class TcChallengeResponseBaseResult
    {
        /// <summary>Creates the result.</summary>
        public TcChallengeResponseBaseResult(byte[] response)
        {
            Response = response;
        }

        /// <summary>The signed response.</summary>
        public byte[] Response { get; }
    }
}

namespace Valdano.Licensing.Base.Results
{
    using Valdano.Licensing.Base.ChallengeResponse;

    /// <summary>The result of a licence check.</summary>
    public class TcLicensingCheckResult : TcChallengeResponseBaseResult
    {
        /// <summary>Creates the result.</summary>
        public TcLicensingCheckResult(bool status, int errorCode, string errorText, byte[] response)
            : base(response)
        {
            Status = status;
            ErrorCode = errorCode;
            ErrorText = errorText;
        }

        /// <summary>Whether the check succeeded.</summary>
        public bool Status { get; }

        /// <summary>The error code; 200 is no licence.</summary>
        public int ErrorCode { get; }

        /// <summary>The error text.</summary>
        public string ErrorText { get; }
    }
}
