/*
 * Packs the IMU calibration values held in an AIMMSIRSStatus into a table of 16-bit words and
 * sends one word of it over CAN as a flash block B write request. When the pointer equals the
 * sensor-check entry for the chosen sensor family, UpdatingData.FlashBIntArray is rebuilt first:
 * header words, each value split into low and high words, an additive 16-bit checksum and a
 * cleared status word. Any other pointer sends whatever word already sits at that index. The
 * packet carries the pointer, a zero byte and the two bytes of FlashBIntArray[pointer], and
 * SendCANMessage's result is returned.
 */
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.IO.Ports;
using System.Net.Sockets;
using Prism.Logging;
using System.Collections.Concurrent;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class CANMessageService : ICANMessageService
    {
#region "Elvonor IRS CAN Messages and Commands - ran by HOST"
        /// <summary>
        /// Send FlashB Command to IRS CAN Unit, reconstruct to header, payload and checksum
        /// </summary>
        public bool ElvonorWriteIRSFlashBMemory ( byte pointer, E_IMUSensorType Type, AIMMSIRSStatus UpdatingData )
        {
            CANDataPacket msg = default(CANDataPacket);

            // Only SiliconSensing takes this branch; every other sensor type, whatever its value,
            // falls to the else branch and its shorter table, whose checksum sits at index 166
            // instead of 226. Neither branch builds or sends the packet. That happens after both,
            // so every call sends exactly one packet, whatever the type and pointer, and whether
            // or not a rebuild ran.
            if ( Type == E_IMUSensorType.SiliconSensing )
            {
                // The byte pointer is cast straight to the Silicon Sensing section-B enum. A value
                // with no named member is still a legal cast and simply reaches the default case.
                // Only the sensor-check member triggers a rebuild, so any other pointer sends a
                // word from the table exactly as an earlier call or other code left it.
                switch ( (E_IMU_IRS_SILICON_SENSING_DFLASH_SECT_B)pointer )
                {
                    // A sensor-check request sends from freshly packed data. Indices 0 through 226
                    // and index 228 are overwritten from the current fields of UpdatingData, while
                    // index 227 is neither written nor summed. FlashBIntArray must hold at least
                    // 229 entries. With fewer, the write to index 228 throws
                    // IndexOutOfRangeException after the earlier words have already been replaced,
                    // and no packet is sent. Nothing here locks UpdatingData, so the table is
                    // changed in place while other code may read it.
                    case E_IMU_IRS_SILICON_SENSING_DFLASH_SECT_B.IRS_SSNTC_DFLASH_SECT_B_SENSOR_CHECK:
                        {
                            // Each GetBytes call below assigns a new four-byte array to this
                            // variable. It is only read right after each call, so no bytes carry
                            // over from one value to the next.
                            byte[] ByteArray;
                            // An int is ample. At most 226 words of at most 65535 each give
                            // 14,810,910, far below int.MaxValue, so the sum cannot overflow
                            // before it is masked.
                            int CheckSum;

                            // Header words 0 to 9 are written before any calibration word and are
                            // included in the checksum. Word 0 is always 1, and word 1 is the
                            // numeric value of the Silicon Sensing sensor-type member. The else
                            // branch writes the MTi1 member at this index instead.
                            UpdatingData.FlashBIntArray[0] = 1;
                            UpdatingData.FlashBIntArray[1] = (int)E_IMU_IRS_SILICON_SENSING_SENSOR_TYPE.SILICON_SENSING;
                            // FILTER_FREQ is copied without any range check. The checksum adds its
                            // full int value, but a payload can only ever carry its low 16 bits,
                            // because only two bytes of a word are sent.
                            UpdatingData.FlashBIntArray[2] = UpdatingData.FILTER_FREQ;
                            UpdatingData.FlashBIntArray[3] = 0;    // configuraiton bits; here all zeros
                            // Words 4 through 9, like word 3, are set to zero on every rebuild.
                            // They never keep older contents and add nothing to the checksum.
                            UpdatingData.FlashBIntArray[4] = 0;    // Not used
                            UpdatingData.FlashBIntArray[5] = 0;    // Not used
                            UpdatingData.FlashBIntArray[6] = 0;    // Not used
                            UpdatingData.FlashBIntArray[7] = 0;    // Not used
                            UpdatingData.FlashBIntArray[8] = 0;    // Not used
                            UpdatingData.FlashBIntArray[9] = 0;    // Not used

                            ByteArray = new byte[4];

                            // Each float becomes two words. Bytes 0 and 1 of BitConverter's output
                            // form the first word, and bytes 2 and 3 form the second. On a
                            // little-endian host this puts the low half of the IEEE 754 bit
                            // pattern first. For example, 1.0f is 0x3F800000, with bytes 00 00 80
                            // 3F, so word 10 is 0 and word 11 is 0x3F80 = 16256. On a big-endian
                            // host the byte order, and therefore both words, would come out
                            // reversed.
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AX[0] );
                            // Bytes are unsigned, so the result always lies between 0 and 65535
                            // and is never negative. Adding the shifted high byte gives the same
                            // value as OR-ing it, because the two bytes occupy separate bits.
                            UpdatingData.FlashBIntArray[10] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            // On a little-endian host this word holds the sign bit, the exponent
                            // and the top seven mantissa bits. A negative value therefore always
                            // has a high word of 32768 or more: -2.5f, which is 0xC0200000, gives
                            // 0xC020 = 49184 here and 0 in the word before.
                            UpdatingData.FlashBIntArray[11] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            // Element k of CAL_ORX_AX goes to words 10 + 2k and 11 + 2k, filling
                            // words 10 through 29. Element 1 lands on words 12 and 13. The array
                            // needs at least ten elements; reading past its end throws part way
                            // through the rebuild, leaving earlier words already replaced.
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AX[1] );
                            // Signed zeros differ in the table. 0.0f packs as two zero words,
                            // while -0.0f, whose bit pattern is 0x80000000, packs as 0 and 0x8000
                            // = 32768. The two therefore give different checksums even though they
                            // compare equal as floats.
                            UpdatingData.FlashBIntArray[12] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[13] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            // The (Single) cast rounds a wider value to float precision before
                            // splitting. A double 0.1 becomes 0.1f, bit pattern 0x3DCCCCCD, giving
                            // words 0xCCCD = 52429 and 0x3DCC = 15820. A double beyond the float
                            // range becomes infinity, packed as 0 and 0x7F80 = 32640.
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AX[2] );
                            UpdatingData.FlashBIntArray[14] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[15] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AX[3] );
                            UpdatingData.FlashBIntArray[16] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[17] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            // NaN and infinity are packed bit for bit like any other value.
                            // Nothing in the rebuild rejects them, so whatever a calibration field
                            // holds reaches the table unchanged apart from rounding to float.
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AX[4] );
                            UpdatingData.FlashBIntArray[18] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[19] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AX[5] );
                            UpdatingData.FlashBIntArray[20] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[21] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AX[6] );
                            UpdatingData.FlashBIntArray[22] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[23] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AX[7] );
                            UpdatingData.FlashBIntArray[24] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[25] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AX[8] );
                            UpdatingData.FlashBIntArray[26] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[27] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AX[9] );
                            UpdatingData.FlashBIntArray[28] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[29] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            // CAL_ORX_AY follows directly at base 30, in words 30 through 49;
                            // element 3 maps to words 36 and 37. Every block's indices are
                            // literals, so inserting or removing a value means renumbering every
                            // later block and moving the checksum bounds with them.
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AY[0] );
                            UpdatingData.FlashBIntArray[30] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[31] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AY[1] );
                            UpdatingData.FlashBIntArray[32] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[33] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AY[2] );
                            UpdatingData.FlashBIntArray[34] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[35] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AY[3] );
                            UpdatingData.FlashBIntArray[36] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[37] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AY[4] );
                            UpdatingData.FlashBIntArray[38] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[39] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AY[5] );
                            UpdatingData.FlashBIntArray[40] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[41] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AY[6] );
                            UpdatingData.FlashBIntArray[42] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[43] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AY[7] );
                            UpdatingData.FlashBIntArray[44] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[45] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AY[8] );
                            UpdatingData.FlashBIntArray[46] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[47] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_AY[9] );
                            UpdatingData.FlashBIntArray[48] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[49] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            // ORX Gyro cals
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_GYRO[0] );
                            // CAL_ORX_GYRO fills words 50 through 69, so element 9 ends on word
                            // 69. The ORX group thus takes sixty words, three blocks of ten floats
                            // at two words each, and the next group starts at 70.
                            UpdatingData.FlashBIntArray[50] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[51] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_GYRO[1] );
                            UpdatingData.FlashBIntArray[52] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[53] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_GYRO[2] );
                            UpdatingData.FlashBIntArray[54] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[55] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_GYRO[3] );
                            UpdatingData.FlashBIntArray[56] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[57] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_GYRO[4] );
                            UpdatingData.FlashBIntArray[58] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[59] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_GYRO[5] );
                            UpdatingData.FlashBIntArray[60] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[61] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_GYRO[6] );
                            UpdatingData.FlashBIntArray[62] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[63] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_GYRO[7] );
                            UpdatingData.FlashBIntArray[64] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[65] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_GYRO[8] );
                            UpdatingData.FlashBIntArray[66] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[67] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORX_GYRO[9] );
                            UpdatingData.FlashBIntArray[68] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[69] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            // ORY accelerometer cals
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AX[0] );
                            // CAL_ORY_AX opens the ORY group in words 70 through 89. Element 5,
                            // for instance, maps to 70 + 10 = 80 and 81.
                            UpdatingData.FlashBIntArray[70] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[71] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AX[1] );
                            UpdatingData.FlashBIntArray[72] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[73] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AX[2] );
                            UpdatingData.FlashBIntArray[74] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[75] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AX[3] );
                            UpdatingData.FlashBIntArray[76] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[77] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AX[4] );
                            UpdatingData.FlashBIntArray[78] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[79] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AX[5] );
                            UpdatingData.FlashBIntArray[80] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[81] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AX[6] );
                            UpdatingData.FlashBIntArray[82] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[83] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AX[7] );
                            UpdatingData.FlashBIntArray[84] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[85] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AX[8] );
                            UpdatingData.FlashBIntArray[86] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[87] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AX[9] );
                            UpdatingData.FlashBIntArray[88] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[89] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            // ORY accelerometer cals
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AY[0] );
                            // CAL_ORY_AY fills words 90 through 109. Element 9 gives words 108 and
                            // 109, the last two before the ORY gyro block.
                            UpdatingData.FlashBIntArray[90] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[91] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AY[1] );
                            UpdatingData.FlashBIntArray[92] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[93] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AY[2] );
                            UpdatingData.FlashBIntArray[94] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[95] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AY[3] );
                            UpdatingData.FlashBIntArray[96] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[97] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AY[4] );
                            UpdatingData.FlashBIntArray[98] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[99] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AY[5] );
                            UpdatingData.FlashBIntArray[100] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[101] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AY[6] );
                            UpdatingData.FlashBIntArray[102] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[103] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AY[7] );
                            UpdatingData.FlashBIntArray[104] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[105] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AY[8] );
                            UpdatingData.FlashBIntArray[106] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[107] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_AY[9] );
                            UpdatingData.FlashBIntArray[108] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[109] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            //// ORY Gyro cals
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_GYRO[0] );
                            // CAL_ORY_GYRO fills words 110 through 129. This closes the ORY group
                            // sixty words after its start, the same span the ORX group used.
                            UpdatingData.FlashBIntArray[110] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[111] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_GYRO[1] );
                            UpdatingData.FlashBIntArray[112] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[113] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_GYRO[2] );
                            UpdatingData.FlashBIntArray[114] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[115] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_GYRO[3] );
                            UpdatingData.FlashBIntArray[116] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[117] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_GYRO[4] );
                            UpdatingData.FlashBIntArray[118] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[119] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_GYRO[5] );
                            UpdatingData.FlashBIntArray[120] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[121] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_GYRO[6] );
                            UpdatingData.FlashBIntArray[122] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[123] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_GYRO[7] );
                            UpdatingData.FlashBIntArray[124] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[125] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_GYRO[8] );
                            UpdatingData.FlashBIntArray[126] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[127] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORY_GYRO[9] );
                            UpdatingData.FlashBIntArray[128] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[129] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            //// ORZ Accelerometer cals
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AX[0] );
                            // CAL_ORZ_AX fills words 130 through 149. The ORZ group repeats the
                            // AX, AY, GYRO order of the other two groups, and the three groups
                            // start at 10, 70 and 130.
                            UpdatingData.FlashBIntArray[130] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[131] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AX[1] );
                            UpdatingData.FlashBIntArray[132] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[133] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AX[2] );
                            UpdatingData.FlashBIntArray[134] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[135] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AX[3] );
                            UpdatingData.FlashBIntArray[136] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[137] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AX[4] );
                            UpdatingData.FlashBIntArray[138] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[139] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AX[5] );
                            UpdatingData.FlashBIntArray[140] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[141] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AX[6] );
                            UpdatingData.FlashBIntArray[142] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[143] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AX[7] );
                            UpdatingData.FlashBIntArray[144] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[145] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AX[8] );
                            UpdatingData.FlashBIntArray[146] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[147] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AX[9] );
                            UpdatingData.FlashBIntArray[148] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[149] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AY[0] );
                            // CAL_ORZ_AY fills words 150 through 169. Element 2 maps to 150 + 4 =
                            // 154 and 155.
                            UpdatingData.FlashBIntArray[150] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[151] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AY[1] );
                            UpdatingData.FlashBIntArray[152] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[153] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AY[2] );
                            UpdatingData.FlashBIntArray[154] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[155] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AY[3] );
                            UpdatingData.FlashBIntArray[156] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[157] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AY[4] );
                            UpdatingData.FlashBIntArray[158] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[159] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AY[5] );
                            UpdatingData.FlashBIntArray[160] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[161] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AY[6] );
                            UpdatingData.FlashBIntArray[162] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[163] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AY[7] );
                            UpdatingData.FlashBIntArray[164] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[165] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AY[8] );
                            UpdatingData.FlashBIntArray[166] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[167] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_AY[9] );
                            UpdatingData.FlashBIntArray[168] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[169] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            //// ORZ Gyro cals
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_GYRO[0] );
                            // CAL_ORZ_GYRO fills words 170 through 189. It is the last of nine
                            // ten-element blocks, which together use 180 words from index 10
                            // onward.
                            UpdatingData.FlashBIntArray[170] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[171] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_GYRO[1] );
                            UpdatingData.FlashBIntArray[172] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[173] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_GYRO[2] );
                            UpdatingData.FlashBIntArray[174] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[175] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_GYRO[3] );
                            UpdatingData.FlashBIntArray[176] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[177] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_GYRO[4] );
                            UpdatingData.FlashBIntArray[178] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[179] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_GYRO[5] );
                            UpdatingData.FlashBIntArray[180] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[181] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_GYRO[6] );
                            UpdatingData.FlashBIntArray[182] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[183] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_GYRO[7] );
                            UpdatingData.FlashBIntArray[184] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[185] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_GYRO[8] );
                            UpdatingData.FlashBIntArray[186] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[187] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ORZ_GYRO[9] );
                            UpdatingData.FlashBIntArray[188] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[189] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            // MU data
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_MU_1[0] );
                            // The MU arrays are read only at indices 0 to 2, so each needs just
                            // three elements. CAL_MU_1 takes words 190 to 195, CAL_MU_2 words 196
                            // to 201, and CAL_MU_3 words 202 to 207. The MTi branch stores the
                            // same fields, but starting at word 130.
                            UpdatingData.FlashBIntArray[190] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[191] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_MU_1[1] );
                            UpdatingData.FlashBIntArray[192] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[193] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_MU_1[2] );
                            UpdatingData.FlashBIntArray[194] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[195] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_MU_2[0] );
                            UpdatingData.FlashBIntArray[196] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[197] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_MU_2[1] );
                            UpdatingData.FlashBIntArray[198] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[199] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_MU_2[2] );
                            UpdatingData.FlashBIntArray[200] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[201] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_MU_3[0] );
                            UpdatingData.FlashBIntArray[202] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[203] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_MU_3[1] );
                            UpdatingData.FlashBIntArray[204] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[205] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_MU_3[2] );
                            UpdatingData.FlashBIntArray[206] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[207] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            // ETA data
                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ETA_1[0] );
                            // The ETA arrays follow the MU pattern. CAL_ETA_1 takes words 208 to
                            // 213, CAL_ETA_2 words 214 to 219, and CAL_ETA_3 words 220 to 225.
                            // This makes 225 the last data word, which fixes the checksum loop
                            // bound at 226.
                            UpdatingData.FlashBIntArray[208] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[209] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ETA_1[1] );
                            UpdatingData.FlashBIntArray[210] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[211] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ETA_1[2] );
                            UpdatingData.FlashBIntArray[212] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[213] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ETA_2[0] );
                            UpdatingData.FlashBIntArray[214] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[215] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ETA_2[1] );
                            UpdatingData.FlashBIntArray[216] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[217] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ETA_2[2] );
                            UpdatingData.FlashBIntArray[218] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[219] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ETA_3[0] );
                            UpdatingData.FlashBIntArray[220] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[221] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ETA_3[1] );
                            UpdatingData.FlashBIntArray[222] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[223] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );

                            ByteArray = BitConverter.GetBytes( (Single)UpdatingData.CAL_ETA_3[2] );
                            // CAL_ETA_3[2] is the final value packed in this branch. Its high
                            // word, at index 225, is the last word the checksum loop below reads.
                            UpdatingData.FlashBIntArray[224] = ( ( ByteArray[1] << 8 ) + ByteArray[0] );
                            UpdatingData.FlashBIntArray[225] = ( ( ByteArray[3] << 8 ) + ByteArray[2] );


                            // The checksum is the plain sum of words 0 through 225, header
                            // included, computed only after every one of them is written;
                            // computing it earlier would miss words written afterwards. With every
                            // calibration value zero, all data words are zero, so the checksum is
                            // just 1 plus the sensor-type value plus FILTER_FREQ, masked to 16
                            // bits.
                            CheckSum = 0;
                            // The bound 226 is the first index after the last data word. If a
                            // block is added or removed, this bound and the checksum index must
                            // move together with it.
                            for ( int i = 0; i < 226; i++ )
                            {
                                // Every word added is non-negative, apart from a negative
                                // FILTER_FREQ, so the running sum only grows. The header words
                                // count just like the calibration words.
                                CheckSum = CheckSum + UpdatingData.FlashBIntArray[i];
                            }

                            // Masking keeps the low 16 bits, so the checksum fits one word and
                            // therefore two payload bytes. For example, a sum of 70000 becomes
                            // 70000 - 65536 = 4464.
                            CheckSum = ( CheckSum & 0xFFFF );

                            // The checksum goes directly after the data, at index 226, and is not
                            // itself summed. Index 227 is skipped and keeps whatever it held
                            // before this call.
                            UpdatingData.FlashBIntArray[226] = CheckSum;

                            //  Set process status to idle
                            UpdatingData.FlashBIntArray[228] = 0;
                        }
                        // After this break, control reaches the packet code below. A sensor-check
                        // call therefore sends the word found at the sensor-check pointer's own
                        // index in the table it has just rebuilt.
                        break;

                    // Any other Silicon Sensing pointer, named or not, leaves the table untouched.
                    // The word sent is the one already stored at that index, so it is only current
                    // if a rebuild ran after the calibration fields last changed.
                    default:
                        break;
                }
            }
            else
            {
                // The pointer is cast the same way for every non-Silicon sensor type, using the
                // MTi section-B enum. Again, only its sensor-check member rebuilds the table.
                switch ( (E_IMU_IRS_MTi_DFLASH_SECT_B)pointer )
                {
                    // This layout ends sooner. Data occupies words 10 through 165, the checksum
                    // sits at 166 and the status word at 167, so FlashBIntArray needs at least 168
                    // entries. Words from 168 upward are left unchanged, including any written by
                    // an earlier Silicon Sensing rebuild of the same object.
                    case E_IMU_IRS_MTi_DFLASH_SECT_B.IRS_MTi_DFLASH_SECT_B_SENSOR_CHECK:
                        {
                            byte[] ByteArray;
                            // An int is ample here too. At most 166 words of at most 65535 each
                            // give 10,878,810.
                            int CheckSum;
                            
                            // The header matches the other branch except word 1, which holds the
                            // MTi1 sensor-type value. Word 2 again takes FILTER_FREQ, and words 3
                            // to 9 are zero.
                            UpdatingData.FlashBIntArray[0] = 1;
                            UpdatingData.FlashBIntArray[1] = (int)E_IMU_IRS_MTi_SENSOR_TYPE.MTi1;
                            UpdatingData.FlashBIntArray[2] = UpdatingData.FILTER_FREQ;
                            UpdatingData.FlashBIntArray[3] = 0;    // configuraiton bits; here all zeros
                            UpdatingData.FlashBIntArray[4] = 0;    // Not used
                            UpdatingData.FlashBIntArray[5] = 0;    // Not used
                            UpdatingData.FlashBIntArray[6] = 0;    // Not used
                            UpdatingData.FlashBIntArray[7] = 0;    // Not used
                            UpdatingData.FlashBIntArray[8] = 0;    // Not used
                            UpdatingData.FlashBIntArray[9] = 0;    // Not used
                            
                            ByteArray = new byte[4];
                            
                            // This layout has one set of axis blocks instead of three groups.
                            // Element k of CAL_A_X goes to words 10 + 2k and 11 + 2k, filling
                            // words 10 through 29, with the same low-word-first split and the same
                            // float rounding as the Silicon Sensing branch.
                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_X[0]);
                            UpdatingData.FlashBIntArray[10] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[11] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_X[1]);
                            UpdatingData.FlashBIntArray[12] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[13] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_X[2]);
                            UpdatingData.FlashBIntArray[14] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[15] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_X[3]);
                            UpdatingData.FlashBIntArray[16] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[17] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_X[4]);
                            UpdatingData.FlashBIntArray[18] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[19] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_X[5]);
                            UpdatingData.FlashBIntArray[20] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[21] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_X[6]);
                            UpdatingData.FlashBIntArray[22] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[23] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_X[7]);
                            UpdatingData.FlashBIntArray[24] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[25] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_X[8]);
                            UpdatingData.FlashBIntArray[26] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[27] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_X[9]);
                            UpdatingData.FlashBIntArray[28] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[29] = ((ByteArray[3] << 8) + ByteArray[2]);

                            // CAL_A_Y fills words 30 through 49. Element 4 lands on 38 and 39.
                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Y[0]);
                            UpdatingData.FlashBIntArray[30] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[31] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Y[1]);
                            UpdatingData.FlashBIntArray[32] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[33] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Y[2]);
                            UpdatingData.FlashBIntArray[34] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[35] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Y[3]);
                            UpdatingData.FlashBIntArray[36] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[37] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Y[4]);
                            UpdatingData.FlashBIntArray[38] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[39] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Y[5]);
                            UpdatingData.FlashBIntArray[40] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[41] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Y[6]);
                            UpdatingData.FlashBIntArray[42] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[43] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Y[7]);
                            UpdatingData.FlashBIntArray[44] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[45] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Y[8]);
                            UpdatingData.FlashBIntArray[46] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[47] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Y[9]);
                            UpdatingData.FlashBIntArray[48] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[49] = ((ByteArray[3] << 8) + ByteArray[2]);

                            // CAL_A_Z fills words 50 through 69 and is the last accelerometer
                            // block. In the Silicon Sensing layout these indices hold CAL_ORX_GYRO
                            // instead.
                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Z[0]);
                            UpdatingData.FlashBIntArray[50] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[51] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Z[1]);
                            UpdatingData.FlashBIntArray[52] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[53] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Z[2]);
                            UpdatingData.FlashBIntArray[54] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[55] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Z[3]);
                            UpdatingData.FlashBIntArray[56] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[57] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Z[4]);
                            UpdatingData.FlashBIntArray[58] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[59] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Z[5]);
                            UpdatingData.FlashBIntArray[60] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[61] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Z[6]);
                            UpdatingData.FlashBIntArray[62] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[63] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Z[7]);
                            UpdatingData.FlashBIntArray[64] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[65] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Z[8]);
                            UpdatingData.FlashBIntArray[66] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[67] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_A_Z[9]);
                            UpdatingData.FlashBIntArray[68] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[69] = ((ByteArray[3] << 8) + ByteArray[2]);

                            // CAL_GYRO_P fills words 70 through 89, the positions used by
                            // CAL_ORY_AX in the other layout. A given index therefore means
                            // different data depending on which sensor type built the table.
                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_P[0]);
                            UpdatingData.FlashBIntArray[70] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[71] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_P[1]);
                            UpdatingData.FlashBIntArray[72] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[73] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_P[2]);
                            UpdatingData.FlashBIntArray[74] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[75] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_P[3]);
                            UpdatingData.FlashBIntArray[76] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[77] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_P[4]);
                            UpdatingData.FlashBIntArray[78] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[79] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_P[5]);
                            UpdatingData.FlashBIntArray[80] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[81] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_P[6]);
                            UpdatingData.FlashBIntArray[82] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[83] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_P[7]);
                            UpdatingData.FlashBIntArray[84] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[85] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_P[8]);
                            UpdatingData.FlashBIntArray[86] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[87] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_P[9]);
                            UpdatingData.FlashBIntArray[88] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[89] = ((ByteArray[3] << 8) + ByteArray[2]);

                            // CAL_GYRO_Q fills words 90 through 109. Element 7 maps to 90 + 14 =
                            // 104 and 105.
                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_Q[0]);
                            UpdatingData.FlashBIntArray[90] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[91] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_Q[1]);
                            UpdatingData.FlashBIntArray[92] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[93] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_Q[2]);
                            UpdatingData.FlashBIntArray[94] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[95] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_Q[3]);
                            UpdatingData.FlashBIntArray[96] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[97] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_Q[4]);
                            UpdatingData.FlashBIntArray[98] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[99] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_Q[5]);
                            UpdatingData.FlashBIntArray[100] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[101] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_Q[6]);
                            UpdatingData.FlashBIntArray[102] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[103] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_Q[7]);
                            UpdatingData.FlashBIntArray[104] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[105] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_Q[8]);
                            UpdatingData.FlashBIntArray[106] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[107] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_Q[9]);
                            UpdatingData.FlashBIntArray[108] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[109] = ((ByteArray[3] << 8) + ByteArray[2]);

                            // CAL_GYRO_R fills words 110 through 129. It is the last of six
                            // ten-element blocks, 120 words in total from index 10.
                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_R[0]);
                            UpdatingData.FlashBIntArray[110] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[111] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_R[1]);
                            UpdatingData.FlashBIntArray[112] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[113] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_R[2]);
                            UpdatingData.FlashBIntArray[114] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[115] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_R[3]);
                            UpdatingData.FlashBIntArray[116] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[117] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_R[4]);
                            UpdatingData.FlashBIntArray[118] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[119] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_R[5]);
                            UpdatingData.FlashBIntArray[120] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[121] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_R[6]);
                            UpdatingData.FlashBIntArray[122] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[123] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_R[7]);
                            UpdatingData.FlashBIntArray[124] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[125] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_R[8]);
                            UpdatingData.FlashBIntArray[126] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[127] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_GYRO_R[9]);
                            UpdatingData.FlashBIntArray[128] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[129] = ((ByteArray[3] << 8) + ByteArray[2]);

                            // MU data
                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_MU_1[0]);
                            // The MU values start at word 130 here instead of 190. CAL_MU_1 takes
                            // words 130 to 135, CAL_MU_2 words 136 to 141, and CAL_MU_3 words 142
                            // to 147, each read at indices 0 to 2 only.
                            UpdatingData.FlashBIntArray[130] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[131] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_MU_1[1]);
                            UpdatingData.FlashBIntArray[132] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[133] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_MU_1[2]);
                            UpdatingData.FlashBIntArray[134] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[135] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_MU_2[0]);
                            UpdatingData.FlashBIntArray[136] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[137] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_MU_2[1]);
                            UpdatingData.FlashBIntArray[138] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[139] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_MU_2[2]);
                            UpdatingData.FlashBIntArray[140] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[141] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_MU_3[0]);
                            UpdatingData.FlashBIntArray[142] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[143] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_MU_3[1]);
                            UpdatingData.FlashBIntArray[144] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[145] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_MU_3[2]);
                            UpdatingData.FlashBIntArray[146] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[147] = ((ByteArray[3] << 8) + ByteArray[2]);

                            // ETA data
                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_ETA_1[0]);
                            // The ETA values take words 148 through 165, six words per array. Word
                            // 165 is therefore the last data word, and the checksum loop bound is
                            // 166.
                            UpdatingData.FlashBIntArray[148] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[149] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_ETA_1[1]);
                            UpdatingData.FlashBIntArray[150] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[151] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_ETA_1[2]);
                            UpdatingData.FlashBIntArray[152] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[153] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_ETA_2[0]);
                            UpdatingData.FlashBIntArray[154] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[155] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_ETA_2[1]);
                            UpdatingData.FlashBIntArray[156] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[157] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_ETA_2[2]);
                            UpdatingData.FlashBIntArray[158] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[159] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_ETA_3[0]);
                            UpdatingData.FlashBIntArray[160] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[161] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_ETA_3[1]);
                            UpdatingData.FlashBIntArray[162] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[163] = ((ByteArray[3] << 8) + ByteArray[2]);

                            ByteArray = BitConverter.GetBytes((Single)UpdatingData.CAL_ETA_3[2]);
                            UpdatingData.FlashBIntArray[164] = ((ByteArray[1] << 8) + ByteArray[0]);
                            UpdatingData.FlashBIntArray[165] = ((ByteArray[3] << 8) + ByteArray[2]);

                            // This is the same additive checksum as the other branch, over words 0
                            // through 165. It is taken only after every word is written, so it
                            // covers the final values.
                            CheckSum = 0;
                            for (int i = 0; i < 166; i++)
                            {
                                CheckSum = CheckSum + UpdatingData.FlashBIntArray[i];
                            }

                            // The mask discards everything above 16 bits. A sum of 131075, for
                            // example, keeps 131075 - 2 × 65536 = 3.
                            CheckSum = (CheckSum & 0xFFFF);
                        
                            // The checksum lands at 166 instead of 226, and the status word is
                            // cleared at 167 instead of 228. Code reading either word must
                            // therefore know which sensor type built the table.
                            UpdatingData.FlashBIntArray[166] = CheckSum;

                            //  Set process status to idle
                            UpdatingData.FlashBIntArray[167] = 0;
                        }
                        // As in the other branch, control passes on to the packet code, which
                        // sends the word at the pointer's index from the table just rebuilt.
                        break;

                    // Any other MTi pointer sends the word already stored at its index, without
                    // rebuilding the table or recomputing the checksum.
                    default:
                        break;
                }
            }

            // The packet is built on every path, including both default cases. It is therefore
            // sent even when no rebuild ran.
            msg = new CANDataPacket( E_CANModuleID.FalconSoftware, 0, 5 );
            // The subtype marks the packet as a flash block B write request, and the payload bytes
            // filled below carry the data for it.
            msg.SetSubType( (int)E_CAN_ID.E_RQST_IRS_WRITE_FLASH_BLOCK_B);

			// FlashB Command data
			// byte 0 - section B pointer 
			// byte 1 - 0 : SC, 1 : ORX, 2 : ORY, 3 : ORz
			// byte 2 - flow control
			// byte 3 - prepared data in word size 
			// byte 4 - prepared data in word size
			// DocType 293 -> 293_ElvonorCANV1R_7_IRS.docx
			msg.SetPayloadByte(pointer, 1);      // Pointer to IRS Dflash section B
			// The second argument of SetPayloadByte is the payload position. This method sets
			// position 1 to the pointer, position 2 to zero, and positions 3 and 4 to the word; it
			// never sets position 0.
			msg.SetPayloadByte(0, 2);               // Not following any specific flags for "FLOW CONTROL" (check : DocType 293 -> 293_ElvonorCANV1R_7_IRS.docx)
			// Position 3 takes the low byte of the word at index pointer. Because pointer is a
			// byte, indices up to 255 can be requested, and an index at or past the array's length
			// throws here before anything is sent. For the word 0x3F80, this byte is 0x80 = 128.
			msg.SetPayloadByte((byte)((UpdatingData.FlashBIntArray[pointer]) & 0x00FF), 3);      // Byte 4
			// Position 4 takes the high byte: (0x3F80 & 0xFF00) >> 8 = 0x3F = 63. Any bits above
			// 16 in the stored int are dropped, which can only happen for a header word such as
			// the filter frequency.
			msg.SetPayloadByte((byte)(((UpdatingData.FlashBIntArray[pointer]) & 0xFF00) >> 8), 4);      // Byte 5
			// The method returns whatever SendCANMessage reports for this one packet. The rebuild
			// has no effect on that value, and changes already made to UpdatingData remain whether
			// the send succeeds or not.
			return this.SendCANMessage( msg, false, false );
        }
#endregion
    }

}
