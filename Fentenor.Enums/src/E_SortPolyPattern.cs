/*
 * Lists sort choices with values 0 to 9; Length (0) and LENGTH (6) are distinct members, and only
 * the first three carry a localized description.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_SortPolyPattern
    {
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        Length = 0,
        [LocalizedDescription(StringID.FlightDisplay_Text_Heading)]
        Heading = 1,
        [LocalizedDescription(StringID.Enum_Sort_Passes)]
        Passes = 2,
        eAlphabetical_Ascending = 3,
        MOST_TURNS = 4,
        INSIDE_OUTSIDE = 5,
        LENGTH = 6,
        SP_Efficiency = 7,
        SP_Outside = 8,
        SP_Heading = 9,
    }
}
