/*
 * Two-state switch setting; because NotUsed is 0, an unassigned value reads as NotUsed.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_SecuritySwitchUsage
    {
        [LocalizedDescription("Enum_Switch_InputNotRequired")]
        NotUsed = 0,

        [LocalizedDescription("Enum_Switch_InputRequired")]
        Required = 1
    }
}
