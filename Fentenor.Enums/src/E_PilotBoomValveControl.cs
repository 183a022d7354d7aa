/*
 * OtherPilotInput is 0 and None is 1, and both carry localized description strings.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{

    public enum E_PilotBoomValveControl
    {
        [LocalizedDescription("Enum_Boom_SwitchCanActuateValve")]
        OtherPilotInput = 0,
        [LocalizedDescription("Enum_Boom_NoOtherActuationInput")]
        None = 1
    }

}
