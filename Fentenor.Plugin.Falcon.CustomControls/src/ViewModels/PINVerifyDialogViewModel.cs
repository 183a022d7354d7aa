/*
 * Backs a PIN entry dialog that shows a label with a numeric keyboard and reports how it was
 * closed. The label comes from PINVerifyDialogInputData. OK and Cancel each set the Cancel flag
 * and then call CloseDialog, which makes the previous view active and passes this instance to the
 * close handler, so the handler can read Cancel and PINInput.
 */
using Prism.Commands;
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Services;
using System;
using System.Windows.Input;
using CommonServiceLocator;
using System.Windows;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    #region PINVerify DisplayData

    public class PINVerifyDialogViewModel : ViewModelBase
    {
        #region Property declarations
        private int _keyboardWidth;
        public int KeyboardWidth
        {
            get { return _keyboardWidth; }
            set { SetProperty(ref _keyboardWidth, value); }
        }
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
        /// This class never assigns it; it is only exposed so the close handler and view can read
        /// it.
        /// </summary>
        private string _pinInput;
        public string PINInput
        {
            get { return _pinInput; }
            set { SetProperty(ref _pinInput, value); }
        }
        /// <summary>
        /// True after Cancel, false after OK. It is set just before CloseDialog, so the handler
        /// sees the final choice.
        /// </summary>
        private bool _cancel;
        public bool Cancel
        {
            get { return _cancel; }
            set { SetProperty(ref _cancel, value); }
        }
        /// <summary>
        /// Always uses a numeric keyboard 250 wide; only the label text comes from the input data.
        /// </summary>
        public PINVerifyDialogViewModel(PINVerifyDialogInputData inputData, Action<PINVerifyDialogViewModel> closeHandler)
        {
            TextLabel = inputData.TextLabel;
            KeyboardType = KeyboardState.Numeric;
            KeyboardWidth = 250;
            Cancel = false;

            CloseCommand = new SimpleCommand {ExecuteDelegate = x => closeHandler(this) };

            OKCommand = new DelegateCommand(OKClick, CanExecute);
            CancelCommand = new DelegateCommand(CancelClick, CanExecute);
        }
        #endregion

        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// The previous view is made active before the close handler runs.
        /// </summary>
        private void CloseDialog()
        {
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }
        private void CancelClick()
        {
            Cancel = true ;
            CloseDialog();
        }
        private void OKClick()
        {
            Cancel = false;
            CloseDialog();
        }
        /// <summary>
        /// Always true, so OK and Cancel are always enabled.
        /// </summary>
        public static bool CanExecute()
        {
            return true;
        }

        public static bool CanExecute(object parameter)
        {
            return true;
        }    
    }
    #endregion

    #region StringInput DisplayData

    /// <summary>
    /// Carries the label text shown in the PIN dialog.
    /// </summary>
    public class PINVerifyDialogInputData
    {
        #region ctor
        public PINVerifyDialogInputData(string displayText)
        {
            TextLabel = displayText;
        }
        #endregion

        #region Properties

        public string TextLabel { get; set; }
        public E_NumericDialogType NumericDialogType { get; set; }
        #endregion
    }
    #endregion

}
