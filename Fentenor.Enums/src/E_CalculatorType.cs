/*
 * Lists fourteen calculator types with values 0 to 13 in declared order. The first five name a
 * LocalizedDescription key, DryFlow and Area carry fixed Description text, and ADDITIVE through
 * Density carry no description attribute.
 */
using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the various Calculator Types available in the Falcon Software
    /// </summary>
    public enum E_CalculatorType
    {
        [LocalizedDescription("Calculator_Type_StandardCalculator")]
        Standard,
        [LocalizedDescription("Calculator_Type_UnitsConversion")]
        UnitConversion,
        [LocalizedDescription("Calculator_Type_LiquidFlowCalculations")]
        LiquidFlow,
        [LocalizedDescription("Calculator_Type_LiquidCalCorrection")]
        LiquidCalibrationCorrection,
        [LocalizedDescription("Calculator_Type_FlowValveSizing")]
        MeterValveSizingCalculator,
        /// <summary>
        /// DryFlow is 5 and Area is 6; these two use plain Description text rather than a key.
        /// </summary>
        [Description("Dry Flow Calculations")]
        DryFlow,
        [Description("Area Calculations")]
        Area,
        /// <summary>
        /// ADDITIVE is 7; the seven members from here through Density at 13 have no attribute.
        /// </summary>
        ADDITIVE,
        RATETANK,
        NOZZZLE,
        ZONING,
        FP,
        TANK,
        Density,
    } 
}
