/*
 * Builds CAN frames for the vehicle's modules (GPS receiver, vehicle-speed unit, lightbar, data
 * logger, remote echo link) and passes each one to SendCANMessage. Each public method picks a
 * module ID and message subtype, fills payload bytes in a fixed order, and returns whether the
 * send succeeded. Where a method sends several frames, the results are ANDed together. A large set
 * of get-only transmission profiles is held on the instance for callers to use. Writing Flash A
 * memory needs calls with pointers 0, 1 and 2 before pointer 3, because the last frame's checksum
 * reads bytes that the earlier calls saved on the shared AIMMSCPSStatus object.
 */
using CommonServiceLocator;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.FTDI;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.IO;

namespace Fentenor.Plugin.Infrastructure.Services {
    public partial class CANMessageService :ICANMessageService {
        /// <summary>
        /// The event aggregator and FTDI functions come from the constructor, or later from the
        /// service locator in InitializeServices if the constructor received null.
        /// </summary>
        private IEventAggregator _eventAggregator;
        private IFTDIFunctions _ftdiFunctions;
        private ILoggingService _loggingService;
        /// <summary>
        /// Holds text only when the constructor fails; that text is written to the startup error
        /// file.
        /// </summary>
        private string _logMessage = string.Empty;
        /// <summary>
        /// Appears in every log line from this class so entries can be traced to it.
        /// </summary>
        private const string CODE_FILE = "CANMessageService.cs";

        /// <summary>
        /// Public flag that ends up equal to the argument of the last CAN_Enable call, whatever
        /// that call's send result was. CAN_Enable_GPSOnly leaves it true.
        /// </summary>
        public bool CAN_Enabled = true;

        private DateTime lastSmileUpdate = DateTime.UtcNow + CurrentStatus.UTCOffset;
        /// <summary>
        /// Each profile is a get-only auto-property built once per service instance, so every read
        /// returns the same object and any state it holds is kept between sends. Several profiles
        /// below are built from identical arguments.
        /// </summary>
        public CANTransmissionProfile LightbarADSBWarningsCANProfile { get; } = new CANTransmissionProfile(200, 1000, true);
        public CANTransmissionProfile LightbarSetMatrixTimeProfile { get; } = new CANTransmissionProfile(true, true);
        public CANTransmissionProfile MeterateCOMProfile { get; } = new CANTransmissionProfile(100, 5000, true);

        private int SentTrim = 0;
        private E_TLElectricGateOpMode LastOpMode = E_TLElectricGateOpMode.Off;
        private byte LastTargetGateLevel = 255;
        private int LastOverride = -1;
        private bool LastArm = false;
        private bool LastSecurity = false;
        private bool LastTrigger = false;
        private bool LastSoft = false;
        public CANTransmissionProfile TLEGSetOpModeProfile { get; } = new CANTransmissionProfile(10, 100, true);
        public CANTransmissionProfile TLEGSetSoftLatchedPositionsProfile { get; } = new CANTransmissionProfile(100, 10000, true);
        public CANTransmissionProfile GeneralSetPrimaryTargetApplicationRateProfile { get; } = new CANTransmissionProfile(1000, 30000, true);
        public CANTransmissionProfile LightbarSetDimmingProfile { get; } = new CANTransmissionProfile(100, 30001, false);
        public CANTransmissionProfile LightbarSetXTrackProfile { get; } = new CANTransmissionProfile(50, 10200, true);

