/*
 * Composes a plain-text list of the unit serial, the software version and the firmware versions of
 * the processors and attached devices that have reported one, for a diagnostics versions panel.
 * The constructor runs UpdateDisplay once, and each DiagnosticsVersionsViewUpdateEvent publish
 * runs it again. Each line is appended only when its source value is present, so a device that has
 * not reported leaves no line.
 */
using Prism.Commands;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using System;
using System.Windows.Input;


namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
	public class DiagnosticVersionsViewModel : CustomViewModelBase
	{
		/// <summary>
		/// File name written into the log entry when UpdateDisplay fails.
		/// </summary>
		const String CODE_FILE = "DiagnosticVersionsViewModel.cs";

		private String _headerText;
		public String HeaderText { get { return _headerText; } set { SetProperty(ref _headerText, value); } }

		private String _diagnosticText;
		public String DiagnosticText { get { return _diagnosticText; } set { SetProperty(ref _diagnosticText, value); } }

		public ICommand ShowStatusCommand { get; private set; }
		public ICommand ShowInformationCommand { get; private set; }
		public ICommand ResetCommand { get; private set; }

		/// <summary>
		/// Subscribes to the refresh event, then renders once so the header and text hold values at
		/// construction.
		/// </summary>
		public DiagnosticVersionsViewModel()
		{
			EventAggregator
				.GetEvent<Fentenor.Plugin.Infrastructure.Events.DiagnosticsVersionsViewUpdateEvent>()
				.Subscribe(UpdateDisplay);

			IntializeCommands();

			UpdateDisplay();
		}
		private void IntializeCommands()
		{
		}
		/// <summary>
		/// Builds the text from top to bottom. On any exception the error is logged and
		/// DiagnosticText keeps its previous value, although HeaderText may already have been
		/// replaced.
		/// </summary>
		private void UpdateDisplay()
		{
			try
			{
				HeaderText = TranslationSource.Instance["DiagVers_Label_Versions"];

				String text = String.Format(TranslationSource.Instance["DiagVers_Text_UnitSerial"] + ": {0}\r\n", FalconDataService.UnitSerialNumber);
				text += String.Format(TranslationSource.Instance["DiagVers_Text_SoftwareVersion"] + ": {0}\r\n", ConfigManagerService.FalconVersion);
				// The Falcon or Falcon Pro line needs the unlocks model and is left out in PC
				// simulator mode.
				if ((MainControlService.AdvancedUnlocksModel != null) && (ConfigManagerService.PCSimulatorMode == false))
				{
					text += String.Format(StringTextClass.Caption_FalconType + ": {0}\r\n", (MainControlService.AdvancedUnlocksModel.FalconPro == true) ? "Falcon Pro" : "Falcon");
				}
				if (String.IsNullOrEmpty(ConfigManagerService.FalconContainer) == false)
				{
					text += String.Format(StringTextClass.Caption_SoftwareContainer + ": {0}\r\n", ConfigManagerService.FalconContainer);
				}
				if (String.IsNullOrEmpty(ConfigManagerService.WindowServiceVersion) == false)
				{
					text += String.Format(StringTextClass.Caption_WindowServiceVersion + "\r\n", ConfigManagerService.WindowServiceVersion);
				}
				// Each firmware line below is appended only when its VersionInfo reports IsSet, so
				// a device without a reported version adds nothing.
				if (MainControlService.CurrentStatus.FalconuPStatus.FirmwareVersionInfo.IsSet)
				{
					text += String.Format(TranslationSource.Instance["DiagVers_Text_CPU"] + ": {0}\r\n", MainControlService.CurrentStatus.FalconuPStatus.FirmwareVersionInfo.ToString());
				}
				if (MainControlService.CurrentStatus.FalconDisplayStatus.FirmwareVersionInfo.IsSet)
				{
					text += String.Format(TranslationSource.Instance["DiagVers_Text_Display"] + ": {0}\r\n", MainControlService.CurrentStatus.FalconDisplayStatus.FirmwareVersionInfo.ToString());
				}
				if (MainControlService.CurrentStatus.FTDIStatus.VersionInfo.IsSet)
				{
					text += String.Format(TranslationSource.Instance["DiagVers_Text_CommProcessor"] + ": {0}\r\n", MainControlService.CurrentStatus.FTDIStatus.VersionInfo.ToString());
				}
				if (MainControlService.CurrentStatus.GIUStatus.FirmwareVersionInfo.IsSet)
				{
					text += String.Format(TranslationSource.Instance["DiagVers_Text_GPSGIUProcessor"] + ": {0}\r\n", MainControlService.CurrentStatus.GIUStatus.FirmwareVersionInfo.ToString());
				}
				if (MainControlService.CurrentStatus.AIMMSCPSStatus.FirmwareVersionInfo.IsSet)
				{
					text += String.Format(TranslationSource.Instance["DiagVers_Text_GPSCPSProcessor"] + ": {0}\r\n", MainControlService.CurrentStatus.AIMMSCPSStatus.FirmwareVersionInfo.ToString());
				}
				if (MainControlService.CurrentStatus.AIMMSIRSStatus.FirmwareVersionInfo.IsSet)
				{
					text += String.Format(TranslationSource.Instance["DiagVers_Text_GPSIRSProcessor"] + ": {0}\r\n", MainControlService.CurrentStatus.AIMMSIRSStatus.FirmwareVersionInfo.ToString());
				}
				// IntelliFlow status holds one version, so the attached-type check decides whether
				// it is labelled IntelliFlow2 or IntelliFlow3; with any other type no line is
				// written.
				if ((MainControlService.CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.IsSet) && (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == Enums.E_FentenorFlowControllerAttachedToCAN.RDFlow2))
				{
					text += String.Format(TranslationSource.Instance["Global_Text_IntelliFlow2"] + ": {0}\r\n", MainControlService.CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.ToString());
				}
				if ((MainControlService.CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.IsSet) && (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == Enums.E_FentenorFlowControllerAttachedToCAN.RDFlow3))
				{
					text += String.Format(TranslationSource.Instance["Global_Text_IntelliFlow3"] + ": {0}\r\n", MainControlService.CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.ToString());
				}
				// The legacy controller's version is listed only while the controller is also
				// heartbeating.
				if ((MainControlService.CurrentStatus.LegacyIntelliFlowStatus.FirmwareSet()) && (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating))
				{
					text += String.Format(TranslationSource.Instance["Global_Text_LegacyIntelliFlow"] + ": {0}\r\n", MainControlService.CurrentStatus.LegacyIntelliFlowStatus.FirmwwareVersion);
				}
				// The lightbar status also holds a single version; the connected model picks the
				// L8, L7 or H8 label, and an unmatched model writes nothing.
				if ((MainControlService.CurrentStatus.LightbarStatus.FirmwareVersionInfo.IsSet) && (MainControlService.CurrentStatus.LightbarStatus.ConnectedLightbar == Enums.E_ConnectedLightbar.L8))
				{
					text += String.Format(TranslationSource.Instance["Global_Text_L8"] + ": {0}\r\n", MainControlService.CurrentStatus.LightbarStatus.FirmwareVersionInfo.ToString());
				}
				if ((MainControlService.CurrentStatus.LightbarStatus.FirmwareVersionInfo.IsSet) && (MainControlService.CurrentStatus.LightbarStatus.ConnectedLightbar == Enums.E_ConnectedLightbar.L7))
				{
					text += String.Format(TranslationSource.Instance["Global_Text_L7"] + ": {0}\r\n", MainControlService.CurrentStatus.LightbarStatus.FirmwareVersionInfo.ToString());
				}
				if ((MainControlService.CurrentStatus.LightbarStatus.FirmwareVersionInfo.IsSet) && (MainControlService.CurrentStatus.LightbarStatus.ConnectedLightbar == Enums.E_ConnectedLightbar.H8))
				{
					text += String.Format(TranslationSource.Instance["Global_Text_H8"] + ": {0}\r\n", MainControlService.CurrentStatus.LightbarStatus.FirmwareVersionInfo.ToString());
				}
				// Read from the process environment. A missing variable yields null and the line
				// is skipped, while an empty value still prints a line.
				String revision = Environment.GetEnvironmentVariable("Fentenor_ImageRevisionID");
				if (revision != null)
				{
					text += String.Format(TranslationSource.Instance["DiagVers_Text_WindowsImage"] + ": {0}\r\n", revision);
				}

				// Set once after all lines are built, so a failure midway leaves the previous text
				// shown.
				DiagnosticText = text;
			}
			catch (Exception ex)
			{
				// The short entry carries the time and the file name, and the detailed entry adds
				// the full exception text.
				String AddualText = String.Format("{0} : Failed  : UpdateDisplay [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(AddualText, String.Format("{0} : Exception : {1}.", AddualText, ex.ToString()));
			}
		}
	}
}
