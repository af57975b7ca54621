/*
 * User-action message for a newly created setup. It combines machine, laser and tool values with
 * the parameters changed along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcSetupCreatedMessage : TcUserActionMessage
    {
        /// <summary>
        /// Static and shared by all callers: entries added anywhere are picked up by the next
        /// constructor call.
        /// </summary>
        public static Dictionary<string, string> ChangedParameters = new Dictionary<string, string>();

        public TcSetupCreatedMessage(string machineName, string softwareVersion, string transformation, string machineTable, string workspace, string laserType, int laserPower, string tool, string id, string actionType, TimeSpan elapsed)
            : base(id, actionType, elapsed)
        {
            SetupInformation = new TcSetupInformation(machineName, softwareVersion, transformation, machineTable, workspace, laserType, laserPower, tool, ChangedParameters.Select(kvp => new TcChangedParameter(kvp.Key, kvp.Value)));

            // Cleared after use, so the following setup message starts with no changed parameters.
            ChangedParameters.Clear();
        }

        public TcSetupInformation SetupInformation { get; private set; }
    }
}
