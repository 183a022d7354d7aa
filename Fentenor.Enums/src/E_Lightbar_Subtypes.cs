namespace Fentenor.Enums
{
    /// <summary>
    /// Sub-subtype of the RemoteEchoTx lightbar frames addressed to the uP lightbar displays. The
    /// firmware's numbers for these codes are not in the code; they are numbered from 0 in the
    /// order the code first uses them.
    /// </summary>
    public enum E_Lightbar_Subtypes
    {
        StandardADSBCircle = 0,
    }
}
