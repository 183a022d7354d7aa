/*
 * Writes simulator setup profiles to binary files, keeps a rolling series of numbered log-data
 * databases, and reads unit, company, cloud and logged data for the rest of the service.
 * GetActiveLogDataDB picks the active log database, reads sizes and starts a timer.
 * GetLogDataDBSize compares the active database with the configured limit and hands rollover to
 * CreateNewLogDataDB on a background task, guarded by the CreatingNewDB flag. Queries either loop
 * over DatabaseNameList or pick one database by log id. AddDataToQueue routes samples into typed
 * queues and commits whenever the GPS queue count reaches a multiple of fifty. Each public method
 * logs its own exceptions through _loggingService instead of rethrowing.
 */
using FenteNor.Repository;
using FenteNor.Repository.Migrations;
using Fentenor.CloudAPIEngine;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {
        #region Public Methods

        /// <summary>
        /// Save PC-Sim setup profiles
        /// </summary>
        /// <param name="setupProfile"></param>
        /// <returns></returns>
        public bool SavePCSimSetupProfiles(SetupProfile setupProfile)
        {
            // Nothing later in the body assigns res again, so the method returns false whatever
            // profile type arrives and whether or not a file was written.
            bool res = false;

            try
            {
                // Each handled profile type decodes JsonData with FromBinaryString into its model
                // class and writes it with ToPCSimBinaryFile under a name equal to that class
                // name. Types with an empty case, and the default branch, write nothing. A new
                // profile type needs both its decode type and its matching file name added here.
                switch (setupProfile.ProfileType)
                {
                    case E_ProfileType.ApplicationBCProductSetting:
                        break;
                    case E_ProfileType.ApplicationManifest:
                        break;
                    case E_ProfileType.ApplicationManifestDetail:
                        break;
                    case E_ProfileType.ApplicationDryGate:
                        // A failed decode or write throws into the catch below, which logs the
                        // failure without rethrowing, so the caller gets no signal beyond the log
                        // file.
                        var applicationFlowControlDryGateModel = setupProfile.JsonData.FromBinaryString<ApplicationFlowControlDryGateModel>();
                        applicationFlowControlDryGateModel.ToPCSimBinaryFile<ApplicationFlowControlDryGateModel>("ApplicationFlowControlDryGateModel");
                        break;
                    case E_ProfileType.ApplicationFlowControl:
                        var applicationFlowControlModel = setupProfile.JsonData.FromBinaryString<ApplicationFlowControlModel>();
                        applicationFlowControlModel.ToPCSimBinaryFile<ApplicationFlowControlModel>("ApplicationFlowControlModel");
                        break;
                    case E_ProfileType.ApplicationFlowControlInletSetting:
                        break;
                    case E_ProfileType.ApplicationLiquid:
                        var applicationFlowControlLiquidModel = setupProfile.JsonData.FromBinaryString<ApplicationFlowControlLiquidModel>();
                        applicationFlowControlLiquidModel.ToPCSimBinaryFile<ApplicationFlowControlLiquidModel>("ApplicationFlowControlLiquidModel");
                        break;
                    case E_ProfileType.ApplicationFire:
                        var applicationFlowControlFireModel = setupProfile.JsonData.FromBinaryString<ApplicationFlowControlFireModel>();
                        applicationFlowControlFireModel.ToPCSimBinaryFile<ApplicationFlowControlFireModel>("ApplicationFlowControlFireModel");
                        break;
                    case E_ProfileType.ApplicationFlowControlTiger2Setting:
                        break;
                    case E_ProfileType.ApplicationFlowControlUltraBlockSetting:
                        break;
                    case E_ProfileType.ApplicationTaskItem:
                        break;
                    case E_ProfileType.ApplicationSetting:
                        break;
                    case E_ProfileType.LastService:
                        break;
                    case E_ProfileType.SprayManagerSetting:
                        break;
                    case E_ProfileType.AdvancedUnlocks:
                        var advancedUnlocksModel = setupProfile.JsonData.FromBinaryString<AdvancedUnlocksModel>();
                        advancedUnlocksModel.ToPCSimBinaryFile<AdvancedUnlocksModel>("AdvancedUnlocksModel");
                        break;
                    case E_ProfileType.AdvancedVisibility:
                        var advancedVisibilityModel = setupProfile.JsonData.FromBinaryString<AdvancedVisibilityModel>();
                        advancedVisibilityModel.ToPCSimBinaryFile<AdvancedVisibilityModel>("AdvancedVisibilityModel");
                        break;
                    case E_ProfileType.ApplicationDataLogSetting:
                        break;
                    case E_ProfileType.AutoPilotOptionSetting:
                        break;
                    case E_ProfileType.DevicesCOMPorts:
                        var comPortDevicesModel = setupProfile.JsonData.FromBinaryString<COMPortDevicesModel>();
                        comPortDevicesModel.ToPCSimBinaryFile<COMPortDevicesModel>("COMPortDevicesModel");
                        break;
                    case E_ProfileType.Company:
                        break;
                    case E_ProfileType.CompanyUnlock:
                        break;
                    case E_ProfileType.DataLayer:
                        break;
                    case E_ProfileType.DateTimeSetting:
                        break;
                    case E_ProfileType.DepthMapping:
                        break;
                    case E_ProfileType.DisplayLanguage:
                        var displayedLanguageModel = setupProfile.JsonData.FromBinaryString<DisplayedLanguageModel>();
                        displayedLanguageModel.ToPCSimBinaryFile<DisplayedLanguageModel>("DisplayedLanguageModel");
                        break;
                    case E_ProfileType.FieldBookSetting:
                        break;
                    case E_ProfileType.DisplayHotKeys:
                        var hotKeysModel = setupProfile.JsonData.FromBinaryString<HotKeysModel>();
                        hotKeysModel.ToPCSimBinaryFile<HotKeysModel>("HotKeysModel");
                        break;
                    case E_ProfileType.LanguageCodes:
                        break;
                    case E_ProfileType.DisplayScreenControl:
                        var screenControlModel = setupProfile.JsonData.FromBinaryString<ScreenControlModel>();
                        screenControlModel.ToPCSimBinaryFile<ScreenControlModel>("ScreenControlModel");
                        break;
                    case E_ProfileType.DisplayScreenDisplay:
                        var screenDisplaysModel = setupProfile.JsonData.FromBinaryString<ScreenDisplaysModel>();
                        screenDisplaysModel.ToPCSimBinaryFile<ScreenDisplaysModel>("ScreenDisplaysModel");
                        break;
                    case E_ProfileType.LightbarDisplay:
                        var lightbarDisplaysModel = setupProfile.JsonData.FromBinaryString<LightbarDisplaysModel>();
                        lightbarDisplaysModel.ToPCSimBinaryFile<LightbarDisplaysModel>("LightbarDisplaysModel");
                        break;
                    case E_ProfileType.LightbarSetup:
                        var lightbarSetupModel = setupProfile.JsonData.FromBinaryString<LightbarSetupModel>();
                        lightbarSetupModel.ToPCSimBinaryFile<LightbarSetupModel>("LightbarSetupModel");
                        break;
                    case E_ProfileType.LogSetting:
                        break;
                    case E_ProfileType.MappingSetup:
                        var mappingSetupModel = setupProfile.JsonData.FromBinaryString<MappingSetupModel>();
                        mappingSetupModel.ToPCSimBinaryFile<MappingSetupModel>("MappingSetupModel");
                        break;
                    case E_ProfileType.PatternStartPointUnLock:
                        break;
                    case E_ProfileType.PatternSwathPattern:
                        var patternSwathPatternModel = setupProfile.JsonData.FromBinaryString<PatternSwathPatternModel>();
                        patternSwathPatternModel.ToPCSimBinaryFile<PatternSwathPatternModel>("PatternSwathPatternModel");
                        break;
                    case E_ProfileType.PatternSwathSwath:
                        var patternSwathSwathModel = setupProfile.JsonData.FromBinaryString<PatternSwathSwathModel>();
                        patternSwathSwathModel.ToPCSimBinaryFile<PatternSwathSwathModel>("PatternSwathSwathModel");
                        break;
                    case E_ProfileType.FentenorCloudVariable:
                        break;
                    case E_ProfileType.UnlockSerial:
                        break;
                    case E_ProfileType.RetentionItems:
                        var retentionItemsModel = setupProfile.JsonData.FromBinaryString<RetentionItemsModel>();
                        retentionItemsModel.ToPCSimBinaryFile<RetentionItemsModel>("RetentionItemsModel");
                        break;
                    case E_ProfileType.FentenorCloudFieldCompanyUser:
                        break;
                    case E_ProfileType.SVDeviceDataCard:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The timestamp is UTC shifted by CurrentStatus.UTCOffset, the same
                // offset-adjusted time every log message in this file uses.
                _logMessage = String.Format("{0} : Failed  : SavePCSimSetupProfiles [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return res;
        }
        /// <summary>
        /// Get Active Log Data DB
        /// </summary>
        public void GetActiveLogDataDB()
        {
            // Order matters here: ActiveLogDataDB must be resolved before GetLogDataDBSize runs,
            // because that method decides from it whether to create a database or measure the
            // current one. The size timer starts last, after both sizes have been read once.
            try
            {
                // Get Active Log Data DB From Current Data
                ActiveLogDataDB = new DatabaseObjectRepository().GetActiveLogDataDB();

                // Using Local File If Current Data Is Not Available
                if (ActiveLogDataDB == null)
                    ActiveLogDataDB = MigrateActiveLogDataDatabase();

                // Main DB Size
                GetMainDBSize();

                // Log DB Size
                GetLogDataDBSize();

                // Database Status
                MainDBStatus = "ONLINE";
                // Both statuses are set to ONLINE whenever execution reaches this point. The two
                // size calls above catch their own exceptions, so a failed size read does not stop
                // this point being reached.
                LogDataDBStatus = "ONLINE";

                // Start Database Size Timer
                InitializeDatabaseSizeTimer();
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetActiveLogDataDB [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }
        /// <summary>
        /// Get Main DB Size
        /// </summary>
        public void GetMainDBSize()
        {
            try
            {
                // The main database size comes from DisplayRepository, separately from the log
                // database size. On failure MainDBSize keeps its previous value.
                MainDBSize = new DisplayRepository().GetDatabaseSize();
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetMainDatabaseSize [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }
        /// <summary>
        /// Get Log Data DB Size
        /// </summary>
        public void GetLogDataDBSize()
        {

            // seqId stays 0 unless temporary thread logging starts. c captures the call counter
            // before the increment, so the start and stop entries carry the same number.
            int seqId = 0;
            var c = callGLDDBS;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callGLDDBS++;             //  Temporary logging for investigation.
                    LoggingService.StartThreadLog(out seqId, c, "GetLogDataDBSize", CODE_FILE, true);
                }

                // doCrat decides whether a rollover runs. sequence is the number handed to
                // CreateNewLogDataDB and becomes part of the new database name.
                bool doCrat = false;
                int sequence = 0;

                if (ActiveLogDataDB == null)
                {
                    // With no active database, sequence stays 0, so the first database is named
                    // FentenorLogData_0.
                    doCrat = true;         // Create new DB if no DBs have been created yet.
                }
                else
                {
                    // Get Log Data DB Size.  Check DB if it fails.

                    try
                    {
                        // If this read throws, LogDataDBSize keeps its last value and the limit
                        // check below still runs on it. A repair is started only when one is not
                        // already in progress.
                        LogDataDBSize = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName).GetDatabaseSize();
                    }
                    catch
                    {
                        if (!_checkAndRepairingDatabase)
                            CheckAndRepairDatabaseAsync();
                    }


                    // Create new DB if size has been exceeded.

                    if (LogDataDBSize > _configManagerService.LogDataDBSizeLimit)
                    {
                        // The next database takes the following sequence number. For example, an
                        // active sequence 3 that is over the limit leads to FentenorLogData_4.
                        sequence = ActiveLogDataDB.Sequence + 1;
                        // The comparison is strict: with a limit of 500 and a measured size of 512
                        // a new database is requested, while a size of exactly 500 leaves the
                        // active one in place.
                        doCrat = true;
                    }
                }

                // Creation runs on a thread-pool task that is not awaited, so this method returns
                // before the new database exists. Any exception there is handled inside
                // CreateNewLogDataDB.
                if (doCrat)
                    Task.Run(() => CreateNewLogDataDB(sequence));

            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetLogDataDBSize [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            finally
            {
                // The stop call also runs when seqId is non-zero, so a thread log started here is
                // closed even if TemporaryLogAll was switched off in the meantime.
                if (CurrentStatus.TemporaryLogAll || seqId != 0)
                    LoggingService.StopThreadLog(seqId, c, "GetLogDataDBSize", CODE_FILE, true);
            }
        }
        /// <summary>
        /// Create New Log Data DB
        /// </summary>
        private void CreateNewLogDataDB(int sequence)
        {
            // Overlapping calls return at once while a creation is in progress, so repeated size
            // checks during a slow creation do not start a second database. A call rejected here
            // never touches the flag owned by the running call.
            if (CreatingNewDB) return;

            int seqId = 0;
            var c = callCNLDDB;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callCNLDDB++;             //  Temporary logging for investigation.
                    LoggingService.StartThreadLog(out seqId, c, "CreateNewLogDataDB", CODE_FILE, true);
                }

                // From here on the flag marks the creation as in progress; it is cleared in the
                // catch and again after the finally block.
                CreatingNewDB = true;

                // Create DB

                var tempDB = new DatabaseObject { ActiveState = E_ActiveState.Active, Sequence = sequence, DatabaseName = String.Format("{0}_{1}", "FentenorLogData", sequence) };
                // The name is built from the sequence, so sequence 2 gives FentenorLogData_2. The
                // database is created and initialized under that name before any settings are
                // applied to it.
                DatabaseInitializer.InitializeFentenorLogDataDatabase(_configManagerService.Environment, tempDB.DatabaseName);

                // Settings DB

                new LogDataRepository(_configManagerService.Environment, tempDB.DatabaseName).SetSimpleRecovery(tempDB.DatabaseName);
                // Simple recovery and the default size are applied to the new database before its
                // size is first read, so the reading below reflects those settings.
                new LogDataRepository(_configManagerService.Environment, tempDB.DatabaseName).SetDatabaseDefaultSize(tempDB.DatabaseName);

                // Reading the size now resets LogDataDBSize to the new database's size, so until
                // the next check it no longer reports the full database that triggered the
                // rollover.
                LogDataDBSize = new LogDataRepository(_configManagerService.Environment, tempDB.DatabaseName).GetDatabaseSize();

                // The in-memory switch happens before the record is saved, so ActiveLogDataDB
                // already names the new database even if saving the record fails. That failure is
                // swallowed by the empty catch.
                ActiveLogDataDB = tempDB;
                try
                {
                    new DatabaseObjectRepository().SaveData(ActiveLogDataDB);
                }
                catch { }

                GetLogDataDatabaseList();

                //Save To Local File
                ActiveLogDataDB.ToJsonFile(_activeLogDataDBFilePath);

            }
            catch (Exception ex)
            {
                // Clearing the flag here lets a later size check retry the creation. A repair is
                // then started unless one is already running.
                CreatingNewDB = false;

                _logMessage = string.Format("{0} : Failed  : CreateNewLogDataDB [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));

                if (!_checkAndRepairingDatabase)
                    CheckAndRepairDatabaseAsync();
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || seqId != 0)
                    LoggingService.StopThreadLog(seqId, c, "CreateNewLogDataDB", CODE_FILE, true);
            }

            // Clears the flag on the successful path. A call that returned early at the top never
            // reaches this line.
            CreatingNewDB = false;

        }
        /// <summary>
        /// Get Unit Serial Number
        /// </summary>
        public void GetUnitSerialNumber()
        {
            try
            {
                // The placeholder is set first, so both an empty unit table and a failing load
                // leave Not-Set instead of an older value.
                UnitSerialNumber = "Not-Set";
                var units = new UnitRepository().LoadAll();
                // Only the first unit returned by LoadAll is used.
                if (units != null && units.Count > 0)
                    UnitSerialNumber = units.First().SerialNumber;

            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetUnitSerialNumber [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Get Unit Data Info
        /// </summary>
        public Unit GetUnitDataInfo()
        {
            Unit res = null;

            try
            {
                // In PC simulator mode the unit table is not read and null is returned.
                if (!_configManagerService.PCSimulatorMode)
                {
                    // Picks the first unit whose UnitTypeId equals 2. With none, or on an
                    // exception, res stays null.
                    var unit = new UnitRepository().Load<Unit>(x => x.UnitTypeId.Equals(2)).FirstOrDefault();
                    if (unit != null)
                        res = unit;
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetUnitDataInfo [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return res;
        }

        /// <summary>
        /// Fentenor Cloud Unlock Verification Required
        /// </summary>
        /// <returns></returns>
        public bool FentenorCloudPINVerificationRequired()
        {
            bool res = false;

            try
            {
                // In simulator mode, and on any exception, the method reports that no verification
                // is required.
                if (!_configManagerService.PCSimulatorMode)
                {
                    res = new CompanyUnlockRepository().CloudUnlockVerificationRequired();
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : FentenorCloudUnlockVerificationRequired [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return res;
        }

        /// <summary>
        /// Get External Aircraft List
        /// </summary>
        /// <returns></returns>
        public List<ExternalAircraft> GetExternalAircraftList()
        {
            // Starts as an empty list, so a failure or an empty cloud reply returns an empty list
            // rather than null.
            List<ExternalAircraft> res = new List<ExternalAircraft>();

            try
            {
                // Get DB Company, Aircraft Id
                var aircraftId = Guid.Empty;
                // aircraftId is filled through the ref parameter together with the returned
                // company id. An empty company id skips the cloud call and returns the empty list.
                var companyId = new CompanyUnlockRepository().GetCompanyIdFromUnlock(ref aircraftId);

                // Connect Cloud
                if (!companyId.Equals(Guid.Empty))
                {
                    // A new CloudApiEngine is built for each call from the configured cloud URL
                    // and logging path.
                    var cloudApiEngine = new CloudApiEngine(_configManagerService.FentenorCloudUrl, _configManagerService.LoggingFilePath);
                    var externalAircraftList = cloudApiEngine.GetExternalAircraftList(companyId);
                    if (externalAircraftList != null && externalAircraftList.Count > 0)
                    {
                        // This unit's own aircraft is dropped and the rest are sorted by tail
                        // number. For example, aircraft A, B (own) and C with tails N3, N1 and N2
                        // give C then A.
                        res = externalAircraftList.Where(a => !a.AircraftId.Equals(aircraftId)).OrderBy(a => a.TailNumber).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetExternalAircraftList [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return res;
        }
        /// <summary>
        /// Get Log Data List By Id
        /// </summary>
        /// <param name="dataId"></param>
        /// <returns></returns>
        public List<LogData> GetLogDataListById(Guid dataId)
        {
            var res = new List<LogData>();

            try
            {
                // In simulator mode no database is read and an empty list is returned.
                if (!_configManagerService.PCSimulatorMode)
                {
                    // Every database in DatabaseNameList is queried by assignment data id, so
                    // entries split across rolled-over databases are all gathered. Results are
                    // appended in list order before the final sort.
                    foreach (var item in DatabaseNameList)
                    {
                        var logdataList = new LogDataRepository(_configManagerService.Environment, item).GetLogDataListByAssigmentDataId(dataId);
                        if (logdataList != null && logdataList.Count > 0)
                            res.AddRange(logdataList);
                    }
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetLogDataListById [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            // Sorting runs after the catch, so if a later database throws, the entries already
            // gathered from earlier databases are still returned, ordered by CreatedDate.
            var newRes = res.OrderBy(a => a.CreatedDate).ToList();
            return newRes;
        }

        /// <summary>
        /// Get Data Count
        /// </summary>
        /// <param name="logDataId"></param>
        /// <returns></returns>
        public int GetDataCount(Guid logDataId)
        {
            int res = 0;

            try
            {
                // The count comes from AssignmentDataRepository, not from the log databases, and a
                // failure returns 0. The log message carries the log data id instead of the code
                // file name.
                res = new AssignmentDataRepository().GetDataCount(logDataId);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetDataCount [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, logDataId.ToString());
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return res;
        }

        /// <summary>
        /// Get Export Data List
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<String> GetExportDataList()
        {
            // An empty collection is returned in simulator mode and on any failure.
            ObservableCollection<String> res = new ObservableCollection<String>();

            try
            {
                if (_configManagerService.PCSimulatorMode)
                    return res;

                //Get List From Loged Data
                List<String> resTypeList = new List<string>();

                // Names are merged across all log databases with a linear Contains check that
                // keeps first-seen order. For example, lists [A, B] and [B, C] give [A, B, C].
                foreach (var databaseName in DatabaseNameList)
                {
                    var _resTypeList = new LogDataRepository(_configManagerService.Environment, databaseName).GetExportDataList();
                    if (_resTypeList != null && _resTypeList.Count > 0)
                    {
                        foreach (var item in _resTypeList)
                        {
                            if (!resTypeList.Contains(item))
                                resTypeList.Add(item);
                        }
                    }
                }

                // The conversion runs only after every database has been read, so a failure
                // partway through leaves res empty rather than partly filled.
                res = ConvertToObservableCollection(resTypeList, false);

            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetExportDataList [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return res;
        }

        /// <summary>
        /// Get Data List By LogData Id
        /// </summary>
        /// <param name="logDataId"></param>
        /// <param name="logSettingProfileType"></param>
        /// <returns></returns>
        public List<T> GetDataListByLogDataId<T>(Guid logDataId, E_LogSettingProfileType logSettingProfileType) where T : class
        {
            List<T> res = new List<T>();

            try
            {
                // GetDatabaseNameByLogDataId selects the single database for this log id, and only
                // that database is read for the given profile type. Failures return an empty list.
                res = new LogDataRepository(_configManagerService.Environment, GetDatabaseNameByLogDataId(logDataId)).GetDataListByLogDataId<T>(logDataId, logSettingProfileType);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetDataListByLogDataId [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, logDataId.ToString());
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return res;
        }

        /// <summary>
        /// Add Data To Queue
        /// </summary>
        /// <param name="assignmentData"></param>
        /// <param name="objectType"></param>
        /// <param name="logSettingProfileType"></param>
        public void AddDataToQueue<T>(AssignmentData assignmentData, T objectType, E_LogSettingProfileType logSettingProfileType) where T : class //objectType : Use with type .GetType()
        {
            // || binds looser than &&, so data for the fixed id is always dropped. Other data is
            // dropped only when the tracking input is LogReplay and SaveLogReplayData is false.
            try
            {
                //Basic Logging AssignmentData ID
                if (assignmentData.Id.Equals(new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0")) || _configManagerService.TrackingInput.Equals(E_TrackingInputSelection.LogReplay) && !SaveLogReplayData) //Log Replay TrackingInput
                    return;

                // _previousAssignmentData is set only on the first call that gets this far. Later
                // calls leave it unchanged here.
                if (_previousAssignmentData == null)
                    _previousAssignmentData = assignmentData;

                // Each case casts objectType with as, so an object of the wrong type reaches its
                // queue method as null. ApplicationData and unlisted types queue nothing.
                switch (logSettingProfileType)
                {
                    case E_LogSettingProfileType.AgLaser:
                        AddAgLaserLogDataToQueue(objectType as AgLaserLogData);
                        break;
                    case E_LogSettingProfileType.AIMMSData:
                        AddAIMMSDataToQueue(objectType as AIMMSLogData);
                        break;
                    case E_LogSettingProfileType.ApplicationData:
                        break;
                    case E_LogSettingProfileType.Applied:
                        AddAppliedDataToQueue(objectType as FlowAppliedData);
                        break;
                    case E_LogSettingProfileType.BoomPressure:
                        AddBoomPressureDataToQueue(objectType as BoomPressureData);
                        break;
                    case E_LogSettingProfileType.DryFlow:
                        AddDryFlowDataToQueue(objectType as DryFlowData);
                        break;
                    case E_LogSettingProfileType.GPS:
                        AddGPSDataToQueue(objectType as GPSData);
                        break;
                    case E_LogSettingProfileType.GPSStatus:
                        AddGPSStatusDataToQueue(objectType as GPSStatusData);
                        break;
                    case E_LogSettingProfileType.LogSettingProfile:
                        AddLogSettingProfileToQueue(objectType as LogSettingProfile);
                        break;
                    case E_LogSettingProfileType.Micronair:
                        AddMicronairDataToQueue(objectType as MicronairLogData);
                        break;
                    case E_LogSettingProfileType.SwathData:
                        AddSwathDataToQueue(objectType as SwathData);
                        break;
                    case E_LogSettingProfileType.Target:
                        AddTargetDataToQueue(objectType as FlowTargetData);
                        break;
                    default:
                        break;
                }

                if (_gpsDataQueue.Count > 0)
                {
                    int commitLimit = 50; ;
                    // A commit happens only when the GPS queue count is an exact multiple of 50,
                    // such as 50 or 100 but not 51. The log passed is the first entry with
                    // IsActive in the first application of the first task, or null if none is
                    // active.
                    if (_gpsDataQueue.Count % commitLimit == 0)
                    {
                        // Save log data
                        ProcessSaveLogData(assignmentData.TaskList[0].ApplicationList[0].LogList.Where(a => a.IsActive).FirstOrDefault(), commitLimit, true);
                    }
                }

            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : AddDataToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, logSettingProfileType.ToName());
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));

                // Any failure while routing or committing also starts a database repair unless one
                // is already running.
                if (!_checkAndRepairingDatabase)
                    CheckAndRepairDatabaseAsync();
            }

        }

        /// <summary>
        /// Get Apply GPSData List By LogData Id
        /// </summary>
        public List<GPSData> GetApplyGPSDataListByLogDataId(Guid logDataId)
        {
            List<GPSData> res = new List<GPSData>();

            try
            {
                // GPS data is loaded with LoadGPSDataApplyOnly from the single database chosen by
                // log id. Errors yield an empty list.
                res = new LogDataRepository(_configManagerService.Environment, GetDatabaseNameByLogDataId(logDataId)).LoadGPSDataApplyOnly(logDataId);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GetApplyGPSDataListByLogDataId [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, logDataId.ToString());
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return res;
        }

        /// <summary>
        /// Update Swathing Data
        /// </summary>
        public bool UpdateSwathingData(Guid logDataId)
        {
            bool res = false;

            try
            {
                var _databaseName = GetDatabaseNameByLogDataId(logDataId);
                // The log-setting profile entries are read from the same database that the updated
                // entry is saved back to below.
                var _logSettingProfileList = new LogDataRepository(_configManagerService.Environment, _databaseName).GetDataListByLogDataId<LogSettingProfile>(logDataId, E_LogSettingProfileType.LogSettingProfile);
                if (_logSettingProfileList != null && _logSettingProfileList.Count > 0)
                {
                    // The entry with the highest DataIndex is the one updated. For example,
                    // indexes 1, 4 and 2 select 4.
                    var _logSettingProfileData = _logSettingProfileList.OrderBy(a => a.DataIndex).ToList().LastOrDefault();
                    if (_logSettingProfileData != null)
                    {
                        // SerializedData is decoded as Swathing, LastModified is set to the
                        // offset-adjusted current time, and the object is re-encoded. LastModified
                        // is the only field this code changes before saving.
                        var _swathingData = _logSettingProfileData.SerializedData.FromBinaryString<Swathing>();
                        _swathingData.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                        _logSettingProfileData.SerializedData = _swathingData.ToBinaryString();
                        var saveRes = new LogDataRepository(_configManagerService.Environment, _databaseName).SaveSwathingData(_logSettingProfileData);
                    }
                }

                // res becomes true even when no profile entry exists, because this line runs
                // whether or not anything was saved. Only an exception returns false.
                res = true;

            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateSwathingData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, logDataId.ToString());
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return res;
        }


        #endregion

    }
}
