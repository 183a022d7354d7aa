/*
 * Holds paired Total and Daily figures for liquid, dry gate and dry metered work, covering area,
 * volume or weight, time and load counts, plus per-load area and fire load counters. Each figure
 * is an SLDouble or SLInt built in its property initializer, so every new instance comes with its
 * own set. Most labels are assembled from TranslationSource.Instance lookups joined by a space,
 * and the rest are literal English text.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Fentenor.Units;
using Fentenor.Enums;
using Fentenor.Languages;
using Newtonsoft.Json;

namespace Fentenor.Model
{
    /// <summary>
    /// There are no methods and all state lives in these auto-properties, each replaceable through
    /// its public setter, so code holding an earlier SLDouble or SLInt reference keeps the old
    /// object after a set.
    /// </summary>
    [Serializable]
    public class RetentionItemsModel : BaseObjectNonActive
    {
        /// <summary>
        /// The label traces as the translation for Enum_Info_DailyVolume, a space, then the
        /// translation for FlightDisplay_Text_Liquid; the lookups run once when the instance is
        /// constructed, so the string reflects the language active at that moment.
        /// </summary>
        public SLDouble DailyVolumeLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_DailyVolume"] + " " + TranslationSource.Instance["FlightDisplay_Text_Liquid"], 0, E_ValueUnitTypes.GallonsUS, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        /// <summary>
        /// Both daily dry weights use literal labels that bypass TranslationSource, and the gate
        /// weight passes E_FormatSpecifiers.None while the metered one passes FixedPt, so the two
        /// may be formatted differently.
        /// </summary>
        public SLDouble DailyWeightDryGate { get; set; } = new SLDouble("Daily Weight Dry Gate", 0, E_ValueUnitTypes.Weight, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, Double.MaxValue, 5, E_FormatSpecifiers.None);
        public SLDouble DailyWeightDryMetered { get; set; } = new SLDouble("Daily Weight Dry Metered", 0, E_ValueUnitTypes.Weight, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, Double.MaxValue, 5, E_FormatSpecifiers.FixedPt);


        /// <summary>
        /// The six load counters share one argument pattern and differ only in their translation
        /// key, which names the kind and whether the count is total or daily.
        /// </summary>
        public SLInt TotalLoadsDryGate { get; set; } = new SLInt(TranslationSource.Instance["Global_Name_TotalLoadsDryGate"], 0, E_ValueLimitType.Min, E_ValueLimitType.OFF, 0, Int32.MaxValue);
        public SLInt DailyLoadsDryGate { get; set; } = new SLInt(TranslationSource.Instance["Global_Name_DailyLoadsDryGate"], 0, E_ValueLimitType.Min, E_ValueLimitType.OFF, 0, Int32.MaxValue);
        public SLInt TotalLoadsDryMetered { get; set; } = new SLInt(TranslationSource.Instance["Global_Name_TotalLoadsDryMetered"], 0, E_ValueLimitType.Min, E_ValueLimitType.OFF, 0, Int32.MaxValue);
        public SLInt DailyLoadsDryMetered { get; set; } = new SLInt(TranslationSource.Instance["Global_Name_DailyLoadsDryMetered"], 0, E_ValueLimitType.Min, E_ValueLimitType.OFF, 0, Int32.MaxValue);

        public SLInt TotalLoadsLiquid { get; set; } = new SLInt(TranslationSource.Instance["Global_Name_TotalLoadsLiquid"], 0, E_ValueLimitType.Min, E_ValueLimitType.OFF, 0, Int32.MaxValue);
        public SLInt DailyLoadsLiquid { get; set; } = new SLInt(TranslationSource.Instance["Global_Name_DailyLoadsLiquid"], 0, E_ValueLimitType.Min, E_ValueLimitType.OFF, 0, Int32.MaxValue);

        /// <summary>
        /// This has no initializer, so it stays default(DateTime), equal to DateTime.MinValue,
        /// until something assigns it.
        /// </summary>
        public DateTime DailyAreaTimeDate { get; set; }
        /// <summary>
        /// Every new instance starts at 4, and nothing in this class changes it.
        /// </summary>
        public int DBVersion { get; set; } = 4;

        /// <summary>
        /// Total area labels combine the Enum_Info_TotalArea translation with one of the Liquid,
        /// DryGate or DryMetered suffix keys, the same suffixes that the daily area trio below
        /// uses.
        /// </summary>
        public SLDouble TotalAreaLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_TotalArea"] + " " + TranslationSource.Instance["FlightDisplay_Text_Liquid"], 0, E_ValueUnitTypes.Acres, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        public SLDouble TotalAreaDryGate { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_TotalArea"] + " " + TranslationSource.Instance["FlightDisplay_Text_DryGate"], 0, E_ValueUnitTypes.Acres, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        public SLDouble TotalAreaDryMetered { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_TotalArea"] + " " + TranslationSource.Instance["FlightDisplay_Text_DryMetered"], 0, E_ValueUnitTypes.Acres, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);

        public SLDouble DailyAreaLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_DailyArea"] + " " + TranslationSource.Instance["FlightDisplay_Text_Liquid"], 0, E_ValueUnitTypes.Acres, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        public SLDouble DailyAreaDryGate { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_DailyArea"] + " " + TranslationSource.Instance["FlightDisplay_Text_DryGate"], 0, E_ValueUnitTypes.Acres, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        public SLDouble DailyAreaDryMetered { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_DailyArea"] + " " + TranslationSource.Instance["FlightDisplay_Text_DryMetered"], 0, E_ValueUnitTypes.Acres, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);

        /// <summary>
        /// Per-load area labels begin with the literal text Load Area and its trailing space, then
        /// the translated kind suffix, so only the suffix follows the language.
        /// </summary>
        public SLDouble LoadAreaLiquid { get; set; } = new SLDouble("Load Area " + TranslationSource.Instance["FlightDisplay_Text_Liquid"], 0, E_ValueUnitTypes.Acres, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        public SLDouble LoadAreaDryGate { get; set; } = new SLDouble("Load Area " + TranslationSource.Instance["FlightDisplay_Text_DryGate"], 0, E_ValueUnitTypes.Acres, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        public SLDouble LoadAreaDryMetered { get; set; } = new SLDouble("Load Area " + TranslationSource.Instance["FlightDisplay_Text_DryMetered"], 0, E_ValueUnitTypes.Acres, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);

        /// <summary>
        /// Liquid is the only kind with a volume total; the dry kinds are tracked by weight in the
        /// two properties below.
        /// </summary>
        public SLDouble TotalVolumeLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_TotalVolume"] + " " + TranslationSource.Instance["FlightDisplay_Text_Liquid"], 0, E_ValueUnitTypes.GallonsUS, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);

        /// <summary>
        /// These follow the same split as the daily weights: literal English labels, with None for
        /// gate and FixedPt for metered.
        /// </summary>
        public SLDouble TotalWeightDryGate { get; set; } = new SLDouble("Total Weight Dry Gate", 0, E_ValueUnitTypes.Weight, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, Double.MaxValue, 5, E_FormatSpecifiers.None);
        public SLDouble TotalWeightDryMetered { get; set; } = new SLDouble("Total Weight Dry Metered", 0, E_ValueUnitTypes.Weight, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, Double.MaxValue, 5, E_FormatSpecifiers.FixedPt);

        /// <summary>
        /// All six time figures pass E_ValueUnitTypes.Time2, with labels built from
        /// Enum_Info_TotalTime or Enum_Info_DailyTime plus the kind suffix.
        /// </summary>
        public SLDouble TotalTimeLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_TotalTime"] + " " + TranslationSource.Instance["FlightDisplay_Text_Liquid"], 0, E_ValueUnitTypes.Time2, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        public SLDouble TotalTimeDryGate { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_TotalTime"] + " " + TranslationSource.Instance["FlightDisplay_Text_DryGate"], 0, E_ValueUnitTypes.Time2, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        public SLDouble TotalTimeDryMetered { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_TotalTime"] + " " + TranslationSource.Instance["FlightDisplay_Text_DryMetered"], 0, E_ValueUnitTypes.Time2, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);

        public SLDouble DailyTimeLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_DailyTime"] + " " + TranslationSource.Instance["FlightDisplay_Text_Liquid"], 0, E_ValueUnitTypes.Time2, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        public SLDouble DailyTimeDryGate { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_DailyTime"] + " " + TranslationSource.Instance["FlightDisplay_Text_DryGate"], 0, E_ValueUnitTypes.Time2, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);
        public SLDouble DailyTimeDryMetered { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_DailyTime"] + " " + TranslationSource.Instance["FlightDisplay_Text_DryMetered"], 0, E_ValueUnitTypes.Time2, E_ValueLimitType.Min, E_ValueLimitType.Min, 0, double.MaxValue, 5, E_FormatSpecifiers.FixedPt);

        /// <summary>
        /// Fire loads have only these two counters, with no area, volume or time figures and no
        /// liquid or dry split, and their labels are literal rather than translated.
        /// </summary>
        public SLInt TotalLoadsFire { get; set; } = new SLInt("Total Fire Loads", 0, E_ValueLimitType.Min, E_ValueLimitType.OFF, 0, Int32.MaxValue);
        public SLInt DailyLoadsFire { get; set; } = new SLInt("Daily Fire Loads", 0, E_ValueLimitType.Min, E_ValueLimitType.OFF, 0, Int32.MaxValue);
    }
}
