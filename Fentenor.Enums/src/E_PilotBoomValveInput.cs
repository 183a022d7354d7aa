/*
 * HighInputCommandingValveClose is 0, LowInputCommandingValveClose is 1 and None is 2. None
 * differs from E_PilotBoomValveControl.None (1), so raw values don't carry across.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{

    public enum E_PilotBoomValveInput
    {
        [LocalizedDescription("Enum_Boom_HighClosesValve")]
        HighInputCommandingValveClose = 0,
        [LocalizedDescription("Enum_Boom_LowClosesValve")]
        LowInputCommandingValveClose = 1,
        [LocalizedDescription("Enum_Boom_NoSignalFromSwitch")]
        None = 2
    }

}
