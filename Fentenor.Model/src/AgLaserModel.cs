/*
 * Holds three bounded numeric settings named for an ag laser: an offset, a maximum height and a
 * minimum height. Each is created ready to use with a translated label, a default value,
 * clip-to-range limits and two sets of range, step and format. Only DBVersion is left for the
 * database mapping, because the three value objects are marked NotMapped.
 */
using Fentenor.Enums;

namespace Fentenor.Model
{
    [System.Serializable]
    public class AgLaserModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;

        /// <summary>
        /// Starts at 0 in the Height unit. Both limit types clip to range, with range sets of
        /// 0–1500 and 0–600, each in steps of 1 and shown truncated.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public Units.SLDouble AgLaserOffset = new Units.SLDouble(
            Languages.TranslationSource.Instance["Enum_Lightbar_AgLaserOffset"],
            0,
            E_ValueUnitTypes.Height,
            E_ValueLimitType.ClippedToRange,
            E_ValueLimitType.ClippedToRange,
            0.0,
            1500,
            1,
            E_FormatSpecifiers.Truncated,
            0.0,
            600,
            1,
            E_FormatSpecifiers.Truncated);

        /// <summary>
        /// Defaults to 100, while AgLaserMinHeight defaults to 0. Both share the ranges 0–900 and
        /// 0–3000, and nothing in this class relates the minimum to the maximum.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public Units.SLDouble AgLaserMaxHeight = new Units.SLDouble(
            Languages.TranslationSource.Instance["Devices_Name_AgLaserMaxHeight"],
            100,
            E_ValueUnitTypes.ShortHeight,
            E_ValueLimitType.ClippedToRange,
            E_ValueLimitType.ClippedToRange,
            0.0,
            900,
            1,
            E_FormatSpecifiers.Truncated,
            0.0,
            3000,
            1,
            E_FormatSpecifiers.Truncated);

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public Units.SLDouble AgLaserMinHeight = new Units.SLDouble(
            Languages.TranslationSource.Instance["Devices_Name_AgLaserMinHeight"],
            0,
            E_ValueUnitTypes.ShortHeight,
            E_ValueLimitType.ClippedToRange,
            E_ValueLimitType.ClippedToRange,
            0.0,
            900,
            1,
            E_FormatSpecifiers.Truncated,
            0.0,
            3000,
            1,
            E_FormatSpecifiers.Truncated);
    }
}
