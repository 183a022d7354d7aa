/*
 * Saves, lists, loads and deletes job (assignment) data, and uses the simulator-mode flag to
 * choose between local .pcsim binary files and repository-backed databases. In simulator mode a
 * "JobList" file holds the job names and each job is stored in its own binary file. Otherwise
 * AssignmentDataRepository handles the main store and LogDataRepository handles the log database
 * named by ActiveLogDataDB. Loading a job first calls SaveLastLogDataSet and then waits while
 * CreatingNewDB is set. It copies the job into the active log database if it is missing there and
 * records the selection through SetLogDataDatabaseList. Failures are logged and swallowed so that
 * defaults are returned, and a failed load also starts a background database check and repair.
 */
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using FenteNor.Repository;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Fentenor.Plugin.Infrastructure.Constants;


namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {
        /// <summary>
        /// In simulator mode the profile goes to one fixed-name binary file, so each save replaces
        /// the last one and reports true. Otherwise the repository's own result is returned. Any
        /// exception leaves the result false.
        /// </summary>
        public bool SaveApplicationDataProfile(ApplicationDataProfile data)
        {
            var result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("ApplicationDataProfile");
                    result = true;
                }
                else
                {
                    result = new AssignmentDataRepository().SaveApplicationDataProfile(data);
                }
            }
            catch (Exception ex)
            {
                // The timestamp is UTC plus CurrentStatus.UTCOffset, the same pattern every
                // handler below uses. A short message and a detailed one holding the full
                // exception text go to the logging service.
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveJobData [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return result;
        }
        /// <summary>
        /// In simulator mode only the job's name is removed from JobList and the job's own .pcsim
        /// file stays on disk. That branch never assigns result, so it returns false. In database
        /// mode the result is the main-store delete result, and log-data cleanup follows only when
        /// that delete succeeds.
        /// </summary>
        public bool DeleteJobData(Guid dataId)
        {
            var result = false;
            try
            {

                if (_configManagerService.PCSimulatorMode)
                {
                    ObservableCollection<string> list = new ObservableCollection<string>();
                    try
                    {
                        // A missing or unreadable JobList is swallowed here, which leaves the
                        // empty list so the loop below does nothing.
                        list = new ObservableCollection<string>().FromPCSimBinaryFile<ObservableCollection<string>>("JobList");
                    }
                    catch { }
                    foreach (var item in list)
                    {
                        // Each listed job is loaded in full because the list stores names and the
                        // match has to be made on Id.
                        var data = new AssignmentData().FromPCSimBinaryFile<AssignmentData>(item);
                        if (data != null && data.Id.Equals(dataId))
                        {
                            // The item is removed from the list being enumerated, which works only
                            // because break follows straight after. Continuing the loop would make
                            // the enumerator throw. The shortened list is written back first.
                            list.Remove(item);
                            list.ToPCSimBinaryFile("JobList");
                            break;
                        }
                    }
                }
                else
                {
                    result = new AssignmentDataRepository().DeleteAssignmentDataLocal(dataId);
                    if (result)
                    {
                        List<LogDataDatabase> removedLogDataDatabaseList = new List<LogDataDatabase>();
                        // For each known log database, the job's log records are read before they
                        // are deleted, because their ids are needed afterwards to find matching
                        // LogDataDatabaseList entries.
                        foreach (var item in DatabaseNameList)
                        {
                            var logDataList = new LogDataRepository(_configManagerService.Environment, item).GetLogDataListByAssigmentDataId(dataId);
                            var r = new LogDataRepository(_configManagerService.Environment, item).DeleteAssignmentDataLocal(dataId);
                            // Entries are collected only when that database's delete returned true
                            // and it held at least one log record for the job.
                            if (logDataList != null && logDataList.Count > 0 && r)
                            {
                                foreach (var logData in logDataList)
                                {
                                    var logDataDatabase = LogDataDatabaseList.Where(a => a.LogDataId.Equals(logData.Id)).FirstOrDefault();
                                    if (logDataDatabase != null)
                                        removedLogDataDatabaseList.Add(logDataDatabase);
                                }
                            }
                        }
                        // Removal happens after the query loop so LogDataDatabaseList is not
                        // changed while it is being searched. Each entry is dropped from memory
                        // and from the repository, and the list is then written to its JSON file
                        // once.
                        if (removedLogDataDatabaseList.Count > 0)
                        {
                            foreach (var item in removedLogDataDatabaseList)
                            {
                                LogDataDatabaseList.Remove(item);
                                new DatabaseObjectRepository().DeleteLogDataDatabaseLocal(item.Id);
                            }
                            LogDataDatabaseList.ToJsonFile(_logDataDatabaseFilePath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : DeleteJobData [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return result;
        }
        /// <summary>
        /// If the repository throws, the caller gets the empty AssignmentData created at the start
        /// rather than null.
        /// </summary>
        public AssignmentData LoadDataForExportByName(string dataName)
        {
            var data = new AssignmentData();
            try
            {
                data = new AssignmentDataRepository().LoadDataForExportByName(dataName);
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadDataForExportByName [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return data;
        }
        /// <summary>
        /// flowmode and flowtype filter only the repository branch; the simulator branch ignores
        /// them. Example: a JobList of ["Preset", "Field1", ""] where only Field1.pcsim exists
        /// under Files/PCSim returns ["Field1"].
        /// </summary>
        public ObservableCollection<string> GetJobList(Fentenor.Enums.E_FlowMode flowmode, E_FlowType flowtype)
        {
            var jobList = new ObservableCollection<string>();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    // This read has no try of its own. If it throws, the outer handler logs the
                    // error and the empty list is returned.
                    var dataList = new ObservableCollection<string>().FromPCSimBinaryFile<ObservableCollection<string>>("JobList");
                    if (dataList != null && dataList.Count > 0)
                    {
                        foreach (var item in dataList)
                        {
                            if (!string.IsNullOrEmpty(item) && !item.StartsWith("Preset"))
                            {
                                var path = Path.Combine(AppConstants.APP_PATH, "Files", "PCSim", $"{item}.pcsim");
                                if (File.Exists(path))
                                    jobList.Add(item);
                            }
                        }
                    }
                }
                else
                {
                    jobList = ConvertToObservableCollection(new AssignmentDataRepository().GetLocalAssignmentDataList(false, flowmode, flowtype), false);
                    // As a side effect, listing jobs also refreshes the log-data database list.
                    GetLogDataDatabaseList();
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetJobList [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return jobList;
        }
        /// <summary>
        /// Uses the same filter as GetJobList but loads each job in full, and skips any file that
        /// deserializes to null.
        /// </summary>
        public ObservableCollection<AssignmentData> GetJobDataList(Fentenor.Enums.E_FlowMode flowmode, E_FlowType flowtype)
        {
            var jobList = new ObservableCollection<AssignmentData>();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    var dataList = new ObservableCollection<string>().FromPCSimBinaryFile<ObservableCollection<string>>("JobList");
                    if (dataList != null && dataList.Count > 0)
                    {
                        foreach (var item in dataList)
                        {
                            if (!string.IsNullOrEmpty(item) && !item.StartsWith("Preset"))
                            {
                                var path = Path.Combine(AppConstants.APP_PATH, "Files", "PCSim", $"{item}.pcsim");
                                if (File.Exists(path))
                                {
                                    var job = new AssignmentData().FromPCSimBinaryFile<AssignmentData>(item);
                                    if (job != null)
                                        jobList.Add(job);
                                }
                            }
                        }
                    }
                }
                else
                {
                    jobList = ConvertDataToObservableCollection(new AssignmentDataRepository().GetLocalAssignmentDatas(false, flowmode, flowtype), false);
                    GetLogDataDatabaseList();
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetJobDataList [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return jobList;
        }
        /// <summary>
        /// The simulator branch reads the "Preset" file. The database branch loads one fixed
        /// assignment from the main store, makes sure it exists in the active log database, and
        /// loads it with its active log data. IsPresetJob becomes true even when loading fails.
        /// </summary>
        public AssignmentData LoadPresetAssignmentData()
        {
            var data = new AssignmentData();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {

                    data = new AssignmentData().FromPCSimBinaryFile<AssignmentData>("Preset");
                }
                else
                {
                    // Called before anything else so the current log data set is saved before the
                    // new job replaces the active log data.
                    SaveLastLogDataSet();

                    Guid companyId = Guid.Empty, aircraftId = Guid.Empty, logDataId = Guid.Empty;
                    // This fixed id is the only key the preset path uses to find its assignment in
                    // the main store.
                    Guid assignmentDataId = new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0");
                    // companyId and aircraftId are filled by ref here and passed on when the
                    // active log data is loaded.
                    var assignmentDataFromCloud = new AssignmentDataRepository().LoadAssignmentDataById(assignmentDataId, ref companyId, ref aircraftId);
                    // Blocks the calling thread in 500 ms steps while CreatingNewDB is set, so
                    // ActiveLogDataDB is not used during database creation. If the flag never
                    // clears, this call does not return.
                    while (CreatingNewDB) { Thread.Sleep(500); }
                    // The copy into the log database happens only when it is missing there, which
                    // prevents a second insert of the same assignment.
                    var assignmentDataExists = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).AssignmentDataExistById(assignmentDataFromCloud.Id);
                    if (!assignmentDataExists)
                        new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).SaveAssignmentData(assignmentDataFromCloud);
                    // logDataId comes back by ref from this call and is later recorded by
                    // SetLogDataDatabaseList.
                    data = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).LoadAssignmentDataAndSetActiveLogData(assignmentDataFromCloud.Id, companyId, aircraftId, ref logDataId);

                    //Copied ApplicationDataProfile(Cloud) to Local, and Set current ApplicationDataProfile(Local) as Selected
                    data.TaskList.First().ApplicationList.First().ApplicationDataProfileList = assignmentDataFromCloud.TaskList.First().ApplicationList.First().ApplicationDataProfileList;
                    // Runs after the profile list has been replaced, so it works on the main-store
                    // profiles rather than those read from the log database.
                    SetApplicationDataProfile(data.TaskList.First().ApplicationList.First());

                    //Set AssignmentData selection
                    Guid applicationDataIdSetting = Guid.Empty;
                    // An empty ApplicationList leaves applicationDataIdSetting as Guid.Empty. The
                    // fixed assignment id is passed on regardless.
                    var applicationDataSetting = assignmentDataFromCloud.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault();
                    if (applicationDataSetting != null)
                        applicationDataIdSetting = applicationDataSetting.Id;
                    // The last argument is true for the preset path and false in LoadJobByName and
                    // SaveImportJobData.
                    SetLogDataDatabaseList(logDataId, assignmentDataId, applicationDataIdSetting, true);

                    // Both values are set only after a successful database-mode load; on an
                    // exception they keep their previous values.
                    CurrentLoggingDBName = ActiveLogDataDB.DatabaseName;
                    DataIndex = 0;
                }
            }
            catch (Exception ex)
            {

                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadPresetAssignmentData [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
                // The repair runs unawaited. The flag check stops a second repair from starting
                // while one is already in progress.
                if (!_checkAndRepairingDatabase)
                    CheckAndRepairDatabaseAsync();
            }
            // Set after the try/catch, so a failed preset load still marks the job as a preset.
            IsPresetJob = true;
            return data;
        }
        /// <summary>
        /// In simulator mode the job is written under its Name and that name is added to JobList
        /// only if it is absent, so saving again does not add a duplicate entry.
        /// </summary>
        public bool SaveJobData(AssignmentData data)
        {
            var result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile(data.Name);
                    var dataList = new ObservableCollection<string>();
                    try
                    {
                        dataList = new ObservableCollection<string>().FromPCSimBinaryFile<ObservableCollection<string>>("JobList");
                    }
                    catch{}                    
                    if (!dataList.Contains(data.Name))
                        dataList.Add(data.Name);
                    dataList.ToPCSimBinaryFile("JobList");
                    result = true;
                }
                else
                {
                    // The method reports success only when both the main-database save and the
                    // log-data update succeeded.
                    result = new AssignmentDataRepository().SaveAssignmentData(data);
                    // The update is on the left of && so it always runs, even when the main-store
                    // save failed. For example, if the main save returns false and the update
                    // returns true, the result is false and the log database is still updated.
                    result = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).UpdateAssignmentData(data) && result;
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveJobData [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return result;
        }
        /// <summary>
        /// Runs SaveJobData first. Outside simulator mode it then stores the job in the active log
        /// database and creates orphan log records for it. The final result reflects only the last
        /// CreateOphanLogData call; with three swathing items where the second fails and the third
        /// succeeds, it returns true.
        /// </summary>
        public bool SaveImportJobData(AssignmentData data)
        {
            var result = false;
            try
            {
                result = SaveJobData(data);
                if (result && !_configManagerService.PCSimulatorMode)
                {
                    result = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).SaveAssignmentData(data);
                    if (result)
                    {
                        //Create OphanLog for importing Job
                        var applicationData = data.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault();
                        // A null application leaves swathingList null. The TmpActivePolys fallback
                        // below then reads applicationData directly, so a null there raises an
                        // exception that the catch logs.
                        var swathingList = applicationData?.TmpSwathingList;
                        Guid companyId = Guid.Empty, aircraftId = Guid.Empty, outLogDataId = Guid.Empty;
                        // Company and aircraft ids come by ref from the main store and are
                        // attached to every orphan log created below.
                        new AssignmentDataRepository().GetCompanyIdAndAircraftId(ref companyId, ref aircraftId);
                        if (swathingList != null && swathingList.Count > 0)
                        {
                            foreach (var swathingItem in swathingList)
                            {
                                // Creates one orphan log per swathing item. outLogDataId is reused
                                // across iterations, and a log is registered only when the call
                                // succeeds and returns a non-empty id.
                                result = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).CreateOphanLogData(applicationData.Id, swathingItem, applicationData.TmpActivePolys, companyId, aircraftId, ref outLogDataId);
                                if (result && !outLogDataId.Equals(Guid.Empty))
                                    SetLogDataDatabaseList(outLogDataId, data.Id, applicationData.Id, false);
                            }
                        }
                        else if (applicationData.TmpActivePolys != null && applicationData.TmpActivePolys.Count > 0)
                        {
                            // With no swathing items, a single orphan log is built from the active
                            // polygons alone, passing null for the swathing item.
                            result = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).CreateOphanLogData(applicationData.Id, null, applicationData.TmpActivePolys, companyId, aircraftId, ref outLogDataId);
                            if (result && !outLogDataId.Equals(Guid.Empty))
                                SetLogDataDatabaseList(outLogDataId, data.Id, applicationData.Id, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveImportJobData [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return result;
        }
        /// <summary>
        /// In simulator mode the job comes straight from its file. In database mode it follows the
        /// same copy, load and select sequence as the preset path, but looks the job up by name.
        /// IsPresetJob becomes false even when loading fails.
        /// </summary>
        public AssignmentData LoadJobByName(string jobName)
        {
            var data = new AssignmentData();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data = new AssignmentData().FromPCSimBinaryFile<AssignmentData>(jobName);
                    if (data != null)
                    {
                        // An empty LogList in the first application gets one new active LogData,
                        // so the loaded job has an active log entry.
                        if (data.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList.Count.Equals(0))
                        {
                            var l = new LogData() { IsActive = true };
                            data.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList.Add(l);
                        }
                    }
                }
                else
                {
                    // The previous job's log data set is saved before the active log data moves to
                    // this job.
                    SaveLastLogDataSet();

                    Guid companyId = Guid.Empty, aircraftId = Guid.Empty, logDataId = Guid.Empty;
                    var assignmentDataFromCloud = new AssignmentDataRepository().LoadAssignmentDataByName(jobName, ref companyId, ref aircraftId);
                    // Waits in the same way as the preset path until CreatingNewDB clears before
                    // it touches ActiveLogDataDB.
                    while (CreatingNewDB) { Thread.Sleep(500); }
                    var assignmentDataExists = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).AssignmentDataExistById(assignmentDataFromCloud.Id);
                    if (!assignmentDataExists)
                        new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).SaveAssignmentData(assignmentDataFromCloud);
                    data = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).LoadAssignmentDataAndSetActiveLogData(assignmentDataFromCloud.Id, companyId, aircraftId, ref logDataId);

                    //Copied ApplicationDataProfile(Cloud) to Local, and Set current ApplicationDataProfile(Local) as Selected
                    data.TaskList.First().ApplicationList.First().ApplicationDataProfileList = assignmentDataFromCloud.TaskList.First().ApplicationList.First().ApplicationDataProfileList;
                    SetApplicationDataProfile(data.TaskList.First().ApplicationList.First());

                    //Set AssignmentData selection
                    Guid assignmentDataIdSetting = Guid.Empty, applicationDataIdSetting = Guid.Empty;
                    // The ?. after TaskList.FirstOrDefault() means an empty TaskList gives null
                    // here instead of throwing. Both selection ids then stay Guid.Empty, unlike
                    // the preset path, which always passes its assignment id.
                    var applicationDataSetting = assignmentDataFromCloud.TaskList.FirstOrDefault()?.ApplicationList.FirstOrDefault();
                    if (applicationDataSetting != null)
                    {
                        assignmentDataIdSetting = assignmentDataFromCloud.Id;
                        applicationDataIdSetting = applicationDataSetting.Id;
                    }
                    // false records this selection as a normal job rather than the preset.
                    SetLogDataDatabaseList(logDataId, assignmentDataIdSetting, applicationDataIdSetting, false);
                    CurrentLoggingDBName = ActiveLogDataDB.DatabaseName;
                    DataIndex = 0;
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadJobByName [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
                if (!_checkAndRepairingDatabase)
                    CheckAndRepairDatabaseAsync();
            }
            IsPresetJob = false;
            return data;
        }
        /// <summary>
        /// The repository's result is passed through unchanged, and aircraftId is updated by ref by
        /// the repository call. An exception gives false.
        /// </summary>
        public bool ResetSimulatedData(Guid logDataId, ref Guid aircraftId)
        {
            var result = false;
            try
            {
                result = new AssignmentDataRepository().ResetSimulatedData(logDataId, ref aircraftId);
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ResetSimulatedData [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return result;
        }
        /// <summary>
        /// The result is true only when the repository call returns without throwing. The
        /// parameterless SaveLogFile in finally runs whether deactivation succeeded or failed.
        /// </summary>
        public bool DeactivateCurrentSaveLog()
        {
            var result = false;
            try
            {
                try
                {
                    new AssignmentDataRepository().DeactivateCurrentSaveLog();
                    result = true;
                }
                catch (Exception ex)
                {
                    _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : DeactivateCurrentSaveLog [{CODE_FILE}].";
                    _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
                }
            }
            finally
            {
                _loggingService.SaveLogFile();
            }

            return result;
        }
        /// <summary>
        /// Only stops the timer and keeps the instance and its Tick subscription, so
        /// ActivateSaveGPSDataTimer can restart it without subscribing again.
        /// </summary>
        public void DeactivateSaveGPSDataTimer()
        {
            try
            {
                if (_saveGPSDataTimer != null)
                    _saveGPSDataTimer.Stop();
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : DeactivateSaveGPSDataTimer [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
        }
        /// <summary>
        /// Creates the timer the first time it is needed, with a 5 second interval. Later calls
        /// stop and restart it, so the next tick comes 5 seconds after the latest call.
        /// </summary>
        public void ActivateSaveGPSDataTimer()
        {
            try
            {
                if (_saveGPSDataTimer == null)
                {
                    _saveGPSDataTimer = new DispatcherTimer();
                    _saveGPSDataTimer.Interval = TimeSpan.FromSeconds(5);
                    // The handler is attached only when the timer is created, so repeated
                    // activation never adds a duplicate Tick handler that would save twice per
                    // interval.
                    _saveGPSDataTimer.Tick += SaveGPSDataTick;
                }
                else
                {
                    // Stopping before Start resets the countdown of a timer that is already
                    // running.
                    _saveGPSDataTimer.Stop();
                }
                _saveGPSDataTimer.Start();
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ActivateSaveGPSDataTimer [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
        }
        /// <summary>
        /// Reads ActiveLogDataDB.json, resets its ActiveState to None, saves it through
        /// DatabaseObjectRepository and logs success; the file itself stays. Returns null when the
        /// file is absent or deserializes to null. If saving throws after a successful read, the
        /// object read is still returned.
        /// </summary>
        private DatabaseObject MigrateActiveLogDataDatabase()
        {
            DatabaseObject activeLogDataDatabase = null;
            var activeLogDataDatabasePath = Path.Combine(AppConstants.APP_PATH, "Files", "ActiveLogDataDB.json");
            try
            {
                if (File.Exists(activeLogDataDatabasePath))
                {
                    activeLogDataDatabase = new DatabaseObject().FromJsonFile<DatabaseObject>(activeLogDataDatabasePath);
                    if (activeLogDataDatabase != null)
                    {
                        activeLogDataDatabase.ActiveState = E_ActiveState.None;
                        new DatabaseObjectRepository().SaveData(activeLogDataDatabase);
                        var successLogFile = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Success : MigrateActiveLogDataDatabase - [{activeLogDataDatabasePath}]";
                        _loggingService.SaveLogFile(successLogFile, string.Empty);


                    }
                }
            }
            catch (Exception ex)
            {
                string failedLogFile = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : MigrateActiveLogDataDatabase - [{activeLogDataDatabasePath} > {CODE_FILE}].\n Exception {ex.ToString()}";
                _loggingService.SaveLogFile(failedLogFile, $"{failedLogFile} : Exception : {ex.ToString()}.");
            }
            return activeLogDataDatabase;
        }
        /// <summary>
        /// Fire-and-forget wrapper so callers do not wait for the repair. CheckAndRepairDatabase
        /// catches its own exceptions, so none reach this async void method. Callers can only learn
        /// the state through _checkAndRepairingDatabase.
        /// </summary>
        public async void CheckAndRepairDatabaseAsync()
        {
            await CheckAndRepairDatabase();
        }
        /// <summary>
        /// Checks the main "FentenorData" database and then the active log database. For each one
        /// whose status is not "online", it logs, publishes DatabaseStatusUpdateEvent, repairs, and
        /// on success re-reads the status, logs and publishes again.
        /// </summary>
        private async Task CheckAndRepairDatabase()
        {
            // startTime stays 0 unless thread logging starts. loopCall captures the counter value
            // before the increment, so start and stop are logged under the same call number.
            var startTime = 0;
            var loopCall = callCARD;
            try
            {
                _checkAndRepairingDatabase = true;

                if (CurrentStatus.TemporaryLogAll)
                {
                    ++callCARD;
                    LoggingService.StartThreadLog(out startTime, loopCall, "CheckAndRepairDatabase", CODE_FILE, true);
                }
                // ConfigureAwait(false) lets the rest of the method run without returning to the
                // caller's context, typically on a thread-pool thread.
                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);
                MainDBStatus = GetDatabaseStatus("FentenorData");
                // The status is trimmed and lower-cased before it is compared, so " Online "
                // counts as online and any other text starts a repair.
                if (!MainDBStatus.Trim().ToLower().Equals("online"))
                {
                    var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : {"FentenorData"} database went into {MainDBStatus} mode.";
                    _loggingService.SaveLogFile(logMessage, string.Empty);
                    // The event is published before the repair and again after a successful one,
                    // so listeners see both the failed status and the repaired one.
                    _eventAggregator.GetEvent<DatabaseStatusUpdateEvent>().Publish();
                    var result = RepairDatabase("FentenorData");
                    if (result)
                    {
                        MainDBStatus = GetDatabaseStatus("FentenorData");
                        logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Success : {"FentenorData"} database repair completed. {MainDBStatus} mode.";
                        _loggingService.SaveLogFile(logMessage, string.Empty);
                        _eventAggregator.GetEvent<DatabaseStatusUpdateEvent>().Publish();
                    }
                }
                // The log database is checked even when the main database repair failed, because
                // the two checks are independent.
                LogDataDBStatus = GetDatabaseStatus(ActiveLogDataDB.DatabaseName);
                if (!LogDataDBStatus.Trim().ToLower().Equals("online"))
                {
                    var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : {ActiveLogDataDB.DatabaseName} database went into {LogDataDBStatus} mode.";
                    _loggingService.SaveLogFile(logMessage, string.Empty);
                    _eventAggregator.GetEvent<DatabaseStatusUpdateEvent>().Publish();
                    var result = RepairDatabase(ActiveLogDataDB.DatabaseName);
                    if (result)
                    {
                        LogDataDBStatus = GetDatabaseStatus(ActiveLogDataDB.DatabaseName);
                        logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Success : {ActiveLogDataDB.DatabaseName} database repair completed. {LogDataDBStatus} mode.";
                        _loggingService.SaveLogFile(logMessage, string.Empty);
                        _eventAggregator.GetEvent<DatabaseStatusUpdateEvent>().Publish();
                    }
                }
            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : CheckAndRepairDatabase [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
            finally
            {
                // The flag is cleared in finally so a run that threw does not stop LoadJobByName
                // or LoadPresetAssignmentData from starting later repairs.
                _checkAndRepairingDatabase = false;


                // A stop entry is written if thread logging is on now or a start time was recorded
                // earlier.
                if (CurrentStatus.TemporaryLogAll || startTime != 0)
                    LoggingService.StopThreadLog(startTime, loopCall, "CheckAndRepairDatabase", CODE_FILE, true);
            }
        }
        /// <summary>
        /// Turns on or off the per-sample text tracing that AddAgLaserLogDataToQueue checks.
        /// </summary>
        private void SetSaveDataInfo(bool value)
        {
            _saveDataInfoToFile = value;
        }
        /// <summary>
        /// Appends one line to a per-day file named from the offset-adjusted date in yyyyMMdd
        /// format, creating the folder if it is missing. Null or empty messages are ignored. File
        /// errors are not caught here and go to the caller.
        /// </summary>
        public void SaveDataInfoToFile(string message)
        {
            if (string.IsNullOrEmpty(message))
                return;
            var fileName = $"SaveDataInfo_Log_{(DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("yyyyMMdd")}";
            if (!Directory.Exists(@"C:\Logs\Falcon\"))
                Directory.CreateDirectory(@"C:\Logs\Falcon\");
            string filePath = Path.Combine(@"C:\Logs\Falcon\", $"{fileName}.txt");
            File.AppendAllText(filePath, $"{message}\n");
        }
        private void AddAgLaserLogDataToQueue(AgLaserLogData data)
        {
            try
            {
                // Enqueued before tracing, so a failure to write the trace file does not lose the
                // sample; that failure is caught and logged below.
                _agLaserDataQueue.Enqueue(data);
                if (_saveDataInfoToFile)
                {
                    var sBuild = $"{DateTime.UtcNow + CurrentStatus.UTCOffset:MM/dd/yyyy hh:mm:ss.ffff} : AgLaserLogData [DataIndex:{data.DataIndex} HeightAGL:{data.HeighAGL}].";
                    SaveDataInfoToFile(sBuild);
                }
            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : AddAgLaserLogDataToQueue [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }
    }
}
