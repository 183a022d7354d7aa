/*
 * Carries the label, starting value, unit text and exponent switch that
 * ScientificInputDialogViewModel reads once while it is being built.
 */
using Fentenor.Enums;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class ScientificDialogInputData
    {
        public string TextLabel { get; set; }
        public double InputData { get; set; }
        public string UnitLabel { get; set; }

        public bool ShowExponent { get; set; }
        public E_ScientificDialogType ScientificDialogType { get; set; }

        public ScientificDialogInputData() { }

        /// <summary>
        /// ShowExponent defaults to true, so the dialog splits the value into mantissa and exponent
        /// unless the caller passes false.
        /// </summary>
        public ScientificDialogInputData(double pDouble, string pTextLabel, string pUnitLabel, bool pShowExponent = true)
        {
            TextLabel = pTextLabel;
            InputData = pDouble;
            UnitLabel = pUnitLabel;
            ShowExponent = pShowExponent;
        }
    }
}
