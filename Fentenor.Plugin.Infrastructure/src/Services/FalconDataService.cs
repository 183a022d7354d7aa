/*
 * Handles job and log-data storage for the plugin: it lists, names and restores jobs, closes out
 * or deletes log-data index records, reports upload progress, and loads and saves the jobs setup
 * and per-log settings profiles. Most methods branch on _configManagerService.PCSimulatorMode. In
 * that mode they read and write .pcsim files or return defaults; otherwise they open a new
 * repository for each call. Log records can live in several databases listed in DatabaseNameList,
 * and the in-memory LogDataDatabaseList maps each LogDataId to its database. Methods that change
 * that list rewrite it to the JSON file at _logDataDatabaseFilePath. Every public method catches
 * its own exceptions and logs them through _loggingService, with a timestamp shifted by
 * CurrentStatus.UTCOffset, rather than throwing.
 */
namespace Fentenor.Plugin.Infrastructure.Services
{
    using Interfaces;
    using Prism.Events;
    using Fentenor.Enums;
    using Fentenor.Model;
    using Fentenor.Plugin.Infrastructure.Constants;
    using Fentenor.Plugin.Infrastructure.Events;
    using FenteNor.Repository;
    using Fentenor.Repository;
    using Fentenor.Units;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Threading;
    using System.Collections.ObjectModel;

    public partial class FalconDataService : IFalconDataService
    {
        private ILoggingService _loggingService;
        /// <summary>
        /// Publishes RestoreJobViewUpdateEvent after each database in which a job restore succeeds.
        /// </summary>
        private IEventAggregator _eventAggregator;
        private IConfigManagerService _configManagerService;
        private DispatcherTimer _saveGPSDataTimer;
        private DispatcherTimer _databaseStatusTimer;
        private DispatcherTimer _databaseSizeTimer;

        /// <summary>
        /// Goes into the bracketed part of failure log messages, so log entries can be traced to
        /// this class.
        /// </summary>
        private const string CODE_FILE = "FalconDataService.cs";
        private const string ERROR_LOG_FILE_NAME = "FalconDataService_Error.txt";

        private static int callGLDDBS = 0;
        private static int callCNLDDB = 0;
        private static int callCARD = 0;
        private static int callGADBS = 0;
        private static int callSLD = 0;
        private static int callPSLD = 0;

