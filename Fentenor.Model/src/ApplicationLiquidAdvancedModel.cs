/*
 * Holds advanced liquid-control settings: filter tolerance, how trim up and down is measured, a
 * trim step percent, whether the valve is optimized at startup, valve movement on turns, a test
 * valve open-close time, and the initial auto dispersal option. The percent and time settings are
 * NotMapped SLDouble values. The two valve settings each have a Required double with a _DB suffix
 * that the database stores instead. This class does not copy between the two sides of a pair.
 */
using System;
using Fentenor.Units;
using Fentenor.Enums;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Remoting.Messaging;
using Fentenor.Languages;

namespace Fentenor.Model
{
    [Serializable]
    public class ApplicationLiquidAdvancedModel : BaseSetupObject
    /* EXAMPLE 
        <FilterTolerance>IF_Tolerance_Maximum</FilterTolerance>
        <TrimUpDownType>TrimUpDown_PercentCurrentRate</TrimUpDownType>
        <TrimUpDownPercent displayUnit="percent" unit="percent">1</TrimUpDownPercent> 
        <OptimizeValueOnStartup>true</OptimizeValueOnStartup>
        <MoveIntelliFlowValveOnTurnsPercent displayUnit="percent" unit="percent">50</MoveIntelliFlowValveOnTurnsPercent>
        <TestValveOpenCloseTime displayUnit="milliseconds" unit="milliseconds">100</TestValveOpenCloseTime>
        <AutoDispersalInitialOption>InitialAutomaticDispersal_On</AutoDispersalInitialOption>
    */
    {
        [System.ComponentModel.DataAnnotations.Required]
        public E_IFLiquidFilterTolerance FilterTolerance { get; set; } = E_IFLiquidFilterTolerance.Maximum;

        [System.ComponentModel.DataAnnotations.Required]
        public E_TrimUpDownType TrimUpDownType { get; set; } = E_TrimUpDownType.CurrentFlowRate;

        /// <summary>
        /// Defaults to 1 percent, with bounds of 0 to 15 in steps of 0.1. It has no _DB
        /// counterpart, so it is not stored in the database.
        /// </summary>
        [NotMappedAttribute]
        public SLDouble TrimUpDnPercent { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_TrimUpDownFlowRate"], 1d, E_ValueUnitTypes.PercentAsPercent, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 15F, 0.1F, E_FormatSpecifiers.StandardMetricDecimal);

        [System.ComponentModel.DataAnnotations.Required]
        public bool OptimizeValueOnStartup { get; set; } = true;

        [NotMappedAttribute]
        private bool _moveValueOnTurns = false;

        /// <summary>
        /// Defaults to 50 percent, with bounds of 1 to 100 in steps of 1. Its stored form is
        /// MoveIntelliFlowValveOnTurnsPercent_DB.
        /// </summary>
        [NotMappedAttribute]
        public SLDouble MoveIntelliFlowValveOnTurnsPercent { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_MoveOnTurn"], 50d, E_ValueUnitTypes.PercentAsPercent, E_ValueLimitType.MinClamps, E_ValueLimitType.MinClamps, 1F, 100F, 1F, E_FormatSpecifiers.StandardZeroDigits);

        /// <summary>
        /// Defaults to 100 ms, with bounds of 5 to 2000 ms in steps of 5. Its stored form is
        /// TestValveOpenCloseTime_DB.
        /// </summary>
        [NotMappedAttribute]
        public SLDouble TestValveOpenCloseTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_MoveFor"], 100F, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.MinClamps, E_ValueLimitType.MinClamps, 5F, 2000F, 5F, E_FormatSpecifiers.StandardMetricDecimal);

        public E_AutoDispersalInitialOption AutoDispersalInitialOption { get; set; } = E_AutoDispersalInitialOption.Powered;

        public ApplicationLiquidAdvancedModel()
        {
        }

        /// <summary>
        /// Passes straight through to _moveValueOnTurns, which starts false, and does nothing else
        /// on set. NotMapped keeps it out of the database.
        /// </summary>
        [NotMappedAttribute]
        public bool MoveValueOnTurns
        {
            get { return _moveValueOnTurns; }
            set
            {
                _moveValueOnTurns = value;
            }
        }

        [System.ComponentModel.DataAnnotations.Required]
        public double MoveIntelliFlowValveOnTurnsPercent_DB { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public double TestValveOpenCloseTime_DB { get; set; }
    }
}
