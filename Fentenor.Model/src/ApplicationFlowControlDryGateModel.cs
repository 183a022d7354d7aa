/*
 * Holds the dry-gate flow-control setup as one object derived from BaseSetupObject. It keeps
 * labelled SLDouble quantities with their defaults and limits, enum selections for gate control,
 * controller, flow type, operating mode and VR mode, and plain gate hardware settings such as
 * level counts, timeouts and encoder readings. Two predicates group enum members so callers can
 * test controller and flow-type families. The members share no state and need no call order; each
 * instance starts from the initializer defaults below.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
	/// <summary>
	/// [Serializable] marks the class, so runtime serializers that honour it include every instance
	/// field, public fields as well as auto-property backing fields.
	/// </summary>
	[Serializable]
    public class ApplicationFlowControlDryGateModel : BaseSetupObject
    {
        /// <summary>
        /// Each new instance starts at 5, and any value assigned after construction replaces it.
        /// </summary>
        public int DBVersion { get; set; } = 5;

        /// <summary>
        /// Label text comes from the TranslationSource.Instance indexer, which is read once when
        /// the instance is constructed. [NotMapped] keeps the member out of Entity Framework column
        /// mapping.
        /// </summary>
        [Required]
        [NotMapped]
        public SLDouble ApplicationHeight = new SLDouble(TranslationSource.Instance["Lightbar_Name_ApplicationHeight"], 10.0, E_ValueUnitTypes.VALUE_UNIT_TYPE_DISTANCE_ALTITUDE, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.None, 1.0, double.MaxValue, 0.2, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL, 0.0, double.MaxValue, 0.5, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        /// <summary>
        /// This is a public field rather than a property, like ApplicationHeight. Its initializer
        /// uses the SLDouble overload that takes a second set of bound, step and format arguments
        /// after the first.
        /// </summary>
        [NotMapped]
        public SLDouble ApplicationHeightTolerance = new SLDouble(TranslationSource.Instance["Lightbar_Name_ApplicationHeightTolerance"], 1.0, E_ValueUnitTypes.VALUE_UNIT_TYPE_DISTANCE_ALTITUDE, E_ValueLimitType.VALUE_LIMIT_TYPE_MAXIMUM_ONLY, E_ValueLimitType.None, 0.10, 100.00, 0.02, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL, 0.10, 300.0, 0.5, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        /// <summary>
        /// This has the same label, default, unit and limits as TargetApplicationRateDryGate, but
        /// the two are separate SLDouble instances, so changing one does not change the other.
        /// </summary>
        [NotMapped]
        public SLDouble TargetFlowRateDryGate { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TargetApplicationRate"], 22.417023124370083, E_ValueUnitTypes.VALUE_UNIT_TYPE_RATE_BULK, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MAXIMUM_ONLY, 0.0, 1000.00, 0.10, E_FormatSpecifiers.FORMAT_SPECIFIER_2_DECIMALS);

        /// <summary>
        /// Because the member is [NotMapped], it is not stored as a column by Entity Framework. The
        /// plain double TargetFlowRateDryGate_DB, which has no NotMapped attribute, is the only
        /// mapped member here with a similar name.
        /// </summary>
        [NotMapped]
        public SLDouble TargetApplicationRateDryGate { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TargetApplicationRate"], 22.417023124370083, E_ValueUnitTypes.VALUE_UNIT_TYPE_RATE_BULK, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MAXIMUM_ONLY, 0.0, 1000.00, 0.10, E_FormatSpecifiers.FORMAT_SPECIFIER_2_DECIMALS);

        /// <summary>
        /// Unlike the rate members around it, this uses E_ValueUnitTypes.LiquidApplicationRate, and
        /// its second format group is E_FormatSpecifiers.Decimal_3.
        /// </summary>
        public SLDouble EstimatedFlowRateDry { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EstimatedFlowRate"], 2.267961850050177, E_ValueUnitTypes.LiquidApplicationRate, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MAXIMUM_ONLY, 0.0, 10000.0, 1.0, E_FormatSpecifiers.FORMAT_SPECIFIER_2_DECIMALS, 0.0, 1000.00, 0.10, E_FormatSpecifiers.Decimal_3);

        /// <summary>
        /// The name is a literal English string, not a TranslationSource lookup, so it stays the
        /// same whatever the language.
        /// </summary>
        public SLDouble EstimatedApplicationRateDry { get; set; } = new SLDouble("Estimated Application Rate", 112.0851156218504, E_ValueUnitTypes.VALUE_UNIT_TYPE_RATE_BULK, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 0.0, 10000.0, 1.0, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL, 0.0, 1000.00, 1.0, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        /// <summary>
        /// The label is literal, but the default, unit, bounds, step and formats match BaseSpeed
        /// and TLEGBaseSpeed.
        /// </summary>
        public SLDouble EstimatedBaseSpeedDry { get; set; } = new SLDouble("Estimated Base Speed", 225.30815999903328, E_ValueUnitTypes.VALUE_UNIT_TYPE_SPEED_KTS, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 32.1868799998619, 321.868799998619, 5, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL, 20, 200, 5, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        [NotMapped]
        public E_DryGateControl DryGateControl{ get; set; } = E_DryGateControl.S_Flow;

        public E_FlowController FlowControllerDryGate{ get; set; } = E_FlowController.FlowControllerDisabled;

        public E_FlowType FlowTypeDryGate { get; set; } = E_FlowType.FlowDisabled;

        /// <summary>
        /// BaseSpeed and TLEGBaseSpeed are built with identical arguments but remain independent
        /// instances.
        /// </summary>
        public SLDouble BaseSpeed { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"], 225.30815999903328, E_ValueUnitTypes.VALUE_UNIT_TYPE_SPEED_KTS, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 32.1868799998619, 321.868799998619, 5, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL, 20, 200, 5, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        /// <summary>
        /// The label is built by putting the literal 1/16-inch prefix in front of the translated
        /// EverySpeed text, and this happens once, at construction.
        /// </summary>
        public SLDouble EverySpeed { get; set; } = new SLDouble("1/16\" " + TranslationSource.Instance["FlightDisplay_Text_EverySpeed"], 14.08175999993958, E_ValueUnitTypes.VALUE_UNIT_TYPE_SPEED_KTS, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 3.21868799998619, 112.65407999951664, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL, 2, 70, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        public SLDouble MinEverySpeed { get; set; } = new SLDouble("Minimum Every Speed", 6.43737599997238, E_ValueUnitTypes.VALUE_UNIT_TYPE_SPEED_KTS, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 1.609343999993095, 112.65407999951664, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL, 1, 70, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        public SLDouble TLEGBaseSpeed { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"], 225.30815999903328, E_ValueUnitTypes.VALUE_UNIT_TYPE_SPEED_KTS, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 32.1868799998619, 321.868799998619, 5, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL, 20, 200, 5, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        /// <summary>
        /// This shares its default with EverySpeed but has a 1/32-inch label prefix and smaller
        /// upper-bound arguments in both groups.
        /// </summary>
        public SLDouble TLEGEverySpeed { get; set; } = new SLDouble("1/32\" " + TranslationSource.Instance["FlightDisplay_Text_EverySpeed"], 14.08175999993958, E_ValueUnitTypes.VALUE_UNIT_TYPE_SPEED_KTS, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 1.609343999993095, 50.21153279978456, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL, 1, 31.2, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        /// <summary>
        /// AdjustLevel and MaxLevel are public fields that default to Fraction_1_4 and Fraction_1.
        /// </summary>
        public E_FractionalsThirtySeconds AdjustLevel = E_FractionalsThirtySeconds.Fraction_1_4;

        public E_FractionalsThirtySeconds MaxLevel = E_FractionalsThirtySeconds.Fraction_1;

        public int LevelsOpeningThirtySeconds = 32;

        public bool UseFDGParameters = true;

        /// <summary>
        /// The defaults keep the minimum operating level (4) below the maximum operating level
        /// (64), which is below the physical maximum (80). Nothing in this class enforces that
        /// order when the values are changed.
        /// </summary>
        public uint GateMaxPhysicalLevel = 80;

        public uint GateMaxOperatingLevel = 64;

        public uint GateMinOperatingLevel = 4;

        public uint GateTrimUpDnStepsPerSwitch = 2;

        public E_GateEncoderType GateEncoderType = E_GateEncoderType.DIGITAL_CW;

        /// <summary>
        /// The gate timing values from here to GateOpenTimeDurationForBackup share the time unit,
        /// the 0 and 5 bound arguments and the 0.1 step, and differ only in label and default.
        /// </summary>
        public SLDouble GateOpenTimeout = new SLDouble(TranslationSource.Instance["Application_Name_GateOpenTimeout"], 0.7, E_ValueUnitTypes.VALUE_UNIT_TYPE_TIME, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 0, 5, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        public SLDouble GateCloseTimeout = new SLDouble(TranslationSource.Instance["Application_Name_GateCloseTimeout"], 1.4, E_ValueUnitTypes.VALUE_UNIT_TYPE_TIME, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 0, 5, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        public SLDouble GateOverCloseTimeout = new SLDouble(TranslationSource.Instance["Application_Name_GateOvercloseTimeout"], 1.0, E_ValueUnitTypes.VALUE_UNIT_TYPE_TIME, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 0, 5, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        /// <summary>
        /// Its default of 0.0 equals the lower bound argument passed alongside it.
        /// </summary>
        public SLDouble GateMaxAutoRuntime = new SLDouble(TranslationSource.Instance["Application_Name_MaxAutoRuntime"], 0.0, E_ValueUnitTypes.VALUE_UNIT_TYPE_TIME, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 0, 5, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        public SLDouble GateOpenTimeDurationForBackup = new SLDouble(TranslationSource.Instance["Application_Name_OpenTimeDuration"], 0.4, E_ValueUnitTypes.VALUE_UNIT_TYPE_TIME, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, E_ValueLimitType.VALUE_LIMIT_TYPE_MINIMUM_ONLY, 0, 5, 0.1, E_FormatSpecifiers.FORMAT_SPECIFIER_1_DECIMAL);

        /// <summary>
        /// The state and encoder-reading fields below are plain uint values with no unit, limit or
        /// label metadata, so they have no range checking.
        /// </summary>
        public uint SoftState = 1;

        public uint SoftCloseEncoderReading = 2000;

        public uint FullyLatchedEncoderReading = 200;

        public uint ReverseEncoderReading = 1;

        public uint DryCalState = 5;

        /// <summary>
        /// This has no initializer, so it is 0.0 until something assigns it.
        /// </summary>
        public double TargetFlowRateDryGate_DB{ get; set; }

        /// <summary>
        /// Both mode properties start in their NotSet or Disabled members until they are
        /// configured.
        /// </summary>
        public E_DryOpMode DryOPMode { get; set; } = E_DryOpMode.NotSet;

        public E_DryGateVRMode VRMode { get; set; } = E_DryGateVRMode.DryGateVRMode_Disabled;

        #region **************************** FUNCTIONS ***********************************

        /// <summary>
        /// Only the TLEG_AFC and TL_AFC controllers count, so the default FlowControllerDisabled
        /// returns false.
        /// </summary>
        public bool FlowControllerDryGateIsTL()
        {
            return (FlowControllerDryGate == E_FlowController.TLEG_AFC || FlowControllerDryGate == E_FlowController.TL_AFC);
        }

        /// <summary>
        /// This is true only for FlowConstantPerAcre and FlowConstantVolume. The default
        /// FlowDisabled, and any other E_FlowType member, gives false.
        /// </summary>
        public bool FlowTypeDryGateIsAConstantRate()
        {
            return (FlowTypeDryGate == E_FlowType.FlowConstantPerAcre || FlowTypeDryGate == E_FlowType.FlowConstantVolume);
        }

        #endregion // End of FUNCTIONS

    }
}
