/*
 * User-action message that adds the aperture profile form. Timing and any exception go to the
 * base, and the data object is kept as passed.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcFixtureApertureFormMessage : TcUserActionMessage
    {
        public TcFixtureApertureFormMessage(string actionId, string actionType, TimeSpan elapsed, TcAperturesFormInformation data, Exception exception = null) 
            : base(actionId, actionType, elapsed, exception)
        {
            AperturesFormInformation = data;
        }

        public TcAperturesFormInformation AperturesFormInformation { get; }
    }
}
