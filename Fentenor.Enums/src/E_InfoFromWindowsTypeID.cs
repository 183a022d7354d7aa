namespace Fentenor.Enums
{
    /// <summary>
    /// Labels For Messages From the Windows Data Controller
    /// </summary>
    public enum E_InfoFromWindowsTypeID : int
    {
        /// <summary>
        /// The values run in an unbroken sequence from 0x00 to 0x09.
        /// </summary>
        SendVersion = 0x00,    // Request Version Data
        FilterADSBMessage = 0x01,    // Talk to the ADSB on the Windows LightBar Microcontroller
        ResetCommand = 0x02,    // Reset a Peripheral Microcontroller
        DebugUpdate = 0x03,    // A Value for the Diagnostic LED
        RestartPeripheral = 0x04,    // a Watchdog Happened and this microcontroller is not responding-restart.
        RequestCANStats = 0x05,    // Request data from the CAN
        CurrentLocation = 0x06,    // Where am I?
        LatLonDelta = 0x07,    // Allows UI to determine the scalar for converting lat/lon to measure units
        TestADSBLocation = 0x08,    // Allow field testing of ADSB locations
        CANFilter = 0x09,    // Filter data on Lightbar CAN controller based on source
    }
}
