/*
 * Drives three kinds of output for the flight display: the colours of a 45-LED virtual lightbar
 * (22 left, one centre, 22 right), a set of one-off notice dialogs, and the label and background
 * of each hotkey button. SetVirtualRGBs first picks lit and dim brushes from the brightness mode
 * and that mode's colour scheme, then lights LEDs from a signed index in one of two bar styles.
 * Each Show...Message method builds a MessageDialogInputData, passes it to ShowMessageDialog, and
 * then raises flags on ConfigManagerService that record the prompt as showing or shown. HotKeyText
 * and HotKeyBackground look up the same slot on the active hotkey page and derive its label and
 * brush from current model state, logging any exception and returning a default value instead.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;
using System.Runtime.InteropServices;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region user32 (bring the plug-in windows forward for the legal notice)
        /// <summary>
        /// Win32 user32 entry points called from ShowLegaleseMessage to test whether a process's
        /// main window is visible or foremost, and to restore it and bring it to the front.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion
		/// <summary>
		/// Sets every LBLeft/LBCenter/LBRight colour property from a signed position index:
		/// negative values light the left side in the "red" role, zero lights the centre in the
		/// "yellow" role, and positive values light the right side in the "lime" role. With clear
		/// set, index and the bar style are ignored and every LED gets its dim brush. LD supplies
		/// only the bar style.
		/// </summary>
		private void SetVirtualRGBs(int index, bool clear, LightbarDisplay LD)
        {
			// The six locals are colour roles rather than fixed colours: a lit and a dim brush for
			// each of the left side, the centre and the right side. The values assigned here are
			// the Standard scheme, and the switch below may replace them.
			Brush red = Brushes.Red;
			Brush darkRed = Brushes.DarkRed;
			Brush lime = Brushes.Lime;
			Brush darkGreen = Brushes.DarkGreen;
			Brush yellow = Brushes.Yellow;
			Brush darkGoldenrod = Brushes.DarkGoldenrod;

			// The scheme is read from DayColorScheme or NightColorScheme to match the current
			// brightness mode. Any other mode value matches neither case, so the Standard brushes
			// set above stay in use.
			switch (MainControlService.AdvancedSettingsModel.BrightnessMode)
			{
				case E_BrightnessMode.Day:
					switch (MainControlService.LightbarSetupModel.DayColorScheme)
					{
						// Standard keeps the red, yellow and lime defaults, so the two sides and
						// the centre stay distinguishable by colour.
						case E_LightbarColorScheme.Standard:
							break;

						// Every non-Standard scheme gives all three lit roles one colour and all
						// three dim roles its darker partner, so the side of the bar is shown by
						// position alone. Under Day Blue, for example, a lit left LED and a lit
						// right LED are both Blue.
						case E_LightbarColorScheme.Blue:
							red = Brushes.Blue;
							darkRed = Brushes.DarkBlue;
							lime = Brushes.Blue;
							darkGreen = Brushes.DarkBlue;
							yellow = Brushes.Blue;
							darkGoldenrod = Brushes.DarkBlue;
							break;

						case E_LightbarColorScheme.Green:
							red = Brushes.Lime;
							darkRed = Brushes.DarkGreen;
							lime = Brushes.Lime;
							darkGreen = Brushes.DarkGreen;
							yellow = Brushes.Lime;
							darkGoldenrod = Brushes.DarkGreen;
							break;

						case E_LightbarColorScheme.Red:
							red = Brushes.Red;
							darkRed = Brushes.DarkRed;
							lime = Brushes.Red;
							darkGreen = Brushes.DarkRed;
							yellow = Brushes.Red;
							darkGoldenrod = Brushes.DarkRed;
							break;
						
						case E_LightbarColorScheme.White:
							red = Brushes.White;
							darkRed = Brushes.DarkGray;
							lime = Brushes.White;
							darkGreen = Brushes.DarkGray;
							yellow = Brushes.White;
							darkGoldenrod = Brushes.DarkGray;
							break;
					}
					break;

				// The night schemes match the day schemes except Blue, which uses SkyBlue instead
				// of Blue as the lit colour.
				case E_BrightnessMode.Night:
					switch (MainControlService.LightbarSetupModel.NightColorScheme)
					{
						case E_LightbarColorScheme.Standard:
							break;
						case E_LightbarColorScheme.Blue:
							red = Brushes.SkyBlue;
							darkRed = Brushes.DarkBlue;
							lime = Brushes.SkyBlue;
							darkGreen = Brushes.DarkBlue;
							yellow = Brushes.SkyBlue;
							darkGoldenrod = Brushes.DarkBlue;
							break;

						case E_LightbarColorScheme.Green:
							red = Brushes.Lime;
							darkRed = Brushes.DarkGreen;
							lime = Brushes.Lime;
							darkGreen = Brushes.DarkGreen;
							yellow = Brushes.Lime;
							darkGoldenrod = Brushes.DarkGreen;
							break;

						case E_LightbarColorScheme.Red:
							red = Brushes.Red;
							darkRed = Brushes.DarkRed;
							lime = Brushes.Red;
							darkGreen = Brushes.DarkRed;
							yellow = Brushes.Red;
							darkGoldenrod = Brushes.DarkRed;
							break;

						case E_LightbarColorScheme.White:
							red = Brushes.White;
							darkRed = Brushes.DarkGray;
							lime = Brushes.White;
							darkGreen = Brushes.DarkGray;
							yellow = Brushes.White;
							darkGoldenrod = Brushes.DarkGray;
							break;
					}
					break;
			}

            // Clearing sets the dim brush of each LED's own side, so the bar stays visible but
            // shows no position.
            if (clear)
            {
                LBLeft22Color = darkRed;
                LBLeft21Color = darkRed;
                LBLeft20Color = darkRed;
                LBLeft19Color = darkRed;
                LBLeft18Color = darkRed;
                LBLeft17Color = darkRed;
                LBLeft16Color = darkRed;
                LBLeft15Color = darkRed;
                LBLeft14Color = darkRed;
                LBLeft13Color = darkRed;
                LBLeft12Color = darkRed;
                LBLeft11Color = darkRed;
                LBLeft10Color = darkRed;
                LBLeft9Color = darkRed;
                LBLeft8Color = darkRed;
                LBLeft7Color = darkRed;
                LBLeft6Color = darkRed;
                LBLeft5Color = darkRed;
                LBLeft4Color = darkRed;
                LBLeft3Color = darkRed;
                LBLeft2Color = darkRed;
                LBLeft1Color = darkRed;

                // The centre LED uses the dim "yellow" role, which in Standard is DarkGoldenrod.
                LBCenterColor = darkGoldenrod;

                LBRight1Color = darkGreen;
                LBRight2Color = darkGreen;
                LBRight3Color = darkGreen;
                LBRight4Color = darkGreen;
                LBRight5Color = darkGreen;
                LBRight6Color = darkGreen;
                LBRight7Color = darkGreen;
                LBRight8Color = darkGreen;
                LBRight9Color = darkGreen;
                LBRight10Color = darkGreen;
                LBRight11Color = darkGreen;
                LBRight12Color = darkGreen;
                LBRight13Color = darkGreen;
                LBRight14Color = darkGreen;
                LBRight15Color = darkGreen;
                LBRight16Color = darkGreen;
                LBRight17Color = darkGreen;
                LBRight18Color = darkGreen;
                LBRight19Color = darkGreen;
                LBRight20Color = darkGreen;
                LBRight21Color = darkGreen;
                LBRight22Color = darkGreen;
            }
            else
            {
                // A style other than One or Two matches no case, and then no colour property is
                // assigned, so the bar keeps whatever colours it had.
                switch (LD.XTrackBarStyle)
                {
                    case E_LEDBarStyle.One:
                        // Style One lights the single LED that matches index. The outermost LEDs
                        // test with <= and >=, so any index past ±22 pins to the end LED instead
                        // of lighting nothing. For example, index -3 lights LBLeft3 red, and index
                        // -30 lights LBLeft22 red; every other left LED takes darkRed in both
                        // cases.
                        LBLeft22Color = (index <= -22) ? red : darkRed;
                        LBLeft21Color = (index == -21) ? red : darkRed;
                        LBLeft20Color = (index == -20) ? red : darkRed;
                        LBLeft19Color = (index == -19) ? red : darkRed;
                        LBLeft18Color = (index == -18) ? red : darkRed;
                        LBLeft17Color = (index == -17) ? red : darkRed;
                        LBLeft16Color = (index == -16) ? red : darkRed;
                        LBLeft15Color = (index == -15) ? red : darkRed;
                        LBLeft14Color = (index == -14) ? red : darkRed;
                        LBLeft13Color = (index == -13) ? red : darkRed;
                        LBLeft12Color = (index == -12) ? red : darkRed;
                        LBLeft11Color = (index == -11) ? red : darkRed;
                        LBLeft10Color = (index == -10) ? red : darkRed;
                        LBLeft9Color = (index == -9) ? red : darkRed;
                        LBLeft8Color = (index == -8) ? red : darkRed;
                        LBLeft7Color = (index == -7) ? red : darkRed;
                        LBLeft6Color = (index == -6) ? red : darkRed;
                        LBLeft5Color = (index == -5) ? red : darkRed;
                        LBLeft4Color = (index == -4) ? red : darkRed;
                        LBLeft3Color = (index == -3) ? red : darkRed;
                        LBLeft2Color = (index == -2) ? red : darkRed;
                        LBLeft1Color = (index == -1) ? red : darkRed;
                        // In both styles the centre is lit in the "yellow" role only when index is
                        // exactly 0. Nonzero values leave it dim.
                        LBCenterColor = (index == 0) ? yellow : darkGoldenrod;
                        LBRight1Color = (index == 1) ? lime : darkGreen;
                        LBRight2Color = (index == 2) ? lime : darkGreen;
                        LBRight3Color = (index == 3) ? lime : darkGreen;
                        LBRight4Color = (index == 4) ? lime : darkGreen;
                        LBRight5Color = (index == 5) ? lime : darkGreen;
                        LBRight6Color = (index == 6) ? lime : darkGreen;
                        LBRight7Color = (index == 7) ? lime : darkGreen;
                        LBRight8Color = (index == 8) ? lime : darkGreen;
                        LBRight9Color = (index == 9) ? lime : darkGreen;
                        LBRight10Color = (index == CAPTURE_INT_COUNT) ? lime : darkGreen;
                        LBRight11Color = (index == 11) ? lime : darkGreen;
                        LBRight12Color = (index == 12) ? lime : darkGreen;
                        LBRight13Color = (index == 13) ? lime : darkGreen;
                        LBRight14Color = (index == 14) ? lime : darkGreen;
                        LBRight15Color = (index == 15) ? lime : darkGreen;
                        LBRight16Color = (index == 16) ? lime : darkGreen;
                        LBRight17Color = (index == 17) ? lime : darkGreen;
                        LBRight18Color = (index == 18) ? lime : darkGreen;
                        LBRight19Color = (index == 19) ? lime : darkGreen;
                        LBRight20Color = (index == 20) ? lime : darkGreen;
                        LBRight21Color = (index == 21) ? lime : darkGreen;
                        LBRight22Color = (index >= 22) ? lime : darkGreen;
                        break;

                    case E_LEDBarStyle.Two:
                        // Style Two fills the bar outward from the centre: a left LED lights when
                        // index is at or beyond its position. For example, index -3 lights
                        // LBLeft1, LBLeft2 and LBLeft3 in red, and LBLeft4 through LBLeft22 stay
                        // darkRed.
                        LBLeft22Color = (index <= -22) ? red : darkRed;
                        LBLeft21Color = (index <= -21) ? red : darkRed;
                        LBLeft20Color = (index <= -20) ? red : darkRed;
                        LBLeft19Color = (index <= -19) ? red : darkRed;
                        LBLeft18Color = (index <= -18) ? red : darkRed;
                        LBLeft17Color = (index <= -17) ? red : darkRed;
                        LBLeft16Color = (index <= -16) ? red : darkRed;
                        LBLeft15Color = (index <= -15) ? red : darkRed;
                        LBLeft14Color = (index <= -14) ? red : darkRed;
                        LBLeft13Color = (index <= -13) ? red : darkRed;
                        LBLeft12Color = (index <= -12) ? red : darkRed;
                        LBLeft11Color = (index <= -11) ? red : darkRed;
                        LBLeft10Color = (index <= -10) ? red : darkRed;
                        LBLeft9Color = (index <= -9) ? red : darkRed;
                        LBLeft8Color = (index <= -8) ? red : darkRed;
                        LBLeft7Color = (index <= -7) ? red : darkRed;
                        LBLeft6Color = (index <= -6) ? red : darkRed;
                        LBLeft5Color = (index <= -5) ? red : darkRed;
                        LBLeft4Color = (index <= -4) ? red : darkRed;
                        LBLeft3Color = (index <= -3) ? red : darkRed;
                        LBLeft2Color = (index <= -2) ? red : darkRed;
                        LBLeft1Color = (index <= -1) ? red : darkRed;
                        LBCenterColor = (index == 0) ? yellow : darkGoldenrod;
                        // The right side mirrors the left with >=. Index 5 lights LBRight1 through
                        // LBRight5 in lime, and index 0 leaves every right LED on the "lime"
                        // threshold tests below 1 dim.
                        LBRight1Color = (index >= 1) ? lime : darkGreen;
                        LBRight2Color = (index >= 2) ? lime : darkGreen;
                        LBRight3Color = (index >= 3) ? lime : darkGreen;
                        LBRight4Color = (index >= 4) ? lime : darkGreen;
                        LBRight5Color = (index >= 5) ? lime : darkGreen;
                        LBRight6Color = (index >= 6) ? lime : darkGreen;
                        LBRight7Color = (index >= 7) ? lime : darkGreen;
                        LBRight8Color = (index >= 8) ? lime : darkGreen;
                        LBRight9Color = (index >= 9) ? lime : darkGreen;
                        LBRight10Color = (index >= CAPTURE_INT_COUNT) ? lime : darkGreen;
                        LBRight11Color = (index >= 11) ? lime : darkGreen;
                        LBRight12Color = (index >= 12) ? lime : darkGreen;
                        LBRight13Color = (index >= 13) ? lime : darkGreen;
                        LBRight14Color = (index >= 14) ? lime : darkGreen;
                        LBRight15Color = (index >= 15) ? lime : darkGreen;
                        LBRight16Color = (index >= 16) ? lime : darkGreen;
                        LBRight17Color = (index >= 17) ? lime : darkGreen;
                        LBRight18Color = (index >= 18) ? lime : darkGreen;
                        LBRight19Color = (index >= 19) ? lime : darkGreen;
                        LBRight20Color = (index >= 20) ? lime : darkGreen;
                        LBRight21Color = (index >= 21) ? lime : darkGreen;
                        LBRight22Color = (index >= 22) ? lime : darkGreen;
                        break;
                }
            }
        }

        /// <summary>
        /// Shows a notification naming the active log database and an Ok button, marks the prompt
        /// as showing, and writes a log entry for it.
        /// </summary>
        private void ShowLogDatabaseMaxMessage()
        {
            // LogDatabaseMaxMsg is used as a composite format string whose {0} receives the active
            // database's name.
            string msg = string.Format(StringTextClass.LogDatabaseMaxMsg, FalconDataService.ActiveLogDataDB.DatabaseName);

            // Of the dialogs in this file, this is the only one built with an Ok button; the
            // others pass E_MessageDialogButtons.None.
            MessageDialogInputData data = new MessageDialogInputData(msg, E_MessageDialogButtons.Ok, String.Empty, false, false, E_MessageDialogType.Notification)
            {
                TextAlignment = System.Windows.TextAlignment.Center
            };

            // The first argument selects which prompt this is, and the input data's own type is
            // Notification. The flag set next is only raised after this call returns.
            ShowMessageDialog(E_MessageDialogType.ShowLogDatabaseMaxMessage, data);

            ConfigManagerService.ShowingLogDatabaseMaxPrompt = true;

            // The timestamp is UtcNow shifted by CurrentStatus.UTCOffset, giving the
            // offset-adjusted time used by the other log lines in this file.
            string logMessage = string.Format("{0} : Failed   : ShowLogDatabaseMaxMessage [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
            // The first argument is the short entry and the second is the detail, which appends
            // the dialog text after " : Exception : ".
            LoggingService.SaveLogFile(logMessage, logMessage + " : Exception : " + msg);
        }

        /// <summary>
        /// Shows the translated PC simulator mode notice with no buttons and sets both its showing
        /// and shown flags.
        /// </summary>
        private void ShowPCSimulatorModeMessage()
        {
            // The text comes from TranslationSource by key, so it follows the active language, and
            // it is left-aligned unlike the centred notices.
            MessageDialogInputData data = new MessageDialogInputData(TranslationSource.Instance["Dialog_Message_PCSimulatorMode"], E_MessageDialogButtons.None, String.Empty, false, false, E_MessageDialogType.Notification)
            {
                TextAlignment = System.Windows.TextAlignment.Left
            };

            ShowMessageDialog(E_MessageDialogType.PCSimWarning, data);

            // Both flags are set here. The file sets no flag back to false.
            ConfigManagerService.ShowingPCSimPrompt   = true;
            ConfigManagerService.ShownPCSimPrompt     = true;
        }

        /// <summary>
        /// Shows the legal notice, records it as showing and shown, then pulls each matching
        /// process window to the front.
        /// </summary>
        private void ShowLegaleseMessage()
        {
            MessageDialogInputData data = new MessageDialogInputData(StringTextClass.LegaleseMsg, E_MessageDialogButtons.None, String.Empty, false, false, E_MessageDialogType.Notification)
            {
                TextAlignment = System.Windows.TextAlignment.Center
            };

            // The dialog is requested before any window is moved, so the notice already exists
            // when its window is brought forward.
            ShowMessageDialog(E_MessageDialogType.ConfirmLegalese, data);

            ConfigManagerService.ShowingLegalesePrompt = true;
            ConfigManagerService.ShownLegalesePrompt   = true;

            // Every running process whose name contains "Fentenor.Plugin", matched
            // case-insensitively, is brought forward so the legal notice is not left hidden behind
            // another window.
            var targetProcesses = Process.GetProcesses().Where(p => p.ProcessName.IndexOf("Fentenor.Plugin", StringComparison.OrdinalIgnoreCase) >= 0);

            // The filter is applied lazily: processes are read from the GetProcesses snapshot as
            // this loop runs. A process with no main window has a zero MainWindowHandle.
            foreach (var process in targetProcesses)
            {
                // The window is handled if it is either hidden or not the current foreground
                // window. A window that is both visible and foremost is left alone.
                if (!IsWindowVisible(process.MainWindowHandle) || (GetForegroundWindow() != process.MainWindowHandle))
                {
                    // In Win32, ShowWindow command 9 restores a minimized or hidden window and
                    // command 3 maximizes it. Restoring first ensures the maximize acts on a
                    // normal window.
                    ShowWindow(process.MainWindowHandle, 9);
                    ShowWindow(process.MainWindowHandle, 3);
                    SetForegroundWindow(process.MainWindowHandle);
                    // In SendKeys syntax % is Alt, so this sends Alt+Tab. SendWait blocks until
                    // the keystrokes are processed, and it runs once for each window that needed
                    // bringing forward.
                    System.Windows.Forms.SendKeys.SendWait("%{TAB}");
                }
            }
        }

        /// <summary>
        /// Shows one entry of the configured additional messages, chosen by
        /// AdditionalMessagePointer, and flags that entry as showing and shown.
        /// </summary>
        private void ShowAdditionalMessage()
        {
            // AdditionalMessagePointer must be a valid index into AdditionalMessageText and into
            // both flag collections below. This method has no bounds check or try/catch, so a bad
            // pointer fails here.
            MessageDialogInputData data = new MessageDialogInputData(ConfigManagerService.AdditionalMessageText[ConfigManagerService.AdditionalMessagePointer], E_MessageDialogButtons.None, String.Empty, false, false, E_MessageDialogType.Notification)
            {
                TextAlignment = System.Windows.TextAlignment.Center
            };

            ShowMessageDialog(E_MessageDialogType.ConfirmAcknowledgeAdditionalMessage, data);

            // The flags are per message, so marking the entry at the current pointer leaves every
            // other additional message's flags unchanged.
            ConfigManagerService.ShowingAdditionalMessage[ConfigManagerService.AdditionalMessagePointer] = true;
            ConfigManagerService.ShownAdditionalMessage[ConfigManagerService.AdditionalMessagePointer] = true;
        }

        /// <summary>
        /// Builds a notice listing the call signs on the ADS-B ignore list and shows it when the
        /// list is non-empty. Either way it marks the prompt as shown.
        /// </summary>
        private void ShowIgnorePartnerADSBMessage()
        {
            // An empty message acts as the "nothing to show" marker checked below.
            string message = "";
            // With a count of zero no branch runs and the message stays empty.
            if (MainControlService.MappingADSBControlModel.IgnoreCallSignList.Count > 0)
            {
                // One call sign uses the singular wording "partner plane with Call Sign".
                if (MainControlService.MappingADSBControlModel.IgnoreCallSignList.Count == 1)
                {
                    message = string.Format("Notice: All ADS-B warnings and information for partner plane with Call Sign {0} will be ignored.  This can be modified in the Mapping/ADS-B In Setup menu.", MainControlService.MappingADSBControlModel.IgnoreCallSignList[0].IgnoreCallSignID);
                }
                else if (MainControlService.MappingADSBControlModel.IgnoreCallSignList.Count == 2)
                {
                    // Two call signs are joined with " and " and no comma, for example "A1 and
                    // B2".
                    message = string.Format("Notice: All ADS-B warnings and information for partner planes with Call Signs {0} and {1} will be ignored.  This can be modified in the Mapping/ADS-B In Setup menu.", MainControlService.MappingADSBControlModel.IgnoreCallSignList[0].IgnoreCallSignID, MainControlService.MappingADSBControlModel.IgnoreCallSignList[1].IgnoreCallSignID);
                }
                else
                {
                    // Three or more IDs are written as a comma list with "and" before the last.
                    // For [A, B, C] the loop appends "A, B, " and the final step adds "and C",
                    // giving "A, B, and C".
                    string callSignMessage = "";
                    // The loop stops one short of the end so that the last ID can be appended
                    // after "and " instead of ", ".
                    for (int index = 0; index < MainControlService.MappingADSBControlModel.IgnoreCallSignList.Count - 1; index++)
                    {
                        callSignMessage = callSignMessage + MainControlService.MappingADSBControlModel.IgnoreCallSignList[index].IgnoreCallSignID + ", ";
                    }
                    callSignMessage = callSignMessage + "and " + MainControlService.MappingADSBControlModel.IgnoreCallSignList[MainControlService.MappingADSBControlModel.IgnoreCallSignList.Count - 1].IgnoreCallSignID;
                    message = string.Format("Notice: All ADS-B warnings and information for partner planes with Call Signs {0} will be ignored.  This can be modified in the Mapping/ADS-B In Setup menu.", callSignMessage);
                }
            }

            // The dialog and the showing flag are only raised when at least one call sign was
            // listed.
            if (message.Length > 0)
            {
                MessageDialogInputData data = new MessageDialogInputData(message, E_MessageDialogButtons.None, String.Empty, false, false, E_MessageDialogType.Notification)
                {
                    TextAlignment = System.Windows.TextAlignment.Center
                };

                ShowMessageDialog(E_MessageDialogType.ConfirmIgnorePartnerADSB, data);

                ConfigManagerService.ShowingIgnorePartnerADSBPrompt = true;
            }

            // Shown is set even when the list was empty and no dialog appeared, so the prompt
            // counts as handled in both cases.
            ConfigManagerService.ShownIgnorePartnerADSBPrompt = true;
        }


        #region Functions
        /// <summary>
        /// Returns the label for the hotkey in slot index of the active page of the active paged
        /// set. Most labels describe the current state of the feature the key toggles. An empty
        /// string is returned when the state matches no case or when anything in the lookup throws.
        /// </summary>
        private string HotKeyText(int index)
        {
            // Stays empty unless a case assigns it. That is also the return value after an
            // exception, because the catch block does not assign it.
            string result = string.Empty;

            try
            {
                // Throws when index is outside the HotKeys collection. The exception is caught
                // below, so the caller gets an empty label.
                switch (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[index])
				{
					// The auto-dispersal label depends on the flow mode in effect: Boom reads the
					// liquid flow type and Boom dispersal model, Gate reads the dry-gate ones, and
					// Metered reads the dry-metered ones.
					case E_Hotkeys.AutoDisp:
						switch (MainControlService.ApplicationFlowControlModel.FlowMode)
						{
							case E_FlowMode.Boom:
                                // Only the AutoDispersal flow type reports whether dispersal is
                                // on. VariableRate gets its own label, and every other flow type
                                // is shown as not applicable.
                                if (MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.AutoDispersal)
                                {
                                    result = MainControlService.ApplicationBoomDispersalModel.AutoDispersal ? "Auto Disp" : "No Auto Disp";
                                }
                                else if (MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.VariableRate)
                                {
                                    result = "VR Auto Disp";
                                }
                                else
                                {
                                    result = "Auto Disp N/A";
                                }
                                break;

							case E_FlowMode.Gate:
                                if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AutoDispersal)
                                {
                                    result = MainControlService.ApplicationGateDispersalModel.AutoDispersal ? "Auto Disp" : "No Auto Disp";
                                }
                                else if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.VariableRate)
                                {
                                    result = "VR Auto Disp";
                                }
                                else
                                {
                                    result = "Auto Disp N/A";
                                }
                                break;

                            case E_FlowMode.Metered:
                                if (MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered == E_FlowType.AutoDispersal)
                                {
                                    result = MainControlService.ApplicationMeteredDispersalModel.AutoDispersal ? "Auto Disp" : "No Auto Disp";
                                }
                                else if (MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered == E_FlowType.VariableRate)
                                {
                                    result = "VR Auto Disp";
                                }
                                else
                                {
                                    result = "Auto Disp N/A";
                                }
                                break;

                            // Flow modes other than Boom, Gate and Metered have no dispersal
                            // model, so they read as not applicable.
                            default:
                                result = "Auto Disp N/A";
								break;
						}
						break;

	                // The label shows the current swath direction from IncReverse, using
	                // translated text for both states.
	                case E_Hotkeys.SwathDir:
                        result = MainControlService.CurrentStatus.Swathing.IncReverse ? TranslationSource.Instance["FlightDisplay_Button_IncReverse"] : TranslationSource.Instance["FlightDisplay_Button_IncForward"];
                        break;

                    // The label names the current screen motion mode. A ScreenMotion value not
                    // listed here leaves the label empty.
                    case E_Hotkeys.DisplayOrientation:
                        switch (MainControlService.DisplayControlModel.ScreenMotion)
                        {
                            case E_ScreenMotion.AircraftStationary:
                                result = TranslationSource.Instance["FlightDisplay_Button_Aircraft"];
                                break;

                            case E_ScreenMotion.BackgroundStationary:
                                result = TranslationSource.Instance["FlightDisplay_Button_Background"];
                                break;
                            // This mode uses a fixed English "Bottom" while the other two use
                            // translated text.
                            case E_ScreenMotion.AircraftStationaryAtMapBottom:
                                result = "Bottom";
                                break;
                        }
						break;

                    case E_Hotkeys.FluidAutoZoom:
                        result = MainControlService.DisplayControlModel.AutoZoom ? "Auto Zoom: On" : "Auto Zoom: Off";
                        break;

                    // The label reflects the odds/evens setting: Odds shows the skip-odds text,
                    // and any other value shows the skip-evens text.
                    case E_Hotkeys.FlyBackToTower:
                        result = MainControlService.CurrentStatus.Swathing.OddsEvens == E_PatternOddsEvens.Odds ? TranslationSource.Instance["FlightDisplay_Button_B2BSkipOdds"] : TranslationSource.Instance["FlightDisplay_Button_B2BSkipEvens"];
		                break;

	                case E_Hotkeys.DryHalfRate:
                        result = MainControlService.CurrentStatus.DryHalfRate ? TranslationSource.Instance["FlightDisplay_Text_DryHalfRate"] : TranslationSource.Instance["FlightDisplay_Text_DryWholeRate"];
						break;

                    // The label is the name of the current brightness mode from ToName.
                    case E_Hotkeys.BrightnessControl:
                        result = MainControlService.AdvancedSettingsModel.BrightnessMode.ToName();
                        break;

                    case E_Hotkeys.TemporaryADToleranceEnable:
                        result = MainControlService.CurrentStatus.AutoDispersalToleranceEnabled ? "AD Tolerance" : "No AD Tolerance";
                        break;

                    // None shows the hotkey's own name; Single and Repeating show the active mode.
                    // Any other value leaves the label empty.
                    case E_Hotkeys.DroppingObstacleLine:
                        switch (MainControlService.CurrentStatus.DroppingObstacleLine)
                        {
                            case E_DroppingObstacleLine.None:
                                result = E_Hotkeys.DroppingObstacleLine.ToName();
                                break;

                            case E_DroppingObstacleLine.Single:
                                result = "Single Line";
                                break;

                            case E_DroppingObstacleLine.Repeating:
                                result = "Repeated Lines";
                                break;

                            default:
                                break;
                        }
                        break;

                    case E_Hotkeys.ShowPolyLabel:
                        result = MainControlService.DisplayControlModel.ShowPolyLabels ? "Show Poly Labels" : "Hide Poly Labels";
                        break;

                    // This reads the CurrentStatus member directly rather than
                    // MainControlService.CurrentStatus, as the other cases do.
                    case E_Hotkeys.TemporaryLogAll:
                        result = CurrentStatus.TemporaryLogAll ? "Logging" : "Log All";
                        break;

                    // Boom track only applies when the flow mode is liquid and a boom device
                    // exists; otherwise the label reads N/A regardless of the BoomTrack setting.
                    case E_Hotkeys.BoomTrack:
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() && MainControlService.DevicesBoomsModel.HasBoom())
                        {
                            result = MainControlService.PatternSwathPatternModel.BoomTrack ? "Boom Track On" : "Boom Track Off";
                        }
                        else
                        {
                            result = "Boom Track N/A";
                        }
                        break;

                    // Hotkeys without state-dependent text are labelled with the enum value's name
                    // via ToName.
                    default:
                        result = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[index].ToName();
						break;
                }
            }
            catch (Exception e)
            {
                // The entry is stored in the shared _logMessage field rather than a local, so it
                // overwrites whatever that field held before.
                _logMessage = string.Format("{0} : Failed  : HotKeyText [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, e.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Returns the button brush for the same hotkey slot that HotKeyText labels: Orange marks a
        /// state to draw attention to, and Aqua is the normal look. Some keys turn Orange when
        /// their feature is on (half rate, reverse swath, Night, log all, dropping obstacle lines).
        /// Others turn Orange when their feature is off (auto dispersal, AD tolerance, poly labels,
        /// auto zoom, boom track).
        /// </summary>
        private Brush HotKeyBackground(int index)
        {
            // Aqua is the default for hotkeys not listed in the switch, for states no case covers,
            // and for a failed lookup.
            Brush result = GlobalBrushes.AquaBackground;

            try
            {
                // The lookup matches HotKeyText's, so an out-of-range index is caught and logged
                // here too, and the Aqua default is returned.
                switch (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[index])
				{
					// The background turns Orange only under the AutoDispersal flow type with
					// dispersal switched off. Flow modes other than Boom, Gate and Metered match
					// no case and keep Aqua.
					case E_Hotkeys.AutoDisp:
						switch (MainControlService.ApplicationFlowControlModel.FlowMode)
						{
							case E_FlowMode.Boom:
                                if (MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.AutoDispersal)
                                {
                                    result = MainControlService.ApplicationBoomDispersalModel.AutoDispersal ? GlobalBrushes.AquaBackground : GlobalBrushes.Orange;
                                }
                                else
                                {
                                    // Variable rate and other flow types stay Aqua even though
                                    // HotKeyText labels them differently.
                                    result = GlobalBrushes.AquaBackground;
                                }
                                break;

							case E_FlowMode.Gate:
                                if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AutoDispersal)
                                {
                                    result = MainControlService.ApplicationGateDispersalModel.AutoDispersal ? GlobalBrushes.AquaBackground : GlobalBrushes.Orange;
                                }
                                else
                                {
                                    result = GlobalBrushes.AquaBackground;
                                }
                                break;

                            case E_FlowMode.Metered:
                                if (MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered == E_FlowType.AutoDispersal)
                                {
                                    result = MainControlService.ApplicationMeteredDispersalModel.AutoDispersal ? GlobalBrushes.AquaBackground : GlobalBrushes.Orange;
                                }
                                else
                                {
                                    result = GlobalBrushes.AquaBackground;
                                }
                                break;
						}
						break;

	                // For half rate, reverse swath, Night and log-all, the Orange state is the
	                // non-default one (the feature is active).
	                case E_Hotkeys.DryHalfRate:
                        result = MainControlService.CurrentStatus.DryHalfRate ? GlobalBrushes.Orange : GlobalBrushes.AquaBackground;
						break;

	                case E_Hotkeys.SwathDir:
                        result = MainControlService.CurrentStatus.Swathing.IncReverse ? GlobalBrushes.Orange : GlobalBrushes.AquaBackground;
						break;

                    case E_Hotkeys.BrightnessControl:
                        result = MainControlService.AdvancedSettingsModel.BrightnessMode == E_BrightnessMode.Night ? GlobalBrushes.Orange : GlobalBrushes.AquaBackground;
                        break;

                    // For AD tolerance, poly labels and auto zoom, the polarity is reversed:
                    // Orange means the feature is off.
                    case E_Hotkeys.TemporaryADToleranceEnable:
                        result = (MainControlService.CurrentStatus.AutoDispersalToleranceEnabled) ? GlobalBrushes.AquaBackground : GlobalBrushes.Orange;
                        break;

                    // Single and Repeating both turn the key Orange. Only None keeps Aqua.
                    case E_Hotkeys.DroppingObstacleLine:
                        result = MainControlService.CurrentStatus.DroppingObstacleLine == E_DroppingObstacleLine.None ? GlobalBrushes.AquaBackground : GlobalBrushes.Orange;
                        break;

                    case E_Hotkeys.ShowPolyLabel:
                        result = MainControlService.DisplayControlModel.ShowPolyLabels ? GlobalBrushes.AquaBackground : GlobalBrushes.Orange;
                        break;

                    case E_Hotkeys.FluidAutoZoom:
                        result = MainControlService.DisplayControlModel.AutoZoom ? GlobalBrushes.AquaBackground : GlobalBrushes.Orange;
                        break;

                    case E_Hotkeys.TemporaryLogAll:
                        result = CurrentStatus.TemporaryLogAll ? GlobalBrushes.Orange : GlobalBrushes.AquaBackground;
                        break;

                    // When boom track does not apply (not liquid flow, or no boom), nothing is
                    // assigned and the key keeps the Aqua default, matching its "N/A" label.
                    case E_Hotkeys.BoomTrack:
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() && MainControlService.DevicesBoomsModel.HasBoom())
                        {
                            result = MainControlService.PatternSwathPatternModel.BoomTrack ? GlobalBrushes.AquaBackground : GlobalBrushes.Orange;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Unlike HotKeyText, this uses a local string for the log entry and leaves the
                // _logMessage field untouched.
                string msg = string.Format("{0} : Failed  : HotKeyBackground [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, e.ToString()));
            }

            // After an exception, result still holds its Aqua default, or whichever brush was
            // assigned before the throw.
            return result;
        }

        #endregion
    }
}
