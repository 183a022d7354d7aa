
/*
 * Marks encoder direction as Normal (0) or Reversed (1), with HEDB as 2.
 */
namespace Fentenor.Enums
{
    public enum E_GateReverseEncoder : int
    {
        [LocalizedDescription("Enum_Gate_Normal")] Normal = 0,
        [LocalizedDescription("Enum_Gate_Reversed")] Reversed = 1,
        HEDB = 2,
    }
}
