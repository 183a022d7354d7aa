namespace Fentenor.Enums
{
    /// <summary>
    /// Flow controller on CAN. None is 0, so a default value means no controller is attached.
    /// </summary>
    public enum E_FentenorFlowControllerAttachedToCAN
    {
        [LocalizedDescription("Global_Text_None")]
        None = 0,

        [LocalizedDescription("Global_Text_IntelliFlow2")]
        IF2,

        [LocalizedDescription("Global_Text_IntelliFlow3")]
        IF3,

        [LocalizedDescription("Global_Text_IntelliFlow3Dual")]
        IF3Dual,
    }
}
