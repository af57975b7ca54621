/*
 * Writer that discards every message and returns the shared empty disposable from Nested. The
 * static writer starts as this until Current is replaced.
 */
using System;
using System.Reactive.Disposables;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication
{
    public class TcNullWriter : TiAnalyticsWriter
    {
        public void WriteMessage(TcAnalyticsMessage message)
        {

        }

        public IDisposable Nested()
        {
            return Disposable.Empty;
        }
    }
}
