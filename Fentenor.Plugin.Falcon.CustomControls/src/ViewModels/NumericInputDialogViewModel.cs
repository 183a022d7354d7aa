/*
 * Copies the label, unit, starting value, limits, step and decimal flag from
 * NumericDialogInputData. The keypad then edits InputData directly, and the Up and Down commands
 * step it. OK and Cancel set the Cancel flag, make the previous view active and run CloseCommand,
 * which passes the view model to the owner's handler. Only Step applies the limits; a value typed
 * on the keypad goes through the InputData setter, which does no clamping.
 */
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Numeric keypad dialog state. The up and down buttons step the value by IntervalValue (ten
    /// steps when their parameter is "10", as the right encoder ring sends), kept within the
    /// limits. The owner reads InputData, IntOutputData and Cancel in the close handler.
    /// </summary>
    public class NumericInputDialogViewModel : ViewModelBase
    {
        private KeyboardState _keyboardType;
        public KeyboardState KeyboardType
        {
            get { return _keyboardType; }
            set { SetProperty(ref _keyboardType, value); }
        }

        private string _textLabel;
        public string TextLabel
        {
            get { return _textLabel; }
            set { SetProperty(ref _textLabel, value); }
        }

        private string _unitLabel;
        public string UnitLabel
        {
            get { return _unitLabel; }
            set { SetProperty(ref _unitLabel, value); }
        }

        private double _inputData;
        public double InputData
        {
            get { return _inputData; }
            set { SetProperty(ref _inputData, value); }
        }

        /// <summary>
        /// The value rounded to a whole number, for the settings that hold integers.
        /// </summary>
        public int IntOutputData
        {
            // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4; the value is
            // computed on each read and raises no change notice of its own.
            get { return (int)Math.Round(_inputData); }
        }

        public double MinValue { get; private set; }
        public double MaxValue { get; private set; }
        public double IntervalValue { get; private set; }
        /// <summary>
        /// Stored for the view; nothing in this class reads it.
        /// </summary>
        public bool HasDecimal { get; private set; }

        private bool _cancel;
        public bool Cancel
        {
            get { return _cancel; }
            set { SetProperty(ref _cancel, value); }
        }

        public NumericInputDialogViewModel(NumericDialogInputData inputData, Action<NumericInputDialogViewModel> closeHandler)
        {
            TextLabel = inputData.TextLabel;
            UnitLabel = inputData.UnitLabel;
            InputData = inputData.InputData;
            MinValue = inputData.MinValue;
            MaxValue = inputData.MaxValue;
            IntervalValue = inputData.IntervalValue;
            HasDecimal = inputData.HasDecimal;
            KeyboardType = KeyboardState.Numeric;
            Cancel = false;

            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            OKCommand = new SimpleCommand { ExecuteDelegate = o => OKClick() };
            CancelCommand = new SimpleCommand { ExecuteDelegate = o => CancelClick() };
            UpCommand = new SimpleCommand { ExecuteDelegate = o => Step(o, 1) };
            DownCommand = new SimpleCommand { ExecuteDelegate = o => Step(o, -1) };
        }

        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand UpCommand { get; private set; }
        public ICommand DownCommand { get; private set; }

        /// <summary>
        /// Switches to the custom keypad (latitude and longitude entries).
        /// </summary>
        public void UseCustomNumericKeyboard()
        {
            // Called after construction, which starts on the plain numeric keypad.
            KeyboardType = KeyboardState.NumericCustom;
        }

        private void Step(object parameter, int direction)
        {
            // Only the text "10" gives ten steps; null or any other parameter gives one.
            int steps = parameter != null && parameter.ToString() == "10" ? 10 : 1;
            // Clamped after stepping: with value 5, interval 0.5 and limits 0 to 6, Up with "10"
            // gives 5 + 10 × 0.5 = 10, cut to 6, and Down with no parameter gives 4.5; Math.Min is
            // applied last, so if MinValue exceeds MaxValue the result is MaxValue.
            InputData = Math.Min(MaxValue, Math.Max(MinValue, InputData + direction * steps * IntervalValue));
        }

        private void CloseDialog()
        {
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }

        private void CancelClick()
        {
            Cancel = true;
            CloseDialog();
        }

        private void OKClick()
        {
            // Cleared so that an earlier Cancel on this instance does not reach the handler.
            Cancel = false;
            CloseDialog();
        }
    }
}
