using System;

namespace Fentenor.Enums
{
	/// <summary>
	/// Byte offsets into data flash section A. Values 1 to 7 are unused and ID_String spans 12 and
	/// 13, so Serial_2 begins at 14.
	/// </summary>
	public enum E_IMU_CPS_DFLASH_SECT_A : int
	{
		DFOff_Init = 0,
		Serial_Number = 8,            // Unit's serial number.  Was byte 4, now 8
		Mfg_Date_Month = 9,           // Date of Manufacture
		Mfg_Date_Day = 10,            // Date of Manufacture
		Mfg_Date_Year = 11,           // Date of Manufacture
		ID_String = 12,               // String to identify the product
		Serial_2 = 14,                // To avoid word boundary
		Cal_Date_Month = 15,          // Date of CAMM calibration 
		Cal_Date_Day = 16,            // Date of CAMM calibration
		Cal_Date_Year = 17,           // Date of CAMM calibration
		HW_Ver_Num = 18,              // Hardware version number
		/// <summary>
		/// The checksum byte comes last in section A.
		/// </summary>
		DF_ChkSum_Prot = 19,          // Check sum byte with upper 8 bits protected
	}
}
