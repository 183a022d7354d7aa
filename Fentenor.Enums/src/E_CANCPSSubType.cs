namespace Fentenor.Enums
{
    /// <summary>
    /// Command byte (payload byte 0) of the frames to the Elvonor CPS; the codes are those of
    /// E_CANTypeAIMMSCPSCommand.
    /// </summary>
    public enum E_CANCPSSubType
    {
        CANCPSSubTypeDFLASHWrite = E_CANTypeAIMMSCPSCommand.WriteFlashBWords,       //131
        CANCPSSubTypeDFLASHErase = E_CANTypeAIMMSCPSCommand.Erase_Program_Command,  //133
    }
}
