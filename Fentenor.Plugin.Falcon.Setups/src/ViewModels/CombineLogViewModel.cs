/*
 * Lets the user tick which logs of the selected export job to include, pick an export folder, and
 * run a combined log export into that folder. UpdateDisplay rebuilds every bound value from
 * MainControlService.ExportData and LogDataExportList, and reads the folder from a text file. It
 * runs once at construction and again each time DataLogExportViewUpdateEvent is published.
 * Choosing a folder writes that file and publishes the event, so the display reloads from disk
 * rather than being set directly. The check commands copy LogItemList, change flags, mirror each
 * item's IsChecked into the LogDataExportList entry with the same Id, then assign the copy back so
 * bindings refresh.
 */
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.ProgressDialog;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Fentenor.Plugin.Infrastructure.BoundaryHelper;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class CombineLogViewModel : CustomViewModelBase
	{
		#region Private Variables

		/// <summary>
		/// Text placed in brackets in each failure line this class writes to the log.
		/// </summary>
		private const string CODE_FILE = "LogSelectionViewModel.cs";

		private string _selectedText;
		private ObservableCollection<CheckItemModel> _logItemList;
		private string _headerText;
		private Visibility _selectAllNoneVisibility, _exportAllVisibility;
		private string _exportDataPath;
		/// <summary>
		/// The export folder is stored as the whole content of this text file so it persists
		/// between runs. SelectPathMethod writes it and UpdateDisplay reads it back.
		/// </summary>
		private string _exportPathFile = Path.Combine(AppConstants.APP_PATH, "Files", "LogExportPath.txt");
		private Visibility _logDataVisibility;

		#endregion

		#region Public Variables

		public string SelectedText
		{
			get
			{
				return _selectedText;
			}
			set
			{
				SetProperty(ref _selectedText, value);
			}
		}

		public ObservableCollection<CheckItemModel> LogItemList
		{
			get
			{
				return _logItemList;
			}
			set
			{
				SetProperty(ref _logItemList, value);
			}
		}

		public string HeaderText
		{
			get
			{
				return _headerText;
			}
			set
			{
				SetProperty(ref _headerText, value);
			}
		}

		public Visibility SelectAllNoneVisibility
		{
			get
			{
				return _selectAllNoneVisibility;
			}
			set
			{
				SetProperty(ref _selectAllNoneVisibility, value);
			}
		}

		public Visibility ExportAllVisibility
		{
			get
			{
				return _exportAllVisibility;
			}
			set
			{
				SetProperty(ref _exportAllVisibility, value);
			}
		}

		public string ExportDataPath
		{
			get
			{
				return _exportDataPath;
			}
			set
			{
				SetProperty(ref _exportDataPath, value);
			}
		}

		public Visibility LogDataVisibility
		{
			get
			{
				return _logDataVisibility;
			}
			set
			{
				SetProperty(ref _logDataVisibility, value);
			}
		}

		#endregion

		#region Constructor

		public CombineLogViewModel()
		{
			// Subscribing before the first UpdateDisplay means any later publish, including the
			// one from SelectPathMethod, re-runs the same refresh on this instance.
			EventAggregator.GetEvent<DataLogExportViewUpdateEvent>().Subscribe(UpdateDisplay);

			IntializeCommands();
			
			UpdateDisplay();
		}

		#endregion

		#region Command Functionality

		public ICommand CheckCommand { get; private set; }
		public ICommand CheckBoxCommand { get; private set; }
		public ICommand SelectAllCommand { get; private set; }
		public ICommand SelectNoneCommand { get; private set; }
		public ICommand DataSelectionCommand { get; private set; }
		public ICommand SelectPathCommand { get; private set; }
		public ICommand ExportLogDataCommand { get; private set; }

		private void IntializeCommands()
		{
			SelectPathCommand = new DelegateCommand<string>(SelectPathMethod, SetupsGlobalMethods.CanExecute);

			DataSelectionCommand = new DelegateCommand<string>(DataSelectionMethod, SetupsGlobalMethods.CanExecute);

			CheckCommand = new DelegateCommand<string>(LogCheckMethod, SetupsGlobalMethods.CanExecute);

			CheckBoxCommand = new DelegateCommand<string>(LogCheckBoxMethod, SetupsGlobalMethods.CanExecute);

			SelectAllCommand = new DelegateCommand(SelectAllMethod, SetupsGlobalMethods.CanExecute);

			SelectNoneCommand = new DelegateCommand(SelectNoneMethod, SetupsGlobalMethods.CanExecute);

			ExportLogDataCommand = new DelegateCommand<string>(ExportLogDataMethod, SetupsGlobalMethods.CanExecute);
		}

		private void ExportLogDataMethod(string parameter)
		{
			// The progress window is closed inside DoExportLogDataMethod itself, on the UI
			// dispatcher, in both the success and the failure path.
			ProgressDialogService.Execute(DoExportLogDataMethod, new ProgressDialogOptions() { WindowTitle = StringTextClass.Caption_RunExportAllLogData }, ConfigManagerService.MainWindow);
		}

		private void DoExportLogDataMethod()
		{
			try
			{
				// .Result blocks this worker thread until the export task ends, and an exception
				// from the task arrives wrapped and lands in the catch below. A null ExportData
				// also fails here, at .Name, and takes the same failure path.
				bool logDataExportSuccess = DataTransformService.ExportDataToCombinedLogFormatAsync(ExportDataPath, MainControlService.LogDataExportList, MainControlService.ExportData.Name).Result;

				string message = string.Empty;

				if (logDataExportSuccess)
				{
					message = Languages.TranslationSource.Instance["Dialog_Message_ExportSuccess"];
				}
				else
				{
					message = Languages.TranslationSource.Instance["Dialog_Message_ExportFail"];
				}

				// The progress window and message dialog are UI objects, so they are reached
				// through the dispatcher. Send priority puts this work ahead of other queued
				// dispatcher items.
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ThreadStart(() =>
				{
					ProgressDialogService.CloseProgressWindow();
					
					ShowMessageDialog(E_MessageDialogType.Ok, new MessageDialogInputData(message, E_MessageDialogButtons.Ok, string.Empty, false, false, E_MessageDialogType.Ok), E_FlightMode.NotWorking);
				}));
			}
			catch (Exception ex)
			{
				string logString = String.Format("{0} : Failed  : ExportLogDataMethod [{1}].", DateTime.Now, CODE_FILE);

				LoggingService.SaveLogFile(logString, String.Format("{0} : Exception : {1}.", logString, ex.ToString()));

				// The dialog still has to be closed after a failure, or the progress window would
				// stay open.
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ThreadStart(() =>
				{
					ProgressDialogService.CloseProgressWindow();

					ShowMessageDialog(E_MessageDialogType.Ok, new MessageDialogInputData(Languages.TranslationSource.Instance["Dialog_Message_ExportFail"], E_MessageDialogButtons.Ok, string.Empty, false, false, E_MessageDialogType.Ok), E_FlightMode.NotWorking);
				}));
			}
		}

		private void SelectPathMethod(string parameter)
		{
			using (BetterFolderBrowser folderBrowser = new BetterFolderBrowser())
			{
				if (!string.IsNullOrEmpty(ExportDataPath))
				{
					// Browsing starts in the stored folder when one is known.
					folderBrowser.RootFolder = ExportDataPath;
				}

				// A cancelled dialog or a blank selection leaves both the file and the display
				// unchanged.
				if (folderBrowser.ShowDialog(new Wpf32Window(ConfigManagerService.MainWindow)) == System.Windows.Forms.DialogResult.OK
						&& !string.IsNullOrWhiteSpace(folderBrowser.SelectedPath))
				{
					// Overwrites any earlier folder. The publish then makes every subscriber, this
					// one included, re-read the file and show the export button.
					File.WriteAllText(_exportPathFile, folderBrowser.SelectedPath);

					EventAggregator.GetEvent<DataLogExportViewUpdateEvent>().Publish();
				}
			}
		}

		private void DataSelectionMethod(string parameter)
		{
			try
			{
                // The list is reloaded before the dialog opens so it offers current data. The
                // title and preselection use the current job name, or an empty string when no job
                // is set.
                MainControlService.ExportDataListChange(FalconDataService.GetExportDataList());

                string selectedJob = MainControlService.ExportData != null && !string.IsNullOrEmpty(MainControlService.ExportData.Name) ? MainControlService.ExportData.Name : string.Empty;

				ShowSelectionDialog(E_SelectionDialogType.ExportDataSelection, String.Format(Languages.TranslationSource.Instance["Dialog_Title_ExportData"], selectedJob), selectedJob, MainControlService.ExportDataList);
			}
			catch (Exception ex)
			{
				string logString = String.Format("{0} : Failed  : DataSelectionMethod [{1}].", DateTime.Now, CODE_FILE);

				LoggingService.SaveLogFile(logString, String.Format("{0} : Exception : {1}.", logString, ex.ToString()));
			}
		}

		private void SelectAllMethod()
		{
			try
			{
				// The copy holds the same item objects, so flags change in place. Assigning a new
				// collection raises the property change that makes the view re-read the list.
				ObservableCollection<CheckItemModel> logList = new ObservableCollection<CheckItemModel>();
				logList.AddRange(LogItemList);

				foreach (var item in logList)
				{
					item.IsChecked = true;

					// Example: with three listed logs, all three become checked, and each export
					// entry found by Id gets CheckedForExport true. An item with no matching entry
					// is only changed on screen.
					var logInfo = MainControlService.LogDataExportList.Where(a => a.Id.Equals(item.Id)).FirstOrDefault();

					if (logInfo != null)
					{
						logInfo.CheckedForExport = item.IsChecked;
					}
				}

				LogItemList = logList;
			}
			catch (Exception ex)
			{
				string logString = String.Format("{0} : Failed  : PolygonCheckMethod [{1}].", DateTime.Now, CODE_FILE);

				LoggingService.SaveLogFile(logString, String.Format("{0} : Exception : {1}.", logString, ex.ToString()));
			}
		}

		private void SelectNoneMethod()
		{
			try
			{
				ObservableCollection<CheckItemModel> logList = new ObservableCollection<CheckItemModel>();
				logList.AddRange(LogItemList);

				foreach (var item in logList)
				{
					// Mirrors SelectAllMethod with false. Export entries that have no listed item
					// keep their current flag.
					item.IsChecked = false;

					var logInfo = MainControlService.LogDataExportList.Where(a => a.Id.Equals(item.Id)).FirstOrDefault();

					if (logInfo != null)
					{
						logInfo.CheckedForExport = item.IsChecked;
					}
				}

				LogItemList = logList;
			}
			catch (Exception ex)
			{
				string logString = String.Format("{0} : Failed  : PolygonCheckMethod [{1}].", DateTime.Now, CODE_FILE);

				LoggingService.SaveLogFile(logString, String.Format("{0} : Exception : {1}.", logString, ex.ToString()));
			}
		}

		private void LogCheckMethod(string parameter)
		{
			try
			{
				ObservableCollection<CheckItemModel> logList = new ObservableCollection<CheckItemModel>();
				logList.AddRange(LogItemList);

				foreach (var item in logList)
				{
					// Matching is by ItemName, not Id, so if two logs share a name, one call
					// toggles both.
					if (item.ItemName.Equals(parameter))
					{
						// Toggle example: an item at true becomes false, and the matching entry's
						// CheckedForExport becomes false.
						item.IsChecked = !item.IsChecked;

						var logInfo = MainControlService.LogDataExportList.Where(a => a.Id.Equals(item.Id)).FirstOrDefault();

						if (logInfo != null)
						{
							logInfo.CheckedForExport = item.IsChecked;
						}
					}
				}

				LogItemList = logList;
			}
			catch (Exception ex)
			{
				string logString = String.Format("{0} : Failed  : LogCheckMethod [{1}].", DateTime.Now, CODE_FILE);

				LoggingService.SaveLogFile(logString, String.Format("{0} : Exception : {1}.", logString, ex.ToString()));
			}
		}

		private void LogCheckBoxMethod(string parameter)
		{
			try
			{
				ObservableCollection<CheckItemModel> logList = new ObservableCollection<CheckItemModel>();
				logList.AddRange(LogItemList);

				// IsChecked is not changed here because the checkbox binding has already set it.
				// This only copies the current states into LogDataExportList.
				foreach (var item in logList)
				{
					var logInfo = MainControlService.LogDataExportList.Where(a => a.Id.Equals(item.Id)).FirstOrDefault();

					if (logInfo != null)
					{
						logInfo.CheckedForExport = item.IsChecked;
					}
				}

				LogItemList = logList;
			}
			catch (Exception ex)
			{
				string logString = String.Format("{0} : Failed  : LogCheckBoxMethod [{1}].", DateTime.Now, CODE_FILE);

				LoggingService.SaveLogFile(logString, String.Format("{0} : Exception : {1}.", logString, ex.ToString()));
			}
		}

		#endregion

		#region Functionality

		private void RefreshLogList()
		{
			try
			{
				// One new CheckItemModel is built per export entry, carrying Id, name and flag. A
				// null source list yields an empty collection instead of an error.
				var logList = new ObservableCollection<CheckItemModel>();

				if (MainControlService.LogDataExportList != null)
				{
					foreach (var log in MainControlService.LogDataExportList)
					{
						logList.Add(new CheckItemModel() { Id = log.Id, ItemName = log.LogDataName, IsChecked = log.CheckedForExport });
					}
				}

				LogItemList = logList;
			}
			catch (Exception ex)
			{
				string logString = String.Format("{0} : Failed  : RefreshPolygonList [{1}].", DateTime.Now, CODE_FILE);

				LoggingService.SaveLogFile(logString, String.Format("{0} : Exception : {1}.", logString, ex.ToString()));
			}
		}

		private void UpdateDisplay()
		{
			try
			{
				// Falls back to the translated "none" text when there is no job or its name is
				// empty.
				string jobName = MainControlService.ExportData != null && !string.IsNullOrEmpty(MainControlService.ExportData.Name) ? MainControlService.ExportData.Name : Languages.TranslationSource.Instance["Global_Text_None"];

				SelectedText = string.Format(Languages.TranslationSource.Instance["Log_Label_SelectedJob"], jobName);

				// The list must be rebuilt here because the selected job and its logs may have
				// changed since the last publish.
				RefreshLogList();
				
				HeaderText = Languages.TranslationSource.Instance["Log_Label_LogSelection"];

				// The file's whole text is taken as the path, with no trimming. A missing file
				// means no folder is set.
				ExportDataPath = File.Exists(_exportPathFile) ? File.ReadAllText(_exportPathFile) : string.Empty;

				// The export button is only shown once a folder is known.
				ExportAllVisibility = !string.IsNullOrEmpty(ExportDataPath) ? Visibility.Visible : Visibility.Collapsed;

				// The log list is hidden while no named job is selected, which matches the
				// fallback text in SelectedText.
				LogDataVisibility = MainControlService.ExportData != null && !string.IsNullOrEmpty(MainControlService.ExportData.Name) ? Visibility.Visible : Visibility.Collapsed;
			}
			catch (Exception ex)
			{
				string logString = String.Format("{0} : Failed  : UpdateDisplay [{1}].", DateTime.Now, CODE_FILE);

				LoggingService.SaveLogFile(logString, String.Format("{0} : Exception : {1}.", logString, ex.ToString()));
			}
		}

		#endregion
	}
}
