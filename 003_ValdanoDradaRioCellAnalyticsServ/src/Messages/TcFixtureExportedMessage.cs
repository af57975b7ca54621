/*
 * User-action message for a fixture export. The seven fixture values go, in the same order, into
 * the full TcFixtureInformation constructor, which leaves FixtureType null. The id, action type,
 * elapsed time and optional exception go to the base class.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcFixtureExportedMessage : TcUserActionMessage
    {
        public TcFixtureExportedMessage(string exportMode , string fileFormat ,double baseplateMaterialThickness, double baseplateOuterCornerRadius, 
            int supportCount, string supportProfileType, bool aperturesInBaseplate, 
            string id, string actionType, TimeSpan elapsed, Exception exception = null) 
            : base(id, actionType, elapsed, exception)
        {
            FixtureInformation = new TcFixtureInformation(exportMode, fileFormat, baseplateMaterialThickness, baseplateOuterCornerRadius,
                supportCount, supportProfileType, aperturesInBaseplate);
        }

        public TcFixtureInformation FixtureInformation { get; }
    }
}
