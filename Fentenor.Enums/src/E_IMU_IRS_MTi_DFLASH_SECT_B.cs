/*
 * Named positions in the B section of a data-flash layout. Entries 0x00 to 0x02 are settings that
 * step by one, and NotUsed entries fill 0x03 to 0x09. The calibration entries that follow step by
 * two, and a checksum and a final sensor-check entry close the layout.
 */
namespace Fentenor.Enums
{
    public enum E_IMU_IRS_MTi_DFLASH_SECT_B : int
    {
        CAN_Broadcast_On = 0x00,
        Bdcast_Period = 0x01,
        FILTER_FREQ = 0x02,
        /// <summary>
        /// The NotUsed placeholders keep calibration starting at 0x0A, and each NotUsed suffix is
        /// that entry's value in decimal.
        /// </summary>
        NotUsed3 = 0x03,
        NotUsed4 = 0x04,
        NotUsed5 = 0x05,
        NotUsed6 = 0x06,
        NotUsed7 = 0x07,
        NotUsed8 = 0x08,
        NotUsed9 = 0x09,
        /// <summary>
        /// From here each entry is two above the previous one, so each calibration entry spans two
        /// positions. Inserting an entry would shift every later value.
        /// </summary>
        CAL_AX_0 = 0x0A,
        CAL_AX_1 = 0x0C,
        CAL_AX_2 = 0x0E,
        CAL_AX_3 = 0x10,
        CAL_AX_4 = 0x12,
        CAL_AX_5 = 0x14,
        CAL_AX_6 = 0x16,
        CAL_AX_7 = 0x18,
        CAL_AX_8 = 0x1A,
        CAL_AX_9 = 0x1C,
        CAL_AY_0 = 0x1E,
        CAL_AY_1 = 0x20,
        CAL_AY_2 = 0x22,
        CAL_AY_3 = 0x24,
        CAL_AY_4 = 0x26,
        CAL_AY_5 = 0x28,
        CAL_AY_6 = 0x2A,
        CAL_AY_7 = 0x2C,
        CAL_AY_8 = 0x2E,
        CAL_AY_9 = 0x30,
        CAL_AZ_0 = 0x32,
        CAL_AZ_1 = 0x34,
        CAL_AZ_2 = 0x36,
        CAL_AZ_3 = 0x38,
        CAL_AZ_4 = 0x3A,
        CAL_AZ_5 = 0x3C,
        CAL_AZ_6 = 0x3E,
        CAL_AZ_7 = 0x40,
        CAL_AZ_8 = 0x42,
        CAL_AZ_9 = 0x44,
        CAL_GYRO_P_0 = 0x46,
        CAL_GYRO_P_1 = 0x48,
        CAL_GYRO_P_2 = 0x4A,
        CAL_GYRO_P_3 = 0x4C,
        CAL_GYRO_P_4 = 0x4E,
        CAL_GYRO_P_5 = 0x50,
        CAL_GYRO_P_6 = 0x52,
        CAL_GYRO_P_7 = 0x54,
        CAL_GYRO_P_8 = 0x56,
        CAL_GYRO_P_9 = 0x58,
        CAL_GYRO_Q_0 = 0x5A,
        CAL_GYRO_Q_1 = 0x5C,
        CAL_GYRO_Q_2 = 0x5E,
        CAL_GYRO_Q_3 = 0x60,
        CAL_GYRO_Q_4 = 0x62,
        CAL_GYRO_Q_5 = 0x64,
        CAL_GYRO_Q_6 = 0x66,
        CAL_GYRO_Q_7 = 0x68,
        CAL_GYRO_Q_8 = 0x6A,
        CAL_GYRO_Q_9 = 0x6C,
        CAL_GYRO_R_0 = 0x6E,
        CAL_GYRO_R_1 = 0x70,
        CAL_GYRO_R_2 = 0x72,
        CAL_GYRO_R_3 = 0x74,
        CAL_GYRO_R_4 = 0x76,
        CAL_GYRO_R_5 = 0x78,
        CAL_GYRO_R_6 = 0x7A,
        CAL_GYRO_R_7 = 0x7C,
        CAL_GYRO_R_8 = 0x7E,
        CAL_GYRO_R_9 = 0x80,
        /// <summary>
        /// MU and ETA are 3x3 groups with row-column suffixes, so each has nine entries, unlike the
        /// ten-entry axis and gyro groups.
        /// </summary>
        CAL_MU_11 = 0x82,
        CAL_MU_12 = 0x84,
        CAL_MU_13 = 0x86,
        CAL_MU_21 = 0x88,
        CAL_MU_22 = 0x8A,
        CAL_MU_23 = 0x8C,
        CAL_MU_31 = 0x8E,
        CAL_MU_32 = 0x90,
        CAL_MU_33 = 0x92,
        CAL_ETA_11 = 0x94,
        CAL_ETA_12 = 0x96,
        CAL_ETA_13 = 0x98,
        CAL_ETA_21 = 0x9A,
        CAL_ETA_22 = 0x9C,
        CAL_ETA_23 = 0x9E,
        CAL_ETA_31 = 0xA0,
        CAL_ETA_32 = 0xA2,
        CAL_ETA_33 = 0xA4,
        /// <summary>
        /// Worked check: six groups of ten plus two groups of nine make 78 entries. At two
        /// positions each that is 156, and 0x0A + 156 = 166 = 0xA6, where the checksum lands.
        /// </summary>
        DF_CHKSUM = 0xA6,
        /// <summary>
        /// 0xA7 is 167, matching the suffix, so the checksum spans only one position.
        /// </summary>
        NotUsed167 = 0xA7,
        IRS_MTi_DFLASH_SECT_B_SENSOR_CHECK = 0xA8,
    }
}
