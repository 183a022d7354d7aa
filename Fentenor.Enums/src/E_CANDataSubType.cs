namespace Fentenor.Enums
{
    /// <summary>
    /// First subtype byte of the frames from the Falcon control to the flow controller. The
    /// firmware's numbers for these codes are not in the code; they are numbered from 0 in the
    /// order the code first uses them.
    /// </summary>
    public enum E_CANDataSubType
    {
        MessageTypeRelayControl = 0,
        Configuration_Set,
        GeneralInterface_Rates,
        Falcon_Dry_CalSubType,
        DirectInterface,
    }
}
