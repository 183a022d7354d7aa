namespace Fentenor.Enums
{
    /// <summary>
    /// Second subtype byte after E_CANDataSubType.GeneralInterface_Rates. The firmware's numbers
    /// for these codes are not in the code; they are numbered from 0 in the order the code first
    /// uses them.
    /// </summary>
    public enum E_CANRatesCommunication
    {
        Falcon_RatesCommunication_SetDryRate = 0,
    }
}
