/*
 * Builds and sends CAN messages that read, write and erase flash memory sections on the CPS and
 * IRS modules. CPS section B is written one 16-bit word per call. A pointer that casts to
 * CAN_Broadcast_On first rebuilds the whole word image in FlashBIntArray, including its checksum,
 * and each later call sends a word already stored there. IRS section A is written as four packets,
 * 0 to 3. Packets 0 to 2 save their payload bytes in MemorySectionAWriteBytes, and packet 3 folds
 * those bytes into one value, so the earlier packets must be built on the same status object
 * first. Every method hands its packet to SendCANMessage with both flags false and returns that
 * call's result.
 */
using System;
using System.Windows;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Model;
using Fentenor.Enums;


namespace Fentenor.Plugin.Infrastructure.Services
{ 
    public partial class CANMessageService : ICANMessageService
    {



        #region IRS Commands

        /// <summary>
        /// Issue the CANIMUCPS / DFLASH write message
        /// to write one word of the CPS flash section B memory.
        /// </summary>
        /// <param name="pointer">Index of the word to write; 0 first rebuilds the whole section B image including its checksum</param>
        /// <param name="UpdatingData">Status holding the section B image and the values it is built from</param>
        /// <returns>Result of sending the CAN message</returns>
        public bool ElvonorWriteCPSFlashBMemory(byte pointer, AIMMSCPSStatus UpdatingData)
        {
            byte[] bytes;
            int sum;

            // Only the CAN_Broadcast_On case changes the image. Any other pointer falls to
            // default, leaves FlashBIntArray as it is, and sends whatever word is already stored
            // at that index, so a word sent before a rebuild comes from earlier contents.
            switch ((E_IMU_CPS_DFLASH_SECT_B)pointer)
            {
                case E_IMU_CPS_DFLASH_SECT_B.CAN_Broadcast_On:
                    // store shorts received
                    UpdatingData.FlashBIntArray[ 0] = 1;                                        // Sec_B_id initial value
                    UpdatingData.FlashBIntArray[ 1] = 50;                                       // perGPS initial value
                    UpdatingData.FlashBIntArray[ 2] = 0;                                        // Legacy value set to 0
                    UpdatingData.FlashBIntArray[ 3] = 1000;                                     // Legacy value set to 1000
                    UpdatingData.FlashBIntArray[ 4] = 1;                                        // Legacy value set to 1
                    UpdatingData.FlashBIntArray[ 5] = 1;                                        // Legacy value set to 1
                    UpdatingData.FlashBIntArray[ 6] = 4;                                        // Vehicle type initial value
                    // The enum-typed orientations are cast to int, so the word holds the enum's
                    // underlying number.
                    UpdatingData.FlashBIntArray[ 7] = (int)(UpdatingData.Ant_Orient);            // gAnt_Orient
                    UpdatingData.FlashBIntArray[ 8] = (int)(UpdatingData.Probe_Orient);         // gProbe_Orient
                    UpdatingData.FlashBIntArray[ 9] = UpdatingData.X_GPS1;      // gXGPS1
                    UpdatingData.FlashBIntArray[10] = UpdatingData.Y_GPS1;      // gYGPS1
                    UpdatingData.FlashBIntArray[11] = UpdatingData.Z_GPS1;      // gZGPS1
                    UpdatingData.FlashBIntArray[12] = UpdatingData.X_GPS2;      // gXGPS2
                    UpdatingData.FlashBIntArray[13] = UpdatingData.Y_GPS2;      // gYGPS2
                    UpdatingData.FlashBIntArray[14] = UpdatingData.Z_GPS2;      // gZGPS2
                    UpdatingData.FlashBIntArray[15] = UpdatingData.Encl_Roll;   // gEncl_Roll
                    UpdatingData.FlashBIntArray[16] = UpdatingData.Encl_Pitch;  // gEncl_Pitch
                    UpdatingData.FlashBIntArray[17] = UpdatingData.Encl_Yaw;    // gEncl_Yaw
                    UpdatingData.FlashBIntArray[18] = 0;                                        // gNBlind
                    UpdatingData.FlashBIntArray[19] = 0;                                        // gVerifySurv (0=Off)
                    // store floats received
                    bytes = new byte[4];
                    // Each value is narrowed to a 32-bit float and split into two words, lower
                    // bytes first. BitConverter follows machine byte order; on a little-endian
                    // host, 1.0f gives bytes 00 00 80 3F, so word 20 becomes 0x0000 and word 21
                    // becomes 0x3F80.
                    bytes = BitConverter.GetBytes((float)UpdatingData.ETA_Dyn);         // # = (float) ETA_Dyn
                    UpdatingData.FlashBIntArray[20] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[21] = (bytes[3] << 8) + bytes[2];   // high word
                    // Each following float fills the next pair of words in the same low-then-high
                    // order, so the pair indices must stay in step with the order the module reads
                    // them.
                    bytes = BitConverter.GetBytes((float)UpdatingData.CP0);         // # = (float) CP0
                    UpdatingData.FlashBIntArray[22] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[23] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.CP_Alpha);    // gCP_Alpha = (float) CP_Alpha
                    UpdatingData.FlashBIntArray[24] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[25] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.CP_Beta);     // gCP_Beta = (float) CP_Beta
                    UpdatingData.FlashBIntArray[26] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[27] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.B0);          // gBaseline_XYZ[0] = (float) B0
                    UpdatingData.FlashBIntArray[28] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[29] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.B_Alpha);     // gBaseline_XYZ[1] = (float) B_Alpha
                    UpdatingData.FlashBIntArray[30] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[31] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.B_Beta);      // gBaseline_XYZ[2] = (float) B_Beta
                    UpdatingData.FlashBIntArray[32] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[33] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.A0);          // gBaseline_RPY[0] = (float) A0
                    UpdatingData.FlashBIntArray[34] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[35] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.A_Alpha);     // gBaseline_RPY[1] = (float) A_Alpha
                    UpdatingData.FlashBIntArray[36] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[37] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.A_Beta);      // gBaseline_RPY[2] = (float) A_Beta
                    UpdatingData.FlashBIntArray[38] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[39] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.Phi_Offset);  // gEnclAngleOffsets[0] = (float) Phi_Offset
                    UpdatingData.FlashBIntArray[40] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[41] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.Theta_Offset);// gEnclAngleOffsets[1] = (float) Theta_Offset
                    UpdatingData.FlashBIntArray[42] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[43] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.PSI_Offset);  // gEnclAngleOffsets[2] = (float) PSI_Offset
                    UpdatingData.FlashBIntArray[44] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[45] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.Baseline);    // # = (float) Baseline
                    UpdatingData.FlashBIntArray[46] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[47] = (bytes[3] << 8) + bytes[2];   // high word
                    // The last float pair ends at word 51, which is the upper bound the checksum
                    // loop below relies on.
                    bytes = BitConverter.GetBytes((float)UpdatingData.ADP_OFF_X);   // # = (float) ADP_OFF_X
                    UpdatingData.FlashBIntArray[48] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[49] = (bytes[3] << 8) + bytes[2];   // high word
                    bytes = BitConverter.GetBytes((float)UpdatingData.ADP_OFF_Y);   // # = (float) ADP_OFF_Y
                    UpdatingData.FlashBIntArray[50] = (bytes[1] << 8) + bytes[0];   // low word
                    UpdatingData.FlashBIntArray[51] = (bytes[3] << 8) + bytes[2];   // high word
                    // The checksum is the plain sum of words 0 to 51, kept to its low 16 bits so
                    // it fits one word. For example, a total of 70000 (0x11170) is stored as
                    // 0x1170, or 4464. A negative word contributes its two's-complement value
                    // before the mask.
                    sum = 0;
                    for (int i = 0; i < 52; i++)
                        sum += UpdatingData.FlashBIntArray[i];
                    sum &= 0x0000ffff;
                    UpdatingData.FlashBIntArray[52] = sum;

                    // Words 53 to 55 come after the checksum, so they are zeroed but not summed.
                    UpdatingData.FlashBIntArray[53] = 0;     // Unused
                    UpdatingData.FlashBIntArray[54] = 0;     // Unused
                    UpdatingData.FlashBIntArray[55] = 0;     // Unused
                    break;

                default:
                    break;
            }
            // Payload bytes 1 to 4 carry the word index, a zero pad byte, then the word's low and
            // high bytes, which matches the declared length of 5.
            var CANPkt = new CANDataPacket(E_CANModuleID.AIMMSCPS,
                                           0,
                                           5);
            CANPkt.SetSubType((byte)E_CANCPSSubType.CANCPSSubTypeDFLASHWrite);
            // set pointer
            CANPkt.SetPayloadByte(pointer, 1);
            // padding
            CANPkt.SetPayloadByte(0, 2);
            // set LSB from element at given array element
            CANPkt.SetPayloadByte((byte)(UpdatingData.FlashBIntArray[pointer] & 0xFF), 3);
            // set MSB from element at given array element
            CANPkt.SetPayloadByte((byte)((UpdatingData.FlashBIntArray[pointer] & 0xFF00) >> 8), 4);
            // no immediate response expected, so DataThread is used
            return SendCANMessage(CANPkt, false, false);
        }



        /// <summary>
        /// The erase packet has length 1 and carries only the DFLASHErase subtype, with no address
        /// or data, and is sent to the CPS module.
        /// </summary>
        public bool ElvonorEraseProgramCPSFlashMemory()
        {
            var CANPkt = new CANDataPacket(E_CANModuleID.AIMMSCPS,
               0,
               1);
            CANPkt.SetSubType((byte)E_CANCPSSubType.CANCPSSubTypeDFLASHErase);
            return SendCANMessage(CANPkt, false, false);
        }


        /// <summary>
        /// A manufacturing read for one IRS section A packet: the subtype plus the packet index in
        /// payload byte 1. The returned bool reports only the send, not the data read back.
        /// </summary>
        public bool ElvonorRequestIRSFlashAMemory(byte pointer)
        {
            CANDataPacket CANPkt = new CANDataPacket(E_CANModuleID.CANIMUIRSL,
                0,
                (2));
            CANPkt.SetSubType((byte)E_CANMessageSubType.CANIRSSubTypeMfgRead);
            CANPkt.SetPayloadByte(pointer, 1);
            return SendCANMessage(CANPkt, false, false);
        }

        public bool ElvonorWriteIRSFlashAMemory(byte pointer, AIMMSIRSStatus UpdatingData)
        {

            // If the pointer is not 0 to 3, this length-8 packet is sent without a subtype or
            // payload being set on it.
            var CANPkt = new CANDataPacket(E_CANModuleID.CANIMUIRSL, 0, 8);
            switch (pointer)
            {
                // Packet 0 layout: byte 1 is the index, bytes 2 and 3 are SN with the low byte
                // first, 4 and 5 are month and day, and 6 and 7 are the year with the low byte
                // first. SN 1234 (0x04D2) goes out as 0xD2, 0x04.
                case 0:
                    CANPkt = new CANDataPacket(E_CANModuleID.CANIMUIRSL, 0, 8);
                    CANPkt.SetSubType((byte)E_CANMessageSubType.CANIRSSubTypeMfgWrite);
                    CANPkt.SetPayloadByte(0, 1);
                    CANPkt.SetPayloadByte((byte)(UpdatingData.SN & 0xFF), 2);       // LSB
                    CANPkt.SetPayloadByte((byte)((UpdatingData.SN >> 8) & 0xFF), 3);      // MSB
                    CANPkt.SetPayloadByte((byte)UpdatingData.Mfg_Date_Month, 4);
                    CANPkt.SetPayloadByte((byte)UpdatingData.Mfg_Date_Day, 5);
                    CANPkt.SetPayloadByte((byte)(UpdatingData.Mfg_Date_Year & 0xFF), 6);      // LSB
                    CANPkt.SetPayloadByte((byte)((UpdatingData.Mfg_Date_Year >> 8) & 0xFF), 7);     // MSB
                    // Payload bytes 2 to 7 are copied to slots 0 to 5 so packet 3 can fold them in
                    // later without rebuilding this packet.
                    UpdatingData.MemorySectionAWriteBytes[0] = CANPkt.PayloadBytes[2];
                    UpdatingData.MemorySectionAWriteBytes[1] = CANPkt.PayloadBytes[3];
                    UpdatingData.MemorySectionAWriteBytes[2] = CANPkt.PayloadBytes[4];
                    UpdatingData.MemorySectionAWriteBytes[3] = CANPkt.PayloadBytes[5];
                    UpdatingData.MemorySectionAWriteBytes[4] = CANPkt.PayloadBytes[6];
                    UpdatingData.MemorySectionAWriteBytes[5] = CANPkt.PayloadBytes[7];
                    break;
                case 1:
                    // Packet 1 is shorter (length 5): two fixed letter bytes and Serial_2 cut to
                    // its low byte, saved in slots 6 to 8.
                    CANPkt = new CANDataPacket(E_CANModuleID.CANIMUIRSL, 0, 5);
                    CANPkt.SetSubType((byte)E_CANMessageSubType.CANIRSSubTypeMfgWrite);
                    CANPkt.SetPayloadByte(1, 1);
                    CANPkt.SetPayloadByte(0x49/*'I'*/, 2);
                    CANPkt.SetPayloadByte(0x52/*'R'*/, 3);
                    CANPkt.SetPayloadByte((byte)(UpdatingData.Serial_2), 4);
                    UpdatingData.MemorySectionAWriteBytes[6] = CANPkt.PayloadBytes[2];
                    UpdatingData.MemorySectionAWriteBytes[7] = CANPkt.PayloadBytes[3];
                    UpdatingData.MemorySectionAWriteBytes[8] = CANPkt.PayloadBytes[4];
                    break;
                case 2:
                    CANPkt = new CANDataPacket(E_CANModuleID.CANIMUIRSL, 0, 8);
                    CANPkt.SetSubType((byte)E_CANMessageSubType.CANIRSSubTypeMfgWrite);
                    CANPkt.SetPayloadByte(2, 1);
                    // Packet 2 carries the calibration date in the same month, day, low-year,
                    // high-year order as packet 0's manufacturing date.
                    CANPkt.SetPayloadByte((byte)UpdatingData.Cal_Date_Month, 2);
                    CANPkt.SetPayloadByte((byte)UpdatingData.Cal_Date_Day, 3);
                    CANPkt.SetPayloadByte((byte)(UpdatingData.Cal_Date_Year & 0xFF), 4);      // LSB
                    CANPkt.SetPayloadByte((byte)((UpdatingData.Cal_Date_Year >> 8) & 0xFF), 5);     // MSB
                    // HW_Version is recomputed from its two parts and stored back on the status
                    // object. It is then scaled by 100 and rounded, because truncation could turn
                    // a product landing just below a whole number into the wrong value. HW_Ver1 =
                    // 2 and HW_Ver2 = 5 give 2.05, which becomes 205, sent as 0xCD, 0x00.
                    UpdatingData.HW_Version = (double)(UpdatingData.HW_Ver1 + (UpdatingData.HW_Ver2 / 100.0));
                    int t = (int)Math.Round(UpdatingData.HW_Version * 100.0);
                    CANPkt.SetPayloadByte((byte)(t & 0xFF), 6);      // LSB
                    CANPkt.SetPayloadByte((byte)((t >> 8) & 0xFF), 7);     // MSB
                    // Packet 2's data bytes go into slots 9 to 14, after packet 0's and packet
                    // 1's.
                    UpdatingData.MemorySectionAWriteBytes[9] = CANPkt.PayloadBytes[2];
                    UpdatingData.MemorySectionAWriteBytes[10] = CANPkt.PayloadBytes[3];
                    UpdatingData.MemorySectionAWriteBytes[11] = CANPkt.PayloadBytes[4];
                    UpdatingData.MemorySectionAWriteBytes[12] = CANPkt.PayloadBytes[5];
                    UpdatingData.MemorySectionAWriteBytes[13] = CANPkt.PayloadBytes[6];
                    UpdatingData.MemorySectionAWriteBytes[14] = CANPkt.PayloadBytes[7];
                    break;
                case 3:
                    CANPkt = new CANDataPacket(E_CANModuleID.CANIMUIRSL, 0, 6);
                    CANPkt.SetSubType((byte)E_CANMessageSubType.CANIRSSubTypeMfgWrite);
                    CANPkt.SetPayloadByte(3, 1);
                    // The constant is multiplied by 8, and every saved byte from packets 0 to 2 is
                    // added. High bytes (slots 1, 5, 12 and 14) are multiplied by 256, so each
                    // two-byte field adds its full 16-bit value; for example, SN 1234 adds 0xD2 +
                    // 0x04 × 256 = 1234. Stale values are used if packets 0 to 2 were not built
                    // first on this same status.
                    uint MfgPN = 42405;     //  This represents the value having some hardwired part numbering rules (C 130  PN used is 42405)
                    MfgPN *= 8;
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[0];
                    MfgPN += (uint)(UpdatingData.MemorySectionAWriteBytes[1] * 256);
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[2];
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[3];
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[4];
                    MfgPN += (uint)(UpdatingData.MemorySectionAWriteBytes[5] * 256);
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[6];
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[7];
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[8];
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[9];
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[10];
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[11];
                    MfgPN += (uint)(UpdatingData.MemorySectionAWriteBytes[12] * 256);
                    MfgPN += UpdatingData.MemorySectionAWriteBytes[13];
                    MfgPN += (uint)(UpdatingData.MemorySectionAWriteBytes[14] * 256);
                    // The 32-bit result goes into payload bytes 2 to 5 with the lowest byte first.
                    // Each shift by 8 brings the next byte down into the low eight bits.
                    CANPkt.SetPayloadByte((byte)(MfgPN & 0xFF), 2);
                    MfgPN >>= 8;
                    CANPkt.SetPayloadByte((byte)(MfgPN & 0xFF), 3);
                    MfgPN >>= 8;
                    CANPkt.SetPayloadByte((byte)(MfgPN & 0xFF), 4);
                    MfgPN >>= 8;
                    CANPkt.SetPayloadByte((byte)(MfgPN & 0xFF), 5);
                    break;

            }
            // The single send covers whichever packet the switch left in CANPkt.
            return SendCANMessage(CANPkt, false, false);
        }


        /// <summary>
        /// An IRS request with the CPSConfig subtype. The index is sent as two bytes, low byte
        /// first, so only its low 16 bits go out; 300 (0x012C) is sent as 0x2C, 0x01.
        /// </summary>
        public bool ElvonorRequestIRSFlashBMemory(int pointer)
        {
            CANDataPacket CANPkt = new CANDataPacket(E_CANModuleID.CANIMUIRSL,
                0,
                3);
            CANPkt.SetSubType((byte)E_CANMessageSubType.CANIRSSubTypeCPSConfig);
            CANPkt.SetPayloadByte((byte)(pointer & 0xFF), 1);
            CANPkt.SetPayloadByte((byte)((pointer >> 8) & 0xFF), 2);
            return SendCANMessage(CANPkt, false, false);
        }

        #endregion








    }




}
