/*
 * Holds one application offset result: whether it was applied, its type and wind input source, the
 * looked-up product name and import time, the lookup height, wind speed, offset distance and
 * offset direction. It also holds three flags for low wind and for wind or height extrapolation.
 * The four measured values are SLDouble objects with no limits and one decimal place. Copy gives a
 * caller an independent instance that can be changed without touching this one.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;

namespace Fentenor.Model
{
    /// <summary>
    /// Container class for application offset data
    /// </summary>
    [Serializable]
    public class ApplicationOffsetData : BaseObjectNonActive
    {
        public bool Applied { get; set; } = false;
        public E_ApplicationOffsetType ApplicationOffsetType { get; set; } = E_ApplicationOffsetType.None;
        public E_WindInputSource WindInputSource { get; set; } = E_WindInputSource.Internal;
        public string LookupProductName { get; set; } = "";
        public DateTime LookupImportDateTime { get; set; }
        public SLDouble LookupHeight { get; set; } = new SLDouble(TranslationSource.Instance["Global_Text_Height"], 0, E_ValueUnitTypes.Height, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.OneDigitAfterDecimal);
        public SLDouble WindSpeed { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_WindSpeed"], 0, E_ValueUnitTypes.Velocity, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.OneDigitAfterDecimal);
        /// <summary>
        /// Offset uses the Height unit type like LookupHeight, while OffsetDirection uses Angle.
        /// </summary>
        public SLDouble Offset { get; set; } = new SLDouble(TranslationSource.Instance["Global_Text_Offset"], 0, E_ValueUnitTypes.Height, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.OneDigitAfterDecimal);
        public SLDouble OffsetDirection { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_OffsetDirection"], 0, E_ValueUnitTypes.Angle, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.OneDigitAfterDecimal);
        public bool WindLow { get; set; } = false;
        public bool WindExtrapolation { get; set; } = false;
        public bool HeightExtrapolation { get; set; } = false;

        /// <summary>
        /// Builds a new instance and copies each field across. For the SLDouble members only Value
        /// is copied, into the new instance's own objects, so labels, units and formats come from
        /// the field initializers and later edits to either instance do not reach the other.
        /// </summary>
        public ApplicationOffsetData Copy()
        {
            ApplicationOffsetData AOD = new ApplicationOffsetData();
            AOD.Applied = this.Applied;
            AOD.ApplicationOffsetType = this.ApplicationOffsetType;
            AOD.WindInputSource = this.WindInputSource;
            AOD.LookupProductName = this.LookupProductName;
            AOD.LookupImportDateTime = this.LookupImportDateTime.Copy();
            AOD.LookupHeight.Value = this.LookupHeight.Value;
            AOD.Offset.Value = this.Offset.Value;
            AOD.OffsetDirection.Value = this.OffsetDirection.Value;
            AOD.WindLow = this.WindLow;
            AOD.WindExtrapolation = this.WindExtrapolation;
            AOD.HeightExtrapolation = this.HeightExtrapolation;
            AOD.WindSpeed.Value = this.WindSpeed.Value;
            return AOD;
        }
    }
}
