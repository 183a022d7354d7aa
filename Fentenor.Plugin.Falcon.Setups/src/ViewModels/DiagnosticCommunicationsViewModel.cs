/*
 * Builds the header, text, button colors and visibility of a communications diagnostics panel from
 * the shared MainControlService status, and turns button presses into changes of that status.
 * UpdateDisplay is the one refresh path: the constructor calls it once, each
 * DiagnosticsCommunicationsViewUpdateEvent publish calls it, and the page-switch and CAN commands
 * call it after they change state. A private _CurrentDisplay value picks between a status page and
 * an information page, and it also decides which selector button is highlighted. The logging
 * commands only write flags, names and timestamps into the shared status or setup model, while the
 * reset command also calls MainControlService.FTDIReset.
 */
using Prism.Commands;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;


namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
	public class DiagnosticCommunicationsViewModel : CustomViewModelBase
	{
		/// <summary>
		/// Selects which of the two pages UpdateDisplay renders; it starts at Status and is forced
		/// back to Status whenever the processor is not heartbeating.
		/// </summary>
		private enum E_CurrentDisplay
		{
			Status,
			Info
		}
		private E_CurrentDisplay _CurrentDisplay = E_CurrentDisplay.Status;

		private String _headerText;
		public String HeaderText { get { return _headerText; } set { SetProperty(ref _headerText, value); } }

		private String _diagnosticText;
		public String DiagnosticText { get { return _diagnosticText; } set { SetProperty(ref _diagnosticText, value); } }

		/// <summary>
		/// Collapsed while the processor status is still FT_INITIAL_VALUE and Visible otherwise;
		/// SetUIControlsVisibility sets it at the end of every UpdateDisplay run.
		/// </summary>
		private Visibility _FTDIDataVisibility;
		public Visibility FTDIDataVisibility { get { return _FTDIDataVisibility; } set { SetProperty(ref _FTDIDataVisibility, value); } }

		/// <summary>
		/// Background brushes for the two page-selector buttons: the one that matches
		/// _CurrentDisplay gets ButtonSelectedBrush and the other gets ButtonDefaultBrush.
		/// </summary>
		private Brush _showStatusBackground;
		public Brush ShowStatusBackground { get { return _showStatusBackground; } set { SetProperty(ref _showStatusBackground, value); } }

		private Brush _showInfoBackground;
		public Brush ShowInfoBackground { get { return _showInfoBackground; } set { SetProperty(ref _showInfoBackground, value); } }

		private Boolean _logFTDIChecked;
		public Boolean LogFTDIChecked { get { return _logFTDIChecked; } set { SetProperty(ref _logFTDIChecked, value); } }

		/// <summary>
		/// Mirrors DevicesAircraftSetupModel.LogCAN, copied on every UpdateDisplay run whether or
		/// not the processor is initialized.
		/// </summary>
		private Boolean _logCANChecked;
		public Boolean LogCANChecked { get { return _logCANChecked; } set { SetProperty(ref _logCANChecked, value); } }

		/// <summary>
		/// The text and color follow CurrentStatus.CAN_Enabled, but they are only refreshed once
		/// the processor status has left FT_INITIAL_VALUE.
		/// </summary>
		private String _CANStartStopText;
		public String CANStartStopText { get { return _CANStartStopText; } set { SetProperty(ref _CANStartStopText, value); } }

		/// <summary>
		/// Visible only while CurrentStatus.TemporaryFentenorTestMode is on; otherwise the CAN
		/// toggle is collapsed.
		/// </summary>
		private Visibility _CANStartStopVisibility;
		public Visibility CANStartStopVisibility { get { return _CANStartStopVisibility; } set { SetProperty(ref _CANStartStopVisibility, value); } }

		private Brush _CANStartStopBackground;
		public Brush CANStartStopBackground { get { return _CANStartStopBackground; } set { SetProperty(ref _CANStartStopBackground, value); } }


		public ICommand ShowStatusCommand { get; private set; }
		public ICommand ShowInformationCommand { get; private set; }
		public ICommand ResetCommand { get; private set; }

		public ICommand LogFTDICommand { get; private set; }
		public ICommand LogCANCommand { get; private set; }
		public ICommand LogAllCommCommand { get; private set; }

		public ICommand CANStartStopCommand { get; private set; }

		/// <summary>
		/// Subscribes to the refresh event, builds the commands, then renders once, so the bound
		/// properties are filled at construction instead of waiting for the first event publish.
		/// </summary>
		public DiagnosticCommunicationsViewModel()
		{
			EventAggregator
				.GetEvent<Fentenor.Plugin.Infrastructure.Events.DiagnosticsCommunicationsViewUpdateEvent>()
				.Subscribe(UpdateDisplay);

			IntializeCommands();

			UpdateDisplay();
		}
		private void IntializeCommands()
		{
			// Every command shares SetupsGlobalMethods.CanExecute as its enable check, so all
			// buttons on this panel are enabled or disabled together.
			ShowStatusCommand = new DelegateCommand(ShowStatusMethod, SetupsGlobalMethods.CanExecute);
			ShowInformationCommand = new DelegateCommand(ShowInformationMethod, SetupsGlobalMethods.CanExecute);
			ResetCommand = new DelegateCommand(ResetMethod, SetupsGlobalMethods.CanExecute);

			LogFTDICommand = new DelegateCommand(LogFTDIMethod, SetupsGlobalMethods.CanExecute);
			LogCANCommand = new DelegateCommand(LogCANMethod, SetupsGlobalMethods.CanExecute);
			LogAllCommCommand = new DelegateCommand(LogAllCommMethod, SetupsGlobalMethods.CanExecute);

			CANStartStopCommand = new DelegateCommand(CANStartStopMethod, SetupsGlobalMethods.CanExecute);
		}
		/// <summary>
		/// Flips the shared CAN enable flag and marks the CAN_EnableCommand action as needed. It
		/// then refreshes, so the button switches between "CAN Enabled" on green and "CAN Disabled"
		/// on red.
		/// </summary>
		private void CANStartStopMethod()
		{
			MainControlService.CurrentStatus.CAN_Enabled = !MainControlService.CurrentStatus.CAN_Enabled;
			MainControlService.CurrentStatus.DoActions.CAN_EnableCommand.SetActionNeeded();
			UpdateDisplay();
		}
		private void LogFTDIMethod()
		{
			// Toggles the FTDI logging flag held in the shared status.
			MainControlService.CurrentStatus.FTDIStatus.Log = !MainControlService.CurrentStatus.FTDIStatus.Log;
		}
		private void LogCANMethod()
		{
			// LogCAN lives in the aircraft setup model, so after the flip the whole model is
			// passed back through DevicesAircraftSetupChange; the checkbox and the sniffer section
			// of the status page follow it on the next UpdateDisplay.
			MainControlService.DevicesAircraftSetupModel.LogCAN = !MainControlService.DevicesAircraftSetupModel.LogCAN;
			MainControlService.DevicesAircraftSetupChange(MainControlService.DevicesAircraftSetupModel, true);
		}
		private void LogAllCommMethod()
		{
			// Starts a communications log. The filename is Comm_Log_ followed by the date as
			// yyyyMMdd and the time as HHmmss, and each part comes from its own DateTime.Now read.
			MainControlService.CurrentStatus.FTDIStatus.StartLogAllComm = DateTime.Now;
			MainControlService.CurrentStatus.FTDIStatus.LogAllCommFilename = String.Format("Comm_Log_{0}_{1}", DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HHmmss"));
			MainControlService.CurrentStatus.FTDIStatus.LogAllCommSavedEncryption = false;
			// LogAllComm is switched on last, after the start time, the filename and the
			// encryption flag are already in place.
			MainControlService.CurrentStatus.FTDIStatus.LogAllComm = true;
		}
		private void ShowStatusMethod()
		{
			// Switching pages only changes _CurrentDisplay; UpdateDisplay then rebuilds the text
			// and queues the button recolor.
			_CurrentDisplay = E_CurrentDisplay.Status;
			UpdateDisplay();
		}
		private void ShowInformationMethod()
		{
			_CurrentDisplay = E_CurrentDisplay.Info;
			UpdateDisplay();
		}
		private void ResetMethod()
		{
			// Records when the reset was requested and clears the ADS-B filtering acknowledgement
			// before the reset is issued.
			MainControlService.CurrentStatus.FTDIStatus.LastResetCommand = DateTime.Now;
			MainControlService.CurrentStatus.FTDIStatus.ADSBMessageTypeFilteringAckd = false;
			// SentReset is set only when the processor reports a version older than the
			// ADSBFilter entry in the version data.
			if (MainControlService.CurrentStatus.FTDIStatus.VersionInfo.Compare(MainControlService.VersionData.FTDIFirmware.VersionInfoList[(Int32)FTDIFirmware.VersionID.ADSBFilter]) < 0)
			{
				MainControlService.CurrentStatus.FTDIStatus.SentReset = true;
			}
			// Called after the flags above are set, so they already hold their new values when the
			// reset goes out.
			MainControlService.FTDIReset();
		}
		/// <summary>
		/// Rebuilds the panel from the current status. Until the processor status leaves
		/// FT_INITIAL_VALUE, only the header is replaced with a not-initialized message, and
		/// DiagnosticText and the CAN toggle keep whatever they last held.
		/// </summary>
		private void UpdateDisplay()
		{
			// Queued on the UI dispatcher rather than run inline, so the recolor reads
			// _CurrentDisplay when the dispatcher runs it, not when it is queued.
			Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => UpdateButtonColorsInvoked()));
			LogCANChecked = MainControlService.DevicesAircraftSetupModel.LogCAN;
			if (MainControlService.CurrentStatus.FTDIStatus.Status != Enums.E_FTDIStatus.FT_INITIAL_VALUE)
			{
				CANStartStopText = (MainControlService.CurrentStatus.CAN_Enabled) ? "CAN Enabled" : "CAN Disabled";
				CANStartStopBackground = (MainControlService.CurrentStatus.CAN_Enabled) ? GlobalBrushes.Green : GlobalBrushes.Red;

				HeaderText = TranslationSource.Instance["DiagComm_Label_CommStatus"];

				String text = "";
				// Without a heartbeat the Info page is not shown. The page resets to Status and
				// stays there until the user picks Info again.
				if (MainControlService.CurrentStatus.FTDIStatus.HeartBeating == false)
				{
					_CurrentDisplay = E_CurrentDisplay.Status;
				}
				switch (_CurrentDisplay)
				{
					case E_CurrentDisplay.Status:
						// The status name always heads the Status page; the detail lines below
						// appear only when the status is None.
						text += String.Format("{0}\r\n", MainControlService.CurrentStatus.FTDIStatus.Status.ToName());
						if (MainControlService.CurrentStatus.FTDIStatus.Status == Enums.E_FTDIStatus.None)
						{
							text += String.Format(TranslationSource.Instance["DiagComm_Text_ProcessorAliveTime"] + " = {0} " + TranslationSource.Instance["Global_Unit_sec"] + "\r\n",
								MainControlService.CurrentStatus.FTDIStatus.AliveSec);
							// A reset reason is listed only when it differs from
							// PowerResetStartup.
							if (MainControlService.CurrentStatus.FTDIStatus.ResetState != Enums.E_FTDIPowerResetState.PowerResetStartup)
							{
								text += String.Format(TranslationSource.Instance["Diag_Text_NonStandardReset"] + ": {0}\r\n", MainControlService.CurrentStatus.FTDIStatus.ResetState.ToName());
							}
							if (MainControlService.CurrentStatus.FTDIStatus.CANStatus.Length > 0)
							{
								text += (MainControlService.CurrentStatus.FTDIStatus.CANStatus);
								text += ("\r\n");
							}
							// PayloadDecoder is read at indexes 0 through 7, so it needs at least
							// eight entries.
							text += String.Format(TranslationSource.Instance["DiagComm_Text_Decode"] + ": {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}\r\n",
								MainControlService.CurrentStatus.PayloadDecoder[0], MainControlService.CurrentStatus.PayloadDecoder[1], MainControlService.CurrentStatus.PayloadDecoder[2], MainControlService.CurrentStatus.PayloadDecoder[3],
								MainControlService.CurrentStatus.PayloadDecoder[4], MainControlService.CurrentStatus.PayloadDecoder[5], MainControlService.CurrentStatus.PayloadDecoder[6], MainControlService.CurrentStatus.PayloadDecoder[7]);

							// The sniffer USB and error section appears only while CAN logging is
							// on. When no USB status or no error status has been received, one
							// placeholder line stands in for that part.
							if (MainControlService.DevicesAircraftSetupModel.LogCAN)
							{
								if (MainControlService.CurrentStatus.SnifferStatus.USBStatusReceived)
								{
									text += (String.Format(TranslationSource.Instance["DiagComm_Text_LastUSB"] + ": {0}\r\n", MainControlService.CurrentStatus.SnifferStatus.LastUSBComm.ToLongTimeString()));
									text += (String.Format(TranslationSource.Instance["DiagComm_Text_USBDriveIn"] + ": {0}\r\n", MainControlService.CurrentStatus.SnifferStatus.USBDriveIn.ToString()));
									text += (String.Format(TranslationSource.Instance["DiagComm_Text_USBDriveMounted"] + ": {0}\r\n", MainControlService.CurrentStatus.SnifferStatus.USBDriveMounted.ToString()));
									text += (String.Format(TranslationSource.Instance["DiagComm_Text_USBFileOpen"] + ": {0}\r\n", MainControlService.CurrentStatus.SnifferStatus.USBFileOpenUpdating.ToString()));
									text += (String.Format(TranslationSource.Instance["DiagComm_Text_USBUpdating"] + ": {0}\r\n", MainControlService.CurrentStatus.SnifferStatus.USBUpdatingFirmware.ToString()));
								}
								else
								{
									text += (TranslationSource.Instance["DiagComm_Text_NoUSBStatus"] + "\r\n");
								}
								// Each error flag adds its own line, so several errors can be
								// listed together under one last-error time.
								if (MainControlService.CurrentStatus.SnifferStatus.ErrorStatusReceived)
								{
									text += (String.Format(TranslationSource.Instance["DiagComm_Text_LastError"] + ": {0}\r\n", MainControlService.CurrentStatus.SnifferStatus.LastErrorComm.ToLongTimeString()));
									if (MainControlService.CurrentStatus.SnifferStatus.ErrorUSBInterfaceIO)
									{
										text += (TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagComm_Text_USBIO"] + "\r\n");
									}
									if (MainControlService.CurrentStatus.SnifferStatus.ErrorUSBInterfaceMount)
									{
										text += (TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagComm_Text_USBMount"] + "\r\n");
									}
									if (MainControlService.CurrentStatus.SnifferStatus.ErrorUSBInterfaceDirectoryCommand)
									{
										text += (TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagComm_Text_USBDirectory"] + "\r\n");
									}
									if (MainControlService.CurrentStatus.SnifferStatus.ErrorUSBInterfaceOpenFile)
									{
										text += (TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagComm_Text_USBOpenFile"] + "\r\n");
									}
									if (MainControlService.CurrentStatus.SnifferStatus.ErrorUpdatingFirmwarefromUSB)
									{
										text += (TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagComm_Text_UpdatingFirmware"] + "\r\n");
									}
									if (MainControlService.CurrentStatus.SnifferStatus.ErrorFileWriteASCII)
									{
										text += (TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagComm_Text_FileWriteASCII"] + "\r\n");
									}
									if (MainControlService.CurrentStatus.SnifferStatus.ErrorFileWriteBin)
									{
										text += (TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagComm_Text_FileWriteBinary"] + "\r\n");
									}
									if (MainControlService.CurrentStatus.SnifferStatus.ErrorFileCloseASCII)
									{
										text += (TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagComm_Text_FileCloseASCII"] + "\r\n");
									}
									if (MainControlService.CurrentStatus.SnifferStatus.ErrorFileCloseBin)
									{
										text += (TranslationSource.Instance["Global_Text_Error"] + ": " + TranslationSource.Instance["DiagComm_Text_FileCloseBinary"] + "\r\n");
									}
								}
								else
								{
									text += (TranslationSource.Instance["DiagComm_Text_NoErrorStatus"] + "\r\n");
								}
							}
						}
						break;
					case E_CurrentDisplay.Info:
						// Without a set processor version, the Info page shows only the no-version
						// line, even if CAN status or debug text exist.
						if (MainControlService.CurrentStatus.FTDIStatus.VersionInfo.IsSet)
						{
							text += (String.Format(TranslationSource.Instance["DiagComm_Text_ProcessorVersion"] + ": {0}\r\n", MainControlService.CurrentStatus.FTDIStatus.VersionInfo.ToString()));
							if (MainControlService.CurrentStatus.FTDIStatus.CANStatus.Length > 0)
							{
								text += String.Format(TranslationSource.Instance["DiagComm_Text_CANStatus"] + ": {0}\r\n", MainControlService.CurrentStatus.FTDIStatus.CANStatus);
							}
							// A negative DriverVersion is left out; zero and above are printed.
							if (MainControlService.CurrentStatus.FTDIStatus.DriverVersion >= 0)
							{
								text += String.Format(TranslationSource.Instance["DiagComm_Text_FTDIVersion"] + ": {0}\r\n", MainControlService.CurrentStatus.FTDIStatus.DriverVersion);
							}
							if (MainControlService.CurrentStatus.FTDIStatus.DebugString.Length > 0)
							{
								text += (MainControlService.CurrentStatus.FTDIStatus.DebugString + "\r\n");
							}
						}
						else
						{
							text += (TranslationSource.Instance["DiagComm_Text_NoProcessorVersion"] + ".\r\n");
						}
						break;
				}

				// Assigned once at the end, so bindings see the finished text rather than each
				// partial step.
				DiagnosticText = text;
			}
			else
			{
				HeaderText = TranslationSource.Instance["DiagComm_Text_CommunicationError"] + " - " + TranslationSource.Instance["DiagComm_Text_ProcessorNotInitialized"] + ".";
			}
			// Runs on both branches, so FTDIDataVisibility collapses while the processor is
			// uninitialized and the CAN toggle follows test mode either way.
			SetUIControlsVisibility();
		}
		private void UpdateButtonColorsInvoked()
		{
			ShowStatusBackground = (_CurrentDisplay == E_CurrentDisplay.Status) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
			ShowInfoBackground = (_CurrentDisplay == E_CurrentDisplay.Info) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
		}
		private void SetUIControlsVisibility()
		{
			FTDIDataVisibility = (MainControlService.CurrentStatus.FTDIStatus.Status == Enums.E_FTDIStatus.FT_INITIAL_VALUE) ? Visibility.Collapsed : Visibility.Visible;
			CANStartStopVisibility = (MainControlService.CurrentStatus.TemporaryFentenorTestMode) ? Visibility.Visible : Visibility.Collapsed;
		}
	}
}
