/*
 * Input circuit states with a few description keys. High_OpenCircuit is 1 and Low_ClosedCircuit is
 * 0, declared out of numeric order.
 */
namespace Fentenor.Enums
{
    public enum E_InputCircuitState : int
    {
        [LocalizedDescription("Enum_Circuit_HighOpenCircuit")]  High_OpenCircuit = 1,
        [LocalizedDescription("Enum_Circuit_LowClosedCircuit")]  Low_ClosedCircuit = 0,
        [LocalizedDescription("Enum_State_NotYetReported")]  Unknown = 2,
        Off = 3,
        Invalid = 4,
        On = 5,
        /// <summary>
        /// IC_LOW and IC_UNDEFINED alias 0 and 2 and repeat their keys.
        /// </summary>
        [LocalizedDescription("Enum_Circuit_LowClosedCircuit")] IC_LOW = Low_ClosedCircuit,
        [LocalizedDescription("Enum_State_NotYetReported")] IC_UNDEFINED = Unknown,
    }
}
