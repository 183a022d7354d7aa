/*
 * Off is 0 and On is 1. OFF is a distinct identifier because C# is case sensitive, but it aliases
 * Off.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_OnOff
    {
        [LocalizedDescription("Global_Text_Off")]
        Off = 0,
        [LocalizedDescription("Global_Text_On")]
        On = 1,
        [LocalizedDescription("Global_Text_Off")]
        OFF = Off
    }
}
