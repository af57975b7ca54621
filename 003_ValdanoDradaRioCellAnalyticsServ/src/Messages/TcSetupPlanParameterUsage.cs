/*
 * Settable flags that record which analytic parameters are available for a setup document, reached
 * through TcSetupPlanInformation.SetupPlanParameterUsage. Each flag is a plain auto-property with
 * no logic or validation. Each starts false, so a new instance marks nothing as active until a
 * caller sets flags one by one. The exported setup plan message does not create this object, so
 * SetupPlanParameterUsage stays null until it is assigned.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    /// <summary>
    /// availability of several analytic parameter
    /// </summary>
    public class TcSetupPlanParameterUsage
    {
        public bool IsUsernameActive { get; set; }
        public bool IsMachineNameActive { get; set; }
        public bool IsMachineControlIdentifierActive { get; set; }
        public bool IsMachineSoftwareVersionActive { get; set; }
        public bool IsNcFileNameActive { get; set; }
        public bool IsNcProgramNameActive { get; set; }
        public bool IsProjectFilenameActive { get; set; }
        public bool IsCompanyNameActive { get; set; }
        /// <summary>
        /// These seven flags share their names with the length and time figures in
        /// TcSetupPlanInformation. Setting a flag here neither fills nor clears the matching
        /// figure; the two are kept in step only by the caller.
        /// </summary>
        public bool IsNumberOfBlocksActive { get; set; }
        public bool IsTotalToolPathLengthActive { get; set; }
        public bool IsTransferToolPathLengthActive { get; set; }
        public bool IsMachiningToolPathLengthActive { get; set; }
        public bool IsTotalMachiningTimeActive { get; set; }
        public bool IsTransferTimeActive { get; set; }
        public bool IsProcessingTimeActive { get; set; }
        public bool IsGeneralRemarksActive { get; set; }
        public bool IsCurrentViewActive { get; set; }
        public bool IsTopViewActive { get; set; }
        public bool IsFrontViewActive { get; set; }
        public bool IsFixtureNameActive { get; set; }
        public bool IsFixtureStorageLocationActive { get; set; }
        public bool IsFixtureRemarksActive { get; set; }
        public bool IsSelectedLttActive { get; set; }
        public bool IsCustomerNameActive { get; set; }
        public bool IsOrderIdentifierActive { get; set; }
        public bool IsWorkpieceNameActive { get; set; }
        public bool IsWorkpieceIdentifierActive { get; set; }
        public bool IsMaterialIdentifierActive { get; set; }
        public bool IsMaterialThicknessActive { get; set; }
        public bool IsWorkpieceBoundingBoxActive { get; set; }
        public bool IsWorkpieceRemarkActive { get; set; }
        public bool IsTechnologyRemarkActive { get; set; }
    }
}
