using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// NotSet is numbered 2, after the two real modes, so zero means ManualMode and not unset.
    /// </summary>
    public enum E_MeterateActiveState
    {
        [LocalizedDescription("Enum_Meterate_ManualMode")]
        ManualMode = 0,
        [LocalizedDescription("Enum_Meterate_AutomaticMode")]
        AutomaticMode = 1,
        [LocalizedDescription("Enum_State_NotSet")]
        NotSet = 2,
    }
}
