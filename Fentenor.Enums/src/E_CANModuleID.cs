namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the CAN Module IDs - BYTE 2 of the can message ID is the 
    /// Source Address
    /// </summary>
    public enum E_CANModuleID
    {
        /// <summary>
        /// Values 0-10 are implicit. Global jumps to 12 and CANSniffer follows at 13.
        /// </summary>
        GIUPPS,                     // 0x00
        AIMMSIRS,                   // 0x01
        GPSInterfaceUnitGIU,        // 0x02
        AIMMSCPS,                   // 0x03
        GPS1PosVel,		            // 0x04
        GPS1OrbitalEphimeris, 	    // 0x05
        GPS1RawData, 			    // 0x06
        GPS2PosVel,			        // 0x07
        GPS2OrbitalEphimeris, 	    // 0x08
        GPS2RawData, 			    // 0x09
        ADP,                        // 0x0A
        //Note 0x0B Falcon Software is 11
        Global = 12,				    // 0x0C000000 IF 3 Bytes (byte 1) goes to 0x0B000000 ie towards Falcon Software
        CANSniffer,			        // 0x0D
        //Note 0x0E-0x0F varies by application
        ExternalCANPilotInput = 16, // 0x10
        ExternalCANGPSCPS, 	        // 0x11
        ExternalCANGPSGIU,	        // 0x12
        ExternalGPSSim,             // 0x13
        FalconSoftware,		        // 0x14
        //Added 07/14/2016 for the Falcon uP
        FalconuP,			        // 0x15
        Lightbar,			        // 0x16
        FlowController,		        // 0x17
        FalconDisplay,		        // 0x18
        //Added 03/28/2018 for Elvonor Gate Controller
        TLElectricGate,             // 0x19
        //Added 08/24/2019 for Falcon Flow Control
        FalconFlowControl,          // 0x1A
        //Module for combining GPM for Dual Ground Speed Control
        SpeedGlobal = 31, //0x1F
        GPS_LBand,
        RemoteEchoTx,
        uP_DataLogger,
        uP_LightbarDisplays,
        ID_SEQUOIA,
        CANIMUIRSL = AIMMSIRS,
        FalconControlToFlowController = FalconSoftware,
        eDisplay = FalconSoftware,
        FlowControl = FlowController,
        GPS = GPSInterfaceUnitGIU,
        ID_FALCON_DISPLAY = FalconDisplay,
        ID_LIGHTBAR = Lightbar,
        ID_ELVONOR = Lightbar,
        VehicleSpeeds = SpeedGlobal,
    };
}
