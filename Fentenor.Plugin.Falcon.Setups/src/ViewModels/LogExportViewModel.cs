/*
 * Drives a log export screen: the user picks a target folder, chooses export data and a log entry
 * through selection dialogs, then exports the selected log or every log as ".log" files. The
 * folder is stored as plain text in Files/LogExportPath.txt under AppConstants.APP_PATH and
 * re-read on every UpdateDisplay call; the selected data and log live in MainControlService.
 * Changes flow through DataLogExportViewUpdateEvent, which this class both publishes and
 * subscribes to, so writing the path file and then publishing refreshes the path and every
 * visibility. Exports run through ProgressDialogService.Execute, and the worker methods hand
 * closing the progress window and showing the result to Application.Current.Dispatcher.
 */
#region --- Using directives ---

using System;
using Prism.Commands;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.BoundaryHelper;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.ProgressDialog;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

#endregion

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class LogExportViewModel : CustomViewModelBase
    {
        #region --- Class Constructors ---
        /// <summary>
        /// Tag placed in every error log entry written by this class.
        /// </summary>
        private const string CODE_FILE = "LogExportViewModel.cs";

        /// <summary>
        /// Holds the chosen export folder between sessions; the file contains only the path text.
        /// </summary>
        private string _exportPathFile = Path.Combine(AppConstants.APP_PATH, "Files", "LogExportPath.txt");

        // Class constructor
        public LogExportViewModel()
        {
            // Each publish of this event, including the one from SelectPathMethod, re-runs
            // UpdateDisplay.
            EventAggregator.GetEvent<DataLogExportViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            // Starts these collapsed so the controls stay hidden if UpdateDisplay throws before it
            // sets visibilities, because its catch only logs.
            ExportSelectedVisibility = Visibility.Collapsed;
            LogDataVisibility = Visibility.Collapsed;
            ExportVisibility = Visibility.Collapsed;
            UpdateDisplay();
        }
        #endregion

        #region --- Public Properties ---
        /// <summary>
        /// Visible only while MainControlService.ExportLogDataName is non-empty; set in
        /// SetUIControlsVisibility.
        /// </summary>
        private Visibility _logDataSelectedVisibility;
        public Visibility LogDataSelectedVisibility
        {
            get { return _logDataSelectedVisibility; }
            set { SetProperty(ref _logDataSelectedVisibility, value); }
        }
        /// <summary>
        /// Loaded from the path file in UpdateDisplay and empty when the file is missing; assigning
        /// it does not persist anything, because only SelectPathMethod writes the file.
        /// </summary>
        private string _exportDataPath;
        public string ExportDataPath
        {
            get { return _exportDataPath; }
            set { SetProperty(ref _exportDataPath, value); }
        }
        /// <summary>
        /// Visible only when ExportDataPath is non-empty; set at the end of UpdateDisplay.
        /// </summary>
        private Visibility _exportAllVisibility;
        public Visibility ExportAllVisibility
        {
            get { return _exportAllVisibility; }
            set { SetProperty(ref _exportAllVisibility, value); }
        }
        /// <summary>
        /// Requires both a folder and a selected log name.
        /// </summary>
        private Visibility _exportSelectedVisibility;
        public Visibility ExportSelectedVisibility
        {
            get { return _exportSelectedVisibility; }
            set { SetProperty(ref _exportSelectedVisibility, value); }
        }
        private Visibility _exportVisibility;
        public Visibility ExportVisibility
        {
            get { return _exportVisibility; }
            set { SetProperty(ref _exportVisibility, value); }
        }
        private Visibility _logDataVisibility;
        public Visibility LogDataVisibility
        {
            get { return _logDataVisibility; }
            set { SetProperty(ref _logDataVisibility, value); }
        }
        /// <summary>
        /// Label showing the selected log name, or the localized "None" text.
        /// </summary>
        private string _selectedLogDataText;
        public string SelectedLogDataText
        {
            get { return _selectedLogDataText; }
            set { SetProperty(ref _selectedLogDataText, value); }
        }
        /// <summary>
        /// Label showing the selected export data name, or the localized "None" text.
        /// </summary>
        private string _selectedText;
        public string SelectedText
        {
            get { return _selectedText; }
            set { SetProperty(ref _selectedText, value); }
        }
        /// <summary>
        /// DataName, DataCount and CreatedDate are updated only while a log name is selected;
        /// otherwise they keep their previous values.
        /// </summary>
        private string _dataName;
        public string DataName
        {
            get { return _dataName; }
            set { SetProperty(ref _dataName, value); }
        }
        private int _dataCount;
        public int DataCount
        {
            get { return _dataCount; }
            set { SetProperty(ref _dataCount, value); }
        }
        private string _createdDate;
        public string CreatedDate
        {
            get { return _createdDate; }
            set { SetProperty(ref _createdDate, value); }
        }
        #endregion

        #region --- Commands ---
        public ICommand SelectPathCommand { get; private set; }
        public ICommand ExportSelectedLogDataCommand { get; private set; }
        public ICommand ExportAllLogDataCommand { get; private set; }
        public ICommand DataSelectionCommand { get; private set; }
        public ICommand LogDataSelectionCommand { get; private set; }
        public ICommand ReturnToMainSetupCommand { get; private set; }
        /// <summary>
        /// Each command takes a string parameter and shares SetupsGlobalMethods.CanExecute as its
        /// enable check.
        /// </summary>
        private void IntializeCommands()
        {
            SelectPathCommand = new DelegateCommand<string>(SelectPathMethod, SetupsGlobalMethods.CanExecute);
            ExportSelectedLogDataCommand = new DelegateCommand<string>(ExportSelectedLogDataMethod, SetupsGlobalMethods.CanExecute);
            ExportAllLogDataCommand = new DelegateCommand<string>(ExportAllLogDataMethod, SetupsGlobalMethods.CanExecute);
            DataSelectionCommand = new DelegateCommand<string>(DataSelectionMethod, SetupsGlobalMethods.CanExecute);
            LogDataSelectionCommand = new DelegateCommand<string>(LogDataSelectionMethod, SetupsGlobalMethods.CanExecute);
            ReturnToMainSetupCommand = new DelegateCommand<string>(ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
        }
        #endregion

        #region --- Private Methods ---
        /// <summary>
        /// Passes the command parameter on unchanged to whoever handles ReturnToMainSetupEvent.
        /// </summary>
        private void ReturnToMainSetup(string parameter)
        {
            EventAggregator.GetEvent<ReturnToMainSetupEvent>().Publish(parameter);
        }
        private void SelectPathMethod(string parameter)
        {
            // The folder dialog is disposed by the using block whether or not a folder is chosen.
            using (var dialog = new BetterFolderBrowser())
            {
                // Opens at the current folder when one is set.
                if (!string.IsNullOrEmpty(ExportDataPath))
                    dialog.RootFolder = ExportDataPath;
                // Only OK with a non-blank path is accepted; cancelling leaves the path file and
                // the display unchanged.
                if ((dialog.ShowDialog(new Wpf32Window(ConfigManagerService.MainWindow)) == System.Windows.Forms.DialogResult.OK) && (!string.IsNullOrWhiteSpace(dialog.SelectedPath)))
                {
                    // Overwrites the path file, then publishes so UpdateDisplay reads the new path
                    // back and recalculates the export buttons.
                    File.WriteAllText(_exportPathFile, dialog.SelectedPath);
                    EventAggregator.GetEvent<DataLogExportViewUpdateEvent>().Publish();
                }
            }
        }
        /// <summary>
        /// Shows a progress window titled by Caption_RunExportAllLogData while
        /// DoExportAllLogDataMethod runs.
        /// </summary>
        private void ExportAllLogDataMethod(string parameter)
        {
            ProgressDialogService.Execute(DoExportAllLogDataMethod, new ProgressDialogOptions()
            {
                WindowTitle = StringTextClass.Caption_RunExportAllLogData,
            }, ConfigManagerService.MainWindow);
        }
        /// <summary>
        /// Exports every entry of MainControlService.LogDataExportList to ExportDataPath, one file
        /// per entry named LogDataName plus ".log".
        /// </summary>
        private void DoExportAllLogDataMethod()
        {
            string message;
            try
            {
                bool isExported = false;
                // Stops at the first failed export. With three entries and the second failing, the
                // first file is already written, the third is never tried, and the failure message
                // is shown. An empty list leaves isExported false, so failure is reported.
                foreach (var item in MainControlService.LogDataExportList)
                {
                    isExported = DataTransformService.ExportDataToLogFormat(ExportDataPath, item.LogDataName + ".log", item);
                    if (isExported == false)
                        break;
                }
                message = string.Empty;
                if (isExported == true)
                    message = TranslationSource.Instance["Dialog_Message_ExportSuccess"];
                else
                    message = TranslationSource.Instance["Dialog_Message_ExportFail"];
                // Closing the progress window and showing the dialog are queued together on the UI
                // dispatcher at Send priority, so the window closes before the result message
                // appears.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    ProgressDialogService.CloseProgressWindow();
                    ShowMessageDialog(E_MessageDialogType.Information, new CustomControls.ViewModels.MessageDialogInputData(message, E_MessageDialogButtons.Ok, string.Empty, false, false, E_MessageDialogType.Information), E_FlightMode.Normal);
                }));
            }
            catch (Exception e)
            {
                // Log entry text: the current time, the method name and CODE_FILE; the full
                // exception is appended in the detail text.
                string ern = string.Format("{0} : Failed  : ExportAllLogDataMethod [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(ern, string.Format("{0} : Exception : {1}.", ern, e.ToString()));
                // Errors still close the progress window and show the failure message, so the
                // window does not stay open after a failure.
                message = TranslationSource.Instance["Dialog_Message_ExportFail"];
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    ProgressDialogService.CloseProgressWindow();
                    ShowMessageDialog(E_MessageDialogType.Information, new CustomControls.ViewModels.MessageDialogInputData(message, E_MessageDialogButtons.Ok, string.Empty, false, false, E_MessageDialogType.Information), E_FlightMode.Normal);
                }));
            }
        }
        private void ExportSelectedLogDataMethod(string parameter)
        {
            ProgressDialogService.Execute(DoExportSelectedLogDataMethod, new ProgressDialogOptions()
            {
                WindowTitle = StringTextClass.Caption_RunExportSelectedLogData,
            }, ConfigManagerService.MainWindow);
        }
        /// <summary>
        /// Exports only MainControlService.SelectedLogDataInfo, naming the file after its
        /// LogDataName plus ".log".
        /// </summary>
        private void DoExportSelectedLogDataMethod()
        {
            string message;
            try
            {
                message = string.Empty;
                if (DataTransformService.ExportDataToLogFormat(ExportDataPath, MainControlService.SelectedLogDataInfo.LogDataName + ".log", MainControlService.SelectedLogDataInfo))
                    message = TranslationSource.Instance["Dialog_Message_ExportSuccess"];
                else
                    message = TranslationSource.Instance["Dialog_Message_ExportFail"];
                // Queued at Normal priority, unlike the Send priority used by the export-all path.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    ProgressDialogService.CloseProgressWindow();
                    ShowMessageDialog(E_MessageDialogType.Information, new CustomControls.ViewModels.MessageDialogInputData(message, E_MessageDialogButtons.Ok, string.Empty, false, false, E_MessageDialogType.Information), E_FlightMode.Normal);
                }));
            }
            catch (Exception e)
            {
                string ern = string.Format("{0} : Failed  : ExportSelectedLogDataMethod [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(ern, string.Format("{0} : Exception : {1}.", ern, e.ToString()));
                message = TranslationSource.Instance["Dialog_Message_ExportFail"];
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    ProgressDialogService.CloseProgressWindow();
                    ShowMessageDialog(E_MessageDialogType.Information, new CustomControls.ViewModels.MessageDialogInputData(message, E_MessageDialogButtons.Ok, string.Empty, false, false, E_MessageDialogType.Information), E_FlightMode.Normal);
                }));
            }
        }
        /// <summary>
        /// Opens the log selection dialog titled with the current log name, which is empty when
        /// none is selected; any error is only logged.
        /// </summary>
        private void LogDataSelectionMethod(string parameter)
        {
            try
            {
                string currentSelection = !string.IsNullOrEmpty(MainControlService.ExportLogDataName) ? MainControlService.ExportLogDataName : string.Empty;
                ShowSelectionDialog(E_SelectionDialogType.ExportLogDataSelection, string.Format(TranslationSource.Instance["Dialog_Title_ExportLogData"], currentSelection), currentSelection, MainControlService.LogDataExportNameList, -1, 1, true);
            }
            catch (Exception e)
            {
                string ern = string.Format("{0} : Failed  : LogDataSelectionMethod [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(ern, string.Format("{0} : Exception : {1}.", ern, e.ToString()));
            }
        }
        /// <summary>
        /// Reloads the export data list from FalconDataService before opening the dialog, so the
        /// choices reflect the current data.
        /// </summary>
        private void DataSelectionMethod(string parameter)
        {
            try
            {
                MainControlService.ExportDataListChange(FalconDataService.GetExportDataList());
                // An empty string stands for no current selection when ExportData or its name is
                // missing.
                string currentSelection = MainControlService.ExportData != null && !string.IsNullOrEmpty(MainControlService.ExportData.Name) ? MainControlService.ExportData.Name : string.Empty;
                ShowSelectionDialog(E_SelectionDialogType.ExportDataSelection, string.Format(TranslationSource.Instance["Dialog_Title_ExportData"], currentSelection), currentSelection, MainControlService.ExportDataList, -1, 2, true);
            }
            catch (Exception e)
            {
                string ern = string.Format("{0} : Failed  : DataSelectionMethod [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(ern, string.Format("{0} : Exception : {1}.", ern, e.ToString()));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds every label and visibility from MainControlService and the path file. The path
        /// must be read before SetUIControlsVisibility runs, because that method checks
        /// ExportDataPath.
        /// </summary>
        private void UpdateDisplay()
        {
            try
            {
                // Uses the localized "None" text when no export data is selected.
                string selection = MainControlService.ExportData != null && !string.IsNullOrEmpty(MainControlService.ExportData.Name) ? MainControlService.ExportData.Name : TranslationSource.Instance["Global_Text_None"];
                SelectedText = string.Format(TranslationSource.Instance["Log_Label_SelectedJob"], selection);
                selection = !string.IsNullOrEmpty(MainControlService.ExportLogDataName) ? MainControlService.ExportLogDataName : TranslationSource.Instance["Global_Text_None"];
                SelectedLogDataText = string.Format(TranslationSource.Instance["Log_Label_SelectedLog"], selection);
                if (!string.IsNullOrEmpty(MainControlService.ExportLogDataName))
                {
                    DataName = selection;
                    // Reads SelectedLogDataInfo only when a log name is set.
                    DataCount = MainControlService.SelectedLogDataInfo.RecordCount;
                    CreatedDate = MainControlService.SelectedLogDataInfo.LastModifiedDate.ToString(TranslationSource.Instance["Log_Format_DateTime"]);
                }
                // A missing file yields an empty path, which hides both export buttons.
                ExportDataPath = File.Exists(_exportPathFile) == true ? File.ReadAllText(_exportPathFile) : string.Empty;
                SetUIControlsVisibility();
                SetUIErrorVisibility();
                ExportAllVisibility = !string.IsNullOrEmpty(ExportDataPath) ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception e)
            {
                // On error only a log entry is written; properties set before the failure keep
                // their new values.
                string ern = string.Format("{0} : Failed  : UpdateDisplay [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(ern, string.Format("{0} : Exception : {1}.", ern, e.ToString()));
            }
        }
        #endregion

        #region UI modifications
        private void SetUIErrorVisibility()
        {
        }

        /// <summary>
        /// Example: with export data chosen, a folder set and no log name, the log data area is
        /// shown, but "export selected" and the selected log details stay collapsed.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            LogDataVisibility = MainControlService.ExportData != null && !string.IsNullOrEmpty(MainControlService.ExportData.Name) ? Visibility.Visible : Visibility.Collapsed;
            ExportSelectedVisibility = !string.IsNullOrEmpty(ExportDataPath) && !string.IsNullOrEmpty(MainControlService.ExportLogDataName) ? Visibility.Visible : Visibility.Collapsed;
            LogDataSelectedVisibility = !string.IsNullOrEmpty(MainControlService.ExportLogDataName) ? Visibility.Visible : Visibility.Collapsed;
        }
        #endregion
    }
}
