namespace Fentenor.Enums
{
    /// <summary>
    /// Subtype byte of a CAN_Configure frame, with the flag in byte 1; the codes are those of
    /// E_CANTypeGlobalCommands. IMU_Request sends 1 to silence the IMU.
    /// </summary>
    public enum E_VehSpeeds_Cfg_Subtypes
    {
        CAN_enable = E_CANTypeGlobalCommands.BroadcastOnOff,                //1
        FirmwareRequest = E_CANTypeGlobalCommands.FirmwareVersionRequest,   //2
        IMU_Request = E_CANTypeGlobalCommands.IMUSilentMode,                //5
    }
}
