namespace Fentenor.Enums
{
    /// <summary>
    /// Second subtype byte after E_LB_CANThroughSubTypes.MatrixSetIndividual. The firmware's
    /// numbers for these codes are not in the code; they are numbered from 0 in the order the code
    /// first uses them.
    /// </summary>
    public enum E_LB_MatrixSetIndividualSubType
    {
        ADSB = 0,
        Time,
    }
}
