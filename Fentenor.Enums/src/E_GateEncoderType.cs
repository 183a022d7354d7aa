/*
 * Names gate encoder kinds with implicit values 0 through 3.
 */
namespace Fentenor.Enums
{
    public enum E_GateEncoderType : int
    {
        Linear = 0,
        Rotary,
        DIGITAL_CW,
        Display,
    }
}
