namespace Fentenor.Enums
{
    /// <summary>
    /// Labels For Messages TO the Windows Data Controllers
    /// </summary>
    public enum E_InfoToWindowsTypeID : int
    {
        /// <summary>
        /// The numbering jumps from 0x04 to 0x08, so 0x05 to 0x07 are not defined here.
        /// </summary>
        FTDIVersion = 0x00,   // This is an attempt to allow field upgrade of FTDI controller-this is where new FTDI versions come from
        Heartbeat = 0x01,   // Lightbar to UI heartbeat so UI knows the microcontrollers are there
        CANStatus = 0x02,   // Data back upon request-about the CAN
        ADSB_IN_Data = 0x03,   // Realtime ADSB data being received.
        InterruptProtection = 0x04,   // something about to mess up locations on the LightBar and it needs attention. Do NOT let LightBar zoom or do other things
        CurrentLocationFilteringAck = 0x08,   // Acknowledgement of current location
        LatLonDeltaAck = 0x09,   // Ack that we are calculating the scalar for lat/lon to measured units
        TestADSBLocationResult = 0x0A,   // The results from the test
        FilterADSBMessageAck = 0x0B,   // Acknowledgement of message filtering-acknowledgment happens only after an update to data so no artificial heartbeat.
        DebugString = 0x0C,   // a String that should be sent to the Debug/Data Window. 
        CANFilterAck = 0x0D,   // Acknowledgement we processed the CAN Filter Command sent to us 
        PowerReset = 0x0E,
        LogEventToFTDI = 0x0F,
    }
}
