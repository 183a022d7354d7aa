/*
 * Holds one named set of gains and tolerances for two loops, flow and position, each with a P
 * gain, a G gain and a tolerance. Every value is a field-initialized SLInt or SLDouble with its
 * own limits. The full constructor writes only each Value, so those labels and limits are kept.
 * All members are NotMapped, and DefaultValue flags a set marked as a default.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
    [System.Serializable]
    public class PGTSetting : BaseSetupObject
    {
        [NotMapped]
        public string Description;
        [NotMapped]
        public bool DefaultValue = false;

        /// <summary>
        /// An integer gain defaulting to 6000, clipped to the range 1 to 0x0000FFFA in steps of
        /// 100.
        /// </summary>
        [NotMapped]
        public SLInt FlowP { get; set; }
            = new SLInt(
                TranslationSource.Instance["Devices_Name_PGain"],
                6000, E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                1, 0x0000FFFA, 100);
        [NotMapped]
        public SLInt FlowG { get; set; }
            = new SLInt(
                TranslationSource.Instance["Devices_Name_GGain"],
                100, E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                1, 1000, 10);
        /// <summary>
        /// A fraction defaulting to 0.50. The first range set is 0.01–1 with step 0.01 at three
        /// decimals; the second is 0.001–0.1 with step 0.001 at four decimals.
        /// </summary>
        [NotMapped]
        public SLDouble FlowT { get; set; }
            = new SLDouble(
                TranslationSource.Instance["Devices_Name_Tolerance"],
                0.50, E_ValueUnitTypes.PercentAsDecimal, E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                0.01, 1, 0.01, E_FormatSpecifiers.Decimal_3,
                0.001, 0.1, 0.001, E_FormatSpecifiers.Decimal_4);
        /// <summary>
        /// Defaults to 10000 within 1–30000 in steps of 100. The G gains of both loops share a
        /// default of 100 within 1–1000 in steps of 10.
        /// </summary>
        [NotMapped]
        public SLInt PositionP { get; set; }
            = new SLInt(
                TranslationSource.Instance["Devices_Name_PGain"],
                10000, E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                1, 30000, 100);
        [NotMapped]
        public SLInt PositionG { get; set; }
            = new SLInt(
                TranslationSource.Instance["Devices_Name_GGain"],
                100, E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                1, 1000, 10);
        /// <summary>
        /// The default, both bounds and the step all pass through Angle.FromDegrees: 1.5 degrees,
        /// 0.21 to 3.0 degrees, in steps of 0.01 degrees.
        /// </summary>
        [NotMapped]
        public SLDouble PositionT { get; set; }
            = new SLDouble(
                TranslationSource.Instance["Devices_Name_ValveAngularTolerance"],
                Angle.FromDegrees(1.5), E_ValueUnitTypes.Angle, E_ValueLimitType.ClippedToRange, E_ValueLimitType.ClippedToRange,
                Angle.FromDegrees(0.21 - 0.0), Angle.FromDegrees(3.0 - 0.0),
                Angle.FromDegrees(0.01), E_FormatSpecifiers.Percent);

        /// <summary>
        /// Leaves every setting at its initializer value, with an empty description and
        /// DefaultValue false.
        /// </summary>
        public PGTSetting() { }

        /// <summary>
        /// pPositionT goes straight into PositionT.Value without Angle.FromDegrees, so it must
        /// already be in the unit Angle.FromDegrees returns. pFlowT is a fraction, such as 0.5
        /// rather than 50.
        /// </summary>
        public PGTSetting(string pDescription, int pFlowP, int pFlowG, double pFlowT,
            int pPositionP, int pPositionG, double pPositionT, bool pDefaultValue = false)
        {
            Description = pDescription;
            FlowP.Value = pFlowP;
            FlowG.Value = pFlowG;
            FlowT.Value = pFlowT;
            PositionP.Value = pPositionP;
            PositionG.Value = pPositionG;
            PositionT.Value = pPositionT;
            DefaultValue = pDefaultValue;
        }

    }

}
