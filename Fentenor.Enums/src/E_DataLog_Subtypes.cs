namespace Fentenor.Enums
{
    /// <summary>
    /// Sub-subtype of the SubmodulePower frames addressed to the uP data logger. The firmware's
    /// numbers for these codes are not in the code; they are numbered from 0 in the order the code
    /// first uses them.
    /// </summary>
    public enum E_DataLog_Subtypes
    {
        Power = 0,
    }
}
