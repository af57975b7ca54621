/*
 * Implements the license helper interface by answering every check from a fixed list of integer
 * codes given at construction. No library, challenge, signature or lock is involved.
 */
using System.Linq;
using System.Threading.Tasks;

namespace Valdano.DradaRio.Cell.TechnologyBase.Licensing
{
    public class TcMockLicenseHelper : TiLicenseHelper
    {
        /// <summary>
        /// This one list serves all code kinds: each enum value is cast to int, so one number
        /// enables the product, module or machine code with that numeric value.
        /// </summary>
        private readonly int[] mEnabledCodes;

        /// <summary>
        /// With no arguments this is an empty array and every check returns NoLicense; an explicit
        /// null makes each check throw ArgumentNullException from Contains.
        /// </summary>
        public TcMockLicenseHelper(params int[] enabledCodes)
        {
            mEnabledCodes = enabledCodes;
        }

        public TeLicenseCheckResults CheckAndAllocateProductiveLicense(TeProductCode productCode)
        {
            if (!mEnabledCodes.Contains((int)productCode))
            {
                return TeLicenseCheckResults.NoLicense;
            }

            return TeLicenseCheckResults.Ok;
        }

        public TeLicenseCheckResults CheckModuleLicense(TeModuleProductCodes moduleProductCode)
        {
            if (!mEnabledCodes.Contains((int)moduleProductCode))
            {
                return TeLicenseCheckResults.NoLicense;
            }

            return TeLicenseCheckResults.Ok;
        }

        /// <summary>
        /// Allocation is not recorded, so this returns the same answer as CheckModuleLicense.
        /// </summary>
        public TeLicenseCheckResults CheckAndAllocateModuleLicense(TeModuleProductCodes moduleProductCode)
        {
            if (!mEnabledCodes.Contains((int)moduleProductCode))
            {
                return TeLicenseCheckResults.NoLicense;
            }

            return TeLicenseCheckResults.Ok;
        }

        public TeLicenseCheckResults CheckMachineLicense(TeMachineProductCodes machineProductCode)
        {
            if (!mEnabledCodes.Contains((int)machineProductCode))
            {
                return TeLicenseCheckResults.NoLicense;
            }

            return TeLicenseCheckResults.Ok;
        }

        /// <summary>
        /// There is no await, so the returned task is already completed when the method returns.
        /// </summary>
        public async Task<TeLicenseCheckResults> CheckMachineLicenseAsync(TeMachineProductCodes machineProductCode)
        {
            if (!mEnabledCodes.Contains((int)machineProductCode))
            {
                return TeLicenseCheckResults.NoLicense;
            }

            return TeLicenseCheckResults.Ok;
        }

        public bool ReleaseAllAllocatedLicenses()
        {
            // Nothing is ever held, so release always reports success.
            return true;
        }
    }
}
