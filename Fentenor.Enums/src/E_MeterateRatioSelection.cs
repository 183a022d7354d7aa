/*
 * Lists ratio choices numbered 0 to 3: entering the armature-to-rotor ratio, calculating it, and
 * two members with no key.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_MeterateRatioSelection
    {
        [LocalizedDescription("Enum_Meterate_EnterArmToRotorRatio")]
        EnterArmatureToRotorRatio,
        [LocalizedDescription("Enum_Meterate_CalcArmToRotorRatio")]
        CalculateArmatureToRotorRatio,
        CHANGE_CONTROL_RATIO,
        CHANGE_CONTROL_RATIO_ONLY
    }
}
