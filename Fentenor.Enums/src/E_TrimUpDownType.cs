/*
 * Lists trim modes numbered by position from 0; NotSet is 2, so the default value is
 * PercentTargetRate, not NotSet.
 */
using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_TrimUpDownType
    {
        [LocalizedDescription(StringID.Enum_Trim_PercentTargetRate)]
        PercentTargetRate = 0,
        [LocalizedDescription(StringID.Enum_Trim_RateIncrement)]
        RateIncrement,
        [DescriptionAttribute("not set...used only for initial value for comparison")]
        NotSet,
        CurrentFlowRate,
        Mult,
        Pots,
        Keys,
        PrimaryRate,
        FlowRateUnits,
        Also_ML_Min,
        TrueApplicationRate,
        /// <summary>
        /// Percent shares value 0 and the same localized text as PercentTargetRate.
        /// </summary>
        [LocalizedDescription(StringID.Enum_Trim_PercentTargetRate)]
        Percent = PercentTargetRate,
    }
}
