/*
 * Describes one swath key: its group and swathing ids, pattern type, AB heading, swath width,
 * current swath and field numbers, and running pattern totals for area, time, liquid volume and
 * dry weights. Each SLDouble starts with a translated or fixed label, a unit type and limits. The
 * two index properties record positions in a log list and a key list. ToString uses indexInKeyList
 * and the swath number to build a one-line, tab-separated summary.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;

namespace Fentenor.Model
 {
    public class SwathingKeyFeatures
    {
		public Guid SwathingGroupId { get; set; } = Guid.Empty;
		public Guid SwathingId { get; set; } = Guid.Empty;

		public E_PatternType Pattern { get; set; }
		public SLDouble ABHeading { get; set; } = new SLDouble(TranslationSource.Instance["AssignData_Name_ABHeading"], 0, E_ValueUnitTypes.HeadingDPolarity, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.Decimal_3);
		public SLDouble SwathWidth { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_SwathWidth"], 22.86000000009144, E_ValueUnitTypes.SwathWidthMetric, E_ValueLimitType.GreaterThanOrEqual, E_ValueLimitType.Limited, 0, 10000, 10, E_FormatSpecifiers.Decimal_3, 0, 330000, 10, E_FormatSpecifiers.U2, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Decimal_0);
		public int CurrentSwathNumber { get; set; }
		public int CurrentFieldNumber { get; set; }
		public Guid InLogDataId { get; set; } = Guid.Empty;
		public E_FlowMode FlowMode { get; set; } = E_FlowMode.ISO;
        public DateTime LastUpdate { get; set; }
        public SLDouble PatternArea { get; set; } = new SLDouble(Fentenor.Languages.TranslationSource.Instance["Enum_Info_PatternArea"], 0, E_ValueUnitTypes.Area, E_ValueLimitType.Limited, E_ValueLimitType.Limited, 0, double.MaxValue, 5, E_FormatSpecifiers.U2);
        public SLDouble PatternTime { get; set; } = new SLDouble(Fentenor.Languages.TranslationSource.Instance["Enum_Info_PatternTime"], 0, E_ValueUnitTypes.Timecmin, E_ValueLimitType.Limited, E_ValueLimitType.Limited, 0, double.MaxValue, 5, E_FormatSpecifiers.U2);
        public SLDouble PatternLiquidVolume { get; set; } = new SLDouble(Fentenor.Languages.TranslationSource.Instance["Enum_Info_PatternLiquidVolume"], 0, E_ValueUnitTypes.LiquidVolume20, E_ValueLimitType.Limited, E_ValueLimitType.Limited, 0, double.MaxValue, 5, E_FormatSpecifiers.U2);
        public SLDouble PatternDryGateWeight { get; set; } = new SLDouble("Pattern Dry Gate Weight", 0, E_ValueUnitTypes.DryWeight20, E_ValueLimitType.Limited, E_ValueLimitType.Limited, 0, double.MaxValue, 5, E_FormatSpecifiers.U1);
        public SLDouble PatternDryMeteredWeight { get; set; } = new SLDouble("Pattern Dry Metered Weight", 0, E_ValueUnitTypes.DryWeight20, E_ValueLimitType.Limited, E_ValueLimitType.Limited, 0, double.MaxValue, 5, E_FormatSpecifiers.U2);
        /// <summary>
        /// These positions are stored as given. ToString adds one to indexInKeyList to print a
        /// 1-based number.
        /// </summary>
        public int indexInLogList { get; set; }
        public int indexInKeyList { get; set; }

        public override string ToString()
        {
            // The stored swath number is moved away from zero for output. Zero and above go up by
            // one, so 0 prints as 1. Negatives go down by one, so -1 prints as -2. As a result, 0
            // is never printed.
            int sn = this.CurrentSwathNumber;

            if (sn >= 0)
            {
                sn++;
            }
            else if (sn < 0) sn--;

            // Three pattern types get one extra tab after their name. Every other pattern uses
            // only these spaces and one tab.
            string t = "   \t";

            switch (this.Pattern)
            {
                case E_PatternType.SprayDynamic:
                    t += "\t";
                    break;
                case E_PatternType.SprayDynamicWithDropdown:
                    t += "\t";
                    break;
                case E_PatternType.PrecisionDynamicCenterPointPivot:
                    t += "\t";
                    break;
            }

            // For example, indexInKeyList 0 with swath number 4 prints "1  |  ", then the pattern
            // label and name, the tabs, the swath label with 5, and the AB heading text formatted
            // with an empty argument.
            return (indexInKeyList + 1).ToString() + "  |  " + TranslationSource.Instance["Pattern_Text_Pattern"] + ": " + this.Pattern.ToName() + t + TranslationSource.Instance["Global_Text_SwathNumber"] + ": " + sn.ToString() + "\t" + TranslationSource.Instance["AssignData_Name_ABHeading"] + ": " + ABHeading.FormattedValueText("");
        }
    }
}
