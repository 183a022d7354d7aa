/*
 * Assigns numeric codes to three CAN message types: command, status and navigation data.
 */
namespace Fentenor.Enums
{
    public enum E_CANTypeAIMSCPS
    {
        Command = 0x000,

        Status = 0x009,

        NavData = 0x00D,
    }
}
