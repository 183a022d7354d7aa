using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// The values are fixed at 0 and 1, so stored settings keep their meaning if members are
    /// reordered.
    /// </summary>
    public enum E_MeterateControl
    {
        [LocalizedDescription("Enum_Meterate_UserValues")]
        UserValues = 0,
        [LocalizedDescription("Enum_Meterate_CalculatedRPM")]
        CalculatedRPM = 1,
    }
}
