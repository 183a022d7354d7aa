using System;
using Fentenor.Enums;
using Fentenor.Units;
using Fentenor.Languages;

namespace Fentenor.Model
{
    /// <summary>
    /// Air-data probe settings; the angle limits are stored in radians and the altitude limit in
    /// meters.
    /// </summary>
    [Serializable]
    public class DevicesAIMMSModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 3;
        public E_AIMMSType AIMMSType { get; set; } = E_AIMMSType.Aimms_2014_9002;
        /// <summary>
        /// Sampling leg of 15 s, soft limits 5–30 s in 1 s steps.
        /// </summary>
        public SLDouble LegDuration = new SLDouble(Title: TranslationSource.Instance["Devices_Name_AIMMSSampleTime"], Value: 15.0, ValueUnitType: E_ValueUnitTypes.Seconds, MinimumLimitType: E_ValueLimitType.Soft, MaximumLimitType: E_ValueLimitType.Soft, LowValue: 5.0, HighValue: 30.0, IncrementValue: 1.0, StringFormat: E_FormatSpecifiers.eF);
        /// <summary>
        /// Stored in radians: default 20°, range 3°–30°, in 1° steps.
        /// </summary>
        public SLDouble MaxHeadingVariance = new SLDouble(Title: TranslationSource.Instance["Devices_Name_SamplingMaxHeadingVariance"], Value: 20 * GlobalConstants.DEG_TO_RAD, ValueUnitType: E_ValueUnitTypes.Degrees, MinimumLimitType: E_ValueLimitType.Soft, MaximumLimitType: E_ValueLimitType.Soft, LowValue: 3.0 * GlobalConstants.DEG_TO_RAD, HighValue: 30.0 * GlobalConstants.DEG_TO_RAD, IncrementValue: 1.0 * GlobalConstants.DEG_TO_RAD, StringFormat: E_FormatSpecifiers.eF);
        /// <summary>
        /// The default is converted to meters (50 ft ≈ 15.24 m), but the limits and step are given
        /// without conversion.
        /// </summary>
        public SLDouble MaxAltitudeVariance = new SLDouble(Title: TranslationSource.Instance["Devices_Name_SamplingMaxAltitudeVariance"], Value: 50.0 * GlobalConstants.FT_TO_M, ValueUnitType: E_ValueUnitTypes.Feet, MinimumLimitType: E_ValueLimitType.Soft, MaximumLimitType: E_ValueLimitType.Soft, LowValue: 10.0, HighValue: 500.0, IncrementValue: 1.0, StringFormat: E_FormatSpecifiers.eF);
        /// <summary>
        /// Hard lower bound 0 and soft upper bound 4 inH2O, in 0.1 steps.
        /// </summary>
        public SLDouble MaxAOAPressureDifferential = new SLDouble(Title: TranslationSource.Instance["Devices_Name_MaximumAOAPressDiff"], Value: 2.0, ValueUnitType: E_ValueUnitTypes.InchesWater, MinimumLimitType: E_ValueLimitType.Hard, MaximumLimitType: E_ValueLimitType.Soft, LowValue: 0.0, HighValue: 4.0, IncrementValue: 0.10, StringFormat: E_FormatSpecifiers.eF3);
        public SLDouble MaxSideSlipDifferential = new SLDouble(Title: TranslationSource.Instance["Devices_Name_MaximumSideslipDiff"], Value: 2.0, ValueUnitType: E_ValueUnitTypes.InchesWater, MinimumLimitType: E_ValueLimitType.Hard, MaximumLimitType: E_ValueLimitType.Soft, LowValue: 0.0, HighValue: 4.0, IncrementValue: 0.10, StringFormat: E_FormatSpecifiers.eF3);
        public E_SerialBaudRates BaudRate { get; set; } = E_SerialBaudRates.BaudRate57600;

        public DevicesAIMMSModel()
        {

        }
    }
}
