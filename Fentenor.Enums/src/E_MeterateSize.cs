/*
 * Lists Meterate sizes with explicit values 0 to 4, where only Meterate38 and Meterate41 have
 * description keys.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_MeterateSize
    {
        [LocalizedDescription("Enum_Meterate_Meterate38")]
        Meterate38 = 0,
        [LocalizedDescription("Enum_Meterate_Meterate41")]
        Meterate41 = 1,
        SmallCleanout = 2,
        SMALL = 3,
        BIG = 4,
    }
}
