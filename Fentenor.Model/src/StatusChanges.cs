/*
 * Gathers more than two hundred status-change holders, grouped by the prefix in each name (FTDI,
 * GIU, AIMMSCPS, Falcon, IntelliFlow, Lightbar, TLElectricGate and others), into one serializable
 * object with no methods of its own. Every property is created by its own initializer, so a new
 * instance starts with no null members, and each instance owns its own holders rather than sharing
 * them with other instances. The holder type sets the shape of each member. StatusChangeVoid,
 * StatusChangeObject and StatusChangeList take no constructor argument, while the Int, UInt,
 * Double, DoubleWithValidity, String and Bool holders receive a boolean flag whose meaning lives
 * in those types' constructors. When and in what order members are read or written is left
 * entirely to the code that uses the object.
 */
using System;
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// Because of [Serializable], the runtime serializers write the compiler-generated backing
    /// field of every auto-property below, so each holder type must itself be serializable or
    /// serialization throws. Renaming a property or changing its type changes the stored field,
    /// which can stop previously serialized data from loading.
    /// </summary>
    [Serializable]
    public class StatusChanges : BaseObjectNonActive
    {
        /// <summary>
        /// C# runs these initializers before the base constructor, so every holder already exists
        /// while BaseObjectNonActive's constructor runs. Each setter is public, so a caller can
        /// swap in a new holder; any code still referencing the old holder keeps that one and sees
        /// nothing written to its replacement.
        /// </summary>
        public StatusChangeInt FTDIReceivedStatus { get; set; } = new StatusChangeInt(true);
        /// <summary>
        /// The flag differs between holders of the same type here: FTDIReceivedStatus and
        /// FTDIReceivedReadBytes pass true, while FTDIReceivedResetState and
        /// FTDIReceivedDriverVersion pass false. Neighbours of one type do not share a flag, so
        /// keep each one exactly as written.
        /// </summary>
        public StatusChangeInt FTDIReceivedResetState { get; set; } = new StatusChangeInt(false);
        public StatusChangeObject FTDIReceivedHeartbeat { get; set; } = new StatusChangeObject();
        public StatusChangeObject FTDIReceivedVersion { get; set; } = new StatusChangeObject();
        /// <summary>
        /// These four acknowledgements use StatusChangeVoid, which is built without a flag and so
        /// carries no typed payload.
        /// </summary>
        public StatusChangeVoid FTDIReceiveADSBFilteringAck { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FTDIReceiveCANFilteringAck { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FTDIReceiveADSBCurrentLocationAck { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FTDIReceiveADSBLatLonDeltaAck { get; set; } = new StatusChangeVoid();
        /// <summary>
        /// Both string holders in the FTDI group pass true. The only string holders built with
        /// false are the three LegacyIntelliFlow acknowledgements further down.
        /// </summary>
        public StatusChangeString FTDIReceivedCANStatus { get; set; } = new StatusChangeString(true);
        public StatusChangeInt FTDIReceivedDriverVersion { get; set; } = new StatusChangeInt(false);
        public StatusChangeInt FTDIReceivedReadBytes { get; set; } = new StatusChangeInt(true);
        public StatusChangeString FTDIReceiveDebugString { get; set; } = new StatusChangeString(true);

        /// <summary>
        /// Both sniffer updates are StatusChangeObject, the type used throughout the class wherever
        /// no typed holder appears.
        /// </summary>
        public StatusChangeObject SnifferUSBStatusUpdate { get; set; } = new StatusChangeObject();
        public StatusChangeObject SnifferErrorStatusUpdate { get; set; } = new StatusChangeObject();

        public StatusChangeObject ADSBReceivedHeartbeat { get; set; } = new StatusChangeObject();
        /// <summary>
        /// ADSBReceivedContact is the only StatusChangeList in the class. Like the Object and Void
        /// holders, it is constructed without a flag.
        /// </summary>
        public StatusChangeList ADSBReceivedContact { get; set; } = new StatusChangeList();

        public StatusChangeObject TrackingData { get; set; } = new StatusChangeObject();

        /// <summary>
        /// The GIU group opens with a status, firmware and decode-confirm triple of
        /// StatusChangeObject holders, the same layout that the AIMMSCPS group repeats.
        /// </summary>
        public StatusChangeObject GIUStatus { get; set; } = new StatusChangeObject();
        public StatusChangeObject GIUFirmware { get; set; } = new StatusChangeObject();
        public StatusChangeObject GIUDecodeConfirm { get; set; } = new StatusChangeObject();
        /// <summary>
        /// Both GIU GPS init holders are StatusChangeInt built with false, unlike the Falcon valve
        /// circuit-state integers further down, which pass true.
        /// </summary>
        public StatusChangeInt GIUGPS1Init { get; set; } = new StatusChangeInt(false);
        public StatusChangeInt GIUGPS2Init { get; set; } = new StatusChangeInt(false);
        public StatusChangeVoid GIUAlive { get; set; } = new StatusChangeVoid();
        public StatusChangeObject GIUSBASRx { get; set; } = new StatusChangeObject();
        /// <summary>
        /// Seven elevation holders, one each for GPS, GLONASS, SBAS, Galileo, BeiDou, QZSS and
        /// NAVIC, sit beside GIUSBASRx as separate properties. No collection indexes them, so
        /// adding another means adding a property here.
        /// </summary>
        public StatusChangeObject GIUGPSElevRx { get; set; } = new StatusChangeObject();
        public StatusChangeObject GIUGLONASSElevRx { get; set; } = new StatusChangeObject();
        public StatusChangeObject GIUSBASElevRx { get; set; } = new StatusChangeObject();
        public StatusChangeObject GIUGalileoElevRx { get; set; } = new StatusChangeObject();
        public StatusChangeObject GIUBeiDouElevRx { get; set; } = new StatusChangeObject();
        public StatusChangeObject GIUQZSSElevRx { get; set; } = new StatusChangeObject();
        public StatusChangeObject GIUNAVICElevRx { get; set; } = new StatusChangeObject();

        /// <summary>
        /// AIMMSCPS pairs StatusChangeObject holders with StatusChangeVoid ones for Alive and
        /// SectionBReceived. AngularRate and Acceleration are object holders too, not typed numeric
        /// ones.
        /// </summary>
        public StatusChangeObject AIMMSCPSStatus { get; set; } = new StatusChangeObject();
        public StatusChangeObject AIMMSCPSFirmware { get; set; } = new StatusChangeObject();
        public StatusChangeObject AIMMSCPSDecodeConfirm { get; set; } = new StatusChangeObject();
        public StatusChangeVoid AIMMSCPSAlive { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid AIMMSCPSSectionBReceived { get; set; } = new StatusChangeVoid();
        public StatusChangeObject AIMMSCPSAngularRate { get; set; } = new StatusChangeObject();
        public StatusChangeObject AIMMSCPSAcceleration { get; set; } = new StatusChangeObject();

        /// <summary>
        /// AIMMSIRS repeats only the status, firmware and section-B members of the AIMMSCPS set. It
        /// has no Alive, DecodeConfirm, rate or acceleration holders.
        /// </summary>
        public StatusChangeObject AIMMSIRSStatus { get; set; } = new StatusChangeObject();
        public StatusChangeObject AIMMSIRSFirmware { get; set; } = new StatusChangeObject();
        public StatusChangeVoid AIMMSIRSSectionBReceived { get; set; } = new StatusChangeVoid();

        /// <summary>
        /// The Falcon uP group starts with one StatusChangeVoid and five StatusChangeObject
        /// holders, followed by its numeric readings.
        /// </summary>
        public StatusChangeVoid FalconuPAlive { get; set; } = new StatusChangeVoid();
        public StatusChangeObject FalconuPDecodeConfirm { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconuPHeartbeat { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconuPI2CStatus { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconuPHardwareVersion { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconuPFirmwareVersion { get; set; } = new StatusChangeObject();
        /// <summary>
        /// From here to FalconuP5V_Current, 24 readings use StatusChangeDoubleWithValidity and
        /// every one passes true. FalconDisplayTemperature below does the same, so no member of
        /// that type in the class is built with false.
        /// </summary>
        public StatusChangeDoubleWithValidity FalconuPTemperatureDCDC { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPTemperatureLEDs { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPTemperatureSerializer { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPTemperatureGPS { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPTemperatureHumidity { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPHumidity { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPGPSVoltage { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPGPSCurrent { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPExt1Voltage { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPExt1Current { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPExt2Voltage { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPExt2Current { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPCOMMVoltage { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPCOMMCurrent { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPSBCVoltage { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPSBCCurrent { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPDisplayVoltage { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuPDisplayCurrent { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuP12V_Voltage { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuP12V_Current { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuP3_3V_Voltage { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuP3_3V_Current { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuP5V_Voltage { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeDoubleWithValidity FalconuP5V_Current { get; set; } = new StatusChangeDoubleWithValidity(true);
        /// <summary>
        /// These three inputs are StatusChangeVoid, while the three that follow are
        /// StatusChangeObject, so the two sets are read through different holder types.
        /// </summary>
        public StatusChangeVoid FalconMicronairInput { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FalconAIMMSMetInput { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FalconAIMMSAircraftStatusInput { get; set; } = new StatusChangeVoid();
        public StatusChangeObject FalconAgLaserInput { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconAgLaserSimulatorInput { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconTranslandFireIIInput { get; set; } = new StatusChangeObject();
        /// <summary>
        /// The display group mirrors the uP layout: a Void Alive member, object holders for decode
        /// confirm, heartbeat, hardware and firmware, and a DoubleWithValidity temperature.
        /// </summary>
        public StatusChangeVoid FalconDisplayAlive { get; set; } = new StatusChangeVoid();
        public StatusChangeObject FalconDisplayDecodeConfirm { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconDisplayHeartbeat { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconDisplayHardware { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconDisplayFirmware { get; set; } = new StatusChangeObject();
        public StatusChangeDoubleWithValidity FalconDisplayTemperature { get; set; } = new StatusChangeDoubleWithValidity(true);
        public StatusChangeVoid SimDispersalChange { get; set; } = new StatusChangeVoid();
        /// <summary>
        /// FalconDispersalSensor is the only StatusChangeBool built with false; each of the eight
        /// Bool holders that follow passes true.
        /// </summary>
        public StatusChangeBool FalconDispersalSensor { get; set; } = new StatusChangeBool(false);
        /// <summary>
        /// These five TH booleans are separate members from the FalconTH_*Button holders further
        /// down, which are StatusChangeVoid. Writing to one set does nothing to the other.
        /// </summary>
        public StatusChangeBool FalconTHUp { get; set; } = new StatusChangeBool(true);
        public StatusChangeBool FalconTHRight { get; set; } = new StatusChangeBool(true);
        public StatusChangeBool FalconTHDown { get; set; } = new StatusChangeBool(true);
        public StatusChangeBool FalconTHLeft { get; set; } = new StatusChangeBool(true);
        public StatusChangeBool FalconTHCenter { get; set; } = new StatusChangeBool(true);
        public StatusChangeBool FalconCOMIn1 { get; set; } = new StatusChangeBool(true);
        public StatusChangeBool FalconCOMIO1 { get; set; } = new StatusChangeBool(true);
        public StatusChangeBool FalconCOM3FlowmeterIn { get; set; } = new StatusChangeBool(true);
        public StatusChangeObject FalconOutputFeedback { get; set; } = new StatusChangeObject();
        /// <summary>
        /// The valve members come in four numbered sets with indices 0 to 3. The pilot and feedback
        /// circuit states are StatusChangeInt with true, and the simulator flow states are
        /// StatusChangeObject. A fifth valve would need a new property in each of the three sets.
        /// </summary>
        public StatusChangeInt FalconPilotBoomValve0InputCircuitState { get; set; } = new StatusChangeInt(true);
        public StatusChangeInt FalconPilotBoomValve1InputCircuitState { get; set; } = new StatusChangeInt(true);
        public StatusChangeInt FalconPilotBoomValve2InputCircuitState { get; set; } = new StatusChangeInt(true);
        public StatusChangeInt FalconPilotBoomValve3InputCircuitState { get; set; } = new StatusChangeInt(true);
        public StatusChangeObject FalconSimulatorBoomValve0InputFlowState { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconSimulatorBoomValve1InputFlowState { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconSimulatorBoomValve2InputFlowState { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconSimulatorBoomValve3InputFlowState { get; set; } = new StatusChangeObject();
        public StatusChangeInt FalconBoomValveFeedback0InputCircuitState { get; set; } = new StatusChangeInt(true);
        public StatusChangeInt FalconBoomValveFeedback1InputCircuitState { get; set; } = new StatusChangeInt(true);
        public StatusChangeInt FalconBoomValveFeedback2InputCircuitState { get; set; } = new StatusChangeInt(true);
        public StatusChangeInt FalconBoomValveFeedback3InputCircuitState { get; set; } = new StatusChangeInt(true);
        /// <summary>
        /// Increment, decrement and AIMMS set-offset are flagless StatusChangeVoid holders.
        /// </summary>
        public StatusChangeVoid FalconIncrement { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FalconDecrement { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FalconAIMMSSetOffset { get; set; } = new StatusChangeVoid();
        /// <summary>
        /// The encoder button and both encoder rings are StatusChangeObject, while the five TH
        /// buttons listed between them are StatusChangeVoid.
        /// </summary>
        public StatusChangeObject FalconEncoderButton { get; set; } = new StatusChangeObject();
        public StatusChangeVoid FalconTH_UpButton { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FalconTH_RightButton { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FalconTH_DownButton { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FalconTH_LeftButton { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid FalconTH_CenterButton { get; set; } = new StatusChangeVoid();
        public StatusChangeObject FalconEncoderInnerRing { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconEncoderOuterRing { get; set; } = new StatusChangeObject();

        /// <summary>
        /// Lightbar follows the display's alive, heartbeat, hardware, firmware and decode-confirm
        /// layout, and adds LightbarTest as a second StatusChangeVoid.
        /// </summary>
        public StatusChangeVoid LightbarAlive { get; set; } = new StatusChangeVoid();
        public StatusChangeObject LightbarHeartbeat { get; set; } = new StatusChangeObject();
        public StatusChangeObject LightbarHardware { get; set; } = new StatusChangeObject();
        public StatusChangeObject LightbarFirmware { get; set; } = new StatusChangeObject();
        public StatusChangeObject LightbarDecodeConfirm { get; set; } = new StatusChangeObject();
        public StatusChangeVoid LightbarTest { get; set; } = new StatusChangeVoid();

        public StatusChangeObject FalconFlowStatus { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconValveStatus { get; set; } = new StatusChangeObject();
        public StatusChangeObject FalconFlowActualRatesStatus { get; set; } = new StatusChangeObject();
        /// <summary>
        /// FalconFlowTrim is a StatusChangeInt built with false, like IntelliFlowDryTrimUpdate and
        /// TLElectricGateTrim. IntelliFlowPrimaryTrimUpdate and IntelliFlowDualTrimUpdate, by
        /// contrast, are StatusChangeDouble with true.
        /// </summary>
        public StatusChangeInt FalconFlowTrim { get; set; } = new StatusChangeInt(false);

        /// <summary>
        /// IntelliFlow is the largest group, with 24 members in this run. It begins with one Void
        /// holder and six object holders.
        /// </summary>
        public StatusChangeVoid IntelliFlowAlive { get; set; } = new StatusChangeVoid();
        public StatusChangeObject IntelliFlowHeartbeat { get; set; } = new StatusChangeObject();
        public StatusChangeObject IntelliFlowDecodeConfirm { get; set; } = new StatusChangeObject();
        public StatusChangeObject IntelliFlowConnectionStatus { get; set; } = new StatusChangeObject();
        public StatusChangeObject IntelliFlowDiagnostics { get; set; } = new StatusChangeObject();
        public StatusChangeObject IntelliFlowCANStats { get; set; } = new StatusChangeObject();
        public StatusChangeObject IntelliFlowWarnings { get; set; } = new StatusChangeObject();
        public StatusChangeDouble IntelliFlowPrimaryTrimUpdate { get; set; } = new StatusChangeDouble(true);
        public StatusChangeDouble IntelliFlowDualTrimUpdate { get; set; } = new StatusChangeDouble(true);
        /// <summary>
        /// Both dry updates are StatusChangeInt with false. The three encoder holders after them
        /// are StatusChangeInt with true.
        /// </summary>
        public StatusChangeInt IntelliFlowDryTrimUpdate { get; set; } = new StatusChangeInt(false);
        public StatusChangeInt IntelliFlowDryGPSGateUpdate { get; set; } = new StatusChangeInt(false);
        public StatusChangeInt IntelliFlowDryEncoder { get; set; } = new StatusChangeInt(true);
        public StatusChangeInt IntelliFlowPrimayEncoder { get; set; } = new StatusChangeInt(true);
        public StatusChangeInt IntelliFlowDualEncoder { get; set; } = new StatusChangeInt(true);
        public StatusChangeObject IntelliFlowPrimaryRates { get; set; } = new StatusChangeObject();
        public StatusChangeObject IntelliFlowDualRates { get; set; } = new StatusChangeObject();
        public StatusChangeObject IntelliFlowBoomState { get; set; } = new StatusChangeObject();
        /// <summary>
        /// These three cumulative turbine pulse counters are the only StatusChangeUInt members in
        /// the class, and each is built with true.
        /// </summary>
        public StatusChangeUInt IntelliFlowPrimaryCumTurbinePulses { get; set; } = new StatusChangeUInt(true);
        public StatusChangeUInt IntelliFlowDualCumTurbinePulses { get; set; } = new StatusChangeUInt(true);
        public StatusChangeUInt IntelliFlowHopperCumTurbinePulses { get; set; } = new StatusChangeUInt(true);
        /// <summary>
        /// The pressure and max-standard-deviation holders are StatusChangeDouble with true,
        /// matching the two double trim updates above them.
        /// </summary>
        public StatusChangeDouble IntelliFlowPrimaryPressure { get; set; } = new StatusChangeDouble(true);
        public StatusChangeDouble IntelliFlowDualPressure { get; set; } = new StatusChangeDouble(true);
        public StatusChangeDouble IntelliFlowPrimaryMaxStandardDeviation { get; set; } = new StatusChangeDouble(true);
        public StatusChangeDouble IntelliFlowDualMaxStandardDeviation { get; set; } = new StatusChangeDouble(true);

        /// <summary>
        /// Each member in this run is StatusChangeVoid except IntelliFlowDryGateStatus, which is a
        /// StatusChangeObject.
        /// </summary>
        public StatusChangeVoid IntelliFlowHardware { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid IntelliFlowDryGateCalHealth { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid IntelliFlowDryGateCalInfo { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid IntelliFlowDryGateSettings { get; set; } = new StatusChangeVoid();
        public StatusChangeObject IntelliFlowDryGateStatus { get; set; } = new StatusChangeObject();
        public StatusChangeVoid IntelliFlowPrimaryLiquidSettings { get; set; } = new StatusChangeVoid();

        public StatusChangeVoid IntelliFlowCalibrationState { get; set; } = new StatusChangeVoid();

        /// <summary>
        /// TLElectricGate keeps its status and six info members as separate StatusChangeObject
        /// holders, followed by a StatusChangeInt trim built with false.
        /// </summary>
        public StatusChangeObject TLElectricGateStatus { get; set; } = new StatusChangeObject();
        public StatusChangeObject TLElectricGateInfoHardwareVersion { get; set; } = new StatusChangeObject();
        public StatusChangeObject TLElectricGateInfoHardwareDate { get; set; } = new StatusChangeObject();
        public StatusChangeObject TLElectricGateInfoCumUpTime { get; set; } = new StatusChangeObject();
        public StatusChangeObject TLElectricGateInfoHardwareSN { get; set; } = new StatusChangeObject();
        public StatusChangeObject TLElectricGateInfoFirmwareVersion { get; set; } = new StatusChangeObject();
        public StatusChangeObject TLElectricGateInfoCANStats { get; set; } = new StatusChangeObject();
        public StatusChangeInt TLElectricGateTrim { get; set; } = new StatusChangeInt(false);

        /// <summary>
        /// The legacy members mix holder types. Heartbeat and TurnsOffAck are Void; FC_Data,
        /// VersionAck and TurnsOnAck are Object; and SwathWidthAck, MeterCalAck and TADAck are
        /// StatusChangeString with false.
        /// </summary>
        public StatusChangeVoid LegacyIntelliFlowHeartbeat { get; set; } = new StatusChangeVoid();
        public StatusChangeObject LegacyIntelliFlow_FC_Data { get; set; } = new StatusChangeObject();
        public StatusChangeString LegacyIntelliFlow_SwathWidthAck { get; set; } = new StatusChangeString(false);
        public StatusChangeString LegacyIntelliFlow_MeterCalAck { get; set; } = new StatusChangeString(false);
        public StatusChangeString LegacyIntelliFlow_TADAck { get; set; } = new StatusChangeString(false);
        public StatusChangeObject LegacyIntelliFlow_VersionAck { get; set; } = new StatusChangeObject();
        public StatusChangeVoid LegacyIntelliFlow_TurnsOffAck { get; set; } = new StatusChangeVoid();
        public StatusChangeObject LegacyIntelliFlow_TurnsOnAck { get; set; } = new StatusChangeObject();

        /// <summary>
        /// AirRepairHeartbeat is the only member with the AirRepair prefix.
        /// </summary>
        public StatusChangeVoid AirRepairHeartbeat { get; set; } = new StatusChangeVoid();

        /// <summary>
        /// From here to the end of the class, every member is StatusChangeVoid except
        /// GoToSwathNumber and FlightModeSwitch, which are StatusChangeObject.
        /// </summary>
        public StatusChangeVoid LogLoaded { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid SetSwathMark { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid UndoSwathMark { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid StartGuidanceMultiB2B { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid IncReverse { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid DryHalfRate { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid NightMode { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid OddsEvens { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid RightLeft { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid GoToPattern { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid StopCurrentPatternRepeat { get; set; } = new StatusChangeVoid();
        /// <summary>
        /// GoToSwathNumber is the one swathing member in this run built as StatusChangeObject
        /// rather than StatusChangeVoid.
        /// </summary>
        public StatusChangeObject GoToSwathNumber { get; set; } = new StatusChangeObject();
        public StatusChangeVoid InitializeSwathing { get; set; } = new StatusChangeVoid();

        /// <summary>
        /// Each of these seventeen reset and total members is its own StatusChangeVoid, and nothing
        /// in the class groups them. Resetting several totals means going through each holder in
        /// turn.
        /// </summary>
        public StatusChangeVoid CalculateTotalArea { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalLiquidVolume { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalDryGateWeight { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalDryMeteredWeight { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalLiquidArea { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalDryGateArea { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalDryMeteredArea { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetLoadLiquidArea { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetLoadDryGateArea { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetLoadDryMeteredArea { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalLiquidTime { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalDryGateTime { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalDryMeteredTime { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalDryGateLoads { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalDryMeteredLoads { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalLiquidLoads { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid ResetTotalFireLoads { get; set; } = new StatusChangeVoid();

        /// <summary>
        /// Display dimming and current hopper load are flagless StatusChangeVoid holders, outside
        /// any device group.
        /// </summary>
        public StatusChangeVoid SetDisplayDimming { get; set; } = new StatusChangeVoid();
        public StatusChangeVoid CurrentHopperLoad { get; set; } = new StatusChangeVoid();

        /// <summary>
        /// FlightModeSwitch is a StatusChangeObject, while ApplicationModeSwitch beside it is a
        /// StatusChangeVoid, so the two switches are read through different holder types.
        /// </summary>
        public StatusChangeObject FlightModeSwitch { get; set; } = new StatusChangeObject();
        public StatusChangeVoid ApplicationModeSwitch { get; set; } = new StatusChangeVoid();
    }
}
