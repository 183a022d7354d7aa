/*
 * Lists choices numbered 0 to 3: setting the armature RPM, setting the rotor RPM, and two members
 * with no description key.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_MeterateChangeArmatureOrRotorRPM
    {
        [LocalizedDescription("Enum_Meterate_SetArmatureRPM")]
        SetArmatureRPM,
        [LocalizedDescription("Enum_Meterate_SetRotorRPM")]
        SetRotorRPM,
        CHANGE_ARMATURE_IP_DOT_ZERO,
        CHANGE_ROTOR_RPM_IP_2_DOT_O
    }
}
