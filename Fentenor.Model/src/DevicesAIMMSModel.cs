/*
 * Defines the AIMMS device settings: the device type, a serial baud rate and five bounded numeric
 * settings built as SLDouble values with a translated label, display unit, limits, step and
 * format. Each SLDouble is given its initial value, limits and step in metric terms, so angle
 * values are passed in radians and the altitude default is converted from feet. The labels are
 * looked up from TranslationSource when the object is constructed.
 */
using System;
using Fentenor.Enums;
using Fentenor.Units;
using Fentenor.Languages;

namespace Fentenor.Model
{
    [Serializable]
    public class DevicesAIMMSModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 3;
        public E_AIMMSType AIMMSType { get; set; } = E_AIMMSType.Aimms_2014_9002;
        /// <summary>
        /// Default 15 seconds within 5 to 30, step 1, with Soft limits at both ends.
        /// </summary>
        public SLDouble LegDuration = new SLDouble(pTextLabel: TranslationSource.Instance["Devices_Name_AIMMSSampleTime"], pInitialValue: 15.0, pUnitType: E_ValueUnitTypes.Seconds, pMinLimitType: E_ValueLimitType.Soft, pMaxLimitType: E_ValueLimitType.Soft, pMinValueMetric: 5.0, pMaxValueMetric: 30.0, pIntevalMetric: 1.0, pFormatSpecifierMetric: E_FormatSpecifiers.eF);
        /// <summary>
        /// Default 20 degrees, range 3 to 30 degrees and step 1 degree, each multiplied by
        /// DEG_TO_RAD before being passed.
        /// </summary>
        public SLDouble MaxHeadingVariance = new SLDouble(pTextLabel: TranslationSource.Instance["Devices_Name_SamplingMaxHeadingVariance"], pInitialValue: 20 * GlobalConstants.DEG_TO_RAD, pUnitType: E_ValueUnitTypes.Degrees, pMinLimitType: E_ValueLimitType.Soft, pMaxLimitType: E_ValueLimitType.Soft, pMinValueMetric: 3.0 * GlobalConstants.DEG_TO_RAD, pMaxValueMetric: 30.0 * GlobalConstants.DEG_TO_RAD, pIntevalMetric: 1.0 * GlobalConstants.DEG_TO_RAD, pFormatSpecifierMetric: E_FormatSpecifiers.eF);
        /// <summary>
        /// Only the initial value is converted, from 50 feet; the 10 to 500 limits and the step of
        /// 1 are given directly in metric units.
        /// </summary>
        public SLDouble MaxAltitudeVariance = new SLDouble(pTextLabel: TranslationSource.Instance["Devices_Name_SamplingMaxAltitudeVariance"], pInitialValue: 50.0 * GlobalConstants.FT_TO_M, pUnitType: E_ValueUnitTypes.Feet, pMinLimitType: E_ValueLimitType.Soft, pMaxLimitType: E_ValueLimitType.Soft, pMinValueMetric: 10.0, pMaxValueMetric: 500.0, pIntevalMetric: 1.0, pFormatSpecifierMetric: E_FormatSpecifiers.eF);
        /// <summary>
        /// Unlike the settings above, the minimum of 0 is a Hard limit while the maximum of 4 stays
        /// Soft, with a step of 0.10; the side-slip setting below uses the same bounds.
        /// </summary>
        public SLDouble MaxAOAPressureDifferential = new SLDouble(pTextLabel: TranslationSource.Instance["Devices_Name_MaximumAOAPressDiff"], pInitialValue: 2.0, pUnitType: E_ValueUnitTypes.InchesWater, pMinLimitType: E_ValueLimitType.Hard, pMaxLimitType: E_ValueLimitType.Soft, pMinValueMetric: 0.0, pMaxValueMetric: 4.0, pIntevalMetric: 0.10, pFormatSpecifierMetric: E_FormatSpecifiers.Decimal_3);
        public SLDouble MaxSideSlipDifferential = new SLDouble(pTextLabel: TranslationSource.Instance["Devices_Name_MaximumSideslipDiff"], pInitialValue: 2.0, pUnitType: E_ValueUnitTypes.InchesWater, pMinLimitType: E_ValueLimitType.Hard, pMaxLimitType: E_ValueLimitType.Soft, pMinValueMetric: 0.0, pMaxValueMetric: 4.0, pIntevalMetric: 0.10, pFormatSpecifierMetric: E_FormatSpecifiers.Decimal_3);
        public E_SerialBaudRates BaudRate { get; set; } = E_SerialBaudRates.BR57600;

        public DevicesAIMMSModel()
        {

        }
    }
}
