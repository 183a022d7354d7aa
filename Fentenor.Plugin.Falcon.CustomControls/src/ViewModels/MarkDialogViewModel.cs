/*
 * Backs a keypad dialog for entering a mark number in one of two modes, chosen by
 * MarkDialogInputData.SettingMarks: setting a mark or returning to one. Digit, back and clear
 * buttons edit InputData, keeping it to at most four digits. After each edit, UpdateDisplay looks
 * the number up in MarkList and rewrites the caption, the details text and the OK button's text,
 * visibility and enabled state. OK, Cancel and Return-to-mark-0 set the Cancel flag, restore the
 * previous view through ConfigManagerService and run CloseCommand, which hands this view model to
 * the close handler.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Prism.Commands;
using Prism.Mvvm;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
	public class MarkDialogViewModel : ViewModelBase
	{
		private KeyboardState _keyboardType;
		private string _functionText;
		private string _markDataText;
		private string _oKText;
		private bool _oKIsEnabled;
		private int _inputData;
		private string _inputDataText;
		private bool _cancel;
		private Visibility _returnM0Visible;
		private Visibility _OKVisibility;

		/// <summary>
		/// Holds the mode flag and the marks to search; UpdateDisplay reads it on every call.
		/// </summary>
		public MarkDialogInputData MarkDialogInputData { get; set; }
		public KeyboardState KeyboardType
		{
			get => _keyboardType;
			set => SetProperty(ref _keyboardType, value);
		}
		public string FunctionText
		{
			get => _functionText;
			set => SetProperty(ref _functionText, value);
		}
		public string MarkDataText
		{
			get => _markDataText;
			set => SetProperty(ref _markDataText, value);
		}
		public string OKText
		{
			get => _oKText;
			set => SetProperty(ref _oKText, value);
		}
		public bool OKIsEnabled
		{
			get => _oKIsEnabled;
			set => SetProperty(ref _oKIsEnabled, value);
		}
		public int InputData
		{
			get => _inputData;
			set => SetProperty(ref _inputData, value);
		}
		public string InputDataText
		{
			get => _inputDataText;
			set => SetProperty(ref _inputDataText, value);
		}
		public bool Cancel
		{
			get => _cancel;
			set => SetProperty(ref _cancel, value);
		}
		public Visibility ReturnM0Visible
		{
			get => _returnM0Visible;
			set => SetProperty(ref _returnM0Visible, value);
		}
		public Visibility OKVisibility
		{
			get => _OKVisibility;
			set => SetProperty(ref _OKVisibility, value);
		}

		public MarkDialogViewModel(MarkDialogInputData pMarkDialogInputData, Action<MarkDialogViewModel> closeHandler)
		{
			// This is assigned first because the next line and UpdateDisplay read SettingMarks
			// from it.
			MarkDialogInputData = pMarkDialogInputData;

			FunctionText = MarkDialogInputData.SettingMarks ? TranslationSource.Instance["Global_Text_SetMark"] : TranslationSource.Instance["Global_Text_ReturnMark"];
			KeyboardType = KeyboardState.NumericCustomNoDecimal;
			Cancel = false;

			CloseCommand = new SimpleCommand
			{
				ExecuteDelegate = o =>
				{
					closeHandler(this);
				}
			};

			OKCommand = new DelegateCommand(OKClick, CanExecute);
			CancelCommand = new DelegateCommand(CancelClick, CanExecute);
			UpCommand = new DelegateCommand<object>(UpClick, CanExecute);
			DownCommand = new DelegateCommand<object>(DownClick, CanExecute);
			// Creates the digit, back, clear and return-to-mark-0 commands; the four commands
			// above are created directly.
			IntializeCommands(); // Button commands

			// This runs with InputData still 0. A set dialog therefore opens with an empty entry,
			// OK disabled and the new-mark text, while a return dialog opens with OK hidden,
			// showing mark 0's details.
			UpdateDisplay();
		}

		#region Commands
		public ICommand CloseCommand { get; private set; }
		public ICommand OKCommand { get; private set; }
		public ICommand CancelCommand { get; private set; }
		public ICommand UpCommand { get; private set; }
		public ICommand DownCommand { get; private set; }
		public ICommand Button9Command { get; private set; }
		public ICommand Button8Command { get; private set; }
		public ICommand Button7Command { get; private set; }
		public ICommand Button6Command { get; private set; }
		public ICommand Button5Command { get; private set; }
		public ICommand Button4Command { get; private set; }
		public ICommand Button3Command { get; private set; }
		public ICommand Button2Command { get; private set; }
		public ICommand Button1Command { get; private set; }
		public ICommand Button0Command { get; private set; }
		public ICommand ButtonBackCommand { get; private set; }
		public ICommand ButtonClearCommand { get; private set; }
		public ICommand ReturnMark0Command { get; private set; }


		#endregion

		private void IntializeCommands()
		{
			Button9Command = new DelegateCommand(Button9Method, CanExecute);
			Button8Command = new DelegateCommand(Button8Method, CanExecute);
			Button7Command = new DelegateCommand(Button7Method, CanExecute);
			Button6Command = new DelegateCommand(Button6Method, CanExecute);
			Button5Command = new DelegateCommand(Button5Method, CanExecute);
			Button4Command = new DelegateCommand(Button4Method, CanExecute);
			Button3Command = new DelegateCommand(Button3Method, CanExecute);
			Button2Command = new DelegateCommand(Button2Method, CanExecute);
			Button1Command = new DelegateCommand(Button1Method, CanExecute);
			Button0Command = new DelegateCommand(Button0Method, CanExecute);
			ButtonBackCommand = new DelegateCommand(ButtonBackMethod, CanExecute);
			ButtonClearCommand = new DelegateCommand(ButtonClearMethod, CanExecute);
			ReturnMark0Command = new DelegateCommand(ReturnMark0Method, CanExecute);
		}

		private void Button9Method() //  NextNum - Button
		{
			// Each digit is appended on the right, but entry stops once the value reaches 1000, so
			// at most four digits are kept. For example, 999 followed by 9 gives 9999, while 1000
			// followed by 5 is ignored.
			if (InputData >= 1000) return;
			InputData = InputData * 10 + 9;
			UpdateDisplay();
		}

		private void Button8Method() //  NextNum - Button
		{
			if (InputData >= 1000) return;
			InputData = InputData * 10 + 8;
			UpdateDisplay();
		}

		private void Button7Method() //  NextNum - Button
		{
			if (InputData >= 1000) return;
			InputData = InputData * 10 + 7;
			UpdateDisplay();
		}

		private void Button6Method() //  NextNum - Button
		{
			if (InputData >= 1000) return;
			InputData = InputData * 10 + 6;
			UpdateDisplay();
		}
		private void Button5Method() //  NextNum - Button
		{
			if (InputData >= 1000) return;
			InputData = InputData * 10 + 5;
			UpdateDisplay();
		}

		private void Button4Method() //  NextNum - Button
		{
			if (InputData >= 1000) return;
			InputData = InputData * 10 + 4;
			UpdateDisplay();
		}
		private void Button3Method() //  NextNum - Button
		{
			if (InputData >= 1000) return;
			InputData = InputData * 10 + 3;
			UpdateDisplay();
		}

		private void Button2Method() //  NextNum - Button
		{
			if (InputData >= 1000) return;
			InputData = InputData * 10 + 2;
			UpdateDisplay();
		}
		private void Button1Method() //  NextNum - Button
		{
			if (InputData >= 1000) return;
			InputData = InputData * 10 + 1;
			UpdateDisplay();
		}

		private void Button0Method() //  NextNum - Button
		{
			if (InputData >= 1000) return;
			// Pressing 0 on an empty entry leaves it at 0, so leading zeros never build up.
			InputData *= 10;
			UpdateDisplay();
		}

		private void ButtonBackMethod()
		{
			// Drops the last digit: 1234 becomes 123, and any single digit becomes 0.
			if (InputData > 9)
			{
				InputData /= 10;
			}
			else
			{
				InputData = 0;
			}
			UpdateDisplay();
		}

		private void ButtonClearMethod()
		{
			InputData = 0;
			UpdateDisplay();
		}

		private void UpdateDisplay()
		{
			// A set dialog shows an empty entry for 0, while a return dialog shows "0", since that
			// mode describes LastMark for 0.
			if ((MarkDialogInputData.SettingMarks && InputData > 0) ||
				(!MarkDialogInputData.SettingMarks && InputData >= 0))
			{
				InputDataText = InputData.ToString();
			}
			else
			{
				InputDataText = "";
			}


			// index is the position of the first mark in MarkList whose ID equals InputData, or -1
			// if none matches. The search is skipped for 0, so MarkList is read only once a
			// nonzero number has been entered.
			var index = -1;
			if (InputData > 0)
			{
				for (int iCtr = 0; iCtr < MarkDialogInputData.MarkList.Count; iCtr++)
				{
					if (InputData == MarkDialogInputData.MarkList[iCtr].ID)
					{
						index = iCtr;
						break;
					}
				}
			}

			if (MarkDialogInputData.SettingMarks)
			{
				OKVisibility = Visibility.Visible;
				ReturnM0Visible = Visibility.Hidden;
				FunctionText = TranslationSource.Instance["Global_Text_SetMark"];
				// OK is enabled for 1 to 9999, whether or not that number already exists.
				OKIsEnabled = InputData > 0 && InputData < 10000;
				// An existing number turns OK into an overwrite button and lists that mark's job
				// name, pattern and last-modified time.
				if (index >= 0)
				{
					OKText = TranslationSource.Instance["Global_Text_Overwrite"];
					// The entered number is inserted through InputDataText, which is the same
					// digits that appear in the entry box.
					MarkDataText = string.Format(TranslationSource.Instance["Mark_Text_MarkExists"], InputDataText) +
																						":" + "\r\n" +
																						MarkDialogInputData.MarkList[index].JobName + "\r\n" +
																						TranslationSource.Instance["Pattern_Text_Pattern"] + ": " +
																						MarkDialogInputData.MarkList[index].LoggedPattern.ToName(false, true) + "\r\n" +
																						MarkDialogInputData.MarkList[index].LastModified.ToShortDateString() + " " +
																						MarkDialogInputData.MarkList[index].LastModified.ToShortTimeString();
				}
				else
				{
					OKText = TranslationSource.Instance["Dialog_Button_OK"];
					MarkDataText = TranslationSource.Instance["Mark_Text_NewMark"];
				}
			}
			else
			{
				ReturnM0Visible = Visibility.Visible;
				FunctionText = TranslationSource.Instance["Global_Text_ReturnMark"];
				// A value of 0 hides OK but leaves it enabled, and it describes
				// MainControlService.CurrentStatus.LastMark instead of a MarkList entry. The
				// Return-to-mark-0 button, shown in this mode, confirms that choice.
				if (InputData == 0)
				{
					OKVisibility = Visibility.Hidden;
					OKIsEnabled = true;
					MarkDataText = TranslationSource.Instance["Mark_Text_Mark0"] + "\r\n" +
								   MainControlService.CurrentStatus.LastMark.JobName + "\r\n" +
								   MainControlService.CurrentStatus.LastMark.LoggedPattern + "\r\n" +
								   MainControlService.CurrentStatus.LastMark.LastModified.ToShortDateString() + " " +
								   MainControlService.CurrentStatus.LastMark.LastModified.ToShortTimeString();
				}
				else if (index >= 0)
				{
					// A number found in MarkList enables OK and labels it with that number through
					// Mark_Text_ReturnX.
					OKVisibility = Visibility.Visible;
					OKIsEnabled = true;
					MarkDataText = MarkDialogInputData.MarkList[index].JobName + "\r\n" +
								   TranslationSource.Instance["Pattern_Text_Pattern"] + ": " +
								   MarkDialogInputData.MarkList[index].LoggedPattern.ToName(false, true) + "\r\n" +
								   MarkDialogInputData.MarkList[index].LastModified.ToShortDateString() + " " +
								   MarkDialogInputData.MarkList[index].LastModified.ToShortTimeString();

					OKText = string.Format(TranslationSource.Instance["Mark_Text_ReturnX"], InputData);
				}
				else
				{
					// A number not found in MarkList keeps OK visible but disabled, and reports
					// the missing number through Mark_Text_NoMarkX.
					OKVisibility = Visibility.Visible;
					OKIsEnabled = false;
					OKText = string.Format(TranslationSource.Instance["Mark_Text_ReturnX"], InputData);
					if (InputData == 0)
					{
						MarkDataText = TranslationSource.Instance["Mark_Text_EnterMarkNumber"];
					}
					else
					{
						MarkDataText = string.Format(TranslationSource.Instance["Mark_Text_NoMarkX"], InputData);
					}
				}
			}
		}

		private void CloseDialog()
		{
			// The previous view is made active before CloseCommand runs the close handler.
			ConfigManagerService.SetPreviousViewAsActive();
			CloseCommand.Execute(this);
		}

		private void CancelClick()
		{
			// Cancel is set before CloseDialog so that the close handler reads the outcome.
			Cancel = true;
			CloseDialog();
		}

		private void OKClick()
		{
			// Cancel is cleared explicitly so that confirming always reports false, whatever its
			// earlier value.
			Cancel = false;
			CloseDialog();
		}

		private void ReturnMark0Method() // ReturnM0 - Button
		{
			// Forces the entry to 0 and confirms at once without calling UpdateDisplay. The
			// handler therefore receives InputData 0 with Cancel false, whatever had been typed.
			InputData = 0;
			OKClick();
		}

		private void UpClick(object parameter)
		{

		}

		private void DownClick(object parameter)
		{

		}

		//  This section required by the buttons to function properly
		public static bool CanExecute()
		{
			// Always returns true, so every command can execute. OKIsEnabled is a separate
			// property and is not consulted here.
			return true;
		}

		public static bool CanExecute(object parameter)
		{
			return true;
		}
	}
}
