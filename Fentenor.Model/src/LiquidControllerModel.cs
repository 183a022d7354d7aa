/*
 * Holds liquid flow controller settings in two groups. The legacy group has a flowmeter factor and
 * a turnaround delay. The Falcon group has an initial valve position, a start-up holdoff, a rate
 * tolerance, P/I/D responses, a flowmeter factor and trim up/down. Every numeric setting is an
 * SLDouble or SLInt built with its default and clip limits, so a new instance carries complete
 * values. ShowTx1000 is the only member marked NotMapped.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
    [System.Serializable]
    public class LiquidControllerModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 3;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool ShowTx1000 = false;

        /// <summary>
        /// Defaults to 40 within 1–2000 in whole steps. That is twice the ceiling of
        /// FalconFlowFlowmeterKFactor, whose range is 1–1000.
        /// </summary>
        public SLDouble LegacyIF_FlowmeterZFactor { get; set; }
            = new SLDouble(TranslationSource.Instance["Devices_Name_LegacyIFFlowCaliFactor"], 40,
                           E_ValueUnitTypes.LiquidPerMinute, E_ValueLimitType.ClippedToRange,
                           E_ValueLimitType.ClippedToRange, 1, 2000, 1, E_FormatSpecifiers.Truncated);

        /// <summary>
        /// An integer clipped to 0–255, defaulting to 40.
        /// </summary>
        public SLInt LegacyIF_TAD { get; set; }
            = new SLInt(TranslationSource.Instance["Devices_Name_TurnAroundDelay"], 40, E_ValueLimitType.ClippedToRange,
                        E_ValueLimitType.ClippedToRange, 0, 255, 1);
        #region Falcon Flow Controller
        public E_FalconFlowTurnMode FalconFlowTurnMode { get; set; } = E_FalconFlowTurnMode.Override;

        /// <summary>
        /// The Falcon labels here are fixed English strings, not TranslationSource lookups, unlike
        /// the two trim settings below. The default is 75 percent, clipped to 10–100.
        /// </summary>
        public SLDouble FalconFlowInitialValve { get; set; }
            = new SLDouble("Initial Valve Position", 75.0, E_ValueUnitTypes.PercentAsPercent, E_ValueLimitType.ClippedToRange,
                    E_ValueLimitType.ClippedToRange, 10, 100, 1);
        /// <summary>
        /// Defaults to 200 milliseconds, clipped to 50–2500 in steps of 1.
        /// </summary>
        public SLDouble FalconFlowStartupHoldoff { get; set; }
            = new SLDouble("Initial Flow Control Holdoff", 200.0, E_ValueUnitTypes.TimeMilliseconds, E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                    50, 2500, 1);
        /// <summary>
        /// Defaults to 5 percent, clipped to 0–20 and shown truncated.
        /// </summary>
        public SLDouble FalconFlowTolerance { get; set; }
            = new SLDouble("Application Rate Tolerance", 5.0, E_ValueUnitTypes.PercentAsPercent, E_ValueLimitType.ClippedToRange,
                    E_ValueLimitType.ClippedToRange, 0, 20, 1,
                    E_FormatSpecifiers.Truncated);
        public SLDouble FalconFlowP { get; set; }
            = new SLDouble("Proportional Response", 2.0, E_ValueUnitTypes.LiquidPerMinute, E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                    0.01, 1000, 0.5,
                    E_FormatSpecifiers.Percent);
        public SLDouble FalconFlowI { get; set; }
            = new SLDouble("Integral Response", 1.0, E_ValueUnitTypes.LiquidPerMinute, E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                    0, 1000, 0.005,
                    E_FormatSpecifiers.Percent);
        public SLDouble FalconFlowD { get; set; }
            = new SLDouble("Derivative Response", 0.0, E_ValueUnitTypes.LiquidPerMinute, E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                    0, 1000, 0.05, E_FormatSpecifiers.Percent);
        public SLDouble FalconFlowFlowmeterKFactor { get; set; }
            = new SLDouble("Flowmeter Cal Factor", 40, E_ValueUnitTypes.LiquidPerMinute,
                    E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange, 1, 1000, 1, E_FormatSpecifiers.Truncated);
        public bool FalconFlowDegrees { get; set; } = false;
        public E_TrimUpDownType FalconFlowTrimUpDownType { get; set; } = E_TrimUpDownType.Mult;
        /// <summary>
        /// Uses the same label, default 1.0 and 0–15 limits as TrimUpDnPercent in
        /// DevicesLiquidAdvancedModel.
        /// </summary>
        public SLDouble FalconFlowTrimUpDnPercent { get; set; }
            = new SLDouble(TranslationSource.Instance["Application_Name_TrimUpDownFlowRate"], 1.0,
                           E_ValueUnitTypes.PercentAsPercent, E_ValueLimitType.ClippedToMin,
                           E_ValueLimitType.ClippedToRange, 0, 15, 0.1, E_FormatSpecifiers.Percent);
        /// <summary>
        /// Matches TrimUpDnValue in DevicesLiquidAdvancedModel: a fraction limited to 0.01–1 in
        /// both range sets, with the default 0.9353956228884408.
        /// </summary>
        public SLDouble FalconFlowTrimUpDnValue { get; set; }
            = new SLDouble(TranslationSource.Instance["Application_Name_TrimUpDownFlowRate"], 0.9353956228884408,
                           E_ValueUnitTypes.PercentAsDecimal, E_ValueLimitType.ClippedToRange,
                           E_ValueLimitType.ClippedToRange, 1 / 100.0, 1, 0.1,
                           E_FormatSpecifiers.Percent,
                           1 / 100.0, 1, 0.1,
                           E_FormatSpecifiers.Percent);
        #endregion
    }
}
