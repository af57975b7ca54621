/*
 * Fixture details payload shared by the created and exported messages. The export constructor
 * fills mode, format, baseplate, support and aperture values. The creation constructor fills only
 * fixture type and the two baseplate values. Unset strings stay null and the writer drops them
 * from the JSON. SupportCount 0 and AperturesInBaseplate false are still serialized, because only
 * nulls are ignored.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcFixtureInformation
    {
        public TcFixtureInformation(string exportMode, string fileFormat, double baseplateMaterialThickness, double baseplateOuterCornerRadius,
            int supportCount, string supportProfileType, bool aperturesInBaseplate)
        {
            BaseplateMaterialThickness = baseplateMaterialThickness;
            BaseplateOuterCornerRadius = baseplateOuterCornerRadius;
            SupportCount = supportCount;
            SupportProfileType = supportProfileType;
            AperturesInBaseplate = aperturesInBaseplate;
            ExportMode = exportMode;
            FileFormat = fileFormat;
        }

        public TcFixtureInformation(string fixtureType, double baseplateMaterialThickness, double baseplateOuterCornerRadius)
        {
            BaseplateMaterialThickness = baseplateMaterialThickness;
            BaseplateOuterCornerRadius = baseplateOuterCornerRadius;
            FixtureType = fixtureType;
            ExportMode = null;
            FileFormat = null;
        }

        public string ExportMode { get; }
        public string FileFormat { get; }
        public double BaseplateMaterialThickness { get; }
        public double BaseplateOuterCornerRadius { get; }
        public int SupportCount { get; }
        public string SupportProfileType { get; }
        public bool AperturesInBaseplate { get; }

        public string FixtureType { get; private set; }
    }
}