        /// <summary>
        /// Walks the active LogDataDatabase index records and closes those that need no further
        /// upload: it sets DataSyncState to UploadCompleted and stores the reason in
        /// WarningMessage. A record is closed when its LogData is missing, when it is an inactive
        /// orphan (LastSaveIndex 1, LastSyncIndex 0), when it is inactive and fully synced, or when
        /// it is active and fully synced but on a database other than ActiveLogDataDB.
        /// </summary>
        public bool ResetLogDataDatabaseRecords()
        {
            bool result = false;
            try
            {
                List<LogDataDatabase> logDataDatabaseList = new DatabaseObjectRepository().GetActiveLogDataDatabaseList();

                if (logDataDatabaseList != null && logDataDatabaseList.Count > 0)
                {
                    foreach (LogDataDatabase logDataDatabase in logDataDatabaseList)
                    {
                        string resetMessage = string.Empty;
                        // Each index record names its own database, so a repository is opened
                        // against that database for every record.
                        LogData ld = new LogDataRepository(_configManagerService.Environment, logDataDatabase.DatabaseName).GetLogDataByLogDataId(logDataDatabase.LogDataId);

                        if (ld != null)
                        {
                            // The branches do not overlap. For example, 1 saved and 0 synced while
                            // inactive is an orphan, and 1 saved and 1 synced while inactive falls
                            // to the fully synced branch. The LastSaveIndex > 0 checks below keep
                            // a record with both indexes at 0 from counting as fully synced.
                            if (ld.LastSaveIndex.Equals(1) && ld.LastSyncIndex.Equals(0) && !ld.IsActive)
                            {
                                resetMessage = string.Format("Orphan LogData record. LogDataId: {0}", ld.Id.ToString());
                            }
                            else if (ld.LastSaveIndex.Equals(ld.LastSyncIndex) && ld.LastSaveIndex > 0 && !ld.IsActive)
                            {
                                resetMessage = string.Format("Completely Synced LogData. LogDataId: {0}", ld.Id.ToString());
                            }
                            else if (ld.LastSaveIndex.Equals(ld.LastSyncIndex) && ld.LastSaveIndex > 0 && ld.IsActive)
                            {
                                // A fully synced active log on the current ActiveLogDataDB keeps
                                // an empty message, so its record is not changed.
                                if (!logDataDatabase.DatabaseName.Equals(ActiveLogDataDB.DatabaseName))
                                {
                                    resetMessage = string.Format("Completely Synced Active LogData on previous Database: {0}. LogDataId: {1}", logDataDatabase.DatabaseName, ld.Id.ToString());
                                }
                            }
                        }
                        else
                        {
                            resetMessage = string.Format("Missing LogDataId: {0}", logDataDatabase.LogDataId.ToString());
                        }

                        // An empty message means no case matched, and the record is left as it is.
                        if (!string.IsNullOrEmpty(resetMessage))
                        {
                            // A failed update is logged, and the loop goes on to the next record.
                            try
                            {
                                logDataDatabase.DataSyncState = E_DataSyncState.UploadCompleted;
                                logDataDatabase.WarningMessage = resetMessage;
                                new DatabaseObjectRepository().UpdateLogDataDatabase(logDataDatabase);
                            }
                            catch (Exception ex)
                            {
                                _logMessage = string.Format("{0} : Failed  : UpdateLogDataDatabase  [LogDataId: {1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), logDataDatabase.Id.ToString());
                                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                            }
                        }
                    }
                }
                // Reached even when some per-record updates failed, because those are caught
                // inside the loop. False means the list query or a lookup outside the inner try
                // threw.
                result = true;
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : ResetLogDataDatabaseRecords [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Deletes, in every database in DatabaseNameList, the LogData rows of job jobId, except
        /// the active log and orphans. It then drops the matching entries from LogDataDatabaseList
        /// and from the local index store. removeList is replaced with a new list on entry, so the
        /// list passed in is never read; on return it holds the index entries that were removed.
        /// </summary>
        public bool DeleteJobLogDataOnly(Guid jobId, Guid activeLogDataId, ref List<LogDataDatabase> removeList)
        {
            bool result = false;
            try
            {
                removeList = new List<LogDataDatabase>();

                foreach (string dbName in DatabaseNameList)
                {
                    var logDataList = new LogDataRepository(_configManagerService.Environment, dbName).GetLogDataListByAssigmentDataId(jobId);
                    if (logDataList != null && logDataList.Count > 0)
                    {
                        foreach (LogData logData in logDataList)
                        {
                            // Two kinds of row are kept: the one whose Id is activeLogDataId, and
                            // any row with LastSaveIndex 1 and LastSyncIndex 0. By De Morgan's
                            // rule the second test is true unless both values hold. For example,
                            // 1/0 is kept, while 1/1 or 5/0 is deleted.
                            if (!logData.Id.Equals(activeLogDataId) && (!logData.LastSaveIndex.Equals(1) || !logData.LastSyncIndex.Equals(0)))
                            {
                                bool deleteLDResult = new LogDataRepository(_configManagerService.Environment, dbName).DeleteLogDataByLogDataId(logData.Id);
                                // Only a successful delete queues an index entry. A deleted
                                // LogData that has no entry in LogDataDatabaseList adds nothing to
                                // removeList.
                                if (deleteLDResult)
                                {
                                    LogDataDatabase removeLDD = LogDataDatabaseList.Where(a => a.LogDataId.Equals(logData.Id)).FirstOrDefault();
                                    if (removeLDD != null)
                                        removeList.Add(removeLDD);
                                }
                            }
                        }
                    }
                }

                // Index entries are removed only after every database has been scanned, and the
                // JSON file is rewritten once, only when something was removed. If an exception
                // occurs earlier, rows already deleted stay deleted, but the list and the file are
                // not updated.
                if (removeList.Count > 0)
                {
                    foreach (LogDataDatabase ldd in removeList)
                    {
                        LogDataDatabaseList.Remove(ldd);
                        new DatabaseObjectRepository().DeleteLogDataDatabaseLocal(ldd.Id);
                    }
                    LogDataDatabaseList.ToJsonFile(_logDataDatabaseFilePath);
                }

                result = true;
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : DeleteJobLogDataOnly [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Returns the jobs to show as active. In simulator mode the names come from the saved
        /// JobList file, and each named .pcsim file is loaded. Otherwise the result is the
        /// repository's local assignment data for Map flow and Production type, converted to an
        /// observable collection. On failure, the collection built so far (or an empty one) is
        /// returned.
        /// </summary>
        public ObservableCollection<AssignmentData> GetAllActiveJobList()
        {
            ObservableCollection<AssignmentData> dataList = new ObservableCollection<AssignmentData>();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    ObservableCollection<string> fileList = new ObservableCollection<string>().FromPCSimBinaryFile("JobList");
                    if (fileList != null && fileList.Count > 0)
                    {
                        foreach (string pcSimFile in fileList)
                        {
                            // Empty names and names starting with "Preset" are skipped. A name is
                            // loaded only if its file exists under APP_PATH, Files, PCSim with the
                            // .pcsim extension.
                            if (!string.IsNullOrEmpty(pcSimFile) && !pcSimFile.StartsWith("Preset"))
                            {
                                string pcFilePath = Path.Combine(AppConstants.APP_PATH, "Files", "PCSim", pcSimFile + ".pcsim");
                                if (File.Exists(pcFilePath))
                                {
                                    AssignmentData ad = new AssignmentData().FromPCSimBinaryFile(pcSimFile);
                                    if (ad != null)
                                        dataList.Add(ad);
                                }
                            }
                        }
                    }
                }
                else
                {
                    dataList = ConvertDataToObservableCollection(new AssignmentDataRepository().GetLocalAssignmentDatas(false, E_FlowMode.Map, E_FlowType.Production), false);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetAllActiveJobList [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return dataList;
        }

        /// <summary>
        /// Restores a job under a new unique name, first in the assignment store and then in each
        /// log database, and registers any restored log data that LogDataDatabaseList lacks. In
        /// simulator mode nothing happens, and the method returns false with an empty newJobName.
        /// With several databases, result is reassigned on each pass, so the return value reflects
        /// the restore in the last database.
        /// </summary>
        public bool ProcessRestoreJob(Guid id, out string newJobName)
        {
            bool result = false;
            newJobName = string.Empty;
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    var data = new AssignmentDataRepository().LoadDataById(id, false);
                    if (data != null)
                    {
                        var newTaskNumber = 0;
                        // The new name is based on the first task's name. A job with no tasks
                        // throws here, and the method returns false.
                        var taskName = data.TaskList.First().Name;
                        // Example: for a task named "Field A", the name "Field A RESTORED-0" is
                        // tried first. If that exists, RESTORED-1, RESTORED-2 and so on follow
                        // until a free name is found.
                        newJobName = string.Format("{0} RESTORED-{1}", taskName, newTaskNumber.ToString());
                        var jobFound = new AssignmentDataRepository().GetJobExistByName(newJobName);

                        int jobCount = 0;
                        while (jobFound)
                        {
                            jobCount++;
                            newTaskNumber++;
                            newJobName = string.Format("{0} RESTORED-{1}", taskName, newTaskNumber.ToString());
                            jobFound = new AssignmentDataRepository().GetJobExistByName(newJobName);
                            // jobCount and newTaskNumber rise together, so the search stops once
                            // RESTORED-1000 has been tried, whether or not that name was free. The
                            // check below then logs a warning and leaves result false without
                            // restoring anything.
                            if (jobCount >= 1000)
                            {
                                break;
                            }
                        }

                        if (jobCount >= 1000)
                        {
                            string messageLog = string.Format("{0} : Warning : Job check count problem in ProcessRestoreJob [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), taskName);
                            _loggingService.SaveLogFile(messageLog, string.Empty);
                        }
                        else
                        {
                            // The assignment store is restored first. The log databases are
                            // touched only if that step succeeds.
                            result = new AssignmentDataRepository().RestoreJob(id, newJobName);

                            if (result)
                            {
                                foreach (string dbName in DatabaseNameList)
                                {
                                    result = new LogDataRepository(_configManagerService.Environment, dbName).RestoreJob(id, newJobName);

                                    if (result)
                                    {
                                        // Tests the ActiveState loaded before the restore. For an
                                        // inactive job, each LogData of the job in this database
                                        // gets an index entry if it does not already have one.
                                        if (data.ActiveState == E_ActiveState.Inactive)
                                        {
                                            bool ldbEdited = false;

                                            #region For Restoring Active Job.

                                            List<LogData> logDataList = new LogDataRepository(_configManagerService.Environment, dbName).GetLogDataListByAssigmentDataId(id);
                                            if (logDataList != null && logDataList.Count > 0)
                                            {
                                                // Takes the DatabaseId from any existing entry for
                                                // this database name. If the list has none, a fresh
                                                // Guid becomes the database id of the new entries.
                                                var ldDbId = Guid.NewGuid();
                                                var logDataDatabase = LogDataDatabaseList.Where(a => a.DatabaseName.Equals(dbName)).FirstOrDefault();
                                                if (logDataDatabase != null)
                                                    ldDbId = logDataDatabase.DatabaseId;

                                                foreach (var logData in logDataList)
                                                {
                                                    var ldaFound = LogDataDatabaseList.Where(a => a.LogDataId.Equals(logData.Id)).FirstOrDefault();
                                                    if (ldaFound == null)
                                                    {
                                                        LogDataDatabase ldd = new LogDataDatabase()
                                                        {
                                                            ApplicationDataId = logData.ApplicationDataId,
                                                            AssignmentDataId = id,
                                                            DatabaseId = ldDbId,
                                                            DatabaseName = dbName,
                                                            LogDataId = logData.Id
                                                        };

                                                        // The new entry is added to the in-memory list
                                                        // whatever SaveLogDataDatabase returns. The JSON
                                                        // file is rewritten once per database, and only if
                                                        // something was added.
                                                        var addResult = new DatabaseObjectRepository().SaveLogDataDatabase(ldd);

                                                        LogDataDatabaseList.Add(ldd);
                                                        ldbEdited = true;
                                                    }
                                                }
                                            }

                                            if (ldbEdited)
                                                LogDataDatabaseList.ToJsonFile(_logDataDatabaseFilePath);

                                            #endregion For Restoring Active Job.
                                        }
                                        // Raised once for each database whose log restore
                                        // succeeded, so one restore can trigger several refreshes.
                                        _eventAggregator.GetEvent<RestoreJobViewUpdateEvent>().Publish();
                                    }
                                    else
                                    {
                                        string messageLog = string.Format("{0} : Warning : Problem restoring Job: {1} at [{2}] in ProcessRestoreJob.", (DateTime.UtcNow + CurrentStatus.UTCOffset), taskName, dbName);
                                        _loggingService.SaveLogFile(messageLog, string.Empty);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : ProcessRestoreJob [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Uses the same simulator path as GetAllActiveJobList, so in simulator mode both lists
        /// hold the same jobs. Otherwise it asks the repository for inactive assignment data.
        /// </summary>
        public ObservableCollection<AssignmentData> GetInactiveJobList()
        {
            ObservableCollection<AssignmentData> dataList = new ObservableCollection<AssignmentData>();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    ObservableCollection<string> fileList = new ObservableCollection<string>().FromPCSimBinaryFile("JobList");
                    if (fileList != null && fileList.Count > 0)
                    {
                        foreach (string pcSimFile in fileList)
                        {
                            if (!string.IsNullOrEmpty(pcSimFile) && !pcSimFile.StartsWith("Preset"))
                            {
                                string pcFilePath = Path.Combine(AppConstants.APP_PATH, "Files", "PCSim", pcSimFile + ".pcsim");
                                if (File.Exists(pcFilePath))
                                {
                                    AssignmentData ad = new AssignmentData().FromPCSimBinaryFile(pcSimFile);
                                    if (ad != null)
                                        dataList.Add(ad);
                                }
                            }
                        }
                    }
                }
                else
                {
                    dataList = ConvertDataToObservableCollection(new AssignmentDataRepository().GetInactiveAssignmentDataList(), false);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetJobDataList [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return dataList;
        }

        /// <summary>
        /// Refreshes each status from its LogData and returns only those still to be shown. The
        /// input objects are changed in place. Entries whose LogData is missing, or whose job is
        /// not active, are dropped. If an exception occurs, the entries accepted before it are
        /// returned.
        /// </summary>
        public List<LogDataUploadStatus> UpdateLogDataUploadStatusList(List<LogDataUploadStatus> dataList)
        {
            List<LogDataUploadStatus> tempDataList = new List<LogDataUploadStatus>();
            try
            {
                if (dataList != null && dataList.Count > 0)
                {
                    foreach (LogDataUploadStatus logDataUploadStatus in dataList)
                    {
                        // Each status names the database its log lives in, so the repository is
                        // opened against that database.
                        LogData ld = new LogDataRepository(_configManagerService.Environment, logDataUploadStatus.DatabaseName).GetLogDataByLogDataId(logDataUploadStatus.LogDataId);
                        if (ld != null)
                        {
                            // Activity is checked by ApplicationDataId through IsJobActive.
                            // Statuses of jobs that are not active are dropped without being
                            // updated.
                            if (IsJobActive(ld.ApplicationDataId))
                            {
                                logDataUploadStatus.RecordCount = ld.LastSaveIndex;

                                // LastModified only moves forward: the stored value is replaced
                                // only by a later one.
                                if (ld.LastModified > logDataUploadStatus.LastModified)
                                    logDataUploadStatus.LastModified = ld.LastModified;

                                if (ld.LastSyncIndex > 0)
                                {
                                    // Integer percentage of saved records already synced. For
                                    // example, 37 synced of 50 saved gives 3700 / 50 = 74. When
                                    // LastSyncIndex is 0, the existing UploadPercent is kept.
                                    logDataUploadStatus.UploadPercent = Math.Abs(ld.LastSyncIndex * 100 / ld.LastSaveIndex);
                                }

                                // Active logs are listed only when they are on ActiveLogDataDB.
                                // Inactive logs are listed only until they reach 100 percent.
                                if ((ld.IsActive && logDataUploadStatus.DatabaseName.Equals(ActiveLogDataDB.DatabaseName)) || (!ld.IsActive && logDataUploadStatus.UploadPercent < 100))
                                {
                                    tempDataList.Add(logDataUploadStatus);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : UpdateLogDataUploadStatusList [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }
            return tempDataList;
        }

        /// <summary>
        /// Returns false for Guid.Empty without querying, and also returns false when the query
        /// throws.
        /// </summary>
        public bool IsJobActive(Guid applicationDataId)
        {
            bool result = false;
            try
            {
                if (!applicationDataId.Equals(Guid.Empty))
                {
                    // Job activity is always checked in the "FentenorData" database, whichever
                    // database holds the log record.
                    result = new LogDataRepository(_configManagerService.Environment, "FentenorData").IsJobActiveByApplicationDataId(applicationDataId);
                }
            }
            catch (Exception ex)
            {
                result = false;
                string messageLog = string.Format("{0} : Failed  : IsJobActive [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Builds a name of the form UnitSerialNumber_yyMMdd_n from the local date, where n is the
        /// lowest counter from 0 upward that no existing job uses. In simulator mode no lookup is
        /// made, and counter 0 is always used. Returns an empty string if an exception occurs.
        /// </summary>
        public string GetNewJobName()
        {
            string newJobName = string.Empty;
            try
            {
                int newTaskNumber = 0;
                string dateTime = (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("yyMMdd");
                string taskName = string.Format("{0}_{1}_{2}", UnitSerialNumber, dateTime, newTaskNumber);
                if (!_configManagerService.PCSimulatorMode)
                {
                    bool jobFound = JobExistByName(taskName);
                    while (jobFound)
                    {
                        // Example: if the _0 and _1 names exist, the loop checks _1, then _2, and
                        // returns the _2 name. Once the counter has reached 10000 and that name is
                        // also taken, the limit is logged and the loop stops, returning the _10000
                        // name.
                        if (newTaskNumber >= 10000)
                        {
                            taskName = string.Format("{0}_{1}_{2}", UnitSerialNumber, dateTime, newTaskNumber.ToString());
                            string messageLog = string.Format("{0} : Failed  : GetNewJobName [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                            _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, "Reach 10K counter in GetNewJobName"));
                            break;
                        }
                        else
                        {
                            newTaskNumber++;
                            taskName = string.Format("{0}_{1}_{2}", UnitSerialNumber, dateTime, newTaskNumber.ToString());
                            jobFound = JobExistByName(taskName);
                        }
                    }
                    newJobName = taskName;
                }
                else
                {
                    newJobName = string.Format("{0}_{1}_{2}", UnitSerialNumber, dateTime, newTaskNumber);
                }
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : GetNewJobName [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }

            return newJobName;
        }

        /// <summary>
        /// True only when three checks pass: the mark's assignment data exists by id, a job named
        /// JobName exists, and LogDataId exists in the database chosen by
        /// GetDatabaseNameByLogDataId. Each check runs only if the one before it passed. Always
        /// false in simulator mode.
        /// </summary>
        public bool MarkExist(Mark mark)
        {
            bool result = false;
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    bool jobLogExist = new AssignmentDataRepository().AssignmentDataExistById(mark.AssignmentDataId);
                    if (jobLogExist)
                        jobLogExist = new AssignmentDataRepository().GetJobExistByName(mark.JobName);

                    if (jobLogExist)
                        jobLogExist = new LogDataRepository(_configManagerService.Environment, GetDatabaseNameByLogDataId(mark.LogDataId)).LogDataExistById(mark.LogDataId);

                    if (jobLogExist)
                        result = jobLogExist;
                }
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : MarkExist [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Stores the swathing as new log data in the active database through CreateOphanLogData,
        /// filling in company and aircraft ids from the assignment repository. It then registers
        /// the new LogDataId with SetLogDataDatabaseList. Returns false in simulator mode, for a
        /// null swathing, or when creation fails.
        /// </summary>
        public bool AddSwathingToJob(Guid assignmentDataId, Guid applicationDataId, Swathing swathing, List<Guid> activePolys)
        {
            bool result = false;
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    Guid companyId = Guid.Empty;
                    Guid aircraftId = Guid.Empty;
                    Guid logDataId = Guid.Empty;

                    new AssignmentDataRepository().GetCompanyIdAndAircraftId(ref companyId, ref aircraftId);

                    if (swathing != null)
                    {
                        result = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).CreateOphanLogData(applicationDataId, swathing, activePolys, companyId, aircraftId, ref logDataId);
                        // The index entry is written only when creation succeeded and returned a
                        // non-empty id through the ref parameter.
                        if (result && !logDataId.Equals(Guid.Empty))
                            SetLogDataDatabaseList(logDataId, assignmentDataId, applicationDataId, false);
                    }
                }
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : AddSwathingToLogData [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Loads the last swathing settings stored for the given log and dataIndex, from the
        /// database that holds the log, and deserializes them. Returns null in simulator mode, when
        /// nothing is stored, or on error.
        /// </summary>
        public Swathing GetSwathingByLogDataId(Guid logDataId, int dataIndex)
        {
            Swathing swathing = null;
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    LogSettingProfile logSettingProfile = new LogDataRepository(_configManagerService.Environment, GetDatabaseNameByLogDataId(logDataId)).LoadLastSwathingByLogId(logDataId, dataIndex);

                    // The three pattern values of a freshly built Swathing are captured before
                    // loading. Each loaded value is later passed with its fresh counterpart to
                    // SLDouble.RestoreUponLoad and replaced by the result.
                    SLDouble patternLiquidVolume = new Swathing().PatternLiquidVolume;
                    SLDouble patternDryGateWeight = new Swathing().PatternDryGateWeight;
                    SLDouble patternDryMeteredWeight = new Swathing().PatternDryMeteredWeight;

                    if (logSettingProfile != null)
                        swathing = logSettingProfile.SerializedData.FromBinaryString<Swathing>();

                    if (swathing != null)
                    {
                        // UpdateSwathing runs first, so the pattern values it returns are the ones
                        // combined with the fresh values below.
                        swathing = Swathing.UpdateSwathing(swathing);
                        swathing.PatternLiquidVolume = SLDouble.RestoreUponLoad(swathing.PatternLiquidVolume, patternLiquidVolume);
                        swathing.PatternDryGateWeight = SLDouble.RestoreUponLoad(swathing.PatternDryGateWeight, patternDryGateWeight);
                        swathing.PatternDryMeteredWeight = SLDouble.RestoreUponLoad(swathing.PatternDryMeteredWeight, patternDryMeteredWeight);
                    }
                }
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : LoadJobsSetup [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }
            return swathing;
        }

        /// <summary>
        /// Uses the same lookup as GetSwathingByLogDataId, but for the application offset profile,
        /// which is deserialized with no further adjustment. Returns null in simulator mode, when
        /// no profile exists, or on error.
        /// </summary>
        public ApplicationOffsetData GetApplicationOffsetByLogDataId(Guid logDataId, int dataIndex)
        {
            ApplicationOffsetData data = null;
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    LogSettingProfile logSettingProfile = new LogDataRepository(_configManagerService.Environment, GetDatabaseNameByLogDataId(logDataId)).LoadLastApplicationOffsetByLogId(logDataId, dataIndex);
                    if (logSettingProfile != null)
                        data = logSettingProfile.SerializedData.FromBinaryString<ApplicationOffsetData>();
                }
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : GetApplicationOffsetByLogDataId [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }
            return data;
        }

        /// <summary>
        /// Unlike most methods here, this one queries the repository in simulator mode too. It
        /// returns false when the query throws.
        /// </summary>
        public bool JobOnCloud(Guid dataId)
        {
            bool result = false;
            try
            {
                result = new AssignmentDataRepository().JobOnCloudById(dataId);
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : JobExistByName [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Returns false in simulator mode without a lookup, and also false when the lookup throws.
        /// Callers therefore cannot tell a missing job from a failed check.
        /// </summary>
        public bool JobExistByName(string jobName)
        {
            bool result = false;
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    result = new AssignmentDataRepository().GetJobExistByName(jobName);
                }
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : JobExistByName [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Upgrades a loaded JobsSetupModel to DBVersion 2 and saves it only if something changed.
        /// Example: version 0 becomes 1, then gets ImportAsFlex false, then is set to 2; version 1
        /// gets ImportAsFlex false and becomes 2; version 2 is left alone. Any other version,
        /// including a higher one, is rewritten as 2 and saved. A null model throws on the first
        /// check, and the exception is only logged.
        /// </summary>
        public void UpdateJobsSetup(JobsSetupModel data)
        {
            try
            {
                bool editData = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    editData = true;
                }

                if (data.DBVersion < 2)
                {
                    data.ImportAsFlex = false;
                    editData = true;
                }

                if (data.DBVersion != 2)
                {
                    data.DBVersion = 2;
                    editData = true;
                }

                if (editData)
                    SaveJobsSetup(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateJobsSetup [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// In simulator mode, returns the model read from the JobsSetupModel file. Otherwise,
        /// returns the active JobsSetup profile deserialized from its JsonData. With no profiles,
        /// the default new model is returned. If profiles exist but none is active, FirstOrDefault
        /// yields null, the member access throws, and the default model is returned after logging.
        /// </summary>
        public JobsSetupModel LoadJobsSetup()
        {
            var data = new JobsSetupModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data = new JobsSetupModel().FromPCSimBinaryFile("JobsSetupModel");
                }
                else
                {
                    var setupProfileList = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.JobsSetup);
                    if (setupProfileList.Count > 0)
                        data = setupProfileList.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<JobsSetupModel>();
                }
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : LoadJobsSetup [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }
            return data;
        }

        /// <summary>
        /// In simulator mode, the model is written with ToPCSimBinaryFile under the name
        /// JobsSetupModel, which LoadJobsSetup reads in that mode. The method then returns false,
        /// because result is set only on the repository path. Otherwise, it saves an active
        /// JobsSetup profile keyed by data.Id, whose JsonData holds the model's binary string, the
        /// form LoadJobsSetup reads back.
        /// </summary>
        public bool SaveJobsSetup(JobsSetupModel data)
        {
            bool result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("JobsSetupModel");
                }
                else
                {
                    SetupProfile sp = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Jobs Setup Model",
                        ProfileType = E_ProfileType.JobsSetup,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    result = new SetupProfileRepository().SaveSetupProfile(sp);
                }
            }
            catch (Exception ex)
            {
                string messageLog = string.Format("{0} : Failed  : SaveJobsSetup [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(messageLog, string.Format("{0} : Exception : {1}.", messageLog, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Passes the description to the mapping repository and returns its result. Returns null in
        /// simulator mode or on error.
        /// </summary>
        public CanadianLegalLandDescription GetCanadianLegalLandDescription(CanadianLegalLandDescription clld)
        {
            CanadianLegalLandDescription newCLLD = null;
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                    newCLLD = new MappingRepository().GetCanadianLegalLandDescription(clld);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetCanadianLegalLandDescription [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return newCLLD;
        }
    }
}
