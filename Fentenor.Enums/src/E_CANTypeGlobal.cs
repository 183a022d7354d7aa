/*
 * Declares one member, Command, whose value 0 is also this enum's default.
 */
namespace Fentenor.Enums
{
    public enum E_CANTypeGlobal
    {
        Command
    }
}
