namespace Fentenor.Enums
{
    /// <summary>
    /// Message types (5 bits) of the frames sent as RemoteEchoTx. Heartbeat and the eight decode
    /// lines take the E_CANTypeFromFalconSoftware codes, so SetDecodeLine1 + i for i = 0 to 7 runs
    /// over Payload0Decoder to Payload7Decoder (24-31). The other three are numbered from 8, the
    /// first code that table leaves free.
    /// </summary>
    public enum E_RemoteEchoTx_Subtypes
    {
        Heartbeat = E_CANTypeFromFalconSoftware.Heartbeat,              //0
        SubmodulePower = 8,
        LightbarStandardMessage,
        LightbarSpecialText,
        SetDecodeLine1 = E_CANTypeFromFalconSoftware.Payload0Decoder,   //24
        SetDecodeLine2,
        SetDecodeLine3,
        SetDecodeLine4,
        SetDecodeLine5,
        SetDecodeLine6,
        SetDecodeLine7,
        SetDecodeLine8,                                                 //31
    }
}
