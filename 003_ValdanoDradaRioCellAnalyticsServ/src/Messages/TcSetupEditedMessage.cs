/*
 * User-action message for an edited setup. Unlike the created message, it receives the changed
 * parameters as an argument and turns each key and value into a TcChangedParameter. A null
 * dictionary makes Select throw ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcSetupEditedMessage : TcUserActionMessage
    {
        public TcSetupEditedMessage(string machineName, string softwareVersion, string transformation, string machineTable, string workspace, string laserType, int laserPower, string tool, 
            string id, string actionType, TimeSpan elapsed,  Dictionary<string, string> changedParameters) : base(id, actionType, elapsed)
        {
            SetupInformation = new TcSetupInformation(machineName, softwareVersion, transformation, machineTable, workspace, laserType, laserPower, tool,
                changedParameters.Select(kvp => new TcChangedParameter(kvp.Key, kvp.Value)));
        }

        public TcSetupInformation SetupInformation { get; }
    }
}
