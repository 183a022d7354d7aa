/*
 * View model for a dialog shown while a manual jam is active. On construction it marks the dialog
 * as open in the shared gate status and subscribes to incoming CAN gate status frames. The dialog
 * closes when a frame reports the jam bit cleared or OK is pressed. The large button publishes a
 * manual-jam event and redraws its orange label. Closing unsubscribes, clears the open flag,
 * restores the previous view, then calls the close handler supplied by the creator.
 */
#region

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Prism.Commands;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Events;

#endregion

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class ManualJamButtonsDialogogViewModel : ViewModelBase
    {
        #region Fields

        private string _buttonLabel;
        private Brush _buttonBackgroundColor;

        #endregion


        #region Properties

        public string ButtonLabel
        {
            get { return _buttonLabel;}
            set { SetProperty(ref _buttonLabel, value); }
        }

        public Brush ButtonBackgroundColor
        {
            get { return _buttonBackgroundColor; }
            set { SetProperty(ref _buttonBackgroundColor, value); }
        }

        /// <summary>
        /// Starts true, so the gate counts as jammed until a frame reports otherwise.
        /// </summary>
        private bool stillJammed = true;

        #endregion

        #region Constructor (initializer)

        public ManualJamButtonsDialogogViewModel(Action<ManualJamButtonsDialogogViewModel> closeHandler)
        {
            //Establish the Command Items here
            OKCommand = new DelegateCommand(OKClick, CanExecute);
            BigButtonCommand = new SimpleCommand {ExecuteDelegate = o => BigButtonMethod()};
            // The lambda ignores its parameter and passes this view model to the caller's handler,
            // which does the actual removal.
            CloseCommand = new SimpleCommand {ExecuteDelegate = o => closeHandler(this)};

            //Handle Incoming Events
            EventAggregator.GetEvent<CAN_Rx_TLElectGateG4VersionStatusAndWarningsEvent>().Subscribe(ManualJamButtonReceiveTLElectGateG4VersionStatusAndWarningsMethod);
            // Cleared again only in CloseDialog.
            MainControlService.CurrentStatus.TLElectricGateStatus.ManualJamDialogOpen = true;

            //Initialize Display
            UpdateDisplay();
        }

        #endregion

        #region Command Properties

        public ICommand OKCommand { get; private set; }
        public ICommand BigButtonCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }


        #endregion

        #region Any External Events (these are the communications to CAN that are external to this plugin)

        private void ManualJamButtonReceiveTLElectGateG4VersionStatusAndWarningsMethod(byte[] payload)
        {
            try
            {
                // Tests bit 0x10 of byte 5: 0x14 has it set, so the gate is still jammed; 0x04
                // does not, so the dialog closes. Any exception, such as a payload under six
                // bytes, is caught and ignored, and stillJammed keeps its last value.
                stillJammed = (payload[5] & 0x10) > 0;
                if (!stillJammed) OKClick();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Methods


        private void OKClick()
        {
            CloseDialog();
        }


        private void BigButtonMethod()
        {
            EventAggregator.GetEvent<ManualJamDialogEvent>().Publish();
            UpdateDisplay();
        }


        private void CloseDialog()
        {
            // Unsubscribing first stops later frames with the bit cleared from running the close
            // path again.
            EventAggregator.GetEvent<CAN_Rx_TLElectGateG4VersionStatusAndWarningsEvent>().Unsubscribe(ManualJamButtonReceiveTLElectGateG4VersionStatusAndWarningsMethod);
            MainControlService.CurrentStatus.TLElectricGateStatus.ManualJamDialogOpen = false;
            ConfigManagerService.SetPreviousViewAsActive();
            // This runs the constructor's close handler with this view model.
            CloseCommand.Execute(this);
        }

        /// <summary>
        /// Both overloads return true, so OKCommand, which uses this parameterless one, is always
        /// enabled.
        /// </summary>
        public static bool CanExecute()
        {
            return true;
        }

        public static bool CanExecute(object parameter)
        {
            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets fixed values; it is called from the constructor and after each big-button press.
        /// </summary>
        private void UpdateDisplay()
        {
            ButtonBackgroundColor = GlobalBrushes.Orange;
            ButtonLabel = "Jam Detected\r\nManual Jam Mode\r\n\r\nClick to Clear";
        }

        #endregion
    }

}
