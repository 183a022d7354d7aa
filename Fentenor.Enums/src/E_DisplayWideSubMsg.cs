/*
 * Lists the codes that follow eSetWideSingleSubType to pick which lightbar quantity a frame
 * carries. Apart from eSetDimming, each value is copied from E_DataFromFalconForLightbar, so the
 * byte sent equals that table's id, and renumbering that table renumbers these codes too.
 */
namespace Fentenor.Enums
{
    /// <summary>
    /// Second subtype byte after E_DisplaySubMsg.eSetWideSingleSubType. The values are the
    /// E_DataFromFalconForLightbar ids of the same quantities; eSetDimming has no id there and takes
    /// 0, which that table leaves unassigned.
    /// </summary>
    public enum E_DisplayWideSubMsg
    {
        /// <summary>
        /// An explicit 0 rather than a table id; if E_DataFromFalconForLightbar ever gave 0 to an
        /// id used below, two members here would share the value.
        /// </summary>
        eSetDimming = 0,
        /// <summary>
        /// Every member from here on has an explicit value, so reordering lines changes no code.
        /// The names need not match the table's: eSetGuidanceHeadingData takes GuidanceBearing.
        /// </summary>
        eSetCurrentSwathNumberAbsolute = E_DataFromFalconForLightbar.SwathNumberAbsolute,
        eSetTotalAreardData = E_DataFromFalconForLightbar.TotalArea,
        eSetCurrentSwathNumberRelative = E_DataFromFalconForLightbar.SwathNumberRelative,
        eSetHopperLiquidRemaining = E_DataFromFalconForLightbar.LiquidHopperRemaining,
        eSetGuidanceDistanceData = E_DataFromFalconForLightbar.GuidanceDistance,
        eSetGuidanceTimeData = E_DataFromFalconForLightbar.GuidanceTime,
        eSetGuidanceHeadingData = E_DataFromFalconForLightbar.GuidanceBearing,
        eSetDryGateBaseSpeedData = E_DataFromFalconForLightbar.DryGateBaseSpeed,
        eSetDryGateEverySpeedData = E_DataFromFalconForLightbar.DryGateEverySpeed,
        eSetSwathWidthData = E_DataFromFalconForLightbar.SwathWidth,
        eSetHopperDryRemaining = E_DataFromFalconForLightbar.DryHopperRemaining,
        eSetDailyAreardData = E_DataFromFalconForLightbar.DailyArea,
        eSetPatternAreardData = E_DataFromFalconForLightbar.PatternArea,
        eSetTotalTimeData = E_DataFromFalconForLightbar.TotalTime,
        eSetDailyTimeData = E_DataFromFalconForLightbar.DailyTime,
        eSetPatternTimeData = E_DataFromFalconForLightbar.PatternTime,
        eSetJobAreardData = E_DataFromFalconForLightbar.JobArea,
        eSetJobTimeData = E_DataFromFalconForLightbar.JobTime,
        /// <summary>
        /// The dry-metered members map to the Meterate ids: TachRPM to MeterateTargetTach and
        /// RotorRPM to MeterateTargetRotor.
        /// </summary>
        eSetDryMeteredTachRPM = E_DataFromFalconForLightbar.MeterateTargetTach,
        eSetDryMeteredRotorRPM = E_DataFromFalconForLightbar.MeterateTargetRotor,
        eSetDryMeteredBaseSpeedData = E_DataFromFalconForLightbar.MeterateBaseSpeed,
        eSetDryMeteredEverySpeedData = E_DataFromFalconForLightbar.MeterateEverySpeed,
        eSetDryMeteredMotorVoltage = E_DataFromFalconForLightbar.MeterateMotorVoltage,
        eSetDryMeteredActiveState = E_DataFromFalconForLightbar.MeterateActiveState,
        eSetDailyLoadsData = E_DataFromFalconForLightbar.DailyLoads,
        eSetTotalLoadsData = E_DataFromFalconForLightbar.TotalLoads,
        /// <summary>
        /// A bearing name mapped to the table's GPSHeading id, the reverse of the guidance pair
        /// above.
        /// </summary>
        eSetGPSBearingData = E_DataFromFalconForLightbar.GPSHeading,
        eSetDryGateLevels = E_DataFromFalconForLightbar.DryGateLevels,
        /// <summary>
        /// Liquid and dry quantities alternate in pairs for each of daily, job, pattern, total and
        /// swath.
        /// </summary>
        eSetDailyVolumeLiquid = E_DataFromFalconForLightbar.DailyVolumeLiquid,
        eSetDailyWeightDry = E_DataFromFalconForLightbar.DailyWeightDry,
        eSetJobVolumeLiquid = E_DataFromFalconForLightbar.JobVolumeLiquid,
        eSetJobWeightDry = E_DataFromFalconForLightbar.JobWeightDry,
        eSetPatternVolumeLiquid = E_DataFromFalconForLightbar.PatternVolumeLiquid,
        eSetPatternWeightDry = E_DataFromFalconForLightbar.PatternWeightDry,
        eSetTotalVolumeLiquid = E_DataFromFalconForLightbar.TotalVolumeLiquid,
        eSetTotalWeightDry = E_DataFromFalconForLightbar.TotalWeightDry,
        eSetSwathVolumeLiquid = E_DataFromFalconForLightbar.SwathVolumeLiquid,
        eSetSwathWeightDry = E_DataFromFalconForLightbar.SwathWeightDry,
        eSetSwathHeading = E_DataFromFalconForLightbar.SwathHeading,
        eSetLoadAreardData = E_DataFromFalconForLightbar.LoadArea,
    }
}
