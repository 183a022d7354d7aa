namespace Fentenor.Enums
{
    /// <summary>
    /// Command byte (payload byte 0) of the frames to the Elvonor IRS; the codes are those of
    /// E_CANTypeAIMMSIRSCommand. Flash A holds the manufacturing data, flash B the sensor settings.
    /// </summary>
    public enum E_CANMessageSubType
    {
        CANIRSSubTypeCPSConfig = E_CANTypeAIMMSIRSCommand.ReadFlashBWords,  //3
        CANIRSSubTypeMfgRead = E_CANTypeAIMMSIRSCommand.ReadFlashAInfo,     //6
        CANIRSSubTypeMfgWrite = E_CANTypeAIMMSIRSCommand.WriteFlashAInfo,   //135
    }
}
