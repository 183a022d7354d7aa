/*
 * Lists lightbar virtual modes as the integers 0 to 5, where only Off, On and Auto carry a
 * LocalizedDescription key.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_LightbarVirtual
    {
        [LocalizedDescription("Global_Text_Off")]
        Off = 0,
        [LocalizedDescription("Global_Text_On")]
        On = 1,
        [LocalizedDescription("Enum_Virtual_AutoWhenNoL8")]
        Auto = 2,
        Vir_Color_Only = 3,
        Vir_Combo = 4,
        Vir_Text_Only = 5
    }
}
