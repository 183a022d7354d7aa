/*
 * Bundles the values FractionalEncoderInputDialogViewModel is built from: a label, a starting
 * value, lower and upper bounds, warning text and a step size, plus a FractionalDialogType that
 * the view model does not read. The constructor copies each argument into its matching settable
 * property.
 */
using Fentenor.Enums;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
	public class FractionalEncoderDialogInputData
	{
		public string TextLabel { get; set; }
		public int InputData { get; set; }
		public int MinValue { get; set; }
		public int MaxValue { get; set; }
		public string Warning { get; set; }
		public int ChangeValue { get; set; }
		public E_FractionalDialogType FractionalDialogType { get; set; }

		public FractionalEncoderDialogInputData(string pTextLabel, int pInput, int pMin, int pMax, string pWarning, int pChangeValue, E_FractionalDialogType pFractionalDialogType)
		{
			TextLabel = pTextLabel;
			InputData = pInput;
			MinValue = pMin;
			MaxValue = pMax;
			Warning = pWarning;
			ChangeValue = pChangeValue;
			FractionalDialogType = pFractionalDialogType;
		}
	}
}
