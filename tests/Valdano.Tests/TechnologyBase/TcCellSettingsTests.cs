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

            Assert.True(settings.GetMaterialThickness() == 3.0.mm());
            settings.SetMaterialThickness(2.5.cm());
            settings.SetCollisionAvoidance(true);
            settings.SetCollisionAvoidance(true);
            settings.SetBetaKeyEnabled(true);

            Assert.Equal(25, settings.Get<double>(new[] { "Fixture", "MaterialThickness" }, TcContexts.User));
            Assert.Equal(25, settings.GetMaterialThickness().ScaleTo(Length.Millimeter).Value, 9);
            Assert.True(settings.GetCollisionAvoidance());
            Assert.True(settings.GetFeatureFlag("BetaKeyEnabled", false));
            Assert.Equal(new[] { "Fixture.MaterialThickness", "Technology.CollisionAvoidance", "Features.BetaKeyEnabled" }, changes);
        }

        [Fact]
        public void ModuleLicensesAndTechnologySelectionFollowTheLicenceHelper()
        {
            var settings = CreateCellSettings();
            var licenses = TcModuleLicenses.Create(new TcMockLicenseHelper((int)TeModuleProductCodes.ModuleLaserCutting));
            var selector = TcTechnologySelector.Create(licenses, settings);

            Assert.True(licenses.CuttingLicensed);
            Assert.False(licenses.WeldingLicensed);
            Assert.False(licenses.AllocateWeldingLicense());
            Assert.True(selector.CuttingSelected);
            Assert.True(selector.WeldingLicenseMissing);
            Assert.Throws<System.InvalidOperationException>(() => selector.DeselectCutting());
            Assert.Throws<System.InvalidOperationException>(() => selector.SelectWelding());

            selector.SaveToSettings();

            Assert.True(settings.GetIsCuttingEnabled("User"));
            Assert.False(settings.HasIsWeldingEnabled("User"));
            Assert.False(settings.GetIsWeldingEnabled(TcContexts.Volatile));
        }

        [Fact]
        public void DeselectingOneLicensedTechnologySelectsTheOther()
        {
            var settings = CreateCellSettings();
            settings.SetIsCuttingEnabled(true);
            var licenses = TcModuleLicenses.Create(new TcMockLicenseHelper((int)TeModuleProductCodes.ModuleLaserCutting, (int)TeModuleProductCodes.ModuleLaserWelding));
            var selector = TcTechnologySelector.Create(licenses, settings);

            Assert.True(selector.CuttingSelected);
            Assert.False(selector.WeldingSelected);
            selector.DeselectCutting();

            Assert.True(selector.WeldingSelected);
            Assert.False(selector.CuttingSelected);
        }

        [Fact]
        public void LicenceServerStandInRefusesEveryCheck()
        {
            var helper = new TcAddinLicenseHelper();

            Assert.Equal(TeLicenseCheckResults.NoLicense, helper.CheckModuleLicense(TeModuleProductCodes.ModuleFixture));
            Assert.Equal(TeLicenseCheckResults.NoLicense, helper.CheckAndAllocateProductiveLicense(TeProductCode.Cell));
            Assert.Equal(TeLicenseCheckResults.NoLicense, helper.CheckMachineLicenseAsync("TLC1005".ToMachineProductCode()).Result);
            Assert.False(helper.ReleaseAllAllocatedLicenses());
            Assert.False(TcModuleLicenses.Create(helper).FixtureLicensed);
            Assert.Throws<System.ArgumentOutOfRangeException>(() => "unknown machine".ToMachineProductCode());
        }
    }
}
