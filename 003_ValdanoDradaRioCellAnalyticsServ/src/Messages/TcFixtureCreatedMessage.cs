/*
 * User-action message for a created fixture. It uses the three-argument TcFixtureInformation
 * constructor, so export mode and file format are null and the support fields keep their defaults.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcFixtureCreatedMessage : TcUserActionMessage
    {
        public TcFixtureCreatedMessage(string fixtureType, double basePlateThickness, double basePlateOuterCornerRadius, string id, string actionType, TimeSpan elapsed, Exception exception = null) 
            : base(id, actionType, elapsed, exception)
        {
            FixtureInformation = new TcFixtureInformation(fixtureType, basePlateThickness, basePlateOuterCornerRadius);
        }

        public TcFixtureInformation FixtureInformation { get; }
    }
}
