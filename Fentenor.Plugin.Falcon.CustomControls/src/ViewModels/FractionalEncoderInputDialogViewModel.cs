/*
 * Backs a dialog that steps an integer up and down between bounds and shows it as text. The
 * constructor copies its values from a FractionalEncoderDialogInputData, and Up and Down then move
 * InputData by ChangeValue, each change refreshing FractionText. OK and Cancel set the Cancel
 * flag, restore the previous view and run CloseCommand, which passes this view model to the close
 * handler given at construction.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Prism.Commands;
using Prism.Mvvm;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
	public class FractionalEncoderInputDialogViewModel : ViewModelBase
	{
		/// <summary>
		/// The step for each Up or Down press. It is set once in the constructor and not written
		/// anywhere else.
		/// </summary>
		private int ChangeValue;

		private int _maxValue;
		private int _minValue;
		private string _textLabel;
		private int _inputData;
		private string _fractionText;
		private bool _cancel;
		private string _warningText;
		private Visibility _warningVisibility;

		public int MaxValue
		{
			get => _maxValue;
			set => SetProperty(ref _maxValue, value);
		}
		public int MinValue
		{
			get => _minValue;
			set => SetProperty(ref _minValue, value);
		}
		public string TextLabel
		{
			get => _textLabel;
			set => SetProperty(ref _textLabel, value);
		}
		public int InputData
		{
			get => _inputData;
			set
			{
				SetProperty(ref _inputData, value);
				// FractionText is recomputed on every write, including the constructor's first
				// one, so it follows InputData.
				FractionText = FractionalConversionClass.ThirtySecondValueToString(_inputData);
			}
		}
		public string FractionText
		{
			get => _fractionText;
			set => SetProperty(ref _fractionText, value);
		}
		public bool Cancel
		{
			get => _cancel;
			set => SetProperty(ref _cancel, value);
		}
		public string WarningText
		{
			get => _warningText;
			set => SetProperty(ref _warningText, value);
		}
		public Visibility WarningVisibility
		{
			get => _warningVisibility;
			set => SetProperty(ref _warningVisibility, value);
		}

		public FractionalEncoderInputDialogViewModel(FractionalEncoderDialogInputData fractionalEncoderDialogInputData, Action<FractionalEncoderInputDialogViewModel> closeHandler)
		{
			TextLabel = fractionalEncoderDialogInputData.TextLabel;
			InputData = fractionalEncoderDialogInputData.InputData;
			MinValue = fractionalEncoderDialogInputData.MinValue;
			MaxValue = fractionalEncoderDialogInputData.MaxValue;
			WarningText = fractionalEncoderDialogInputData.Warning;
			ChangeValue = fractionalEncoderDialogInputData.ChangeValue;
			// An empty Warning collapses the warning area. Warning must not be null, because its
			// Length is read.
			WarningVisibility = WarningText.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
			Cancel = false;

			CloseCommand = new SimpleCommand
			{
				ExecuteDelegate = o =>
				{
					// The handler receives this view model, so it can read Cancel and InputData
					// after the dialog closes.
					closeHandler(this);
				}
			};

			OKCommand = new DelegateCommand(OKClick, CanExecute);
			CancelCommand = new DelegateCommand(CancelClick, CanExecute);
			UpCommand = new DelegateCommand<object>(UpClick, CanExecute);
			DownCommand = new DelegateCommand<object>(DownClick, CanExecute);
		}

		#region Commands
		public ICommand CloseCommand { get; private set; }
		public ICommand OKCommand { get; private set; }
		public ICommand CancelCommand { get; private set; }
		public ICommand UpCommand { get; private set; }
		public ICommand DownCommand { get; private set; }
		#endregion

		// This function will close this dialog
		private void CloseDialog()
		{
			// Let's re-instate the viewmodel that we replaced in the ShowDialog() function
			// This is important so that the previous viewmodel continues to work as normal
			ConfigManagerService.SetPreviousViewAsActive();

			// Close the dialog and pass this view model to the close handler
			CloseCommand.Execute(this);
		}

		private void CancelClick()
		{
			// Cancel is set before closing so that the close handler sees the outcome.
			Cancel = true;
			CloseDialog();
		}
		private void OKClick()
		{
			Cancel = false;
			CloseDialog();
		}

		private void UpClick(object parameter)
		{
			// A step that would pass MaxValue is refused, not clamped. With InputData 30,
			// ChangeValue 4 and MaxValue 32, the sum 34 exceeds 32, so the value stays at 30.
			if (InputData + ChangeValue <= MaxValue)
			{
				InputData += ChangeValue;
			}
		}
		private void DownClick(object parameter)
		{
			// The same rule applies at the lower bound. With InputData 3, ChangeValue 4 and
			// MinValue 0, the result -1 is below 0, so nothing changes.
			if (InputData - ChangeValue >= MinValue)
			{
				InputData -= ChangeValue;
			}
		}

		//  This section required by the buttons to function properly
		public static bool CanExecute()
		{
			// Both overloads return true, so every command stays enabled. DelegateCommand uses the
			// parameterless overload and DelegateCommand<object> uses the other.
			return true;
		}

		public static bool CanExecute(object parameter)
		{
			return true;
		}
	}
}
