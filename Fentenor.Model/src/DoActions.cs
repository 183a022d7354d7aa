/*
 * Holds one action object for each named operation as a public auto-property on a serializable
 * model class derived from BaseObjectNonActive. Each property's initializer creates its own
 * instance, so a newly constructed object starts with a non-null action in every slot and no two
 * properties share an instance. Each property is declared with one of six types: DoActionVoid,
 * DoActionBool, DoActionByte, DoActionString, DoActionByteArray or DoActionObject. The class holds
 * no logic of its own, so all behaviour lives in those types and in code that reads these
 * properties.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

namespace Fentenor.Model
{
    /// <summary>
    /// The Serializable attribute lets runtime formatters write the fields behind these
    /// auto-properties. Such formatters also require each field's type and the base class to be
    /// serializable, so any new property type must meet that rule. Renaming a property changes the
    /// stored member name, and data saved under the old name will not map onto the renamed
    /// property.
    /// </summary>
    [Serializable]
    public class DoActions : BaseObjectNonActive
    {
        /// <summary>
        /// Auto-property initializers run as field initializers, before the BaseObjectNonActive
        /// constructor body. Code in that constructor that reaches these properties through virtual
        /// members therefore already sees them populated.
        /// </summary>
        public DoActionVoid GIU_NovatelAction { get; set; } = new DoActionVoid();

        /// <summary>
        /// The public setter allows an action to be replaced after construction. Any reference
        /// captured from the old instance keeps pointing at the old object, so a holder of that
        /// reference will not see the replacement.
        /// </summary>
        public DoActionVoid FTDI_RequestVersions { get; set; } = new DoActionVoid();
        /// <summary>
        /// Declared as DoActionBool where its neighbours are DoActionVoid, so callers must use
        /// whatever members that type exposes rather than those of DoActionVoid.
        /// </summary>
        public DoActionBool FTDI_SetADSBMessageTypeFiltering { get; set; } = new DoActionBool();
        public DoActionVoid FTDI_SetCANTypeFiltering { get; set; } = new DoActionVoid();
        public DoActionVoid FTDI_SetADSBCurrentLocation { get; set; } = new DoActionVoid();
        public DoActionVoid FTDI_SetADSBDelta { get; set; } = new DoActionVoid();

        /// <summary>
        /// The CAN_ group starts here and mixes several DoAction types, so each property's declared
        /// type must be checked individually before its use is changed.
        /// </summary>
        public DoActionVoid CAN_Decode { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_EnableCommand { get; set; } = new DoActionVoid();
        /// <summary>
        /// The only DoActionBool in this group. Changing it to DoActionVoid alters the property's
        /// type and breaks every caller that uses it.
        /// </summary>
        public DoActionBool CAN_Enable_GPSOnly_Command { get; set; } = new DoActionBool();

        public DoActionVoid CAN_GPSInitialSetupCommand { get; set; } = new DoActionVoid();
        /// <summary>
        /// Declared as DoActionByte, unlike the DoActionVoid entry just above it.
        /// </summary>
        public DoActionByte CAN_GPSCommand { get; set; } = new DoActionByte();

        /// <summary>
        /// The start and update entries are DoActionObject, while the stop entry at the end of the
        /// trio is DoActionVoid.
        /// </summary>
        public DoActionObject CAN_StartEnterExitCommand { get; set; } = new DoActionObject();
        public DoActionObject CAN_UpdateEnterExitCommand { get; set; } = new DoActionObject();
        public DoActionVoid CAN_StopEnterExitCommand { get; set; } = new DoActionVoid();

        public DoActionVoid CAN_LightbarEdgeCommand { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_SendMeterate { get; set; } = new DoActionVoid();

        public DoActionVoid CAN_GeneralSendPrimaryTargetApplicationRate { get; set; } = new DoActionVoid();
        public DoActionObject CAN_GeneralSendDryGateOpening { get; set; } = new DoActionObject();

        public DoActionObject CAN_UpdateARGateMessaging { get; set; } = new DoActionObject();

        public DoActionVoid CAN_LightbarVersionRequest { get; set; } = new DoActionVoid();

        /// <summary>
        /// Dimming uses DoActionObject, while the reset, test, version and update entries that
        /// follow are all DoActionVoid.
        /// </summary>
        public DoActionObject CAN_LightbarDimming { get; set; } = new DoActionObject();
        public DoActionVoid CAN_LightbarReset { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_LightbarTest { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_LightbarDisplayVersion { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_LightbarUpdateAOI { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_LightbarUpdateXTrack { get; set; } = new DoActionVoid();

        /// <summary>
        /// Seven separate LED properties, all DoActionVoid, each with its own instance rather than
        /// one shared object.
        /// </summary>
        public DoActionVoid CAN_UpdateLED_ADSB { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_UpdateLED_GPS { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_UpdateLED_CPU { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_UpdateLED_Cloud { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_UpdateLED_Software { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_UpdateLED_Comm { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_UpdateLED_Power { get; set; } = new DoActionVoid();

        /// <summary>
        /// Request and write entries are independent DoActionVoid instances. Two write properties
        /// sit beside four request properties, and no write property is declared for either flash B
        /// variant.
        /// </summary>
        public DoActionVoid CAN_RequestElvonorFirmwareVersion { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_RequestElvonorCPSFlashAMemory { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_RequestElvonorCPSFlashBMemory { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_RequestElvonorIRSFlashAMemory { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_RequestElvonorIRSFlashBMemory { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_WriteElvonorCPSFlashAMemory { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_WriteElvonorIRSFlashAMemory { get; set; } = new DoActionVoid();

        public DoActionVoid CAN_IntelliFlowReset { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_IntelliFlowCloseValve { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_IntelliFlowOpenValve { get; set; } = new DoActionVoid();
        /// <summary>
        /// These two legacy valve entries are DoActionString, while the non-legacy close and open
        /// entries above them are DoActionVoid.
        /// </summary>
        public DoActionString CAN_LegacyIntelliFlowCloseValve { get; set; } = new DoActionString();
        public DoActionString CAN_LegacyIntelliFlowOpenValve { get; set; } = new DoActionString();
        public DoActionObject CAN_IntelliFlowGotoValveEncoder { get; set; } = new DoActionObject();
        /// <summary>
        /// These two entries and the table-renew entry after them carry no CAN_ prefix, unlike the
        /// rest of this block. Code that selects properties by prefix will treat them differently.
        /// </summary>
        public DoActionObject IntelliFlowStartStopValveMove { get; set; } = new DoActionObject();
        public DoActionObject LegacyIntelliFlowStartStopValveMove { get; set; } = new DoActionObject();
        public DoActionVoid IntelliFlowDryGateCalRenewTable { get; set; } = new DoActionVoid();

        /// <summary>
        /// Reset and stop entries are DoActionVoid, while the start-set entry between them is
        /// DoActionObject.
        /// </summary>
        public DoActionVoid CAN_FalconFlowReset { get; set; } = new DoActionVoid();
        public DoActionObject CAN_FalconLiquidValveTestStartSet { get; set; } = new DoActionObject();
        public DoActionVoid FalconFlowStopValveMove { get; set; } = new DoActionVoid();

        public DoActionVoid CAN_FlowControlRequestHardware { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_FlowControlRequestGateCalibrationHealth { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_FlowControlRequestGateCalibrationInfo { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_FlowControlRequestGateSettings { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_FlowControlRequestPrimaryLiquidSettings { get; set; } = new DoActionVoid();
        /// <summary>
        /// Both op-mode entries are DoActionByteArray, the only properties of that type in the
        /// class.
        /// </summary>
        public DoActionByteArray CAN_FlowControlLiquidSetOpMode { get; set; } = new DoActionByteArray();
        public DoActionByteArray CAN_FlowControlDrySetOpModeAndDevices { get; set; } = new DoActionByteArray();
        /// <summary>
        /// From here to the end of this block every entry is DoActionObject.
        /// </summary>
        public DoActionObject CAN_GeneralTrimUpDnPercent { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetSwathWidth { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetDryGPSSpeedsMaxGateLevels { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetDryGateTrim { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetDryGateContingencyTimeouts { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetDryGateOpenTimeDurationForBackup { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetDryGateOperationalAndTaskModes { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetDryGateSoftPositionAndEncoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetDryGateReverseEncoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetDryCalState { get; set; } = new DoActionObject();
        /// <summary>
        /// Ten encoder level properties run over even numbers from 0 to 18 in steps of 2 (0, 2, 4,
        /// … 18 gives ten). Each is a separate property rather than an indexed collection, so
        /// supporting another level means adding a new property.
        /// </summary>
        public DoActionObject CAN_FlowControlSetLevel0Encoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetLevel2Encoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetLevel4Encoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetLevel6Encoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetLevel8Encoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetLevel10Encoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetLevel12Encoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetLevel14Encoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetLevel16Encoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetLevel18Encoder { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSetDryCalOpenCoil { get; set; } = new DoActionObject();

        /// <summary>
        /// Three of the legacy send entries take DoActionString, while the version request and the
        /// turns-off entry are DoActionVoid.
        /// </summary>
        public DoActionVoid CAN_LegacyRequestIFVersion { get; set; } = new DoActionVoid();
        public DoActionString CAN_LegacySendPDNT { get; set; } = new DoActionString();
        public DoActionVoid CAN_LegacySendTurnsOff { get; set; } = new DoActionVoid();
        public DoActionString CAN_LegacySendTurnsOn { get; set; } = new DoActionString();
        public DoActionString CAN_LegacySendGotoAD { get; set; } = new DoActionString();

        /// <summary>
        /// The three numbered COM device entries and the options entry are separate DoActionObject
        /// properties, with no shared instance between them.
        /// </summary>
        public DoActionObject CAN_SetCOM1Device { get; set; } = new DoActionObject();
        public DoActionObject CAN_SetCOM2Device { get; set; } = new DoActionObject();
        public DoActionObject CAN_SetCOM3Device { get; set; } = new DoActionObject();
        public DoActionObject CAN_SetCOMOptions { get; set; } = new DoActionObject();
        public DoActionObject CAN_SetExtCANDevice { get; set; } = new DoActionObject();
        /// <summary>
        /// DoActionBool, unlike the DoActionObject entries directly above it.
        /// </summary>
        public DoActionBool CAN_RelayOutput { get; set; } = new DoActionBool();

        /// <summary>
        /// Six test entries, all DoActionVoid, each created separately by its own initializer.
        /// </summary>
        public DoActionVoid AutoDispersalTest { get; set; } = new DoActionVoid();
        public DoActionVoid BoomValveTest { get; set; } = new DoActionVoid();
        public DoActionVoid SmallRelayTest { get; set; } = new DoActionVoid();
        public DoActionVoid IOOutput1Test { get; set; } = new DoActionVoid();
        public DoActionVoid COMOutput1Test { get; set; } = new DoActionVoid();
        public DoActionVoid COMIO1OutTest { get; set; } = new DoActionVoid();

        /// <summary>
        /// The log entry is DoActionObject, while the raw-decode entry after it is DoActionVoid.
        /// </summary>
        public DoActionObject CAN_LogCAN { get; set; } = new DoActionObject();
        public DoActionVoid CAN_SendDecodeRaw { get; set; } = new DoActionVoid();

        /// <summary>
        /// Fourteen send and actuate entries follow, all DoActionObject, each created by its own
        /// initializer.
        /// </summary>
        public DoActionObject CAN_FlowControlSendNewCalibrationValue { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewGateCalCoefficient { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewGateSetting { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewGateSoftLatched { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewGateOpLimits { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewGateMaxPhysical { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewGateTimeouts { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewPrimaryZCalAndTAD { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewPrimaryFlowPG { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewPrimaryFlowTAndPressTrans { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewPrimaryPositionPG { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlSendNewPrimaryPositionT { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlActuateGateUp { get; set; } = new DoActionObject();
        public DoActionObject CAN_FlowControlActuateGateDown { get; set; } = new DoActionObject();

        /// <summary>
        /// Display dimming is DoActionObject, while the version request and reset below it are
        /// DoActionVoid.
        /// </summary>
        public DoActionObject CAN_UpdateDisplayDimming { get; set; } = new DoActionObject();
        public DoActionVoid CAN_FalconDisplayVersionRequest { get; set; } = new DoActionVoid();

        public DoActionVoid CAN_FalconDisplayReset { get; set; } = new DoActionVoid();

        /// <summary>
        /// This group mixes DoActionVoid, DoActionByte and DoActionObject, so the declared type
        /// must be read entry by entry.
        /// </summary>
        public DoActionVoid CAN_TLElectricGateRequestStaticInfo { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_TLElectricGateRequestCanStats { get; set; } = new DoActionVoid();
        /// <summary>
        /// The only DoActionByte in this group.
        /// </summary>
        public DoActionByte CAN_TLElectricGateRequestEncoderAtIndex { get; set; } = new DoActionByte();
        public DoActionVoid CAN_TLElectricGateReset { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_TLElectricGateSetManualJam { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_TLElectricGateSetOpMode { get; set; } = new DoActionVoid();
        public DoActionObject CAN_TLElectricGateSetCal { get; set; } = new DoActionObject();
        public DoActionObject CAN_TLElectricGateSetGPSSpeedsMaxGateLevels { get; set; } = new DoActionObject();
        public DoActionObject CAN_TLElectricGateSetGateResSizeMaxLevelsTrim { get; set; } = new DoActionObject();
        public DoActionObject CAN_TLElectricGateSetManualJammedTorquesGateSpeed { get; set; } = new DoActionObject();
        public DoActionObject CAN_TLElectricGateSetSoftLatchedPositions { get; set; } = new DoActionObject();
        public DoActionObject CAN_TLElectricGateSetUnJamGateSettings { get; set; } = new DoActionObject();
        public DoActionVoid CAN_TLElectricGateSetUpDnTrimToZero { get; set; } = new DoActionVoid();
        public DoActionVoid CAN_TLElectricGateResetWarnings { get; set; } = new DoActionVoid();
        /// <summary>
        /// The two actuate entries here have a different prefix spelling from their neighbours.
        /// Code that matches these names by prefix must account for both spellings.
        /// </summary>
        public DoActionObject CAN_FTLElectricGateActuateGateUp { get; set; } = new DoActionObject();
        public DoActionObject CAN_FTLElectricGateActuateGateDown { get; set; } = new DoActionObject();
        /// <summary>
        /// No CAN_ prefix, like the table-renew entry in the earlier valve group.
        /// </summary>
        public DoActionVoid TLElectricGateCalRenewTable { get; set; } = new DoActionVoid();

        /// <summary>
        /// The save group mixes DoActionVoid, DoActionObject and DoActionByte, so a caller must
        /// match the declared type of each entry.
        /// </summary>
        public DoActionVoid SaveAIMMSData { get; set; } = new DoActionVoid();
        public DoActionVoid SaveMicronair { get; set; } = new DoActionVoid();
        public DoActionVoid SaveSystemSettings { get; set; } = new DoActionVoid();
        public DoActionObject SaveAgLaser { get; set; } = new DoActionObject();
        public DoActionObject SaveTranslandFireII { get; set; } = new DoActionObject();
        public DoActionObject SaveAppliedRate { get; set; } = new DoActionObject();
        public DoActionObject SaveBoomSection { get; set; } = new DoActionObject();
        public DoActionVoid SaveControlType { get; set; } = new DoActionVoid();
        public DoActionVoid SaveCPUTemp { get; set; } = new DoActionVoid();
        public DoActionObject SaveDryGateSetting { get; set; } = new DoActionObject();
        public DoActionObject SaveFalconBoomSwitch { get; set; } = new DoActionObject();
        /// <summary>
        /// DoActionByte, the only entry of that type in the save group.
        /// </summary>
        public DoActionByte SaveFlowSetting { get; set; } = new DoActionByte();
        public DoActionObject SaveTargetRate { get; set; } = new DoActionObject();
        public DoActionObject SaveSwathSetting { get; set; } = new DoActionObject();
        public DoActionVoid SaveSwathing { get; set; } = new DoActionVoid();
        public DoActionVoid SaveApplicationOffset { get; set; } = new DoActionVoid();
        public DoActionVoid SaveProduct { get; set; } = new DoActionVoid();
        /// <summary>
        /// DoActionObject. Any type check or cast on its contents must be done by the code that
        /// uses it.
        /// </summary>
        public DoActionObject SaveSingleValueData { get; set; } = new DoActionObject();
        public DoActionVoid SaveActivePoly { get; set; } = new DoActionVoid();
        public DoActionVoid SaveLiquidBoomPressure { get; set; } = new DoActionVoid();
        /// <summary>
        /// Zoom and mark entries follow the save group directly, and all three are DoActionVoid.
        /// </summary>
        public DoActionVoid ZoomIn { get; set; } = new DoActionVoid();
        public DoActionVoid ZoomOut { get; set; } = new DoActionVoid();
        public DoActionVoid Mark { get; set; } = new DoActionVoid();
    }
}
