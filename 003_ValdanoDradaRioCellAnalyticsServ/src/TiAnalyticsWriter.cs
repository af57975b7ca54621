/*
 * Contract that takes analytics messages one at a time; Nested returns an IDisposable for the
 * caller to dispose.
 */
using System;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication
{
    public interface TiAnalyticsWriter
    {
        void WriteMessage(TcAnalyticsMessage message);

        IDisposable Nested();
    }
}
