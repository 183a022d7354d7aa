/*
 * Numbers the settings of data-flash section B, from broadcast, logging and serial-output switches
 * through GPS and enclosure geometry and coefficient terms to a checksum entry.
 */
namespace Fentenor.Enums
{
    public enum E_IMU_DFLASH_SECT_B
    {
        CAN_Broadcast_On = 0x00,
        Bdcast_Period = 0x01,
        DoLog = 0x02,
        Log_Period = 0x03,
        RS232OUT_STDMET = 0x04,
        RS232OUT_ACState = 0x05,
        RS232_Baud = 0x06,
        Ant_Orient = 0x07,
        Probe_Orient = 0x08,
        X_GPS1 = 0x09,
        Y_GPS1 = 0x0A,
        Z_GPS1 = 0x0B,
        X_GPS2 = 0x0C,
        Y_GPS2 = 0x0D,
        Z_GPS2 = 0x0E,
        Encl_Roll = 0x0F,
        Encl_Pitch = 0x10,
        Encl_Yaw = 0x11,
        not_used_1 = 0x12,
        not_used_2 = 0x13,
        /// <summary>
        /// From here through ADP_OFF_Y codes step by two, so odd codes such as 0x15 and 0x33 have
        /// no name.
        /// </summary>
        ETA_DYN = 0x14,
        CP0 = 0x16,
        CP_ALPHA = 0x18,
        CP_BETA = 0x1A,
        B0 = 0x1C,
        B_ALPHA = 0x1E,
        B_BETA = 0x20,
        A0 = 0x22,
        A_ALPHA = 0x24,
        A_BETA = 0x26,
        PHI_OFFSET = 0x28,
        THETA_OFFSET = 0x2A,
        PSI_OFFSET = 0x2C,
        BASELINE = 0x2E,
        ADP_OFF_X = 0x30,
        ADP_OFF_Y = 0x32,
        /// <summary>
        /// Codes go back to steps of one after 0x32.
        /// </summary>
        DF_CHKSUM = 0x34,
        not_used_3 = 0x35,
        not_used_4 = 0x36,
        not_used_5 = 0x37,
    }
}
