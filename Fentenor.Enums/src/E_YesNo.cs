/*
 * Lists yes or no answers; Yes is 0, so it is the default.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_YesNo
    {
        [LocalizedDescription(StringID.Dialog_Button_Yes)]
        Yes = 0,
        [LocalizedDescription(StringID.Dialog_Button_No)]
        No,
    }
}
