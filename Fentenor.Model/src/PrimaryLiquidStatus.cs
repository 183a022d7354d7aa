/*
 * Holds live primary liquid readings as SLInt, SLDouble and SLUInt properties plus five boolean
 * error properties, and turns the applied rate and flow rate into display text. The two display
 * methods share one shape: the extras flag picks text with or without a unit, and the applying
 * flag picks the formatted value or a dash placeholder. The error properties carry NotMapped, so
 * Entity Framework model mapping skips them.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.Text;

namespace Fentenor.Model
{
    [Serializable]
    public class PrimaryLiquidStatus
    {
        /// <summary>
        /// The result depends only on the two flags. For example, extras true and applying false
        /// gives a dash, a space and PrimaryAppliedRate.ShortUnit, while extras false and applying
        /// false gives " - " with spaces on both sides, so both placeholders keep a dash.
        /// </summary>
        public string GetDisplayPrimaryAppliedRate(bool applying, bool extras = true)
        {
            if (extras)
            {
                // While applying, the text comes entirely from PrimaryAppliedRate's own
                // formatting, so a rate that was never updated shows however that object formats
                // its initial -1.
                if (applying)
                    return PrimaryAppliedRate.FormattedValueText();
                else
                    return $"- {PrimaryAppliedRate.ShortUnit}";
            }
            else
            {
                if (applying)
                    return PrimaryAppliedRate.FormattedValueOnlyText();
                else
                    return " - ";
            }
        }
        /// <summary>
        /// Mirrors GetDisplayPrimaryAppliedRate case for case but reads PrimaryFlowRate, so a
        /// change to one display rule needs the same change here to keep both texts alike.
        /// </summary>
        public string GetDisplayPrimaryFlowRate(bool applying, bool extras = true)
        {
            if (extras)
            {
                if (applying)
                    return PrimaryFlowRate.FormattedValueText();
                else
                    return $"- {PrimaryFlowRate.ShortUnit}";
            }
            else
            {
                if (applying)
                    return PrimaryFlowRate.FormattedValueOnlyText();
                else
                    return " - ";
            }
        }

        /// <summary>
        /// 满
        /// </summary>
        public SLInt OpenEncoder { get; set; } = new SLInt("Full-Open Encoder", -1);
        /// <summary>
        /// 空
        /// </summary>
        public SLInt ClosedEncoder { get; set; } = new SLInt("Full-Closed Encoder", -1);
        /// <summary>
        /// 电动机现在的位置
        /// </summary>
        public SLInt CurrentEncoder { get; set; } = new SLInt(TranslationSource.Instance["Application_Name_CurrentEncoder"], -1);
        /// <summary>
        /// The standard deviation uses E_ValueUnitTypes.None and an untranslated name, unlike
        /// PrimaryPressure, whose MinMax bounds are passed as negative and positive infinity.
        /// </summary>
        public SLDouble PrimaryStandardDeviation { get; set; } = new SLDouble("Flowmeter Standard Deviation", -1, E_ValueUnitTypes.None);
        public SLDouble PrimaryPressure { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_BoomPressure"], -1, E_ValueUnitTypes.LiquidPressure, E_ValueLimitType.MinMax, E_ValueLimitType.MinMax, double.NegativeInfinity, double.PositiveInfinity, 1, E_FormatSpecifiers.F2);
        /// <summary>
        /// The pulse count starts at 0 rather than the -1 used by the other readings.
        /// </summary>
        public SLUInt PrimaryCumPulseCount { get; set; } = new SLUInt("Primary Cumulative Turbine Pulse Count", 0);
        public bool PrimaryBoomBypassDuringApplicationDetected { get; set; } = false;
        public bool PrimaryBoomBypassAtStartupDetected { get; set; } = false;
        public bool PrimaryBoomPressureSwitch { get; set; } = false;
        public SLDouble PrimaryAppliedRate { get; set; } = new SLDouble("Primary Applied Rate", -1, E_ValueUnitTypes.application_rate);
        public SLDouble PrimaryTargetRateCumulative { get; set; } = new SLDouble("Primary Cum Target Rate", -1, E_ValueUnitTypes.application_rate);
        /// <summary>
        /// A plain double kept beside the SLDouble readings; -1f widens to exactly -1.0.
        /// </summary>
        public double _lastPrimaryTargetRate = -1f;
        public SLDouble PrimaryFlowRate { get; set; } = new SLDouble("Primary Flow Rate", -1, E_ValueUnitTypes.flow_rate);
        /// <summary>
        /// 液体微调步数
        /// </summary>
        public SLDouble Primary_Liquid_Trim_Percent { get; set; } = new SLDouble("Primary Trim Steps in Percent", 0, E_ValueUnitTypes.Percent);
        /// <summary>
        /// 电机驱动板故障
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public bool PrimaryMotorHBError { get; set; } = false;
        /// <summary>
        /// 阀门位置电位计故障
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public bool PrimaryValvePotError { get; set; } = false;
        /// <summary>
        /// 涡轮/叶轮传感器故障
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public bool PrimaryTurbineSensorError { get; set; } = false;
        /// <summary>
        /// 压力传感器(喷杆)故障
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public bool PrimaryPressureTransducerError { get; set; } = false;
        /// <summary>
        /// As with the four error flags above, NotMapped excludes this flag from Entity Framework
        /// model mapping; Newtonsoft.Json does not honor it, so JSON output still includes the
        /// flag.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public bool PrimaryHopperError { get; set; } = false;
    }
}
