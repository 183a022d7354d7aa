/*
 * Builds a localized, multi-line cloud diagnostics text from
 * MainControlService.CurrentStatus.CloudStatus and exposes it through the bindable DiagnosticText
 * property. The constructor subscribes UpdateDisplay to DataCloudViewUpdateEvent and then calls it
 * once, so the text is filled before any event arrives. Cloud connection state is reported only
 * when the internet connection is Active; otherwise the text describes the internet state alone.
 */
#region --- Using directives ---

using System;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Constants;
using Prism.Mvvm;
using Fentenor.Plugin.Infrastructure.BoundaryHelper;
using Fentenor.Model;
using System.Windows;
using Fentenor.Plugin.Infrastructure;
using System.Windows.Threading;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Infrastructure.ProgressDialog;

#endregion

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class CloudViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Backing field for DiagnosticText; it is replaced as a whole string on every
        /// UpdateDisplay call.
        /// </summary>
        private string _diagnosticText;

        public string DiagnosticText
        {
            get { return _diagnosticText; }
            set { SetProperty(ref _diagnosticText, value); }
        }

        public CloudViewModel()
        {
            // Every publish of DataCloudViewUpdateEvent rebuilds the text; the direct call below
            // covers the first display.
            EventAggregator.GetEvent<DataCloudViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }

        #region Commands

        /// <summary>
        /// No commands are created, so this view has no bindable actions.
        /// </summary>
        private void IntializeCommands()
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// The text depends on nested checks. For example, with the internet Active and the cloud
        /// not Active but connected before, it has four lines: internet good, the last internet
        /// time, no cloud, and the last cloud time.
        /// </summary>
        private void UpdateDisplay()
        {
            var strDiagText = "";

            if (MainControlService.CurrentStatus.CloudStatus.InternetConnectionActive == E_ConnectionStatus.Active)
            {
                // Date and time are formatted separately, as short date and long time, and joined
                // with a space into placeholders {0} and {1}.
                strDiagText += string.Format(TranslationSource.Instance["DiagCloud_Text_InternetConnection"] + ": " + TranslationSource.Instance["Global_Text_Good"] + "\r\n" + TranslationSource.Instance["DiagCloud_Text_LastInternet"] + ": {0} {1}", MainControlService.CurrentStatus.CloudStatus.InternetConnectionLastConnected.ToShortDateString(), MainControlService.CurrentStatus.CloudStatus.InternetConnectionLastConnected.ToLongTimeString());

                if (MainControlService.CurrentStatus.CloudStatus.CloudConnectionActive == E_ConnectionStatus.Active)
                {
                    // Starts with a line break because it always follows the internet lines built
                    // above.
                    strDiagText += string.Format("\r\n" + TranslationSource.Instance["DiagCloud_Text_CloudConnection"] + ": " + TranslationSource.Instance["Global_Text_Good"] + "\r\n" + TranslationSource.Instance["DiagCloud_Text_LastCloud"] + ": {0} {1}", MainControlService.CurrentStatus.CloudStatus.CloudConnectionLastConnected.ToShortDateString(), MainControlService.CurrentStatus.CloudStatus.CloudConnectionLastConnected.ToLongTimeString());
                }
                else
                {
                    strDiagText += "\r\n" + TranslationSource.Instance["DiagCloud_Text_NoCloud"] + ".";
                    // DateTime.MinValue is treated as never connected, so the last connection line
                    // is left out rather than showing the minimum date.
                    if (MainControlService.CurrentStatus.CloudStatus.CloudConnectionLastConnected > DateTime.MinValue)
                    {
                        strDiagText += string.Format("\r\n" + TranslationSource.Instance["DiagCloud_Text_LastConnection"] + ": {0} {1}", MainControlService.CurrentStatus.CloudStatus.CloudConnectionLastConnected.ToShortDateString(), MainControlService.CurrentStatus.CloudStatus.CloudConnectionLastConnected.ToLongTimeString());
                    }
                }
            }
            else
            {
                // No leading line break here, because this is the first line of the text.
                strDiagText += TranslationSource.Instance["DiagCloud_Text_NoInternet"] + ".";
                if (MainControlService.CurrentStatus.CloudStatus.InternetConnectionLastConnected > DateTime.MinValue)
                {
                    strDiagText += string.Format("\r\n" + TranslationSource.Instance["DiagCloud_Text_LastConnection"] + ": {0} {1}", MainControlService.CurrentStatus.CloudStatus.InternetConnectionLastConnected.ToShortDateString(), MainControlService.CurrentStatus.CloudStatus.InternetConnectionLastConnected.ToLongTimeString());
                }
            }

            // Assigned once after the whole text is built, so bound views receive a single
            // finished value rather than partial ones.
            DiagnosticText = strDiagText;

            // Both visibility hooks are empty, so these calls currently change nothing.
            SetUIControlsVisibility();
            SetUIErrorVisibility();
        }
        #endregion

        #region UI modifications

        private void SetUIErrorVisibility()
        {

        }

        private void SetUIControlsVisibility()
        {
            
        }

        #endregion
    }
}
