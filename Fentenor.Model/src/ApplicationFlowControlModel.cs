/*
 * Stores a required flow mode, starting as Liquid_Off, and treats only Liquid_Off and Liquid_On as
 * liquid; every other E_FlowMode value counts as not liquid.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using System;
using System.ComponentModel.DataAnnotations;

namespace Fentenor.Model
{
    [Serializable]
    public class ApplicationFlowControlModel:BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;
        [Required]
        public E_FlowMode FlowMode { get; set; } = E_FlowMode.Liquid_Off;

        public bool IsLiquidFlowMode()
        {
            return (FlowMode == E_FlowMode.Liquid_Off || FlowMode == E_FlowMode.Liquid_On);
        }
    }
}
