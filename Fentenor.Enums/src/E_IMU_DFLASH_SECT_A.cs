/*
 * Numbers the fields of data-flash section A, from an initial entry through serial, date, ID and
 * version fields to a checksum entry.
 */
namespace Fentenor.Enums
{
    public enum E_IMU_DFLASH_SECT_A
    {
        DFOff_Init = 0x00,
        /// <summary>
        /// Codes 0x01 to 0x07 are left unnamed.
        /// </summary>
        Serial_Number = 0x08,
        Mfg_Date_Month = 0x09,
        Mfg_Date_Day = 0x0A,
        Mfg_Date_Year = 0x0B,
        ID_String = 0x0C,
        /// <summary>
        /// The step from 0x0C to 0x0E leaves 0x0D unnamed.
        /// </summary>
        Serial_2 = 0x0E,
        Cal_Date_Month = 0x0F,
        Cal_Date_Day = 0x10,
        Cal_Date_Year = 0x11,
        HW_Ver_Num = 0x12,
        DF_ChkSum_Prot = 0x13,
    }
}
