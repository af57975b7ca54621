/*
 * Asks a license helper whether each of three modules is licensed, and caches each answer as a
 * flag. Allocation of each module goes through the same helper. Create is the only way to build an
 * instance and fills the flags before returning, and CheckLicenses can be run again later to
 * refresh them.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase.Licensing
{
    /// <summary>
    ///     With these Information we know, which Types of Modules are Licensed.
    /// </summary>
    /// <remarks>
    ///     Provide a Property for each Module we need.
    /// </remarks>
    public class TcModuleLicenses
    {
        /// <summary>
        /// The helper is supplied by the caller, so the flags come from whichever implementation is
        /// passed in.
        /// </summary>
        private readonly TiLicenseHelper mLicenseHelper;

        public bool CuttingLicensed { get; private set; }

        public bool WeldingLicensed { get; private set; }

        public bool FixtureLicensed { get; private set; }

        public static TcModuleLicenses Create(TiLicenseHelper licenseHelper)
        {
            var licensing = new TcModuleLicenses(licenseHelper);
            licensing.CheckLicenses();
            return licensing;
        }

        private TcModuleLicenses(TiLicenseHelper licenseHelper)
        {
            mLicenseHelper = licenseHelper;
        }

        /// <summary>
        /// A flag is true only for a result of Ok; any other result, including an error code,
        /// leaves it false. Each flag comes from a separate helper call.
        /// </summary>
        public void CheckLicenses()
        {
            CuttingLicensed = mLicenseHelper.CheckModuleLicense(TeModuleProductCodes.ModuleLaserCutting) == TeLicenseCheckResults.Ok;
            WeldingLicensed = mLicenseHelper.CheckModuleLicense(TeModuleProductCodes.ModuleLaserWelding) == TeLicenseCheckResults.Ok;
            FixtureLicensed = mLicenseHelper.CheckModuleLicense(TeModuleProductCodes.ModuleFixture) == TeLicenseCheckResults.Ok;
        }

        /// <summary>
        /// The allocation outcome is only returned; the cached flags are not changed by it.
        /// </summary>
        public bool AllocateCuttingLicense()
        {
            return mLicenseHelper.CheckAndAllocateModuleLicense(TeModuleProductCodes.ModuleLaserCutting) == TeLicenseCheckResults.Ok;
        }

        public bool AllocateWeldingLicense()
        {
            return mLicenseHelper.CheckAndAllocateModuleLicense(TeModuleProductCodes.ModuleLaserWelding) == TeLicenseCheckResults.Ok;
        }

        public bool AllocateFixtureLicense()
        {
            return mLicenseHelper.CheckAndAllocateModuleLicense(TeModuleProductCodes.ModuleFixture) == TeLicenseCheckResults.Ok;
        }
    }
}
