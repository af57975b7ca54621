namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    /// <summary>
    /// Plain settable data filled after export; path lengths are in millimeters and times in
    /// seconds.
    /// </summary>
    public class TcSetupPlanInformation
    {
        /// <summary>
        /// Name of the machine configured during the set up process
        /// </summary>
        public string MachineName { get; set; }

        /// <summary>
        /// Overall number of processing blocks
        /// </summary>
        public int NumberOfBlocks { get; set; }

        /// <summary>
        /// Total length of all paths even those above the material 
        /// </summary>
        public double TotalToolPathLengthMillimeter { get; set; }

        /// <summary>
        /// Length of all paths above the material
        /// </summary>
        public double TransferToolPathLengthMillimeter { get; set; }

        /// <summary>
        /// Length of all paths in the material
        /// </summary>
        public double MachiningToolPathLengthMillimeter { get; set; }

        /// <summary>
        /// Sum of all transfer times and machining processing times
        /// </summary>
        public double TotalMachiningTimeSeconds { get; set; }

        /// <summary>
        /// Sum of all transfer moves respectively "above material" moves
        /// </summary>
        public double TransferTimeSeconds { get; set; }
        
        /// <summary>
        /// Sum of all machining move times respectively "in material" moves
        /// </summary>
        public double ProcessingTimeSeconds { get; set; }
        
        /// <summary>
        /// Set of analytic parameters which are actually available for the current setup document
        /// </summary>
        public TcSetupPlanParameterUsage SetupPlanParameterUsage { get; set; }
    }
}
