using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Length and Heading borrow display texts from other screens; Passes has its own.
    /// </summary>
    public enum E_SortPolyPattern
    {
        [LocalizedDescription(StringID.Enum_ValueUnit_Length)]
        Length = 0,
        [LocalizedDescription(StringID.FlightDisplay_Text_Heading)]
        Heading = 1,
        [LocalizedDescription(StringID.Enum_Sort_Passes)]
        Passes = 2
    }
}
