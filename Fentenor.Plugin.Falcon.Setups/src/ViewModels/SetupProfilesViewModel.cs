/*
 * Drives the setup-profile screen: importing profiles from a file, exporting them to a folder,
 * toggling profile sync, and backing up to or restoring from the cloud. Each command hands the
 * real work to MainControlService and turns its boolean result into a success or failure text
 * shown in an information dialog. Cloud visibility is computed in the constructor and again after
 * each sync toggle, because this class subscribes to no events. Exceptions thrown during import,
 * export or the visibility check are logged with the CODE_FILE tag and not shown to the user.
 */
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Fentenor.Plugin.Infrastructure.BoundaryHelper;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// This class implements all the business logic for the "SetupProfilesUserControl.xaml" file.
    /// </summary>
    internal class SetupProfilesViewModel : CustomViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Tag written into each log line from this class, so entries can be traced back to it.
        /// </summary>
        private const string CODE_FILE = "SetupProfilesViewModel.cs";
        private Visibility _cloudVisiblity;
        /// <summary>
        /// Backing field for the sync checkbox; it is read from the service only once, in the
        /// constructor.
        /// </summary>
        private bool _syncSetupProfilesChecked;

        #endregion

        #region Public Properties
        public Visibility CloudVisiblity
        {
            get { return this._cloudVisiblity; }
            set { SetProperty(ref this._cloudVisiblity, value); }
        }

        public bool SyncSetupProfilesChecked
        {
            get { return this._syncSetupProfilesChecked; }
            set { SetProperty(ref this._syncSetupProfilesChecked, value); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// To Intialize Properties with defult values.
        /// </summary>
        public SetupProfilesViewModel()
        {
            IntializeCommands();
            // Seeded before UpdateDisplay so that the checkbox shows the stored sync setting the
            // first time the view appears.
            this.SyncSetupProfilesChecked = this.MainControlService.SyncSetupProfiles;
            UpdateDisplay();
        }
        #endregion

        #region Properties

        #region ICommands

        public ICommand ImportSetupProfilesCommand { get; private set; }
        public ICommand ExportSetupProfilesCommand { get; private set; }
        public ICommand SyncSetupProfilesCommand { get; private set; }
        public ICommand BackupToCloudCommand { get; private set; }
        public ICommand RestoreFromCloudCommand { get; private set; }
        #endregion 

        #endregion 

        #region Private Methods

        /// <summary>
        /// To initialize commands 
        /// </summary>
        private void IntializeCommands()
        {
            // All five commands share the same CanExecute predicate, so they are enabled or
            // disabled together.
            this.ImportSetupProfilesCommand = new DelegateCommand(ImportSetupProfiles, SetupsGlobalMethods.CanExecute);
            this.ExportSetupProfilesCommand = new DelegateCommand(ExportSetupProfiles, SetupsGlobalMethods.CanExecute);
            this.SyncSetupProfilesCommand = new DelegateCommand(SyncSetupProfiles, SetupsGlobalMethods.CanExecute);
            this.BackupToCloudCommand = new DelegateCommand(BackupToCloud, SetupsGlobalMethods.CanExecute);
            this.RestoreFromCloudCommand = new DelegateCommand(RestoreFromCloud, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// This function initiates restore of profiles from fentenor cloud.
        /// </summary>
        private void RestoreFromCloud()
        {

            // The failure text is the default, and only a true result from the service replaces
            // it, so any false result is reported as a failed restore.
            var message = StringTextClass.SetupProfileRestoreFailMsg;
            if (this.MainControlService.RestoreSetupProfilesFromCloud())
                message = StringTextClass.SetupProfileRestoreSuccessMsg;

            this.ShowMessageDialog(E_MessageDialogType.INFORMATION, new MessageDialogInputData(message, E_MessageDialogButtons.OK));

        }

        /// <summary>
        /// This function initiates backup of profiles to fentenor cloud.
        /// </summary>
        private void BackupToCloud()
        {

            // Same pattern as the restore: the failure text is used unless the backup call returns
            // true.
            var message = StringTextClass.SetupProfileBackupFailMsg;
            if (this.MainControlService.BackupSetupProfilesToCloud())
                message = StringTextClass.SetupProfileBackupSuccessMsg;

            this.ShowMessageDialog(E_MessageDialogType.INFORMATION, new MessageDialogInputData(message, E_MessageDialogButtons.OK));

        }

        /// <summary>
        /// This function takes care of syncing profiles.
        /// </summary>
        private void SyncSetupProfiles()
        {
            // Sends the checkbox's current value to the service, then recomputes cloud visibility
            // through UpdateDisplay.
            this.MainControlService.SetSetupProfilesSyncValue(this.SyncSetupProfilesChecked);
            UpdateDisplay();
        }

        /// <summary>
        /// This function allows user to import setup profiles from a previous backup 
        /// </summary>
        private void ImportSetupProfiles()
        {
            try
            {
                var fileDialog = new Microsoft.Win32.OpenFileDialog();
                fileDialog.Multiselect = false;
                fileDialog.Filter = StringTextClass.SetupProfileFilter;
                // ShowDialog returns a nullable bool, and only an explicit true continues, so
                // cancelling or closing the picker shows no message at all.
                var result = fileDialog.ShowDialog();

                string messageImport = StringTextClass.SetupProfileImportFailMsg;

                if (result == true)
                {
                    // A message appears only after a file has been chosen, and it carries the
                    // failure text unless the import returns true.
                    if (this.MainControlService.ImportFalconSetupProfiles(fileDialog.FileName))
                        messageImport = StringTextClass.SetupProfileImportSuccessMsg;

                    this.ShowMessageDialog(E_MessageDialogType.INFORMATION, new MessageDialogInputData(messageImport, E_MessageDialogButtons.OK));
                }

            }
            catch (Exception ex)
            {
                // The summary reads as a timestamp, "Failed", the method name and the CODE_FILE
                // tag in brackets; the detail string appends the full exception text to it.
                string message = string.Format("{0} : Failed  : ImportSetupProfiles [{1}].", DateTime.Now, CODE_FILE);
                this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));
            }
        }

        /// <summary>
        /// This function allows user to export setup profiles as a backup 
        /// </summary>
        private void ExportSetupProfiles()
        {
            try
            {
                // The folder browser is disposed when this block ends, whether or not a folder was
                // picked.
                using (var fileDialog = new BetterFolderBrowser())
                {
                    // The main window is wrapped in Wpf32Window so that it can be passed to
                    // ShowDialog as the owner.
                    var result = fileDialog.ShowDialog(new Wpf32Window(this.ConfigManagerService.MainWindow));

                    // Both OK and a non-blank path are needed; a blank or whitespace path is
                    // ignored without any message.
                    if (result == System.Windows.Forms.DialogResult.OK && !string.IsNullOrWhiteSpace(fileDialog.SelectedPath))
                    {
                        string messageImport = StringTextClass.SetupProfileExportFailMsg;
                        if (this.MainControlService.ExportFalconSetupProfiles(fileDialog.SelectedPath))
                            messageImport = StringTextClass.SetupProfileExportSuccessMsg;

                        this.ShowMessageDialog(E_MessageDialogType.INFORMATION, new MessageDialogInputData(messageImport, E_MessageDialogButtons.OK));
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} : Failed  : ExportSetupProfiles [{1}].", DateTime.Now, CODE_FILE);
                this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));
            }
        }

        /// <summary>
        /// This method updates the UI Display.
        /// </summary>
        private void UpdateDisplay()
        {
            // Only the cloud visibility is refreshed here; SyncSetupProfilesChecked is not re-read
            // from the service.
            SetUIControlsVisibility();
        }

        /// <summary>
        /// To set UI visibility according to connection status.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            try
            {
                // The conditional operator binds loosest, so all three checks form the condition.
                // Cloud controls are visible only when internet and cloud are both CONNECTED and
                // the FentenorCloud unlock is set. Any other state collapses them.
                this.CloudVisiblity = this.MainControlService.CurrentStatus.CloudStatus.InternetConnectionActive == E_ConnectionStatus.Active && this.MainControlService.CurrentStatus.CloudStatus.CloudConnectionActive == E_ConnectionStatus.Active
                                    && this.MainControlService.AdvancedUnlocksModel.FentenorCloud ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                // If reading the status throws, CloudVisiblity keeps whatever value it had before
                // and the failure is only logged.
                string message = string.Format("{0} : Failed  : SetUIControlsVisibility [{1}].", DateTime.Now, CODE_FILE);
                this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));
            }
        }
        #endregion

    }
}
