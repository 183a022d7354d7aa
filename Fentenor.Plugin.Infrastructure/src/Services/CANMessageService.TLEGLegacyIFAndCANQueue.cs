/*
 * Builds CAN packets for the FalconuP module and the CAN sniffer, sends them through the FTDI
 * link, and runs one pass over the queued profile messages. Most senders fill a CANDataPacket and
 * hand it to SendCANMessage. A packet carries a module ID, a message type, a payload length, one
 * or two subtype bytes and then data bytes. SendCANMessage checks the enable flag and can XOR the
 * payload with the decode table. It then wraps the packet in an FTDIDataPacket and writes the
 * bytes out. The ...ForProfile methods and MeterateCOM do not transmit; they store packets in
 * profiles that CheckCANQueue later asks to send, in a fixed order.
 */
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.FTDI;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fentenor.Enums;



namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class CANMessageService : ICANMessageService
    {
        #region TLEG messages

        /// <summary>
        /// Sends six one-byte settings after the subtype, for a payload length of 7. Each uint is
        /// narrowed by a byte cast, which keeps only its low 8 bits, so 300 arrives as 44. Data
        /// bytes start at index 1 because index 0 holds the subtype.
        /// </summary>
        public bool TLEGSetGateResSizeMaxLevelsTrim(uint MaxPhysicalLevel, uint MaxOperatingLevel, uint MinOperatingLevel, uint TrimStepsPer, byte GateSize, uint NoJamDeadbandAboveSoft)
        {
            // Writes a status log entry before sending, so an attempt is logged even when the send
            // fails or is skipped.
            _loggingService.SaveStatusLog("TLEG", "Set ResSizeMaxLevelsTrim", MaxPhysicalLevel.ToString(), MaxOperatingLevel.ToString(), MinOperatingLevel.ToString(),  TrimStepsPer.ToString(), GateSize.ToString(), NoJamDeadbandAboveSoft.ToString());
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 7, 7);
            outPacket.SetSubType((byte)E_TLEG_CANThroughSubTypes.ResSizeMaxLevelsTrim);
            outPacket.SetPayloadByte((byte)MaxPhysicalLevel, 1);
            outPacket.SetPayloadByte((byte)MaxOperatingLevel, 2);
            outPacket.SetPayloadByte((byte)MinOperatingLevel, 3);
            outPacket.SetPayloadByte((byte)TrimStepsPer, 4);
            outPacket.SetPayloadByte(GateSize, 5);
            outPacket.SetPayloadByte((byte)NoJamDeadbandAboveSoft, 6);

            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Sends a 7-byte payload: the subtype, dump torque, a 16-bit jammed torque, gate speed and
        /// both timeouts.
        /// </summary>
        public bool TLEGSetManualJammedTorquesGateSpeed(byte ManualDumpTorque, int JammedGateTorque, byte GateSpeed, byte OpenTimeout,  byte CloseTimeout)
        {
            _loggingService.SaveStatusLog("TLEG", "Set ManualJammedTorquesGateSpeed", ManualDumpTorque.ToString(), JammedGateTorque.ToString(), GateSpeed.ToString(), OpenTimeout.ToString(), CloseTimeout.ToString());
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 7, 7);
            outPacket.SetSubType((byte)E_TLEG_CANThroughSubTypes.ManualJammedTorquesGateSpeed);
            outPacket.SetPayloadByte(ManualDumpTorque, 1);
            // Sends JammedGateTorque high byte first. For example, 1000 (0x03E8) goes out as 0x03
            // in byte 2 and 0xE8 in byte 3, and any bits above 16 are dropped.
            outPacket.SetPayloadByte((byte)((JammedGateTorque >> 8) & 0xFF), 2);
            outPacket.SetPayloadByte((byte)(JammedGateTorque & 0xFF), 3);
            outPacket.SetPayloadByte(GateSpeed, 4);
            outPacket.SetPayloadByte(OpenTimeout, 5);
            outPacket.SetPayloadByte(CloseTimeout, 6);

            return SendCANMessage(outPacket, true);            
        }

        /// <summary>
        /// Sends a 6-byte payload: the subtype, the jam mode, then LevelToOpen and HoldTime as
        /// 16-bit values with the high byte first.
        /// </summary>
        public bool TLEGSetUnJamGateSettings(byte JamMode, uint LevelToOpen, int HoldTime)
        {
            _loggingService.SaveStatusLog("TLEG", "Set UnJamGateSettings", JamMode.ToString(), LevelToOpen.ToString(), HoldTime.ToString());
            // The payload length is 6: one subtype byte, one mode byte and two 2-byte values.
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 7, 6);
            outPacket.SetSubType((byte)E_TLEG_CANThroughSubTypes.SetUnJamGateSettings);
            outPacket.SetPayloadByte(JamMode, 1);
            outPacket.SetPayloadByte((byte)((LevelToOpen >> 8) & 0xFF), 2);
            outPacket.SetPayloadByte((byte)((LevelToOpen) & 0xFF), 3);
            outPacket.SetPayloadByte((byte)((HoldTime >> 8) & 0xFF), 4);
            outPacket.SetPayloadByte((byte)((HoldTime) & 0xFF), 5);

            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Sends only the subtype, so the payload length is 1.
        /// </summary>
        public bool TLEGSetUpDnTrimToZero()
        {
            _loggingService.SaveStatusLog("TLEG", "Set trim to 0");
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 7, 1);
            outPacket.SetSubType((byte)E_TLEG_CANThroughSubTypes.TrimToZero);

            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Sends only the subtype, and unlike the neighbouring TLEG senders it writes no status
        /// log.
        /// </summary>
        public bool TLEGResetWarnings()
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 7, 1);
            outPacket.SetSubType((byte)E_TLEG_CANThroughSubTypes.TLEGResetWarnings);

            return SendCANMessage(outPacket, true);
        }

        public bool TLEGSetManualUnJam()
        {
            _loggingService.SaveStatusLog("TLEG", "Set Manual Jam");
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 7, 1);
            outPacket.SetSubType((byte)E_TLEG_CANThroughSubTypes.ManualUnJam);
            
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Byte 1 holds the pulse angle and byte 2 selects the direction, with 0 here and 1 in
        /// TLEGCalPulseDown. The send result is discarded, so the caller cannot see a failure.
        /// </summary>
        public void TLEGCalPulseUp(byte pulseAngle)
        {
            _loggingService.SaveStatusLog("TLEG", "Trim up");
            CANDataPacket packet = new CANDataPacket(E_CANModuleID.FalconuP, 7, 3);
            packet.SetSubType((byte)E_TLEG_CANThroughSubTypes.CalPulseUpDnTrim);
            packet.SetPayloadByte(pulseAngle, 1);
            packet.SetPayloadByte(0, 2);
            SendCANMessage(packet, true);
        }

        /// <summary>
        /// Same packet as TLEGCalPulseUp except that byte 2 is 1.
        /// </summary>
        public void TLEGCalPulseDown(byte pulseAngle)
        {
            _loggingService.SaveStatusLog("TLEG", "Trim down");
            CANDataPacket packet = new CANDataPacket(E_CANModuleID.FalconuP, 7, 3);
            packet.SetSubType((byte)E_TLEG_CANThroughSubTypes.CalPulseUpDnTrim);
            packet.SetPayloadByte(pulseAngle, 1);
            packet.SetPayloadByte(1, 2);
            SendCANMessage(packet, true);
        }


        #endregion

        /// <summary>
        /// Sends the two subtype bytes alone, so the payload length is 2. Data bytes of type-5 and
        /// type-1 packets begin at index 2.
        /// </summary>
        public bool LegacyIFRequestVersion()
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, 2);
            outPacket.SetSubTypes((byte)E_IF_CANThroughSubTypes.LiquidConfig, (byte)E_IF_LiquidConfigTypes.LegacyIF);
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Allows up to 32 chunks of six characters, starting at the PDNTMessage config code.
        /// </summary>
        public void LegacyIFSendPDNTMessage(string s)
        {
            GenericLegacyIFSend(s, (ushort)E_IF_LiquidConfigTypes.PDNTMessage, 32);
        }

        /// <summary>
        /// Allows up to 8 chunks starting at the open-message code. Close messages use the same
        /// limit with their own starting code.
        /// </summary>
        public void LegacyIFSendOpenMessage(string s)
        {
            GenericLegacyIFSend(s, (ushort)E_IF_LiquidConfigTypes.OuputOpenMessage, 8);
        }

        public void LegacyIFSendCloseMessage(string s)
        {
            GenericLegacyIFSend(s, (ushort)E_IF_LiquidConfigTypes.OuputCloseMessage, 8);
        }

        public bool LegacyIFSendTurnsOffMessage()
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, 2);
            outPacket.SetSubTypes((byte)E_IF_CANThroughSubTypes.LiquidConfig, (byte)E_IF_LiquidConfigTypes.TurnsOffMessage);
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Accepts at most three characters. A longer string returns false and sends nothing. A
        /// null string throws before any packet is built.
        /// </summary>
        public bool LegacyIFSendTurnsOnMessage(string s)
        {
            if(s.Length > 3)
                return false;

            // The payload length is the character count plus the two subtype bytes. An empty
            // string therefore sends only the subtypes.
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, (ushort)(s.Length + 2));
            outPacket.SetSubTypes((byte)E_IF_CANThroughSubTypes.LiquidConfig, (byte)E_IF_LiquidConfigTypes.TurnsOnMessage);
            // Encoding.ASCII replaces any character outside 7-bit ASCII with '?', so each
            // character yields exactly one byte.
            byte[] bytes = Encoding.ASCII.GetBytes(s);
            if(s.Length == 1)
            {
                outPacket.SetPayloadByte(bytes[0], 2);
            }
            else if (s.Length == 2)
            {
                outPacket.SetPayloadByte(bytes[0], 2);
                outPacket.SetPayloadByte(bytes[1], 3);
            }
            else if (s.Length == 3)
            {
                outPacket.SetPayloadByte(bytes[0], 2);
                outPacket.SetPayloadByte(bytes[1], 3);
                outPacket.SetPayloadByte(bytes[2], 4);
            }
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Works the same way as LegacyIFSendTurnsOnMessage but allows up to four characters,
        /// placed in bytes 2 to 5.
        /// </summary>
        public bool LegacyIFSendGotoADMessage(string s)
        {
            if (s.Length > 4)
                return false;

            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, (ushort)(s.Length + 2));
            outPacket.SetSubTypes((byte)E_IF_CANThroughSubTypes.LiquidConfig, (byte)E_IF_LiquidConfigTypes.GotoAutoDriveMessage);
            byte[] bytes = Encoding.ASCII.GetBytes(s);
            if (s.Length == 1)
            {
                outPacket.SetPayloadByte(bytes[0], 2);
            }
            else if (s.Length == 2)
            {
                outPacket.SetPayloadByte(bytes[0], 2);
                outPacket.SetPayloadByte(bytes[1], 3);
            }
            else if (s.Length == 3)
            {
                outPacket.SetPayloadByte(bytes[0], 2);
                outPacket.SetPayloadByte(bytes[1], 3);
                outPacket.SetPayloadByte(bytes[2], 4);
            }
            else if (s.Length == 4)
            {
                outPacket.SetPayloadByte(bytes[0], 2);
                outPacket.SetPayloadByte(bytes[1], 3);
                outPacket.SetPayloadByte(bytes[2], 4);
                outPacket.SetPayloadByte(bytes[3], 5);
            }
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Sends s with a newline appended, in chunks of up to six ASCII bytes. Each chunk uses the
        /// next config code after index. Example: "OPENING" becomes "OPENING\n" (8 chars). The
        /// first packet carries "OPENIN" with code index, and the second carries "G\n" with code
        /// index+1.
        /// </summary>
        private void GenericLegacyIFSend(string s, ushort index, int maxpackets)
        {
            // Strings longer than six characters times maxpackets are dropped silently, with no
            // return value to report it.
            if (s.Length > (6 * maxpackets))
                return;

            s += "\n";
            ushort cnt = index;
            bool result = true;

            // Stops after the first failed send, so the remaining chunks are never sent.
            while (s.Length > 0 && result)
            {
                ushort psize = 0;

                if (s.Length >= 6)
                {
                    psize = 6;
                }
                else
                {
                    psize = (ushort)s.Length;
                }

                // The payload length is the chunk length plus the two subtype bytes, so a full
                // chunk gives 8.
                CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, (ushort)(psize + 2));
                // The second subtype byte is the running counter cnt, not a fixed value. This is
                // how the receiver can tell consecutive chunks apart.
                outPacket.SetSubTypes((byte)E_IF_CANThroughSubTypes.LiquidConfig, (byte)cnt);
                // The remaining string is re-encoded on each pass, and only its first psize bytes
                // are copied.
                byte[] bytes = Encoding.ASCII.GetBytes(s);
                for (int i = 0; i < psize; ++i)
                {
                    outPacket.SetPayloadByte(bytes[i], i + 2);
                }

                result = SendCANMessage(outPacket, true);

                // A full chunk removes six characters. A short chunk is always the last one, so
                // the string is cleared. A message whose length with the newline is a multiple of
                // six ends on a full chunk, and the empty remainder ends the loop without sending
                // an empty packet.
                if (psize >= 6)
                {
                    s = s.Substring(psize);
                }
                else
                {
                    s = "";
                }
                cnt++;
            }
        }

        /// <summary>
        /// Sends a setup-control packet whose byte 2 is 1 to enable and 0 to disable.
        /// </summary>
        public bool FalconFlowControlEnable(bool enable)
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 1, 3);
            outPacket.SetSubTypes((byte)E_TRJ_CANThroughSubTypes.SetupControl, (byte)E_TRJ_SetupControllerSubType.Enable);
            outPacket.SetPayloadByte((enable ? (byte)1 : (byte)0), 2);
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// The port goes in byte 2 and the user in byte 3, the reverse of the parameter order.
        /// </summary>
        public bool FalconuPSetComPort(E_PortUsers comUser, E_COMPorts comPort)
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 1, 4);
            outPacket.SetSubTypes((byte)E_TRJ_CANThroughSubTypes.SetupControl, (byte)E_TRJ_SetupControllerSubType.COMPort);
            outPacket.SetPayloadByte((byte)comPort, 2);
            outPacket.SetPayloadByte((byte)comUser, 3);
            return SendCANMessage(outPacket, true);
        }

        public bool FalconuPSetComOptions(E_COM3_HopperMeter_Jumper COM3State, E_IO1_Direction COMIODirection)
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 1, 4);
            outPacket.SetSubTypes((byte)E_TRJ_CANThroughSubTypes.SetupControl, (byte)E_TRJ_SetupControllerSubType.COMOptions);
            outPacket.SetPayloadByte((byte)COM3State, 2);
            outPacket.SetPayloadByte((byte)COMIODirection, 3);
            return SendCANMessage(outPacket, true);
        }

        public bool FalconuPSetExtCAN(E_FalconuPExtCANDataSourceForSetup CANUser)
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 1, 3);
            outPacket.SetSubTypes((byte)E_TRJ_CANThroughSubTypes.SetupControl, (byte)E_TRJ_SetupControllerSubType.ExtCAN);
            outPacket.SetPayloadByte((byte)CANUser, 2);
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Addressed to the CANSniffer module with message type 0 and no subtype helpers. The three
        /// bytes are written directly from index 0, and byte 2 is 1 to log and 2 to stop. The
        /// payload is sent without the XOR step.
        /// </summary>
        public bool LogCANSniffer(bool Log)
        {
            CANDataPacket opacket = new CANDataPacket(E_CANModuleID.CANSniffer, 0, 3);
            opacket.SetPayloadByte(3, 0);
            opacket.SetPayloadByte(1, 1);
            opacket.SetPayloadByte((byte)(Log ? 1 : 2), 2);

            return SendCANMessage(opacket, false);
        }


        /// <summary>
        /// Copies the first eight bytes of the decode table into a type-23 packet and sends them
        /// without the XOR step. The decode table must therefore hold at least eight bytes.
        /// </summary>
        public bool RawDecode()
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 23, 8);

            outPacket.SetPayloadByte(decode[0], 0);
            outPacket.SetPayloadByte(decode[1], 1);
            outPacket.SetPayloadByte(decode[2], 2);
            outPacket.SetPayloadByte(decode[3], 3);
            outPacket.SetPayloadByte(decode[4], 4);
            outPacket.SetPayloadByte(decode[5], 5);
            outPacket.SetPayloadByte(decode[6], 6);
            outPacket.SetPayloadByte(decode[7], 7);

            return SendCANMessage(outPacket, false);
        }

        /// <summary>
        /// Byte 2 set to 1 starts the test, and the requested drive level follows in byte 3.
        /// </summary>
        public bool FalconFlowControlStartSetValveTest(byte value)
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 1, 4);
            outPacket.SetSubTypes((byte)E_TRJ_CANThroughSubTypes.FlowTuning, (byte)E_TRJ_FlowTuningSubType.SetDriveLevel);
            outPacket.SetPayloadByte(1, 2);
            outPacket.SetPayloadByte(value, 3);
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Uses the same subtype as the start call but sends 0 in byte 2 and no level, so the
        /// payload length is 3.
        /// </summary>
        public bool FalconFlowControlStopValveTest()
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 1, 3);
            outPacket.SetSubTypes((byte)E_TRJ_CANThroughSubTypes.FlowTuning, (byte)E_TRJ_FlowTuningSubType.SetDriveLevel);
            outPacket.SetPayloadByte(0, 2);
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// size is the full payload length: two subtype bytes, one config-type byte, then size-3
        /// bytes taken from configData. Example: size 8 copies configData[0..4] into bytes 3 to 7.
        /// configData must hold at least size-3 bytes. A size below 4 copies nothing.
        /// </summary>
        public bool FalconLiquidSendConfig(E_FalconFlowConfig configType, byte[] configData, ushort size)
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 1, size);
            outPacket.SetSubTypes((byte)E_TRJ_CANThroughSubTypes.FlowTuning, (byte)E_TRJ_FlowTuningSubType.SetConfig);
            outPacket.SetPayloadByte((byte)configType, 2);
            for(int p = 0; p < size - 3; p++)
            {
                outPacket.SetPayloadByte(configData[p], p + 3);
            }
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Sends GateMode with byte 2 set to 1. FalconFlowControlSWSet sends the same packet with
        /// 0.
        /// </summary>
        public bool FalconFlowControlECUSet()
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 1, 3);
            outPacket.SetSubTypes((byte)E_TRJ_CANThroughSubTypes.FlowTuning, (byte)E_TRJ_FlowTuningSubType.GateMode);
            outPacket.SetPayloadByte(1, 2);
            return SendCANMessage(outPacket, true);
        }

        public bool FalconFlowControlSWSet()
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 1, 3);
            outPacket.SetSubTypes((byte)E_TRJ_CANThroughSubTypes.FlowTuning, (byte)E_TRJ_FlowTuningSubType.GateMode);
            outPacket.SetPayloadByte(0, 2);
            return SendCANMessage(outPacket, true);
        }

        /// <summary>
        /// Returns a new array where each byte is XORed with the decode byte at the same index, so
        /// p must be no longer than decode. When haveDecode is false, the same array is returned
        /// rather than a copy.
        /// </summary>
        public static byte[] ReturnObfuscatedPayload(byte[] p)
        {
            if (!haveDecode)
                return p;

            byte[] decoded = new byte[p.Length];

            for (int i = 0; i < p.Length; i++)
            {
                decoded[i] = (byte)(p[i] ^ decode[i]);
            }

            return decoded;
        }

        public static void InsituObfuscatePayload(byte[] p)
        {
            if (!haveDecode)
                return;

            for (int i = 0; i < p.Length; i++)
            {
                p[i] = (byte)(p[i] ^ decode[i]);
            }
        }

        /// <summary>
        /// Returns true when the FTDI layer reports FT_OK, and also when sending is skipped because
        /// CAN is disabled. It returns false when the FTDI object is missing, on any other status,
        /// and on an exception, which is also logged.
        /// </summary>
        public bool SendCANMessage(CANDataPacket data, bool Obfuscate = false, bool AlwaysSend = false)
        {
            try
            {
                // Packets with ID 96 go out even when CAN_Enabled is false. AlwaysSend forces any
                // packet out.
                if ((CAN_Enabled || data.ID == 96) || AlwaysSend)
                {
                    // Copies the ID and size into a separate packet, so the XOR step writes a new
                    // array and leaves the caller's payload unchanged. Without the XOR step, both
                    // packets share the same payload array.
                    CANDataPacket data2 = default(CANDataPacket);
                 
                    data2.ID = data.ID;
                    data2.PayloadSize = data.PayloadSize;

                    if (Obfuscate)
                    {
                        data2.PayloadBytes = ReturnObfuscatedPayload(data.PayloadBytes);
                    }
                    else
                    {
                        data2.PayloadBytes = data.PayloadBytes;
                    }

                    FTDIDataPacket ftdi = ConstructFTDI_CANData(data2);
                    byte[] ftdibytes = ftdi.ToArray2();
                    if (_ftdiFunctions is null)
                    {
                        return false;
                    }
                    var response = _ftdiFunctions.SendData(ftdibytes);
                    if (response == E_FTDIStatus.FT_OK)
                        return true;

                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The log line stamps the time as UTC plus CurrentStatus.UTCOffset, and names the
                // packet ID that failed.
                string str0 = string.Format("{0} : Failed  : SendCANMessage [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, data.ID.ToString());
                _loggingService.SaveLogFile(str0, string.Format("{0} : Exception : {1}.",str0, ex.ToString()));
                return false;
            }
        }

        
        /// <summary>
        /// Sends an info message with no payload: the size is zero and the list is null.
        /// </summary>
        public void SendInfoMessage2(E_InfoFromWindowsTypeID InfoType)
        {
            SendInfoMessage2(InfoType, 0, null);
        }

        /// <summary>
        /// Frames an InfoFromWindows packet and writes it directly, with no CAN enable check. The
        /// FTDI status is ignored. A missing FTDI object is skipped silently, and exceptions are
        /// only logged.
        /// </summary>
        public void SendInfoMessage2(E_InfoFromWindowsTypeID InfoType, ushort PayloadSize, List<Byte> Payload)
        {
            try
            {
                // construct full data
                FTDIDataPacket ftdi = ConstructFTDI_InfoData2(InfoType, PayloadSize, Payload);

                // turn packet into an array of byte
                byte[] bytes = ftdi.ToArray2();

                // send packet
                if (_ftdiFunctions is null)
                {
                    return;
                }
                _ftdiFunctions.SendData(bytes);
            }
            catch (Exception ex)
            {
                string str0 = string.Format("{0} : Failed  : SendInfoMessage2 [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, InfoType.ToName(false, true));
                _loggingService.SaveLogFile(str0, string.Format("{0} : Exception : {1}.", str0, ex.ToString()));
            }
        }

        /// <summary>
        /// Rotates the 32-bit value by 16 bits, reads the result as a signed fraction of 2^31, and
        /// scales it by 2^exponent. Example: 0x12345678 becomes 0x56781234; divided by 2^31 that is
        /// about 0.6755, and with exponent 4 the result is about 10.81.
        /// </summary>
        private double Float2Double(int value, int exponent)
        {
            //values from Bxx are [middle_int16][exp] thus [A][B][C][exp] is actually [C][A][exp]
            int t = value << 16;
            // The 0xffff mask removes the sign bits that an arithmetic shift of a negative value
            // would bring in.
            t |= (value >> 16) & 0xffff;
            Double outval = t;

            outval /= Math.Pow(2, 31);
            return (Double)(outval * Math.Pow(2, exponent));
        }

        /// <summary>
        /// Wraps a CAN packet as a CANFromWindows FTDI message, using the CAN ID as the type ID.
        /// </summary>
        private static FTDIDataPacket ConstructFTDI_CANData(CANDataPacket CDP)
        {
            // set type and characteristics
            FTDIDataPacket ftdi = new FTDIDataPacket()
            {
                FTDI_MessageType = E_FTDIMessageType.CANFromWindows,
                FTDI_TypeID = CDP.ID
            };

            // If copying the payload throws, the exception is swallowed. The packet is returned
            // with whatever fields were set before the failure.
            try
            {
                // set the content
                ftdi.FTDI_PayloadSize = CDP.PayloadSize;
                // A zero size yields a null list. Otherwise the whole PayloadBytes array is copied
                // into a new list.
                ftdi.FTDI_PayloadList = CDP.PayloadSize > 0 ? CDP.PayloadBytes.ToList<Byte>() : null;
            }
            catch (Exception) { }

            return ftdi;
        }

        /// <summary>
        /// Wraps an info payload as an InfoFromWindows FTDI message. The caller's list is stored by
        /// reference, not copied.
        /// </summary>
        private FTDIDataPacket ConstructFTDI_InfoData2(E_InfoFromWindowsTypeID InfoType, UInt16 PayloadsSize, List<Byte> Payload)
        {
            // set type and characteristics
            FTDIDataPacket ftdi = new FTDIDataPacket()
            {
                FTDI_MessageType = E_FTDIMessageType.InfoFromWindows,
                FTDI_TypeID = (UInt16)InfoType     // cast to be consistent with native format (no alignment issues)
            };

            // set the content
            ftdi.FTDI_PayloadSize = PayloadsSize;
            ftdi.FTDI_PayloadList = Payload;

            return ftdi;
        }

        /// <summary>
        /// Runs one pass over every profile in a fixed order, which also sets the order in which
        /// their messages reach the bus. Returns false without doing anything if a pass is already
        /// running. SetAckUpdate reports only the result of the calibration-encoder profile.
        /// </summary>
        public bool CheckCANQueue(out bool SetAckUpdate)
        {
            SetAckUpdate = false;
            // The inCAN flag stops a nested or overlapping call from starting a second pass, and
            // it is cleared at the end of the pass.
            if (inCAN)
                return false;
            else
                inCAN = true;

            LightbarADSBWarningsCANProfile.CheckAndSend(this);

            LightbarSetMatrixTimeProfile.CheckAndSend(this);

            LightbarSetXTrackProfile.CheckAndSend(this);
            LightbarSetAOIProfile.CheckAndSend(this);
            LightbarSetTargetDryGateProfile.CheckAndSend(this);
            LightbarSetTotalAreaProfile.CheckAndSend(this);
            LightbarSetDailyAreaProfile.CheckAndSend(this);
            LightbarSetLoadAreaProfile.CheckAndSend(this);
            LightbarSetPatternAreaProfile.CheckAndSend(this);
            LightbarSetJobAreaProfile.CheckAndSend(this);

            LightbarSetTotalTimeProfile.CheckAndSend(this);
            LightbarSetDailyTimeProfile.CheckAndSend(this);
            LightbarSetPatternTimeProfile.CheckAndSend(this);
            LightbarSetJobTimeProfile.CheckAndSend(this);

            LightbarSetGuidanceDistanceProfile.CheckAndSend(this);
            LightbarSetGuidanceTimeProfile.CheckAndSend(this);
            LightbarSetGuidanceBearingProfile.CheckAndSend(this);
            LightbarSetDryGateBaseSpeedProfile.CheckAndSend(this);
            LightbarSetDryGateEverySpeedProfile.CheckAndSend(this);
            LightbarSetSwathWidthProfile.CheckAndSend(this);

            LightbarSetLiquidHopperRemainingProfile.CheckAndSend(this);
            LightbarSetDryHopperRemainingProfile.CheckAndSend(this);

            LightbarSetCurrentSwathNumberAbsoluteProfile.CheckAndSend(this);
            LightbarSetCurrentSwathNumberRelativeProfile.CheckAndSend(this);

            LightbarSetDryMeteredTachRPMProfile.CheckAndSend(this);
            LightbarSetDryMeteredRotorRPMProfile.CheckAndSend(this);
            LightbarSetDryMeteredBaseSpeedProfile.CheckAndSend(this);
            LightbarSetDryMeteredEverySpeedProfile.CheckAndSend(this);
            LightbarSetDryMeteredMotorVoltageProfile.CheckAndSend(this);
            LightbarSetDryMeteredActiveStateProfile.CheckAndSend(this);

            LightbarSetDailyLoadsProfile.CheckAndSend(this);
            LightbarSetTotalLoadsProfile.CheckAndSend(this);

            LightbarSetGPSBearingProfile.CheckAndSend(this);

            GeneralSetPrimaryTargetApplicationRateProfile.CheckAndSend(this);

            LightbarSetDimmingProfile.CheckAndSend(this);
            
            FlowControlSetOpModeProfile.CheckAndSend(this);

            GeneralSetTrimPercentPrimaryProfile.CheckAndSend(this);

            FlowControlSetSwathWidthProfile.CheckAndSend(this);
            FlowControlSetDryGPSSpeedsMaxGateLevelsProfile.CheckAndSend(this);
            FlowControlSetDryGateTrimProfile.CheckAndSend(this);
            FlowControlSetDryGateContingencyTimeoutsProfile.CheckAndSend(this);
            FlowControlSetDryGatOpenTimeDurationForBackupsProfile.CheckAndSend(this);
            FlowControlSetDryGateOperationalAndTaskModesProfile.CheckAndSend(this);
            FlowControlSetDryGateSoftPositionAndEncoderProfile.CheckAndSend(this);
            FlowControlSetDryGateReverseEncoderProfile.CheckAndSend(this);
            FlowControlSetDryGateDryCalStateProfile.CheckAndSend(this);
              

            FalconuPSetADSBLEDProfile.CheckAndSend(this);
            FalconuPSetGPSLEDProfile.CheckAndSend(this);
            FalconuPSetCPULEDProfile.CheckAndSend(this);
            FalconuPSetCloudLEDProfile.CheckAndSend(this);
            FalconuPSetCommLEDProfile.CheckAndSend(this);
            FalconuPSetSoftwareLEDProfile.CheckAndSend(this);
            FalconuPSetPowerLEDProfile.CheckAndSend(this);

            FlowControlSetLevel0EncoderProfile.CheckAndSend(this);
            FlowControlSetLevel2EncoderProfile.CheckAndSend(this);
            FlowControlSetLevel4EncoderProfile.CheckAndSend(this);
            FlowControlSetLevel6EncoderProfile.CheckAndSend(this);
            FlowControlSetLevel8EncoderProfile.CheckAndSend(this);
            FlowControlSetLevel10EncoderProfile.CheckAndSend(this);
            FlowControlSetLevel12EncoderProfile.CheckAndSend(this);
            FlowControlSetLevel14EncoderProfile.CheckAndSend(this);
            FlowControlSetLevel16EncoderProfile.CheckAndSend(this);
            FlowControlSetLevel18EncoderProfile.CheckAndSend(this);
            FlowControlSetDryCalOpenCoilProfile.CheckAndSend(this);

            LightbarSetGeneralStatusProfile.CheckAndSend(this);

            GPSSpeedProfile.CheckAndSend(this);
            ARGateDataProfile.CheckAndSend(this);

            FlowControlRequestHardwareProfile.CheckAndSend(this);
            FlowControlRequestGateCalibrationHealthProfile.CheckAndSend(this);

            FlowControlRequestGateCalibrationInfoProfile.CheckAndSend(this);
            FlowControlRequestGateSettingsProfile.CheckAndSend(this);
            FlowControlRequestPrimaryLiquidSettingsProfile.CheckAndSend(this);
            FlowControlSetPrimaryDirectLiquidCommandsProfile.CheckAndSend(this);

            FlowUpdateCalCoefficientsProfile.CheckAndSend(this);
            FlowUpdateGateSettingProfile.CheckAndSend(this);
            FlowUpdatePrimarySettingProfile.CheckAndSend(this);

            FlowUpdateGateSettingsMaxPhysicalProfile.CheckAndSend(this);

            GeneralSetDryTargetGateLevelProfile.CheckAndSend(this);

            LightbarSetDryFlowRateProfile.CheckAndSend(this);

            FalconuPSetRelayOutputProfile.CheckAndSend(this);

            DisplayBrightnessProfile.CheckAndSend(this);

            MeterateCOMProfile.CheckAndSend(this);

            TLEGSetOpModeProfile.CheckAndSend(this);
            TLEGSetSoftLatchedPositionsProfile.CheckAndSend(this);

            LightbarSetDryGateLevelsProfile.CheckAndSend(this);

            LightbarSetDailyVolumeLiquidProfile.CheckAndSend(this);
            LightbarSetDailyWeightDryProfile.CheckAndSend(this);
            LightbarSetSwathVolumeLiquidProfile.CheckAndSend(this);
            LightbarSetSwathWeightDryProfile.CheckAndSend(this);
            LightbarSetTotalVolumeLiquidProfile.CheckAndSend(this);
            LightbarSetTotalWeightDryProfile.CheckAndSend(this);
            LightbarSetPatternVolumeLiquidProfile.CheckAndSend(this);
            LightbarSetPatternWeightDryProfile.CheckAndSend(this);
            LightbarSetJobVolumeLiquidProfile.CheckAndSend(this);
            LightbarSetJobWeightDryProfile.CheckAndSend(this);

            LightbarSetSwathHeadingProfile.CheckAndSend(this);

            // SetAckUpdate is false at this point, so it simply becomes the result of this
            // CheckAndSend call.
            SetAckUpdate = SetAckUpdate | (FlowUpdateCalibrationEncoderProfile.CheckAndSend(this));

            inCAN = false;
            return true;
        }

        /// <summary>
        /// Builds one packet per warning and hands the whole list to the ADSB profile, to be sent
        /// on a later queue pass. Byte 2 is the warning index and byte 6 is 1 only on the last
        /// packet. An empty list stores an empty packet list.
        /// </summary>
        public void LightbarSetADSBWarningsForProfile(List<LightbarADSBWarningPoint> warninglist, bool sendCenterLEDColor, bool ForceSendNow)
        {
            List<CANDataPacket> plist = new List<CANDataPacket>();

            for (int i = 0; i < warninglist.Count; ++i)
            {
                CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 3, 7);
                outPacket.SetSubTypes((byte)E_LB_CANThroughSubTypes.MatrixSetIndividual, (byte)E_LB_MatrixSetIndividualSubType.ADSB);
                outPacket.SetPayloadByte((byte)i, 2);
                if (sendCenterLEDColor)
                {
                    byte isob = 0;
                    if (warninglist[i].IsObstacle)
                    {
                        // With sendCenterLEDColor set, an obstacle ORs 0x20 into the LED byte. For
                        // example, LED 5 becomes 0x25.
                        isob = 0b0010_0000;
                    }
                    outPacket.SetPayloadByte((byte)(warninglist[i].LED | isob), 3);
                }
                else
                {
                    outPacket.SetPayloadByte((byte)warninglist[i].LED, 3);
                }
                outPacket.SetPayloadByte((byte)warninglist[i].Importance, 4);
                outPacket.SetPayloadByte((byte)warninglist[i].WarningID, 5);
                outPacket.SetPayloadByte((byte)(i == (warninglist.Count - 1) ? 1 : 0), 6);
                plist.Add(outPacket);
            }
            LightbarADSBWarningsCANProfile.SetNewData(plist, ForceSendNow);
        }

        /// <summary>
        /// Queues a single packet whose index byte is 0xFF, in place of a per-warning list.
        /// </summary>
        public void LightbarClearADSBWarningsForProfile(bool ForceSendNow)
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 3, 3);
            outPacket.SetSubTypes((byte)E_LB_CANThroughSubTypes.MatrixSetIndividual, (byte)E_LB_MatrixSetIndividualSubType.ADSB);
            outPacket.SetPayloadByte(0xFF, 2);
            LightbarADSBWarningsCANProfile.SetNewData(outPacket, ForceSendNow);
        }

        /// <summary>
        /// Queues a 4-character time with a payload length of 6, or a 3-character time with a
        /// length of 5. A string of any other length queues nothing, and a null string throws.
        /// </summary>
        public void LightbarSetMatrixTimeForProfile(string s, bool ForceSendNow)
        {
            CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 3, 6);
            outPacket.SetSubTypes((byte)E_LB_CANThroughSubTypes.MatrixSetIndividual, (byte)E_LB_MatrixSetIndividualSubType.Time);

            if (s.Length == 4)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(s);
                for (int i = 0; i < 4; ++i)
                {
                    outPacket.SetPayloadByte(bytes[i], i + 2);
                }
                LightbarSetMatrixTimeProfile.SetNewData(outPacket, ForceSendNow);
            }
            else if (s.Length == 3)
            {
                // The packet was built with a length of 6, so the size is reduced here to the two
                // subtype bytes plus three characters.
                outPacket.PayloadSize = 5;
                byte[] bytes = Encoding.ASCII.GetBytes(s);
                for (int i = 0; i < 3; ++i)
                {
                    outPacket.SetPayloadByte(bytes[i], i + 2);
                }
                LightbarSetMatrixTimeProfile.SetNewData(outPacket, ForceSendNow);
            }
        }

        /// <summary>
        /// Stores a MeterateCOM packet in its profile rather than sending it. In auto mode, byte 1
        /// is 65 and the tach value follows as ASCII digits, one packet size per digit count.
        /// Otherwise byte 1 is 68 and byte 2 is 48.
        /// </summary>
        public void MeterateCOM(int Tach, bool Auto, bool ForceSendNow)
        {
            if (Auto)
            {
                string s;

                // The digit count picks the payload length, which is the count plus the subtype
                // and mode bytes. Example: Tach 345 formats as "345", and the packet is 5 bytes
                // long with '3', '4' and '5' (51, 52, 53) in bytes 2 to 4.
                if (Tach < 10)
                {
                    s = string.Format("{0,1:0}", Tach);
                    
                    CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, 3);
                    outPacket.SetSubType((byte)E_IF_CANThroughSubTypes.MeterateCOM);
                    outPacket.SetPayloadByte(65, 1);
                    outPacket.SetPayloadByte((byte)s[0], 2);

                    MeterateCOMProfile.SetNewData(outPacket, ForceSendNow);
                }
                else if (Tach < 100)
                {
                    s = string.Format("{0,2:00}", Tach);

                    CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, 4);
                    outPacket.SetSubType((byte)E_IF_CANThroughSubTypes.MeterateCOM);
                    outPacket.SetPayloadByte(65, 1);
                    outPacket.SetPayloadByte((byte)s[0], 2);
                    outPacket.SetPayloadByte((byte)s[1], 3);

                    MeterateCOMProfile.SetNewData(outPacket, ForceSendNow);
                }
                else if (Tach < 1000)
                {
                    s = string.Format("{0,3:000}", Tach);

                    CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, 5);
                    outPacket.SetSubType((byte)E_IF_CANThroughSubTypes.MeterateCOM);
                    outPacket.SetPayloadByte(65, 1);
                    outPacket.SetPayloadByte((byte)s[0], 2);
                    outPacket.SetPayloadByte((byte)s[1], 3);
                    outPacket.SetPayloadByte((byte)s[2], 4);

                    MeterateCOMProfile.SetNewData(outPacket, ForceSendNow);
                }
                else if (Tach < 10000)
                {
                    s = string.Format("{0,4:0000}", Tach);

                    CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, 6);
                    outPacket.SetSubType((byte)E_IF_CANThroughSubTypes.MeterateCOM);
                    outPacket.SetPayloadByte(65, 1);
                    outPacket.SetPayloadByte((byte)s[0], 2);
                    outPacket.SetPayloadByte((byte)s[1], 3);
                    outPacket.SetPayloadByte((byte)s[2], 4);
                    outPacket.SetPayloadByte((byte)s[3], 5);

                    MeterateCOMProfile.SetNewData(outPacket, ForceSendNow);
                }
                else
                {
                    // Values of 10000 or more use the five-digit branch, and only the first five
                    // characters of the formatted string are sent.
                    s = string.Format("{0,5:00000}", Tach);

                    CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, 7);
                    outPacket.SetSubType((byte)E_IF_CANThroughSubTypes.MeterateCOM);
                    outPacket.SetPayloadByte(65, 1);
                    outPacket.SetPayloadByte((byte)s[0], 2);
                    outPacket.SetPayloadByte((byte)s[1], 3);
                    outPacket.SetPayloadByte((byte)s[2], 4);
                    outPacket.SetPayloadByte((byte)s[3], 5);
                    outPacket.SetPayloadByte((byte)s[4], 6);

                    MeterateCOMProfile.SetNewData(outPacket, ForceSendNow);
                }
            }
            else
            {
                CANDataPacket outPacket = new CANDataPacket(E_CANModuleID.FalconuP, 5, 3);
                outPacket.SetSubType((byte)E_IF_CANThroughSubTypes.MeterateCOM);
                outPacket.SetPayloadByte(68, 1);
                outPacket.SetPayloadByte(48, 2);
                MeterateCOMProfile.SetNewData(outPacket, ForceSendNow);
            }
        }

    }
}
