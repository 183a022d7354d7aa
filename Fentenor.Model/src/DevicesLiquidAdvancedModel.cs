/*
 * Holds advanced liquid-flow settings: the filter tolerance and its holdoff, trim up/down, moving
 * the valve on turns, valve test timing, and start-up and target options. Mapped plain values
 * (enums, bools and Required doubles) sit beside SLDouble objects that carry labels and limits,
 * and several of those are NotMapped. MoveIntelliFlowValveOnTurnsPercent and
 * TestValveOpenCloseTime each have a double _DB counterpart, and nothing in this class moves
 * values between a pair.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
    [System.Serializable]
    public class DevicesLiquidAdvancedModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 2;

        [System.ComponentModel.DataAnnotations.Required]
        public E_IFLiquidFilterTolerance FilterTolerance { get; set; } = E_IFLiquidFilterTolerance.Percent_10;

        /// <summary>
        /// Defaults to 500d/1000d, which is 0.5, in screen refresh cycle units. It is clipped to
        /// 0–5 in steps of 0.1.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public SLDouble FilterToleranceHoldoff { get; set; } = new SLDouble(
                TranslationSource.Instance["Devices_Name_OutOfTolWarnHoldoff"],
                500d / 1000d, E_ValueUnitTypes.ScreenRefreshCycles, E_ValueLimitType.ClippedToRange,
                E_ValueLimitType.ClippedToRange,
                0, 5, 0.1,
                E_FormatSpecifiers.Truncated
        );

        [System.ComponentModel.DataAnnotations.Required]
        public E_TrimUpDownType TrimUpDownType { get; set; } = E_TrimUpDownType.Mult;

        /// <summary>
        /// A percentage defaulting to 1.0, clipped at 0 from below and at 15 from above, in steps
        /// of 0.1. It is NotMapped, unlike TrimUpDnValue.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public SLDouble TrimUpDnPercent { get; set; } = new SLDouble(
                    TranslationSource.Instance["Application_Name_TrimUpDownFlowRate"],
                    1.0, E_ValueUnitTypes.PercentAsPercent, E_ValueLimitType.ClippedToMin,
                    E_ValueLimitType.ClippedToRange, 0, 15, 0.1,
                    E_FormatSpecifiers.Percent
        );

        /// <summary>
        /// Held as a decimal fraction. Both range sets run from 0.01 to 1 with step 0.1, and the
        /// default 0.9353956228884408 lies inside them.
        /// </summary>
        public SLDouble TrimUpDnValue { get; set; }
            = new SLDouble(TranslationSource.Instance["Application_Name_TrimUpDownFlowRate"],
                    0.9353956228884408, E_ValueUnitTypes.PercentAsDecimal,
                    E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                    1 / 100.0, 1, 0.1,
                    E_FormatSpecifiers.Percent,
                    1 / 100.0, 1, 0.1,
                    E_FormatSpecifiers.Percent
            );

        public bool TrimUpDnValueWarned { get; set; } = false;

        [System.ComponentModel.DataAnnotations.Required]
        public bool OptimizeValueOnStartup { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        private bool _moveValueOnTurns = false;

        /// <summary>
        /// Defaults to 50 percent, clipped to 1–100 in whole steps and shown with no decimals.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public SLDouble MoveIntelliFlowValveOnTurnsPercent { get; set; } = new SLDouble(
                    TranslationSource.Instance["Application_Name_MoveOnTurn"],
                    50, E_ValueUnitTypes.PercentAsPercent, E_ValueLimitType.ClippedToRange,
                    E_ValueLimitType.ClippedToRange, 1, 100, 1,
                    E_FormatSpecifiers.Decimal_0
        );

        /// <summary>
        /// Defaults to 100 milliseconds, clipped to 5–2000 in steps of 5.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public SLDouble TestValveOpenCloseTime { get; set; } = new SLDouble(
                    TranslationSource.Instance["Application_Name_MoveFor"],
                    100, E_ValueUnitTypes.TimeMilliseconds, E_ValueLimitType.ClippedToRange,
                    E_ValueLimitType.ClippedToRange, 5, 2000, 5,
                    E_FormatSpecifiers.Percent);
        public E_AutoDispersalInitialOption AutoDispersalInitialOption { get; set; } = E_AutoDispersalInitialOption.UseMinimumRate;
        public bool SetTargetFromPMapBase { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool MoveValueOnTurns { get; set; }
        /// <summary>
        /// Plain mapped double beside the NotMapped MoveIntelliFlowValveOnTurnsPercent; this class
        /// never copies between the two.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public double MoveIntelliFlowValveOnTurnsPercent_DB { get; set; }
        /// <summary>
        /// Plain mapped double beside the NotMapped TestValveOpenCloseTime; this class never copies
        /// between the two.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public double TestValveOpenCloseTime_DB { get; set; }
    }
}
