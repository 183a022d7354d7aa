using Fentenor.Enums;
using Fentenor.Units;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Setup data for the numeric keypad dialog: label, starting value, unit, limits and step. The
    /// setting constructors copy these from an SLDouble (in the user's unit system) or an SLInt.
    /// </summary>
    public class NumericDialogInputData
    {
        public string TextLabel { get; set; }
        public double InputData { get; set; }
        public string UnitLabel { get; set; }
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;
        public double IntervalValue { get; set; } = 1;
        public bool HasDecimal { get; set; } = true;
        public E_NumericDialogType NumericDialogType { get; set; }

        public NumericDialogInputData() { }

        /// <summary>
        /// A value shown with no decimals (format #,0 or none) is entered as a whole number.
        /// </summary>
        public NumericDialogInputData(SLDouble pSLDouble)
        {
            TextLabel = pSLDouble.TextLabel;
            InputData = pSLDouble.UserValue;
            UnitLabel = pSLDouble.ShortUnit;
            MinValue = pSLDouble.MinValueUser;
            MaxValue = pSLDouble.MaxValueUser;
            IntervalValue = pSLDouble.IntervalValueUser;
            HasDecimal = pSLDouble.FormatSpecifierUser != E_FormatSpecifiers.None && pSLDouble.FormatSpecifierUser != E_FormatSpecifiers.Decimal_0;
        }

        public NumericDialogInputData(SLInt pSLInt, string pUnitLabel = "", bool pHasDecimal = false)
        {
            TextLabel = pSLInt.TextLabel;
            InputData = pSLInt.Value;
            UnitLabel = pUnitLabel;
            MinValue = pSLInt.MinValue;
            MaxValue = pSLInt.MaxValue;
            IntervalValue = pSLInt.IntervalValue;
            HasDecimal = pHasDecimal;
        }
    }
}