        public CANTransmissionProfile LightbarSetAOIProfile { get; } = new CANTransmissionProfile(100, 10200, true);
        public CANTransmissionProfile LightbarSetTargetDryGateProfile { get; } = new CANTransmissionProfile(100, 30200, true);
        public CANTransmissionProfile LightbarSetDryGateLevelsProfile { get; } = new CANTransmissionProfile(100, 30300, true);
        public CANTransmissionProfile LightbarSetGeneralStatusProfile { get; } = new CANTransmissionProfile(0, 10200, true);
        public CANTransmissionProfile LightbarSetTotalAreaProfile { get; } = new CANTransmissionProfile(500, 30200, true);
        public CANTransmissionProfile LightbarSetDailyAreaProfile { get; } = new CANTransmissionProfile(500, 30200, true);
        public CANTransmissionProfile LightbarSetLoadAreaProfile { get; } = new CANTransmissionProfile(500, 30200, true);
        public CANTransmissionProfile LightbarSetPatternAreaProfile { get; } = new CANTransmissionProfile(500, 30200, true);
        public CANTransmissionProfile LightbarSetJobAreaProfile { get; } = new CANTransmissionProfile(500, 30200, true);
        public CANTransmissionProfile LightbarSetTotalTimeProfile { get; } = new CANTransmissionProfile(500, 30200, true);
        public CANTransmissionProfile LightbarSetDailyTimeProfile { get; } = new CANTransmissionProfile(500, 30200, true);
        public CANTransmissionProfile LightbarSetPatternTimeProfile { get; } = new CANTransmissionProfile(500, 30200, true);
        public CANTransmissionProfile LightbarSetJobTimeProfile { get; } = new CANTransmissionProfile(500, 30200, true);
        public CANTransmissionProfile LightbarSetGuidanceTimeProfile { get; } = new CANTransmissionProfile(250, 30250, true);
        public CANTransmissionProfile LightbarSetGuidanceDistanceProfile { get; } = new CANTransmissionProfile(250, 30250, true);
        public CANTransmissionProfile LightbarSetGuidanceBearingProfile { get; } = new CANTransmissionProfile(250, 30250, true);
        public CANTransmissionProfile LightbarSetDailyLoadsProfile { get; } = new CANTransmissionProfile(1000, 31200, true);
        public CANTransmissionProfile LightbarSetTotalLoadsProfile { get; } = new CANTransmissionProfile(1000, 31300, true);
        public CANTransmissionProfile LightbarSetGPSBearingProfile { get; } = new CANTransmissionProfile(500, 2300, true);
        public CANTransmissionProfile LightbarSetDryGateBaseSpeedProfile { get; } = new CANTransmissionProfile(500, 30260, true);
        public CANTransmissionProfile LightbarSetDryGateEverySpeedProfile { get; } = new CANTransmissionProfile(500, 30270, true);
        public CANTransmissionProfile LightbarSetDryMeteredTachRPMProfile { get; } = new CANTransmissionProfile(500, 10300, true);
        public CANTransmissionProfile LightbarSetDryMeteredRotorRPMProfile { get; } = new CANTransmissionProfile(500, 10400, true);
        public CANTransmissionProfile LightbarSetDryMeteredBaseSpeedProfile { get; } = new CANTransmissionProfile(500, 30500, true);
        public CANTransmissionProfile LightbarSetDryMeteredEverySpeedProfile { get; } = new CANTransmissionProfile(500, 30600, true);
        public CANTransmissionProfile LightbarSetDryMeteredMotorVoltageProfile { get; } = new CANTransmissionProfile(500, 10700, true);
        public CANTransmissionProfile LightbarSetDryMeteredActiveStateProfile { get; } = new CANTransmissionProfile(500, 10800, true);
        public CANTransmissionProfile LightbarSetSwathWidthProfile { get; } = new CANTransmissionProfile(500, 30280, true);
        public CANTransmissionProfile LightbarSetLiquidHopperRemainingProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile LightbarSetDryHopperRemainingProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile LightbarSetDailyVolumeLiquidProfile { get; } = new CANTransmissionProfile(500, 30400, true);
        public CANTransmissionProfile LightbarSetDailyWeightDryProfile { get; } = new CANTransmissionProfile(500, 30400, true);
        public CANTransmissionProfile LightbarSetSwathVolumeLiquidProfile { get; } = new CANTransmissionProfile(500, 30400, true);
        public CANTransmissionProfile LightbarSetSwathWeightDryProfile { get; } = new CANTransmissionProfile(500, 30400, true);
        public CANTransmissionProfile LightbarSetTotalVolumeLiquidProfile { get; } = new CANTransmissionProfile(500, 30400, true);
        public CANTransmissionProfile LightbarSetTotalWeightDryProfile { get; } = new CANTransmissionProfile(500, 30400, true);
        public CANTransmissionProfile LightbarSetPatternVolumeLiquidProfile { get; } = new CANTransmissionProfile(500, 30400, true);
        public CANTransmissionProfile LightbarSetPatternWeightDryProfile { get; } = new CANTransmissionProfile(500, 30400, true);
        public CANTransmissionProfile LightbarSetJobVolumeLiquidProfile { get; } = new CANTransmissionProfile(500, 30400, true);
        public CANTransmissionProfile LightbarSetJobWeightDryProfile { get; } = new CANTransmissionProfile(500, 30400, true);
        public CANTransmissionProfile LightbarSetSwathHeadingProfile { get; } = new CANTransmissionProfile(500, 30500, true);
        public CANTransmissionProfile LightbarSetCurrentSwathNumberAbsoluteProfile { get; } = new CANTransmissionProfile(100, 30300, true);
        public CANTransmissionProfile LightbarSetCurrentSwathNumberRelativeProfile { get; } = new CANTransmissionProfile(100, 30300, true);
        public CANTransmissionProfile DisplayBrightnessProfile { get; } = new CANTransmissionProfile(100, 60000, true);
        public CANTransmissionProfile GPSSpeedProfile { get; } = new CANTransmissionProfile(200, 250, true);
        public CANTransmissionProfile ARGateDataProfile { get; } = new CANTransmissionProfile(50, 180, false);
        public CANTransmissionProfile FlowControlSetDryGateContingencyTimeoutsProfile { get; } = new CANTransmissionProfile(100, 30012, true);
        public CANTransmissionProfile FlowControlSetDryGatOpenTimeDurationForBackupsProfile { get; } = new CANTransmissionProfile(100, 30013, true);
        public CANTransmissionProfile FlowControlSetDryGateSoftPositionAndEncoderProfile { get; } = new CANTransmissionProfile(100, 30015, true);
        public CANTransmissionProfile FlowControlSetDryGateReverseEncoderProfile { get; } = new CANTransmissionProfile(100, 30016, true);
        public CANTransmissionProfile FlowControlSetDryGateDryCalStateProfile { get; } = new CANTransmissionProfile(100, 30017, true);
        public CANTransmissionProfile FlowControlSetLevel0EncoderProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile FlowControlSetLevel2EncoderProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile FlowControlSetLevel4EncoderProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile FlowControlSetLevel6EncoderProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile FlowControlSetLevel8EncoderProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile FlowControlSetLevel10EncoderProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile FlowControlSetLevel12EncoderProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile FlowControlSetLevel14EncoderProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile FlowControlSetLevel16EncoderProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile FlowControlSetLevel18EncoderProfile { get; } = new CANTransmissionProfile(500, 30300, true);
        public CANTransmissionProfile FlowControlSetDryCalOpenCoilProfile { get; } = new CANTransmissionProfile(500, 30350, true);

