/*
 * Controller commands: Reset is 0, Close is 1 and Open is 2, each with a description key.
 */
namespace Fentenor.Enums
{
    public enum E_IntelliFlowCommands : int
    {
        [LocalizedDescription("Enum_IF_ResetController")]  Reset = 0,
        [LocalizedDescription("Enum_IF_CloseValve")]  Close = 1,
        [LocalizedDescription("Enum_IF_OpenValve")]  Open = 2,
    }
}
