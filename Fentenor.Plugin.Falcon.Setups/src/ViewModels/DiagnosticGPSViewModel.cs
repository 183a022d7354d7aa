/*
 * Builds the text and control state of a GPS diagnostics screen from the shared status in
 * MainControlService. The screen shows one of three pages: receiver status, navigation or firmware
 * info. Every path leads into UpdateDisplay, which runs once from the constructor, after each
 * command changes state, and on every publication of DiagnosticsGPSViewUpdateEvent. UpdateDisplay
 * first checks the GIU heartbeat. With a heartbeat it builds the selected page as one
 * CRLF-separated string by testing status bit masks one by one; without one it shows only
 * initialization progress, forces the page back to Status and leaves the page text as it was. The
 * two initialize buttons write a new initialization state into the shared status and redraw, so on
 * that same pass the button hides and the state text appears.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Units;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// HeaderText, GPSDataVisibility and the three button backgrounds are rewritten on every
    /// refresh. The other bound properties change only on the branches that assign them and
    /// otherwise keep their last value, so reading one does not by itself show which page or branch
    /// produced it.
    /// </summary>
    public class DiagnosticGPSViewModel : CustomViewModelBase
    {
        /// <summary>
        /// The three pages the screen can show. Status is the first member, so it is also the
        /// default value of _CurrentDisplay and the page shown when the view model is first
        /// created.
        /// </summary>
        private enum E_CurrentDisplay { Status, Navigation, Info }
        /// <summary>
        /// Selected page, set by the three Show commands and forced back to Status whenever
        /// UpdateDisplay finds no heartbeat. It is read by the page switch and, later on the
        /// dispatcher, by UpdateButtonColorsInvoked, which takes whatever value it holds when the
        /// queued work runs.
        /// </summary>
        private E_CurrentDisplay _CurrentDisplay;

        #region Private Properties
        private string _headerText;

        private string _diagnosticText;

        private Visibility _GPSDataVisibility;

        /// <summary>
        /// GPS1 initialization controls. The button is offered only while the heartbeat is present
        /// and the Status page is shown, with GPS1 installed, not good and in the NeedsInit state.
        /// The text carries the current state name during the later initialization stages.
        /// </summary>
        private Visibility _initialize1ButtonVisibility;
        private Visibility _initialize1TextVisibility;
        private string _initialize1Text;

        /// <summary>
        /// GPS2 counterparts of the GPS1 controls. The GPS2 button also stays hidden while the GPS1
        /// button is visible, and GPS1's button is always decided earlier in the same pass, so at
        /// most one initialize button is visible at the end of any refresh.
        /// </summary>
        private Visibility _initialize2ButtonVisibility;
        private Visibility _initialize2TextVisibility;
        private string _initialize2Text;

        /// <summary>
        /// Backgrounds of the three page-selection buttons. They are written only by
        /// UpdateButtonColorsInvoked, which gives the selected brush to exactly one of them and the
        /// default brush to the other two.
        /// </summary>
        private Brush _showStatusBackground;
        private Brush _showNavigationBackground;
        private Brush _showInfoBackground;

        #endregion

        #region Public Properties
        /// <summary>
        /// Title line. It holds the GPS status label while the GIU heartbeat is present; otherwise
        /// it holds the GPS error text and the no-heartbeat text joined by " - ".
        /// </summary>
        public string HeaderText
        {
            get { return _headerText; }
            set { SetProperty(ref _headerText, value); }
        }

        /// <summary>
        /// Whole body of the selected page as one string of lines, each ending in CRLF. It is
        /// replaced only on passes where the heartbeat is present, so after the heartbeat stops it
        /// still holds the last page that was built.
        /// </summary>
        public string DiagnosticText
        {
            get { return _diagnosticText; }
            set { SetProperty(ref _diagnosticText, value); }
        }

        /// <summary>
        /// Visible while the GIU heartbeat is present and Collapsed otherwise;
        /// SetUIControlsVisibility sets it at the end of every UpdateDisplay pass.
        /// </summary>
        public Visibility GPSDataVisibility
        {
            get { return _GPSDataVisibility; }
            set { SetProperty(ref _GPSDataVisibility, value); }
        }

        /// <summary>
        /// Set to Visible only on the Status page when GPS1 is installed, not good and in
        /// NeedsInit. Every other branch that assigns it collapses it, including the Navigation,
        /// Info and no-heartbeat paths.
        /// </summary>
        public Visibility Initialize1ButtonVisibility
        {
            get { return _initialize1ButtonVisibility; }
            set { SetProperty(ref _initialize1ButtonVisibility, value); }
        }
        /// <summary>
        /// Visible when GPS1 is in one of the later initialization stages, which means
        /// Initialize1Text has just been filled with that state's name; this happens on the Status
        /// page or on a pass without a heartbeat.
        /// </summary>
        public Visibility Initialize1TextVisibility
        {
            get { return _initialize1TextVisibility; }
            set { SetProperty(ref _initialize1TextVisibility, value); }
        }
        /// <summary>
        /// The translated GPS1 init-status text used as a format string, with the state's
        /// ToName(false) result placed at its {0} placeholder.
        /// </summary>
        public string Initialize1Text
        {
            get { return _initialize1Text; }
            set { SetProperty(ref _initialize1Text, value); }
        }

        /// <summary>
        /// Visible only on the Status page when GPS2 is installed, not good and in NeedsInit, and
        /// only if the GPS1 button was collapsed earlier in the same pass.
        /// </summary>
        public Visibility Initialize2ButtonVisibility
        {
            get { return _initialize2ButtonVisibility; }
            set { SetProperty(ref _initialize2ButtonVisibility, value); }
        }
        /// <summary>
        /// Visible under the same state rules as Initialize1TextVisibility, applied to
        /// GPS2NeedsInit.
        /// </summary>
        public Visibility Initialize2TextVisibility
        {
            get { return _initialize2TextVisibility; }
            set { SetProperty(ref _initialize2TextVisibility, value); }
        }
        /// <summary>
        /// Translated GPS2 init-status format with GPS2NeedsInit.ToName(false) inserted at its
        /// placeholder.
        /// </summary>
        public string Initialize2Text
        {
            get { return _initialize2Text; }
            set { SetProperty(ref _initialize2Text, value); }
        }

        public Brush ShowStatusBackground
        {
            get { return _showStatusBackground; }
            set { SetProperty(ref _showStatusBackground, value); }
        }

        public Brush ShowNavigationBackground
        {
            get { return _showNavigationBackground; }
            set { SetProperty(ref _showNavigationBackground, value); }
        }

        public Brush ShowInfoBackground
        {
            get { return _showInfoBackground; }
            set { SetProperty(ref _showInfoBackground, value); }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Order matters here. The subscription comes first, then the commands are created before
        /// any binding reads them, and then one UpdateDisplay fills every bound value from the
        /// current status instead of leaving nulls and defaults. EventAggregator and
        /// MainControlService are used here but assigned nowhere in this class.
        /// </summary>
        public DiagnosticGPSViewModel() : base()
        {
            // The handler is the parameterless UpdateDisplay, so every publication causes a full
            // rebuild of the selected page and the init controls.
            EventAggregator.GetEvent<DiagnosticsGPSViewUpdateEvent>().Subscribe(UpdateDisplay);

            IntializeCommands();

            // The first build. _CurrentDisplay still has its default value here, so the Status
            // page is built unless the heartbeat branch decides otherwise.
            UpdateDisplay();
        }
        #endregion
        #region Commands
        /// <summary>
        /// All six commands use SetupsGlobalMethods.CanExecute as their enable test, so they share
        /// one enable rule. Each execute delegate either changes the selected page or writes an
        /// init state, then redraws.
        /// </summary>
        public ICommand ShowStatusCommand { get; private set; }
        public ICommand ShowInformationCommand { get; private set; }
        public ICommand ShowNavigationCommand { get; private set; }
        public ICommand ResetCommand { get; private set; }

        public ICommand Initialize1ButtonCommand { get; private set; }
        public ICommand Initialize2ButtonCommand { get; private set; }
        #endregion
        #region Private Methods
        /// <summary>
        /// Builds Prism DelegateCommands that pair each private method with the shared CanExecute
        /// test. It runs in the constructor, so the command properties are set before the first
        /// UpdateDisplay and before any binding reads them.
        /// </summary>
        private void IntializeCommands()
        {
            ShowStatusCommand = new Prism.Commands.DelegateCommand(ShowStatusMethod, SetupsGlobalMethods.CanExecute);
            ShowNavigationCommand = new Prism.Commands.DelegateCommand(ShowNavigationMethod, SetupsGlobalMethods.CanExecute);
            ShowInformationCommand = new Prism.Commands.DelegateCommand(ShowInformationMethod, SetupsGlobalMethods.CanExecute);
            ResetCommand = new Prism.Commands.DelegateCommand(ResetMethod, SetupsGlobalMethods.CanExecute);

            Initialize1ButtonCommand = new Prism.Commands.DelegateCommand(Initialize1ButtonMethod, SetupsGlobalMethods.CanExecute);
            Initialize2ButtonCommand = new Prism.Commands.DelegateCommand(Initialize2ButtonMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Writes RefreshCommandSent into the shared GPS1 state and redraws. That state is in the
        /// default group of the Status switch, so on the same pass the GPS1 button collapses and
        /// the init text shows the state name. The change lives in CurrentStatus, so later passes
        /// see it as well.
        /// </summary>
        private void Initialize1ButtonMethod()
        {
            MainControlService.CurrentStatus.GIUStatus.GPS1NeedsInit = E_GPSInitializationState.RefreshCommandSent;
            UpdateDisplay();
        }
        /// <summary>
        /// Same as Initialize1ButtonMethod for GPS2. After the redraw GPS2 is no longer in
        /// NeedsInit, so its button collapses and its state text appears.
        /// </summary>
        private void Initialize2ButtonMethod()
        {
            MainControlService.CurrentStatus.GIUStatus.GPS2NeedsInit = E_GPSInitializationState.RefreshCommandSent;
            UpdateDisplay();
        }

        /// <summary>
        /// Each Show method only changes the selected page and redraws. The button highlight
        /// follows when the dispatcher runs the color update queued at the start of UpdateDisplay.
        /// </summary>
        private void ShowStatusMethod()
        {
            _CurrentDisplay = E_CurrentDisplay.Status;
            UpdateDisplay();
        }

        /// <summary>
        /// Selects the navigation page. On that page the GPS1 init controls are collapsed and the
        /// nav-status bits are listed instead of the receiver bits.
        /// </summary>
        private void ShowNavigationMethod()
        {
            _CurrentDisplay = E_CurrentDisplay.Navigation;
            UpdateDisplay();
        }

        /// <summary>
        /// Selects the firmware info page, which lists version lines only and collapses the GPS1
        /// init controls.
        /// </summary>
        private void ShowInformationMethod()
        {
            _CurrentDisplay = E_CurrentDisplay.Info;
            UpdateDisplay();
        }

        private void ResetMethod()
        {
        }

        /// <summary>
        /// Rebuilds the bound values from MainControlService.CurrentStatus. Page text is gathered
        /// in a local string and assigned to DiagnosticText once near the end, so a binding never
        /// shows a half-built page. Each bit test adds at most one line, in the order the tests
        /// appear, so the on-screen order of messages follows the code order, not bit significance.
        /// </summary>
        private void UpdateDisplay()
        {
            // Button colors are queued on the UI dispatcher rather than set in line. They are
            // applied on the UI thread whatever thread raised the event, and they read
            // _CurrentDisplay when the queued work runs. When called from the UI thread, that is
            // after this method finishes, so a reset to Status at the no-heartbeat branch is
            // already visible and the Status button is the one highlighted.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => 
            {
                UpdateButtonColorsInvoked();
            }));

            // The heartbeat decides between building a page and showing only init progress.
            // Without it, DiagnosticText is not assigned and keeps its previous text, though
            // SetUIControlsVisibility collapses the GPS data area.
            if (MainControlService.CurrentStatus.GIUStatus.HeartBeating)
            {
                // The header is rewritten on every heartbeat pass, which replaces the no-heartbeat
                // text as soon as the heartbeat returns.
                HeaderText = TranslationSource.Instance["DiagGPS_Label_GPSStatus"];

                // The local string starts empty. Most branches append CRLF-terminated lines; the
                // simulator and no-nav-data cases assign instead, giving a single message with no
                // trailing CRLF.
                string diagnosticText = "";

                // No default case. An unlisted _CurrentDisplay value would leave the string empty
                // and clear the page.
                switch (_CurrentDisplay)
                {
                    case E_CurrentDisplay.Status:
                        // With the internal simulator as tracking source, the Status page shows
                        // only the simulator message. The init controls are not touched on this
                        // path and keep their previous values.
                        if (MainControlService.CurrentStatus.TrackingData.TrackingSource == E_TrackingDataSource.InternalSimulator)
                        {
                            diagnosticText = TranslationSource.Instance["DiagGPS_Label_SimNoGPSStatus"] + ".";
                        }
                        else
                        {
                            // First line of the real Status page, added whether or not a GIU
                            // status message has arrived: the decryption-enabled label with HasKey
                            // converted to text.
                            diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_GPSDecryptionEnabled"] + " = {0}\r\n", MainControlService.CurrentStatus.GIUStatus.HasKey.ToString());

                            // The per-receiver sections and the GIU-wide bits all need a received
                            // GIU status. Without one, only the GPS1 controls are collapsed and a
                            // single no-status line is added.
                            if (MainControlService.CurrentStatus.GIUStatus.ReceivedStatus)
                            {
                                // A good GPS1 reduces its section to one line and hides its init
                                // controls. None of the GPS1 bits in Status are reported in that
                                // case, even if set.
                                if (MainControlService.CurrentStatus.GIUStatus.GPS1Good)
                                {
                                    diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1Status"] + ": " + TranslationSource.Instance["Global_Text_Good"] + "\r\n";
                                    Initialize1ButtonVisibility = Visibility.Collapsed;
                                    Initialize1TextVisibility = Visibility.Collapsed;
                                }
                                else
                                {
                                    // Not good and not installed gives one line with the controls
                                    // hidden. The stream bits tested after this else-block are
                                    // still checked for this case.
                                    if (!MainControlService.CurrentStatus.GIUStatus.GPS1Installed)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1NotInstalled"] + "\r\n";
                                        Initialize1ButtonVisibility = Visibility.Collapsed;
                                        Initialize1TextVisibility = Visibility.Collapsed;
                                    }
                                    else
                                    {
                                        // Installed but not good is reported as starting up. Bits
                                        // 2, 4096 and 8192 are tested only inside this branch, so
                                        // they appear only for an installed GPS1.
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1Startup"] + "\r\n";

                                        // Each flag is a single bit of Status tested with a mask.
                                        // For example, Status = 4098 (0x1002) has bits 2 and 4096
                                        // set, which adds the no-nav line and then the no-PPS
                                        // line, while bit 8192 stays clear and adds nothing.
                                        if ((MainControlService.CurrentStatus.GIUStatus.Status & 2) > 0)
                                        {       // No Nav or Pos Valid
                                            diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1NoNav"] + "\r\n";
                                        }
                                        if ((MainControlService.CurrentStatus.GIUStatus.Status & 4096) > 0)
                                        {       // PPS Signal lost
                                            diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1NoPPS"] + "\r\n";
                                        }
                                        if ((MainControlService.CurrentStatus.GIUStatus.Status & 8192) > 0)
                                        {       // Hardware Error
                                            diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1HardwareError"] + "\r\n";
                                        }

                                        // The GPS1 init state picks one of three outcomes: the
                                        // three request stages hide both controls; NeedsInit
                                        // offers the button; every later stage hides the button
                                        // and shows the state name.
                                        switch (MainControlService.CurrentStatus.GIUStatus.GPS1NeedsInit)
                                        {
                                            case E_GPSInitializationState.DeviceIDRequested:
                                            case E_GPSInitializationState.ProductIDRequested:
                                            case E_GPSInitializationState.VersionRequested:
                                                Initialize1ButtonVisibility = Visibility.Collapsed;
                                                Initialize1TextVisibility = Visibility.Collapsed;
                                                break;
                                            // The only place the GPS1 button becomes visible.
                                            // Pressing it moves the state to RefreshCommandSent,
                                            // which the next case group handles.
                                            case E_GPSInitializationState.NeedsInit:
                                                Initialize1ButtonVisibility = Visibility.Visible;
                                                Initialize1TextVisibility = Visibility.Collapsed;
                                                break;
                                            // Later stages share one outcome: the button is hidden
                                            // and the text shows the state. The listed cases fall
                                            // through to default, so values not named here behave
                                            // the same way.
                                            case E_GPSInitializationState.RefreshCommandSent:
                                            case E_GPSInitializationState.Refreshing:
                                            case E_GPSInitializationState.DataSaveCommandSent:
                                            case E_GPSInitializationState.DataSaving:
                                            case E_GPSInitializationState.BaudRateChanged:
                                            case E_GPSInitializationState.UnitRebooting:
                                            case E_GPSInitializationState.InitializationComplete1:
                                            case E_GPSInitializationState.InitializationCompleted:
                                            default:
                                                Initialize1ButtonVisibility = Visibility.Collapsed;
                                                Initialize1TextVisibility = Visibility.Visible;
                                                // ToName(false) gives the display name of the state,
                                                // which is placed into the translated format string
                                                // at its placeholder.
                                                Initialize1Text = string.Format(TranslationSource.Instance["DiagGPS_Text_GPS1InitStatus"], MainControlService.CurrentStatus.GIUStatus.GPS1NeedsInit.ToName(false));
                                                break;
                                        }
                                    }

                                    // Stream bits 1, 4, 8, 16 and 32 are tested for any GPS1 that
                                    // is not good, installed or not. For example, Status = 9 (bits
                                    // 1 and 8) adds the data-stream line and then the SCI0
                                    // overwrite line.
                                    if ((MainControlService.CurrentStatus.GIUStatus.Status & 1) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1DataStream"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.GIUStatus.Status & 4) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1ReceiveBuffer"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.GIUStatus.Status & 8) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1SCI0Overwrite"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.GIUStatus.Status & 16) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1DataStreamError"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.GIUStatus.Status & 32) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1SCI0BitError"] + "\r\n";
                                    }
                                }

                                // The GPS2 section mirrors GPS1 but uses its own bits within the
                                // same Status word. A good GPS2 gives one line and hides its
                                // controls.
                                if (MainControlService.CurrentStatus.GIUStatus.GPS2Good)
                                {
                                    diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2Status"] + ": " + TranslationSource.Instance["Global_Text_Good"] + "\r\n";
                                    Initialize2ButtonVisibility = Visibility.Collapsed;
                                    Initialize2TextVisibility = Visibility.Collapsed;
                                }
                                else
                                {
                                    // Not installed gives one line with the controls hidden. The
                                    // GPS2 stream bits after this else-block are still tested.
                                    if (!MainControlService.CurrentStatus.GIUStatus.GPS2Installed)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2NotInstalled"] + "\r\n";
                                        Initialize2ButtonVisibility = Visibility.Collapsed;
                                        Initialize2TextVisibility = Visibility.Collapsed;
                                    }
                                    else
                                    {
                                        // This header line combines the GPS2 status label with a
                                        // shared startup text, where the GPS1 section uses a
                                        // single combined key.
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2Status"] + ": " + TranslationSource.Instance["DiagGPS_Text_GPSStartup"] + "\r\n";

                                        // For GPS2, bit 128 marks no navigation and bit 16384 a
                                        // hardware error. No counterpart of GPS1's bit 4096 is
                                        // tested here.
                                        if ((MainControlService.CurrentStatus.GIUStatus.Status & 128) > 0)
                                        {       // No Nav or Pos Valid
                                            diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2NoNav"] + "\r\n";
                                        }
                                        if ((MainControlService.CurrentStatus.GIUStatus.Status & 16384) > 0)
                                        {       // Hardware Error
                                            diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2HardwareError"] + "\r\n";
                                        }
                                        // Same three-way choice as for GPS1, except for the
                                        // NeedsInit case below.
                                        switch (MainControlService.CurrentStatus.GIUStatus.GPS2NeedsInit)
                                        {
                                            case E_GPSInitializationState.DeviceIDRequested:
                                            case E_GPSInitializationState.ProductIDRequested:
                                            case E_GPSInitializationState.VersionRequested:
                                                Initialize2ButtonVisibility = Visibility.Collapsed;
                                                Initialize2TextVisibility = Visibility.Collapsed;
                                                break;
                                            case E_GPSInitializationState.NeedsInit:
                                                // GPS2's button appears only if GPS1's is hidden.
                                                // The GPS1 section always assigns that property
                                                // earlier in this pass, so when both receivers need
                                                // init, only the GPS1 button is offered until GPS1
                                                // leaves NeedsInit.
                                                Initialize2ButtonVisibility = Initialize1ButtonVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
                                                Initialize2TextVisibility = Visibility.Collapsed;
                                                break;
                                            case E_GPSInitializationState.RefreshCommandSent:
                                            case E_GPSInitializationState.Refreshing:
                                            case E_GPSInitializationState.DataSaveCommandSent:
                                            case E_GPSInitializationState.DataSaving:
                                            case E_GPSInitializationState.BaudRateChanged:
                                            case E_GPSInitializationState.UnitRebooting:
                                            case E_GPSInitializationState.InitializationComplete1:
                                            case E_GPSInitializationState.InitializationCompleted:
                                            // As for GPS1, the default case also covers any state
                                            // not listed, showing its name in the GPS2 text.
                                            default:
                                                Initialize2ButtonVisibility = Visibility.Collapsed;
                                                Initialize2TextVisibility = Visibility.Visible;
                                                Initialize2Text = string.Format(TranslationSource.Instance["DiagGPS_Text_GPS2InitStatus"], MainControlService.CurrentStatus.GIUStatus.GPS2NeedsInit.ToName(false));
                                                break;
                                        }
                                    }

                                    // GPS2 stream bits are 64, 256, 512, 1024 and 2048, tested
                                    // whenever GPS2 is not good, installed or not. For example,
                                    // Status = 320 (64 + 256) adds the data-stream and
                                    // receive-buffer lines.
                                    if ((MainControlService.CurrentStatus.GIUStatus.Status & 64) > 0)
                                    {       // No Data
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2DataStream"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.GIUStatus.Status & 256) > 0)
                                    {       // SCI1 overflow
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2ReceiveBuffer"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.GIUStatus.Status & 512) > 0)
                                    { // Buffer overflow
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2SCI0Overwrite"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.GIUStatus.Status & 1024) > 0)
                                    {       // Data stream error
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2DataStreamError"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.GIUStatus.Status & 2048) > 0)
                                    {       // Bit error
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2SCI0BitError"] + "\r\n";
                                    }
                                }

                                // The satellite count and standard deviation line appears when at
                                // least one receiver is good, and is skipped when both are down.
                                if (MainControlService.CurrentStatus.GIUStatus.GPS1Good || MainControlService.CurrentStatus.GIUStatus.GPS2Good)
                                {
                                    diagnosticText += MainControlService.CurrentStatus.TrackingData.NumSats.FormattedText() + "    " + TranslationSource.Instance["DiagGPS_Text_StdDev"] + ": " + MainControlService.CurrentStatus.TrackingData.StdDev.ToName(false) + "\r\n";
                                }

                                // The bits from 32768 to 524288 describe the GIU as a whole. They
                                // are tested whatever the state of either receiver, but only when
                                // a GIU status has been received.
                                if ((MainControlService.CurrentStatus.GIUStatus.Status & 32768) > 0)
                                {       // COP not hearing from GPS auxillary's
                                    diagnosticText += TranslationSource.Instance["DiagGPS_Text_GIUCOPTimeout"] + "\r\n";
                                }
                                if ((MainControlService.CurrentStatus.GIUStatus.Status & 65536) > 0)
                                { // No valid time log received from a GPS
                                    diagnosticText += TranslationSource.Instance["DiagGPS_Text_NoTimeLog"] + "\r\n";
                                }
                                if ((MainControlService.CurrentStatus.GIUStatus.Status & 131072) > 0)
                                {    // Time is not set
                                    diagnosticText += TranslationSource.Instance["DiagGPS_Text_TimeInvalid"] + "\r\n";
                                }
                                if ((MainControlService.CurrentStatus.GIUStatus.Status & 262144) > 0)
                                { // Decryption invalid
                                    diagnosticText += TranslationSource.Instance["DiagGPS_Text_DecryptionInvalid"] + "\r\n";
                                }
                                if ((MainControlService.CurrentStatus.GIUStatus.Status & 524288) > 0)
                                { // Decryption Error
                                    diagnosticText += TranslationSource.Instance["DiagGPS_Text_DecryptionError"] + "\r\n";
                                }
                            }
                            else
                            {
                                // Only the GPS1 controls are collapsed here. The GPS2 init
                                // controls keep whatever values they last had.
                                Initialize1ButtonVisibility = Visibility.Collapsed;
                                Initialize1TextVisibility = Visibility.Collapsed;
                                diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_GPSNoStatus"] + "\r\n");
                            }

                            // CPS Text
                            if (MainControlService.GPSIMUSetupModel.EnableIMU)
                            {
                                // The CPS and IRS sections are built only when EnableIMU is set in
                                // the GPS/IMU setup model. The CPS lines also need a received CPS
                                // status; the IRS line after this block depends only on its own
                                // received flag.
                                if (MainControlService.CurrentStatus.AIMMSCPSStatus.ReceivedStatus)
                                {
                                    // The leading CRLF puts a blank line between the GIU section
                                    // and the CPS section.
                                    diagnosticText += string.Format("\r\n" + TranslationSource.Instance["DiagGPS_Text_IMUDecryptionEnabled"] + " = {0}\r\n", MainControlService.CurrentStatus.AIMMSCPSStatus.HasKey.ToString());
                                    // Reports whether MemorySectionBMatch is set, as fixed text
                                    // rather than a translated key.
                                    diagnosticText += $"CPS Orientation and Offset: {(MainControlService.CurrentStatus.AIMMSCPSStatus.MemorySectionBMatch ? "Good" : "Needs Update")}\r\n";

                                    // The raw Status1 word is shown as eight uppercase hex digits,
                                    // so Status1 = 18 appears as 0x00000012 before the individual
                                    // bit messages are listed.
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_CPSStatus1"] + ": 0x{0:X8}\r\n", MainControlService.CurrentStatus.AIMMSCPSStatus.Status1);

                                    // The angular-rate and acceleration lines appear only when the
                                    // CPS firmware version compares at or above the entry at index
                                    // 1 of the configured CPS firmware version list.
                                    if (MainControlService.CurrentStatus.AIMMSCPSStatus.FirmwareVersionInfo.Compare(MainControlService.VersionData.CPSFirmware.VersionInfoList[1]) >= 0)
                                    {//Prepare for release 2.7  add a few more useful items to the diagnostics page
                                        // A reading older than two seconds, measured against the
                                        // local clock, counts as not received, so a stalled stream
                                        // shows the not-received line instead of frozen values.
                                        if ((DateTime.Now - MainControlService.CurrentStatus.AIMMSCPSStatus.LastAngularRate).TotalSeconds < 2)
                                        {
                                            diagnosticText += $"Angular Rates (degrees/second):\r\n";
                                            // "#,0.00" keeps two decimals and groups thousands;
                                            // for example, 1234.567 is shown as 1,234.57.
                                            diagnosticText += $"\tRoll: {MainControlService.CurrentStatus.AIMMSCPSStatus.RollAgularRate.ToString("#,0.00")}\r\n";
                                            diagnosticText += $"\tPitch: {MainControlService.CurrentStatus.AIMMSCPSStatus.PitchAgularRate.ToString("#,0.00")}\r\n";
                                            diagnosticText += $"\tYaw: {MainControlService.CurrentStatus.AIMMSCPSStatus.YawAgularRate.ToString("#,0.00")}\r\n";
                                        }
                                        else
                                        {
                                            diagnosticText += $"Angular Rates (degrees/second):  Not yet received\r\n";
                                        }
                                        // Acceleration uses its own timestamp with the same
                                        // two-second rule, so rates and acceleration can each be
                                        // fresh or stale independently.
                                        if ((DateTime.Now - MainControlService.CurrentStatus.AIMMSCPSStatus.LastAcceleration).TotalSeconds < 2)
                                        {
                                            diagnosticText += $"Acceleration (m/s/s):\r\n";
                                            // Each raw axis value is divided by
                                            // SLDouble.AccelerationConversionToG before formatting
                                            // with the same two-decimal pattern.
                                            diagnosticText += $"\tForward: {(MainControlService.CurrentStatus.AIMMSCPSStatus.XAcceleration / SLDouble.AccelerationConversionToG).ToString("#,0.00")}\r\n";
                                            diagnosticText += $"\tStarboard: {(MainControlService.CurrentStatus.AIMMSCPSStatus.YAcceleration / SLDouble.AccelerationConversionToG).ToString("#,0.00")}\r\n";
                                            diagnosticText += $"\tVertical: {(MainControlService.CurrentStatus.AIMMSCPSStatus.ZAcceleration / SLDouble.AccelerationConversionToG).ToString("#,0.00")}\r\n";
                                        }
                                        else
                                        {
                                            diagnosticText += $"Acceleration (m/s/s):  Not yet received\r\n";
                                        }
                                    }

                                    // Every bit of Status1 from 0x1 up to 0x80000000 has its own
                                    // message, tested in ascending order. For example, Status1 =
                                    // 0x6 adds the static-pressure range error and then the AoA
                                    // range error.
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x1) > 0)
                                    {       // COP Reset
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_COPReset"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x2) > 0)
                                    {       // Static Pressure out of range
                                        // Range errors share the RangeError prefix followed by the
                                        // name of the quantity, so translations must keep those
                                        // two keys separate.
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RangeError"] + ": " + TranslationSource.Instance["DiagGPS_Text_StaticPressure"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x4) > 0)
                                    {       // AoA Pressure out of range
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RangeError"] + ": " + TranslationSource.Instance["DiagGPS_Text_AoAPressure"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x8) > 0)
                                    {       // AoS Pressure out of range
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RangeError"] + ": " + TranslationSource.Instance["DiagGPS_Text_AoSPressure"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x10) > 0)
                                    {       // Pitot - Static out of range
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RangeError"] + ": " + TranslationSource.Instance["DiagGPS_Text_PitotStatic"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x20) > 0)
                                    {       // Air temperature out of range
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RangeError"] + ": " + TranslationSource.Instance["DiagGPS_Text_OAT"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x40) > 0)
                                    {       // Rel Humidity out of range
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RangeError"] + ": " + TranslationSource.Instance["DiagGPS_Text_RelativeHumidity"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x80) > 0)
                                    {       // Internal temp out of range
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RangeError"] + ": " + TranslationSource.Instance["DiagGPS_Text_InternalTemperature"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x100) > 0)
                                    {       // No data stream
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_MissingDataStream"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x200) > 0)
                                    {       // ADS Data rate like DFS
                                        diagnosticText += TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagGPS_Text_ADSDataRate"] + "\r\n";
                                    }

                                    // Bits 0x400 to 0x2000 report sensor critical failures, which
                                    // are listed separately from the range errors of bits 0x2 to
                                    // 0x10 for the same pressures.
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x400) > 0)
                                    {       // Static Pressure sensor Critical Failure
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_StaticPressureSensorFault"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x800) > 0)
                                    {       // AoA Pressure sensor Critical Failure
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_AoAPressureSensorFault"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x1000) > 0)
                                    {       // AoS presure sensor Critical Failure
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_AoSPressureSensorFault"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x2000) > 0)
                                    {       // Pitot Pressure sensor Critical Failure
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_PitotPressureSensorFault"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x4000) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_CANBusWarning"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x8000) > 0)
                                    { // ADS Software Reset
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_ADSCOPReset"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x10000) > 0)
                                    {       // IRS Software Reset Register
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_IRSCOPReset"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x20000) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagGPS_Text_IRSDataRate"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x40000) > 0)
                                    {       // Rel Hum Failure
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RHSensorError"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x80000) > 0)
                                    {       // IRS Range: X-Rate out of bounds
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RangeError"] + ": " + TranslationSource.Instance["DiagGPS_Text_RateGyro"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x100000) > 0)
                                    {      // IRS Range: X-Accel out of bounds
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RangeError"] + ": " + TranslationSource.Instance["DiagGPS_Text_Accelerometer"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x200000) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_OrionCOMMError"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x400000) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagGPS_Text_OrionMsgCount"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x800000) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_OrionBitFail"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x1000000) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS1Offline"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x2000000) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagGPS_Text_GPS1NavStatus"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x4000000) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_CANRXOverflow"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x8000000) > 0)
                                    { // DMA RX Buffer Overflow
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_CANRXBufferOverflow"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x10000000) > 0)
                                    { // TX Buffer Overflow
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_CANTXBufferOverflow"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x20000000) > 0)
                                    {   // Bus Off
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_CANBusOffReset"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x40000000) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPS2Offline"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status1 & 0x80000000) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagGPS_Text_GPS2NavStatus"] + "\r\n";
                                    }


                                    // Status2 is shown in hex like Status1. Only the bits tested
                                    // below add text; any other set bit shows up only in the hex
                                    // value.
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_CPSStatus2"] + ": 0x{0:X8}\r\n", MainControlService.CurrentStatus.AIMMSCPSStatus.Status2);

                                    // The tested Status2 bits are 0x1, 0x2, 0x4, 0x8, 0x400,
                                    // 0x800, 0x2000, 0x4000, 0x8000, 0x10000, 0x20000, 0x40000,
                                    // 0x80000, 0x200000 and 0x400000, in that order.
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x1) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_CANRXPassive"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x2) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_CANTXPassive"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x4) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_CANRXWarn"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x8) > 0)
                                    {
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_CANTXWarn"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x400) > 0)
                                    {       // IMU Data Lost
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_IMUDataLost"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x800) > 0)
                                    {       // ADP Data Lost
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_ADPDataLost"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x2000) > 0)
                                    {        // Buffer Overflow 1
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RS232BufferOverflow1"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x4000) > 0)
                                    {        // Buffer Overflow 2
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_RS232BufferOverflow2"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x8000) > 0)
                                    {        // ADP stream stopped
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_ADPInactive"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x10000) > 0)
                                    {        // IRS stream stopped
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_IRSInactive"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x20000) > 0)
                                    {        // GPS Interface is not good
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_GPSInterfaceDown"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x40000) > 0)
                                    {        // IMU Packet Rate
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_IMURateIntegration"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x80000) > 0)
                                    {        // EKF Warning
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_EKFWarn"] + "EKF Warn" + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x200000) > 0)
                                    {        // EKF Reset
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_EKFReset"] + "\r\n";
                                    }
                                    if ((MainControlService.CurrentStatus.AIMMSCPSStatus.Status2 & 0x400000) > 0)
                                    {        // Key is invalid
                                        diagnosticText += TranslationSource.Instance["DiagGPS_Text_KeyInvalid"] + "\r\n";
                                    }
                                }
                                // CPS Text

                                // IRS Text
                                if (MainControlService.CurrentStatus.AIMMSIRSStatus.ReceivedStatus)
                                {
                                    // The IRS status is shown as six hex digits, with no bit
                                    // breakdown.
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_IRSStatus"] + ": 0x{0:X6}\r\n", MainControlService.CurrentStatus.AIMMSIRSStatus.Status);
                                }
                            }
                        }
                        // The Status page ends here. All its receiver and CPS text is already in
                        // the local string, which is published after the switch.
                        break;

                    // The navigation page collapses only the GPS1 init controls. The GPS2 controls
                    // keep their last values until a Status or no-heartbeat pass.
                    case E_CurrentDisplay.Navigation:
                        Initialize1ButtonVisibility = Visibility.Collapsed;
                        Initialize1TextVisibility = Visibility.Collapsed;

                        // The simulator and Unknown sources each give a single message that
                        // replaces the string instead of appending to it.
                        if (MainControlService.CurrentStatus.TrackingData.TrackingSource == E_TrackingDataSource.InternalSimulator)
                        {
                            diagnosticText = TranslationSource.Instance["DiagGPS_Label_SimNoGPSNav"] + ".";
                        }
                        else if (MainControlService.CurrentStatus.TrackingData.TrackingSource == E_TrackingDataSource.Unknown)
                        {
                            diagnosticText = TranslationSource.Instance["DiagGPS_Label_NoNavData"];
                        }
                        else
                        {
                            // Navigation data received more than two seconds ago is treated as
                            // absent, and the page shows only the no-nav-data message.
                            if ((DateTime.Now - MainControlService.CurrentStatus.TrackingData.ReceivedDataTime).TotalSeconds > 2)
                            {
                                diagnosticText = string.Format(TranslationSource.Instance["DiagGPS_Text_NoNavData"] + ".");
                            }
                            else
                            {
                                // "{0:X}" prints NavStatus in hex with no padding; for example,
                                // 1184 appears as 4A0.
                                diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_LastNavPacket"] + ": {0:X}\r\n", MainControlService.CurrentStatus.TrackingData.NavStatus);
                                // Local arrival time of the last packet, formatted by the current
                                // culture's long time pattern.
                                diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_WindowsTime"] + ": {0}\r\n", MainControlService.CurrentStatus.TrackingData.ReceivedDataTime.ToLongTimeString());

                                // GPSTime is in milliseconds and is split into hours, minutes,
                                // seconds and milliseconds by truncation. For example, 45296500 ms
                                // gives 45296.5 s, then 12 h, then (45296.5 - 43200) / 60 = 34.94,
                                // so 34 min, then 56.5 s remaining, so 56 s and 500 ms.
                                int hours = (int)Math.Truncate((MainControlService.CurrentStatus.TrackingData.GPSTime / 1000d) / 60 / 60);
                                int minutes = (int)Math.Truncate((MainControlService.CurrentStatus.TrackingData.GPSTime / 1000d - hours * 60 * 60) / 60);
                                double temp = (MainControlService.CurrentStatus.TrackingData.GPSTime / 1000d) - hours * 60 * 60 - minutes * 60;
                                int seconds = (int)Math.Truncate(temp);
                                // The cast truncates, so a fraction that floating point stores
                                // just below a whole millisecond drops to the next lower value.
                                int milliseconds = (int)((temp - seconds) * 1000);
                                // Only the time of day of this DateTime is used for display. Its
                                // constructor accepts hours from 0 to 23 only, so GPSTime must
                                // stay below one day of milliseconds (86400000) for this line to
                                // succeed.
                                DateTime time = new DateTime(1974, 2, 11, hours, minutes, seconds, milliseconds);
                                // The long time pattern follows the current culture and does not
                                // show milliseconds.
                                diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_UTCTime"] + ": {0}\r\n", time.ToLongTimeString());
                                // The same time, printed with two-digit fields and three-digit
                                // milliseconds, so the example above reads 12:34:56.500 whatever
                                // the culture.
                                diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_UTCTime"] + ": {0:D2}:{1:D2}:{2:D2}.{3:D3}\r\n", hours, minutes, seconds, milliseconds);
                                // Only GPS_Only and GPSIMU add a navigation-source line; any other
                                // source adds nothing here.
                                switch (MainControlService.CurrentStatus.TrackingData.TrackingSource)
                                {
                                    case E_TrackingDataSource.GPS_Only:
                                        diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_NavSource"] + ": " + TranslationSource.Instance["DiagGPS_Text_GPSOnly"] + "\r\n");
                                        break;
                                    case E_TrackingDataSource.GPSIMU:
                                        // The translated GPSIMU text is used as a format string.
                                        // If it has a placeholder, that placeholder receives the
                                        // GPS label when NavStatus bit 1024 is set and the IMU
                                        // label otherwise.
                                        diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_NavSource"] + ": " + TranslationSource.Instance["DiagGPS_Text_GPSIMU"] + "\r\n", (MainControlService.CurrentStatus.TrackingData.NavStatus & 1024) > 0 ? TranslationSource.Instance["Global_Text_GPS"] : TranslationSource.Instance["Global_Text_IMU"]);
                                        break;
                                }

                                // NavStatus bits from 1 to 512 each add one line in ascending
                                // order. Bit 16 is the one exception: it chooses between two lines
                                // instead of adding one.
                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 1) > 0)
                                {       // No Data
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_GPS1NoData"] + "\r\n");
                                }
                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 2) > 0)
                                {       // No Nav or Pos Valid
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_GPSNotValid"] + "\r\n");
                                }
                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 4) > 0)
                                {       // IMU Running
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_IMURunning"] + "\r\n");
                                }
                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 8) > 0)
                                {       // IMU Coast Calc
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_IMUCalcRunning"] + "\r\n");
                                }
                                // If bit 16 is set, the default-latency message is shown;
                                // otherwise the actual Latency value is printed in milliseconds.
                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 16) > 0)
                                {       // Coast Latency is default
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_DefaultLatency"] + "\r\n");
                                }
                                else
                                {
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_GPSLatency"] + ": {0} " + TranslationSource.Instance["Global_Unit_ms"] + "\r\n", MainControlService.CurrentStatus.TrackingData.Latency);
                                }
                                // When bit 32 is set, TrackingData.CoastWithinLimit decides
                                // between the within-tolerance and exceed-tolerance messages, so
                                // the bit alone does not fix which one is shown.
                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 32) > 0)
                                {       // Coast Within Tolerance
                                    if (TrackingData.CoastWithinLimit())
                                    {
                                        diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_IMUWithinTolerances"] + "\r\n");
                                    }
                                    else
                                    {
                                        diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_IMUExceedTolerances"] + ".\r\n");
                                    }
                                }

                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 64) > 0)
                                {       // Calculation Errors
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_CalculationErrors"] + "\r\n");
                                }

                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 128) > 0)
                                {       // IMU Process Reset
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_IMUProcessReset"] + "\r\n");
                                }
                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 256) > 0)
                                {       // PPS signal age > 2 sec
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_PPSSignalAge2s"] + "\r\n");
                                }
                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 512) > 0)
                                {       // UTC time age > 2 sec
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_UTCTimeAge2s"] + "\r\n");
                                }
                                // The UTC-invalid line appears either from NavStatus bit 2048 or
                                // from TrackingData.RecentUTCTimeInvalid, so it can show even when
                                // the current packet's bit is clear.
                                if ((MainControlService.CurrentStatus.TrackingData.NavStatus & 2048) > 0 || TrackingData.RecentUTCTimeInvalid())
                                {       // UTC time valid bit is cleared
                                    diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_UTCTimeInvalid"] + "\r\n");
                                }
                            }
                        }
                        break;

                    // The info page lists firmware versions only and collapses the GPS1 init
                    // controls.
                    case E_CurrentDisplay.Info:
                        Initialize1ButtonVisibility = Visibility.Collapsed;
                        Initialize1TextVisibility = Visibility.Collapsed;

                        // GIU Firmware Version
                        if (MainControlService.CurrentStatus.GIUStatus.FirmwareVersionInfo.IsSet)
                        {
                            // The GIU version line always appears, either as the version text or,
                            // when it is not set, as the no-version message.
                            diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_GIUFirmwareVersion"] + ": {0}\r\n", MainControlService.CurrentStatus.GIUStatus.FirmwareVersionInfo.ToString());
                        }
                        else
                        {
                            diagnosticText += TranslationSource.Instance["DiagGPS_Text_NoGIUFirmwareVersion"] + "\r\n";
                        }

                        // CPS Firmware Version
                        if (MainControlService.CurrentStatus.AIMMSCPSStatus.ReceivedStatus)
                        {
                            // The CPS and IRS version lines need a received status for that unit.
                            // Without one, the unit is left out entirely rather than reported as
                            // missing.
                            if (MainControlService.CurrentStatus.AIMMSCPSStatus.FirmwareVersionInfo.IsSet)
                            {
                                diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_CPSFirmwareVersion"] + ": {0}\r\n", MainControlService.CurrentStatus.AIMMSCPSStatus.FirmwareVersionInfo.ToString());
                            }
                            else
                            {
                                diagnosticText += TranslationSource.Instance["DiagGPS_Text_NoCPSFirmwareVersion"] + "\r\n";
                            }
                        }

                        // IRS Firmware Version
                        if (MainControlService.CurrentStatus.AIMMSIRSStatus.ReceivedStatus)
                        {
                            if (MainControlService.CurrentStatus.AIMMSIRSStatus.FirmwareVersionInfo.IsSet)
                            {
                                diagnosticText += string.Format(TranslationSource.Instance["DiagGPS_Text_IRSFirmwareVersion"] + ": {0}\r\n", MainControlService.CurrentStatus.AIMMSIRSStatus.FirmwareVersionInfo.ToString());
                            }
                            else
                            {
                                diagnosticText += TranslationSource.Instance["DiagGPS_Text_NoIRSFirmwareVersion"] + "\r\n";
                            }
                        }
                        break;
                }

                // A single assignment publishes the finished page. This is reached only on
                // heartbeat passes.
                DiagnosticText = diagnosticText;
            }
            else
            {
                // Without a heartbeat, only the init progress is shown. Here NeedsInit hides the
                // button too, so no initialize button can be pressed while the GIU is silent.
                switch (MainControlService.CurrentStatus.GIUStatus.GPS1NeedsInit)
                {
                    case E_GPSInitializationState.DeviceIDRequested:
                    case E_GPSInitializationState.ProductIDRequested:
                    case E_GPSInitializationState.VersionRequested:
                    case E_GPSInitializationState.NeedsInit:
                        Initialize1ButtonVisibility = Visibility.Collapsed;
                        Initialize1TextVisibility = Visibility.Collapsed;
                        break;
                    case E_GPSInitializationState.RefreshCommandSent:
                    case E_GPSInitializationState.Refreshing:
                    case E_GPSInitializationState.DataSaveCommandSent:
                    case E_GPSInitializationState.DataSaving:
                    case E_GPSInitializationState.BaudRateChanged:
                    case E_GPSInitializationState.UnitRebooting:
                    case E_GPSInitializationState.InitializationComplete1:
                    case E_GPSInitializationState.InitializationCompleted:
                    // Later stages, and any state not listed, show the state name so progress
                    // stays visible while the heartbeat is absent.
                    default:
                        Initialize1ButtonVisibility = Visibility.Collapsed;
                        Initialize1TextVisibility = Visibility.Visible;
                        Initialize1Text = string.Format(TranslationSource.Instance["DiagGPS_Text_GPS1InitStatus"], MainControlService.CurrentStatus.GIUStatus.GPS1NeedsInit.ToName(false));
                        break;
                }
                // GPS2 follows the same rule independently; the GPS1 button is always collapsed on
                // this branch, so no either-or check is needed.
                switch (MainControlService.CurrentStatus.GIUStatus.GPS2NeedsInit)
                {
                    case E_GPSInitializationState.DeviceIDRequested:
                    case E_GPSInitializationState.ProductIDRequested:
                    case E_GPSInitializationState.VersionRequested:
                    case E_GPSInitializationState.NeedsInit:
                        Initialize2ButtonVisibility = Visibility.Collapsed;
                        Initialize2TextVisibility = Visibility.Collapsed;
                        break;
                    case E_GPSInitializationState.RefreshCommandSent:
                    case E_GPSInitializationState.Refreshing:
                    case E_GPSInitializationState.DataSaveCommandSent:
                    case E_GPSInitializationState.DataSaving:
                    case E_GPSInitializationState.BaudRateChanged:
                    case E_GPSInitializationState.UnitRebooting:
                    case E_GPSInitializationState.InitializationComplete1:
                    case E_GPSInitializationState.InitializationCompleted:
                    default:
                        Initialize2ButtonVisibility = Visibility.Collapsed;
                        Initialize2TextVisibility = Visibility.Visible;
                        Initialize2Text = string.Format(TranslationSource.Instance["DiagGPS_Text_GPS2InitStatus"], MainControlService.CurrentStatus.GIUStatus.GPS2NeedsInit.ToName(false));
                        break;
                }

                // Returns the view to the Status page, so when the heartbeat comes back the first
                // page rebuilt is Status, whichever page was selected before.
                _CurrentDisplay = E_CurrentDisplay.Status;
                // The header is the only text updated on this branch; DiagnosticText keeps its
                // last page.
                HeaderText = TranslationSource.Instance["DiagGPS_Text_GPSError"] + " - " + TranslationSource.Instance["Diag_Text_NoHeartbeat"];
            }

            // Runs on both branches so the data area follows the heartbeat on every pass.
            SetUIControlsVisibility();
        }

        /// <summary>
        /// Runs on the dispatcher from UpdateDisplay. Each comparison is exclusive, so exactly one
        /// of the three page buttons gets the selected brush.
        /// </summary>
        private void UpdateButtonColorsInvoked()
        {
            ShowStatusBackground = _CurrentDisplay == E_CurrentDisplay.Status ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
            ShowNavigationBackground = _CurrentDisplay == E_CurrentDisplay.Navigation ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
            ShowInfoBackground = _CurrentDisplay == E_CurrentDisplay.Info ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
        }

        /// <summary>
        /// Only the data area's visibility is tied to the heartbeat here; the init controls are
        /// decided inside UpdateDisplay.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            //StatusGrid
            GPSDataVisibility = MainControlService.CurrentStatus.GIUStatus.HeartBeating ? Visibility.Visible : Visibility.Collapsed;

        }


        #endregion
    }
}
