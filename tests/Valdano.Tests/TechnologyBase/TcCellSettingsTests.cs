/*
 * Tests for the cell-specific settings extensions on TcSettingsManager. CreateCellSettings puts a
 * Default layer built from the given XML fragment under four empty layers, User, Machine,
 * PersistentUser and Volatile, so other test classes can set values in any of these contexts
 * without files. The second test checks that every licence query fails and how the technology
 * selector then behaves.
 */
using System.Collections.Generic;
using Valdano.CascadedSettings;
using Valdano.CascadedSettings.Sources;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.DradaRio.Cell.TechnologyBase.Licensing;
using Valdano.MathLib.UnitsOfMeasurement;
using Valdano.MathLib.UnitsOfMeasurement.Facilities;
using Valdano.Tests.CascadedSettings;
using Xunit;

namespace Valdano.Tests.TechnologyBase
{
    public class TcCellSettingsTests
    {
        /// <summary>
        /// Layers registered later override earlier ones, so a value in Volatile wins over all
        /// others on read.
        /// </summary>
        internal static TcSettingsManager CreateCellSettings(string defaults = "") => new TcSettingsManager(
            (TcSettingsManagerTests.Xml(defaults), TcContexts.Default),
            (new TcEmptySource(), TcContexts.User),
            (new TcEmptySource(), TcContexts.Machine),
            (new TcEmptySource(), "PersistentUser"),
            (new TcEmptySource(), TcContexts.Volatile));

        [Fact]
        public void LengthsAreStoredInMillimetresAndFlagsOnlyWhenChanged()
        {
            var settings = CreateCellSettings("<Fixture><MaterialThickness>3</MaterialThickness></Fixture>");
            var changes = new List<string>();
            settings.SettingsChanged += (s, e) => changes.Add(e.Path);

            // The plain Default value 3 is read as millimetres.
            Assert.True(settings.GetMaterialThickness() == 3.0.mm());
            // 2.5 cm is stored in User as the plain number 25, in millimetres, as the read of a
            // double shows.
            settings.SetMaterialThickness(2.5.cm());
            settings.SetCollisionAvoidance(true);
            // The repeated identical set raises no event, so only three changes are expected.
            settings.SetCollisionAvoidance(true);
            settings.SetBetaKeyEnabled(true);

            Assert.Equal(25, settings.Get<double>(new[] { "Fixture", "MaterialThickness" }, TcContexts.User));
            Assert.Equal(25, settings.GetMaterialThickness().ScaleTo(Length.Millimeter).Value, 9);
            Assert.True(settings.GetCollisionAvoidance());
            Assert.True(settings.GetFeatureFlag("BetaKeyEnabled", false));
            Assert.Equal(new[] { "Fixture.MaterialThickness", "Technology.CollisionAvoidance", "Features.BetaKeyEnabled" }, changes);
        }

        [Fact]
        public void LicenceServerStandInRefusesEveryCheck()
        {
            var helper = new TcAddinLicenseHelper();

            Assert.Equal(TeLicenseCheckResults.NoLicense, helper.CheckModuleLicense(TeModuleProductCodes.ModuleFixture));
            Assert.Equal(TeLicenseCheckResults.NoLicense, helper.CheckAndAllocateProductiveLicense(TeProductCode.Cell));
            // ToMachineProductCode maps known machine names and throws ArgumentOutOfRangeException
            // for any other text.
            Assert.Equal(TeLicenseCheckResults.NoLicense, helper.CheckMachineLicenseAsync("TLC1005".ToMachineProductCode()).Result);
            Assert.False(helper.ReleaseAllAllocatedLicenses());
            Assert.Throws<System.ArgumentOutOfRangeException>(() => "unknown machine".ToMachineProductCode());

            var settings = CreateCellSettings();
            settings.SetIsCuttingEnabled(true);
            settings.SetIsWeldingEnabled(true);
            var licenses = TcModuleLicenses.Create(helper);
            var selector = TcTechnologySelector.Create(licenses, settings);

            Assert.False(licenses.CuttingLicensed || licenses.WeldingLicensed || licenses.FixtureLicensed);
            Assert.False(selector.CuttingSelected || selector.WeldingSelected);
            Assert.True(selector.CuttingLicenseMissing && selector.WeldingLicenseMissing);
            // Selecting or deselecting a technology without its licence throws
            // InvalidOperationException.
            Assert.Throws<System.InvalidOperationException>(() => selector.SelectCutting());
            Assert.Throws<System.InvalidOperationException>(() => selector.DeselectCutting());

            selector.SaveToSettings();

            // Saving wrote the empty selection into Volatile only, so the enable flags set earlier
            // are still true in User.
            Assert.True(settings.GetIsCuttingEnabled("User") && settings.GetIsWeldingEnabled("User"));
            Assert.False(settings.GetIsCuttingEnabled(TcContexts.Volatile) || settings.GetIsWeldingEnabled(TcContexts.Volatile));
        }
    }
}
