namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Identifiers for the messages the cell reports. Every member has an explicit value, so
    /// reordering members changes nothing, but changing a value changes the id that consumers
    /// receive.
    /// </summary>
    public enum TeMessageId
    {
        /// <summary>
        /// -1 lies outside the 236xxxxx range of every other member, so it cannot collide with a
        /// real message.
        /// </summary>
        None = -1,

        /// <summary>
        /// The values share the prefix 236 and are then grouped by the next digits. 2361 0xxx holds
        /// general cell messages, 2361 1xxx geometry/CAD, 2361 2xxx fixture, 2361 3xxx CAM and 2361
        /// 5xxx update. A few members use 2360 in place of 2361 inside the same group.
        /// </summary>
        ThreePointPositioning_Cannot_Calculate_Transformation = 23600001,

        /// <summary>
        /// This uses the 2361 prefix while the member above uses 2360. The two values therefore
        /// differ in more than the last digits.
        /// </summary>
        ThreePointPositioning_ThreePoints_OnLine = 23610002,

        ComputeNormalForPoint = 23610003,

        ComponentIsLocked = 23610004,

        ErrorParsingFileForPoints = 23610005,
        /// <summary>
        /// The four Service_Error_*Ltt codes correspond to the get, duplicate, delete and update
        /// operations of TiLttFacade.
        /// </summary>
        Service_Error_GetLtt = 23610006,
        Service_Error_DuplicateLtt = 23610007,
        Service_Error_DeleteLtt = 23610008,
        Service_Error_UpdateLtt = 23610009,

        /// <summary>
        /// The working coordinate system has been changed by the command FunctionShapeSubsystemCellComponent.SelectWorkingCS.
        /// </summary>
        WorkingCoordinateSystemChanged = 23600010,

        Error_SaveAnalysisPackage = 23610011,
        Error_CreateAnalysisPackage = 23610012,
        Error_Cell_CouldntLoad_UserSettingsCorruptOrMissing = 23610013,
        Error_Cell_CouldntLoad_DefaultSettingsCorruptOrMissing = 23610014,

        /// <summary>
        /// The values from here on continue the general 236100xx sequence. The documented member
        /// above it uses 23600010 and so sits outside that sequence.
        /// </summary>
        ExceptionDuringExecutingCellCommand = 23610015,
        ExceptionDuringDelegateCommand = 23610016,
        OffsetError = 23610017,
        LoadFileErrorText = 23610018,

        CellFileIsAlreadyLoaded = 23610019,
        Warning_StyleSettings_StyleCouldNotBeSelected = 23610020,
        InvalidOptionParameterText = 23610021,
        /// <summary>
        /// These four codes share names with the .NET exception types ArgumentOutOfRangeException,
        /// ArgumentNullException, ArgumentException and InvalidOperationException. They are enum
        /// members, not those types.
        /// </summary>
        ArgumentOutOfRangeException = 23610022,
        ArgumentNullException = 23610023,
        ArgumentException = 23610024,
        InvalidOperationException = 23610025,
        InternalError = 23610026,

        /// <summary>
        /// The application is shutting down because of an unhandled exception occurred on a thread. Check the log files for more information.
        /// </summary>
        FatalException_ApplicationShuttingDown = 23610027,

        /// <summary>
        /// This has the name of the .NET OperationCanceledException type, but it is only an enum
        /// value.
        /// </summary>
        OperationCanceledException = 23610028,
        UnauthorizedAccessErrorMessage = 23610029,
        FileErrorOnSavingText = 23610030,

        FileCurrentlyLoadedCannotBeOverwritten = 23610031,

        TheSamePartCannotBeLoadedTwice = 23610032,

        ExceptionDuringToolDeactivation = 23610033,

        ExceptionDuringUndoableOperation = 23610034,

        DirectoryIsNotAccessible = 23610035,

        /// <summary>
        /// Unexpected error while copying bodies. Non copied bodies are deleted and will not be included into the simulation package.
        /// </summary>
        InternalErrorWhileCopyingBodies = 23610036,

        /// <summary>
        /// Unexpected error while measuring. Further measuring processes will be canceled and measurements done so far will not be included into the simulation package.
        /// </summary>
        InternalErrorWhileMeasuring = 23610037,

        /// <summary>
        /// The values jump from 23610037 to 23610038 here and then skip 23610040 to 23610045. A new
        /// member placed in that gap must not reuse an assigned value, because C# would then treat
        /// the two names as aliases.
        /// </summary>
        LauncherErrorCheckingServiceAvailability = 23610038,
        LauncherErrorStartingCell = 23610039,

        /// <summary>
        /// The update-check codes resume at 23610046. The download and installer codes further down
        /// use the separate 236150xx block.
        /// </summary>
        ErrorDuringUpdateCheck = 23610046,
        ErrorDuringChecksumCreation = 23610047,

        /// <summary>
        /// the check sum for the downloaded file could not be proved
        /// </summary>
        ChecksumIncorrect = 23610048,

        /// <summary>
        /// The version of the installation is too old to take into account
        /// </summary>
        VersionTooOld = 23610049,

        /// <summary>
        /// It could not be opened the path name <paramref name="placeholder"/>. Please check if the mapping file for the help is present on path / registry key <i>DradaRio Cell Help</i>
        /// </summary>
        ErrorOpeningHelpMappingFile = 23610050,

        /// <summary>
        /// The current processing direction is tangent to the ruled surface generator. Calculation not possible.
        /// </summary>
        CuttingLineTangentIsParallelToRuledSurfaceGenerator = 23610051,

        /// <summary>
        /// 23610052 is skipped between the previous member and this one. The TP8 codes run from
        /// 23610053 to 23610059.
        /// </summary>
        TP8VersionTooOld = 23610053,
        LineInTP8FileIncorrect = 23610054,
        EndOfTops800DataNotFound = 23610055,
        IncorrectSwVersionForMachine = 23610056,
        TP8TubeProcessingOrIncorrectProcess = 23610057,
        TP8BlockNotCreated = 23610058,
        TP8BlockStructureIncorrect = 23610059,

        /// <summary>
        /// The values jump from 23610059 to 23610067.
        /// </summary>
        ErrorSetupCellSpaceClaimClient = 23610067,

        TP8WrongToolConfiguredForMachine = 23610068,

        LTTWasImportedDuringLoadingPrograms = 23610069,

        LTTWasImportedWithNewNameDuringLoadingPrograms = 23610070,

        TP8ContoursNotConverted = 23610071,

        UnknownFileFormatError = 23610072,

        /// <summary>
        /// "There is an error in the formatting of the”.cd8” file.
        /// </summary>
        ExceptionDuringValidation = 23610073,

        /// <summary>
        /// This member and the one after it carry the 2360 prefix even though their neighbours in
        /// the 236100xx sequence use 2361.
        /// </summary>
        OldCellxSplitIntoMultipleFiles = 23600074,

        /// <summary>
        /// The imported cell fixture is ignored, because it contains support structures from a different machine type. A supporting grid will be created instead automatically.
        /// </summary>
        InappropriateCellFixtureTransform = 23600075,

        /// <summary>
        /// Calculation of power parameters, using LTT or timebase processing, is only possible with a license of the component TOPS PP. Please contact your local VALDANO Technology Partner.
        /// </summary>
        NoLicense = 23610076,

        UnsupportedObjectForPositioning = 23610077,

        /// <summary>
        /// Performing multiple undoable operations within a single UpdateScUndoStep context is not possible.
        /// </summary>
        MultiplePerformUndoableInOneScUndoStep = 23610078,

        /// <summary>
        /// Machine element not found.
        /// </summary>
        MachineElementNotFound = 23610079,

        /// <summary>
        /// Changed System State Comment.
        /// </summary>
        SystemCommentChanged = 23610080,

        /// <summary>
        /// The system does not support the file format.
        /// </summary>
        LoadFileErrorInvalidVersion = 23610081,

        /// <summary>
        /// This is the last member of the general block. Geometry/CAD codes begin next at 23611001.
        /// </summary>
        PlaceCoordinatesystem_PointsAreNotDistinct = 23610082,
        LoadingCellxFileNotAllowed = 23610083,

        /// <summary>
        /// This opens the 236110xx geometry/CAD block.
        /// </summary>
        NotAllEdgesCouldBeRoundedMissingLoops = 23611001,

        /// <summary>
        /// Geometries are not identified as contour feature
        /// </summary>
        CAD_Error_ConvertToContourFeature = 23611002,

        /// <summary>
        /// Contour features are placed on multiple workpieces.
        /// </summary>
        CouldNotConnectContourFeatures_MultipleWorkpieces = 23611003,

        /// <summary>
        /// The single selected feature cannot be connected with itself.
        /// </summary>
        CouldNotConnectContourFeatures_SameFeature = 23611004,

        /// <summary>
        /// The command was canceled by the user.
        /// </summary>
        CommandCanceledByUserText = 23611005,

        /// <summary>
        /// The option parameter limit has been exceeded.
        /// </summary>
        OptionValueOutOfRangeText = 23611006,

        /// <summary>
        /// Unknown Exception Text
        /// </summary>
        ExtractWorkpieceBoundaryGeneralExceptionText = 23611007,

        /// <summary>
        /// The model contains edges that are too short to create a feature.
        /// </summary>
        ModelContainsMiniEdges = 23611008,

        /// <summary>
        /// The selected objects outside workpiece component couldnt be created.
        /// </summary>
        SelectedObjectsOutsideWorkpieceComponent = 23611009,

        /// <summary>
        /// The selected feature could not be split by the point.
        /// </summary>
        FeatureCouldNotbeSplit = 23611010,

        /// <summary>
        /// The fixture could not be deleted.
        /// </summary>
        DeleteFixtureProblem = 23611011,

        /// <summary>
        /// The workpiece component is not deleted because gripper and/or manipulator are attached to the component.
        /// </summary>
        DoNotDeleteComponent = 23611012,

        /// <summary>
        /// Cannot split the feature {0}.
        /// </summary>
        CouldNotSplitFeature_ErrorMessage = 23611013,

        /// <summary>
        /// The selected feature couldnt be converted to a standard feature.
        /// </summary>
        CouldNotConvertToStandardFeature_ErrorMessage = 23611014,

        /// <summary>
        /// Deactivate spin mode by mouse dragging. Message= {0}
        /// </summary>
        CouldNotChangeSpin_ErrorMessage = 23611015,

        /// <summary>
        /// The closing of the feature ... {0} is aborted because of invalid input values.
        /// </summary>
        CouldNotCloseFeatures = 23611016,

        /// <summary>
        /// {0}; {1}
        /// </summary>
        CloseFeatures_ArgumentException = 23611017,

        /// <summary>
        /// The feature ...{0}, is not open and can not be connected to another feature.
        /// </summary>
        CouldNotConnectContourFeatures_ClosedFeature = 23611018,

        /// <summary>
        /// The selected features can not be connected.
        /// </summary>
        CouldNotConnectContourFeatures = 23611019,

        /// <summary>
        /// The vector can not be inserted.... {0}
        /// </summary>
        CouldNotInsertVector_ErrorMessage = 23611020,

        /// <summary>
        /// The processing direction of the feature ... {0} could not be changed because of invalid input values.
        /// </summary>
        CouldNotInvertProcessingDirection_ErrorMessage = 23611021,

        /// <summary>
        /// One or more selected features could not be merged. Message =  {0}
        /// </summary>
        CouldNotMergeFeatures_ErrorMessage = 23611022,

        /// <summary>
        /// The start point of the feature ... {0} could not be set because of invalid input values.
        /// </summary>
        CouldNotSetFeatureStartPoint_ErrorMessage = 23611023,

        /// <summary>
        /// Insert Baseplate might not be successful because its state matches the previous one.
        /// </summary>
        CouldNotLoadFixture = 23611024,

        /// <summary>
        /// Unknown Exeption Text
        /// </summary>
        SelectSkinGeneralExceptionText = 23611025,

        /// <summary>
        /// Cannot approximate one or more curve chains.
        /// </summary>
        ApproximateChainError = 23611026,

        /// <summary>
        /// Unable to calculate a best-fit plane for selected object.
        /// </summary>
        CouldNotCalculateBestFitPlane = 23611027,

        /// <summary>
        /// Unknown Exeption
        /// </summary>
        IdentifyStandardFeatureException = 23611028,

        /// <summary>
        /// This is an undocumented member inside the documented CAD run. Its value continues the
        /// sequence without a gap.
        /// </summary>
        CreateContoursFromEdgesTopologicalException = 23611029,

        /// <summary>
        /// Feature generation aborted: No valid 'Workpiece' component available.
        /// </summary>
        ProcessingContourGeneration_WorkpieceMissing = 23611030,

        /// <summary>
        /// An unexpected exception was thrown during the evaluation of connected curves.
        /// </summary>
        GetConnectedContoursException = 23611031,

        /// <summary>
        /// The body for the geometries could not be determined.
        /// </summary>
        BodyForGivenFaceCouldNotBeDetermined = 23611032,

        /// <summary>
        /// Could not delete feature.
        /// </summary>
        ExceptionDuringDeleteFeatureCommand = 23611033,

        /// <summary>
        /// Creating contour failed.
        /// </summary>
        CAD_Error_CreateContourFailed = 23611034,

        /// <summary>
        /// Splitting contour failed.
        /// </summary>
        CAD_Error_SplitContourAtDiscontinuityFailed = 23611035,

        /// <summary>
        /// The selection contains duplicated objects (objects are selected twice or two objects are located at exactly the same position).
        /// </summary>
        CAD_Warning_SelectionContainsDuplicatedObjects = 23611036,

        /// <summary>
        /// Processing direction from surrounding face could not be calculated. Please specify a processing direction. 
        /// </summary>
        CAD_Warning_ProcessingDirectionFromAdjacentFaceCouldNotBeCalculated = 23611037,

        /// <summary>
        /// More than 1000 curves are generated. Programs based on that shape must be moved manually in the 3D view to avoid collisions between program curves and the fixture.
        /// </summary>
        CAD_Warning_RestructureCurveContainerNeedsManualMovement = 23611038,

        /// <summary>
        /// There are more than {0} selected curves. The corresponding algorithm will not be executed! If necessary divide selection into smaller parts and run algorithm several times.
        /// </summary>
        CAD_Warning_NumberOfCurvesExceedsLimitForDuplicateCheck = 23611039,
        /// <summary>
        /// This code continues the CAD sequence at 23611040 with no gap.
        /// </summary>
        ChangesNotAllowedForFeaturesWithBlocks_Warning = 23611040,

        /// <summary>
        /// Merging features failed.
        /// </summary>
        CAD_Error_MergeFeaturesFailed = 23611041,

        /// <summary>
        /// Creating the selected body at the shape subsystem failed.
        /// </summary>
        CouldNotAddWorkpiece = 23611042,

        /// <summary>
        /// One or more processing direction could not be  averaged.
        /// </summary>
        CAD_Error_AveragingProcessingDirectionsFailed = 23611043,

        /// <summary>
        /// The workpiece component is not moved, because at least one of the selected features belongs to the 'Fixture' component.
        /// </summary>
        DoNotMoveComponent = 23611044,

        /// <summary>
        /// Contours are corrupted on load <see cref="SC_TSC_format_cd8.ScImportIdMap"/>
        /// - Only print to log (Warning not necessary)
        /// </summary>
        CAD_Error_CorruptContoursOnLoading = 23611045,

        /// <summary>
        /// Components and bodies in cell document are mismatching.
        /// </summary>
        InvalidDocumentStructure = 23611046,

        /// <summary>
        ///  An unexpected exception was thrown during the tangent recalculation of processing curves after contour merging.
        /// </summary>
        ExceptionDuringTangentRecalculationAfterContourMerge = 23611047,

        /// <summary>
        /// Unloading of the 'Baseplate' component is not allowed, because connection slots are created for the Supports.
        /// </summary>
        MoveOfRoundBaseplateDenied = 23602001,

        /// <summary>
        /// Creating the feature ... {0} is aborted because of invalid input values. 
        /// </summary>
        Fixture_Error_CreateSupport = 23612002,

        /// <summary>
        /// Unknown exception.
        /// </summary>
        ActionAbortedOnUnhandledError = 23612003,

        /// <summary>
        /// Creating the selected feature(s) is aborted because of invalid input values.
        /// </summary>
        FixtureCreateSupportError = 23612004,

        /// <summary>
        /// The creation of supports for a 'Point cloud' is aborted because of invalid input values: A feature has an adoption length of 0.
        /// </summary>
        InvalidSupportConstructionData = 23602005,

        /// <summary>
        /// The support ... {0} can not be moved because of invalid input values. Message= {1}
        /// </summary>
        CreateSupport_OffsetError = 23612006,

        /// <summary>
        /// {0};{1}
        /// </summary>
        CreateSupport_Argument = 23612007,

        /// <summary>
        /// The creation of multiple supports failed because of invalid option input values.
        /// </summary>
        CreateSupport_InvalidOptionParameter = 23612008,

        /// <summary>
        /// {0}
        /// </summary>
        CreateSupport_ArgumentNull = 23612009,

        /// <summary>
        /// Wrong option handling in onclickmove. unknown hit pattern.
        /// </summary>
        CreateSupport_InternalError_OnClickMove = 23612010,

        /// <summary>
        /// Wrong option handling in UpdateGraphic. unknown hit pattern.
        /// </summary>
        CreateSupport_InternalError_UpdateGraphic = 23612011,

        /// <summary>
        /// The creation of a support range failed because of invalid option input values.
        /// </summary>
        CreateSupportRange_InvalidOptionParameter = 23612012,

        /// <summary>
        /// {0}; {1}
        /// </summary>
        CreateSupportRange_Argument = 23612013,

        /// <summary>
        /// The creation of a support range is aborted because of unresolvable references.
        /// </summary>
        CreateSupportRange_NullReference = 23612014,

        /// <summary>
        /// There is no valid region to create an aperture.
        /// </summary>
        NoValidApertureRegions = 23612015,

        /// <summary>
        /// It was not possible to create an aperture for the selected support(s).
        /// </summary>
        CouldNotAddRoundbaseplateAperture = 23612016,

        /// <summary>
        /// The two RemoveConnection codes are adjacent values in the fixture block.
        /// </summary>
        RemoveConnectionException = 23612017,

        RemoveConnectionWithInterpolateRegionException = 23612018,

        /// <summary>
        /// Unexpected error ocurred while creating the workpiece to floor distance clearance for supports..   Message= {0}
        /// </summary>
        CreateClearance_ActionAbortedOnUnhandledError = 23612019,

        /// <summary>
        /// The input value must be an integer greater than/equal to 0.
        /// </summary>
        InvalidClearanceDepthText = 23612020,

        /// <summary>
        /// Depth of clearance is less than height of support over baseplate
        /// </summary>
        TiefeDesFreischnittsIstKleinerAlsDerAbstandDesBauteilsZurStuetzenoberkanteInfoMessage = 23612021,

        /// <summary>
        /// Radius was chosen too large relative to the depth of the clearance
        /// </summary>
        RadiusWurdeBezogenAufDieTiefeDesFreischnittsZuGrossGewaehltInfoMessage = 23612022,

        /// <summary>
        /// Depth must be greater than 0 per contour to generate clearance
        /// </summary>
        DepthIsTooSmall = 23612023,

        /// <summary>
        /// Creating the selected feature(s) is aborted because of invalid input values.
        /// </summary>
        Fixture_Error_CreateNote = 23612024,

        /// <summary>
        /// Invalid option value.
        /// </summary>
        FixtureInvalidOptionValue = 23612025,

        /// <summary>
        /// This is an undocumented fixture code. Its neighbours are consecutive in the 236120xx
        /// range.
        /// </summary>
        FixtureFinishError = 23612026,

        Fixture2DExportCommand_AbortMessage = 23612027,

        /// <summary>
        /// The horizontal extension for creating supports is canceled because of invalid input values.
        /// </summary>
        HorizontalExtensionError = 23612028,

        /// <summary>
        /// No Faces found on workpiece.
        /// </summary>
        NoWorkpieceFacesFound = 23612029,

        /// <summary>
        /// The support has an incorrect intersection with a other support.
        /// </summary>
        SupportHasIincorrectIntersectionWithOtherSupportMessage = 23612030,
        /// <summary>
        /// The support/support intersection codes are the consecutive values 23612030 and 23612031.
        /// </summary>
        SupportSupportIntersectionOutsideBaseplate = 23612031,

        /// <summary>
        /// The round function could not be performed. Therefore not all edges may been rounded.
        /// </summary>
        NotAllEdgesCouldBeRounded = 23612032,

        /// <summary>
        /// The baseplate is too small. There is no valid region. 
        /// </summary>
        BaseplateTooSmall = 23612033,

        /// <summary>
        /// No valid connection openings have been selected to create a hole on the circumference of the bas plate.
        /// </summary>
        CreateBaseplateHolesTool_Warning_NoApplicableHoles = 23612034,

        ConnectionSlotNotRoundedCompletely = 23612035,

        AdoptedLugLengthAtIntersection_Exception = 23612036,

        ValidateConnections = 23612037,

        /// <summary>
        /// Supports cannot be created, because there are occupied building space areas.
        /// </summary>
        LugsMissing = 23612038,

        /// <summary>
        /// The lug of the support was automatically extended to the baseplate.
        /// </summary>
        LugWasExtended = 23612039,

        /// <summary>
        /// Support length has been modified to compensate for collision detected with connection slot.
        /// </summary>
        CalculateConnectionSlotSupportWasAltered = 23612040,

        RoundEdgeConnection = 23612041,

        /// <summary>
        /// After creating supports a valid connection slot creation failed.
        /// </summary>
        ConnectionSlotCreationFailed = 23612042,

        /// <summary>
        /// The point is not located on the corner of the supports.
        /// </summary>
        RoundSpecificEdgeContainingPoint_Exception = 23612043,

        /// <summary>
        /// The text size on the support was changed.
        /// </summary>
        NoteFontSizeOnSupportHasBeenChangedInfoMessage = 23612044,

        /// <summary>
        /// The note is too big for support's boundaries.
        /// </summary>
        NoteExceedsSupportBoundaryAndCouldNotBeCreated = 23612045,

        /// <summary>
        /// The note could not be created on the baseplate.
        /// </summary>
        NoteOnBaseplateCouldNotBeCreated = 23612046,

        /// <summary>
        /// The text size on the baseplate / support was changed.
        /// </summary>
        NoteFontSizeForSupportOnBaseplateHasBeenChangedInfoMessage = 23612047,

        /// <summary>
        /// The note is too big for baseplate's boundaries.
        /// </summary>
        NoteForSupportExceedsBaseplateBoundaryAndCouldNotBeCreated = 23612048,

        /// <summary>
        /// The note and naming codes fill the consecutive range 23612049 to 23612054.
        /// </summary>
        SheetMetalNoteCouldNotBeCreated = 23612049,
        ErrorCreatingSupportNote = 23612050,
        ErrorCreatingBaseplateNote = 23612051,
        ExceptionDuringApplyNameOnSupport = 23612052,
        ApplyNameOnSupport_Fallback = 23612053,
        CouldNotApplyNameOnSupport = 23612054,

        /// <summary>
        /// The text size of the note is shortened.
        /// </summary>
        NoteWasShortened = 23612055,

        /// <summary>
        /// The text size of the note is reduced.
        /// </summary>
        NoteWasShrinked = 23612056,

        /// <summary>
        /// Ungenügendes Beschriftungsfeld im Support.
        /// </summary>
        NoteExceedsFixtureElementBoundary = 23612057,

        /// <summary>
        /// Die Beschriftung für den Support/Bodenplatte kann nicht als Sys-Marking enthalten sein, weil es auf der nicht Teile Seite ist. Die Beschriftung enthält die Beschriftung, die an der Teileseite oben links, oben rechts, unten links und unten rechts liegt.
        /// </summary>
        PlacementOfTextAtFrontFailed = 23612058,
        /// <summary>
        /// These three codes follow directly after the documented PlacementOfTextAtFrontFailed, at
        /// 23612059 to 23612061.
        /// </summary>
        NcZeroGravingCouldNotBeCreated = 23612059,
        NoValidRegionForNcZeroGraving = 23612060,
        NoteOnSupportCouldNotBeCreated = 23612061,

        /// <summary>
        /// The geometry-operation failures in this stretch take the consecutive values 23612062 to
        /// 23612070.
        /// </summary>
        BodyRoundEdgesFailed = 23612062,

        CreatePlanarBodyFailed = 23612063,
        GetStartEndPointOfSupportAndRemoveRoundsException = 23612064,
        GetCurveSegmentsOnBodyError = 23612065,
        RoundEdgesException = 23612066,

        FillDegeneratedLoopsException = 23612067,

        OffsetCalculationFailed = 23612068,
        ErrorCouldNotDertermineDemmelerComponent = 23612069,
        SupportRangeLengthInsufficientMessage = 23612070,

        /// <summary>
        /// Baseplate is the base of the fixture. Changing the state of this object is not allowed.
        /// </summary>
        Fixture_Error_BasePlateCantBeDeleted = 23612071,

        /// <summary>
        /// <para>The position of workpiece (Z axis)is too low.</para>
        /// <para>With the current distance between the workpiece and the machine floor,</para>
        /// <para>the supports cannot be created.</para>
        /// </summary>
        WorkpieceDistanceToBaseplateTooLowWarning = 23612072,
        /// <summary>
        /// This code sits between documented members and keeps the 236120xx numbering continuous.
        /// </summary>
        SomeSupportsLostOnAutomation = 23612073,

        CreateSupportRangeOrClearanceException = 23612074,

        CouldNotCopySupportRanges = 23612075,

        DeleteSupportException = 23612076,

        FixtureConnectionSlotFailed = 23612077,

        CreateConnectionSlotInSupportException = 23612078,

        GeometryError = 23612079,

        /// <summary>
        /// The codes 23612080 to 23612085 come in two consecutive runs, separated by a blank line
        /// before the export abort code.
        /// </summary>
        ExceptionDuringMoveSupportWithUndo = 23612080,
        Fixture_Error_DemmelerComponentsCantBeDeleted = 23612081,
        Fixture_Error_WorkpieceCantBeDeleted = 23612082,
        LugWasShrunk = 23612083,

        FixtureExportCommand_AbortMessage = 23612084,
        Fixture_Error_DesignBody_Missing = 23612085,

        /// <summary>
        /// The function is not supported for holes in baseplate. Only support contour is allowed.
        /// </summary>
        DemmelerHolesSelected = 23602087,

        /// <summary>
        /// Not allowed to create a sheet when demmler components are already exist.
        /// </summary>
        DemmelerFacesSelected = 23602088,

        /// <summary>
        /// These three follow 23602087 and 23602088, whose prefix is 2360. They return to the 2361
        /// prefix at 23612089.
        /// </summary>
        CustomTableProfilesInvalid = 23612089,
        FixtureSlotCreatesCorruptData = 23612090,
        NotAllLugClearancesCreated = 23612091,

        /// <summary>
        /// The overlap between support and workpiece exceeds the support height and no step cut clearance can be created.
        /// </summary>
        CAM_Error_OverlapLengthTooLarge = 23613001,

        /// <summary>
        /// These CAM codes take the consecutive values 23613002 to 23613007.
        /// </summary>
        CAM_Error_InsertTrimming = 23613002,
        CAM_Error_IncorrectAxesConfiguration = 23613003,
        CAM_Error_CommandIsNoMoveCommand = 23613004,
        CAM_Info_SETG54_HasBeenCommented = 23613005,
        CouldNotCalculateOffset = 23613006,
        CAM_Error_InstantiatingBlendingAdapter = 23613007,

        /// <summary>
        /// After failure to reach the target distance, the adapter has to instantiation the offset adapter to finish.
        /// </summary>
        CAM_Error_InstantiatingOffsetAdapter = 23613008,

        /// <summary>
        /// The start height was automatically set up to create the foil ablation.
        /// </summary>
        StartHeightChangedBecauseOfFoilAblation = 23603009,

        /// <summary>
        /// 23613010 follows the 2360-prefixed 23603009. The CAM block then continues under the 2361
        /// prefix.
        /// </summary>
        LTTLoadError = 23613010,

        /// <summary>
        /// Laser and Tool do not have matching processes.
        /// </summary>
        LaserAndToolDoNotHaveMatchingProcesses = 23613011,

        /// <summary>
        /// Error opening file. The file is corrupt or empty.
        /// </summary>
        MachineComponent_OpenFileError = 23613012,

        /// <summary>
        /// Invalid lst file. Conversion is not possible.
        /// </summary>
        LstImport_Error = 23613013,

        /// <summary>
        /// This is an undocumented CAM code at 23613014.
        /// </summary>
        NcTextInvalid = 23613014,

        /// <summary>
        /// At least one B-Axes expected at the first machine type
        /// </summary>
        CAM_Warning_NoValidBAxesValueForFeature = 23613015,

        /// <summary>
        /// The blending and contour-cutting offset codes are adjacent values from 23613016 to
        /// 23613019.
        /// </summary>
        BlendingError = 23613016,
        BlendingCouldNotBeCalculated = 23613017,

        ContourCutting_OffsetError = 23613018,

        ContourCutting_OffsetCouldNotBeCalculated = 23613019,

        /// <summary>
        /// Das Ausschneiden der Kontur ist nicht möglich, da der Kreisbogen zu klein ist.
        /// </summary>
        CAM_Error_PathAreaIsLimitedByCornerradius = 23613020,

        /// <summary>
        /// One or more nozzle distances could be set. {0} of {1} failed.
        /// </summary>
        ModifyNozzleDistanceArea_SuccessBubbleMessage = 23603021,

        /// <summary>
        /// Both processing commands have to be in the same block.
        /// </summary>
        CAM_Error_CommandsNotInSameBlock = 23613022,

        /// <summary>
        /// The processing command is not in the main program.
        /// </summary>
        CAM_Error_CommandIsNoMainProgramCommand = 23613023,

        /// <summary>
        /// The selected sequence contains more than one feature.
        /// </summary>
        CAM_Error_ModifyNC_SequenceContainsMultipleSections = 23613024,

        /// <summary>
        /// The selected dynamic level is invalid.
        /// </summary>
        CAM_Error_InvalidDynamicLevel = 23613025,

        /// <summary>
        /// The command is no move command.
        /// </summary>
        CAM_Warning_CommandIsNoTrafoCmd = 23613026,

        /// <summary>
        /// There is no Trafo Command for G54
        /// </summary>
        CAM_Error_NoZeroPointFound = 23613027,

        /// <summary>
        /// Opening the *.lst file failed. It may be not allowed to access the specified path.
        /// </summary>
        Lst_OpenFileError = 23613028,

        /// <summary>
        /// Import of *.lst file was succesful. 
        /// </summary>
        LstImport_Success = 23603029,

        /// <summary>
        /// 23613030 sits between two 2360-prefixed success codes, 23603029 and 23603031.
        /// </summary>
        CAM_Error_NotEnoughMovesInStandaloneLST = 23613030,

        /// <summary>
        /// Interpolation of valid nozzle distances finished. {0} of {1} nozzle distances have been successfully updated.
        /// </summary>
        InterpolateNozzleDistance_SuccessBubbleMessage = 23603031,

        /// <summary>
        /// An error occured while scanning the NC file. Check '*.log' for more details.
        /// </summary>
        NcImport_Error_Content = 23613032,

        /// <summary>
        /// This is an undocumented NC import code at 23613033. It is adjacent to the documented
        /// NcImport_Error_Content.
        /// </summary>
        NcImport_Error_In_Line = 23613033,

        ModifyNozzleDistanceArea = 23613034,

        /// <summary>
        /// Via points are not allowed at the last processing point.
        /// </summary>
        CAM_Error_PointCannotBeAppendedAtLastLine = 23613035,

        /// <summary>
        /// The CAM codes from 23613036 to 23613039 have no summary, but their numbering is
        /// continuous.
        /// </summary>
        CAM_Error_CipInsertionNotPossible = 23613036,
        CAM_Error_FunctionAborted = 23613037,
        CAM_Error_NoStatesSelectedRequired = 23613038,
        CAM_Error_BlockstartCannotBeAssignedToBlendingArc = 23613039,

        /// <summary>
        /// BlockStart is not possible for the selected processing statefor *.cd8 files.
        /// </summary>
        CAM_Error_BlockStartNotPossible = 23613040,

        /// <summary>
        /// Interpolation type cannot be changed. Article contains modify NC code or is of file type ' *.cd8'. Please check in NC preview.
        /// </summary>
        ChangeInterpolationTypeOnlyForProcessingCommands = 23613041,

        CAM_Error_OptimizationNotPossibleForThisMachine = 23613042,

        /// <summary>
        /// An invalid axes position 'z' was assigned as default on the feature(s). For article simulation the translation will applied to the machine data.
        /// </summary>
        CAM_Warning_NoValidAxesPositionFound = 23613043,

        /// <summary>
        /// The command is not in a block.
        /// </summary>
        CAM_Error_CommandIsNotInsideBlock = 23613044,

        /// <summary>
        /// This is an undocumented code at 23613045, between two documented CAM codes.
        /// </summary>
        CAM_Error_NoTrimmingSelected = 23613045,

        /// <summary>
        /// Instantiation of microjoint fails, as in the production no microjoints are available in the selection.
        /// </summary>
        CAM_Error_NoMicroJointSelected = 23613046,
        /// <summary>
        /// The ModifyNC codes and related CAM codes fill 23613047 to 23613056 with no gaps.
        /// </summary>
        CAM_Error_DistFreezeNotPossible = 23613047,
        CAM_Error_PathPointIsNotOnCuttingContour = 23613048,
        CAM_Error_ModifyNC_InternalError = 23613049,
        CAM_Error_ModifyNC_SequenceContainsBlock = 23613050,
        CAM_Error_ModifyNC_SequenceContainsRoot = 23613051,
        CAM_Error_ModifyNC_SequenceContainsNextOfRoot = 23613052,
        CAM_Error_ModifyNC_SequenceContainsSwitch = 23613053,
        CAM_Error_ModifyNC_SequenceContainsReturn = 23613054,
        CAM_Error_ModifyNC_ForbiddenCommandError = 23613055,
        CAM_Error_ModifyNC_FollowingCommandsMustNotBeChanged = 23613056,

        /// <summary>
        /// The feature does not contain a cutting contour.
        /// </summary>
        CAM_Error_BlockHasNoCuttingContour = 23613057,

        CAM_Error_NoMicroJointForStandardFeature = 23613058,

        /// <summary>
        /// When inserting a PP (process point) via the middle of a path the interpolation type "PTP" is changed to "LIN". 
        /// </summary>
        InsertPathPointWarning = 23613059,

        CAM_Error_NoDisplacementVectorsPresent = 23613060,

        /// <summary>
        /// A ViaPoint is available that does not form a cut in pairs with a neighbored ViaPoint. Please check the selected points.
        /// </summary>
        ViaPointDoesNotFormACip = 23613061,

        /// <summary>
        /// One or more execution conditions could not be instantiated.
        /// </summary>
        CheckExecutionConditionsFailed = 23613062,

        CAM_Error_NoMicroJointAtSharpCorners = 23613063,

        /// <summary>
        /// Program name can't be assigned due to a duplicated name in the cell. Please specify other program name in order to continue.
        /// </summary>
        CAM_Error_ProgramName_Duplicate = 23613064,

        /// <summary>
        /// Program name can't be assigned due to invalid name. Please specify other program name in order to continue.
        /// </summary>
        CAM_Error_ProgramName_Invalid = 23613065,

        /// <summary>
        /// Command cannot be processed because of no selected processing states.
        /// </summary>
        NoProcessingStatesSelected_Warning = 23613066,

        /// <summary>
        /// Changing the axis is not allowed on Move commands because it would create collisions.
        /// </summary>
        CanNotChangeAxisOnMove = 23613067,

        /// <summary>
        /// Selected program name already exists. Please choose another name.
        /// </summary>
        ProgramNameAlreadyExisting = 23613068,

        /// <summary>
        /// Selected program name is invalid. Please select a different name.
        /// </summary>
        InvalidProgramName = 23613069,

        /// <summary>
        /// This is a file-save code placed inside the CAM block at 23613070.
        /// </summary>
        FileCannotBeSavedErrorMessage = 23613070,

        CAM_Error_NoProcessingStateForLaserOnCmd = 23613071,

        CAM_Error_LaserOnIsNotPreceededByMoveCmd = 23613072,

        /// <summary>
        /// Export could not be performed due to wrong machine configuration or coordinate transformation.
        /// </summary>
        CAM_Error_LstExportDueToWrongMachineConfig = 23613073,
        /// <summary>
        /// The name resembles CouldNotCalculateOffset and OffsetError, but the value is distinct at
        /// 23613074.
        /// </summary>
        OffsetCouldNotBeCalculated = 23613074,

        /// <summary>
        /// The file {0} used for creating the SP did not exist.
        /// </summary>
        CAM_Error_MachineTransferFileNotFound = 23613075,

        /// <summary>
        /// The directory for the creation of the SP does not exist.
        /// </summary>
        CAM_Error_MachineTransferDirectoryNotFound = 23613076,

        /// <summary>
        /// The xml for the creation of the SP is not valid.
        /// </summary>
        CAM_Error_MachineTransferInvalidXmlFile = 23613077,

        /// <summary>
        /// The environment variable 'tops_machine_data' is not available.
        /// </summary>
        CAM_Error_MachineTransferEnvironmentVariableNotFound = 23613078,

        /// <summary>
        /// This is an undocumented version code at 23613079.
        /// </summary>
        IncorrectVersionText = 23613079,

        CAM_Error_RetrieveStateNode = 23613080,

        /// <summary>
        /// The sequence of the selected features was successfully changed as specified.
        /// </summary>
        SuccessfullyChangedFeatureSequenceInfoMessage = 23613081,

        /// <summary>
        /// This is a template-save failure at 23613082. It relates to
        /// TiMachineProvider.SaveTemplate.
        /// </summary>
        SaveTemplate_Error = 23613082,

        /// <summary>
        /// Dynamic Level was set. {0} of {1} valid dynamic levels got an update.
        /// </summary>
        DynamicLevelSetSuccessful = 23603083,

        CAM_Error_InquiringDynamicLevels = 23613084,

        /// <summary>
        /// Opening the *.lst file failed. It may be not allowed to access the specified path.
        /// </summary>
        LstImport_OpenFileError = 23613085,
        /// <summary>
        /// This code is adjacent in value to PlaceCoordinatesystem_ThreePoints_OnLine at 23613087.
        /// </summary>
        CalculationOfNormalForCoordinateFrameFailed = 23613086,

        /// <summary>
        /// Cannot calculate coordinate frame because the three points are collinear.
        /// </summary>
        PlaceCoordinatesystem_ThreePoints_OnLine = 23613087,

        /// <summary>
        /// First or last curve has an invalid outgoing or incoming orientation. Please align the orientation of the tool to allow a smooth transitition onto the tangent.
        /// </summary>
        CAM_Error_InterpolateToolOrientation = 23613088,

        /// <summary>
        /// Das Prozessieren an invanten Start und Endpunkten an Innenkonturen ist nicht zulässig
        /// Dies gilt für INT, CON1 und CON2 features an Innenkonturen
        /// </summary>
        StartPointCouldNotBeSetText = 23613089,

        /// <summary>
        /// No valid micro joint can be created. Please check the selected states.
        /// </summary>
        CAM_Error_InsertMicrojoint = 23613090,

        /// <summary>
        /// The orientation of the laster and the tool failed.
        /// </summary>
        ChangeOrientationException = 23613091,

        /// <summary>
        /// Invalid Z Axes position found on the selected features.
        /// </summary>
        Warning_NoValidAxesPositionFound = 23613092,

        /// <summary>
        /// Changing the feature sequence is not possible because the selection is not eligible for changing the sequence or there are manual kinematic axes positions assigned to the selected features.
        /// </summary>
        FeatureSequence_Selection_Error = 23613093,

        /// <summary>
        /// Custom fixture was not allowed because fixture is already existed.
        /// </summary>
        Warning_NoCustomFixtureAllowed_FixtureAlreadyPresent = 23613094,

        /// <summary>
        /// The nozzle distance could not be changed for the selected features.
        /// </summary>
        AdjustNozzleDistance_Error = 23613095,

        /// <summary>
        /// Unable to determine LTT data.
        /// </summary>
        AdjustNozzleDistance_ErrorDeterminingLttData = 23613096,

        /// <summary>
        /// Values not available for LTT.
        /// </summary>
        AdjustNozzleDistance_GetValuesWithEmptyLttName = 23613097,

        /// <summary>
        /// The interpolation type was successfully changed as specified.
        /// </summary>
        ChangeInterpolationTypeSuccessful = 23613098,

        /// <summary>
        /// The interpolation type could not be changed for the selected feature(s).
        /// </summary>
        ChangeInterpolationTypeFailed = 23613099,

        /// <summary>
        /// The selected feature(s) are not eligible for changing the welcome/farewell path accuracy.
        /// </summary>
        ModifyPathAccuracyDoNotSelectedFeaturesAndProcessingStates = 23613100,

        /// <summary>
        /// The main orientation at the start and the end of a feature could not be copied.
        /// </summary>
        CopyToolOrientation = 23613101,
        /// <summary>
        /// This is an undocumented CAM code at 23613102.
        /// </summary>
        CanNotSetFeatureAsCurrentFeatureText = 23613102,

        /// <summary>
        /// The main orientation of the laser and tool could not interpolated between start point of the feature and end point of the last feature.
        /// </summary>
        IntepolateToolOrientationException = 23613103,
        /// <summary>
        /// The CAM codes in this stretch are consecutive from 23613104 to 23613116.
        /// </summary>
        CoordinateSystemNotValidForSelection = 23613104,
        ChangeTransferIpoLinException = 23613105,
        RemovePathPointDisplacementVectorsCommandError = 23613106,
        CAM_Error_MicroJointIsTooClose = 23613107,
        ChangeOrientationTool_ProcessingDirectionIsParallelToTangentError = 23613108,
        GetSetupConfiguration_NoMachineTemplatesFound = 23613109,
        FileSaveUnauthorizedAccessErrorMessage = 23613110,
        OutputFormatNotSupportedErrorMessage = 23613111,
        NcHeaderCannotBeUpdatedErrorMessage = 23613112,
        CAM_Error_AppendSegmentFailed = 23613113,
        CAM_Error_CreateContourFailed = 23613114,
        InconsistentSectionsDetectedWarningMessage = 23613115,
        CAM_Error_FunctionCanOnlyBeAppliedForCuttingContours = 23613116,

        /// <summary>
        /// The selected contours are not assigned to the same workpiece. Please check position of used workpieces.
        /// </summary>
        CAM_Error_WorkpiecesHaveNotTheSamePosition = 23613117,

        /// <summary>
        /// This is the last value in the CAM block. The values then jump to the 236150xx update
        /// block.
        /// </summary>
        CanNotAddMeasuringFeatureWithoutMeasuring = 23613118,
        /// <summary>
        /// This opens the 236150xx block of update and installation codes, running consecutively
        /// from 23615001 to 23615023.
        /// </summary>
        CheckSumNotCorrect = 23615001,
        NoAccessToDownloadDirectory = 23615002,
        ErrorDuringDownloadOfUpdate = 23615003,
        SetupExeWasNotFound = 23615004,
        MultipleSetupExeFilesFound = 23615005,
        IoExceptionOnCheckingCheckSum = 23615006,
        UnauthorizedAccessExceptionCheckingCheckSum = 23615007,
        CheckForInternetConnectionFailed = 23615008,
        GetUserNameAndPasswordFailed = 23615009,
        GetUpdateRepositoryFailed = 23615010,
        GetUpdateInfoFailed = 23615011,
        InstalledVersionTooOldToBeUpdated = 23615012,
        ErrorDuringUpdateInstallation = 23615013,
        ErrorDuringDownloadOfOnlineUpdate = 23615014,
        RequestForUpdateInfoFailed = 23615015,
        MakeRequestFailed = 23615016,
        Error404Detected = 23615017,
        RequestForChangeLogFailed = 23615018,
        RequestForFallbackChangelogFailed = 23615019,
        CouldNotStartInstFWcmd = 23615020,
        GetPossibleRepositoriesFailed = 23615021,
        ErrorStartingTheInstallation = 23615022,
        /// <summary>
        /// This is the final member and has no trailing comma. A new member added after it needs a
        /// comma placed before it.
        /// </summary>
        CurrentUserIsLocalAdminFailed = 23615023

    }
}
