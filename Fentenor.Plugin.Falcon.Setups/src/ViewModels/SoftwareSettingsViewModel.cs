/*
 * Backs the software settings screen: showing the selected software version, picking a version to
 * roll to, checking for updates, and applying an offline update from a zip file. The constructor
 * subscribes four event handlers and then fills the display, so UpdateDisplay runs again on each
 * FalconContainerUpdateEvent, while the update-check, roll-to and update-completed events each
 * raise their own message dialog. GetSelectedValue works out the selected version by matching
 * ConfigManagerService.FalconContainer against FalconContainerList, and falls back to the first
 * entry when nothing matches. The Yes/No answers to the confirmation prompts are not handled in
 * this class. Every handler except SoftwareUpdateCompleted and CheckForSofwareUpdates catches and
 * logs its exceptions with the CODE_FILE tag.
 */
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// This class implements all the business logic for the "SoftwareSettingsUserControl.xaml" file.
    /// </summary>
    public class SoftwareSettingsViewModel : CustomViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Tag written into each log line from this class.
        /// </summary>
        private const string CODE_FILE = "SoftwareSettingsViewModel.cs";
        private Visibility _versionButtonVisibility;
        private string _selectedText;
        #endregion

        #region Constructors

        /// <summary>
        /// To Intialize Properties with defult values.
        /// </summary>
        public SoftwareSettingsViewModel()
        {
            // The subscriptions are made before the first UpdateDisplay call, and each event type
            // here is tied to exactly one handler.
            this.EventAggregator.GetEvent<FalconContainerUpdateEvent>().Subscribe(UpdateDisplay);
            this.EventAggregator.GetEvent<PromptForSoftwareUpdateEvent>().Subscribe(PromptForSofwareUpdates);
            this.EventAggregator.GetEvent<PromptForSoftwareRollToEvent>().Subscribe(PromptForSofwareRollTo);
            this.EventAggregator.GetEvent<SoftwareUpdateCompletedEvent>().Subscribe(SoftwareUpdateCompleted);

            IntializeCommands();
            UpdateDisplay();
        }
        #endregion

        #region ICommands
        public ICommand ContainerSelectionCommand { get; private set; }
        public ICommand CheckUpdatesCommand { get; private set; }
        public ICommand SoftwareUpdatesCommand { get; private set; }
        #endregion

        #region Properties
        public Visibility VersionButtonVisibility
        {
            get { return this._versionButtonVisibility; }
            set { SetProperty(ref this._versionButtonVisibility, value); }
        }

        public string SelectedText
        {
            get { return this._selectedText; }
            set { SetProperty(ref this._selectedText, value); }
        }

        #endregion

        #region Private Methods       

        /// <summary>
        /// To initialize commands 
        /// </summary>
        private void IntializeCommands()
        {
            ContainerSelectionCommand = new DelegateCommand(ContainerSelection, SetupsGlobalMethods.CanExecute);
            CheckUpdatesCommand = new DelegateCommand(CheckForSofwareUpdates, SetupsGlobalMethods.CanExecute);
            SoftwareUpdatesCommand = new DelegateCommand(SoftwareUpdates, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Invoked when software version dropdown needs to be displayed.
        /// </summary>
        private void ContainerSelection()
        {
            try
            {
                string selectedValue = GetSelectedValue();
                ObservableCollection<string> versionCollection = new ObservableCollection<string>();

                // With an empty container list the selection dialog still opens, just with an
                // empty version collection.
                if (ConfigManagerService.FalconContainerList.Count > 0)
                {
                    // Only the Version of each container is listed, in list order, and duplicates
                    // are kept.
                    versionCollection = new ObservableCollection<string>(ConfigManagerService.FalconContainerList.Select(a => a.Version).ToList());
                }

                // The selected version fills both the caption placeholder and the preselected
                // item. For example, if the selected version is "2.1", the caption is
                // Caption_FalconVersionList with "2.1" inserted, and "2.1" is preselected.
                ShowSelectionDialog(E_SelectionDialogType.ConfigureSoftwareVersionForRollTo, string.Format(StringTextClass.Caption_FalconVersionList, selectedValue), selectedValue, versionCollection);
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : ContainerSelection [{1}].", DateTime.Now, CODE_FILE);
                this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));

            }
        }

        /// <summary>
        /// Update selected version
        /// </summary>
        private string GetSelectedValue()
        {
            string value = string.Empty;
            try
            {
                // In PC simulator mode the container list is never read, so the caption and the
                // selection both get an empty version.
                if (this.ConfigManagerService.PCSimulatorMode)
                    return value;

                // The first container's version is the default, and it is replaced below only when
                // a container whose ContainerName equals the configured FalconContainer is found.
                // For example, with the list [A v1, B v2], a FalconContainer of "B" gives "v2",
                // while "C" keeps "v1".
                value = this.ConfigManagerService.FalconContainerList.FirstOrDefault().Version;

                FalconContainer containerObj = this.ConfigManagerService.FalconContainerList.Where(a => a.ContainerName.Equals(this.ConfigManagerService.FalconContainer)).FirstOrDefault();

                if (containerObj != null)
                {
                    value = containerObj.Version;
                }
            }
            catch (Exception ex)
            {
                // On any exception, the value assigned up to that point is returned, which is
                // either the empty string or the first container's version.
                string message = string.Format("{0} : Failed  : GetSelectedValue [{1}].", DateTime.Now, CODE_FILE);
                this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));
            }

            return value;
        }

        /// <summary>
        /// This method updates the UI Display.
        /// </summary>
        private void UpdateDisplay()
        {
            try
            {
                // Caption_FalconSelectedVersion is filled with the selected version, which is
                // empty in simulator mode.
                this.SelectedText = string.Format(StringTextClass.Caption_FalconSelectedVersion, GetSelectedValue());
                this.VersionButtonVisibility = !String.IsNullOrEmpty(this.ConfigManagerService.WindowServiceVersion) && this.ConfigManagerService.WindowServiceVersion != "1.3.0.0" ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : UpdateDisplay [{1}].", DateTime.Now, CODE_FILE);
                this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));
            }
        }

        /// <summary>
        /// Inoked when software update is completed.
        /// </summary>
        private void SoftwareUpdateCompleted()
        {
            // Built here and published straight to the ShowDialog event instead of going through
            // ShowMessageDialog; the text comes from the translation key
            // Dialog_Message_SoftwareUpdated.
            MessageDialogInputData messageData = new MessageDialogInputData(
                TranslationSource.Instance["Dialog_Message_SoftwareUpdated"], E_MessageDialogButtons.OK, "", false, false, E_MessageDialogType.INFORMATION);

            messageData.MessageDialogType = E_MessageDialogType.INFORMATION;
            this.EventAggregator.GetEvent<ShowDialog>().Publish(messageData);
        }

        /// <summary>
        /// Invoked when check for software update completed
        /// </summary>
        /// <param name="versionChanged">true:if software has updates available, false:No software update available.</param>
        private void PromptForSofwareUpdates(bool versionChanged)
        {
            try
            {
                // Falcon Software Up To Date
                string message = string.Format(StringTextClass.SoftwareUpToDateMsg, ConfigManagerService.FalconVersion);
                // True means a newer version is available. The prompt then offers Yes or No and
                // is tagged ConfirmUpdatingSoftware. The message gets the installed version
                // followed by FalconVersionAzure.
                if (versionChanged)
                {
                    message = string.Format(StringTextClass.SoftwareUpdateAvailableMsg, ConfigManagerService.FalconVersion, ConfigManagerService.FalconVersionAzure);
                    MessageDialogInputData messageData = new MessageDialogInputData(
                        message, E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.INFORMATION);
                    
                    ShowMessageDialog(E_MessageDialogType.ConfirmUpdatingSoftware, messageData);
                }
                else
                {
                    // The up-to-date case shows a single OK button and passes E_FlightMode.READY,
                    // which the confirmation branch above does not pass.
                    ShowMessageDialog(E_MessageDialogType.INFORMATION, new MessageDialogInputData(message, E_MessageDialogButtons.OK), E_FlightMode.READY);
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : PromptForSofwareUpdates [{1}].", DateTime.Now, CODE_FILE);
                this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));
            }
        }

        /// <summary>
        /// Invoked to confirm moving the software to another version
        /// </summary>
        private void PromptForSofwareRollTo()
        {
            try
            {               
                // The default wording is the rollback message, filled with the installed version
                // followed by the target version.
                string message = string.Format(StringTextClass.RollbackSoftwareMsg, ConfigManagerService.FalconVersion , ConfigManagerService.RollToVersion);

                // An exact, case-sensitive match on the literal "Latest Version" switches to the
                // update-to-latest wording, and both formats get the same two arguments.
                if (ConfigManagerService.RollToVersion.Equals("Latest Version"))
                {
                    message = string.Format(StringTextClass.UpdateSoftwareToLatestMsg, ConfigManagerService.FalconVersion, ConfigManagerService.RollToVersion); 
                }
                
                MessageDialogInputData messageData = new MessageDialogInputData(
                     message, E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.INFORMATION);
                
                // Both wordings share the ConfirmRollToVersionExecution dialog type, with Yes or No.
                ShowMessageDialog(E_MessageDialogType.ConfirmRollToVersionExecution, messageData, E_FlightMode.READY);
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : PromptForSofwareRollTo [{1}].", DateTime.Now, CODE_FILE);
                this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));
            }
        }

        /// <summary>
        /// To check for software updates
        /// </summary>
        private void CheckForSofwareUpdates()
        {
            // Only raises the check request with a false payload and returns; this class reacts to
            // an outcome only when PromptForSoftwareUpdateEvent is published.
            this.EventAggregator.GetEvent<CheckForSoftwareUpdateEvent>().Publish(false);
        }

        /// <summary>
        /// This function is invoked to update software.
        /// </summary>
        private void SoftwareUpdates()
        {
            try
            {
                var fileDialog = new Microsoft.Win32.OpenFileDialog();
                fileDialog.Multiselect = false;
                // The filter pairs the translated description with *.zip, so the picker offers zip
                // files.
                fileDialog.Filter = TranslationSource.Instance["Advanced_Text_ZipFileType"] + "|*.zip";
                var result = fileDialog.ShowDialog();

                // Cancelling the picker ends the method with no message shown.
                if (result == true)
                {
                    string messageText = string.Empty;
                    // A true result leads to a Yes/No prompt naming the installed FalconVersion
                    // and MainControlService.OfflineUpdateVersion; a false result shows the
                    // translated failure text with an OK button instead.
                    if (this.MainControlService.ExtractSoftwareUpdates(fileDialog.FileName))
                    {
                        messageText = string.Format(TranslationSource.Instance["Advanced_Message_UpdateFalconSoftware"], ConfigManagerService.FalconVersion, 
                                                    MainControlService.OfflineUpdateVersion);
                        MessageDialogInputData messageData = new MessageDialogInputData(messageText, E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.INFORMATION);
                        // Confirming this ConfirmExit prompt (execute the updates, then close) is
                        // separate from the extraction, which has already run by this point.
                        ShowMessageDialog(E_MessageDialogType.ConfirmExit, messageData, E_FlightMode.READY);
                    }
                    else
                    {
                        messageText = TranslationSource.Instance["Advanced_Message_UpdatesFailed"];
                        ShowMessageDialog(E_MessageDialogType.INFORMATION, new MessageDialogInputData(messageText, E_MessageDialogButtons.OK), E_FlightMode.READY);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the picker, the extraction or the dialogs are only logged here,
                // so the user sees no error message.
                string message = string.Format("{0} : Failed  : SoftwareUpdates [{1}].", DateTime.Now, CODE_FILE);
                this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));
            }
        }
        #endregion
    }
}
