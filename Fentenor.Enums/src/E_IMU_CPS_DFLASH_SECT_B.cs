using System;

namespace Fentenor.Enums
{
	/// <summary>
	/// Byte offsets into data flash section B. Byte fields take one offset each, up to 19; Word
	/// fields take two bytes, so from 20 the offsets go up in steps of 2.
	/// </summary>
	public enum E_IMU_CPS_DFLASH_SECT_B : int
	{
		CAN_Broadcast_On = 0,       // Byte: Are broadcast messages to be on or off
		Bdcast_Period = 1,          // Byte: Period of broadcast message
		DoLog = 2,                  // Byte: Turn device logging on/off
		Log_Period = 3,             // Byte: Logging Period
		RS232OUT_STDMET = 4,        // Byte: RS-232 Output Mode (0=STDMET, 1=VAC)
		RS232OUT_ACState = 5,       // Byte: ,2,#,#,#,# RS-232: Send attitude control (roll, pitch, yaw), rate
		RS232_Baud = 6,             // Byte: RS-232 Baud Rate
		Ant_Orient = 7,             // Byte: ,3,#,#,# Orientation Mode: 2 GPS Antennas
		Probe_Orient = 8,           // Byte: ,3,#,#,#(,2) Orientation Mode: 1 GPS Antenna
		X_GPS1 = 9,                 // Byte: GPS 1 X position, cm
		Y_GPS1 = 10,                // Byte: GPS 1 Y position, cm
		Z_GPS1 = 11,                // Byte: GPS 1 Z position, cm
		X_GPS2 = 12,                // Byte: GPS 2 X position, cm
		Y_GPS2 = 13,                // Byte: GPS 2 Y position, cm
		Z_GPS2 = 14,                // Byte: GPS 2 Z position, cm
		Encl_Roll = 15,             // Byte: Enclosure roll wrt IRS, 0.1 deg
		Encl_Pitch = 16,            // Byte: Enclosure pitch wrt IRS, 0.1 deg
		Encl_Yaw = 17,              // Byte: Enclosure yaw wrt IRS, 0.1 deg
		not_used_1 = 18,            // Byte:
		not_used_2 = 19,            // Byte:
		/// <summary>
		/// The first word sits at the even offset 20, and after it the words run to ADP_OFF_Y at
		/// 50-51.
		/// </summary>
		ETA_DYN = 20,               // Word: Dynamic ETA of IRS, default = 16 for highest bandwidth
		CP0 = 22,                   // Word: Cross-Product Sensor scale factor, d.p.
		CP_ALPHA = 24,              // Word: Cross-Product Sensor temp dependence, d.p.
		CP_BETA = 26,               // Word: Cross-Product Sensor temp offset drift, d.p.
		B0 = 28,                    // Word: Derivative Sensor scale factor, d.p.
		B_ALPHA = 30,               // Word: Derivative Sensor temp dependence, d.p.
		B_BETA = 32,                // Word: Derivative Sensor temp offset drift, d.p.
		A0 = 34,                    // Word: Reference Sensor scale factor, d.p., Reference
		A_ALPHA = 36,               // Word: Reference Sensor temp dependence, d.p., A
		A_BETA = 38,                // Word: Reference Sensor temp offset drift, d.p.
		PHI_OFFSET = 40,            // Word: Roll static offset, d.p.
		THETA_OFFSET = 42,          // Word: Pitch static offset, d.p.
		PSI_OFFSET = 44,            // Word: Yaw static offset, d.p.
		BASELINE = 46,              // Word: Antenna baseline length, cm
		ADP_OFF_X = 48,             // Word: X offset of IRS wrt. computer, cm
		ADP_OFF_Y = 50,             // Word: Y offset of IRS wrt. computer, cm
		/// <summary>
		/// The checksum byte at 52 follows the last word; the bytes from 53 to 55 are unused
		/// padding.
		/// </summary>
		DF_CHKSUM = 52,             // Byte: Data flash checksum
		not_used_3 = 53,            // Byte:
		not_used_4 = 54,            // Byte:
		not_used_5 = 55,            // Byte:
	}
}
