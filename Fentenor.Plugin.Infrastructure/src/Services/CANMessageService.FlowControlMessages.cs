/*
 * Builds outgoing CAN packets for the flow controller and hands each one to its own profile
 * object, which does the actual sending. Each setter creates a CANDataPacket addressed to
 * FalconControlToFlowController with a fixed message type and payload length. It writes sub-type
 * bytes at payload indexes 0 and 1 (one method writes only index 0) and then packs its arguments
 * big-endian into the following bytes. The five request methods build no packet and only call
 * Start() on their profile. The relay and dry-rate methods pass a ForceSendNow flag through
 * SetNewData, while the rest call Start with the finished packet; masking means a wider argument
 * keeps only the low bits that fit its field.
 */
using System;
using System.Linq;
using System.Windows;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Windows.Threading;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Collections.Concurrent;
using Fentenor.Plugin.Infrastructure.FTDI;
using Fentenor.Languages;
using System.Xml.Serialization;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class CANMessageService : ICANMessageService
    {
        /// <summary>
        /// Static, so this one 8-byte buffer is shared by every CANMessageService instance rather
        /// than owned by each object.
        /// </summary>
        private static byte[] decode = new byte[8]; //temp variable for decoding datapacket payload
        private static bool haveDecode = false;
        private static bool inCAN = false;

        #region Falcon CAN TX functions

        /// <summary>
        /// Packs eight relay and output states into one bitmask byte at payload index 2, from bit 0
        /// for stateAutoDisp to bit 7 for BoomValve4State, and puts COMIO1OutState into bit 0 of
        /// index 3. A relay sets its bit only when it is ActuatorForward and a simple output only
        /// when it is ActuatorOnOrOpen; any other state leaves the bit 0. Example: stateAutoDisp
        /// and BoomValve3State forward with everything else off gives 0x01 | 0x40 = 0x41 at index 2
        /// and 0x00 at index 3.
        /// </summary>
        public void FalconuPSetRelayOutput(E_RelayOutputCircuitState stateAutoDisp, E_RelayOutputCircuitState stateSmallRelay,
            E_SimpleOutputCircuitState IOOutput1State, E_SimpleOutputCircuitState COMOutput1State, E_RelayOutputCircuitState BoomValve1State, 
            E_RelayOutputCircuitState BoomValve2State, E_RelayOutputCircuitState BoomValve3State, E_RelayOutputCircuitState BoomValve4State,
            E_SimpleOutputCircuitState COMIO1OutState, bool ForceSendNow)
        {

            // Message type 3 with a 4-byte payload: indexes 0–1 hold the sub-types and indexes 2–3
            // hold the two state bytes built below.
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 3, 4);
            datap.SetSubTypes((byte)E_CANDataSubType.MessageTypeRelayControl,
                (byte)E_CANRelayCommunication.Falcon_RelayCommunication_ControlRequest);
            byte data = 0;
            if (stateAutoDisp == E_RelayOutputCircuitState.ActuatorForward)
                data = (byte)(data | 0x01);
            if (stateSmallRelay == E_RelayOutputCircuitState.ActuatorForward)
                data = (byte)(data | 0x02);
            if (IOOutput1State == E_SimpleOutputCircuitState.ActuatorOnOrOpen)
                data = (byte)(data | 0x04);
            if (COMOutput1State == E_SimpleOutputCircuitState.ActuatorOnOrOpen)
                data = (byte)(data | 0x08);
            if (BoomValve1State == E_RelayOutputCircuitState.ActuatorForward)
                data = (byte)(data | 0x10);
            if (BoomValve2State == E_RelayOutputCircuitState.ActuatorForward)
                data = (byte)(data | 0x20);
            if (BoomValve3State == E_RelayOutputCircuitState.ActuatorForward)
                data = (byte)(data | 0x40);
            if (BoomValve4State == E_RelayOutputCircuitState.ActuatorForward)
                data = (byte)(data | 0x80);

            datap.SetPayloadByte(data, 2);

            byte data1 = 0;
            if (COMIO1OutState == E_SimpleOutputCircuitState.ActuatorOnOrOpen)
                data1 = (byte)(data1 | 0x01);
            datap.SetPayloadByte(data1, 3);

            // ForceSendNow goes to the profile together with the packet; this method does no
            // sending of its own.
            FalconuPSetRelayOutputProfile.SetNewData(datap, ForceSendNow);
        }

        /// <summary>
        /// Sends the gate level as a 16-bit big-endian value in payload indexes 1–2, and the cast
        /// to ushort keeps only the low 16 bits. Example: 1000 (0x03E8) gives 0x03 then 0xE8, while
        /// 70000 wraps to 4464 (0x1170).
        /// </summary>
        public void GeneralSetDryTargetGateLevel(uint rate, bool ForceSendNow)
        {
            //message from CAN Doc 11/12/2019   ManualWorksheet.csv    
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 3);
            // Only one sub-type byte is written here (index 0), which is why the value starts at
            // index 1 and the payload is 3 bytes instead of 4.
            datap.SetSubType((byte)E_CANDataSubType.Configuration_Set);
            datap.SetPayloadByte((byte)(((ushort)rate & 0xFF00) >> 8), 1);
            datap.SetPayloadByte((byte)((ushort)rate & 0x00FF), 2);

            GeneralSetDryTargetGateLevelProfile.SetNewData(datap, ForceSendNow);
        }
        #endregion

        public void LightbarSetDryFlowRate(double DryRate, bool ForceSendNow)
        {
            // Message type 4 with a 6-byte payload, so indexes 2–5 are left for the rate after the
            // two sub-type bytes.
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 6);
            datap.SetSubTypes((byte)E_CANDataSubType.GeneralInterface_Rates, (byte)E_CANRatesCommunication.Falcon_RatesCommunication_SetDryRate);
            // DryRate is written through SetFloatInPayload, starting at index 2 directly after the
            // sub-types.
            SetFloatInPayload(datap.PayloadBytes, 2, DryRate);
            LightbarSetDryFlowRateProfile.SetNewData(datap, ForceSendNow);
        }

        /// <summary>
        /// Each of these request methods builds no packet; calling Start on its profile is all they
        /// do, so whatever is sent is decided by the profile.
        /// </summary>
        public void FlowControlRequestHardware()
        {
            FlowControlRequestHardwareProfile.Start();
        }
        public void FlowControlRequestGateCalibrationHealth()
        {
            FlowControlRequestGateCalibrationHealthProfile.Start();
        }
        public void FlowControlRequestGateCalibrationInfo()
        {
            FlowControlRequestGateCalibrationInfoProfile.Start();
        }
        public void FlowControlRequestGateSettings()
        {
            FlowControlRequestGateSettingsProfile.Start();
        }
        public void FlowControlRequestPrimaryLiquidSettings()
        {
            //from CANdoc message  9/9/2021 1:44:15 PM
            FlowControlRequestPrimaryLiquidSettingsProfile.Start();
        }
        /// <summary>
        /// Index 2 holds the low byte of index, and indexes 3–4 hold the low 16 bits of encoder,
        /// big-endian. Example: index 2 and encoder 1500 (0x05DC) give 02 05 DC after the
        /// sub-types.
        /// </summary>
        public void FlowUpdateCalibrationEncoder(int index, int gateopening, int encoder)
        {
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 5);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.EncoderCoeff);
            datap.SetPayloadByte((byte)index, 2);
            datap.SetPayloadByte((byte)((encoder & 0xFF00) >> 8), 3);
            datap.SetPayloadByte((byte)(encoder & 0xFF), 4);

            FlowUpdateCalibrationEncoderProfile.Start(datap);
        }
        /// <summary>
        /// Index picks the layout. For PWM2FreqCoeff and PWM2ndFreqCoeff, val1 is cut to one byte
        /// in a 6-byte payload; for every other index val1 takes two bytes in a 7-byte payload. In
        /// both layouts val2 is sent as its low 16 bits big-endian, and the Index value itself goes
        /// in byte 2.
        /// </summary>
        public void FlowUpdateCalCoefficients(E_CANDryCalibrationInfoFromFlowController Index, int val1, int val2)
        {
            CANDataPacket datap;
            if ((Index == E_CANDryCalibrationInfoFromFlowController.PWM2FreqCoeff)
            || (Index == E_CANDryCalibrationInfoFromFlowController.PWM2ndFreqCoeff))
            {
                datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 6);
                datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.EncoderCoeff);
                datap.SetPayloadByte((byte)Index, 2);
                // Only the low byte of val1 survives here, so val1 = 300 goes out as 44.
                datap.SetPayloadByte((byte)((byte)val1 & 0xFF), 3);
                datap.SetPayloadByte((byte)((val2 & 0xFF00) >> 8), 4);
                datap.SetPayloadByte((byte)(val2 & 0xFF), 5);
            }
            else
            {
                datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 7);
                datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.EncoderCoeff);
                datap.SetPayloadByte((byte)Index, 2);
                datap.SetPayloadByte((byte)((val1 & 0xFF00) >> 8), 3);
                datap.SetPayloadByte((byte)(val1 & 0xFF), 4);
                datap.SetPayloadByte((byte)((val2 & 0xFF00) >> 8), 5);
                datap.SetPayloadByte((byte)(val2 & 0xFF), 6);
            }

            FlowUpdateCalCoefficientsProfile.Start(datap);
        }
        /// <summary>
        /// DryCalStep = -1 means no step: the packet is then 3 bytes with only the flow mode at
        /// index 2. Any other value adds a fourth byte holding the low byte of DryCalStep, so step
        /// 5 puts 5 at index 3.
        /// </summary>
        public void FlowControlSetOpMode(byte IF3FlowMode, int DryCalStep = -1)
        {
            CANDataPacket datap;
            if (DryCalStep == -1)
            {
                // Message type 1 is shared by the DirectInterface commands and the dry-gate
                // setters in this file; the primary-settings and gate-settings messages further
                // down use type 4.
                datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 1, 3);
                datap.SetSubTypes((byte)E_CANDataSubType.DirectInterface, (byte)E_IF3DirectCommands.CmdSetFlowMode);
                datap.SetPayloadByte(IF3FlowMode, 2);
            }
            else
            {
                datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 1, 4);
                datap.SetSubTypes((byte)E_CANDataSubType.DirectInterface, (byte)E_IF3DirectCommands.CmdSetFlowMode);
                datap.SetPayloadByte(IF3FlowMode, 2);
                datap.SetPayloadByte((byte)DryCalStep, 3);
            }
            FlowControlSetOpModeProfile.Start(datap);
        }

        /// <summary>
        /// Trim is sent as its low 16 bits big-endian, so negative values go out in two's
        /// complement. Example: -5 becomes 0xFFFB, giving 0xFF at index 2 and 0xFB at index 3.
        /// </summary>
        public void GeneralSetTrimPercentPrimary(int Trim)
        {
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 1, 4);
            datap.SetSubTypes((byte)E_CANDataSubType.DirectInterface, (byte)E_IF3DirectCommands.CmndPrimaryTrimPercentEvent);
            datap.SetPayloadByte((byte)((Trim & 0xFF00) >> 8), 2);
            datap.SetPayloadByte((byte)(Trim & 0xFF), 3);          
            GeneralSetTrimPercentPrimaryProfile.Start(datap);
        }
        /// <summary>
        /// Swath goes out as a full 32-bit big-endian value in indexes 2–5. Example: 6096
        /// (0x000017D0) gives 00 00 17 D0.
        /// </summary>
        public void FlowControlSetSwathWidth(uint swath)
        {
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 1, 6);
            datap.SetSubTypes((byte)E_CANDataSubType.DirectInterface, (byte)E_IF3DirectCommands.CmdSetSwathWidth);
            datap.SetPayloadByte((byte)((swath & 0xFF000000) >> 24), 2);
            datap.SetPayloadByte((byte)((swath & 0x00FF0000) >> 16), 3);
            datap.SetPayloadByte((byte)((swath & 0x0000FF00) >> 8), 4);
            datap.SetPayloadByte((byte)(swath & 0x000000FF), 5);
            FlowControlSetSwathWidthProfile.Start(datap);
        }
        /// <summary>
        /// Byte 2 is a flag set: bit 0 is set when Run is false (the sense is inverted), bit 1 when
        /// ValueRequired is true and bit 2 when OnlyFalcon is true. Example: Run true with
        /// ValueRequired gives 0x02, and Run false with OnlyFalcon gives 0x05.
        /// </summary>
        public void FlowControlSetPrimaryDirectLiquidCommands(bool Run, bool ValueRequired, bool OnlyFalcon, byte CommandMode, int value)
        {
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 1, 6);
            datap.SetSubTypes((byte)E_CANDataSubType.DirectInterface, (byte)E_IF3DirectCommands.CmdPrimaryOnOffSetpointEvent);
            datap.SetPayloadByte((byte)((Run ? 0 : 1) | (ValueRequired ? 2 : 0) | (OnlyFalcon ? 4 : 0)), 2);
            // CommandMode fills byte 3, and the low 16 bits of value fill bytes 4–5 big-endian.
            datap.SetPayloadByte((byte)(CommandMode & 0xFF), 3);
            datap.SetPayloadByte((byte)((value & 0xFF00) >> 8), 4);
            datap.SetPayloadByte((byte)((value & 0x00FF)), 5);
            FlowControlSetPrimaryDirectLiquidCommandsProfile.Start(datap);
        }
        /// <summary>
        /// Fills all 8 payload bytes. The low 16 bits of BaseSpeed go in bytes 2–3 and those of
        /// EverySpeed in bytes 4–5, big-endian. The two enum values follow as single bytes in 6 and
        /// 7, so each enum's numeric value must fit in a byte.
        /// </summary>
        public void FlowControlSetDryGPSSpeedsMaxGateLevels(uint BaseSpeed, uint EverySpeed, E_FractionalsThirtySeconds AdjustLevels, E_FractionalsThirtySeconds MaxLevel)
        {
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 1, 8);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.BaseSpeedGateAdjustLevelSpdIncrementMaxTargetGateLevel);
            datap.SetPayloadByte((byte)((BaseSpeed & 0x0000FF00) >> 8), 2);
            datap.SetPayloadByte((byte)(BaseSpeed & 0x000000FF), 3);
            datap.SetPayloadByte((byte)((EverySpeed & 0x0000FF00) >> 8), 4);
            datap.SetPayloadByte((byte)(EverySpeed & 0x000000FF), 5);
            datap.SetPayloadByte((byte)AdjustLevels, 6);
            datap.SetPayloadByte((byte)MaxLevel, 7);

            FlowControlSetDryGPSSpeedsMaxGateLevelsProfile.Start(datap);
        }
        /// <summary>
        /// Only the low byte of TrimToggleUpDnStepsPer is sent, so 300 would go out as 44.
        /// </summary>
        public void FlowControlSetSetDryGateTrim(uint TrimToggleUpDnStepsPer)
        {
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 1, 3);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.TrimToggle);
            datap.SetPayloadByte((byte)TrimToggleUpDnStepsPer, 2);

            FlowControlSetDryGateTrimProfile.Start(datap);
        }
        /// <summary>
        /// OpMode goes in byte 2 as its enum value. For byte 3, BasicTask is sent as 1 whatever its
        /// own enum value is, and every other DryGateControl is sent as its enum value.
        /// </summary>
        public void FlowControlSetSetDryGateOperationalAndTaskModes(E_DryOpMode OpMode, E_DryGateControl DryGateControl)
        {
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 1, 4);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.OpModeTaskMode);
            datap.SetPayloadByte((byte)OpMode, 2);
            if (DryGateControl == E_DryGateControl.BasicTask)
            {
                datap.SetPayloadByte(1, 3);
            }
            else
            {
                datap.SetPayloadByte((byte)DryGateControl, 3);
            }
            FlowControlSetDryGateOperationalAndTaskModesProfile.Start(datap);
        }

        /// <summary>
        /// This method and the next four share the LiquidPumpInfo sub-type pair and
        /// FlowUpdatePrimarySettingProfile. Byte 2 is a selector, from 0 here to 4 in
        /// FlowUpdatePrimarySettingsPositionT, that tells which group of settings follows. Here
        /// Zcal fills bytes 3–6 as 32-bit big-endian (0x00012345 gives 00 01 23 45) and TAD fills
        /// byte 7.
        /// </summary>
        public void FlowUpdatePrimarySettings(int Zcal, byte TAD)
        {
            // from CANdoc message  11/1/2021 10:24:15 AM
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 8);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.LiquidPumpInfo);
            // Selector 0; the other primary-settings methods put 1 to 4 in this byte.
            datap.SetPayloadByte(0, 2);
            datap.SetPayloadByte((byte)((Zcal & 0xFF000000) >> 24), 3);
            datap.SetPayloadByte((byte)((Zcal & 0x00FF0000) >> 16), 4);
            datap.SetPayloadByte((byte)((Zcal & 0x0000FF00) >> 8), 5);
            datap.SetPayloadByte((byte)((Zcal & 0x000000FF)), 6);
            datap.SetPayloadByte((byte)((TAD & 0x000000FF)), 7);

            FlowUpdatePrimarySettingProfile.Start(datap);
        }
        /// <summary>
        /// Selector 1: P and G are each sent as their low 16 bits big-endian, in bytes 3–4 and 5–6
        /// of a 7-byte payload.
        /// </summary>
        public void FlowUpdatePrimarySettingsFlowPG(int P, int G)
        {
            // from CANdoc message  11/1/2021 10:28:52 AM
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 7);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.LiquidPumpInfo);
            datap.SetPayloadByte(1, 2);
            datap.SetPayloadByte((byte)((P & 0xFF00) >> 8), 3);
            datap.SetPayloadByte((byte)((P & 0x00FF)), 4);
            datap.SetPayloadByte((byte)((G & 0xFF00) >> 8), 5);
            datap.SetPayloadByte((byte)((G & 0x00FF)), 6);

            FlowUpdatePrimarySettingProfile.Start(datap);
        }
        /// <summary>
        /// Selector 2: the low 16 bits of T go in bytes 3–4 and PressureTrans goes unchanged in
        /// byte 5, giving a 6-byte payload.
        /// </summary>
        public void FlowUpdatePrimarySettingsFlowTAndPress(int T, byte PressureTrans)
        {
            // from CANdoc message  11/1/2021 10:32:39 AM
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 6);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.LiquidPumpInfo);
            datap.SetPayloadByte(2, 2);
            datap.SetPayloadByte((byte)((T & 0xFF00) >> 8), 3);
            datap.SetPayloadByte((byte)((T & 0x00FF)), 4);
            datap.SetPayloadByte((PressureTrans), 5);

            FlowUpdatePrimarySettingProfile.Start(datap);
        }
        /// <summary>
        /// Selector 3 uses the same byte layout as selector 1: P in bytes 3–4 and G in bytes 5–6.
        /// </summary>
        public void FlowUpdatePrimarySettingsPositionPG(int P, int G)
        {
            // from CANdoc message  11/1/2021 10:33:34 AM
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 7);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.LiquidPumpInfo);
            datap.SetPayloadByte(3, 2);
            datap.SetPayloadByte((byte)((P & 0xFF00) >> 8), 3);
            datap.SetPayloadByte((byte)((P & 0x00FF)), 4);
            datap.SetPayloadByte((byte)((G & 0xFF00) >> 8), 5);
            datap.SetPayloadByte((byte)((G & 0x00FF)), 6);

            FlowUpdatePrimarySettingProfile.Start(datap);
        }
        /// <summary>
        /// Selector 4 carries only T, so the payload shrinks to 5 bytes.
        /// </summary>
        public void FlowUpdatePrimarySettingsPositionT(int T)
        {
            // from CANdoc message  11/1/2021 10:34:26 AM
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 5);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.LiquidPumpInfo);
            datap.SetPayloadByte(4, 2);
            datap.SetPayloadByte((byte)((T & 0xFF00) >> 8), 3);
            datap.SetPayloadByte((byte)((T & 0x00FF)), 4);

            FlowUpdatePrimarySettingProfile.Start(datap);
        }
        /// <summary>
        /// The GateEncSetting messages use a byte-2 selector in the same way as the primary
        /// settings. Selector 0 is this overload (five raw bytes in 3–7), 1 is Soft/Latched, 2 is
        /// the max/min operating levels, 3 is FlowUpdateGateSettingsMaxPhysical and 4 is the double
        /// timing values. Selectors 0–2 and 4 share FlowUpdateGateSettingProfile.
        /// </summary>
        public void FlowUpdateGateSettings(byte EncoderType, byte SoftState, byte ReverseEncoder, byte Devices, byte GateType)
        {
            // message from CANdoc message  11/1/2021 10:35:46 AM
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 8);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.GateEncSetting);
            datap.SetPayloadByte(0, 2);
            datap.SetPayloadByte((EncoderType), 3);
            datap.SetPayloadByte((SoftState), 4);
            datap.SetPayloadByte((ReverseEncoder), 5);
            datap.SetPayloadByte((Devices), 6);
            datap.SetPayloadByte((GateType), 7);
            FlowUpdateGateSettingProfile.Start(datap);
        }
        /// <summary>
        /// The overload is picked by argument type, and two int arguments bind here rather than to
        /// the uint max/min overload. Soft and Latched are each sent as their low 16 bits
        /// big-endian.
        /// </summary>
        public void FlowUpdateGateSettings(int Soft, int Latched)
        {
            // message from CANdoc message  11/1/2021 10:36:55 AM
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 7);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.GateEncSetting);
            datap.SetPayloadByte(1, 2);
            datap.SetPayloadByte((byte)((Soft & 0xFF00) >> 8), 3);
            datap.SetPayloadByte((byte)((Soft & 0x00FF)), 4);
            datap.SetPayloadByte((byte)((Latched & 0xFF00) >> 8), 5);
            datap.SetPayloadByte((byte)((Latched & 0x00FF)), 6);

            FlowUpdateGateSettingProfile.Start(datap);
        }
        /// <summary>
        /// Chosen over the (int, int) overload only when both arguments are uint. Each level is
        /// sent as its low 16 bits big-endian in bytes 3–4 and 5–6.
        /// </summary>
        public void FlowUpdateGateSettings(uint MaxOpLevel, uint MinOpLevel)
        {
            // message from CANdoc message  11/1/2021 10:38:26 AM
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 7);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.GateEncSetting);
            datap.SetPayloadByte(2, 2);
            datap.SetPayloadByte((byte)((MaxOpLevel & 0xFF00) >> 8), 3);
            datap.SetPayloadByte((byte)((MaxOpLevel & 0x00FF)), 4);
            datap.SetPayloadByte((byte)((MinOpLevel & 0xFF00) >> 8), 5);
            datap.SetPayloadByte((byte)((MinOpLevel & 0x00FF)), 6);

            FlowUpdateGateSettingProfile.Start(datap);
        }
        /// <summary>
        /// Each sent value is multiplied by 100 and cast to byte, so 1.25 becomes 125 and 0.129
        /// truncates to 12. The field only holds 0.00 to 2.55 in hundredths.
        /// </summary>
        public void FlowUpdateGateSettings(double GateOpen, double GateClose, double GateOverClose, double MaxAutoRuntime, double GateOpenTimeDuration)
        {
            // message from CANdoc message  11/1/2021 10:39:25 AM
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 8);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.GateEncSetting);
            datap.SetPayloadByte(4, 2);
            datap.SetPayloadByte((byte)(GateOpen * 100.0), 3);
            datap.SetPayloadByte((byte)(GateClose * 100.0), 4);
            datap.SetPayloadByte((byte)(GateOverClose * 100.0), 5);
            // Byte 6 is written as 0.
            datap.SetPayloadByte(0, 6);
            datap.SetPayloadByte((byte)(GateOpenTimeDuration * 100.0), 7);

            FlowUpdateGateSettingProfile.Start(datap);
        }
        /// <summary>
        /// Selector 3 of the GateEncSetting group, sending the low 16 bits of Max big-endian in
        /// bytes 3–4. It is started on FlowUpdateGateSettingsMaxPhysicalProfile rather than the
        /// shared gate profile.
        /// </summary>
        public void FlowUpdateGateSettingsMaxPhysical(uint Max)
        {
            // message from CANdoc message  11/1/2021 10:40:11 AM
            CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 4, 5);
            datap.SetSubTypes((byte)E_CANDataSubType.Falcon_Dry_CalSubType, (byte)E_CANDryCalibrationInfoFromFlowController.GateEncSetting);
            datap.SetPayloadByte(3, 2);
            datap.SetPayloadByte((byte)((Max & 0xFF00) >> 8), 3);
            datap.SetPayloadByte((byte)((Max & 0x00FF)), 4);

            FlowUpdateGateSettingsMaxPhysicalProfile.Start(datap);
        }
    }
}
