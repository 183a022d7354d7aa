/*
 * Groups a gate's calibration health statistics. These are the mean, median, minimum and maximum
 * time to target in milliseconds and overshoot counts, the percentage of step tests with zero
 * overshoots, and four plain integer thirty-second overshoot figures. Each wrapped statistic is
 * built with a translated display name, -1 as its second argument, disabled upper and lower limits
 * and a display format. ReceivedAndNotDefault combines the Received flag with a sum over every
 * value to report whether usable data has arrived.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
#pragma warning disable CA1051 // Do not declare visible instance fields
    [System.Serializable]
    public class GateCalibrationHealth
    {
        /// <summary>
        /// Both limit types are NONE_ALLOWED and the range spans the whole double range, so these
        /// time values are not bounded, only formatted to one significant figure.
        /// </summary>
        [NotMapped]
        public SLDouble TimeToTargetMean = new SLDouble(TranslationSource.Instance["Application_Name_TimeToTargetMean"], -1, E_ValueUnitTypes.E_TIME_MS, E_ValueLimitType.UPPER_NONE_ALLOWED, E_ValueLimitType.LOWER_NONE_ALLOWED, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.SIGNIFICANT_FIGURES_1);
        [NotMapped]
        public SLDouble TimeToTargetMedian = new SLDouble(TranslationSource.Instance["Application_Name_TimeToTargetMedian"], -1, E_ValueUnitTypes.E_TIME_MS, E_ValueLimitType.UPPER_NONE_ALLOWED, E_ValueLimitType.LOWER_NONE_ALLOWED, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.SIGNIFICANT_FIGURES_1);
        [NotMapped]
        public SLDouble TimeToTargetMin = new SLDouble(TranslationSource.Instance["Application_Name_TimeToTargetMin"], -1, E_ValueUnitTypes.E_TIME_MS, E_ValueLimitType.UPPER_NONE_ALLOWED, E_ValueLimitType.LOWER_NONE_ALLOWED, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.SIGNIFICANT_FIGURES_1);
        [NotMapped]
        public SLDouble TimeToTargetMax = new SLDouble(TranslationSource.Instance["Application_Name_TimeToTargetMax"], -1, E_ValueUnitTypes.E_TIME_MS, E_ValueLimitType.UPPER_NONE_ALLOWED, E_ValueLimitType.LOWER_NONE_ALLOWED, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.SIGNIFICANT_FIGURES_1);
        /// <summary>
        /// 2147483647 is int.MaxValue, so the range covers every int, as with the double fields.
        /// </summary>
        [NotMapped]
        public SLInt NumOvershootMean = new SLInt(TranslationSource.Instance["Application_Name_OvershootsMean"], -1, E_ValueLimitType.UPPER_NONE_ALLOWED, E_ValueLimitType.LOWER_NONE_ALLOWED, int.MinValue, 2147483647, 1);
        [NotMapped]
        public SLInt NumOvershootMedian = new SLInt(TranslationSource.Instance["Application_Name_OvershootsMedian"], -1, E_ValueLimitType.UPPER_NONE_ALLOWED, E_ValueLimitType.LOWER_NONE_ALLOWED, int.MinValue, 2147483647, 1);
        [NotMapped]
        public SLInt NumOvershootMin = new SLInt(TranslationSource.Instance["Application_Name_OvershootsMinimum"], -1, E_ValueLimitType.UPPER_NONE_ALLOWED, E_ValueLimitType.LOWER_NONE_ALLOWED, int.MinValue, 2147483647, 1);
        [NotMapped]
        public SLInt NumOvershootMax = new SLInt(TranslationSource.Instance["Application_Name_OvershootsMaximum"], -1, E_ValueLimitType.UPPER_NONE_ALLOWED, E_ValueLimitType.LOWER_NONE_ALLOWED, int.MinValue, 2147483647, 1);
        /// <summary>
        /// Stored as a percentage and shown with two decimals, unlike the one-significant-figure
        /// time fields.
        /// </summary>
        [NotMapped]
        public SLDouble StepTestsWithZeroOvershoots = new SLDouble(TranslationSource.Instance["Application_Name_StepTests0Overshoots"], -1, E_ValueUnitTypes.Percent, E_ValueLimitType.UPPER_NONE_ALLOWED, E_ValueLimitType.LOWER_NONE_ALLOWED, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.Decimal_2);
        /// <summary>
        /// These four figures are plain ints rather than wrapped values, but they start at -1 like
        /// the others and feed the same sum.
        /// </summary>
        [NotMapped]
        public int MaxOvershootMeanThirtySeconds = -1;
        [NotMapped]
        public int MaxOvershootMedianThirtySeconds = -1;
        [NotMapped]
        public int MaxOvershootMinThirtySeconds = -1;
        [NotMapped]
        public int MaxOvershootMaxThirtySeconds = -1;

        /// <summary>
        /// Stays false until set from outside this class; ReceivedAndNotDefault returns false
        /// whenever it is false, whatever the values hold.
        /// </summary>
        public bool Received = false;

        public bool ReceivedAndNotDefault()
        {
            var ret = Received;
            // Tests the total of all thirteen values rather than each one. If every value is still
            // -1, the sum is -13 and the result is false. If only TimeToTargetMean becomes 20, the
            // sum is 20 - 12 = 8, which is greater than 0, so the result is true.
            ret = ret && (TimeToTargetMean.Value + TimeToTargetMedian.Value + TimeToTargetMin.Value + TimeToTargetMax.Value + NumOvershootMax.Value + NumOvershootMean.Value + NumOvershootMedian.Value + NumOvershootMin.Value +
                StepTestsWithZeroOvershoots.Value + MaxOvershootMaxThirtySeconds + MaxOvershootMeanThirtySeconds + MaxOvershootMedianThirtySeconds + MaxOvershootMinThirtySeconds) > 0;
            return ret;
        }
    }
#pragma warning restore CA1051 // Do not declare visible instance fields
}
