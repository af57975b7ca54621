/*
 * Immutable snapshot of a machine setup: machine, software version, transformation, table,
 * workspace, laser type and power, tool, and a list of changed parameters. The constructor fixes
 * every value and the properties have getters only, so a caller must supply the whole set at once.
 */
using System.Collections.Generic;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcSetupInformation
    {
        public TcSetupInformation(string machineName, 
            string softwareVersion, 
            string transformation,
            string machineTable,
            string workspace,
            string laserType,
            int laserPower,
            string tool,
            IEnumerable<TcChangedParameter> changedParameters)
        {
            MachineName = machineName;
            SoftwareVersion = softwareVersion;
            Transformation = transformation;
            MachineTable = machineTable;
            Workspace = workspace;
            LaserType = laserType;
            LaserPower = laserPower;
            Tool = tool;
            // The sequence is copied into a new list, so later changes to the caller's collection
            // do not show here. A null sequence makes the List constructor throw
            // ArgumentNullException.
            ChangedParameters = new List<TcChangedParameter>(changedParameters);
        }

        public string MachineName { get; }

        public string SoftwareVersion { get; }

        public string Transformation { get; }

        public string MachineTable { get; }

        public string Workspace { get; }

        public string LaserType { get; }

        public int LaserPower { get; }

        public string Tool { get; }

        public IReadOnlyList<TcChangedParameter> ChangedParameters { get; }
    }
}
