/*
 * Declares numeric product, machine and module codes and the license check results for a helper
 * that checks, allocates and releases licenses by those codes.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase.Licensing
{
    public enum TeProductCode
    {
        Cell = 51001,
        CellDemo = 51000,

        SpaceClaim = 15008
    }

    public enum TeMachineProductCodes
    {
        TruLaserCell3000L34 = 51100,
        TruLaserCell5030L80 = 51101,
        TruLaserCell7000L13 = 51102,
        TruLaserCell7000L31 = 51103,
        TruLaserCell7040L58 = 51104,
        TruLaserCell7040L59 = 51105,
        TruLaserCell8030L60 = 51106,
        TruLasercell8030L45 = 51107,
        TruLaserCell5030L93 = 51108,
        Tlc1005 = 51109,
        Tlc6005 = 51110
    }

    public enum TeModuleProductCodes
    {
        ModuleLaserCutting = 51009,
        ModuleLaserWelding = 51010,
        ModuleFixture = 51011
    }

    /// <summary>
    /// Ok is zero and the failure reasons are nonzero, so a default-initialized result reads as Ok.
    /// </summary>
    public enum TeLicenseCheckResults
    {
        Ok = 0,
        NoLicense = 200,
        NoFreeLicense = 212
    }

    public interface TiLicenseHelper
    {
        /// <summary>
        /// Unlike the Check-only members, the CheckAndAllocate members also take a license, which
        /// pairs them with ReleaseAllAllocatedLicenses.
        /// </summary>
        TeLicenseCheckResults CheckAndAllocateProductiveLicense(TeProductCode productCode);
        TeLicenseCheckResults CheckModuleLicense(TeModuleProductCodes moduleProductCode);
        TeLicenseCheckResults CheckAndAllocateModuleLicense(TeModuleProductCodes moduleProductCode);
        TeLicenseCheckResults CheckMachineLicense(TeMachineProductCodes machineProductCode);
        /// <summary>
        /// This is the task-returning form of CheckMachineLicense and gives back the same result
        /// enum.
        /// </summary>
        System.Threading.Tasks.Task<TeLicenseCheckResults> CheckMachineLicenseAsync(TeMachineProductCodes machineProductCode);
        
        bool ReleaseAllAllocatedLicenses();
    }
}
