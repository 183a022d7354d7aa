/*
 * Holds the liquid flow-control setup for a primary and a secondary channel as a serializable,
 * data-only object built on BaseSetupObject, so there is no call order to keep. Each channel has a
 * target flow rate and a target application rate; these are NotMapped SLDoubles, created at
 * construction with labels looked up once through TranslationSource. Each channel also has a
 * [Required] double that Entity Framework can store. A flow-controller choice and a flow-type
 * choice, both starting at their no-controller members, complete the setup.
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
    public class ApplicationFlowControlLiquidDualModel : BaseSetupObject
    {
        /// <summary>
        /// Starts at 2 on a new instance; a row loaded by Entity Framework replaces it with the
        /// stored value.
        /// </summary>
        public int DBVersion { get; set; } = 2;

        [NotMapped]
        public SLDouble ApplicationHeight = new SLDouble(TranslationSource.Instance["Lightbar_Name_ApplicationHeight"], 10,
                                                        E_ValueUnitTypes.UNIT_TYPE_DISTANCE_SHORT_ROUGH, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_NONE,
                                                        1, double.MaxValue, 0.2, E_FormatSpecifiers.FORMAT_FLOAT_2,
                                                        0, double.MaxValue, 0.5, E_FormatSpecifiers.FORMAT_FLOAT_2);

        [NotMapped]
        public SLDouble ApplicationHeightTolerance = new SLDouble(TranslationSource.Instance["Lightbar_Name_ApplicationHeightTolerance"], 1,
                                                                    E_ValueUnitTypes.UNIT_TYPE_DISTANCE_SHORT_ROUGH, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX, E_ValueLimitType.UNIT_LIMIT_TYPE_NONE,
                                                                    0.1, 100, 0.02, E_FormatSpecifiers.FORMAT_FLOAT_2,
                                                                    0.1, 300, 0.5, E_FormatSpecifiers.FORMAT_FLOAT_2);

        /// <summary>
        /// Both [Required] doubles map to non-null columns and start at 0 on a new instance. This
        /// class never copies them to or from the NotMapped SLDoubles below.
        /// </summary>
        [Required]
        public double TargetFlowRateLiquidPrimary_DB { get; set; }  // Used to hold DB Retrieved Double Value and Required to support database
        [Required]
        public double TargetFlowRateLiquidSecondary_DB { get; set; }  // Used to hold DB Retrieved Double Value and Required to support database

        /// <summary>
        /// The primary flow rate and the primary application rate are built with identical
        /// arguments, so they start equal. Their groups reach 10000 and 1000, with FORMAT_FLOAT_3
        /// and FORMAT_FLOAT_4.
        /// </summary>
        [NotMapped]
        public SLDouble TargetFlowRateLiquidPrimary { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_PrimaryTargetAppRate"], 46.76978114442203,
                                                                        E_ValueUnitTypes.UNIT_TYPE_FLOW_VOLUME, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                        0, 10000, 1, E_FormatSpecifiers.FORMAT_FLOAT_3,
                                                                        0, 1000, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_4);

        /// <summary>
        /// Secondary values start at 9.353956228884407, one fifth of the primary default
        /// 46.76978114442203. They use narrower groups, reaching 1000 and 100, and the Decimal_5
        /// and Decimal_6 formats instead of the primary's FORMAT_FLOAT specifiers.
        /// </summary>
        [NotMapped]
        public SLDouble TargetFlowRateLiquidSecondary { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_SecondaryTargetAppRate"], 9.353956228884407,
                                                                        E_ValueUnitTypes.UNIT_TYPE_FLOW_VOLUME, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                        0, 1000, 0.1, E_FormatSpecifiers.Decimal_5,
                                                                        0, 100, 0.01, E_FormatSpecifiers.Decimal_6);
        [NotMapped]
        public SLDouble TargetApplicationRateLiquidPrimary { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_PrimaryTargetAppRate"], 46.76978114442203,
                                                                        E_ValueUnitTypes.UNIT_TYPE_FLOW_VOLUME, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                        0, 10000, 1, E_FormatSpecifiers.FORMAT_FLOAT_3,
                                                                        0, 1000, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_4);

        [NotMapped]
        public SLDouble TargetApplicationRateLiquidSecondary { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_SecondaryTargetAppRate"], 9.353956228884407,
                                                                        E_ValueUnitTypes.UNIT_TYPE_FLOW_VOLUME, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                        0, 1000, 0.1, E_FormatSpecifiers.Decimal_5,
                                                                        0, 100, 0.01, E_FormatSpecifiers.Decimal_6);

        /// <summary>
        /// Both choices start at their no-controller members, so a new instance describes no active
        /// liquid controller until they are set.
        /// </summary>
        public E_FlowController FlowControllerLiquidDual { get; set; } = E_FlowController.NO_FLOW_CONTROLLER;
        public E_FlowType FlowTypeLiquidDual { get; set; } = E_FlowType.NO_FLOW_CONTROLLER_LIQUID;
    }
}
