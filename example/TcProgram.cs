// One short example of the five libraries working together, as a technology plug-in uses them.
// Start the server stand-in first; the README shows the commands and what the example prints.
using System;
using System.IO;
using System.Threading;
using Valdano.CascadedSettings;
using Valdano.CascadedSettings.Sources;
using Valdano.CascadedSettings.Sources.Xml;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication;
using Valdano.DradaRio.Cell.TechnologyBase;
using Valdano.DradaRio.Cell.TechnologyBase.Licensing;
using Valdano.DradaRio.Cell.TechnologyBase.Logging;
using Valdano.MathLib.UnitsOfMeasurement;

namespace Valdano.Example
{
    internal static class TcProgram
    {
        private static void Main()
        {
            // Layered settings: the Default file beside the program, a User file in a temporary
            // folder, then the command line (e.g. -Fixture.MaterialThickness=4), which ranks highest.
            var paths = new TcSettingsPathHelper("Valdano", "Example", "settings.xml");
            var userFile = paths.FromRoot(Path.Combine(Path.GetTempPath(), "valdano-example"));
            var settings = new TcSettingsManager(
                (new TcXmlSource(paths.GetDefaultSettingPath()), TcContexts.Default),
                (new TcXmlSource(userFile), TcContexts.User),
                (new TcEmptySource(), TcContexts.Volatile),
                (new TcCommandLineSource(), TcContexts.CommandLine));

            TcCellLogger.InitializeLogManager("example.nlog.config", "Example");
            TcCellLogger.Info.Print("Example started", TeMessageId.None);
            Console.WriteLine("Log: " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.log"));

            var thickness = settings.GetMaterialThickness();
            Console.WriteLine($"Material thickness: {thickness} = {thickness.ScaleTo(Length.Inch).Value:0.####} in = {thickness.ScaleTo(Length.Meter)}");

            TcAnalyticsWriter.Current = new TcAnalyticsWriter(settings.GetAnalyticsServer(), "Example", Environment.MachineName, typeof(TcProgram).Assembly.GetVersion());
            TcAnalyticsHelper.ExecuteAndSend("check_licenses", TcAnalyticsConstants.UserActionTypes.TOOL, () =>
            {
                var licenses = TcModuleLicenses.Create(new TcAddinLicenseHelper());
                var selector = TcTechnologySelector.Create(licenses, settings);
                Console.WriteLine($"Licensed: cutting {licenses.CuttingLicensed}, welding {licenses.WeldingLicensed}, fixture {licenses.FixtureLicensed}");
                Console.WriteLine($"Selected: cutting {selector.CuttingSelected}, welding {selector.WeldingSelected}; licence missing: cutting {selector.CuttingLicenseMissing}, welding {selector.WeldingLicenseMissing}");
            });

            // The analytics writer does not wait for its post; a plug-in keeps running, this
            // example waits a moment before it ends.
            Thread.Sleep(1000);
            Console.WriteLine("Analytics message sent to " + settings.GetAnalyticsServer());
        }
    }
}
