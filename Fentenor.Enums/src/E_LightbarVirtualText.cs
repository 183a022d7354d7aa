/*
 * Enumerates the virtual lightbar text choices with explicit values 0 to 13, where members 0 to 4
 * carry LocalizedDescription keys and the rest carry none.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_LightbarVirtualText
    {
        [LocalizedDescription("Global_Text_None")]
        Off = 0,
        [LocalizedDescription("Enum_Virtual_SwathCrossTrack")]
        SwathCrossTrack = 1,
        [LocalizedDescription("Enum_Virtual_InnerFields")]
        Inner = 2,
        [LocalizedDescription("Enum_Virtual_OuterFields")]
        Outer = 3,
        /// <summary>
        /// All is a member of its own with value 4 and is not Inner | Outer, because the values run
        /// in sequence and 2 | 3 gives 3.
        /// </summary>
        [LocalizedDescription("Enum_Virtual_AllTextFields")]
        All = 4,
        CustomOption = 5,
        TextDisplayOption = 6,
        AltOptions = 7,
        ReverseCentsOnly = 8,
        Run_Left = 9,
        Run_Right = 10,
        SpeedAppPer_Mile = 11,
        SpeedAppPer_Hr = 12,
        SpeedAppPer_Sec = 13,
    }
}
