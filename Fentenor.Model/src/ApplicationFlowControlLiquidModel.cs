/*
 * Holds the single-channel liquid flow-control setup as a serializable, data-only object built on
 * BaseSetupObject, so there is no call order to keep. The NotMapped application height, tolerance
 * and target rates are SLDoubles labelled once through TranslationSource at construction. The
 * target flow rate has a [Required] double beside it for Entity Framework to store. An estimated
 * flow rate and metered defaults for the flow-controller and flow-type choices complete it.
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
    public class ApplicationFlowControlLiquidModel : BaseSetupObject
    {
        /// <summary>
        /// Starts at 2 on a new instance, the same as the dual liquid model; a loaded row carries
        /// its stored value instead.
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
        /// [Required] gives a non-null column. The value starts at 0, and this class has no code
        /// copying it to or from TargetFlowRateLiquid.
        /// </summary>
        [Required]
        public double TargetFlowRateLiquid_DB { get; set; }  // Used to hold DB Retrieved Double Value and Required to support database

        [NotMapped]
        public SLDouble TargetFlowRateLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TargetApplicationRate"], 46.76978114442203,
                                                                        E_ValueUnitTypes.UNIT_TYPE_FLOW_VOLUME, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                        0, 10000, 1, E_FormatSpecifiers.FORMAT_FLOAT_3,
                                                                        0, 1000, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_4);

        /// <summary>
        /// Built with the same arguments as TargetFlowRateLiquid, so both start at
        /// 46.76978114442203, but they are separate instances.
        /// </summary>
        [NotMapped]
        public SLDouble TargetApplicationRateLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TargetApplicationRate"], 46.76978114442203,
                                                                    E_ValueUnitTypes.UNIT_TYPE_FLOW_VOLUME, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                    0, 10000, 1, E_FormatSpecifiers.FORMAT_FLOAT_3,
                                                                    0, 1000, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_4);

        /// <summary>
        /// Estimated flow is a liquid flow per minute (UNIT_TYPE_MASS_FLOW_RATE is another name for
        /// LiquidFlowRate), unlike the target rates, which are per area.
        /// </summary>
        public SLDouble EstimatedFlowRateLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EstimatedFlowRate"], 18.92705891986734,
                                                                        E_ValueUnitTypes.UNIT_TYPE_MASS_FLOW_RATE, E_ValueLimitType.UNIT_LIMIT_TYPE_MIN, E_ValueLimitType.UNIT_LIMIT_TYPE_MINMAX,
                                                                        0, 10000, 1, E_FormatSpecifiers.FORMAT_FLOAT_3,
                                                                        0, 1000, 0.1, E_FormatSpecifiers.FORMAT_FLOAT_4);

        /// <summary>
        /// Unlike the other flow-control models, a new instance here starts with a metered liquid
        /// controller and the LIQUID_METERED_SPEED flow type rather than a no-controller member.
        /// </summary>
        public E_FlowController FlowControllerLiquid { get; set; } = E_FlowController.FLOW_TYPE_LIQUID_METERED;
        public E_FlowType FlowTypeLiquid { get; set; } = E_FlowType.LIQUID_METERED_SPEED;
    }
}