        public CANTransmissionProfile FalconuPSetADSBLEDProfile { get; } = new CANTransmissionProfile(500, 3050, true);
        public CANTransmissionProfile FalconuPSetGPSLEDProfile { get; } = new CANTransmissionProfile(500, 3051, true);
        public CANTransmissionProfile FalconuPSetCPULEDProfile { get; } = new CANTransmissionProfile(500, 3052, true);
        public CANTransmissionProfile FalconuPSetCloudLEDProfile { get; } = new CANTransmissionProfile(500, 3053, true);
        public CANTransmissionProfile FalconuPSetCommLEDProfile { get; } = new CANTransmissionProfile(500, 3054, true);
        public CANTransmissionProfile FalconuPSetSoftwareLEDProfile { get; } = new CANTransmissionProfile(500, 3055, true);
        public CANTransmissionProfile FalconuPSetPowerLEDProfile { get; } = new CANTransmissionProfile(500, 3056, true);
        public CANTransmissionProfile FalconuPSetRelayOutputProfile { get; } = new CANTransmissionProfile(0, 3056, true);
        
        public CANTransmissionProfile GeneralSetDryTargetGateLevelProfile { get; } = new CANTransmissionProfile(100, 1000, true);
        public CANTransmissionProfile LightbarSetDryFlowRateProfile { get; } = new CANTransmissionProfile(500, 30000, true);

