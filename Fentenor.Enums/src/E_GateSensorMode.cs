
/*
 * Selects the gate sensor mode, using explicit values 0 to 2 that each have a localized
 * description.
 */
namespace Fentenor.Enums
{
    public enum E_GateSensorMode : int
    {
        [LocalizedDescription("Enum_Gate_IFGateControl")] GateControl = 0,
        [LocalizedDescription("Enum_Gate_EncoderOffset")] EncoderOffset = 1,
        [LocalizedDescription("Enum_Gate_IFGateCable")] GateCable = 2
    }
}
