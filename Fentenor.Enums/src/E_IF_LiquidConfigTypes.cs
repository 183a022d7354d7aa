namespace Fentenor.Enums
{
    /// <summary>
    /// Second subtype byte of the legacy IntelliFlow serial frames; the codes are those of
    /// E_LegacyIFSerialType. A long PDNT, Open or Close text goes out in 6-byte pieces under
    /// consecutive codes from its start code, which is why PDNT has 32 codes and Open and Close 8.
    /// </summary>
    public enum E_IF_LiquidConfigTypes
    {
        PDNTMessage = E_LegacyIFSerialType.PDNT,                //0x00
        LegacyIF = E_LegacyIFSerialType.Version,                //0x20
        OuputOpenMessage = E_LegacyIFSerialType.Open,           //0x68
        OuputCloseMessage = E_LegacyIFSerialType.Close,         //0x70
        TurnsOffMessage = E_LegacyIFSerialType.TurnsOff,        //0x78
        TurnsOnMessage = E_LegacyIFSerialType.TurnsOn,          //0x80
        GotoAutoDriveMessage = E_LegacyIFSerialType.GotoAD,     //0x88
    }
}
