/*
 * Declares the full set of outgoing commands that a CAN messaging service must offer: lightbar
 * display values, flow and gate control, display microprocessor outputs, GPS transfers, sensor
 * firmware flashing, and test and enable switches. Most periodic values come as a pair: a
 * read-only profile property of type CANTransmissionProfile, CANTransmissionWithAckProfile or
 * CANUpdateWithAckProfile, and next to it a void method that takes the value. This gives a caller
 * both the profile and the method that sends that value. In the CANTransmissionProfile groups,
 * setters mostly end in a ForceSendNow flag, and a few take an int msSendDelay instead. The
 * request and update groups take neither. Many commands without a profile return bool.
 * SendCANMessage, SendData and CheckCANQueue are general entry points next to the typed commands;
 * they take a raw packet, a data type, or an out flag.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Services;
using System.Collections.Generic;

namespace Fentenor.Plugin.Infrastructure.Interfaces
{
    /// <summary>
    /// Interface members are implicitly public, so an implementing class must supply every member
    /// below, including each overload, and must keep the optional parameter defaults in mind at
    /// call sites.
    /// </summary>
    public interface ICANMessageService
    {
        #region uP Commands NOT Using CAN
        /// <summary>
        /// These two return bool and take no arguments, so the outcome reaches the caller directly,
        /// unlike the void setters that follow.
        /// </summary>
        bool FalconDisplayRequestVersion();
        bool FalconDisplayReset();
        #endregion End uP Commands NOT Using CAN

        #region Lightbar Commands

        // Centerline and ADSB. Vertical line for E_LightBarSmileSide.Off
        CANTransmissionProfile LightbarADSBWarningsCANProfile { get; }
        /// <summary>
        /// This method has no profile of its own. It and the set call below both sit under
        /// LightbarADSBWarningsCANProfile, so both pair with that one profile. It takes only the
        /// ForceSendNow flag.
        /// </summary>
        void LightbarClearADSBWarningsForProfile(bool ForceSendNow);
        /// <summary>
        /// SendCenterLEDColor and ForceSendNow are adjacent bools passed by position, so swapping
        /// them still compiles. Named arguments are the only compile-time guard.
        /// </summary>
        void LightbarSetADSBWarningsForProfile(List<LightbarADSBWarningPoint> warninglist, bool SendCenterLEDColor, bool ForceSendNow);
        bool LightbarRequestVersion();

        CANTransmissionProfile LightbarSetMatrixTimeProfile { get; }
        /// <summary>
        /// The matrix time is passed as a raw string, not a number, unlike the double-based setters
        /// around it.
        /// </summary>
        void LightbarSetMatrixTimeForProfile(string s, bool ForceSendNow);
        
        // These determine Meterate state transition to SpeedActive
        CANTransmissionProfile MeterateCOMProfile { get; }
        /// <summary>
        /// Tach is an int and Auto is a bool. Both are followed by the ForceSendNow flag used
        /// throughout this group.
        /// </summary>
        void MeterateCOM(int Tach, bool Auto, bool ForceSendNow);

        // Guidance symbology
        CANTransmissionProfile LightbarSetXTrackProfile { get; }
        /// <summary>
        /// The caller supplies the cross-track value as a double together with an int LED position,
        /// so it computes both. The same double-plus-LED shape recurs for AOI and guidance bearing.
        /// </summary>
        void LightbarSetXTrack(double Xtrack, int XtrackLED, bool ForceSendNow);

        CANTransmissionProfile LightbarSetAOIProfile { get; }
        void LightbarSetAOI(double AOI, int AOI_LED, bool ForceSendNow);

        CANTransmissionProfile LightbarSetSwathHeadingProfile { get; }
        /// <summary>
        /// Takes only the heading as a double. There is no LED position, unlike the cross-track and
        /// AOI setters above.
        /// </summary>
        void LightbarSetSwathHeading(double SwathHeading, bool ForceSendNow);

        CANTransmissionProfile LightbarSetTargetDryGateProfile { get; }
        void LightbarSetTargetDryGate(double TargetDryGate, bool ForceSendNow);
        
        /// <summary>
        /// There is no profile and no ForceSendNow flag here. The transition is an enum, seconds is
        /// a double, and restart comes first as a bool.
        /// </summary>
        void LightbarSetCircleEnterExit(bool restart, E_LightbarSmileTransition transition, double seconds);

        /// <summary>
        /// This method also has no profile and no flag. It takes two doubles, distance first and
        /// time second; swapping them compiles without warning.
        /// </summary>
        void LightbarEdgeTimingCommand(double TriggerDistance, double TriggerTime);
        
        // General Status
        CANTransmissionProfile LightbarSetGeneralStatusProfile { get; }
        /// <summary>
        /// Five bools in a row, ForceSendNow included. Because all share one type, the compiler
        /// cannot catch a misordered argument.
        /// </summary>
        void LightbarSetGeneralStatus(bool Painting, bool DoubleSpray, bool WaitB, bool WaitC, bool ForceSendNow);
        
        // Speed-Based Dry Gate related commands
        CANTransmissionProfile LightbarSetDryGateLevelsProfile { get; }
        /// <summary>
        /// Both levels are byte, so each is limited to 0..255 by type. The trimmed target comes
        /// first and the current level second.
        /// </summary>
        void LightbarSetDryGateLevels(byte TargetDryGateLevelWithManualTrim, byte CurrentDryGateLevel, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetGuidanceDistanceProfile { get; }
        /// <summary>
        /// Guidance distance and guidance time, below, each take a single double plus ForceSendNow
        /// and have separate profiles.
        /// </summary>
        void LightbarSetGuidanceDistance(double Distance, bool ForceSendNow);

        CANTransmissionProfile LightbarSetGuidanceTimeProfile { get; }
        void LightbarSetGuidanceTime(double Time, bool ForceSendNow);

        CANTransmissionProfile LightbarSetGuidanceBearingProfile { get; }
        void LightbarSetGuidanceBearing(double Heading, int Heading_LED, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDryGateBaseSpeedProfile { get; }
        /// <summary>
        /// Base speed and every speed are doubles here. FlowControlSetDryGPSSpeedsMaxGateLevels
        /// takes the same pair as uint, and TLEGSetGPSSpeedsMaxGateLevels takes them as doubles.
        /// </summary>
        void LightbarSetDryGateBaseSpeed(double BaseSpeed, bool ForceSendNow);

        CANTransmissionProfile LightbarSetDryGateEverySpeedProfile { get; }
        void LightbarSetDryGateEverySpeed(double EverySpeed, bool ForceSendNow);

        CANTransmissionProfile LightbarSetSwathWidthProfile { get; }
        /// <summary>
        /// Swath width is a double here, while FlowControlSetSwathWidth takes it as a uint.
        /// </summary>
        void LightbarSetSwathWidth(double SwathWidth, bool ForceSendNow);

        // Meterate related commands:
        CANTransmissionProfile LightbarSetDryMeteredTachRPMProfile { get; }
        /// <summary>
        /// Six Meterate setters follow, each with its own profile. The first five take one double
        /// and ForceSendNow; the last takes an E_MeterateActiveState.
        /// </summary>
        void LightbarSetDryMeteredTachRPM(double SwathWidth, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDryMeteredRotorRPMProfile { get; }
        void LightbarSetDryMeteredRotorRPM(double SwathWidth, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDryMeteredBaseSpeedProfile { get; }
        void LightbarSetDryMeteredBaseSpeed(double SwathWidth, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDryMeteredEverySpeedProfile { get; }
        void LightbarSetDryMeteredEverySpeed(double SwathWidth, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDryMeteredMotorVoltageProfile { get; }
        void LightbarSetDryMeteredMotorVoltage(double SwathWidth, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDryMeteredActiveStateProfile { get; }
        void LightbarSetDryMeteredActiveState(E_MeterateActiveState ActiveState, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetTotalAreaProfile { get; }
        /// <summary>
        /// From here through LightbarSetJobWeightDry, every area, time, hopper, volume and weight
        /// setter has one shape: a double value, ForceSendNow, and a dedicated profile property
        /// directly above it.
        /// </summary>
        void LightbarSetTotalArea(double TotalArea, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetPatternAreaProfile { get; }
        void LightbarSetPatternArea(double PatternArea, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetJobAreaProfile { get; }
        void LightbarSetJobArea(double JobArea, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDailyAreaProfile { get; }
        void LightbarSetDailyArea(double DailyArea, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetLoadAreaProfile { get; }
        void LightbarSetLoadArea(double LoadArea, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetTotalTimeProfile { get; }
        void LightbarSetTotalTime(double TotalTime, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetJobTimeProfile { get; }
        void LightbarSetJobTime(double JobTime, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetPatternTimeProfile { get; }
        void LightbarSetPatternTime(double PatternTime, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDailyTimeProfile { get; }
        void LightbarSetDailyTime(double DailyTime, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetLiquidHopperRemainingProfile { get; }
        void LightbarSetLiquidHopperRemaining(double HopperLiquidRemaining, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDryHopperRemainingProfile { get; }
        void LightbarSetDryHopperRemaining(double HopperDryRemaining, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDailyVolumeLiquidProfile { get; }
        void LightbarSetDailyVolumeLiquid(double DailyVolumeLiquid, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDailyWeightDryProfile { get; }
        void LightbarSetDailyWeightDry(double DailyWeightDry, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetSwathVolumeLiquidProfile { get; }
        void LightbarSetSwathVolumeLiquid(double SwathVolumeLiquid, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetSwathWeightDryProfile { get; }
        void LightbarSetSwathWeightDry(double SwathWeightDry, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetTotalVolumeLiquidProfile { get; }
        void LightbarSetTotalVolumeLiquid(double TotalVolumeLiquid, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetTotalWeightDryProfile { get; }
        void LightbarSetTotalWeightDry(double TotalWeightDry, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetPatternVolumeLiquidProfile { get; }
        void LightbarSetPatternVolumeLiquid(double PatternVolumeLiquid, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetPatternWeightDryProfile { get; }
        void LightbarSetPatternWeightDry(double PatternWeightDry, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetJobVolumeLiquidProfile { get; }
        void LightbarSetJobVolumeLiquid(double JobVolumeLiquid, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetJobWeightDryProfile { get; }
        void LightbarSetJobWeightDry(double JobWeightDry, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetCurrentSwathNumberAbsoluteProfile { get; }
        /// <summary>
        /// Absolute and relative swath numbering share one parameter list: an int number, a header
        /// enum and a LastSwath flag. Only the method and its profile differ.
        /// </summary>
        void LightbarSetCurrentSwathNumberAbsolute(int SwathNumber, E_LightBarSwathNumberHeader header, bool LastSwath, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetCurrentSwathNumberRelativeProfile { get; }
        void LightbarSetCurrentSwathNumberRelative(int SwathNumber, E_LightBarSwathNumberHeader header, bool LastSwath, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDailyLoadsProfile { get; }
        /// <summary>
        /// Daily and total load counts are ints, unlike the double totals above.
        /// </summary>
        void LightbarSetDailyLoads(int DailyLoads, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetTotalLoadsProfile { get; }
        void LightbarSetTotalLoads(int TotalLoads, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetGPSBearingProfile { get; }
        /// <summary>
        /// The GPS bearing takes only a double, without the LED position that
        /// LightbarSetGuidanceBearing carries.
        /// </summary>
        void LightbarSetGPSBearing(double Bearing, bool ForceSendNow);

        // General Commands:
        CANTransmissionProfile GeneralSetPrimaryTargetApplicationRateProfile { get; }
        /// <summary>
        /// The rate is a uint. A caller converting from int must range-check first, because in an
        /// unchecked context (uint)(-1) becomes 4294967295.
        /// </summary>
        void GeneralSetPrimaryTargetApplicationRate(uint rate, bool ForceSendNow);
        
        // Lightbar specific general command:
        CANTransmissionProfile LightbarSetDimmingProfile { get; }
        /// <summary>
        /// Matrix and RGB dimming are separate bytes, 0..255 each, set together in one call.
        /// </summary>
        void LightbarSetDimming(byte Matrix, byte RGB, bool ForceSendNow);
        #endregion End Lightbar Commands

        #region FlowControl Commands
        
        // Relief Valve related commands:
        CANTransmissionProfile FlowControlSetDryGateContingencyTimeoutsProfile { get; }
        /// <summary>
        /// All four timeouts are uint and positional, in the order open, close, overclose, then
        /// maximum auto runtime.
        /// </summary>
        void FlowControlSetSetDryGateContingencyTimeouts(uint OpenTimeout, uint CloseTimeout, uint OvercloseTimeout, uint MaxAutoRuntime, bool ForceSendNow);
        
        CANTransmissionProfile FlowControlSetDryGatOpenTimeDurationForBackupsProfile { get; }
        void FlowControlSetSetDryGateOpenTimeDurationForBackups(uint DurationforBackup, bool ForceSendNow);

        CANTransmissionProfile FlowControlSetDryGateSoftPositionAndEncoderProfile { get; }
        /// <summary>
        /// Soft state and both encoder values are uint here. TLEGSetSoftLatchedPositions and one
        /// FlowUpdateGateSettings overload take soft and latched encoders as int.
        /// </summary>
        void FlowControlSetSetDryGateSoftPositionAndEncoder(uint SoftState, uint SoftCloseEncoder, uint FullyLatchedEncoder, bool ForceSendNow);
        
        CANTransmissionProfile FlowControlSetDryGateReverseEncoderProfile { get; }
        void FlowControlSetSetDryGateReverseEncoder(uint Reverse, bool ForceSendNow);
        
        CANTransmissionProfile FlowControlSetDryGateDryCalStateProfile { get; }
        void FlowControlSetSetDryCalState(uint CalState, bool ForceSendNow);
        
        CANTransmissionProfile FlowControlSetLevel0EncoderProfile { get; }
        /// <summary>
        /// Ten level setters follow, Level0 to Level18 in steps of two, and each carries two
        /// encoder values. Level0 takes encoders 0 and 1 and Level18 takes 18 and 19, which covers
        /// twenty slots. All of them take an int msSendDelay instead of ForceSendNow.
        /// </summary>
        void FlowControlSetLevel0Encoder(int Encoder0, int Encoder1, int msSendDelay);
        
        CANTransmissionProfile FlowControlSetLevel2EncoderProfile { get; }
        void FlowControlSetLevel2Encoder(int Encoder2, int Encoder3, int msSendDelay);
        
        CANTransmissionProfile FlowControlSetLevel4EncoderProfile { get; }
        void FlowControlSetLevel4Encoder(int Encoder4, int Encoder5, int msSendDelay);
        
        CANTransmissionProfile FlowControlSetLevel6EncoderProfile { get; }
        void FlowControlSetLevel6Encoder(int Encoder6, int Encoder7, int msSendDelay);
        
        CANTransmissionProfile FlowControlSetLevel8EncoderProfile { get; }
        void FlowControlSetLevel8Encoder(int Encoder8, int Encoder9, int msSendDelay);
        
        CANTransmissionProfile FlowControlSetLevel10EncoderProfile { get; }
        void FlowControlSetLevel10Encoder(int Encoder10, int Encoder11, int msSendDelay);
        
        CANTransmissionProfile FlowControlSetLevel12EncoderProfile { get; }
        void FlowControlSetLevel12Encoder(int Encoder12, int Encoder13, int msSendDelay);
        
        CANTransmissionProfile FlowControlSetLevel14EncoderProfile { get; }
        void FlowControlSetLevel14Encoder(int Encoder14, int Encoder15, int msSendDelay);
        
        CANTransmissionProfile FlowControlSetLevel16EncoderProfile { get; }
        void FlowControlSetLevel16Encoder(int Encoder16, int Encoder17, int msSendDelay);
        
        CANTransmissionProfile FlowControlSetLevel18EncoderProfile { get; }
        void FlowControlSetLevel18Encoder(int Encoder18, int Encoder19, int msSendDelay);
        
        CANTransmissionProfile FlowControlSetDryCalOpenCoilProfile { get; }
        /// <summary>
        /// This method also uses msSendDelay in place of ForceSendNow. The maximum current,
        /// resistance and inductance are uint.
        /// </summary>
        void FlowControlSetDryCalOpenCoil(uint OpenMaxCurrent, uint OpenResistance, uint OpenInductance, int msSendDelay);
        
        CANTransmissionProfile GeneralSetDryTargetGateLevelProfile { get; }
        /// <summary>
        /// The name says General, but the method is declared among the flow control commands. Its
        /// rate is a uint, as in GeneralSetPrimaryTargetApplicationRate.
        /// </summary>
        void GeneralSetDryTargetGateLevel(uint rate, bool ForceSendNow);
        
        CANTransmissionProfile LightbarSetDryFlowRateProfile { get; }
        void LightbarSetDryFlowRate(double FlowRate, bool ForceSendNow);


        // Legacy Command Interface Protocol

        // Commands to IF1 or IF3 to support Legacy Command Protocol.
        bool LegacyIFRequestVersion();
        /// <summary>
        /// PDNT, Open and Close return void, while the other legacy commands return bool, so only
        /// the latter report an outcome. TurnsOff is the only one that takes no string.
        /// </summary>
        void LegacyIFSendPDNTMessage(string s);
        void LegacyIFSendOpenMessage(string s);
        void LegacyIFSendCloseMessage(string s);
        bool LegacyIFSendTurnsOffMessage();
        bool LegacyIFSendTurnsOnMessage(string s);
        bool LegacyIFSendGotoADMessage(string s);
        
        
        // TL Electric Gate message
        bool TLElectricGateRequestStaticInfo();
        /// <summary>
        /// The electric gate requests and reset return bool. EncoderAtIndex takes a byte index, so
        /// the index is limited to 0..255 by type.
        /// </summary>
        bool TLElectricGateRequestCanStats();
        bool TLElectricGateRequestEncoderAtIndex(byte Index);
        bool TLElectricGateReset();

        CANTransmissionProfile TLEGSetOpModeProfile { get; }
        /// <summary>
        /// The whole operating state goes in one call: a mode enum, a byte target level and an int
        /// override, then four bools before ForceSendNow. The order among those five bools must
        /// match exactly.
        /// </summary>
        void TLEGSetOpMode(E_TLElectricGateOpMode OpMode, byte TargetGateLevel, int Override, bool Arm, bool Security, bool Trigger, bool Soft, bool ForceSendNow);
        /// <summary>
        /// From here through TLEGSetManualUnJam, every call returns bool and has no profile, except
        /// TLEGSetSoftLatchedPositions, which pairs with its own profile and returns void.
        /// </summary>
        bool TLEGSetCalibration(double EncoderPosition, byte EncoderCalIndex);
        bool TLEGSetGPSSpeedsMaxGateLevels(double BaseSpeed_mpers, double EverySpeed_mpers, byte AdjustLevel, byte GPSMaxLevell);
        bool TLEGSetGateResSizeMaxLevelsTrim(uint MaxPhysicalLevel, uint MaxOperatingLevel, uint MinOperatingLevel, uint TrimStepsPer, byte GateSize, uint NoJamDeadbandAboveSoft);
        /// <summary>
        /// ManualDumpTorque is a byte while JammedGateTorque is an int. Gate speed and both
        /// timeouts are bytes.
        /// </summary>
        bool TLEGSetManualJammedTorquesGateSpeed(byte ManualDumpTorque, int JammedGateTorque, byte GateSpeed, byte OpenTimeout, byte CloseTimeout);

        CANTransmissionProfile TLEGSetSoftLatchedPositionsProfile { get; }
        void TLEGSetSoftLatchedPositions(int SoftCloseEncoder, int LatchedCloseEncoder, bool ForceSendNow);

        bool TLEGSetUnJamGateSettings(byte JamMode, uint LevelToOpen, int HoldTime);
        bool TLEGSetUpDnTrimToZero();
        bool TLEGResetWarnings();
        bool TLEGSetManualUnJam();
        /// <summary>
        /// Both pulse calls return void and take a byte pulseAngle. FlowControlPulseUp and
        /// FlowControlPulseDown in the test section instead take a double time and return bool.
        /// </summary>
        void TLEGCalPulseUp(byte pulseAngle);
        void TLEGCalPulseDown(byte pulseAngle);

        #endregion End FlowControl Commands
        
        #region Falcon uP Output Commands

        CANTransmissionProfile FalconuPSetADSBLEDProfile { get; }
        /// <summary>
        /// The seven LED setters from ADSB to Power share the signature pattern, color,
        /// ForceSendNow, and each has its own profile property.
        /// </summary>
        void FalconuPSetADSBLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow);

        CANTransmissionProfile FalconuPSetGPSLEDProfile { get; }
        void FalconuPSetGPSLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow);

        CANTransmissionProfile FalconuPSetCPULEDProfile { get; }
        void FalconuPSetCPULED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow);

        CANTransmissionProfile FalconuPSetCloudLEDProfile { get; }
        void FalconuPSetCloudLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow);

        CANTransmissionProfile FalconuPSetCommLEDProfile { get; }
        void FalconuPSetCommLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow);

        CANTransmissionProfile FalconuPSetSoftwareLEDProfile { get; }
        void FalconuPSetSoftwareLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow);

        CANTransmissionProfile FalconuPSetPowerLEDProfile { get; }
        void FalconuPSetPowerLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow);

        CANTransmissionProfile FalconuPSetRelayOutputProfile { get; }
        /// <summary>
        /// Nine output states are set in one call. Relay and boom valve states use
        /// E_RelayOutputCircuitState and the simple outputs use E_SimpleOutputCircuitState, so
        /// mixing the two kinds is a type error. Swapping two outputs of the same kind is not.
        /// </summary>
        void FalconuPSetRelayOutput(E_RelayOutputCircuitState stateAutoDisp, E_RelayOutputCircuitState stateSmallRelay, E_SimpleOutputCircuitState stateIOOutput1, E_SimpleOutputCircuitState stateCOMOutput1,
                                    E_RelayOutputCircuitState BoomValve1State, E_RelayOutputCircuitState BoomValve2State, E_RelayOutputCircuitState BoomValve3State, E_RelayOutputCircuitState BoomValve4State, E_SimpleOutputCircuitState COMIO1OutState,
                                    bool ForceSendNow);

        CANTransmissionProfile DisplayBrightnessProfile { get; }
        /// <summary>
        /// LCD and LED brightness are separate bytes, set together.
        /// </summary>
        void DisplayBrightness(byte DisplayLCDBrightness, byte DisplayLEDBrightness, bool ForceSendNow);
        
        CANTransmissionProfile GPSSpeedProfile { get; }
        /// <summary>
        /// Speed is a float. ARGateData is the only other member here that takes a single-precision
        /// value.
        /// </summary>
        void GPSSpeed(float speed, bool ForceSendNow);

        CANTransmissionProfile ARGateDataProfile { get; }
        /// <summary>
        /// The target rate is a float, the gate opening an int and SprayOff a byte, all followed by
        /// ForceSendNow.
        /// </summary>
        void ARGateData(float TargetRate, int GateOpening, byte SprayOff, bool ForceSendNow);
        #endregion End Falcon uP Output Commands

        #region Falcon uP Request Commands

        // Flow Controller Request and Ack commands.
        CANTransmissionWithAckProfile FlowControlRequestHardwareProfile { get; }
        /// <summary>
        /// Five requests follow. Each takes no arguments, returns void, and pairs with a
        /// CANTransmissionWithAckProfile rather than a plain transmission profile.
        /// </summary>
        void FlowControlRequestHardware();
        
        CANTransmissionWithAckProfile FlowControlRequestGateCalibrationHealthProfile { get; }
        void FlowControlRequestGateCalibrationHealth();
        
        CANTransmissionWithAckProfile FlowControlRequestGateCalibrationInfoProfile { get; }
        void FlowControlRequestGateCalibrationInfo();
        
        CANTransmissionWithAckProfile FlowControlRequestGateSettingsProfile { get; }
        void FlowControlRequestGateSettings();
        
        CANTransmissionWithAckProfile FlowControlRequestPrimaryLiquidSettingsProfile { get; }
        void FlowControlRequestPrimaryLiquidSettings();
        
        //Database NOT Impacted

        CANUpdateWithAckProfile FlowUpdateCalibrationEncoderProfile { get; }
        /// <summary>
        /// The two update calls here use CANUpdateWithAckProfile. Index, gate opening and encoder
        /// are three positional ints.
        /// </summary>
        void FlowUpdateCalibrationEncoder(int index, int gateopening, int encoder);
        
        CANUpdateWithAckProfile FlowUpdateCalCoefficientsProfile { get; }
        /// <summary>
        /// The index is typed as the enum, not an int, while both values are plain ints.
        /// </summary>
        void FlowUpdateCalCoefficients(E_CANDryCalibrationInfoFromFlowController Index, int val1, int val2);

        #endregion End Falcon Request Commands

        #region Falcon uP Update Commands
        
        // Workstation Data request from Falcon uP
        CANUpdateWithAckProfile FlowControlSetOpModeProfile { get; }
        /// <summary>
        /// DryCalStep is optional. A call such as FlowControlSetOpMode(mode) passes -1, so an
        /// implementation receives -1 whenever the caller leaves the step out.
        /// </summary>
        void FlowControlSetOpMode(byte IF3FlowMode, int DryCalStep = -1);

        CANUpdateWithAckProfile GeneralSetTrimPercentPrimaryProfile { get; }
        /// <summary>
        /// Trim is a signed int, so negative trims can be represented.
        /// </summary>
        void GeneralSetTrimPercentPrimary(int Trim);
        
        // FlowSwath - Swath size changed
        CANUpdateWithAckProfile FlowControlSetSwathWidthProfile { get; }
        void FlowControlSetSwathWidth(uint swath);

        CANUpdateWithAckProfile FlowControlSetPrimaryDirectLiquidCommandsProfile { get; }
        /// <summary>
        /// Three bools come first, then a byte mode and an int value. The compiler cannot tell the
        /// three flags apart.
        /// </summary>
        void FlowControlSetPrimaryDirectLiquidCommands(bool Run, bool ValueRequired, bool OnlyFalcon, byte CommandMode, int value);
        bool FalconFlowControlStartSetValveTest(byte value);
        bool FalconFlowControlStopValveTest();
        /// <summary>
        /// The byte count is passed as a separate ushort next to the array, which caps it at 65535
        /// by type. It is a different value from the array's own Length.
        /// </summary>
        bool FalconLiquidSendConfig(E_FalconFlowConfig configType, byte[] data, ushort size);
        bool FalconFlowControlECUSet();
        bool FalconFlowControlSWSet();
        
        CANUpdateWithAckProfile FlowControlSetDryGPSSpeedsMaxGateLevelsProfile { get; }
        /// <summary>
        /// The speeds are uint here, while the adjust and max levels use the
        /// E_FractionalsThirtySeconds enum.
        /// </summary>
        void FlowControlSetDryGPSSpeedsMaxGateLevels(uint BaseSpeed, uint EverySpeed, E_FractionalsThirtySeconds AdjustLevels, E_FractionalsThirtySeconds MaxLevel);
        
        CANUpdateWithAckProfile FlowControlSetDryGateTrimProfile { get; }
        void FlowControlSetSetDryGateTrim(uint TrimToggleUpDnStepsPer);

        CANUpdateWithAckProfile FlowControlSetDryGateOperationalAndTaskModesProfile { get; }
        /// <summary>
        /// Both the operating mode and the gate control are enums, passed together.
        /// </summary>
        void FlowControlSetSetDryGateOperationalAndTaskModes(E_DryOpMode OpMode, E_DryGateControl DryGateControl);
        #endregion End Falcon uP Update Commands

        #region Falcon uP Settings Updates


        // These settings are updated in the FlowControl Settings based off the Gates
        CANUpdateWithAckProfile FlowUpdateGateSettingProfile { get; }
        /// <summary>
        /// Four overloads share one name and one profile, and the argument types pick among them.
        /// Five bytes select this form, two ints the soft and latched form, two uints the
        /// operating-level form, and five doubles the timing form. For example,
        /// FlowUpdateGateSettings(100, 20) with int literals binds to the int form; reaching the
        /// uint form needs 100u and 20u.
        /// </summary>
        void FlowUpdateGateSettings(byte EncoderType, byte SoftState, byte ReverseEncoder, byte Devices, byte GateType);
        void FlowUpdateGateSettings(int Soft, int Latched);
        void FlowUpdateGateSettings(uint MaxOpLevel, uint MinOpLevel);
        void FlowUpdateGateSettings(double GateOpen, double GateClose, double GateOverClose, double MaxAutoRuntime, double GateOpenTimeDuration);

        // Updates the settings in the Flow Control Downhole settings.
        CANUpdateWithAckProfile FlowUpdatePrimarySettingProfile { get; }
        /// <summary>
        /// The five primary-settings calls all share FlowUpdatePrimarySettingProfile above them and
        /// differ only in which values they carry. All values are ints except the byte TAD and
        /// PressureTrans.
        /// </summary>
        void FlowUpdatePrimarySettings(int Zcal, byte TAD);
        void FlowUpdatePrimarySettingsFlowPG(int P, int G);
        void FlowUpdatePrimarySettingsFlowTAndPress(int T, byte PressureTrans);
        void FlowUpdatePrimarySettingsPositionPG(int P, int G);
        void FlowUpdatePrimarySettingsPositionT(int T);

        // Resets the primary and direct flow controller trim to zero
        bool FlowControlResetTrim();
        
        CANUpdateWithAckProfile FlowUpdateGateSettingsMaxPhysicalProfile { get; }
        /// <summary>
        /// The maximum physical level is a uint and pairs with its own update profile.
        /// </summary>
        void FlowUpdateGateSettingsMaxPhysical(uint Max);

        #endregion End Falcon uP Settings Updates
        #region General

        /// <summary>
        /// sessionID is a byte, so a wider counter passed in wraps when cast unchecked; for
        /// example, (byte)256 is 0.
        /// </summary>
        bool Heartbeat(byte sessionID);
        bool SendShutdown();
        /// <summary>
        /// The subsystem and the action are both enums, so only declared members can be passed
        /// without a cast.
        /// </summary>
        bool SendSubSystemPowerCommand(e_uPPowerSubSystem Subsystem, e_uPPowerSubSystemAction Action);
        #endregion Defaults


        #region Lightbar Directives
        // Arguments and those specific to a parameter value:
        // Set the circle, circle colors, and circle motion
        bool LightbarSetStandardCircle(E_LightbarL8RGBColor WarningColor, int ZoopWidth, E_LightbarADSBZoopPattern ZoopPattern, int SmileHoldTime, int ZoopTime, int BlinkTicks, E_LightbarColorScheme ColorScheme, bool NightModeCapable);

        // Set a matrix field - Display, Extended Radar, Temperature, Vacuum, Pressure.
        bool LightbarSetMatrixNumericField(byte section, E_LightbarTextDisplay DisplayType, E_ValueUnitTypes ValueType, E_FormatSpecifiers format, E_LightbarWarningType minWarning, E_LightbarWarningType maxWarning, double minWarningValue, double maxWarningValue, E_UnitSystem unitSystem);

        // Sect, DisplayType, Reduced Fractions, Sixteenths
        bool LightbarSetGateLevelText(byte section, E_LightbarTextDisplay DisplayType, bool ShowReducedFractions, bool ShowSixteenths);

        // Sect, DisplayType
        bool LightbarSetMatrixIntegerField(byte section, E_LightbarTextDisplay DisplayType, E_LightbarWarningType minWarning, E_LightbarWarningType maxWarning);

        // Sect,  Areaformat, Areaunit,Rateformat, Rateunit
        bool LightbarSetMatrixAreaAndRateField(byte section, E_FormatSpecifiers Areaformat, E_UnitSystem AreaunitSystem, E_FormatSpecifiers Rateformat, E_LightbarWarningType RateminWarning, E_LightbarWarningType RatemaxWarning, double RateminWarningValue, double RatemaxWarningValue, E_UnitSystem RateunitSystem, E_LightbarTextDisplay ControllerSystem);

        // Sect, DisplayType
        bool LightbarSetSimpleField(byte section, E_LightbarTextDisplay DisplayType);


        // Lower half of RGB
        // L, R, C mode, Solid or Blink Mode
        bool LightbarSetBottomRGBMode(E_LightbarTopBotttomDisplay Mode, bool Solid, E_LightbarRGBCenterCenterStyle CenterStyle, bool UseSchemes, E_LightbarL8RGBColor LeftSideColor, E_LightbarL8RGBColor CenterColor, E_LightbarL8RGBColor RightSideColor);
        // Upper half of RGB Matrix, next to circle
        bool LightbarSetTopRGBMode(E_LightbarTopBotttomDisplay Mode, bool Solid, E_LightbarRGBCenterCenterStyle CenterStyle, bool UseSchemes, E_LightbarL8RGBColor LeftSideColor, E_LightbarL8RGBColor CenterColor, E_LightbarL8RGBColor RightSideColor);

        // CID's LEDs
        bool LightbarSetBottomCornerMode(E_BlinkPattern BlinkPattern);
        // CID's LEDs w/ Color
        bool LightbarSetBottomCornerModeAndColor(E_BlinkPattern BlinkPattern, E_LightbarL8RGBColor CornerColor);


        #endregion Lightbar Directives
        
        //  Commands for Falcon uP
        
        #region Enabling FlowComand Commands

        bool FalconFlowControlEnable(bool Enable);
        // Provided with Enumerated type E_FalconConfig.COMPort, E_FalconConfig.COMUser
        bool FalconuPSetComPort(E_PortUsers comUser, E_COMPorts comPort);
        // Provided with Enumerated type E_FalconConfig.COM_JUMPER, E_FalconConfig.COM_IO_MODE
        bool FalconuPSetComOptions(E_COM3_HopperMeter_Jumper state, E_IO1_Direction COMIODirection);
        // Provided with Enumerated type E_FalconConfig.EXTCAN
        bool FalconuPSetExtCAN(E_FalconuPExtCANDataSourceForSetup CANUser);

        #endregion End Enabling Commands

        #region Database Sending

        // Database update, provided with any type of infomessage and a list of data to pass, Handles Logging and Site Syncing
        void SendInfoMessage2(E_InfoFromWindowsTypeID InfoType, ushort PayloadSize, System.Collections.Generic.List<byte> Payload);
        // Database update, provided with any type of infomessage, Handles Logging and Site Syncing
        void SendInfoMessage2(E_InfoFromWindowsTypeID InfoType);
        #endregion End Database Commands

        #region GPS
        /// <summary>
        /// decoder is a two-dimensional byte array, while decode8 is one-dimensional.
        /// </summary>
        bool SendDecode(byte[,] decoder, byte[] decode8);
        bool GPSInitialSetupCommand();
        bool GPSSendCommand(byte AsciiChar);
        bool GIUNovatelInitTransfer(byte size);
        /// <summary>
        /// d0 is required and d1 through d5 default to 0. For example, GIUNovatelStringTransfer(2,
        /// x, y) passes zeros for d2 through d5. payloadbytes is passed on its own, separate from
        /// how many data arguments were written.
        /// </summary>
        bool GIUNovatelStringTransfer(byte payloadbytes, byte d0, byte d1 = 0, byte d2 = 0, byte d3 = 0, byte d4 = 0, byte d5 = 0);
        // Sends Command NovatelStatus
        bool GIUNovatelExecuteCommand(bool Write);
        #endregion End GPS Commands
        #region Avantech Commands
        /// <summary>
        /// Returns bool and takes no arguments, like the erase calls below.
        /// </summary>
        bool ElvonorRequestFirmware();

        // Use when Program or CPS is in Running mode
        bool ElvonorRequestCPSFlashAMemory(byte pointer);
        // Use when Program or CPS is in Bootloader Mode
        bool ElvonorWriteCPSFlashAMemory(byte pointer, AIMMSCPSStatus UpdatingData);


        // Use when Program or CPS is in Running mode
        bool ElvonorRequestCPSFlashBMemory(int pointer);

        // Use when Program or CPS is in Bootloader Mode
        bool ElvonorWriteCPSFlashBMemory(byte pointer, AIMMSCPSStatus UpdatingData);

        /// <summary>
        /// Among the CPS flash calls, the Flash B request takes an int pointer, while the Flash A
        /// request and both writes take a byte. This erase call takes no arguments.
        /// </summary>
        bool ElvonorEraseProgramCPSFlashMemory();



        // Use when Program or IRS is in Running mode
        bool ElvonorRequestIRSFlashAMemory(byte pointer);

        // Use when Program or IRS is in Bootloader Mode
        bool ElvonorWriteIRSFlashAMemory(byte pointer, AIMMSIRSStatus UpdatingData);


        // Use when Program or IRS is in Running mode
        bool ElvonorRequestIRSFlashBMemory(int pointer);

        // Use when Program or IRS is in Bootloader Mode
        bool ElvonorWriteIRSFlashBMemory(byte pointer, E_IMUSensorType Type, AIMMSIRSStatus UpdatingData);

        /// <summary>
        /// The IRS calls follow the same layout as the CPS ones, except that the Flash B write also
        /// takes an E_IMUSensorType.
        /// </summary>
        bool ElvonorEraseProgramIRSFlashMemory();



        // Use in Bootloader Mode, Actual Program is not running
        bool ElvonorGotoBootloader(E_uPToProgram uPToProgram);

        // Use in Bootloader Mode, Actual Program is not running
        bool ElvonorEraseProgramFlashBlock(E_uPToProgram uPToProgram);

        // Use in Bootloader Mode, Actual Program is not running
        bool ElvonorSetProgramData(E_uPToProgram uPToProgram, int Address, byte HighByte, byte LowByte);

        // Use in Bootloader Mode, resets to the actual Program.
        bool ElvonorRunProgram(E_uPToProgram uPToProgram, int Address);
        #endregion End Avantech Commands
        #region Test Commands

        // Sends the Reset command to the Lightbar
        bool LightbarReset();

        /// <summary>
        /// Start, stop and pause each take no arguments and return bool.
        /// </summary>
        bool LightbarTestStart();
        bool LightbarTestStop();
        bool LightbarTestPause();

        bool LightbarDisplayVersion();

        // Sends the Reset command to the Flow Control
        bool FlowControlReset();
        /// <summary>
        /// The pulse time is a double, and both pulse calls return bool.
        /// </summary>
        bool FlowControlPulseUp(double time);
        bool FlowControlPulseDown(double time);

        bool LogCANSniffer(bool Log);

        #endregion End Test Commands
        
        #region Hardware Details
        
        // Sends the Raw Decode usb command
        bool RawDecode();
        #endregion End Hardware Details


        void InitializeServices();

        /// <summary>
        /// AlwaysSend is optional and defaults to false, so SendCANMessage(packet, flag) passes
        /// false for it. The second bool is required and comes before it.
        /// </summary>
        bool SendCANMessage(CANDataPacket data, bool Obfuscate, bool AlwaysSend = false);

        /// <summary>
        /// Send a request for falcon data at an appropriate future time.
        /// </summary>
        bool SendData(E_DataFromFalcon type, double data);

        /// <summary>
        /// CAN_Enable, CAN_Enable_GPSOnly and IMU_CAN_Enable each take one bool and return bool.
        /// GIU_Reset returns bool, and FTDI_Status_Reset returns void.
        /// </summary>
        bool CAN_Enable(bool enabled);
        bool CAN_Enable_GPSOnly(bool enabled);
        bool IMU_CAN_Enable(bool enabled);
        bool GIU_Reset();
        void FTDI_Status_Reset();



        /// <summary>
        /// This call and the two RGB calls below are void and have no profile.
        /// </summary>
        void LightbarSetAgLaserOffset(double agLaserOffset);

        /// <summary>
        /// ideal, tolerance, min and max are four positional doubles, so swapping any two still
        /// compiles.
        /// </summary>
        void LightbarSetRGBMotion(byte section, E_LightbarRGBMode motionMode, E_LightbarSideDisplay DisplayType, double ideal, double tolerance, double min, double max);

        /// <summary>
        /// Takes only the section byte, the same first argument as LightbarSetRGBMotion.
        /// </summary>
        void LightbarSetRGBNone(byte section);
        // Message to check CAN queue
        bool CheckCANQueue(out bool SetAckUpdate);
    }
}
