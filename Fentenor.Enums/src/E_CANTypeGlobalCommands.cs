namespace Fentenor.Enums
{
    /// <summary>
    /// Global SL Messages
    /// Packet Format for 0x000C0000, 3 Bytes in the Data Field
    /// </summary>
    public enum E_CANTypeGlobalCommands
    {
        //Two Bytes of Data+   Node Data
        //Same Command, if byte 0 = Integer.MaxValue, = on, <= 0 = off, explicit enable and disable
        BroadcastOnOff = 1,

        /// <summary>
        /// Values continue from BroadcastOnOff = 1, so IRSCalMode is 3 and IMUSilentMode is 5.
        /// </summary>
        FirmwareVersionRequest, //for Determining if in App or Bootloader Mode, if response, then in Application
        //DataAsInt has target node on first byte and Integer.MaxValue to turn on and off the IRSCalModeFlag,
        //or 0 to turn it off
        IRSCalMode,
        //DataAsInt has target node on first byte and Integer.MaxValue to turn on and off the IRSRawDataNeeded Flag,
        //or 0 to turn it off
        IRSRawDataReq,
        //Sealed Mode Will Turn Off Broadcasting 0xC0000 on all nodes on the network, only see 0xE on IMU and Calibration Rates
        IMUSilentMode
    }
}
