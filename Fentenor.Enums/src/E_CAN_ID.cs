namespace Fentenor.Enums
{
    /// <summary>
    /// Command byte (payload byte 0) that writes one word of the IRS flash section B; the code is
    /// that of E_CANTypeAIMMSIRSCommand.
    /// </summary>
    public enum E_CAN_ID
    {
        E_RQST_IRS_WRITE_FLASH_BLOCK_B = E_CANTypeAIMMSIRSCommand.WriteFlashBWords  //131
    }
}
