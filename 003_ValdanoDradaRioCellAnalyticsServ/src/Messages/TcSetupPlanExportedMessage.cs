/*
 * File-export message for setup plans. The base takes path, id, action type, elapsed time and
 * exception. An empty TcSetupPlanInformation is created here for callers to fill through its
 * setters or replace.
 */
using System;
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcSetupPlanExportedMessage : TcFileExportedMessage
    {
        public TcSetupPlanExportedMessage(
            string path, 
            string id,
            string actionType,
            TimeSpan elapsed,
            Exception exception = null) :

            base(path, id, actionType, elapsed, exception)
        {
            SetupPlanInformation = new TcSetupPlanInformation();
        }

        public TcSetupPlanInformation SetupPlanInformation { get; set; }
    }
}
