/*
 * Maps named cell settings onto string paths in a cascaded settings store and exposes them as
 * extension methods: getters on TiSettings and setters on TiSettingsWritable. Each path starts
 * with a section such as Technology, Fixture, Services, Features, UI or Simulation, may add one or
 * two subsections, and ends with a key. A getter and its setter reach the same entry only when
 * both pass the identical path. Most setters write into the "User" context through
 * SetIfValueChanged, while a few use "Machine" or "PersistentUser" or let the caller choose.
 * Lengths are stored as bare millimetre numbers and wrapped into Measurement<Length> on read, and
 * feature flags fall back to a caller-supplied default when absent.
 */
using Valdano.CascadedSettings;
using Valdano.MathLib.UnitsOfMeasurement;
using Valdano.MathLib.UnitsOfMeasurement.Facilities;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Extension class to provide specific methods according to DradaRio Cell.
    /// </summary>
    public static class TcCellSettingsExtension
    {
        /// <summary>
        ///  Section name of technology settings
        /// </summary>
        public const string TECH_SECTION = "Technology";

        /// <summary>
        /// Section name of fixture settings
        /// </summary>
        private const string FIXTURE_SECTION = "Fixture";

        /// <summary>
        /// Section name for feature flags
        /// </summary>
        private const string FEATURE_FLAG_SECTION = "Features";
        /// <summary>
        /// Top-level section for service entries: the update check and the Artifactory and
        /// Analytics strings. Unlike the other sections, its update flag is read and written in the
        /// "Machine" context rather than "User".
        /// </summary>
        private const string SERVICES = "Services";

        #region Key names

        /// <summary>
        /// Settings to define the baseplate thickness.
        /// </summary>
        private const string BASEPLATE_THICKNESS_KEY = "BaseplateThickness";

        /// <summary>
        /// Subsection under Technology, so paths built with it have at least three levels, for
        /// example Technology / ProcessingContour / MaxChordDeviation.
        /// </summary>
        private const string PROCESSING_CONTOUR = "ProcessingContour";
        /// <summary>
        /// Fourth-level grouping below ProcessingContour. FromAdjacentFaces and
        /// InterpolateAlongChamferFaces live at Technology / ProcessingContour /
        /// ProcessingDirections / key.
        /// </summary>
        private const string PROCESSING_DIRECTIONS = "ProcessingDirections";
        /// <summary>
        /// Fourth-level grouping below ProcessingContour that holds the IsEnabled switch and the
        /// three deviation limits of standard feature recognition.
        /// </summary>
        private const string STANDARD_FEATURE_RECOGNITION = "StandardFeatureRecognition";
        /// <summary>
        /// Top-level section for the save-location pairs. Each pair is a bool that switches a
        /// default on and a string that holds the location.
        /// </summary>
        private const string UI_SECTION = "UI";
        /// <summary>
        /// Top-level section that, in this class, holds only the nozzle collision flag.
        /// </summary>
        private const string SIMULATION_SECTION = "Simulation";
        /// <summary>
        /// A key, not a section. It sits directly under Technology and is shared by the
        /// classic-format getter and setter at the end of the class.
        /// </summary>
        private const string PROGRAM_OUTPUT_IN_CLASSIC_FORMAT = "ProgramOutputInClassicFormat";

        #endregion Key names

        #region Access to settings
        #region Technology methods

        /// <summary>
        /// Returns the stored number as a plain double with no unit wrapping, so callers must know
        /// its unit. The Measurement&lt;Length&gt; getters further down differ on this point.
        /// </summary>
        public static double GetSurfaceSelectionTolerance(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, PROCESSING_CONTOUR, "SurfaceSelectionTolerance");
        }

        public static double GetSurfaceSelectionAngleTolerance(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, PROCESSING_CONTOUR, "SurfaceSelectionAngleTolerance");
        }

        /// <summary>
        /// Reads the same three-level path that SetMaxChordDeviation writes. The SmallContour
        /// variant written further down is a separate key.
        /// </summary>
        public static double GetMaxChordDeviation(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, PROCESSING_CONTOUR, "MaxChordDeviation");
        }

        /// <summary>
        /// Uses a four-level path. Changing any segment here without changing
        /// SetStandardFeatureRecognitionIsEnabled would make the getter and the setter address
        /// different entries.
        /// </summary>
        public static bool GetStandardFeatureRecognitionIsEnabled(this TiSettings settings)
        {
            return settings.Get<bool>(TECH_SECTION, PROCESSING_CONTOUR, STANDARD_FEATURE_RECOGNITION, "IsEnabled");
        }

        /// <summary>
        /// The three deviation getters share the StandardFeatureRecognition prefix and differ only
        /// in their final key, so each has a matching setter with the same four segments.
        /// </summary>
        public static double GetStandardFeatureRecognitionMaxContourDeviation(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, PROCESSING_CONTOUR, STANDARD_FEATURE_RECOGNITION, "MaxContourDeviation");
        }

        public static double GetStandardFeatureRecognitionMaxPlaneDeviation(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, PROCESSING_CONTOUR, STANDARD_FEATURE_RECOGNITION, "MaxPlaneDeviation");
        }

        public static double GetStandardFeatureRecognitionMaxAngleDeviation(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, PROCESSING_CONTOUR, STANDARD_FEATURE_RECOGNITION, "MaxAngleDeviation");
        }

        /// <summary>
        /// A bool read directly at the ProcessingContour level, one level above the
        /// ProcessingDirections keys.
        /// </summary>
        public static bool GetPositionStartPointToLinearSegment(this TiSettings settings)
        {
            return settings.Get<bool>(TECH_SECTION, PROCESSING_CONTOUR, "PositionStartPointToLinearSegment");
        }

        public static bool GetSplitOnTangentDiscontinuity(this TiSettings settings)
        {
            return settings.Get<bool>(TECH_SECTION, PROCESSING_CONTOUR, "SplitOnTangentDiscontinuity");
        }

        /// <summary>
        /// Read from the ProcessingDirections level. Moving the key means
        /// SetProcessingDirectionFromAdjacentFaces has to move with it.
        /// </summary>
        public static bool GetProcessingDirectionFromAdjacentFaces(this TiSettings settings)
        {
            return settings.Get<bool>(TECH_SECTION, PROCESSING_CONTOUR, PROCESSING_DIRECTIONS, "FromAdjacentFaces");
        }

        /// <summary>
        /// Has no Get prefix but acts as a getter, reading a bool from the ProcessingDirections
        /// level. SetInterpolateAlongChamferFaces writes the same path.
        /// </summary>
        public static bool InterpolateAlongChamferFaces(this TiSettings settings)
        {
            return settings.Get<bool>(TECH_SECTION, PROCESSING_CONTOUR, PROCESSING_DIRECTIONS, "InterpolateAlongChamferFaces");
        }

        #region TechnologyProcessingContour methods

        /// <summary>
        /// Writes into the "User" context through SetIfValueChanged. The path must match
        /// GetSurfaceSelectionTolerance exactly, or the value read back will not be this one. Every
        /// setter in this region follows this pattern.
        /// </summary>
        public static void SetSurfaceSelectionTolerance(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, "SurfaceSelectionTolerance");
        }

        public static void SetSurfaceSelectionAngleTolerance(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, "SurfaceSelectionAngleTolerance");
        }

        public static void SetMaxChordDeviation(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, "MaxChordDeviation");
        }

        /// <summary>
        /// Writes the MaxChordDeviationSmallContour key, which is a separate entry from the
        /// MaxChordDeviation key that GetMaxChordDeviation reads.
        /// </summary>
        public static void SetMaxChordDeviationSmallContour(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, "MaxChordDeviationSmallContour");
        }

        /// <summary>
        /// Writes the four-level IsEnabled path that GetStandardFeatureRecognitionIsEnabled reads.
        /// </summary>
        public static void SetStandardFeatureRecognitionIsEnabled(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, STANDARD_FEATURE_RECOGNITION, "IsEnabled");
        }

        public static void SetStandardFeatureRecognitionMaxContourDeviation(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, STANDARD_FEATURE_RECOGNITION, "MaxContourDeviation");
        }

        public static void SetStandardFeatureRecognitionMaxPlaneDeviation(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, STANDARD_FEATURE_RECOGNITION, "MaxPlaneDeviation");
        }

        public static void SetStandardFeatureRecognitionMaxAngleDeviation(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, STANDARD_FEATURE_RECOGNITION, "MaxAngleDeviation");
        }

        public static void SetPositionStartPointToLinearSegment(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, "PositionStartPointToLinearSegment");
        }

        /// <summary>
        /// Writes one level deeper than the other contour setters, under ProcessingDirections.
        /// </summary>
        public static void SetProcessingDirectionFromAdjacentFaces(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, PROCESSING_DIRECTIONS, "FromAdjacentFaces");
        }

        public static void SetInterpolateAlongChamferFaces(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, PROCESSING_DIRECTIONS, "InterpolateAlongChamferFaces");
        }

        public static void SetSplitOnTangentDiscontinuity(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROCESSING_CONTOUR, "SplitOnTangentDiscontinuity");
        }

        #endregion

        /// <summary>
        /// Reads a bool directly under Technology, a two-level path with no subsection.
        /// </summary>
        public static bool UseProfileMicroService(this TiSettings settings)
        {
            return settings.Get<bool>(TECH_SECTION, "UseProfileMicroService");
        }

        public static bool GetCollisionAvoidance(this TiSettings settings)
        {
            return settings.Get<bool>(TECH_SECTION, "CollisionAvoidance");
        }

        /// <summary>
        /// Reports whether welding is on, optionally for one settings context. The path comes from
        /// the shared mIsWeldingEnabledPath array declared at the bottom of the class.
        /// </summary>
        public static bool GetIsWeldingEnabled(this TiSettings settings, string context = null)
        {
            if (context != null)
            {
                // HasSetting runs first and && short-circuits, so Get<bool> is called only when
                // the entry exists in that context. An entry absent from the context yields false.
                return settings.HasSetting(mIsWeldingEnabledPath, context) && settings.Get<bool>(mIsWeldingEnabledPath, context);
            }
            else
            {
               // Without a context, the call goes to the helper in TcSettingsExtensions, invoked
               // as a static method rather than as an extension, with false as its third argument.
               return TcSettingsExtensions.Get<bool>(settings, mIsWeldingEnabledPath, false);
            }
        }

        /// <summary>
        /// Mirrors GetIsWeldingEnabled on the cutting path. The context branch is guarded by
        /// HasSetting, and the other branch goes through the same helper with false.
        /// </summary>
        public static bool GetIsCuttingEnabled(this TiSettings settings, string context = null)
        {
            if (context != null)
            {
                // Short-circuits like the welding case: an entry absent from the given context
                // returns false without calling Get.
                return settings.HasSetting(mIsCuttingEnabledPath, context) && settings.Get<bool>(mIsCuttingEnabledPath, context);
            }
            else
            {
               return TcSettingsExtensions.Get<bool>(settings, mIsCuttingEnabledPath, false);
            }
        }

        /// <summary>
        /// Only tests for presence and never reads the value, so a stored false still returns true
        /// here.
        /// </summary>
        public static bool HasIsCuttingEnabled(this TiSettings settings, string context = null)
        {
            if (context != null)
            {
                return settings.HasSetting(mIsCuttingEnabledPath, context);
            }
            else
            {
               // With no context, HasSetting is asked about the path array alone.
               return settings.HasSetting(mIsCuttingEnabledPath);
            }
        }

        /// <summary>
        /// Presence check for the welding path. As with the cutting check, the stored value is not
        /// read.
        /// </summary>
        public static bool HasIsWeldingEnabled(this TiSettings settings, string context = null)
        {
            if (context != null)
            {
                return settings.HasSetting(mIsWeldingEnabledPath, context);
            }
            else
            {
               return settings.HasSetting(mIsWeldingEnabledPath);
            }
        }

        /// <summary>
        /// Writes the same two-level Technology path that GetCollisionAvoidance reads.
        /// </summary>
        public static void SetCollisionAvoidance(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "CollisionAvoidance");
        }

        /// <summary>
        /// Reads from the Simulation section, not from Technology.
        /// </summary>
        public static bool GetIsNozzleCollisionChangeable(this TiSettings settings)
        {
            return settings.Get<bool>(SIMULATION_SECTION, "IsNozzleCollisionChangeable");
        }

        /// <summary>
        /// Writes IsNozzleCollisionChangeable, the same key GetIsNozzleCollisionChangeable reads,
        /// even though this method's name speaks of distance.
        /// </summary>
        public static void SetIsNozzleDistanceChangeable(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, SIMULATION_SECTION, "IsNozzleCollisionChangeable");
        }

        /// <summary>
        /// Unlike most setters, the context is a parameter that defaults to "User". The flag can
        /// therefore be stored in another context and later checked with the context overload of
        /// GetIsWeldingEnabled.
        /// </summary>
        public static void SetIsWeldingEnabled(this TiSettingsWritable settings, bool value, string context = "User")
        {
            settings.SetIfValueChanged(context, value, mIsWeldingEnabledPath);
        }

        /// <summary>
        /// Same as the welding setter but on mIsCuttingEnabledPath. The context defaults to "User"
        /// when none is passed.
        /// </summary>
        public static void SetIsCuttingEnabled(this TiSettingsWritable settings, bool value, string context = "User")
        {
            settings.SetIfValueChanged(context, value, mIsCuttingEnabledPath);
        }

        /// <summary>
        /// A two-level Technology bool, paired with SetModifyTransferPath.
        /// </summary>
        public static bool GetModifyTransferPath(this TiSettings settings)
        {
            return settings.Get<bool>(TECH_SECTION, "ModifyTransferPath");
        }

        public static void SetModifyTransferPath(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "ModifyTransferPath");
        }

        /// <summary>
        /// Paired with SetMaxBeamOrientationDeviation. The Macro variant below is a separate key
        /// with its own setter.
        /// </summary>
        public static double GetMaxBeamOrientationDeviation(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, "MaxBeamOrientationDeviation");
        }

        public static double GetMaxBeamOrientationDeviationMacro(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, "MaxBeamOrientationDeviationMacro");
        }

        /// <summary>
        /// StepSize is read here. The StepSizeB and StepSizeC keys written further down are
        /// separate entries.
        /// </summary>
        public static double GetStepSize(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, "StepSize");
        }

        /// <summary>
        /// Read as int, like the three axis-precision getters below. The value is not wrapped or
        /// converted.
        /// </summary>
        public static int GetBCValidDigits(this TiSettings settings)
        {
            return settings.Get<int>(TECH_SECTION, "BCValidDigits");
        }

        public static double GetZPlusAngleTolerance(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, "ZPlusAngleTolerance");
        }

        /// <summary>
        /// The three ModifyPathAccuracy keys keep an underscore in their names. The matching
        /// setters further down spell them identically, and those strings, not the method names,
        /// decide which entry is used.
        /// </summary>
        public static double GetModifyPathAccuracy_AngleDeviation(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, "ModifyPathAccuracy_AngleDeviation");
        }

        public static double GetModifyPathAccuracy_MinimumMoveLength(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, "ModifyPathAccuracy_MinimumMoveLength");
        }

        public static double GetModifyPathAccuracy_PathTolerance(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, "ModifyPathAccuracy_PathTolerance");
        }

        /// <summary>
        /// Reads the ChangeInterpolationType_PathTolerance key, paired with the setter of the same
        /// name near the end of this region.
        /// </summary>
        public static double GetChangeInterpolationType_PathTolerance(this TiSettings settings)
        {
            return settings.Get<double>(TECH_SECTION, "ChangeInterpolationType_PathTolerance");
        }

        /// <summary>
        /// Trimming Overcut.
        /// </summary>
        public static Measurement<Length> GetTcTrimming_Overcut(this TiSettings settings)
        {
            // Takes the stored number as millimetres and wraps it with LengthFacilities.mm. For
            // example, a stored 2.5 becomes a 2.5 mm Measurement<Length>.
            return LengthFacilities.mm(settings.Get<double>(TECH_SECTION, "TcTrimming_Overcut"));
        }

        /// <summary>
        /// Trimming Lead before contour.
        /// </summary>
        public static Measurement<Length> GetTcTrimming_LengthTillEdgeDetection(this TiSettings settings)
        {
            // Uses the same millimetre wrapping as the overcut getter.
            return LengthFacilities.mm(settings.Get<double>(TECH_SECTION, "TcTrimming_LengthTillEdgeDetection"));
        }

        /// <summary>
        /// Trimming Lead after contour.
        /// </summary>
        public static Measurement<Length> GetTcTrimming_LengthAfterEdgeDetection(this TiSettings settings)
        {
            // Uses the same millimetre wrapping. This key and the one above are separate entries.
            return LengthFacilities.mm(settings.Get<double>(TECH_SECTION, "TcTrimming_LengthAfterEdgeDetection"));
        }

        public static Measurement<Length> GetMicroJointLength(this TiSettings settings)
        {
            // The key is spelled Microjoint with a lower-case j, while the method names use
            // MicroJoint. The key string decides which entry is read.
            return LengthFacilities.mm(settings.Get<double>(TECH_SECTION, "MicrojointLength"));
        }

        public static Measurement<Length> GetMicroJointApproachLength(this TiSettings settings)
        {
            // Uses the same millimetre wrapping as the other microjoint getters. The approach
            // length, height and radius are three separate keys.
            return LengthFacilities.mm(settings.Get<double>(TECH_SECTION, "MicrojointApproachLength"));
        }

        public static Measurement<Length> GetMicroJointApproachHeight(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(TECH_SECTION, "MicrojointApproachHeight"));
        }

        public static Measurement<Length> GetMicroJointApproachRadius(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(TECH_SECTION, "MicrojointApproachRadius"));
        }

        /// <summary>
        /// Translational machine axes precision.
        /// </summary>
        public static int GetTransAxesPrecision(this TiSettings settings)
        {
            // Returned as int. SetTransAxesPrecision stores an int under the same key.
            return settings.Get<int>(TECH_SECTION, "TransAxesPrecision");
        }

        /// <summary>
        /// Rotational machine axes precision.
        /// </summary>
        public static int GetRotAxesPrecision(this TiSettings settings)
        {
            // Returned as int and paired with SetRotAxesPrecision.
            return settings.Get<int>(TECH_SECTION, "RotAxesPrecision");
        }

        /// <summary>
        /// Incremental machine axes precision.
        /// </summary>
        public static int GetIncAxesPrecision(this TiSettings settings)
        {
            // Returned as int and paired with SetIncAxesPrecision.
            return settings.Get<int>(TECH_SECTION, "IncAxesPrecision");
        }

        /// <summary>
        /// A two-level Technology bool, paired with SetRenameProgramToFilename.
        /// </summary>
        public static bool GetRenameProgramToFilename(this TiSettings settings)
        {
            return settings.Get<bool>(TECH_SECTION, "RenameProgramToFilename");
        }

        public static void SetMinBAxis(this TiSettingsWritable settings, double value)
        {
            // Writes an axis limit under Technology. The B and C minimum and maximum values are
            // four separate keys, each stored as a plain double.
            settings.SetIfValueChanged("User", value, TECH_SECTION, "MinBAxis");
        }

        public static void SetMaxBAxis(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "MaxBAxis");
        }

        public static void SetMinCAxis(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "MinCAxis");
        }

        public static void SetMaxCAxis(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "MaxCAxis");
        }

        /// <summary>
        /// Define max deg between old and new beam orientation for deciding, if orientation is changed.
        /// </summary>
        public static void SetMaxBeamOrientationDeviation(this TiSettingsWritable settings, double value)
        {
            // Writes the key that GetMaxBeamOrientationDeviation reads.
            settings.SetIfValueChanged("User", value, TECH_SECTION, "MaxBeamOrientationDeviation");
        }

        public static void SetMaxBeamOrientationDeviationMacro(this TiSettingsWritable settings, double value)
        {
            // Writes the Macro key, which is separate from the one above.
            settings.SetIfValueChanged("User", value, TECH_SECTION, "MaxBeamOrientationDeviationMacro");
        }

        public static void SetStepSize(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "StepSize");
        }

        public static void SetStepSizeB(this TiSettingsWritable settings, double value)
        {
            // StepSizeB and StepSizeC are separate keys from the StepSize key that GetStepSize
            // reads.
            settings.SetIfValueChanged("User", value, TECH_SECTION, "StepSizeB");
        }

        public static void SetStepSizeC(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "StepSizeC");
        }

        public static void SetTransAxesPrecision(this TiSettingsWritable settings, int value)
        {
            // Stores an int, matching the int read in GetTransAxesPrecision.
            settings.SetIfValueChanged("User", value, TECH_SECTION, "TransAxesPrecision");
        }

        public static void SetRotAxesPrecision(this TiSettingsWritable settings, int value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "RotAxesPrecision");
        }

        public static void SetIncAxesPrecision(this TiSettingsWritable settings, int value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "IncAxesPrecision");
        }

        public static void SetRenameProgramToFilename(this TiSettingsWritable settings, bool value)
        {
            // Stores the bool that GetRenameProgramToFilename reads.
            settings.SetIfValueChanged("User", value, TECH_SECTION, "RenameProgramToFilename");
        }

        public static void SetZPlusAngleTolerance(this TiSettingsWritable settings, double value)
        {
            // Writes the ZPlusAngleTolerance key that GetZPlusAngleTolerance reads.
            settings.SetIfValueChanged("User", value, TECH_SECTION, "ZPlusAngleTolerance");
        }

        public static void SetModifyPathAccuracy_AngleDeviation(this TiSettingsWritable settings, double value)
        {
            // The ModifyPathAccuracy setters use the same underscore spelling as their getters, so
            // the paths line up.
            settings.SetIfValueChanged("User", value, TECH_SECTION, "ModifyPathAccuracy_AngleDeviation");
        }

        public static void SetModifyPathAccuracy_MinimumMoveLength(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "ModifyPathAccuracy_MinimumMoveLength");
        }

        public static void SetModifyPathAccuracy_PathTolerance(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, TECH_SECTION, "ModifyPathAccuracy_PathTolerance");
        }

        public static void SetChangeInterpolationType_PathTolerance(this TiSettingsWritable settings, double value)
        {
            // Writes the key that GetChangeInterpolationType_PathTolerance reads.
            settings.SetIfValueChanged("User", value, TECH_SECTION, "ChangeInterpolationType_PathTolerance");
        }
        #endregion Technology methods

        #region Fixture methods

        public static double GetGeneralFixtureCornerRadius(this TiSettings settings)
        {
            // Fixture values read as double are returned unconverted. The Measurement<Length>
            // getters later in this region are the ones that add a unit.
            return settings.Get<double>(FIXTURE_SECTION, "GeneralCornerRadius");
        }

        public static double GetApertureFixtureCornerRadius(this TiSettings settings)
        {
            // Reads the ApertureRadius key. GetApertureRadius reads the same entry, and
            // SetApertureCornerRadius writes it.
            return settings.Get<double>(FIXTURE_SECTION, "ApertureRadius");
        }

        public static double GetBaseplateOuterCornerRadius(this TiSettings settings)
        {
            // Paired with SetBaseplateOuterCornerRadius, which also stores a plain double.
            return settings.Get<double>(FIXTURE_SECTION, "BaseplateOuterCornerRadius");
        }

        public static double GetSlotHeightPercentage(this TiSettings settings)
        {
            // Returned as a plain double. SetSlotHeightPercentage writes the same key.
            return settings.Get<double>(FIXTURE_SECTION, "SlotHeightPercentage");
        }

        public static void SetSlotHeightPercentage(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "SlotHeightPercentage");
        }

        public static double GetLugCornerRadius(this TiSettings settings)
        {
            // Lug values are plain doubles with no unit wrapping on either read or write.
            return settings.Get<double>(FIXTURE_SECTION, "LugCornerRadius");
        }

        public static void SetLugCornerRadius(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "LugCornerRadius");
        }

        public static double GetLugLength(this TiSettings settings)
        {
            return settings.Get<double>(FIXTURE_SECTION, "LugLength");
        }

        public static void SetLugLength(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "LugLength");
        }

        public static double GetUpperCornerRadius(this TiSettings settings)
        {
            // Paired with SetUpperCornerRadius in the Fixture section.
            return settings.Get<double>(FIXTURE_SECTION, "UpperCornerRadius");
        }

        public static void SetUpperCornerRadius(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "UpperCornerRadius");
        }

        public static double GetSlotOffset(this TiSettings settings)
        {
            // Paired with SetSlotOffset. Both use a plain double.
            return settings.Get<double>(FIXTURE_SECTION, "SlotOffset");
        }

        public static void SetSlotOffset(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "SlotOffset");
        }

        public static void SetFirstLugLonger(this TiSettingsWritable settings, bool value)
        {
            // Writes the bool that GetFirstLugLonger reads.
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "FirstLugLonger");
        }

        public static bool GetFirstLugLonger(this TiSettings settings)
        {
            return settings.Get<bool>(FIXTURE_SECTION, "FirstLugLonger");
        }

        public static double GetHoleOffset(this TiSettings settings)
        {
            // Paired with SetHoleOffset. Both use a plain double.
            return settings.Get<double>(FIXTURE_SECTION, "HoleOffset");
        }

        public static void SetHoleOffset(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "HoleOffset");
        }

        public static Measurement<Length> GetMaterialThickness(this TiSettings settings)
        {
            // Stored as a bare millimetre number and wrapped back into a length on read.
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "MaterialThickness"));
        }

        public static void SetMaterialThickness(this TiSettingsWritable settings, Measurement<Length> value)
        {
            // ScaleTo(Length.Millimeter) converts before storing, so a length in any unit can be
            // passed. For example, 0.3 cm is stored as 3, and GetMaterialThickness returns it as 3
            // mm.
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "MaterialThickness");
        }

        public static void SetStepWidth(this TiSettingsWritable settings, Measurement<Length> value)
        {
            // Stores millimetres. GetStepWidth, further down, reads this key back as a length.
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "StepWidth");
        }

        public static Measurement<Length> GetMaterialOffsetWorkpiece(this TiSettings settings)
        {
            // Millimetre-wrapped. SetMaterialOffsetWorkpiece writes this key near the end of the
            // class.
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "MaterialOffsetWorkpiece"));
        }

        public static Measurement<Length> GetDistanceToWorkpiece(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "DistanceToWorkpiece"));
        }

        /// <summary>
        /// Get baseplate thickness in mm.
        /// </summary>
        public static Measurement<Length> GetBaseplateThickness(this TiSettings settings)
        {
            // Uses the BASEPLATE_THICKNESS_KEY constant, which SetBaseplateThickness also uses, so
            // the getter and setter share one key.
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, BASEPLATE_THICKNESS_KEY));
        }

        public static void SetBaseplateThickness(this TiSettingsWritable settings, Measurement<Length> value)
        {
            // Converts to millimetres before storing, matching the mm wrapping in
            // GetBaseplateThickness.
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, BASEPLATE_THICKNESS_KEY);
        }

        public static void SetDistanceToWorkpiece(this TiSettingsWritable settings, Measurement<Length> value)
        {
            // Converts to millimetres, matching GetDistanceToWorkpiece.
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "DistanceToWorkpiece");
        }

        public static Measurement<Length> GetZPosOfJunctions(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "ZPosOfJunctions"));
        }

        public static void SetZPosOfJunctions(this TiSettingsWritable settings, Measurement<Length> value)
        {
            // Converts to millimetres. GetZPosOfJunctions wraps the stored number back as mm.
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "ZPosOfJunctions");
        }

        public static Measurement<Length> GetCylinderDepth(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "CylinderDepth"));
        }

        public static void SetCylinderDepth(this TiSettingsWritable settings, Measurement<Length> value)
        {
            // The cylinder depth and width setters both convert to millimetres before storing.
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "CylinderDepth");
        }

        public static Measurement<Length> GetCylinderWidth(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "CylinderWidth"));
        }

        public static void SetCylinderWidth(this TiSettingsWritable settings, Measurement<Length> value)
        {
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "CylinderWidth");
        }

        public static Measurement<Length> GetHoleDepth(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "HoleDepth"));
        }

        public static void SetHoleDepth(this TiSettingsWritable settings, Measurement<Length> value)
        {
            // The hole depth and width setters convert to millimetres. HoleOffset above stays a
            // plain double.
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "HoleDepth");
        }

        public static Measurement<Length> GetClearanceOffset(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "ClearanceOffset"));
        }

        public static void SetClearanceOffset(this TiSettingsWritable settings, Measurement<Length> value)
        {
            // Converts to millimetres, matching GetClearanceOffset.
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "ClearanceOffset");
        }

        public static Measurement<Length> GetHoleWidth(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "HoleWidth"));
        }

        public static void SetHoleWidth(this TiSettingsWritable settings, Measurement<Length> value)
        {
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "HoleWidth");
        }

        public static bool GetAdaptStartPointToConnectionArea(this TiSettings settings)
        {
            // The method names say StartPoint, but the key is AdaptStartToConnectionArea. The
            // setter uses the same key.
            return settings.Get<bool>(FIXTURE_SECTION, "AdaptStartToConnectionArea");
        }

        public static void SetAdaptStartPointToConnectionArea(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "AdaptStartToConnectionArea");
        }

        public static bool GetAdaptEndPointToConnectionArea(this TiSettings settings)
        {
            // The key is AdaptEndToConnectionArea, shared with SetAdaptEndPointToConnectionArea.
            return settings.Get<bool>(FIXTURE_SECTION, "AdaptEndToConnectionArea");
        }

        public static void SetAdaptEndPointToConnectionArea(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "AdaptEndToConnectionArea");
        }

        public static double GetDistanceToHoles(this TiSettings settings)
        {
            // Returned as a plain double, unlike the length-wrapped clearance values.
            return settings.Get<double>(FIXTURE_SECTION, "DistanceToHoles");
        }

        public static void SetDistanceToHoles(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "DistanceToHoles");
        }

        public static Measurement<Length> GetSupportRangeCornerRadius(this TiSettings settings)
        {
            // Millimetre-wrapped. SetSupportRangeCornerRadius converts to millimetres before
            // writing.
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "SupportRangeCornerRadius"));
        }

        public static Measurement<Length> GetStepWidth(this TiSettings settings)
        {
            // Reads the key that SetStepWidth, higher up, writes in millimetres.
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "StepWidth"));
        }

        public static void SetSupportRangeCornerRadius(this TiSettingsWritable settings, Measurement<Length> value)
        {
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "SupportRangeCornerRadius");
        }

        public static double GetSupportRangeWidth(this TiSettings settings)
        {
            // A plain double, while the support range corner radius is a Measurement<Length>. The
            // two use different conventions at the call site.
            return settings.Get<double>(FIXTURE_SECTION, "SupportRangeWidth");
        }

        public static void SetSupportRangeWidth(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "SupportRangeWidth");
        }

        public static Measurement<Length> GetClearanceWidth(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "ClearanceWidth"));
        }

        public static void SetClearanceWidth(this TiSettingsWritable settings, Measurement<Length> value)
        {
            // The clearance width, depth and radius setters each convert to millimetres. The
            // clearance offset above does the same.
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "ClearanceWidth");
        }

        public static Measurement<Length> GetClearanceDepth(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "ClearanceDepth"));
        }

        public static void SetClearanceDepth(this TiSettingsWritable settings, Measurement<Length> value)
        {
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "ClearanceDepth");
        }

        public static Measurement<Length> GetClearanceRadius(this TiSettings settings)
        {
            return LengthFacilities.mm(settings.Get<double>(FIXTURE_SECTION, "ClearanceRadius"));
        }

        public static void SetClearanceRadius(this TiSettingsWritable settings, Measurement<Length> value)
        {
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "ClearanceRadius");
        }

        public static double GetApertureMinDist(this TiSettings settings)
        {
            // ApertureMinDist and ApertureMinDistCorner are separate plain-double keys, each with
            // its own setter below.
            return settings.Get<double>(FIXTURE_SECTION, "ApertureMinDist");
        }

        public static double GetApertureMinDistCorner(this TiSettings settings)
        {
            return settings.Get<double>(FIXTURE_SECTION, "ApertureMinDistCorner");
        }

        public static void SetApertureMinDist(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "ApertureMinDist");
        }

        public static void SetApertureMinDistCorner(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "ApertureMinDistCorner");
        }

        public static double GetApertureMaxWidth(this TiSettings settings)
        {
            // The aperture size limits are four separate keys: ApertureMinWidth, ApertureMaxWidth,
            // ApertureMinHeight and ApertureMaxHeight.
            return settings.Get<double>(FIXTURE_SECTION, "ApertureMaxWidth");
        }

        public static void SetApertureMaxWidth(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "ApertureMaxWidth");
        }

        public static double GetApertureMinWidth(this TiSettings settings)
        {
            return settings.Get<double>(FIXTURE_SECTION, "ApertureMinWidth");
        }

        public static void SetApertureMinHeight(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "ApertureMinHeight");
        }

        public static void SetApertureMaxHeight(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "ApertureMaxHeight");
        }

        public static double GetApertureMinHeight(this TiSettings settings)
        {
            return settings.Get<double>(FIXTURE_SECTION, "ApertureMinHeight");
        }

        public static double GetApertureMaxHeight(this TiSettings settings)
        {
            return settings.Get<double>(FIXTURE_SECTION, "ApertureMaxHeight");
        }

        public static bool GetAperturesInBaseplate(this TiSettings settings)
        {
            // Reads AperturesInBaseplate, which SetApertureInBaseplate writes despite its singular
            // name.
            return settings.Get<bool>(FIXTURE_SECTION, "AperturesInBaseplate");
        }

        public static bool GetUseWorkpieceMinZ(this TiSettings settings)
        {
            return settings.Get<bool>(FIXTURE_SECTION, "UseWorkpieceMinZ");
        }

        public static double GetApertureRadius(this TiSettings settings)
        {
            // Reads the same ApertureRadius entry as GetApertureFixtureCornerRadius.
            return settings.Get<double>(FIXTURE_SECTION, "ApertureRadius");
        }

        public static void SetApertureMinWidth(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "ApertureMinWidth");
        }

        public static void SetApertureCornerRadius(this TiSettingsWritable settings, double value)
        {
            // Writes ApertureRadius, which is read back by both GetApertureRadius and
            // GetApertureFixtureCornerRadius.
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "ApertureRadius");
        }

        public static void SetBaseplateOuterCornerRadius(this TiSettingsWritable settings, double value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "BaseplateOuterCornerRadius");
        }

        public static void SetApertureInBaseplate(this TiSettingsWritable settings, bool value)
        {
            // The method name is singular, but the key is AperturesInBaseplate, matching
            // GetAperturesInBaseplate.
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "AperturesInBaseplate");
        }

        public static void SetUseWorkpieceMinZ(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "UseWorkpieceMinZ");
        }

        public static bool GetEnableBaseplateNaming(this TiSettings settings)
        {
            // The naming, font and NC zero placement flags are plain Fixture bools, each with a
            // matching setter below.
            return settings.Get<bool>(FIXTURE_SECTION, "EnableBaseplateNaming");
        }

        public static bool GetEnableSupportNaming(this TiSettings settings)
        {
            return settings.Get<bool>(FIXTURE_SECTION, "EnableSupportNaming");
        }

        public static bool GetUseSimpleFont(this TiSettings settings)
        {
            return settings.Get<bool>(FIXTURE_SECTION, "UseSimpleFont");
        }

        public static bool GetNcZeroPlacementFront(this TiSettings settings)
        {
            return settings.Get<bool>(FIXTURE_SECTION, "NcZeroPlacementFront");
        }

        public static void SetEnableBaseplateNaming(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "EnableBaseplateNaming");
        }

        public static void SetEnableSupportNaming(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "EnableSupportNaming");
        }

        public static void SetUseSimpleFont(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "UseSimpleFont");
        }

        public static void SetNcZeroPlacementFront(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, FIXTURE_SECTION, "NcZeroPlacementFront");
        }

        #endregion

        public static double GetPickingTolerance(this TiSettings settings)
        {
            // Lies outside the fixture region but is still stored in the Fixture section.
            return settings.Get<double>(FIXTURE_SECTION, "PickingTolerance");
        }

        public static bool GetCheckForUpdates(this TiSettings settings)
        {
            // Passes the path as an explicit array because the second argument is a context. This
            // reads the entry from the "Machine" context, the same context SetCheckForUpdates
            // writes to.
            return settings.Get<bool>(new string[] { SERVICES, "CheckForUpdates" }, "Machine");
        }

        public static void SetCheckForUpdates(this TiSettingsWritable settings, bool value)
        {
            // Writes into "Machine" rather than "User", so this value lives in a different context
            // from the other setters.
            settings.SetIfValueChanged("Machine", value, SERVICES, "CheckForUpdates");
        }

        public static string GetArtifactory(this TiSettings settings)
        {
            // Returns the string as stored. No parsing or validation happens here.
            return settings.Get<string>(SERVICES, "Artifactory");
        }

        public static string GetAnalyticsServer(this TiSettings settings)
        {
            return settings.Get<string>(SERVICES, "Analytics");
        }

        /// <summary>
        /// Checks for presence first, so an absent flag returns defaultValue without calling Get.
        /// For T = string with no default given, an absent flag returns null.
        /// </summary>
        public static T GetFeatureFlag<T>(this TiSettings settings, string flagName, T defaultValue = default(T))
        {
            if (settings.HasSetting(FEATURE_FLAG_SECTION, flagName))
            {
                return settings.Get<T>(FEATURE_FLAG_SECTION, flagName);
            }

            return defaultValue;
        }

        /// <summary>
        /// Uses Set rather than SetIfValueChanged and takes the context from the caller. The
        /// argument order is flagName, context, value.
        /// </summary>
        public static void SetFeatureFlag<T>(this TiSettingsWritable settings, string flagName, string context, T value)
        {
            settings.Set(context, value, FEATURE_FLAG_SECTION, flagName);
        }

        public static void SetMaterialOffsetWorkpiece(this TiSettingsWritable settings, Measurement<Length> value)
        {
            // Converts to millimetres before storing, matching GetMaterialOffsetWorkpiece.
            settings.SetIfValueChanged("User", value.ScaleTo(Length.Millimeter).Value, FIXTURE_SECTION, "MaterialOffsetWorkpiece");
        }

        public static void SetBetaKeyEnabled(this TiSettingsWritable settings, bool value)
        {
            // Writes into the "PersistentUser" context directly, not through SetFeatureFlag, and
            // uses SetIfValueChanged rather than Set.
            settings.SetIfValueChanged("PersistentUser", value, FEATURE_FLAG_SECTION, "BetaKeyEnabled");
        }

        public static bool GetIsBetaKeyEnabled(this TiSettings settings)
        {
            // Goes through GetFeatureFlag, so a missing BetaKeyEnabled entry reads as false.
            return settings.GetFeatureFlag("BetaKeyEnabled", false);
        }

        public static void SetBetaKey(this TiSettingsWritable settings, string value)
        {
            // Stored in the Features section in the "PersistentUser" context via SetFeatureFlag,
            // which writes unconditionally.
            settings.SetFeatureFlag("BetaKey", "PersistentUser", value);
        }

        public static string GetBetaKey(this TiSettings settings)
        {
            // No default is passed, so an absent BetaKey returns null.
            return settings.GetFeatureFlag<string>("BetaKey");
        }

        public static bool GetUseLstDefaultSaveLocation(this TiSettings settings)
        {
            // Each save location has a bool switch and a string location. Reading one does not
            // consult the other.
            return settings.Get<bool>(UI_SECTION, "UseLstDefaultSaveLocation");
        }

        public static string GetLstDefaultSaveLocation(this TiSettings settings)
        {
            // Returns the stored string. No check is made that the switch above is on.
            return settings.Get<string>(UI_SECTION, "LstDefaultSaveLocation");
        }

        public static bool GetUseSetupPlanDefaultSaveLocation(this TiSettings settings)
        {
            // The setup plan switch and its location string are separate UI keys.
            return settings.Get<bool>(UI_SECTION, "UseSetupPlanDefaultSaveLocation");
        }

        public static string GetSetupPlanDefaultSaveLocation(this TiSettings settings)
        {
            return settings.Get<string>(UI_SECTION, "SetupPlanDefaultSaveLocation");
        }

        public static bool GetUseFixtureExportDefaultSaveLocation(this TiSettings settings)
        {
            // The fixture export switch and its location string are separate UI keys, each with
            // its own setter below.
            return settings.Get<bool>(UI_SECTION, "UseFixtureExportDefaultSaveLocation");
        }

        public static string GetFixtureExportDefaultSaveLocation(this TiSettings settings)
        {
            return settings.Get<string>(UI_SECTION, "FixtureExportDefaultSaveLocation");
        }

        public static void SetUseLstDefaultSaveLocation(this TiSettingsWritable settings, bool value)
        {
            // The UI setters all write into "User" and keep the switch and the location
            // independent.
            settings.SetIfValueChanged("User", value, UI_SECTION, "UseLstDefaultSaveLocation");
        }

        public static void SetLstDefaultSaveLocation(this TiSettingsWritable settings, string value)
        {
            settings.SetIfValueChanged("User", value, UI_SECTION, "LstDefaultSaveLocation");
        }

        public static void SetUseSetupPlanDefaultSaveLocation(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, UI_SECTION, "UseSetupPlanDefaultSaveLocation");
        }

        public static void SetSetupPlanDefaultSaveLocation(this TiSettingsWritable settings, string value)
        {
            settings.SetIfValueChanged("User", value, UI_SECTION, "SetupPlanDefaultSaveLocation");
        }

        public static void SetFixtureExportDefaultSaveLocation(this TiSettingsWritable settings, string value)
        {
            // Writes the location string only. The switch is set by
            // SetUseFixtureExportDefaultSaveLocation below.
            settings.SetIfValueChanged("User", value, UI_SECTION, "FixtureExportDefaultSaveLocation");
        }
            
        public static void SetUseFixtureExportDefaultSaveLocation(this TiSettingsWritable settings, bool value)
        {
            settings.SetIfValueChanged("User", value, UI_SECTION, "UseFixtureExportDefaultSaveLocation");
        }

        /// <summary>
        /// Whether to output the lst file in the classic format. 
        /// </summary>
        public static bool GetProgramOutputInClassicFormat(this TiSettings settings)
        {
            // Stored under Technology, not UI, although the method sits after the UI methods.
            return settings.Get<bool>(TECH_SECTION, PROGRAM_OUTPUT_IN_CLASSIC_FORMAT);
        }

        public static void SetProgramOutputInClassicFormat(this TiSettingsWritable settings, bool value)
        {
            // Writes into "User" under Technology using the shared key constant.
            settings.SetIfValueChanged("User", value, TECH_SECTION, PROGRAM_OUTPUT_IN_CLASSIC_FORMAT);
        }
        #endregion Access to settings

        /// <summary>
        /// Holds the path array shared by every welding getter, setter and presence check, so all
        /// of them address one entry. Static readonly initializers run before any static member of
        /// the class first uses the field, so declaring it at the end does not matter.
        /// </summary>
        private readonly static string[] mIsWeldingEnabledPath = new string[] { TECH_SECTION, "IsWeldingEnabled" };
        /// <summary>
        /// Holds the cutting path shared by GetIsCuttingEnabled, HasIsCuttingEnabled and
        /// SetIsCuttingEnabled. Like the welding path, it sits directly under Technology.
        /// </summary>
        private readonly static string[] mIsCuttingEnabledPath = new string[] { TECH_SECTION, "IsCuttingEnabled" };
    }
}
