/*
 * Open is 0 and Close is 1, each tagged with a localized description string.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_OpenClose
    {
        [LocalizedDescription("Global_Text_Open")]
        Open = 0,
        [LocalizedDescription("Global_Text_Close")]
        Close = 1
    }
}
