/*
 * Maps a machine name string to the machine product code that CheckMachineLicense takes.
 */
using System;

namespace Valdano.DradaRio.Cell.TechnologyBase.Licensing
{
    public static class TcLicenseExtension
    {
        /// <summary>
        /// Matching is exact and case-sensitive, because a string switch compares with ordinal
        /// equality. Some pairs of names that differ only in model number share one returned code.
        /// </summary>
        public static TeMachineProductCodes ToMachineProductCode(this string machineName)
        {
            switch (machineName)
            {
                case "TruLaser_Cell_3000_L34":
                    return TeMachineProductCodes.TruLaserCell3000L34;
                case "TruLaser_Cell_5030_L80":
                    return TeMachineProductCodes.TruLaserCell5030L80;
                case "TruLaser_Cell_7020_L13":
                case "TruLaser_Cell_7040_L13":
                    return TeMachineProductCodes.TruLaserCell7000L13;
                case "TruLaser_Cell_7020_L31":
                case "TruLaser_Cell_7040_L31":
                    return TeMachineProductCodes.TruLaserCell7000L31;
                case "TruLaser_Cell_7040_L58":
                    return TeMachineProductCodes.TruLaserCell7040L58;
                case "TruLaser_Cell_7040_L59":
                    return TeMachineProductCodes.TruLaserCell7040L59;
                case "TruLaser_Cell_8030_L45":
                    return TeMachineProductCodes.TruLasercell8030L45;
                case "TruLaser_Cell_8030_L60":
                    return TeMachineProductCodes.TruLaserCell8030L60;
                case "TruLaser_Cell_5030_L93":
                    return TeMachineProductCodes.TruLaserCell5030L93;
                case "TLC1005":
                    return TeMachineProductCodes.Tlc1005;
                case "TLC6005":
                    return TeMachineProductCodes.Tlc6005;
                // Any other name throws ArgumentOutOfRangeException, including null or a name with
                // different casing or spacing. The exception's parameter name is the enum type
                // name, not the argument's name.
                default:
                    throw new ArgumentOutOfRangeException(nameof(TeMachineProductCodes), machineName, "Code " + machineName + " unknown");
            }
        }

    }
}
