/*
 * Holds the live status reported by a connected flow controller, along with the dry-gate and
 * dual-liquid sub-states and the dry-gate preparation settings. IntelliFlowStatus owns one
 * instance each of the liquid, dry-gate and gate settings objects, created by initializers so none
 * starts out null. Members marked NotMapped are excluded from database mapping and carry only
 * runtime values such as voltages, counters and hardware identity. The SLDouble status values keep
 * a fixed label, unit and limit set, and their setters copy only the incoming number into that
 * existing instance.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Units;
using System.ComponentModel.DataAnnotations.Schema;
using System;
using System.Collections.Generic;
using Fentenor.Languages;

namespace Fentenor.Model
{
    /// <summary>
    /// Aggregate status for one controller; its default state is WAIT with no CAN type attached, so
    /// IntelliFlowConnected starts false.
    /// </summary>
    [Serializable]
    public class IntelliFlowStatus : BaseObjectNonActive
    {
        public bool SetRunStatus = false;

        [NotMapped]
        public E_IF_Machine_State MachineState { get; set; } = E_IF_Machine_State.WAIT;
        /// <summary>
        /// The getter always returns the same _temperature instance, so callers holding that
        /// reference see later updates. The setter copies only value.Value into it and drops the
        /// incoming label, unit type and limits. Passing null throws, because value.Value is read.
        /// </summary>
        [NotMapped]
        public SLDouble Temperature { 
            get { return _temperature; }
            set
            {
                _temperature.Value = value.Value;
            }
        }

        public bool InitialReset = false;

        [NotMapped]
        public uint CANMessages { get; set; } = 0;
        [NotMapped]
        public int CANErrors { get; set; } = 0;
        /// <summary>
        /// Same copy-the-number pattern as Temperature: the translated label and Voltage unit type
        /// of _aircraftVoltage are kept on every assignment.
        /// </summary>
        [NotMapped]
        public SLDouble AircraftVoltage { 
            get { return _aircraftVoltage; }
            set
            {
                _aircraftVoltage.Value = value.Value;
            }
        }

        /// <summary>
        /// Same pattern again, backed by _uBVoltage, so the instance and its label stay fixed for
        /// the object's lifetime.
        /// </summary>
        [NotMapped]
        public SLDouble UBVoltage
        {
            get { return _uBVoltage; }
            set { _uBVoltage.Value = value.Value; }

        }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can enumerate it before any warning
        /// arrives.
        /// </summary>
        [NotMapped]
        public List<E_IF_Warnings> WarningList { get; set; } = new List<E_IF_Warnings>();

        [NotMapped]
        public int HardwareID { get; set; } = 0;
        /// <summary>
        /// Reads "Unknown" until hardware information sets it; HardwareInfoReceived and
        /// ReceivedHardwareVersion are separate flags, and nothing in this class keeps them in
        /// step.
        /// </summary>
        [NotMapped]
        public string HardwareRevision { get; set; } = "Unknown";
        [NotMapped]
        public int MfgYear { get; set; } = 0;
        [NotMapped]
        public int MfgMonth { get; set; } = 0;
        [NotMapped]
        public int MfgDay { get; set; } = 0;
        [NotMapped]
        public int UpHours { get; set; } = 0;

        [NotMapped]
        public bool HardwareInfoReceived = false;

        [NotMapped]
        public string SerialNumber { get; set; } = "";
        
        [NotMapped]
        public VersionInfo FirmwwareVersionInfo { get; set; } = new VersionInfo();

        [NotMapped]
        public E_FentenorFlowControllerAttachedToCAN ConnectedCANIFType
        {
            get; set;
        } = E_FentenorFlowControllerAttachedToCAN.None;

        /// <summary>
        /// These settings objects carry no NotMapped attribute, unlike the runtime values above, so
        /// they stay part of the mapped model.
        /// </summary>
        public GateCalibrationHealth GateCalibrationHealth { get; set; } = new GateCalibrationHealth();
        public GateCalibrationInfo GateCalibrationInfo { get; set; } = new GateCalibrationInfo();

        public GateSettings GateSettings { get; set; } = new GateSettings();

        public PrimaryLiquidSettings PrimaryLiquidSettings { get; set; } = new PrimaryLiquidSettings();
        /// <summary>
        /// These three are public fields rather than properties; Newtonsoft.Json still serializes
        /// public fields by default.
        /// </summary>
        public PrimaryLiquidStatus PrimaryLiquidStatus = new PrimaryLiquidStatus();
        public DualLiquidStatus DualLiquidStatus = new DualLiquidStatus();
        public DryGateStatus DryGateStatus = new DryGateStatus();

        public bool DryCalMode = false;

        public E_IFCalStep CalStep = E_IFCalStep.NA;
        /// <summary>
        /// Three parallel lists; nothing in this class keeps their lengths in step, so any index
        /// taken from one must be bounds-checked against the others.
        /// </summary>
        public List<int> TuneProgressList = new List<int>();
        public List<bool> TuneSuccessList = new List<bool>();
        public List<int> TuneErrorList = new List<int>();

        [NotMapped]
        public bool HeartBeating { get; set; } = false;

        [NotMapped]
        public float Alivems { get; set; } = 0;
        [NotMapped]
        public bool HasKey { get; set; } = false;

        [NotMapped]
        public bool ReceivedHardwareVersion { get; set; } = false;
        /// <summary>
        /// Unsigned counter that starts at 0 and cannot go negative.
        /// </summary>
        [NotMapped]
        public SLUInt HopperCumPulseCount { get; set; } = new SLUInt("Hopper Cumulative Turbine Pulse Count", 0);

        /// <summary>
        /// Has no initializer, so it reads DateTime.MinValue until the first assignment.
        /// </summary>
        [NotMapped]
        public DateTime LastHeartbeat { get; set; }

        /// <summary>
        /// Field initializers run before any constructor body, so the Temperature property never
        /// sees this field unset. The translated label is looked up once, when the object is built.
        /// NONE limit types with the full double range place no bound on the value.
        /// </summary>
        [NotMapped]
        private SLDouble _temperature = new SLDouble(TranslationSource.Instance["DiagGPS_Text_InternalTemperature"],
            0,
            E_ValueUnitTypes.Temperature,
            E_ValueLimitType.NONE,
            E_ValueLimitType.NONE,
            double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.Decimal_0);

        /// <summary>
        /// Backing instance for AircraftVoltage, with no limits and no format specifier.
        /// </summary>
        [NotMapped]
        private SLDouble _aircraftVoltage = new SLDouble(TranslationSource.Instance["Application_Name_AircraftVoltage"], 0, E_ValueUnitTypes.Voltage, E_ValueLimitType.NONE, E_ValueLimitType.NONE,
                double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.None);

        /// <summary>
        /// Backing instance for UBVoltage, built the same way as _aircraftVoltage but with its own
        /// label.
        /// </summary>
        [NotMapped]
        private SLDouble _uBVoltage = new SLDouble(TranslationSource.Instance["Application_Name_AircraftUBVoltage"], 0, E_ValueUnitTypes.Voltage, E_ValueLimitType.NONE, E_ValueLimitType.NONE,
                double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.None);

        /// <summary>
        /// True only for IF_IC or IF_FC; None or any other enum value returns false.
        /// </summary>
        public bool IntelliFlowConnected()
        {
            return ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF_IC ||
                ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF_FC;
        }
    }

    /// <summary>
    /// Snapshot of dry-gate state: switch positions, motor and solenoid error flags, and gate
    /// levels.
    /// </summary>
    [Serializable]
    public class DryGateStatus
    {
        public Enums.E_IF_Machine_State MachineState { get; set; } = E_IF_Machine_State.WAIT;
        public int CPUUpTime { get; set; } = 0;

        //--------------
        //motor state
        //--------------
        public bool DryEncoderError { get; set; } = false;
        public bool DryPumpMotorSolenoidError { get; set; } = false;
        public bool Dry_PWM_OPEN_SolenoidError { get; set; } = false;
        public bool Dry_PWM_CLOSE_SolenoidError { get; set; } = false;

        /// <summary>
        /// Starts at -1 rather than 0, the only SLInt here given a negative default.
        /// </summary>
        public SLInt DryEncoderCurrent = new SLInt(TranslationSource.Instance["Global_Text_Encoder"], -1);
        public int ClosedLevel { get; set; } = 1500;
        public int ManualTrimSteps { get; set; } = 0;
        public int Last_ManualTrimSteps { get; set; } = 0;
        /// <summary>
        /// Each current/Last_ pair starts equal (128 and 128, 0 and 0), so a comparison between
        /// them shows no change until one side is updated.
        /// </summary>
        public int GPSTrimSteps { get; set; } = 128;
        public int Last_GPSTrimSteps { get; set; } = 128;
        public int CurrentGateLevel { get; set; } = 0;
        /// <summary>
        /// Both target-level fields start at -1, below the 0 default of CurrentGateLevel.
        /// </summary>
        public int CurrentTargetLevel = -1;

        public int _lastTargetLevel = -1;

        public Enums.E_OnOff ArmSwitchState { get; set; } = Enums.E_OnOff.OFF;
        public Enums.E_OnOff SecuritySwitchState { get; set; } = Enums.E_OnOff.OFF;
        public Enums.E_OnOff TriggerSwitchState { get; set; } = Enums.E_OnOff.OFF;
        public Enums.E_OpenClose GateSwitchState { get; set; } = Enums.E_OpenClose.Close;
        public Enums.E_GateOpenState GateStatus { get; set; } = Enums.E_GateOpenState.Open;
        public Enums.E_OnOff PumpStatus { get; set; } = Enums.E_OnOff.OFF;
        public Enums.E_OnOff OpenStatus { get; set; } = Enums.E_OnOff.OFF;
        public Enums.E_OnOff CloseStatus { get; set; } = Enums.E_OnOff.OFF;
        public E_DryGateControl DryGateControl { get; set; } = E_DryGateControl.VrMotor;

        //---------------
        //gate control variables
        //---------------
        public bool GateLevelChange { get; set; } = false;
        public bool GateEncoderOperative { get; set; } = false;
        public Enums.E_GateOperationalState GateOperationalState { get; set; } = Enums.E_GateOperationalState.NORMAL;
        public Enums.E_GateClosedPosition GateClosedPosition { get; set; } = Enums.E_GateClosedPosition.Unknown;

        //--------
        // for timing gate
        //-------
        public double _lastGateEdgeVROnLeadTime = -1;
        public double _lastGateEdgeVROffLeadTime = -1;
    }

    /// <summary>
    /// Operator settings for preparing the dry gate. It is the only class in this file without
    /// [Serializable], and TargetApplicationRateDryGate is its only NotMapped member.
    /// </summary>
    public class DryGatePreparation : BaseSetupObject
    {
        /// <summary>
        /// Bounded by lower and upper limits of 0.0 to 1000.0 with a 0.1 step; the label is
        /// translated once, at construction.
        /// </summary>
        [NotMapped]
        public SLDouble TargetApplicationRateDryGate { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TargetApplicationRate"], 
            22.417023124370083,
            E_ValueUnitTypes.AREA_RATE,
            E_ValueLimitType.LOWER_LIMIT, E_ValueLimitType.UPPER_LIMIT, 
            0.0, 1000.0D, 0.1, E_FormatSpecifiers.Decimal_1);

        /// <summary>
        /// This overload takes a second limit, step and format group (0–1000, step 0.1, one
        /// decimal) after the first (0–10000, step 1.0, no decimals). EstimatedFlowRateDry below
        /// uses the same numbers.
        /// </summary>
        public SLDouble BaseFlowRateDry { get; set; } = new SLDouble("Base Flow Rate",
            2.267961850050177,
            E_ValueUnitTypes.VOLUME_WEIGHT_RATE,
            E_ValueLimitType.LOWER_LIMIT, E_ValueLimitType.UPPER_LIMIT,
            0.0, 10000.0, 1.0, E_FormatSpecifiers.Decimal_0, 0, 1000, 0.1, E_FormatSpecifiers.Decimal_1);

        public SLDouble EstimatedFlowRateDry { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EstimatedFlowRate"],
            2.267961850050177,
            E_ValueUnitTypes.VOLUME_WEIGHT_RATE,
            E_ValueLimitType.LOWER_LIMIT, E_ValueLimitType.UPPER_LIMIT,
            0.0, 10000.0, 1.0, E_FormatSpecifiers.Decimal_0, 0, 1000, 0.1, E_FormatSpecifiers.Decimal_1);

        /// <summary>
        /// The default lies inside the first range, 32.1868799998619 to 321.868799998619. Both
        /// limit-type arguments are LOWER_LIMIT, and the second group is 20 to 200 with step 5.
        /// </summary>
        public SLDouble BaseSpeed { get; set; } = new SLDouble(
            TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"],
            225.30815999903328,
                E_ValueUnitTypes.SPEED,
                E_ValueLimitType.LOWER_LIMIT, E_ValueLimitType.LOWER_LIMIT,
                32.1868799998619,
                321.868799998619,
                5.0, E_FormatSpecifiers.BASESTEP,
                20.0,
                200.0,
                5.0, E_FormatSpecifiers.BASESTEP_DISP);

        /// <summary>
        /// The "1/16\"" prefix is a literal and is not translated; only the remainder of the label
        /// comes from TranslationSource.
        /// </summary>
        public SLDouble EverySpeed { get; set; } = new SLDouble("1/16\" " + TranslationSource.Instance["FlightDisplay_Text_EverySpeed"],
            14.08175999993958,
                E_ValueUnitTypes.SPEED,
                E_ValueLimitType.LOWER_LIMIT, E_ValueLimitType.LOWER_LIMIT,
                3.21868799998619,
                112.65407999951664,
                 0.1, E_FormatSpecifiers.BASESTEP,
                2.0,
                70.0,
                0.1, E_FormatSpecifiers.BASESTEP_DISP);

        public bool FDG_ConstantRateGood = false;
        public E_FractionalsThirtySeconds AdjustLevel = E_FractionalsThirtySeconds.Fraction_1_16;
        public E_FractionalsThirtySeconds MaxLevel = E_FractionalsThirtySeconds.Fraction_1_4;

        public E_DryGateSettingsError Error = E_DryGateSettingsError.None;

        /// <summary>
        /// The on lead time defaults to 850 and the off lead time to 350, both within 0 to 100000
        /// with step 1.
        /// </summary>
        public SLDouble GateEdgeOnLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOnLeadTime"],
            850.0, E_ValueUnitTypes.TimeLongDuration, 
                E_ValueLimitType.LOWER_LIMIT, E_ValueLimitType.UPPER_LIMIT, 0.0, 100000.0,
                1.0, E_FormatSpecifiers.Decimal_0);

        public SLDouble GateEdgeOffLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOffLeadTime"],
            350.0, E_ValueUnitTypes.TimeLongDuration, 
                E_ValueLimitType.LOWER_LIMIT, E_ValueLimitType.UPPER_LIMIT, 0.0, 100000.0,
                1.0, E_FormatSpecifiers.Decimal_0);

        public bool GateEdgeVisible = false;

        public bool GateEdgeEditable = false;

        /// <summary>
        /// The label joins two translated strings with a space, for example "&lt;dry gate text&gt;
        /// &lt;swath width text&gt;".
        /// </summary>
        public SLDouble SwathWidth { get; set; } = new SLDouble(
            TranslationSource.Instance["FlightDisplay_Text_DryGate"] + " " + TranslationSource.Instance["Enum_Info_SwathWidth"],
            22.86000000009144,
                E_ValueUnitTypes.LengthShort,
                E_ValueLimitType.UPPER_LIMIT, E_ValueLimitType.LOWER_LIMIT,
                0.0, 10000.0,
                1.0, E_FormatSpecifiers.Decimal_0,
                0, 330000,
                1.0, E_FormatSpecifiers.Decimal_0);

        public bool SwathWidthEditable { get; set; } = false;

        public bool UseFDGToAMax = true;

        public E_TLElectricGateOpMode TLEGOpMode = E_TLElectricGateOpMode.Automatic;
        public E_GateClosedPosition TLEGTargetLatchedState = E_GateClosedPosition.Unknown;

        /// <summary>
        /// Opening-level bookkeeping; both opening fields start at 32, and the GPS step fields
        /// start at 0 with one step per GPS unit.
        /// </summary>
        public int LevelsOpeningThirtySeconds = 32;
        public int PreGPS_PolyLevelsOpeningThirtySeconds = 32;
        public int StepsPerGPSThirtySeconds = 1;
        public int GPSStepsThirtySeconds = 0;
        public int MaxGPSStepsThirtySeconds = 0;
        public bool MaxGPSStepsEditable = true;
        public bool MaxGPSStepsVisible = true;

        /// <summary>
        /// Same numbers as BaseSpeed but with a fixed English label, so the two can differ only
        /// after assignment.
        /// </summary>
        public SLDouble VRBaseSpeed { get; set; } = new SLDouble("VR Base Speed",
            225.30815999903328,
                E_ValueUnitTypes.SPEED,
                E_ValueLimitType.LOWER_LIMIT, E_ValueLimitType.LOWER_LIMIT,
                32.1868799998619,
                321.868799998619,
                5.0, E_FormatSpecifiers.BASESTEP,
                20.0,
                200.0,
                5.0, E_FormatSpecifiers.BASESTEP_DISP);

        /// <summary>
        /// Matches SwathWidth except that both step arguments are 10.0 instead of 1.0.
        /// </summary>
        public SLDouble VRSwathWidth { get; set; } = new SLDouble("VR Swath Width",
            22.86000000009144,
                E_ValueUnitTypes.LengthShort,
                E_ValueLimitType.UPPER_LIMIT, E_ValueLimitType.LOWER_LIMIT,
                0.0, 10000.0,
                10.0, E_FormatSpecifiers.Decimal_0,
                0, 330000,
                10.0, E_FormatSpecifiers.Decimal_0);

        /// <summary>
        /// Both rate flags start false; nothing in this class sets them.
        /// </summary>
        public bool LoadingVRRatesGood = false;

        public bool VRRatesGood = false;
    }

    /// <summary>
    /// Status of the dual liquid system: encoder positions, error flags, pressure and rates.
    /// </summary>
    [Serializable]
    public class DualLiquidStatus
    {
        /// <summary>
        /// When applying is true, returns the rate formatted by DualAppliedRate. Otherwise it
        /// returns "--" followed by a space and the short unit, so the unit stays visible while no
        /// rate applies.
        /// </summary>
        public string GetDisplayDualAppliedRate(bool applying)
        {
            if (applying)
            {
                return DualAppliedRate.FormattedValueText();
            }
            else
            {
                return $"-- {DualAppliedRate.ShortUnit}";
            }
        }

        /// <summary>
        /// Same rule as the applied rate, using DualFlowRate and its short unit.
        /// </summary>
        public string GetDisplayDualFlowRate(bool applying)
        {
            if (applying)
            {
                return DualFlowRate.FormattedValueText();
            }
            else
            {
                return $"-- {DualFlowRate.ShortUnit}";
            }
        }

        /// <summary>
        /// The open, closed and current encoders all start at 0, so they carry no gate range until
        /// real values are set.
        /// </summary>
        public SLInt OpenEncoder { get; set; } = new SLInt("Full-Open Encoder", 0);
        public SLInt ClosedEncoder { get; set; } = new SLInt("Full-Closed Encoder", 0);
        public SLInt CurrentEncoder { get; set; } = new SLInt("Current Encoder", 0);

        public SLDouble Dual_Liquid_Trim_Percent { get; set; } = new SLDouble("Dual Trim Steps in Percent", 0, Enums.E_ValueUnitTypes.LIMITEDCOMMAND,
            Enums.E_ValueLimitType.NONE, Enums.E_ValueLimitType.NONE, double.MinValue, double.MaxValue, 1, Enums.E_FormatSpecifiers.Decimal_0);

        public bool DualMotorHBError { get; set; } = false;
        public bool DualValvePotError { get; set; } = false;
        public bool DualTurbineSensorError { get; set; } = false;
        public bool DualPressureTransducerError { get; set; } = false;
        public bool DualHopperError { get; set; } = false;

        /// <summary>
        /// Starts at -1 with MINIMUM_CHECK on both sides and unbounded infinities as limits.
        /// </summary>
        public SLDouble DualPressure { get; set; } = new SLDouble("Dual Boom Pressure", -1, E_ValueUnitTypes.LiquidPressure, E_ValueLimitType.MINIMUM_CHECK,
                E_ValueLimitType.MINIMUM_CHECK, double.NegativeInfinity, double.PositiveInfinity, 1.0, E_FormatSpecifiers.Decimal_1);
        public SLDouble DualStandardDeviation { get; set; } = new SLDouble("Dual Flowmeter Standard Deviation", -1,
            E_ValueUnitTypes.LIMITEDCOMMAND, E_ValueLimitType.NONE, E_ValueLimitType.NONE, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.Decimal_0);
        /// <summary>
        /// The applied and flow rates both start at -1, and GetDisplay methods show them only when
        /// applying is true.
        /// </summary>
        public SLDouble DualAppliedRate { get; set; } = new SLDouble("Dual Applied Rate", -1,
            E_ValueUnitTypes.AREA_RATE, E_ValueLimitType.NONE, E_ValueLimitType.NONE, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.Decimal_1);
        public SLDouble DualFlowRate { get; set; } = new SLDouble("Dual Flow Rate", -1,
            E_ValueUnitTypes.VOLUME_WEIGHT_RATE, E_ValueLimitType.NONE, E_ValueLimitType.NONE, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.Decimal_1);

        public bool DualBoomPressureSwitch { get; set; } = false;
        public bool DualBoomBypass { get; set; } = false;

        /// <summary>
        /// Unsigned cumulative count that starts at 0, counterpart of HopperCumPulseCount.
        /// </summary>
        public SLUInt DualCumPulseCount { get; set; } = new SLUInt("Dual Cumulative Turbine Pulse Count", 0);
    }
}
