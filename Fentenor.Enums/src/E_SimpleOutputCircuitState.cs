using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// The allowed states a simple output circuit can be in
    /// </summary>
    public enum E_SimpleOutputCircuitState
    {
        /// <summary>
        /// input circuit is at high voltage 3 volts
        /// </summary>
        [LocalizedDescription(StringID.Enum_Circuit_High3V)]
        High = 0,

        /// <summary>
        /// input circuit is at low voltage 0 volts
        /// </summary>
        [LocalizedDescription(StringID.Enum_Circuit_Low0V)]
        Low = 1,

        // BE CAREFUL - ADDITIONS MUST GO BEFORE UNKNOWN!!!!!!!
        /// <summary>
        /// we don't know voltage
        /// </summary>
        [LocalizedDescription(StringID.Global_Text_Unknown)]
        Unknown = -1,

        SendWhileFlowing = 2,

        STANDARD_ON = 3,

        REVERSED_OFF = 4,

        ActuatorOnOrOpen = 5,

        Off = 6,

        [LocalizedDescription(StringID.Global_Text_Unknown)]
        none = Unknown,

        [LocalizedDescription(StringID.Enum_Circuit_High3V)]
        high = High,

        [LocalizedDescription(StringID.Enum_Circuit_Low0V)]
        low = Low,

        [LocalizedDescription(StringID.Global_Text_Unknown)]
        None = Unknown,
    }
}