        /// <summary>
        /// These profiles also carry the global action and target module, so a
        /// request-with-acknowledge exchange can be matched to its reply.
        /// </summary>
        public CANTransmissionWithAckProfile FlowControlRequestHardwareProfile { get; } = new CANTransmissionWithAckProfile(E_IF3GlobalDoAction.RequestHardwareData, E_CANModuleID.FlowControl, 8, 50, 5, false);
        public CANTransmissionWithAckProfile FlowControlRequestGateCalibrationHealthProfile { get; } = new CANTransmissionWithAckProfile(E_IF3GlobalDoAction.RequestGateCalHealthData, E_CANModuleID.FlowControl, 4, 50, 5, false);
        public CANTransmissionWithAckProfile FlowControlRequestGateCalibrationInfoProfile { get; } = new CANTransmissionWithAckProfile(E_IF3GlobalDoAction.RequestGateCalInfo, E_CANModuleID.FlowControl, 38, 50, 5, false);
        public CANTransmissionWithAckProfile FlowControlRequestGateSettingsProfile { get; } = new CANTransmissionWithAckProfile(E_IF3GlobalDoAction.RequestGateSettings, E_CANModuleID.FlowControl, 4, 50, 5, false);
        public CANTransmissionWithAckProfile FlowControlRequestPrimaryLiquidSettingsProfile { get; } = new CANTransmissionWithAckProfile(E_IF3GlobalDoAction.RequestPrimarySettings, E_CANModuleID.FlowControl, 5, 50, 5, false);
        /// <summary>
        /// Update profiles are built from the same three arguments as one another, except
        /// FlowControlSetOpModeProfile, whose first argument is 55 instead of 50.
        /// </summary>
        public CANUpdateWithAckProfile FlowUpdateCalibrationEncoderProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);
        public CANUpdateWithAckProfile FlowUpdateCalCoefficientsProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);
        public CANUpdateWithAckProfile FlowControlSetOpModeProfile { get; } = new CANUpdateWithAckProfile(55, 5, true);

        public CANUpdateWithAckProfile GeneralSetTrimPercentPrimaryProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);
        public CANUpdateWithAckProfile FlowControlSetSwathWidthProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);
        public CANUpdateWithAckProfile FlowControlSetPrimaryDirectLiquidCommandsProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);
        public CANUpdateWithAckProfile FlowControlSetDryGPSSpeedsMaxGateLevelsProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);
        public CANUpdateWithAckProfile FlowControlSetDryGateTrimProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);
        public CANUpdateWithAckProfile FlowControlSetDryGateOperationalAndTaskModesProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);

        public CANUpdateWithAckProfile FlowUpdatePrimarySettingProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);
        public CANUpdateWithAckProfile FlowUpdateGateSettingProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);
        public CANUpdateWithAckProfile FlowUpdateGateSettingsMaxPhysicalProfile { get; } = new CANUpdateWithAckProfile(50, 5, true);
          

        /// <summary>
        /// Only stores the three dependencies; no frames are sent here. The null check in
        /// InitializeServices lets the event aggregator and FTDI functions be resolved later.
        /// </summary>
        public CANMessageService(ILoggingService loggingService, IEventAggregator eventAggregator, IFTDIFunctions ftdiFunctions) {
            try {

                this._loggingService = loggingService;
                this._eventAggregator = eventAggregator;
                this._ftdiFunctions = ftdiFunctions;
                // The timestamp is UTC shifted by CurrentStatus.UTCOffset, the same adjusted time
                // used elsewhere in this class.
                this._loggingService.SaveLogFile(String.Format("{0} : Success  : Initialize CANMessageService [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE), String.Empty);

            } catch (Exception ex) {
                this._logMessage = string.Format("{0} : Failed  : Initialize Services [{1}].\n Exception {2}", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE, ex.ToString());
                // Logs through the file system rather than _loggingService, because the logging
                // service may be the dependency that failed. File.WriteAllText replaces any
                // earlier content of this file. If this write also throws, the exception leaves
                // the constructor.
                File.WriteAllText(Path.Combine("C:\\Logs\\Falcon\\", "FalconStartupError.txt"), _logMessage);
            }
        }


        /// <summary>
        /// Resolves the two dependencies from the service locator only when _eventAggregator is
        /// null. _loggingService is never resolved here, so it must still come from the
        /// constructor.
        /// </summary>
        public void InitializeServices() {
            if (_eventAggregator == null) {
                this._eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
                this._ftdiFunctions = ServiceLocator.Current.GetInstance<IFTDIFunctions>();
            }
        }
         

        /// <summary>
        /// Sends an 8 x 8 byte table as eight frames. decoder must be at least 8 x 8 and decode8
        /// must have at least 8 entries, or indexing throws partway through the loop. decode8 is
        /// copied into the decode array and haveDecode is set before anything is sent.
        /// </summary>
        public bool SendDecode(byte[,] decoder, byte[] decode8) {
            haveDecode = true;
            bool ret = true;
            for (int i = 0; i < 8; i++) {
                decode[i] = decode8[i];
                // Frame i uses subtype SetDecodeLine1 + i, so the eight rows go out on eight
                // consecutive subtypes; the receiver tells the rows apart by subtype, not by
                // order.
                CANDataPacket pkt = new CANDataPacket(E_CANModuleID.RemoteEchoTx, (ushort)((int)E_RemoteEchoTx_Subtypes.SetDecodeLine1 + i), 8);  //there are 8 decode frames with different IDs. 8 bytes in each. 8x8=64 total bytes.
                for (int j = 0; j < 8; j++) {
                    pkt.SetPayloadByte(decoder[i, j], j);
                }
                // The send happens before the AND, so a failed frame does not stop the later ones;
                // the method returns false if any of the eight failed.
                ret &= SendCANMessage(pkt);
            }
            return ret;
        }
        
        /// <summary>
        /// Single-byte frame carrying the session ID. It is the only send in this class that passes
        /// false and true as the extra arguments.
        /// </summary>
        public bool Heartbeat(byte SessionID) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.RemoteEchoTx, (ushort)E_RemoteEchoTx_Subtypes.Heartbeat, 1);
            pkt.SetPayloadByte(SessionID, 0);  //Session
            return SendCANMessage(pkt, false, true);
        }
        

        /// <summary>
        /// An 8-byte power frame aimed at the data logger's power subtype. Bytes 2 to 7 hold a
        /// fixed byte sequence in place of the subsystem and action pair that
        /// SendSubSystemPowerCommand puts there.
        /// </summary>
        public bool SendShutdown() {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.RemoteEchoTx, (ushort)E_RemoteEchoTx_Subtypes.SubmodulePower, 8);
            pkt.SetSubTypes((byte)E_CANModuleID.uP_DataLogger, (byte)E_DataLog_Subtypes.Power);
            pkt.SetPayloadByte(0xfd, 2);
            pkt.SetPayloadByte(0xee, 3);
            pkt.SetPayloadByte(0xea, 4);
            pkt.SetPayloadByte(0x1d, 5);
            pkt.SetPayloadByte(0xda, 6);
            pkt.SetPayloadByte(0xaf, 7);

            return SendCANMessage(pkt);
        }

        /// <summary>
        /// Same routing as SendShutdown, but only 4 bytes long: the subsystem goes in byte 2 and
        /// the action in byte 3, after the two subtype bytes.
        /// </summary>
        public bool SendSubSystemPowerCommand(e_uPPowerSubSystem Subsystem, e_uPPowerSubSystemAction Action) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.RemoteEchoTx, (ushort)E_RemoteEchoTx_Subtypes.SubmodulePower, 4);
            
            pkt.SetSubTypes((byte)E_CANModuleID.uP_DataLogger, (byte)E_DataLog_Subtypes.Power);
            pkt.SetPayloadByte((byte)Subsystem, 2);
            pkt.SetPayloadByte((byte)Action, 3);

            return SendCANMessage(pkt);
        }

        /// <summary>
        /// Five-byte frame: byte 0 holds the data type and bytes 1 to 4 are left for the value that
        /// SetFloatInPayload writes from index 1.
        /// </summary>
        public bool SendData(E_DataFromFalcon type, double value) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.FalconSoftware, 0x04, 5);
            pkt.SetSubType((byte)type);
            this.SetFloatInPayload(pkt.PayloadBytes, 1, value);
            return SendCANMessage(pkt, true);
        }

        /// <summary>
        /// Sends two frames: one directly to the vehicle-speed module, then one through the remote
        /// echo link aimed at the same module's CAN_Configure subtype. The second frame is sent
        /// even if the first fails; the return value is true only if both succeed.
        /// </summary>
        public bool CAN_Enable(bool enabled) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.VehicleSpeeds, (ushort)E_VehicleSpeeds_Subtypes.CAN_Configure, 2);
            pkt.SetSubType((byte)E_VehSpeeds_Cfg_Subtypes.CAN_enable);
            // CAN_Enabled is held true while the frames are built, and is set to the requested
            // value only after both sends.
            CAN_Enabled = true;

            if (enabled) {
                pkt.PayloadBytes[1] = 1;
            } else {
                pkt.PayloadBytes[1] = 0;
            }

            bool ret = SendCANMessage(pkt);

            // In this frame the two subtype bytes take positions 0 and 1, so the enable flag moves
            // to byte 2, while in the first frame it sits at byte 1.
            pkt = new CANDataPacket(E_CANModuleID.RemoteEchoTx, (ushort)E_RemoteEchoTx_Subtypes.SubmodulePower, 3);
            pkt.SetSubTypes((byte)E_CANModuleID.VehicleSpeeds, (byte)E_VehicleSpeeds_Subtypes.CAN_Configure);

            if (enabled) {
                pkt.PayloadBytes[2] = 1;
            } else {
                pkt.PayloadBytes[2] = 0;
            }

            ret &= SendCANMessage(pkt);

            CAN_Enabled = enabled;
            return ret;
        }

        /// <summary>
        /// Sends only the first frame of CAN_Enable, direct to the vehicle-speed module.
        /// CAN_Enabled is left true whatever the argument is.
        /// </summary>
        public bool CAN_Enable_GPSOnly(bool enabled) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.VehicleSpeeds, (ushort)E_VehicleSpeeds_Subtypes.CAN_Configure, 2);
            pkt.SetSubType((byte)E_VehSpeeds_Cfg_Subtypes.CAN_enable);
            CAN_Enabled = true;

            if (enabled) {
                pkt.PayloadBytes[1] = 1;
            } else {
                pkt.PayloadBytes[1] = 0;
            }

            return SendCANMessage(pkt);
        }

        /// <summary>
        /// Uses the IMU_Request configure subtype. Byte 1 is set to 1 only when enabled is false;
        /// otherwise it keeps whatever value the new packet started with.
        /// </summary>
        public bool IMU_CAN_Enable(bool enabled) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.VehicleSpeeds, (ushort)E_VehicleSpeeds_Subtypes.CAN_Configure, 2);
            pkt.SetSubType((byte)E_VehSpeeds_Cfg_Subtypes.IMU_Request);

            if (!enabled) {
                pkt.PayloadBytes[1] = 1;
            }

            return SendCANMessage(pkt);
        }

        /// <summary>
        /// Reset frame to the GPS module with subtype byte 255 and a zero in byte 1.
        /// </summary>
        public bool GIU_Reset() {

            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.GPS, (ushort)E_GPS_Subtypes.Reset, 2);
            pkt.SetSubType(255);
            pkt.PayloadBytes[1] = 0;
            return SendCANMessage(pkt, true);
        }

        /// <summary>
        /// Passes straight through to the FTDI layer; no CAN frame is sent.
        /// </summary>
        public void FTDI_Status_Reset() {
            _ftdiFunctions.ResetFTStatus();
        }
        /// <summary>
        /// Sends the standard ADSB circle settings as two frames with the same header; byte 4 (0 or
        /// 1) tells the receiver which half it holds. Every int argument is cast to a byte, so
        /// values above 255 keep only their low 8 bits, e.g. a ZoopWidth of 300 is sent as 44.
        /// </summary>
        public bool LightbarSetStandardCircle(E_LightbarL8RGBColor WarningColor, int ZoopWidth, E_LightbarADSBZoopPattern ZoopPattern,
                                              int SmileHoldTime, int ZoopTime, int BlinkTicks,
                                              E_LightbarColorScheme ColorScheme, bool NightModeCapable) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.RemoteEchoTx, (ushort)E_RemoteEchoTx_Subtypes.LightbarStandardMessage, 8);    //Send1
            pkt.SetSubTypes((byte)E_CANModuleID.uP_LightbarDisplays, (byte)E_Lightbar_Subtypes.StandardADSBCircle);
            pkt.SetPayloadByte(0x04, 2);    //Update_Required
            pkt.SetPayloadByte(0x05, 3);    //Affected Fields
            pkt.SetPayloadByte(0x00, 4);    //Smile Color

            pkt.SetPayloadByte((byte)WarningColor, 5);
            pkt.SetPayloadByte((byte)ZoopWidth, 6);

            // On night-mode capable units the color scheme goes in the high nibble and the zoop
            // pattern in the low nibble: pattern 3 with scheme 2 gives 3 + (2 << 4) = 35 (0x23).
            // This only holds while the pattern value fits in 4 bits.
            if (NightModeCapable) {
                pkt.SetPayloadByte((byte)((int)ZoopPattern + ((int)ColorScheme << 4)), 7);
            } else {
                pkt.SetPayloadByte((byte)ZoopPattern, 7);
            }

            bool ret = SendCANMessage(pkt);

            // The second frame is sent only if the first one succeeded, so the receiver never gets
            // the timing half without the color half from the same call.
            if (ret) {

                pkt = new CANDataPacket(E_CANModuleID.RemoteEchoTx, (ushort)E_RemoteEchoTx_Subtypes.LightbarStandardMessage, 8);    //Send2
                pkt.SetSubTypes((byte)E_CANModuleID.uP_LightbarDisplays, (byte)E_Lightbar_Subtypes.StandardADSBCircle);
                pkt.SetPayloadByte(0x04, 2);    //Update_Required
                pkt.SetPayloadByte(0x05, 3);    //Affected Fields
                pkt.SetPayloadByte(0x01, 4);    //Smile Color

                pkt.SetPayloadByte((byte)SmileHoldTime, 5);
                pkt.SetPayloadByte((byte)ZoopTime, 6);
                pkt.SetPayloadByte((byte)BlinkTicks, 7);

                ret = SendCANMessage(pkt);
            }
            return ret;
        }


        /// <summary>
        /// Sent with the special-text message type but the StandardADSBCircle lightbar subtype.
        /// Byte 2 selects the section and byte 3 what it displays.
        /// </summary>
        public bool LightbarSetSimpleField(byte section, E_LightbarTextDisplay DisplayType) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.RemoteEchoTx, (ushort)E_RemoteEchoTx_Subtypes.LightbarSpecialText, 4);
            pkt.SetSubTypes((byte)E_CANModuleID.uP_LightbarDisplays, (byte)E_Lightbar_Subtypes.StandardADSBCircle);
            pkt.SetPayloadByte(section, 2);
            pkt.SetPayloadByte((byte)DisplayType, 3);

            return SendCANMessage(pkt);
        }


        /// <summary>
        /// One-byte frame with value 0x01 on the RelayComport subtype, sent with the same extra
        /// flag as the other GPS relay calls.
        /// </summary>
        public bool GPSInitialSetupCommand() {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.GPS, (ushort)E_GPS_Subtypes.RelayComport, 1);
            pkt.SetPayloadByte(0x01, 0);
            return SendCANMessage(pkt, true);
        }

        /// <summary>
        /// Carries exactly one character per frame, so relaying a command string needs one call per
        /// byte, in order.
        /// </summary>
        public bool GPSSendCommand(byte AsciiChar) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.GPS, (ushort)E_GPS_Subtypes.RelayLine, 1);
            pkt.SetPayloadByte(AsciiChar, 0);
            return SendCANMessage(pkt, true);
        }

        /// <summary>
        /// The announced size goes in byte 2. Bytes 0 and 1 mark this as the init step of the
        /// relay-command sequence that GIUNovatelStringTransfer and GIUNovatelExecuteCommand
        /// continue.
        /// </summary>
        public bool GIUNovatelInitTransfer(byte size) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.GPS, (ushort)E_GPS_Subtypes.RelayCommand, 3);
            pkt.SetPayloadByte(0x03, 0);           //novatel manual string For INIT
            pkt.SetPayloadByte(0x01, 1);           //data size
            pkt.SetPayloadByte(size, 2);           //string
            return SendCANMessage(pkt, true);
        }

        /// <summary>
        /// Byte 1 value 0x03 marks the execute step; byte 2 is 1 for a write and 0 otherwise.
        /// </summary>
        public bool GIUNovatelExecuteCommand(bool Write) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.GPS, (ushort)E_GPS_Subtypes.RelayCommand, 3);
            pkt.SetPayloadByte(0x03, 0);           //novatel manual string For INIT
            pkt.SetPayloadByte(0x03, 1);           //data size
            pkt.SetPayloadByte(Write ? (byte)0x01 : (byte)0x00, 2);
            return SendCANMessage(pkt, true);
        }

        /// <summary>
        /// Carries 1 to 6 string bytes; 0 or more than 6 returns false before anything is built.
        /// The frame length is payloadbytes + 2, so for payloadbytes = 3 a 5-byte frame is sent
        /// holding the header, d0, d1 and d2. Extra arguments beyond the count are ignored.
        /// </summary>
        public bool GIUNovatelStringTransfer(byte payloadbytes, byte d0, byte d1 = 0x00, byte d2 = 0x00, byte d3 = 0x00, byte d4 = 0x00, byte d5 = 0x00) {
            if (payloadbytes == 0 || payloadbytes > 6) return false;

            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.GPS, (ushort)E_GPS_Subtypes.RelayCommand, (ushort)(payloadbytes + 2));
            pkt.SetPayloadByte(0x03, 0);           //novatel manual string For SET
            pkt.SetPayloadByte(0x02, 1);           //data size
            pkt.SetPayloadByte(d0, 2);           //string
            if (payloadbytes >= 2) pkt.SetPayloadByte(d1, 3);           //string
            if (payloadbytes >= 3) pkt.SetPayloadByte(d2, 4);           //string
            if (payloadbytes >= 4) pkt.SetPayloadByte(d3, 5);           //string
            if (payloadbytes >= 5) pkt.SetPayloadByte(d4, 6);           //string
            if (payloadbytes == 6) pkt.SetPayloadByte(d5, 7);           //string
            return SendCANMessage(pkt, true);


        }


        /// <summary>
        /// One-byte configure frame asking the vehicle-speed module for its firmware; the answer is
        /// not handled here.
        /// </summary>
        public bool ElvonorRequestFirmware() {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.VehicleSpeeds, (ushort)E_VehicleSpeeds_Subtypes.CAN_Configure, 1);
            pkt.SetSubType((byte)E_VehSpeeds_Cfg_Subtypes.FirmwareRequest);

            return SendCANMessage(pkt);
        }



        /// <summary>
        /// The Flash A pointer byte goes right after the request subtype, in byte 1.
        /// </summary>
        public bool ElvonorRequestCPSFlashAMemory(byte pointer) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.GPS_LBand, (ushort)E_GPS_Subtypes.RequestUserSettings, 2);
            pkt.SetSubType((byte)E_Gps_LBand_UserSettingsSubtypes.F2970RequestFlashAMemory);
            pkt.SetPayloadByte(pointer, 1);

            return SendCANMessage(pkt);
        }

        /// <summary>
        /// Writes one section of Flash A, chosen by pointer. Each case builds its own packet and
        /// also copies the data bytes it sent into UpdatingData.MemorySectionAWriteBytes, slots 0
        /// to 14 in all. For any pointer other than 0 to 3, the 8-byte packet built first is sent
        /// as it stands, with no subtype or payload set here.
        /// </summary>
        public bool ElvonorWriteCPSFlashAMemory(byte pointer, AIMMSCPSStatus UpdatingData) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.GPS_LBand, (ushort)E_GPS_Subtypes.RequestUserSettings, 8);

            switch (pointer) {
                case 0x00:
                    pkt = new CANDataPacket(E_CANModuleID.GPS_LBand, (ushort)E_GPS_Subtypes.RequestUserSettings, 8);
                    pkt.SetSubType((byte)E_Gps_LBand_UserSettingsSubtypes.F2970RespondFlashAMemory);
                    pkt.SetPayloadByte(0x00, 1);
                    // SN is split low byte first: SN 0x1234 gives 0x34 in byte 2 and 0x12 in byte
                    // 3. Bits above 16 are dropped.
                    pkt.SetPayloadByte((byte)(UpdatingData.SN & 0xff), 2);
                    pkt.SetPayloadByte((byte)((UpdatingData.SN >> 8) & 0xff), 3);
                    pkt.SetPayloadByte((byte)(UpdatingData.Mfg_Date_Month), 4);
                    pkt.SetPayloadByte((byte)(UpdatingData.Mfg_Date_Day), 5);
                    pkt.SetPayloadByte((byte)(UpdatingData.Mfg_Date_Year & 0xff), 6);
                    pkt.SetPayloadByte((byte)((UpdatingData.Mfg_Date_Year >> 8) & 0xff), 7);
                    // These copies fill slots 0 to 5; the checksum in case 3 reads them back, so
                    // section 0 must be written first.
                    UpdatingData.MemorySectionAWriteBytes[0] = pkt.PayloadBytes[2];
                    UpdatingData.MemorySectionAWriteBytes[1] = pkt.PayloadBytes[3];
                    UpdatingData.MemorySectionAWriteBytes[2] = pkt.PayloadBytes[4];
                    UpdatingData.MemorySectionAWriteBytes[3] = pkt.PayloadBytes[5];
                    UpdatingData.MemorySectionAWriteBytes[4] = pkt.PayloadBytes[6];
                    UpdatingData.MemorySectionAWriteBytes[5] = pkt.PayloadBytes[7];
                    break;

                case 0x01:
                    pkt = new CANDataPacket(E_CANModuleID.GPS_LBand, (ushort)E_GPS_Subtypes.RequestUserSettings, 5);
                    pkt.SetSubType((byte)E_Gps_LBand_UserSettingsSubtypes.F2970RespondFlashAMemory);
                    pkt.SetPayloadByte(0x01, 1);
                    // Bytes 2 and 3 are fixed ASCII characters; only byte 4 comes from
                    // UpdatingData.
                    pkt.SetPayloadByte((byte)'C', 2);
                    pkt.SetPayloadByte((byte)'P', 3);
                    pkt.SetPayloadByte((byte)(UpdatingData.Serial_2), 4);
                    UpdatingData.MemorySectionAWriteBytes[6] = pkt.PayloadBytes[2];
                    UpdatingData.MemorySectionAWriteBytes[7] = pkt.PayloadBytes[3];
                    UpdatingData.MemorySectionAWriteBytes[8] = pkt.PayloadBytes[4];
                    break;

                case 0x02:
                    pkt = new CANDataPacket(E_CANModuleID.GPS_LBand, (ushort)E_GPS_Subtypes.RequestUserSettings, 8);
                    pkt.SetSubType((byte)E_Gps_LBand_UserSettingsSubtypes.F2970RespondFlashAMemory);
                    pkt.SetPayloadByte(0x02, 1);
                    pkt.SetPayloadByte((byte)(UpdatingData.Cal_Date_Month), 2);
                    pkt.SetPayloadByte((byte)(UpdatingData.Cal_Date_Day), 3);
                    pkt.SetPayloadByte((byte)(UpdatingData.Cal_Date_Year & 0xff), 4);
                    pkt.SetPayloadByte((byte)((UpdatingData.Cal_Date_Year >> 8) & 0xff), 5);
                    // HW_Version is rebuilt from its two parts before it is packed, so a
                    // HW_Version set directly on UpdatingData is overwritten. For HW_Ver1 = 2 and
                    // HW_Ver2 = 15 this gives 2.15, then 215 on the wire. The product is rounded
                    // to the nearest whole number.
                    UpdatingData.HW_Version = UpdatingData.HW_Ver1 + UpdatingData.HW_Ver2 / 100.0;
                    int tmpWrite = (int)Math.Round(UpdatingData.HW_Version * 100.0);
                    // Sent low byte first, like the year values; 215 fits in byte 6 and leaves
                    // byte 7 at 0.
                    pkt.SetPayloadByte((byte)(tmpWrite & 0xff), 6);
                    pkt.SetPayloadByte((byte)((tmpWrite >> 8) & 0xff), 7);
                    UpdatingData.MemorySectionAWriteBytes[9] = pkt.PayloadBytes[2];
                    UpdatingData.MemorySectionAWriteBytes[10] = pkt.PayloadBytes[3];
                    UpdatingData.MemorySectionAWriteBytes[11] = pkt.PayloadBytes[4];
                    UpdatingData.MemorySectionAWriteBytes[12] = pkt.PayloadBytes[5];
                    UpdatingData.MemorySectionAWriteBytes[13] = pkt.PayloadBytes[6];
                    UpdatingData.MemorySectionAWriteBytes[14] = pkt.PayloadBytes[7];
                    break;

                // Case 3 sends a 4-byte checksum over slots 0 to 14, so it is only meaningful
                // after sections 0, 1 and 2 were written through this same UpdatingData object.
                case 0x03:
                    pkt = new CANDataPacket(E_CANModuleID.GPS_LBand, (ushort)E_GPS_Subtypes.RequestUserSettings, 6);
                    pkt.SetSubType((byte)E_Gps_LBand_UserSettingsSubtypes.F2970RespondFlashAMemory);
                    pkt.SetPayloadByte(0x03, 1);
                    // The sum starts from 0xa5a5 * 8 = 339240. Slots 1, 5, 12 and 14, the high
                    // bytes of SN, Mfg year, Cal year and hardware version, are weighted by 256;
                    // every other slot is added as is. The sum stays far below 32 bits, so it
                    // always fits in the four bytes sent.
                    long lTest = 0x0a5a5;
                    lTest = lTest * 8;
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[0];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[1] * 256;
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[2];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[3];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[4];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[5] * 256;
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[6];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[7];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[8];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[9];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[10];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[11];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[12] * 256;
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[13];
                    lTest = lTest + UpdatingData.MemorySectionAWriteBytes[14] * 256;

                    // The checksum is written low byte first into bytes 2 to 5, shifting right by
                    // 8 between bytes.
                    pkt.SetPayloadByte((byte)(lTest & 0xff), 2);
                    lTest = lTest >> 8;
                    pkt.SetPayloadByte((byte)(lTest & 0xff), 3);
                    lTest = lTest >> 8;
                    pkt.SetPayloadByte((byte)(lTest & 0xff), 4);
                    lTest = lTest >> 8;
                    pkt.SetPayloadByte((byte)(lTest & 0xff), 5);
                    break;
            }

            return SendCANMessage(pkt);
        }

        /// <summary>
        /// Unlike Flash A, the Flash B pointer is 16 bits, sent low byte first: 0x0123 goes out as
        /// 0x23 then 0x01. Bits above 16 are dropped.
        /// </summary>
        public bool ElvonorRequestCPSFlashBMemory(int pointer) {
            CANDataPacket pkt = new CANDataPacket(E_CANModuleID.GPS_LBand, (ushort)E_GPS_Subtypes.RequestUserSettings, 3);
            pkt.SetSubType((byte)E_Gps_LBand_UserSettingsSubtypes.F2970RequestFlashBMemory);


            pkt.SetPayloadByte((byte)(pointer & 0xff), 1);
            pkt.SetPayloadByte((byte)((pointer >> 8) & 0xff), 2);

            return SendCANMessage(pkt);
        }


    }
}
