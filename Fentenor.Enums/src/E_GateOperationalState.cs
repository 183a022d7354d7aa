
/*
 * Names gate operating modes: Automatic is 0, the two timeout modes are 1 and 2, and NORMAL is 3.
 */
namespace Fentenor.Enums
{
    public enum E_GateOperationalState
    {
        [LocalizedDescription("Global_Text_Automatic")] Automatic = 0,
        [LocalizedDescription("Enum_Gate_FaultTimeout")] TimeoutMode,
        [LocalizedDescription("Enum_Gate_UserTimeout")] ManualTimeoutMode,
        NORMAL,
    }
}
