/*
 * Checks and allocates licenses for products, modules and machines through the licensing library,
 * using a challenge-response exchange. Each public check builds a license item from the firm code
 * and the product number and hands it to CheckLicenseInternal. That method sends a fresh random
 * challenge and calls the library under a shared lock. It then verifies the library's signed
 * response against the response expected for that challenge. A failed library call returns the
 * library's error code, and a response whose signature does not verify returns NoLicense.
 */
using System.Security.Cryptography;
using System.Threading.Tasks;
using Valdano.Licensing;
using Valdano.Licensing.Base;
using Valdano.Licensing.Base.ChallengeResponse;
using Valdano.Licensing.Base.Results;
using Valdano.DradaRio.Cell.TechnologyBase.Logging;

namespace Valdano.DradaRio.Cell.TechnologyBase.Licensing
{
    public class TcAddinLicenseHelper : TiLicenseHelper
    {
        private const uint CHALLENGE_SIZE = 256;

        private const uint FIRM_CODE = 6000102u;

        /// <summary>
        /// Static, so one lock serializes library calls from every instance and from the
        /// thread-pool work started by CheckMachineLicenseAsync.
        /// </summary>
        private static readonly object mSyncObject = new object();

        public TeLicenseCheckResults CheckAndAllocateProductiveLicense(TeProductCode productCode)
        {
            TcLicenseItem licenseItem = new TcLicenseItem(6000102u, (uint)productCode);
            return CheckLicenseInternal(licenseItem, true);
        }

        public TeLicenseCheckResults CheckModuleLicense(TeModuleProductCodes moduleProductCode)
        {
            TcLicenseItem licenseItem = new TcLicenseItem(6000102u, (uint)moduleProductCode);
            return CheckLicenseInternal(licenseItem);
        }

        public TeLicenseCheckResults CheckAndAllocateModuleLicense(TeModuleProductCodes moduleProductCode)
        {
            TcLicenseItem licenseItem = new TcLicenseItem(6000102u, (uint)moduleProductCode);
            return CheckLicenseInternal(licenseItem, true);
        }

        public TeLicenseCheckResults CheckMachineLicense(TeMachineProductCodes machineProductCode)
        {
            TcLicenseItem licenseItem = new TcLicenseItem(6000102u, (uint)machineProductCode);
            return CheckLicenseInternal(licenseItem, false);
        }

        public Task<TeLicenseCheckResults> CheckMachineLicenseAsync(TeMachineProductCodes machineProductCode)
        {
            // Runs the synchronous check on a thread-pool thread; the library call inside still
            // waits for the shared lock.
            return Task.Run(() => CheckMachineLicense(machineProductCode));
        }

        public bool ReleaseAllAllocatedLicenses()
        {
            // Only the status flag of the library's release result is returned; its error details
            // are dropped.
            return TcLicensing.ReleaseAllHandles().Status;
        }

        /// <summary>
        /// Fills a new array of the requested size with cryptographically random bytes, so no
        /// challenge can be predicted from earlier ones.
        /// </summary>
        private byte[] GetChallenge(uint size)
        {
            byte[] array = new byte[size];
            using (RandomNumberGenerator randomNumberGenerator = RandomNumberGenerator.Create())
            {
                randomNumberGenerator.GetBytes(array);
            }
            return array;
        }

        /// <summary>
        /// Uses RSA to check that signedResponse is a valid SHA-256 signature of expectedResponse
        /// under the built-in public key, and returns true only on a match.
        /// </summary>
        private static bool VerifyResponse(byte[] expectedResponse, byte[] signedResponse)
        {
            RSAParameters parameters = default(RSAParameters);
            parameters.Exponent = new byte[1] { 17 };
            // Placeholder for the 256 byte public key modulus of the license service.
            parameters.Modulus = new byte[256];
            RSACryptoServiceProvider rSACryptoServiceProvider = new RSACryptoServiceProvider();
            rSACryptoServiceProvider.ImportParameters(parameters);
            return rSACryptoServiceProvider.VerifyData(expectedResponse, SHA256.Create(), signedResponse);
        }

        private TeLicenseCheckResults CheckLicenseInternal(TcLicenseItem licenseItem, bool allocate = false)
        {
            // Each call gets a new challenge, so a response recorded for an earlier call will not
            // verify for this one.
            ChallengeAndDemoLicense(out var challenge, out var demoLicense);
            TcLicensingCheckResult result;
            if (allocate)
            {
                lock (mSyncObject)
                {
                    result = TcLicensing.AllocateLicense(challenge, licenseItem, demoLicense, false, "", true);
                }
            }
            else
            {
                lock (mSyncObject)
                {
                    result = TcLicensing.CheckLicense(challenge, licenseItem, demoLicense, true, "", true);
                }
            }
            // On a reported failure, the library's error code is cast straight to the result enum
            // and no signature check is made.
            if (!result.Status)
            {
                TcCellLogger.Error.Print(string.Format("Failed to check license: {0}, Code:{1}", result.ErrorText, result.ErrorCode), TeMessageId.NoLicense);
                return (TeLicenseCheckResults)result.ErrorCode;
            }
            // Recomputes locally what a genuine response for this challenge, item and status has
            // to be.
            byte[] licenseCheckResponse = TcResponseProvider.GetLicenseCheckResponse(challenge, licenseItem, result.Status);
            if (!VerifyResponse(licenseCheckResponse, ((TcChallengeResponseBaseResult)result).Response))
            {
                TcCellLogger.Error.Print(string.Format("Failed to check license: {0}, Code:{1}", result.ErrorText, result.ErrorCode), TeMessageId.NoLicense);
                return TeLicenseCheckResults.NoLicense;
            }
            // Even after a verified response, the returned value is still taken from the library's
            // ErrorCode.
            return (TeLicenseCheckResults)result.ErrorCode;
        }

        private void ChallengeAndDemoLicense(out byte[] challenge, out TcLicenseItem demoLicense)
        {
            challenge = GetChallenge(256u);
            // The demo license item uses the same firm code and is passed with the challenge to
            // every library call.
            demoLicense = new TcLicenseItem(6000102u, 51000u);
        }
    }
}
