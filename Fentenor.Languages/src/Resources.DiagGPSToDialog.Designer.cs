namespace Fentenor.Languages {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {

        /// <summary>
        ///   Looks up a localized string similar to IMU Calculation Running.
        /// </summary>
        internal static string DiagGPS_Text_IMUCalcRunning {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IMUCalcRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IMU Data Lost.
        /// </summary>
        internal static string DiagGPS_Text_IMUDataLost {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IMUDataLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IMU Decryption Enabled.
        /// </summary>
        internal static string DiagGPS_Text_IMUDecryptionEnabled {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IMUDecryptionEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IMU Alignment Outside Tolerances.
        /// </summary>
        internal static string DiagGPS_Text_IMUExceedTolerances {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IMUExceedTolerances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IMU Process Reset.
        /// </summary>
        internal static string DiagGPS_Text_IMUProcessReset {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IMUProcessReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IMU Rate Integration.
        /// </summary>
        internal static string DiagGPS_Text_IMURateIntegration {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IMURateIntegration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IMU Running.
        /// </summary>
        internal static string DiagGPS_Text_IMURunning {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IMURunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IMU Type.
        /// </summary>
        internal static string DiagGPS_Text_IMUType {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IMUType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IMU Alignment Within Tolerances.
        /// </summary>
        internal static string DiagGPS_Text_IMUWithinTolerances {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IMUWithinTolerances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Temperature.
        /// </summary>
        internal static string DiagGPS_Text_InternalTemperature {
            get {
                return ResourceManager.GetString("DiagGPS_Text_InternalTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IRS COM Rx Buffer Overflow.
        /// </summary>
        internal static string DiagGPS_Text_IRSCANRXBufferOverflow {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IRSCANRXBufferOverflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IRS COP Reset.
        /// </summary>
        internal static string DiagGPS_Text_IRSCOPReset {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IRSCOPReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IRS Data Rate.
        /// </summary>
        internal static string DiagGPS_Text_IRSDataRate {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IRSDataRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IRS Firmware Version.
        /// </summary>
        internal static string DiagGPS_Text_IRSFirmwareVersion {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IRSFirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IRS Inactive.
        /// </summary>
        internal static string DiagGPS_Text_IRSInactive {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IRSInactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IRS Info.
        /// </summary>
        internal static string DiagGPS_Text_IRSInfo {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IRSInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IRS Info Not Received.
        /// </summary>
        internal static string DiagGPS_Text_IRSInfoNotReceived {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IRSInfoNotReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IRS Status.
        /// </summary>
        internal static string DiagGPS_Text_IRSStatus {
            get {
                return ResourceManager.GetString("DiagGPS_Text_IRSStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key is invalid.
        /// </summary>
        internal static string DiagGPS_Text_KeyInvalid {
            get {
                return ResourceManager.GetString("DiagGPS_Text_KeyInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Nav Packet.
        /// </summary>
        internal static string DiagGPS_Text_LastNavPacket {
            get {
                return ResourceManager.GetString("DiagGPS_Text_LastNavPacket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MFG Date.
        /// </summary>
        internal static string DiagGPS_Text_MfgDate {
            get {
                return ResourceManager.GetString("DiagGPS_Text_MfgDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing Data Stream.
        /// </summary>
        internal static string DiagGPS_Text_MissingDataStream {
            get {
                return ResourceManager.GetString("DiagGPS_Text_MissingDataStream", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MTI Internal Error.
        /// </summary>
        internal static string DiagGPS_Text_MTiInternalError {
            get {
                return ResourceManager.GetString("DiagGPS_Text_MTiInternalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MTI Message Invalid.
        /// </summary>
        internal static string DiagGPS_Text_MTiMessageInvalid {
            get {
                return ResourceManager.GetString("DiagGPS_Text_MTiMessageInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MTI No Wake-Up.
        /// </summary>
        internal static string DiagGPS_Text_MTiNoWakeUp {
            get {
                return ResourceManager.GetString("DiagGPS_Text_MTiNoWakeUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MTi Packet Count.
        /// </summary>
        internal static string DiagGPS_Text_MTiPacketCount {
            get {
                return ResourceManager.GetString("DiagGPS_Text_MTiPacketCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MTI Parse Error.
        /// </summary>
        internal static string DiagGPS_Text_MTiParseError {
            get {
                return ResourceManager.GetString("DiagGPS_Text_MTiParseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read Pipe Status.
        /// </summary>
        internal static string DiagGPS_Text_MTiReadPipeStatus {
            get {
                return ResourceManager.GetString("DiagGPS_Text_MTiReadPipeStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MTI Self Test Error.
        /// </summary>
        internal static string DiagGPS_Text_MTiSelfTestError {
            get {
                return ResourceManager.GetString("DiagGPS_Text_MTiSelfTestError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nav Source.
        /// </summary>
        internal static string DiagGPS_Text_NavSource {
            get {
                return ResourceManager.GetString("DiagGPS_Text_NavSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nav Status.
        /// </summary>
        internal static string DiagGPS_Text_NavStatus {
            get {
                return ResourceManager.GetString("DiagGPS_Text_NavStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No CPS Firmware Version.
        /// </summary>
        internal static string DiagGPS_Text_NoCPSFirmwareVersion {
            get {
                return ResourceManager.GetString("DiagGPS_Text_NoCPSFirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No GIU Firmware Version.
        /// </summary>
        internal static string DiagGPS_Text_NoGIUFirmwareVersion {
            get {
                return ResourceManager.GetString("DiagGPS_Text_NoGIUFirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No IRS Firmware Version.
        /// </summary>
        internal static string DiagGPS_Text_NoIRSFirmwareVersion {
            get {
                return ResourceManager.GetString("DiagGPS_Text_NoIRSFirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No NAV Data.
        /// </summary>
        internal static string DiagGPS_Text_NoNavData {
            get {
                return ResourceManager.GetString("DiagGPS_Text_NoNavData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Timing Log.
        /// </summary>
        internal static string DiagGPS_Text_NoTimeLog {
            get {
                return ResourceManager.GetString("DiagGPS_Text_NoTimeLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Yet Received.
        /// </summary>
        internal static string DiagGPS_Text_NotYetReceived {
            get {
                return ResourceManager.GetString("DiagGPS_Text_NotYetReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OAT.
        /// </summary>
        internal static string DiagGPS_Text_OAT {
            get {
                return ResourceManager.GetString("DiagGPS_Text_OAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orion BIT Error Mask.
        /// </summary>
        internal static string DiagGPS_Text_OrionBitFail {
            get {
                return ResourceManager.GetString("DiagGPS_Text_OrionBitFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orion COMM Error Mask.
        /// </summary>
        internal static string DiagGPS_Text_OrionCOMMError {
            get {
                return ResourceManager.GetString("DiagGPS_Text_OrionCOMMError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orion Msg Count Check.
        /// </summary>
        internal static string DiagGPS_Text_OrionMsgCount {
            get {
                return ResourceManager.GetString("DiagGPS_Text_OrionMsgCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pitot Pressure Sensor Fault.
        /// </summary>
        internal static string DiagGPS_Text_PitotPressureSensorFault {
            get {
                return ResourceManager.GetString("DiagGPS_Text_PitotPressureSensorFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pitot / Static.
        /// </summary>
        internal static string DiagGPS_Text_PitotStatic {
            get {
                return ResourceManager.GetString("DiagGPS_Text_PitotStatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PPS Signal Age &lt; 2 sec?.
        /// </summary>
        internal static string DiagGPS_Text_PPSSignalAge2s {
            get {
                return ResourceManager.GetString("DiagGPS_Text_PPSSignalAge2s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range Error.
        /// </summary>
        internal static string DiagGPS_Text_RangeError {
            get {
                return ResourceManager.GetString("DiagGPS_Text_RangeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate Gyro.
        /// </summary>
        internal static string DiagGPS_Text_RateGyro {
            get {
                return ResourceManager.GetString("DiagGPS_Text_RateGyro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative Humidity.
        /// </summary>
        internal static string DiagGPS_Text_RelativeHumidity {
            get {
                return ResourceManager.GetString("DiagGPS_Text_RelativeHumidity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RH Sensor Error.
        /// </summary>
        internal static string DiagGPS_Text_RHSensorError {
            get {
                return ResourceManager.GetString("DiagGPS_Text_RHSensorError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS232 Buffer Overflow1.
        /// </summary>
        internal static string DiagGPS_Text_RS232BufferOverflow1 {
            get {
                return ResourceManager.GetString("DiagGPS_Text_RS232BufferOverflow1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS232 Buffer Overflow2.
        /// </summary>
        internal static string DiagGPS_Text_RS232BufferOverflow2 {
            get {
                return ResourceManager.GetString("DiagGPS_Text_RS232BufferOverflow2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starboard.
        /// </summary>
        internal static string DiagGPS_Text_Starboard {
            get {
                return ResourceManager.GetString("DiagGPS_Text_Starboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static Pressure.
        /// </summary>
        internal static string DiagGPS_Text_StaticPressure {
            get {
                return ResourceManager.GetString("DiagGPS_Text_StaticPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static Pressure Sensor Fault.
        /// </summary>
        internal static string DiagGPS_Text_StaticPressureSensorFault {
            get {
                return ResourceManager.GetString("DiagGPS_Text_StaticPressureSensorFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Std Dev.
        /// </summary>
        internal static string DiagGPS_Text_StdDev {
            get {
                return ResourceManager.GetString("DiagGPS_Text_StdDev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Invalid.
        /// </summary>
        internal static string DiagGPS_Text_TimeInvalid {
            get {
                return ResourceManager.GetString("DiagGPS_Text_TimeInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UTC Time.
        /// </summary>
        internal static string DiagGPS_Text_UTCTime {
            get {
                return ResourceManager.GetString("DiagGPS_Text_UTCTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UTC Time Age &lt; 2 sec?.
        /// </summary>
        internal static string DiagGPS_Text_UTCTimeAge2s {
            get {
                return ResourceManager.GetString("DiagGPS_Text_UTCTimeAge2s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UTC Time Invalid.
        /// </summary>
        internal static string DiagGPS_Text_UTCTimeInvalid {
            get {
                return ResourceManager.GetString("DiagGPS_Text_UTCTimeInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows Time.
        /// </summary>
        internal static string DiagGPS_Text_WindowsTime {
            get {
                return ResourceManager.GetString("DiagGPS_Text_WindowsTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encoder Button.
        /// </summary>
        internal static string DiagIO_Box_EncoderButton {
            get {
                return ResourceManager.GetString("DiagIO_Box_EncoderButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Meter Input.
        /// </summary>
        internal static string DiagIO_Box_FlowmeterInput {
            get {
                return ResourceManager.GetString("DiagIO_Box_FlowmeterInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gate/Boom Input.
        /// </summary>
        internal static string DiagIO_Box_GateBoomInput {
            get {
                return ResourceManager.GetString("DiagIO_Box_GateBoomInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input 1.
        /// </summary>
        internal static string DiagIO_Box_Input1 {
            get {
                return ResourceManager.GetString("DiagIO_Box_Input1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO1 Input.
        /// </summary>
        internal static string DiagIO_Box_IO1Input {
            get {
                return ResourceManager.GetString("DiagIO_Box_IO1Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CENTER.
        /// </summary>
        internal static string DiagIO_Box_THCenter {
            get {
                return ResourceManager.GetString("DiagIO_Box_THCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DOWN.
        /// </summary>
        internal static string DiagIO_Box_THDown {
            get {
                return ResourceManager.GetString("DiagIO_Box_THDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LEFT.
        /// </summary>
        internal static string DiagIO_Box_THLeft {
            get {
                return ResourceManager.GetString("DiagIO_Box_THLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RIGHT.
        /// </summary>
        internal static string DiagIO_Box_THRight {
            get {
                return ResourceManager.GetString("DiagIO_Box_THRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UP.
        /// </summary>
        internal static string DiagIO_Box_THUp {
            get {
                return ResourceManager.GetString("DiagIO_Box_THUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valve 1.
        /// </summary>
        internal static string DiagIO_Box_Valve1 {
            get {
                return ResourceManager.GetString("DiagIO_Box_Valve1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valve 2.
        /// </summary>
        internal static string DiagIO_Box_Valve2 {
            get {
                return ResourceManager.GetString("DiagIO_Box_Valve2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valve 3.
        /// </summary>
        internal static string DiagIO_Box_Valve3 {
            get {
                return ResourceManager.GetString("DiagIO_Box_Valve3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valve 4.
        /// </summary>
        internal static string DiagIO_Box_Valve4 {
            get {
                return ResourceManager.GetString("DiagIO_Box_Valve4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COM Input.
        /// </summary>
        internal static string DiagIO_Label_COMInput {
            get {
                return ResourceManager.GetString("DiagIO_Label_COMInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encoder.
        /// </summary>
        internal static string DiagIO_Label_Encoder {
            get {
                return ResourceManager.GetString("DiagIO_Label_Encoder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feedback Input.
        /// </summary>
        internal static string DiagIO_Label_FeedbackInput {
            get {
                return ResourceManager.GetString("DiagIO_Label_FeedbackInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flow Meter Input.
        /// </summary>
        internal static string DiagIO_Label_FlowmeterInput {
            get {
                return ResourceManager.GetString("DiagIO_Label_FlowmeterInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product Flowing.
        /// </summary>
        internal static string DiagIO_Label_ProductFlowing {
            get {
                return ResourceManager.GetString("DiagIO_Label_ProductFlowing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Inputs.
        /// </summary>
        internal static string DiagIO_Label_StandardInputs {
            get {
                return ResourceManager.GetString("DiagIO_Label_StandardInputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch Input.
        /// </summary>
        internal static string DiagIO_Label_SwitchInput {
            get {
                return ResourceManager.GetString("DiagIO_Label_SwitchInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top Hat Inputs.
        /// </summary>
        internal static string DiagIO_Label_TopHatInputs {
            get {
                return ResourceManager.GetString("DiagIO_Label_TopHatInputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encoder Pulses:.
        /// </summary>
        internal static string DiagIO_Text_EncoderPulses {
            get {
                return ResourceManager.GetString("DiagIO_Text_EncoderPulses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inner Ring Pulses:.
        /// </summary>
        internal static string DiagIO_Text_InnerRingPulses {
            get {
                return ResourceManager.GetString("DiagIO_Text_InnerRingPulses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outer Ring Pulses:.
        /// </summary>
        internal static string DiagIO_Text_OuterRingPulses {
            get {
                return ResourceManager.GetString("DiagIO_Text_OuterRingPulses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Pause.
        /// </summary>
        internal static string DiagLight_Button_PauseTest {
            get {
                return ResourceManager.GetString("DiagLight_Button_PauseTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Play.
        /// </summary>
        internal static string DiagLight_Button_PlayTest {
            get {
                return ResourceManager.GetString("DiagLight_Button_PlayTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Reset.
        /// </summary>
        internal static string DiagLight_Button_Reset {
            get {
                return ResourceManager.GetString("DiagLight_Button_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Start Lightbar Test.
        /// </summary>
        internal static string DiagLight_Button_StartLightbarTest {
            get {
                return ResourceManager.GetString("DiagLight_Button_StartLightbarTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S_top Lightbar Test.
        /// </summary>
        internal static string DiagLight_Button_StopLightbarTest {
            get {
                return ResourceManager.GetString("DiagLight_Button_StopLightbarTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V_ersion.
        /// </summary>
        internal static string DiagLight_Button_Version {
            get {
                return ResourceManager.GetString("DiagLight_Button_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lightbar.
        /// </summary>
        internal static string DiagLight_Label_Lightbar {
            get {
                return ResourceManager.GetString("DiagLight_Label_Lightbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Lightbar Found.
        /// </summary>
        internal static string DiagLight_Label_NoLightbar {
            get {
                return ResourceManager.GetString("DiagLight_Label_NoLightbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown Lightbar.
        /// </summary>
        internal static string DiagLight_Label_UnknownLightbar {
            get {
                return ResourceManager.GetString("DiagLight_Label_UnknownLightbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Status.
        /// </summary>
        internal static string DiagSoft_Label_SoftwareStatus {
            get {
                return ResourceManager.GetString("DiagSoft_Label_SoftwareStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active.
        /// </summary>
        internal static string DiagSoft_Text_Active {
            get {
                return ResourceManager.GetString("DiagSoft_Text_Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log Data DB.
        /// </summary>
        internal static string DiagSoft_Text_LogDataDB {
            get {
                return ResourceManager.GetString("DiagSoft_Text_LogDataDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main Average Time.
        /// </summary>
        internal static string DiagSoft_Text_MainAverageTime {
            get {
                return ResourceManager.GetString("DiagSoft_Text_MainAverageTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main DB.
        /// </summary>
        internal static string DiagSoft_Text_MainDB {
            get {
                return ResourceManager.GetString("DiagSoft_Text_MainDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main Max Time.
        /// </summary>
        internal static string DiagSoft_Text_MainMaxTime {
            get {
                return ResourceManager.GetString("DiagSoft_Text_MainMaxTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Connection.
        /// </summary>
        internal static string DiagSoft_Text_NoConnection {
            get {
                return ResourceManager.GetString("DiagSoft_Text_NoConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polygon Intercept Cycles.
        /// </summary>
        internal static string DiagSoft_Text_PolyInterceptCycles {
            get {
                return ResourceManager.GetString("DiagSoft_Text_PolyInterceptCycles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing Duty Cycle.
        /// </summary>
        internal static string DiagSoft_Text_ProcessingDutyCycle {
            get {
                return ResourceManager.GetString("DiagSoft_Text_ProcessingDutyCycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Available!.
        /// </summary>
        internal static string DiagVers_Label_UpdateAvailable {
            get {
                return ResourceManager.GetString("DiagVers_Label_UpdateAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Versions.
        /// </summary>
        internal static string DiagVers_Label_Versions {
            get {
                return ResourceManager.GetString("DiagVers_Label_Versions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comm Processor.
        /// </summary>
        internal static string DiagVers_Text_CommProcessor {
            get {
                return ResourceManager.GetString("DiagVers_Text_CommProcessor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPU.
        /// </summary>
        internal static string DiagVers_Text_CPU {
            get {
                return ResourceManager.GetString("DiagVers_Text_CPU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display.
        /// </summary>
        internal static string DiagVers_Text_Display {
            get {
                return ResourceManager.GetString("DiagVers_Text_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GPS-CPS Processor.
        /// </summary>
        internal static string DiagVers_Text_GPSCPSProcessor {
            get {
                return ResourceManager.GetString("DiagVers_Text_GPSCPSProcessor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GPS-GIU Processor.
        /// </summary>
        internal static string DiagVers_Text_GPSGIUProcessor {
            get {
                return ResourceManager.GetString("DiagVers_Text_GPSGIUProcessor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GPS-IRS Processor.
        /// </summary>
        internal static string DiagVers_Text_GPSIRSProcessor {
            get {
                return ResourceManager.GetString("DiagVers_Text_GPSIRSProcessor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software Version:.
        /// </summary>
        internal static string DiagVers_Text_SoftwareVersion {
            get {
                return ResourceManager.GetString("DiagVers_Text_SoftwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Guidance Unit Serial:.
        /// </summary>
        internal static string DiagVers_Text_UnitSerial {
            get {
                return ResourceManager.GetString("DiagVers_Text_UnitSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows Image.
        /// </summary>
        internal static string DiagVers_Text_WindowsImage {
            get {
                return ResourceManager.GetString("DiagVers_Text_WindowsImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Abort.
        /// </summary>
        internal static string Dialog_Button_Abort {
            get {
                return ResourceManager.GetString("Dialog_Button_Abort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Back.
        /// </summary>
        internal static string Dialog_Button_Back {
            get {
                return ResourceManager.GetString("Dialog_Button_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Cancel.
        /// </summary>
        internal static string Dialog_Button_Cancel {
            get {
                return ResourceManager.GetString("Dialog_Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Ignore.
        /// </summary>
        internal static string Dialog_Button_Ignore {
            get {
                return ResourceManager.GetString("Dialog_Button_Ignore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Minimize.
        /// </summary>
        internal static string Dialog_Button_Minimize {
            get {
                return ResourceManager.GetString("Dialog_Button_Minimize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _No.
        /// </summary>
        internal static string Dialog_Button_No {
            get {
                return ResourceManager.GetString("Dialog_Button_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _OK.
        /// </summary>
        internal static string Dialog_Button_OK {
            get {
                return ResourceManager.GetString("Dialog_Button_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Replace.
        /// </summary>
        internal static string Dialog_Button_Replace {
            get {
                return ResourceManager.GetString("Dialog_Button_Replace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Replace All.
        /// </summary>
        internal static string Dialog_Button_ReplaceAll {
            get {
                return ResourceManager.GetString("Dialog_Button_ReplaceAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Retry.
        /// </summary>
        internal static string Dialog_Button_Retry {
            get {
                return ResourceManager.GetString("Dialog_Button_Retry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Skip.
        /// </summary>
        internal static string Dialog_Button_Skip {
            get {
                return ResourceManager.GetString("Dialog_Button_Skip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Skip All.
        /// </summary>
        internal static string Dialog_Button_SkipAll {
            get {
                return ResourceManager.GetString("Dialog_Button_SkipAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Yes.
        /// </summary>
        internal static string Dialog_Button_Yes {
            get {
                return ResourceManager.GetString("Dialog_Button_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Boom.
        /// </summary>
        internal static string Dialog_Default_Boom {
            get {
                return ResourceManager.GetString("Dialog_Default_Boom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Display.
        /// </summary>
        internal static string Dialog_Default_Display {
            get {
                return ResourceManager.GetString("Dialog_Default_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Dry Product.
        /// </summary>
        internal static string Dialog_Default_DryProduct {
            get {
                return ResourceManager.GetString("Dialog_Default_DryProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Dry Product Profile.
        /// </summary>
        internal static string Dialog_Default_DryProductProfile {
            get {
                return ResourceManager.GetString("Dialog_Default_DryProductProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Hot Key Set.
        /// </summary>
        internal static string Dialog_Default_HotKeySet {
            get {
                return ResourceManager.GetString("Dialog_Default_HotKeySet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Input Setup.
        /// </summary>
        internal static string Dialog_Default_InputSetup {
            get {
                return ResourceManager.GetString("Dialog_Default_InputSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Job.
        /// </summary>
        internal static string Dialog_Default_Job {
            get {
                return ResourceManager.GetString("Dialog_Default_Job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Lightbar Display.
        /// </summary>
        internal static string Dialog_Default_LightbarDisplay {
            get {
                return ResourceManager.GetString("Dialog_Default_LightbarDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Pin.
        /// </summary>
        internal static string Dialog_Default_Pin {
            get {
                return ResourceManager.GetString("Dialog_Default_Pin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Preset.
        /// </summary>
        internal static string Dialog_Default_Preset {
            get {
                return ResourceManager.GetString("Dialog_Default_Preset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Waypoint.
        /// </summary>
        internal static string Dialog_Default_Waypoint {
            get {
                return ResourceManager.GetString("Dialog_Default_Waypoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Degrees Value out of Range.
        /// </summary>
        internal static string Dialog_Error_DegreesOutOfRange {
            get {
                return ResourceManager.GetString("Dialog_Error_DegreesOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minutes Value out of Range.
        /// </summary>
        internal static string Dialog_Error_MinutesOutOfRange {
            get {
                return ResourceManager.GetString("Dialog_Error_MinutesOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seconds Value out of Range.
        /// </summary>
        internal static string Dialog_Error_SecondsOutOfRange {
            get {
                return ResourceManager.GetString("Dialog_Error_SecondsOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Degrees.
        /// </summary>
        internal static string Dialog_Label_AngleOfInterceptUnit {
            get {
                return ResourceManager.GetString("Dialog_Label_AngleOfInterceptUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boom:.
        /// </summary>
        internal static string Dialog_Label_Boom {
            get {
                return ResourceManager.GetString("Dialog_Label_Boom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display:.
        /// </summary>
        internal static string Dialog_Label_Display {
            get {
                return ResourceManager.GetString("Dialog_Label_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dry Product:.
        /// </summary>
        internal static string Dialog_Label_DryProduct {
            get {
                return ResourceManager.GetString("Dialog_Label_DryProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dry Product Profile:.
        /// </summary>
        internal static string Dialog_Label_DryProductProfile {
            get {
                return ResourceManager.GetString("Dialog_Label_DryProductProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate Name.
        /// </summary>
        internal static string Dialog_Label_DuplicateName {
            get {
                return ResourceManager.GetString("Dialog_Label_DuplicateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter %1 Name.
        /// </summary>
        internal static string Dialog_Label_EnterXName {
            get {
                return ResourceManager.GetString("Dialog_Label_EnterXName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meters.
        /// </summary>
        internal static string Dialog_Label_GuidanceHeadingOffsetUnit {
            get {
                return ResourceManager.GetString("Dialog_Label_GuidanceHeadingOffsetUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Degrees.
        /// </summary>
        internal static string Dialog_Label_HeadingToPinUnit {
            get {
                return ResourceManager.GetString("Dialog_Label_HeadingToPinUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Heading.
        /// </summary>
        internal static string Dialog_Label_HeadingToPolyUnit {
            get {
                return ResourceManager.GetString("Dialog_Label_HeadingToPolyUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Degrees.
        /// </summary>
        internal static string Dialog_Label_HeadingToWaypointUnit {
            get {
                return ResourceManager.GetString("Dialog_Label_HeadingToWaypointUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page:.
        /// </summary>
        internal static string Dialog_Label_HotKeyPage {
            get {
                return ResourceManager.GetString("Dialog_Label_HotKeyPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hot Key Set:.
        /// </summary>
        internal static string Dialog_Label_HotKeySet {
            get {
                return ResourceManager.GetString("Dialog_Label_HotKeySet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Description:.
        /// </summary>
        internal static string Dialog_Label_InputDescription {
            get {
                return ResourceManager.GetString("Dialog_Label_InputDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Encoder:.
        /// </summary>
        internal static string Dialog_Label_LevelEncoder {
            get {
                return ResourceManager.GetString("Dialog_Label_LevelEncoder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lightbar Display:.
        /// </summary>
        internal static string Dialog_Label_LightbarDisplay {
            get {
                return ResourceManager.GetString("Dialog_Label_LightbarDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pilot:.
        /// </summary>
        internal static string Dialog_Label_Pilot {
            get {
                return ResourceManager.GetString("Dialog_Label_Pilot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pin:.
        /// </summary>
        internal static string Dialog_Label_Pin {
            get {
                return ResourceManager.GetString("Dialog_Label_Pin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reserved Name.
        /// </summary>
        internal static string Dialog_Label_ReservedName {
            get {
                return ResourceManager.GetString("Dialog_Label_ReservedName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Log Export Format:.
        /// </summary>
        internal static string Dialog_Label_SelectLogExportFormat {
            get {
                return ResourceManager.GetString("Dialog_Label_SelectLogExportFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sawth Range:.
        /// </summary>
        internal static string Dialog_Label_SwathRange {
            get {
                return ResourceManager.GetString("Dialog_Label_SwathRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tail Number:.
        /// </summary>
        internal static string Dialog_Label_TailNumber {
            get {
                return ResourceManager.GetString("Dialog_Label_TailNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Gate Opening:.
        /// </summary>
        internal static string Dialog_Label_TargetGateOpening {
            get {
                return ResourceManager.GetString("Dialog_Label_TargetGateOpening", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waypoint:.
        /// </summary>
        internal static string Dialog_Label_Waypoint {
            get {
                return ResourceManager.GetString("Dialog_Label_Waypoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to %1 Required.
        /// </summary>
        internal static string Dialog_Label_XRequired {
            get {
                return ResourceManager.GetString("Dialog_Label_XRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meters.
        /// </summary>
        internal static string Dialog_Label_XTrackOffsetUnit {
            get {
                return ResourceManager.GetString("Dialog_Label_XTrackOffsetUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not verified. Will continue with limited features.
        /// </summary>
        internal static string Dialog_Message_CloudServiceVerified {
            get {
                return ResourceManager.GetString("Dialog_Message_CloudServiceVerified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COM3 not available.
        /// </summary>
        internal static string Dialog_Message_COM3NotAvailable {
            get {
                return ResourceManager.GetString("Dialog_Message_COM3NotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Testing. Please Wait.
        /// </summary>
        internal static string Dialog_Message_COMLoopTest {
            get {
                return ResourceManager.GetString("Dialog_Message_COMLoopTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removing &quot;COM 2 Port Bridge&quot; It will take a few seconds.
        /// </summary>
        internal static string Dialog_Message_COMPortRemove {
            get {
                return ResourceManager.GetString("Dialog_Message_COMPortRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switching to &quot;COM2 (Loopback Port)&quot;.
        /// </summary>
        internal static string Dialog_Message_COMPortSwitch {
            get {
                return ResourceManager.GetString("Dialog_Message_COMPortSwitch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Create a Pin First.
        /// </summary>
        internal static string Dialog_Message_CreatePin {
            get {
                return ResourceManager.GetString("Dialog_Message_CreatePin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Create a Waypoint First.
        /// </summary>
        internal static string Dialog_Message_CreateWaypoint {
            get {
                return ResourceManager.GetString("Dialog_Message_CreateWaypoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Hotkey Page.
        /// </summary>
        internal static string Dialog_Message_DeleteHotKeyPage {
            get {
                return ResourceManager.GetString("Dialog_Message_DeleteHotKeyPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you wish to delete the %1 named %2 ?.
        /// </summary>
        internal static string Dialog_Message_DeleteX {
            get {
                return ResourceManager.GetString("Dialog_Message_DeleteX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Testing. Please Wait.
        /// </summary>
        internal static string Dialog_Message_ExCANLoopTest {
            get {
                return ResourceManager.GetString("Dialog_Message_ExCANLoopTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Failed.
        /// </summary>
        internal static string Dialog_Message_ExportFail {
            get {
                return ResourceManager.GetString("Dialog_Message_ExportFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logs exported Successfully.
        /// </summary>
        internal static string Dialog_Message_ExportSuccess {
            get {
                return ResourceManager.GetString("Dialog_Message_ExportSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Enter a valid PIN.
        /// </summary>
        internal static string Dialog_Message_InvalidPIN {
            get {
                return ResourceManager.GetString("Dialog_Message_InvalidPIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Enter a Valid Unlock Code.
        /// </summary>
        internal static string Dialog_Message_InvalidUnlockCode {
            get {
                return ResourceManager.GetString("Dialog_Message_InvalidUnlockCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning : By pressing the &quot;%1%2&quot; key, the %3 Device may start moving once the lights are resumed. Also, depending on %4 activity, if the guidance unit is engaging, the %5 Device might turn towards auto mode. This is not safe. Only the operator for the testing should be in the cockpit. You have been warned! Let&apos;s Be Safe!.
        /// </summary>
        internal static string Dialog_Message_LegaleseWarning {
            get {
                return ResourceManager.GetString("Dialog_Message_LegaleseWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Polygons Loaded.
        /// </summary>
        internal static string Dialog_Message_NoPolygonsLoaded {
            get {
                return ResourceManager.GetString("Dialog_Message_NoPolygonsLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Polygons Selected.
        /// </summary>
        internal static string Dialog_Message_NoPolygonsSelected {
            get {
                return ResourceManager.GetString("Dialog_Message_NoPolygonsSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Guidance Unit has been configured in PC Simulator Mode. Please load the Real Time Software.
        /// </summary>
        internal static string Dialog_Message_PCSimulatorMode {
            get {
                return ResourceManager.GetString("Dialog_Message_PCSimulatorMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The IMU seems to be powering off. Please power cycle the guidance unit.
        /// </summary>
        internal static string Dialog_Message_PowerCycleIMU {
            get {
                return ResourceManager.GetString("Dialog_Message_PowerCycleIMU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The update process initiated. Please power cycle the guidance unit. Make sure to connect to a known wifi to get the updates.
        /// </summary>
        internal static string Dialog_Message_PowerCycleUpdate {
            get {
                return ResourceManager.GetString("Dialog_Message_PowerCycleUpdate", resourceCulture);
            }
        }
    }
}
