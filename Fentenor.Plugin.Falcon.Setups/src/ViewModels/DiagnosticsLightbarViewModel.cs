/*
 * Shows and drives the lightbar diagnostics tile. It reads
 * MainControlService.CurrentStatus.LightbarStatus to build the connected-lightbar text, the
 * start/stop and play/pause captions and two visibilities. The commands write back to that same
 * shared status: they change LEDTestState and mark a status change, or they raise a CAN action
 * flag. UpdateDisplay runs once in the constructor and again each time
 * DiagnosticsLightbarViewUpdateEvent is published. The commands never call UpdateDisplay
 * themselves, so new captions appear only after that event fires. The menu-enabled event only
 * mirrors a flag for the view to bind to.
 */
using MahApps.Metro.Controls.Dialogs;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// ViewModel Diagnostc Lightbar.
    /// </summary>
    class DiagnosticsLightbarViewModel : CustomViewModelBase
    {
          
        // ****** Private variables ******

        private string _connectedLightbarText;
        private string _startStopText;
        /// <summary>
        /// PlayPauseText is assigned only in the Started and Pause cases of UpdateDisplay, so after
        /// a stop it keeps its last caption while PlayPauseVisibility hides the button.
        /// </summary>
        private string _playPauseText;
        private Visibility _LEDTestVisibility;
        private Visibility _PlayPauseVisibility;
              
         
        // ****** Public properties ******

        public string ConnectedLightbarText
        {
            get { return _connectedLightbarText; }
            set { SetProperty(ref _connectedLightbarText, value, nameof(ConnectedLightbarText)); }
        }
        public string StartStopText
        {
            get { return _startStopText; }
            set { SetProperty(ref _startStopText, value, nameof(StartStopText)); }
        }
        public string PlayPauseText
        {
            get { return _playPauseText; }
            set { SetProperty(ref _playPauseText, value, nameof(PlayPauseText)); }
        }
        public Visibility LEDTestVisibility
        {
            get { return _LEDTestVisibility; }
            set { SetProperty(ref _LEDTestVisibility, value, nameof(LEDTestVisibility)); }
        }
        public Visibility PlayPauseVisibility
        {
            get { return _PlayPauseVisibility; }
            set { SetProperty(ref _PlayPauseVisibility, value, nameof(PlayPauseVisibility)); }
        }      

        /// <summary>
        /// Starts true and then follows the last ApplicationMenuEnabledCommand payload; no other
        /// code here changes it.
        /// </summary>
        public bool MenuButtonsEnabled
        {
            get { return _menuButtonsEnabled; }
            set { SetProperty(ref _menuButtonsEnabled, value, nameof(MenuButtonsEnabled)); }
        }

        // ****** Private variables ******

        private bool _menuButtonsEnabled = true;
       
       


        // ************ Constructor ***********
        public DiagnosticsLightbarViewModel(IDialogCoordinator dialogCoordinator)
        {
            // Setup event receivers
            EventAggregator.GetEvent<DiagnosticsLightbarViewUpdateEvent>().Subscribe(UpdateDisplay);
            // Here the menu-enabled handler only stores the flag and does not redraw anything.
            EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Subscribe(ReceiveMenuEnabledEvent);
           
            IntializeCommands();
            // Calls the method to update the display
            UpdateDisplay();

        }

        #region Commands Implementation

        // ****** public commands ******

        public ICommand StartStopCommand { get; private set; }
        public ICommand PlayPauseCommand { get; private set; }
        public ICommand ResetCommand { get; private set; }
        public ICommand DisplayVersionCommand { get; private set; }

        /// <summary>
        /// Method called to initialize commands
        /// </summary>
        private void IntializeCommands()
        {          
            // All four commands share the parameterless SetupsGlobalMethods.CanExecute predicate,
            // so they are enabled or disabled together.
            StartStopCommand = new DelegateCommand(StartStopMethod, SetupsGlobalMethods.CanExecute);
            PlayPauseCommand = new DelegateCommand(PlayPauseMethod, SetupsGlobalMethods.CanExecute);
            ResetCommand = new DelegateCommand(ResetMethod, SetupsGlobalMethods.CanExecute);
            DisplayVersionCommand = new DelegateCommand(DisplayVersionMethod, SetupsGlobalMethods.CanExecute);
           
        }
             
        #endregion // Commands Implementation


        #region Private Methods

        // Method called to set update UI with new settings.  Calls other methods as needed
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();

            // ConnectedLightbar is looked at only while the lightbar is heartbeating; without a
            // heartbeat the text always reads "no lightbar", whatever the enum holds.
            if (MainControlService.CurrentStatus.LightbarStatus.HeartBeating)
            {
                // Any enum value not listed falls to default, which leaves ConnectedLightbarText
                // holding whatever it showed before.
                switch (MainControlService.CurrentStatus.LightbarStatus.ConnectedLightbar)
                {
                    case E_ConnectedLightbar.None:
                        ConnectedLightbarText = TranslationSource.Instance["DiagLight_Label_NoLightbar"];
                        break;
                    case E_ConnectedLightbar.Unknown:
                        ConnectedLightbarText = TranslationSource.Instance["DiagLight_Label_UnknownLightbar"];
                        break;
                    case E_ConnectedLightbar.L8:                       
                        // Builds five CRLF-separated lines: lightbar type, hardware version,
                        // firmware version, decoding acknowledged or not (from HasKey), and alive
                        // time. For example, AliveSec 42 gives the last line as the alive-time
                        // label, " = ", "42 " and the seconds unit.
                        ConnectedLightbarText =  TranslationSource.Instance["MainSetup_Tile_Lightbar"] + " = " + TranslationSource.Instance["Global_Text_L8"] + "\r\n"
                            + TranslationSource.Instance["Diag_Text_HardwareVersion"] + " = " + MainControlService.CurrentStatus.LightbarStatus.HardwareVersionInfo + "\r\n"
                            + TranslationSource.Instance["Diag_Text_FirmwareVersion"] + " = " + MainControlService.CurrentStatus.LightbarStatus.FirmwareVersionInfo.ToString() + "\r\n"
                            + TranslationSource.Instance["Diag_Text_Decoding"] + " " + (MainControlService.CurrentStatus.LightbarStatus.HasKey ? TranslationSource.Instance["Diag_Text_Acknowledged"] : TranslationSource.Instance["Diag_Text_NotAcknowledged"]) + "\r\n"
                            + TranslationSource.Instance["Diag_Text_AliveTime"] + " = " + string.Format("{0} ", MainControlService.CurrentStatus.LightbarStatus.AliveSec) + TranslationSource.Instance["Global_Unit_sec"];
                        break;
                    default:
                        break;
                }
            }
            else
            {
                ConnectedLightbarText = TranslationSource.Instance["DiagLight_Label_NoLightbar"];
            }
                 
            // The caption switch runs whether or not the lightbar is heartbeating; Stopped sets
            // only the start caption, while Started and Pause both show the stop caption and
            // differ in the play/pause text.
            switch (MainControlService.CurrentStatus.LightbarStatus.LEDTestState)
            {       
                case E_LEDTestState.Stopped:
                    StartStopText = TranslationSource.Instance["DiagLight_Button_StartLightbarTest"];
                    break;
                case E_LEDTestState.Started:
                    StartStopText = TranslationSource.Instance["DiagLight_Button_StopLightbarTest"];
                    PlayPauseText = TranslationSource.Instance["DiagLight_Button_PauseTest"];
                    break;
                case E_LEDTestState.Pause:
                    StartStopText = TranslationSource.Instance["DiagLight_Button_StopLightbarTest"];
                    PlayPauseText = TranslationSource.Instance["DiagLight_Button_PlayTest"];
                    break;
                default:
                    break;
            }
             
        }

        // Sets UI control visibility based on the connected hardware
        private void SetUIControlsVisibility()
        {
            // Show the LED controls only when the lightbar is heartbeating
            LEDTestVisibility = MainControlService.CurrentStatus.LightbarStatus.HeartBeating ? Visibility.Visible : Visibility.Collapsed;

            // Play/pause shows in both Started and Pause. It uses Hidden rather than Collapsed, so
            // the button keeps its layout space when stopped, while the LED controls above
            // collapse entirely.
            PlayPauseVisibility = MainControlService.CurrentStatus.LightbarStatus.LEDTestState!= E_LEDTestState.Stopped ? Visibility.Visible : Visibility.Hidden;
        }

        #endregion  // Private Methods
        #region Receive Event Functions

        private void ReceiveMenuEnabledEvent(bool _pEnabled)
        {
            // Only stores the flag; unlike the diagnostics page view model, no display refresh
            // follows.
            MenuButtonsEnabled = _pEnabled;
        }

        #endregion // Receive Event Functions

        #region Diagnostic Lightbar Tile Functions

        /// <summary>
        /// Method called to toggle start/stop
        /// </summary>
        private void StartStopMethod()
        {
            // Stopped becomes Started, and any other state, Pause included, becomes Stopped.
            // SetStatusChange then marks the LightbarTest entry as changed in the shared status.
            MainControlService.CurrentStatus.LightbarStatus.LEDTestState = MainControlService.CurrentStatus.LightbarStatus.LEDTestState == E_LEDTestState.Stopped ? E_LEDTestState.Started : E_LEDTestState.Stopped;
            MainControlService.CurrentStatus.StatusChanges.LightbarTest.SetStatusChange();
        }

        /// <summary>
        /// Method called to toggle play/pause
        /// </summary>
        private void PlayPauseMethod()
        {
            // Started becomes Pause and every other state becomes Started, so invoking this while
            // Stopped would start the test; the button is hidden in that state.
            MainControlService.CurrentStatus.LightbarStatus.LEDTestState = MainControlService.CurrentStatus.LightbarStatus.LEDTestState == E_LEDTestState.Started ? E_LEDTestState.Pause : E_LEDTestState.Started;
            MainControlService.CurrentStatus.StatusChanges.LightbarTest.SetStatusChange();

        }

        /// <summary>
        /// Method called to reset lightbar
        /// </summary>
        private void ResetMethod()
        {
            // Only raises the CAN_LightbarReset action flag on the shared status; this method
            // sends nothing itself.
            MainControlService.CurrentStatus.DoActions.CAN_LightbarReset.SetActionNeeded();            
        }

        /// <summary>
        /// Method to display lightbar version on lightbar controller
        /// </summary>
        private void DisplayVersionMethod()
        {
            // Like the reset, it only raises the CAN_LightbarDisplayVersion action flag and does
            // not touch the display text.
            MainControlService.CurrentStatus.DoActions.CAN_LightbarDisplayVersion.SetActionNeeded();
        }
        #endregion //Diagnostic Lightbar Tile Functions
    } // Terminated Class

}
