/*
 * Backs the database maintenance panel. It shows status lines for the main database and the active
 * log database, runs repair and rebuild operations through FalconDataService, and reports each
 * outcome in an OK-only dialog. It can also show optional data point counts. The constructor makes
 * two subscriptions that drive later updates: DatabaseStatusUpdateEvent re-runs UpdateDisplay, and
 * ShowDataPointsEvent feeds DisplayDataPoints. ShowDataPoints only publishes GetDataPointsEvent;
 * DataPointsText changes only when a ShowDataPointsEvent reaches DisplayDataPoints. Every handler
 * except LogSaveDataInfo catches its exceptions and writes them to the log file instead of
 * rethrowing.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Prism.Events;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Model;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    internal class DBMaintenanceViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Tag written into every log entry from this class so that a failure can be traced to this
        /// view model.
        /// </summary>
        private const string CODE_FILE = "DBMaintenanceViewModel.cs";

        #region Fields

        private Visibility _mainDBButtonVisibility;
        private Visibility _logDataDBButtonVisibility;
        private string _logDataDBStatus;
        private string _mainDBStatus;
        private bool _saveDataInfoChecked;
        private bool _showDataPointsChecked;
        private Visibility _dataPointsVisibility;
        private string _dataPointsText;

        #endregion

        #region Constructors

        public DBMaintenanceViewModel()
        {
            // DisplayDataPoints is the only place that assigns DataPointsText, so counts appear
            // only when some component publishes ShowDataPointsEvent.
            EventAggregator.GetEvent<ShowDataPointsEvent>().Subscribe(DisplayDataPoints);
            EventAggregator.GetEvent<DatabaseStatusUpdateEvent>().Subscribe(UpdateDisplay);

            IntializeCommands();
      
            // Both button visibilities start collapsed, and nothing in this class changes them
            // afterwards.
            MainDBButtonVisibility = Visibility.Collapsed;
            LogDataDBButtonVisibility = Visibility.Collapsed;
            // With the box unchecked, the ShowDataPoints call that follows collapses the counts
            // panel and publishes no request.
            ShowDataPointsChecked = false;
            ShowDataPoints();

            // Fills both status lines from whatever FalconDataService holds at construction; later
            // refreshes come from DatabaseStatusUpdateEvent or from a repair.
            UpdateDisplay();           
        }

        #endregion

        #region Commands

        public ICommand RebuildJobEntriesCommand { get; private set; }
        public ICommand RebuildSetupProfilesCommand { get; private set; }
        public ICommand LogSaveDataInfoCommand { get; private set; }
        public ICommand RepairDatabaseCommand { get; private set; }
        public ICommand ShowDataPointsCommand { get; private set; }

        /// <summary>
        /// All five commands share SetupsGlobalMethods.CanExecute as their can-execute test.
        /// </summary>
        private void IntializeCommands()
        {
            RebuildJobEntriesCommand = new DelegateCommand(RebuildJobEntries, SetupsGlobalMethods.CanExecute);
            RebuildSetupProfilesCommand = new DelegateCommand(RebuildSetupProfiles, SetupsGlobalMethods.CanExecute);
            LogSaveDataInfoCommand = new DelegateCommand(LogSaveDataInfo, SetupsGlobalMethods.CanExecute);
            // The command parameter selects the database. "FentenorData" repairs the main database;
            // any other string repairs the active log database.
            RepairDatabaseCommand = new DelegateCommand<string>(RepairDatabase, SetupsGlobalMethods.CanExecute);
            // ShowDataPoints reads ShowDataPointsChecked as it stands and does not toggle it, so
            // the panel follows whatever value the checkbox binding has already written.
            ShowDataPointsCommand = new DelegateCommand(ShowDataPoints, SetupsGlobalMethods.CanExecute);
        }

        #endregion

        public Visibility MainDBButtonVisibility
        {
            get { return _mainDBButtonVisibility; }
            set { SetProperty(ref _mainDBButtonVisibility, value); }
        }

        public Visibility LogDataDBButtonVisibility
        {
            get { return _logDataDBButtonVisibility; }
            set { SetProperty(ref _logDataDBButtonVisibility, value); }
        }

        public string LogDataDBStatus
        {
            get { return _logDataDBStatus; }
            set { SetProperty(ref _logDataDBStatus, value); }
        }

        public string MainDBStatus
        {
            get { return _mainDBStatus; }
            set { SetProperty(ref _mainDBStatus, value); }
        }

        public bool SaveDataInfoChecked
        {
            get {return _saveDataInfoChecked;}
            set { SetProperty(ref _saveDataInfoChecked, value);}
        }

        public bool ShowDataPointsChecked
        {
            get { return _showDataPointsChecked; }
            set { SetProperty(ref _showDataPointsChecked, value); }
        }

        public Visibility DataPointsVisibility
        {
            get { return _dataPointsVisibility; }
            set { SetProperty(ref _dataPointsVisibility, value); }
        }

        public string DataPointsText
        {
            get { return _dataPointsText; }
            set { SetProperty(ref _dataPointsText, value); }
        }

        #region Methods

        /// <summary>
        /// Builds one "Name: value" line for each count greater than zero, in a fixed order, and
        /// ends each line with CRLF. Zero or negative counts are left out, so input with every
        /// count at zero gives an empty string. Example: AircraftPoints = 120 and Pushpins = 3,
        /// with every other count zero, gives "AircraftPoints: 120\r\nPushpins: 3\r\n". nameof
        /// supplies the property name as the label text.
        /// </summary>
        private void DisplayDataPoints(DataPoints dataPoints)
        {
            try
            {
                string str = string.Empty;

                // Aircraft Points
                if (dataPoints.AircraftPoints > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.AircraftPoints), dataPoints.AircraftPoints);
                }
                // Aircraft Route Points
                if (dataPoints.AircraftRoutePoints > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.AircraftRoutePoints), dataPoints.AircraftRoutePoints);
                }
                // Adsb Points
                if (dataPoints.AdsbPoints > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.AdsbPoints), dataPoints.AdsbPoints);
                }
                // Swath Lines
                if (dataPoints.SwathLines > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.SwathLines), dataPoints.SwathLines);
                }
                // Selected Swath Lines
                if (dataPoints.SelectedSwathLines > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.SelectedSwathLines), dataPoints.SelectedSwathLines);
                }
                // Key Swath Lines
                if (dataPoints.KeySwathLines > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.KeySwathLines), dataPoints.KeySwathLines);
                }
                // Pushpins
                if (dataPoints.Pushpins > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.Pushpins), dataPoints.Pushpins);
                }
                // Real Time Paint Points
                if (dataPoints.RealTimePaintPoints > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.RealTimePaintPoints), dataPoints.RealTimePaintPoints);
                }
                // Hist Paint Points1
                if (dataPoints.HistPaintPoints1 > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.HistPaintPoints1), dataPoints.HistPaintPoints1);
                }
                // Hist Paint Points2
                if (dataPoints.HistPaintPoints2 > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.HistPaintPoints2), dataPoints.HistPaintPoints2);
                }
                // Hist Paint Points3
                if (dataPoints.HistPaintPoints3 > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.HistPaintPoints3), dataPoints.HistPaintPoints3);
                }
                // Hist Paint Points4
                if (dataPoints.HistPaintPoints4 > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.HistPaintPoints4), dataPoints.HistPaintPoints4);
                }
                // Hist Paint Points5
                if (dataPoints.HistPaintPoints5 > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.HistPaintPoints5), dataPoints.HistPaintPoints5);
                }
                // Hist Paint Points6
                if (dataPoints.HistPaintPoints6 > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.HistPaintPoints6), dataPoints.HistPaintPoints6);
                }
                // Hist Paint Points7
                if (dataPoints.HistPaintPoints7 > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.HistPaintPoints7), dataPoints.HistPaintPoints7);
                }
                // Hist Paint Points8
                if (dataPoints.HistPaintPoints8 > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.HistPaintPoints8), dataPoints.HistPaintPoints8);
                }
                // Hist Paint Points9
                if (dataPoints.HistPaintPoints9 > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.HistPaintPoints9), dataPoints.HistPaintPoints9);
                }
                // Hist Paint Points10
                if (dataPoints.HistPaintPoints10 > 0)
                {
                    str += string.Format("{0}: {1}\r\n", nameof(dataPoints.HistPaintPoints10), dataPoints.HistPaintPoints10);
                }

                // Assigned once, after the whole string is built, so a throw partway leaves the
                // previous text in place. A null dataPoints throws on the first check and ends up
                // logged.
                DataPointsText = str;
            }
            catch (Exception ex)
            {
                // Logs a timestamped summary plus the full exception text; the user sees nothing
                // of the failure.
                var str = string.Format("{0} : Failed  : DisplayDataPoints [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(str, string.Format("{0} : Exception : {1}.", str, ex.ToString()));
            }
        }

        private void ShowDataPoints()
        {
            try
            {
                // Checked: make the panel visible and ask for fresh counts. Unchecked: only hide
                // the panel, keeping the last DataPointsText for the next time it is shown.
                if (ShowDataPointsChecked)
                {
                    DataPointsVisibility = Visibility.Visible;
                    EventAggregator.GetEvent<GetDataPointsEvent>().Publish();
                }
                else
                {
                    DataPointsVisibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                var str = string.Format("{0} : Failed  : ShowDataPoints [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(str, string.Format("{0} : Exception : {1}.", str, ex.ToString()));
            }
        }

        private void RepairDatabase(string parameter)
        {
            try
            {
                bool result = false;
                // A null parameter throws here and is caught below, so no repair runs and no
                // dialog appears.
                if (parameter.Equals("FentenorData"))
                {
                    result = FalconDataService.RepairDatabase("FentenorData");
                }
                else
                {
                    // Resolved when the command runs, so the repair targets whichever log database
                    // is active at that moment.
                    result = FalconDataService.RepairDatabase(FalconDataService.ActiveLogDataDB.DatabaseName);
                }

                // Starts from the failure text and switches to the success text only when the
                // repair returns true.
                string msg = StringTextClass.RepairDatabaseFailMsg;
                if (result)
                {
                    msg = StringTextClass.RepairDatabaseSuccessMsg;
                }
                ShowMessageDialog(E_MessageDialogType.RepairDB, new MessageDialogInputData(msg, E_MessageDialogButtons.OkOnly, "", false, false, E_MessageDialogType.RepairDB));

                // Refreshes both status lines after the dialog call; this is skipped if anything
                // above threw.
                UpdateDisplay();
            }
            catch (Exception ex)
            {
                var str = string.Format("{0} : Failed  : RepairDatabase [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(str, string.Format("{0} : Exception : {1}.", str, ex.ToString()));
            }
        }

        private void LogSaveDataInfo()
        {
            // Publishes the current checkbox value as the payload; unlike the other handlers, this
            // one has no try/catch.
            EventAggregator.GetEvent<LogSaveDataInfoEvent>().Publish(SaveDataInfoChecked);         
        }

        /// <summary>
        /// Reports the result of FalconDataService.RebuildJobEntries in the same dialog type as a
        /// repair; the status lines are not refreshed afterwards.
        /// </summary>
        private void RebuildJobEntries()
        {
            try
            {
                string msg = StringTextClass.RebuildJobEntriesFailMsg;
                if (FalconDataService.RebuildJobEntries())
                {
                    msg = StringTextClass.RebuildJobEntriesSuccessMsg;
                }
                ShowMessageDialog(E_MessageDialogType.RepairDB, new MessageDialogInputData(msg, E_MessageDialogButtons.OkOnly, "", false, false, E_MessageDialogType.RepairDB));
            }
            catch (Exception ex)
            {
                var str = string.Format("{0} : Failed  : RebuildJobEntries [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(str, string.Format("{0} : Exception : {1}.", str, ex.ToString()));
            }
        }

        /// <summary>
        /// Same pattern as RebuildJobEntries, applied to setup profiles.
        /// </summary>
        private void RebuildSetupProfiles()
        {
            try
            {
                string msg = StringTextClass.RebuildSetupProfilesFailMsg;
                if (FalconDataService.RebuildSetupProfiles())
                {
                    msg = StringTextClass.RebuildSetupProfilesSuccessMsg;
                }
                ShowMessageDialog(E_MessageDialogType.RepairDB, new MessageDialogInputData(msg, E_MessageDialogButtons.OkOnly, "", false, false, E_MessageDialogType.RepairDB));
            }
            catch (Exception ex)
            {
                var str = string.Format("{0} : Failed  : RebuildSetupProfiles [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(str, string.Format("{0} : Exception : {1}.", str, ex.ToString()));
            }
        }

        /// <summary>
        /// Each status line is rewritten only when its source is non-null. A null status leaves the
        /// previous text shown, and that text stays null until the first non-null value arrives.
        /// </summary>
        private void UpdateDisplay()
        {
            try
            {
                if (FalconDataService.MainDBStatus != null)
                {
                    MainDBStatus = string.Format("{0}: {1}", "FentenorData", FalconDataService.MainDBStatus);
                }

                if (FalconDataService.LogDataDBStatus != null)
                {
                    // Each underscore in the log database name is doubled because WPF access-key
                    // text treats a single underscore as a mnemonic marker and hides it; with the
                    // doubling, Log_A shows as Log_A instead of LogA. The fixed main database
                    // label above has no underscore and needs no such step.
                    LogDataDBStatus = string.Format("{0}: {1}", FalconDataService.ActiveLogDataDB.DatabaseName.Replace("_","__"), FalconDataService.LogDataDBStatus);
                }           
            }
            catch (Exception ex)
            {
                var str = string.Format("{0} : Failed  : UpdateDisplay [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(str, string.Format("{0} : Exception : {1}.", str, ex.ToString()));
            }
        }

        #endregion
    }
}
