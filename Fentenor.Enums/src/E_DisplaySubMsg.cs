namespace Fentenor.Enums
{
    /// <summary>
    /// First subtype byte of the frames to the Falcon display. The Data frames (message type 4)
    /// take the E_DataFromFalcon codes, the same layout SendData uses; eSetWideSingleSubType is
    /// DataForLightbar, whose second byte is an E_DisplayWideSubMsg. eSetBrightness and eSetLEDData
    /// (message type 1) are numbered on from there.
    /// </summary>
    public enum E_DisplaySubMsg
    {
        eSetXTrackData = E_DataFromFalcon.XTrackOffset,                 //3
        eSetAOIData = E_DataFromFalcon.AOIOffset,                       //4
        eSetGeneralStatusDataBits = E_DataFromFalcon.GeneralStatus,     //5
        eSetTargetDryGateData = E_DataFromFalcon.TargetDryGate,         //6
        eSetWideSingleSubType = E_DataFromFalcon.DataForLightbar,       //22
        eSetBrightness,
        eSetLEDData
    }
}
