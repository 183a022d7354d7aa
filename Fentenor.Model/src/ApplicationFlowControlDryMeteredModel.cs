/*
 * Holds the dry metered flow-control setup as a serializable, data-only object built on
 * BaseSetupObject, so there are no methods and no call order to keep. Each SLDouble is created at
 * construction from four kinds of argument: a label looked up once through TranslationSource, a
 * unit type, two limit types, and one or two groups of numbers, each group ending in a format
 * specifier. The values fall into target, user, calculated, manual and estimated rates, speeds and
 * RPMs, plus enum choices for the controller, the flow type and the metering state. Entity
 * Framework annotations decide what is stored: NotMapped members are skipped, and the NotMapped
 * target rate has a plain [Required] double beside it that can be stored.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class ApplicationFlowControlDryMeteredModel : BaseSetupObject
    {
        /// <summary>
        /// Starts at 3 on every new instance; when Entity Framework materializes a stored row it
        /// sets this property from the column, so loaded objects carry whatever value was saved.
        /// </summary>
        public int DBVersion { get; set; } = 3;

        /// <summary>
        /// Declared as a public field, not a property, like the tolerance below. Its first limit
        /// type is MIN and its second NONE, and both number groups end in double.MaxValue, so
        /// neither group sets a finite upper number.
        /// </summary>
        [NotMapped]
        public SLDouble ApplicationHeight = new SLDouble(TranslationSource.Instance["Lightbar_Name_ApplicationHeight"], 10,
                                                        E_ValueUnitTypes.UNIT_TYPE_DISTANCE_SHORT_ROUGH, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_NONE,
                                                        1, double.MaxValue, 0.2, E_FormatSpecifiers.FORMAT_FLOAT_2,
                                                        0, double.MaxValue, 0.5, E_FormatSpecifiers.FORMAT_FLOAT_2);

        /// <summary>
        /// Uses MINMAX for its first limit type, with 0.1 and 100 in the first group; the second
        /// group reaches 300 and is paired with a second limit type of NONE.
        /// </summary>
        [NotMapped]
        public SLDouble ApplicationHeightTolerance = new SLDouble(TranslationSource.Instance["Lightbar_Name_ApplicationHeightTolerance"], 1,
                                                                    E_ValueUnitTypes.UNIT_TYPE_DISTANCE_SHORT_ROUGH, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX, E_ValueLimitType.UNIT_LIMIT_TYPE_NONE,
                                                                    0.1, 100, 0.02, E_FormatSpecifiers.FORMAT_FLOAT_2,
                                                                    0.1, 300, 0.5, E_FormatSpecifiers.FORMAT_FLOAT_2);

        /// <summary>
        /// [Required] makes the Entity Framework column non-null. A new instance holds 0 here,
        /// because the SLDouble below is initialized separately, and this class has no code that
        /// copies between the two, so they can differ until something else syncs them.
        /// </summary>
        [Required]
        public double TargetFlowRateDryMetered_DB { get; set; }  // Used to hold DB Retrieved Double Value and Required to support database

        /// <summary>
        /// Excluded from mapping by NotMapped. The User, Calculated and Manual rates below are
        /// built with the same default, unit type, limit types, numbers and format, so all four
        /// start equal; only Manual uses a different label key.
        /// </summary>
        [NotMapped]
        public SLDouble TargetFlowRateDryMetered { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TargetApplicationRate"], 1.120851156218504,
                                                                        E_ValueUnitTypes.UNIT_TYPE_WEIGHT_PER_AREA, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                        0, 100, 0.01, E_FormatSpecifiers.FORMAT_FLOAT_4);

        /// <summary>
        /// Unlike the target rate, this has no NotMapped attribute, so Entity Framework's
        /// conventions and configuration, rather than an opt-out, decide how it is handled.
        /// </summary>
        public SLDouble UserApplicationRateDryMetered { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TargetApplicationRate"], 1.120851156218504,
                                                                                    E_ValueUnitTypes.UNIT_TYPE_WEIGHT_PER_AREA, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                                    0, 100, 0.01, E_FormatSpecifiers.FORMAT_FLOAT_4);

        public SLDouble CalculatedApplicationRateDryMetered { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TargetApplicationRate"], 1.120851156218504,
                                                                                    E_ValueUnitTypes.UNIT_TYPE_WEIGHT_PER_AREA, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                                    0, 100, 0.01, E_FormatSpecifiers.FORMAT_FLOAT_4);

        public SLDouble ManualApplicationRateDryMetered { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_ManualApplicationRate"], 1.120851156218504,
                                                                                    E_ValueUnitTypes.UNIT_TYPE_WEIGHT_PER_AREA, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                                    0, 100, 0.01, E_FormatSpecifiers.FORMAT_FLOAT_4);

        /// <summary>
        /// All three selections start at their no-controller or none members, so a new instance
        /// names no flow controller and no metering control until they are assigned.
        /// </summary>
        public E_FlowController FlowControllerDryMetered { get; set; } = E_FlowController.NO_FLOW_CONTROLLER;
        public E_FlowType FlowTypeDryMetered { get; set; } = E_FlowType.NO_FLOW_CONTROLLER_LIQUID;
        public E_MeterateControl MeterateControl { get; set; } = E_MeterateControl.DryNone;

        /// <summary>
        /// Has no NotMapped attribute, unlike the rotor RPM below. Its first group runs from 1 to
        /// 556, wider than the 0.2 to 105 of every other RPM value in this class, and both of its
        /// limit types are MIN.
        /// </summary>
        public SLDouble UserBaseTachRPM { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_BaseTachRPM"], 275,
                                                                        E_ValueUnitTypes.UNIT_TYPE_RPM, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        1, 556, 1, E_FormatSpecifiers.FORMAT_FLOAT_2);

        [NotMapped]
        public SLDouble UserBaseRotorRPM { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_BaseRotorRPM"], 275,
                                                                        E_ValueUnitTypes.UNIT_TYPE_RPM, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        0.2, 105, 1, E_FormatSpecifiers.FORMAT_FLOAT_3);

        /// <summary>
        /// Has two groups of numbers: the first spans 32.1868799998619 to 321.868799998619 and the
        /// second 20 to 200, each with FORMAT_FLOAT_2. CalculatedBaseSpeed and
        /// EstimatedBaseSpeedMetered are built with the same default and groups.
        /// </summary>
        public SLDouble UserBaseSpeed { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"], 225.30815999903328,
                                                                        E_ValueUnitTypes.UNIT_TYPE_SPEED, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        32.1868799998619, 321.868799998619, 5, E_FormatSpecifiers.FORMAT_FLOAT_2,
                                                                        20, 200, 5, E_FormatSpecifiers.FORMAT_FLOAT_2);

        /// <summary>
        /// Built like CalculatedEverySpeed except for its default. Both of its groups,
        /// 3.21868799998619 to 112.65407999951664 and 2 to 70, use FORMAT_FLOAT_3.
        /// </summary>
        public SLDouble UserEverySpeed { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_EverySpeed"], 14.08175999993958,
                                                                        E_ValueUnitTypes.UNIT_TYPE_SPEED, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        3.21868799998619, 112.65407999951664, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_3,
                                                                        2, 70, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_3);

        /// <summary>
        /// Starts at 15, the same as CalculatedTachRPMperESpeed, but carries no NotMapped attribute
        /// while the calculated one does.
        /// </summary>
        public SLDouble UserTachRPMperESpeed { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TachRPMPerESpeed"], 15,
                                                                        E_ValueUnitTypes.UNIT_TYPE_RPM, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        0.2, 105, 1, E_FormatSpecifiers.FORMAT_FLOAT_3);

        /// <summary>
        /// Starts at 3, while CalculatedRotorRPMperESpeed starts at 15; otherwise the two share
        /// label key, unit type, limit types and numbers.
        /// </summary>
        [NotMapped]
        public SLDouble UserRotorRPMPerESpeed { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_RotorRPMPerESpeed"], 3,
                                                                        E_ValueUnitTypes.UNIT_TYPE_RPM, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        0.2, 105, 1, E_FormatSpecifiers.FORMAT_FLOAT_3);


        public SLDouble CalculatedBaseSpeed { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"], 225.30815999903328,
                                                                        E_ValueUnitTypes.UNIT_TYPE_SPEED, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        32.1868799998619, 321.868799998619, 5, E_FormatSpecifiers.FORMAT_FLOAT_2,
                                                                        20, 200, 5, E_FormatSpecifiers.FORMAT_FLOAT_2);

        /// <summary>
        /// The only value here in KGS_PER_METER_CUBED; it has a single group, 1 to 2000, with
        /// FORMAT_FLOAT_3.
        /// </summary>
        public SLDouble CalculatedProductDensity { get; set; } = new SLDouble(TranslationSource.Instance["Enum_ValueUnit_DryProductDensity"], 913.0493329,
                                                                        E_ValueUnitTypes.UNIT_TYPE_KGS_PER_METER_CUBED, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        1, 2000, 1, E_FormatSpecifiers.FORMAT_FLOAT_3);

        /// <summary>
        /// The only value in this class declared with unit type None; its single group allows 0.1
        /// to 10.
        /// </summary>
        public SLDouble CalculatedCorrectionFactor { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_CorrectionFactor"], 1.14,
                                                                        E_ValueUnitTypes.None, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        0.1, 10, 0.01, E_FormatSpecifiers.FORMAT_FLOAT_3);


        /// <summary>
        /// NotMapped, like the rest of the calculated every-speed and RPM values below.
        /// CalculatedBaseSpeed, CalculatedProductDensity and CalculatedCorrectionFactor above carry
        /// no such attribute.
        /// </summary>
        [NotMapped]
        public SLDouble CalculatedEverySpeed { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_EverySpeed"], 1.609343999993095,
                                                                        E_ValueUnitTypes.UNIT_TYPE_SPEED, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        3.21868799998619, 112.65407999951664, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_3,
                                                                        2, 70, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_3);


        /// <summary>
        /// The calculated tach and rotor base RPMs both start at 275 with the same 0.2 to 105
        /// group; only their label keys differ.
        /// </summary>
        [NotMapped]
        public SLDouble CalculatedBaseTachRPM { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_BaseTachRPM"], 275,
                                                                        E_ValueUnitTypes.UNIT_TYPE_RPM, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        0.2, 105, 1, E_FormatSpecifiers.FORMAT_FLOAT_3);

        [NotMapped]
        public SLDouble CalculatedBaseRotorRPM { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_BaseRotorRPM"], 275,
                                                                        E_ValueUnitTypes.UNIT_TYPE_RPM, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        0.2, 105, 1, E_FormatSpecifiers.FORMAT_FLOAT_3);

        [NotMapped]
        public SLDouble CalculatedTachRPMperESpeed { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TachRPMPerESpeed"], 15,
                                                                        E_ValueUnitTypes.UNIT_TYPE_RPM, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        0.2, 105, 1, E_FormatSpecifiers.FORMAT_FLOAT_3);

        [NotMapped]
        public SLDouble CalculatedRotorRPMperESpeed { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_RotorRPMPerESpeed"], 15,
                                                                        E_ValueUnitTypes.UNIT_TYPE_RPM, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        0.2, 105, 1, E_FormatSpecifiers.FORMAT_FLOAT_3);

        /// <summary>
        /// Starts at NotSet and, like the enum selections above, has no NotMapped attribute.
        /// </summary>
        public E_MeterateActiveState MeterateActiveState { get; set; } = E_MeterateActiveState.NotSet;


        /// <summary>
        /// Labelled with a fixed English string instead of a TranslationSource lookup, so this
        /// label stays the same whatever the language. Its default, 11.208511562185041, is ten
        /// times the target-rate default of 1.120851156218504, and its number groups reach 10000
        /// and 1000.
        /// </summary>
        public SLDouble EstimatedApplicationRateMetered { get; set; } = new SLDouble("Estimated Application Rate", 11.208511562185041,
                                                                        E_ValueUnitTypes.UNIT_TYPE_WEIGHT_PER_AREA, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        0, 10000, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_3,
                                                                        0, 1000, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_3);

        /// <summary>
        /// Also uses a fixed English label. Its default and both number groups match UserBaseSpeed
        /// and CalculatedBaseSpeed.
        /// </summary>
        public SLDouble EstimatedBaseSpeedMetered { get; set; } = new SLDouble("Estimated Base Speed", 225.30815999903328,
                                                                        E_ValueUnitTypes.UNIT_TYPE_SPEED, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN,
                                                                        32.1868799998619, 321.868799998619, 5, E_FormatSpecifiers.FORMAT_FLOAT_2,
                                                                        20, 200, 5, E_FormatSpecifiers.FORMAT_FLOAT_2);
    }
}
