/*
 * Holds the prompt and four whole-number code parts, and reports back only through its close
 * handler. OK and Cancel both set Cancel, make the previous view active and run CloseCommand,
 * which passes the view model to the owner. The parts reach their fields through bindings, not
 * through the commands.
 */
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Unlock code entry in four numeric parts. The owner joins the parts, decodes the code and
    /// reports the result; this view model only collects them and reports Cancel.
    /// </summary>
    public class FalconUnlockDialogViewModel : ViewModelBase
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

        /// <summary>
        /// Each part starts at 0, since the constructor sets none of the four.
        /// </summary>
        private int _firstCodeInput;
        public int FirstCodeInput
        {
            get { return _firstCodeInput; }
            set { SetProperty(ref _firstCodeInput, value); }
        }

        private int _secondCodeInput;
        public int SecondCodeInput
        {
            get { return _secondCodeInput; }
            set { SetProperty(ref _secondCodeInput, value); }
        }

        private int _thirdCodeInput;
        public int ThirdCodeInput
        {
            get { return _thirdCodeInput; }
            set { SetProperty(ref _thirdCodeInput, value); }
        }

        private int _forthCodeInput;
        public int ForthCodeInput
        {
            get { return _forthCodeInput; }
            set { SetProperty(ref _forthCodeInput, value); }
        }

        private bool _cancel;
        public bool Cancel
        {
            get { return _cancel; }
            set { SetProperty(ref _cancel, value); }
        }

        public FalconUnlockDialogViewModel(FalconUnlockDialogInputData inputData, Action<FalconUnlockDialogViewModel> closeHandler)
        {
            TextLabel = inputData.TextLabel;
            // The no-decimal keypad matches the int-typed parts.
            KeyboardType = KeyboardState.NumericCustomNoDecimal;
            Cancel = false;

            // A direct CloseCommand also reaches the handler with Cancel false, the same state OK
            // leaves, so only Cancel marks an abandoned entry.
            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            OKCommand = new SimpleCommand { ExecuteDelegate = o => OKClick() };
            CancelCommand = new SimpleCommand { ExecuteDelegate = o => CancelClick() };
        }

        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        private void CloseDialog()
        {
            // Activates the previous view before the handler runs, so Cancel has to be set by
            // then, as CancelClick and OKClick do.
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
            // Cleared here as well, so an earlier Cancel on the same instance cannot linger into
            // the handler.
            Cancel = false;
            CloseDialog();
        }
    }
}
