/*
 * Holds the fire flow-control setup: the same NotMapped application height and tolerance fields as
 * the other flow-control models, plus one flow-controller choice, in a serializable, data-only
 * object built on BaseSetupObject.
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
    public class ApplicationFlowControlFireModel : BaseSetupObject
    {
        /// <summary>
        /// Starts at 1 on a new instance. Both SLDouble fields are NotMapped, so among the members
        /// declared here only this property and FlowControllerFire are left to Entity Framework's
        /// mapping.
        /// </summary>
        public int DBVersion { get; set; } = 1;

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

        public E_FlowController FlowControllerFire { get; set; } = E_FlowController.NO_FLOW_CONTROLLER;
    }
}
