/*
 * Maintains the log and setup-profile stores and persists several configuration models. It repairs
 * and checks the log databases, removes orphaned job logs and duplicate setup profiles, and reads
 * and writes setup profiles, unlock records and three advanced models. Many methods branch on
 * _configManagerService.PCSimulatorMode: they either use local simulator files or skip the work,
 * and otherwise create a fresh repository for each call. Each advanced model follows the same
 * cycle: Load deserialises the active stored profile, Update moves its DBVersion forward step by
 * step and calls Save only when something changed, and Save wraps the model in a SetupProfile.
 * Every method catches its own exceptions, logs them and returns a default value instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenteNor.Repository;
using Fentenor.Repository;
using Prism.Events;
using Fentenor.Enums;

using Fentenor.Model;
using Fentenor.Units;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Infrastructure.Constants;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {

        #region PRIVATE PROPERTIES & VARIABLES

        bool _checkAndRepairingDatabase = false;
        private AssignmentData _previousAssignmentData = null;

        /// <summary>
        /// One first-in-first-out buffer per log record type. Each buffer is created empty when the
        /// service is built and belongs to this instance.
        /// </summary>
        Queue<AgLaserLogData> _agLaserDataQueue = new Queue<AgLaserLogData>();
        Queue<AIMMSLogData> _aimmsLogDataQueue = new Queue<AIMMSLogData>();
        Queue<BoomPressureData> _boomPressureDataQueue = new Queue<BoomPressureData>();
        Queue<DryFlowData> _dryFlowDataQueue = new Queue<DryFlowData>();
        Queue<FlowAppliedData> _flowAppliedDataQueue = new Queue<FlowAppliedData>();
        Queue<FlowTargetData> _flowTargetDataQueue = new Queue<FlowTargetData>();
        Queue<GPSData> _gpsDataQueue = new Queue<GPSData>();
        Queue<GPSStatusData> _gpsStatusDataQueue = new Queue<GPSStatusData>();
        Queue<LogSettingProfile> _logSettingProfileQueue = new Queue<LogSettingProfile>();
        Queue<MicronairLogData> _micronairDataQueue = new Queue<MicronairLogData>();
        Queue<SwathData> _swathDataQueue = new Queue<SwathData>();

        #endregion PRIVATE PROPERTIES & VARIABLES End

        #region PRIVATE MEMBER VARIABLES

        /// <summary>
        /// Scratch text shared by every catch block in this file. Each failure overwrites it before
        /// handing it to the logging service, so it only ever holds the most recent failure
        /// message.
        /// </summary>
        string _logMessage = string.Empty;
        string _errorMessage = string.Empty;
        bool _saveDataInfoToFile = false;

        /// <summary>
        /// Both JSON file paths point into the Files folder under AppConstants.APP_PATH and are
        /// fixed once, when the field initialisers run during construction.
        /// </summary>
        string _activeLogDataDBFilePath = Path.Combine(AppConstants.APP_PATH, "Files", "ActiveLogDataDB.json");
        string _logDataDatabaseFilePath = Path.Combine(AppConstants.APP_PATH, "Files", "LogDataDatabase.json");

        #endregion PRIVATE MEMBER VARIABLES End

        #region PUBLIC PROPERTIES

        public bool CreatingNewDB { get; private set; } = false;

        public List<string> DatabaseNameList { get; private set; } = new List<string>();
        public string CurrentLoggingDBName { get; private set; }

        public List<LogDataDatabase> LogDataDatabaseList { get; private set; }
        public DatabaseObject ActiveLogDataDB { get; private set; }

        public double MainDBSize { get; private set; }
        public string MainDBStatus { get; private set; }
        public double LogDataDBSize { get; private set; }
        public string LogDataDBStatus { get; private set; }

        public string UnitSerialNumber { get; private set; }

        public int DataIndex { get; set; }

        public bool SaveLogReplayData { get; set; }

        public bool ShiftOffsetPaintOnly { get; set; } = true;

        public bool IsPresetJob { get; set; } = false;

        #endregion PUBLIC PROPERTIES End

        #region CONTRUCTOR

        /// <summary>
        /// The injected services are stored first because the event subscription and the database
        /// loads below call through them.
        /// </summary>
        public FalconDataService(ILoggingService loggingService, IEventAggregator eventAggregator, IConfigManagerService configManagerService)
        {
            try
            {
                _loggingService = loggingService;
                _eventAggregator = eventAggregator;
                _configManagerService = configManagerService;

                // SetSaveDataInfo is registered for LogSaveDataInfoEvent for the whole life of
                // this service, in both simulator and hardware mode.
                _eventAggregator.GetEvent<LogSaveDataInfoEvent>().Subscribe(SetSaveDataInfo);

                // On real hardware the serial number is read first, then the list of log-data
                // databases, then the active one. In simulator mode none of these lookups run, and
                // the fixed text below becomes UnitSerialNumber.
                if(!_configManagerService.PCSimulatorMode)
                {
                    GetUnitSerialNumber();
                    
                    GetLogDataDatabaseList();
                    GetActiveLogDataDB();
                }
                else
                {
                    UnitSerialNumber = "PC-Sim-Mode";
                }
            }
            catch(Exception ex)
            {
                // Constructor failures go to SaveErrorLogFile instead of the logging service and
                // are not rethrown. A failed lookup therefore leaves any later properties at their
                // defaults while the object is still created.
                SaveErrorLogFile(ex.ToString());
            }
        }

        #endregion CONSTRUCTOR End


        #region DATABASE FUNCTIONS

        /// <summary>
        /// Repairs every database type for databaseName and returns true only if each repair
        /// reports success. Returns false if any repair fails or anything throws.
        /// </summary>
        public bool RepairDatabase(string databaseName)
        {
            bool success = false;
            try
            {
                // The repository is opened on the active log database's name, while databaseName
                // is the value each repair call receives.
                LogDataRepository repository = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName);

                // Repairs run in a fixed order, and each one runs only if all earlier ones
                // succeeded. For example, if the AssignmentData repair returns false, the LogData,
                // LogSettingProfile, PrevPaths and SwathRec repairs are skipped and the method
                // returns false.
                success = repository.RepairDatabase(databaseName, (int)E_DatabaseType.Main);
                if (success)
                    success = repository.RepairDatabase(databaseName, (int)E_DatabaseType.AssignmentData);
                if (success)
                    success = repository.RepairDatabase(databaseName, (int)E_DatabaseType.LogData);
                if (success)
                    success = repository.RepairDatabase(databaseName, (int)E_DatabaseType.LogSettingProfile);
                if (success)
                    success = repository.RepairDatabase(databaseName, (int)E_DatabaseType.PrevPaths);
                if (success)
                    success = repository.RepairDatabase(databaseName, (int)E_DatabaseType.SwathRec);
            }
            catch (Exception ex)
            {
                // The timestamp is UTC shifted by CurrentStatus.UTCOffset, and every later catch
                // block in this file uses the same format. The second argument appends the full
                // exception text to the short message.
                _logMessage = String.Format("{0} : Failed  : RepairDatabase [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return success;
        }

        /// <summary>
        /// Returns the repository's status text for databaseName. If the repository cannot be
        /// opened or the query throws, the preset "OFFLINE" is returned.
        /// </summary>
        public string GetDatabaseStatus(string databaseName)
        {
            string status = "OFFLINE";
            try
            {
                LogDataRepository repository = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName);
                status = repository.GetDatabaseStatus(databaseName);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : RebuildJobEntries [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return status;
        }

        /// <summary>
        /// This is used to remove orphan logs (i.e. logs that do not have assignment id
        /// or assignment id do not exist in assignment database.
        /// </summary>
        /// <returns></returns>
        public bool RebuildJobEntries()
        {
            bool success = false;
            try
            {
                // The three stages are chained: null entries are cleared from the assignment
                // store, then from the active log database, and only after both succeed is the
                // orphan comparison run.
                AssignmentDataRepository assignmentDataRepository = new AssignmentDataRepository();
                success = assignmentDataRepository.CleanUpNullJobEntries();

                if (success)
                {
                    LogDataRepository repository = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName);
                    success = repository.CleanUpNullJobEntries();
                }

                if (success)
                {
                    // This reads the ids from both stores after their null entries are gone, so
                    // the comparison only sees real assignment ids.
                    List<Guid> idDataList1 = assignmentDataRepository.GetAllAssignmentIdList();
                    LogDataRepository repository = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName);
                    List<Guid> idDataList2 = repository.GetAllAssignmentIdList();
                    // Takes the log ids that have no match among the assignment ids. For example,
                    // assignment ids {A, B} and log ids {A, C} give invalidList {C}, so only C's
                    // log data is deleted. Contains on a list scans it once for each log id.
                    List<Guid> invalidList = idDataList2.Where(a => !idDataList1.Contains(a)).ToList();
                    if (invalidList != null && invalidList.Count > 0)
                    {
                        foreach (var item in invalidList)
                        {
                            // A new repository is opened for each deletion. The method's result
                            // reflects only the two cleanup steps, not the individual deletions.
                            LogDataRepository repository1 = new LogDataRepository(_configManagerService.Environment, ActiveLogDataDB.DatabaseName);
                            repository1.DeleteAssignmentDataLocal(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Error Logging
                _logMessage = String.Format("{0} : Failed  : RebuildJobEntries [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return success;
        }

        /// <summary>
        /// Keeps the most recently modified profile of each ProfileType and deletes all the others.
        /// Returns true when the list is empty or absent, and false only if loading or a delete
        /// throws.
        /// </summary>
        public bool RebuildSetupProfiles()
        {
            bool success = false;

            try
            {
                SetupProfileRepository repository = new SetupProfileRepository();
                List<SetupProfile> setupProfileList = repository.GetAllProfiles();

                if (setupProfileList != null && setupProfileList.Count > 0)
                {

                    // Sorting by type and then newest first puts the profile to keep at the head
                    // of each type's run. For example, profiles X modified at t3, X at t1 and Y at
                    // t2 sort to X(t3), X(t1), Y(t2) when X orders before Y.
                    List<SetupProfile> orderedList = setupProfileList.OrderBy(a => a.ProfileType).ThenByDescending(b => b.LastModified).ToList();
                    // MaxRecords is the starting marker, so the first profile in the sorted list
                    // counts as a new type and is kept.
                    E_ProfileType profileType = E_ProfileType.MaxRecords;
                    foreach (var item in orderedList)
                    {

                        // A change of type marks the newest profile of that run, which is kept.
                        // Every later profile with the same type is deleted, so in the example
                        // X(t1) is removed while X(t3) and Y(t2) remain.
                        if (profileType != item.ProfileType)
                        {
                            profileType = item.ProfileType;
                        }
                        else if (profileType == item.ProfileType)
                        {

                            repository.Delete(item.Id);
                        }
                    }
                }
                success = true;
            }
            catch (Exception ex)
            {
                // Error Logging
                _logMessage = String.Format("{0} : Failed  : RebuildSetupProfiles [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return success;
        }


        #endregion


        #region SETUP PROFILES FUNCTIONS


        /// <summary>
        /// Saves the profiles in list order, either to simulator files or through a new repository
        /// for each item. True means the loop finished without an exception. A failure partway
        /// through leaves earlier items saved and returns false, and a null list also returns
        /// false.
        /// </summary>
        public bool SaveSetupProfiles(List<SetupProfile> setupProfiles)
        {
            bool success = false;
            try
            {
                foreach (var item in setupProfiles)
                {
                    if(_configManagerService.PCSimulatorMode)
                    {
                        SavePCSimSetupProfiles(item);
                    }
                    else
                    {
                        SetupProfileRepository repository = new SetupProfileRepository();
                        repository.SaveSetupProfileByType(item, false);
                    }
                }
                success = true;
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : SaveSetupProfiles [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return success;
        }


        /// <summary>
        /// In simulator mode, or when loading throws, this returns the empty list created here.
        /// Otherwise it returns exactly what the repository's GetAllProfiles gives back.
        /// </summary>
        public List<SetupProfile> GetSetupProfileList()
        {
            List<SetupProfile> setupProfileList = new List<SetupProfile>();
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    SetupProfileRepository repository = new SetupProfileRepository();
                    setupProfileList = repository.GetAllProfiles();
                }
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : GetSetupProfileList [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return setupProfileList;
        }

        #endregion SETUP PROFILES FUNCTIONS End

        #region COMPANY UNLOCK FUNCTIONS

        /// <summary>
        /// Returns the unlock records the repository holds for unitId. In simulator mode or on an
        /// exception it returns an empty list, never null from this method itself.
        /// </summary>
        public List<CompanyUnlock> GetUnitUnlockList(Guid unitId)
        {
            List<CompanyUnlock> unitUnlockList = new List<CompanyUnlock>();
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    CompanyUnlockRepository repository = new CompanyUnlockRepository();
                    unitUnlockList = repository.GetUnitUnlockList(unitId, false);
                }
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : SaveFalconUnlock [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return unitUnlockList;
        }

        /// <summary>
        /// Hands unitId and pin to the repository's local cloud-unlock update and returns its
        /// result. It returns false without storing anything in simulator mode, and false on an
        /// exception.
        /// </summary>
        public bool UpdateFentenorCloudUnlock(Guid unitId, string pin)
        {
            bool success = false;
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    CompanyUnlockRepository repository = new CompanyUnlockRepository();
                    success = repository.UpdateLocalCloudUnlock(unitId, pin);
                }
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : SaveFalconUnlock [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return success;
        }

        #endregion COMPANY UNLOCK FUNCTIONS End


        #region FALCON UNLOCK FUNCTIONS


        /// <summary>
        /// The unlock code is stored only on real hardware, and the method returns the repository's
        /// result. Simulator mode skips storage and returns false.
        /// </summary>
        public bool SaveFalconUnlock(FalconUnlockCode falconUnlockCode)
        {
            bool success = false;
            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    CompanyUnlockRepository repository = new CompanyUnlockRepository();
                    success = repository.SaveFalconUnlock(falconUnlockCode);                    
                }
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : SaveFalconUnlock [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return success;
        }
        #endregion FALCON UNLOCK FUNCTIONS End

        #region ADVANCED SETTINGS FUNCTIONS
        /// <summary>
        /// Moves a settings model forward one schema version at a time. Each step runs only if the
        /// version is below that step, so an old model passes through every later step in turn. For
        /// example, DBVersion 2 runs steps 3 and 4, ends at 4 and is saved, while DBVersion 4
        /// changes nothing and is not saved.
        /// </summary>
        public void UpdateAdvancedSettings(AdvancedSettingsModel data, E_ScreenDisplayMode currentMode)
        {
            try
            {
                bool changed = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    changed = true;
                }
                if (data.DBVersion < 2)
                {
                    data.DBVersion = 2;
                    data.DemoADSB = false;
                    changed = true;
                }
                if (data.DBVersion < 3)
                {
                    data.DBVersion = 3;
                    switch (currentMode)
                    {
                        case E_ScreenDisplayMode.FlyingMode:
                            data.BrightnessMode = E_BrightnessMode.Flying;
                            break;
                        default:
                            data.BrightnessMode = E_BrightnessMode.MANUAL;
                            break;
                    }
                    data.BrightnessMode = E_BrightnessMode.MANUAL;
                    changed = true;
                }
                if (data.DBVersion < 4)
                {
                    data.DBVersion = 4;
                    // A newly constructed model supplies the default MaxSwathCount, so a migrated
                    // model gets the same value a fresh model starts with.
                    AdvancedSettingsModel temp = new AdvancedSettingsModel();
                    data.MaxSwathCount = temp.MaxSwathCount;
                    changed = true;
                }
                // Versions above the current one, such as 6, pass every "less than" check. They
                // are caught here, set back to 4 and saved.
                if (data.DBVersion != 4)
                {
                    data.DBVersion = 4;
                    changed = true;
                }
                // Saving only when something changed means a model already at version 4 causes no
                // repository write.
                if (changed)
                    SaveAdvancedSettings(data);
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : UpdateAdvancedSettings [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Starts from a new default model, which is what the caller gets when no profile is stored
        /// or loading throws. In simulator mode the result comes from the AdvancedSettingsModel
        /// simulator file instead.
        /// </summary>
        public AdvancedSettingsModel LoadAdvancedSettings()
        {
            AdvancedSettingsModel model = new AdvancedSettingsModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    model = new AdvancedSettingsModel().FromPCSimBinaryFile("AdvancedSettingsModel");
                }
                else
                {
                    SetupProfileRepository repository = new SetupProfileRepository();
                    // Guid.Empty and the AdvancedSettings type select the stored rows. Only the
                    // first active row is deserialised from the binary string kept in its
                    // JsonData.
                    List<SetupProfile> profileList = repository.LoadProfile(Guid.Empty, E_ProfileType.AdvancedSettings);
                    // The default threshold is copied before the model may be replaced, so
                    // RestoreUponLoad below receives both the loaded threshold and the default
                    // one.
                    SLDouble saveFlyingSpeedValue = model.FlyingSpeedThreshold.Copy();

                    if (profileList.Count > 0)
                        model = profileList.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<AdvancedSettingsModel>();

                    model.FlyingSpeedThreshold = SLDouble.RestoreUponLoad(model.FlyingSpeedThreshold, saveFlyingSpeedValue);
                    // A threshold of zero or below, such as 0.0 or -1.0, is replaced with 4.0.
                    // This check runs only on the repository path, not for simulator files.
                    if (model.FlyingSpeedThreshold.UserValue <= 0.0)
                        model.FlyingSpeedThreshold.UserValue = 4.0;
                }
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : LoadAdvancedSettings [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return model;
        }


        /// <summary>
        /// Writes the model to the AdvancedSettingsModel simulator file, or stores it as a
        /// SetupProfile row. The row reuses data.Id, is marked active and keeps the model's binary
        /// string in JsonData, which LoadAdvancedSettings later reads back with FromBinaryString.
        /// </summary>
        public bool SaveAdvancedSettings(AdvancedSettingsModel data)
        {
            bool success = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("AdvancedSettingsModel");
                }
                else
                {
                    SetupProfile profile = new SetupProfile
                    {
                        Id = data.Id,
                        ProfileName = "Advanced Settings Model",
                        ProfileType = E_ProfileType.AdvancedSettings,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    SetupProfileRepository repository = new SetupProfileRepository();
                    success = repository.SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : SaveAdvancedSettings [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return success;
        }

        #endregion ADVANCED SETTINGS FUNCTIONS End


        #region ADVANCED UNLOCKS FUNCTIONS

        /// <summary>
        /// Uses the same stepwise migration as the settings model, with 7 as the current version,
        /// and each step turns off the unlock flag it introduces. For example, DBVersion 4 runs
        /// steps 5, 6 and 7, sets ControllerDynaNavFire, NMEA_RMC and ControllerFalconLiquid to
        /// false, and is saved at 7.
        /// </summary>
        public void UpdateAdvancedUnlocks(AdvancedUnlocksModel data)
        {
            try
            {
                bool changed = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    changed = true;
                }
                if (data.DBVersion < 2)
                {
                    data.ApplicationOffsetAgDisp = false;
                    data.ApplicationOffsetLookupTable = false;
                    data.DBVersion = 2;
                    changed = true;
                }
                if (data.DBVersion < 3)
                {
                    data.Micronair = false;
                    data.DBVersion = 3;
                    changed = true;
                }
                if (data.DBVersion < 4)
                {
                    data.CanadianLegalLand = false;
                    data.DBVersion = 4;
                    changed = true;
                }
                if (data.DBVersion < 5)
                {
                    data.ControllerDynaNavFire = false;
                    data.DBVersion = 5;
                    changed = true;
                }
                if (data.DBVersion < 6)
                {
                    data.NMEA_RMC = false;
                    data.DBVersion = 6;
                    changed = true;
                }
                if (data.DBVersion < 7)
                {
                    data.ControllerFalconLiquid = false;
                    data.DBVersion = 7;
                    changed = true;
                }
                // A version above 7 matches none of the steps, so it is set back to 7 here and
                // then saved.
                if (data.DBVersion != 7)
                {
                    data.DBVersion = 7;
                    changed = true;
                }
                // Only a model that moved through at least one step, or was reset, is written back
                // through SaveAdvancedUnlocks.
                if (changed)
                    SaveAdvancedUnlocks(data);
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : UpdateAdvancedUnlocks [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Works like LoadAdvancedSettings without the threshold fix-up. It returns a default model
        /// when nothing is stored or loading throws, and in simulator mode it returns the contents
        /// of the AdvancedUnlocksModel file.
        /// </summary>
        public AdvancedUnlocksModel LoadAdvancedUnlocks()
        {
            AdvancedUnlocksModel model = new AdvancedUnlocksModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    model = new AdvancedUnlocksModel().FromPCSimBinaryFile("AdvancedUnlocksModel");
                }
                else
                {
                    SetupProfileRepository repository = new SetupProfileRepository();
                    // Selects rows by Guid.Empty and the AdvancedUnlocks type, which is the same
                    // type SaveAdvancedUnlocks writes.
                    List<SetupProfile> profileList = repository.LoadProfile(Guid.Empty, E_ProfileType.AdvancedUnlocks);
                    if (profileList.Count > 0)
                        model = profileList.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<AdvancedUnlocksModel>();
                }
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : LoadAdvancedUnlocks [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return model;
        }

        /// <summary>
        /// Uses the same storage pattern as SaveAdvancedSettings, but with the AdvancedUnlocks
        /// profile type and the AdvancedUnlocksModel simulator file name. LoadAdvancedUnlocks reads
        /// back that same type and file name.
        /// </summary>
        public bool SaveAdvancedUnlocks(AdvancedUnlocksModel data)
        {
            bool success = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("AdvancedUnlocksModel");
                }
                else
                {
                    SetupProfile profile = new SetupProfile
                    {
                        Id = data.Id,
                        ProfileName = "Advanced Unlocks Model",
                        ProfileType = E_ProfileType.AdvancedUnlocks,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    SetupProfileRepository repository = new SetupProfileRepository();
                    success = repository.SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : SaveAdvancedUnlocks [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return success;
        }

        #endregion ADVANCED UNLOCKS FUNCTIONS End

        #region ADVANCED VISIBILITIES FUNCTIONS

        /// <summary>
        /// Moves a visibility model forward stepwise to version 5, where steps 2 to 5 each clear
        /// one visibility flag. For example, DBVersion 0 passes all five steps, sets HopperMeter,
        /// ControllerFalconLiquid, ControllerTranslandFireII and FlexPattern to false, and saves
        /// the model at 5.
        /// </summary>
        public void UpdateAdvancedVisibility(AdvancedVisibilityModel data)
        {
            try
            {
                bool changed = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    changed = true;
                }
                if (data.DBVersion < 2)
                {
                    data.DBVersion = 2;
                    data.HopperMeter = false;
                    changed = true;
                }
                if (data.DBVersion < 3)
                {
                    data.DBVersion = 3;
                    data.ControllerFalconLiquid = false;
                    changed = true;
                }
                if (data.DBVersion < 4)
                {
                    data.DBVersion = 4;
                    data.ControllerTranslandFireII = false;
                    changed = true;
                }
                if (data.DBVersion < 5)
                {
                    data.DBVersion = 5;
                    data.FlexPattern = false;
                    changed = true;
                }
                // A version above 5 skips every step, so it is reset to 5 here and saved.
                if (data.DBVersion != 5)
                {
                    data.DBVersion = 5;
                    changed = true;
                }
                if (changed)
                    SaveAdvancedVisibility(data);
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : UpdateAdvancedVisibility [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Returns the active stored visibility model, or a default model when none is stored or
        /// loading throws. In simulator mode it returns the contents of the AdvancedVisibilityModel
        /// file.
        /// </summary>
        public AdvancedVisibilityModel LoadAdvancedVisibility()
        {
            AdvancedVisibilityModel model = new AdvancedVisibilityModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    model = new AdvancedVisibilityModel().FromPCSimBinaryFile("AdvancedVisibilityModel");
                }
                else
                {
                    SetupProfileRepository repository = new SetupProfileRepository();
                    // Selects rows by Guid.Empty and the AdvancedVisibility type, which is the
                    // same type SaveAdvancedVisibility writes.
                    List<SetupProfile> profileList = repository.LoadProfile(Guid.Empty, E_ProfileType.AdvancedVisibility);

                    if (profileList.Count > 0)
                        model = profileList.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<AdvancedVisibilityModel>();

                }
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : LoadAdvancedVisibility [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return model;
        }

        /// <summary>
        /// Stores the model under the AdvancedVisibility type, or in the AdvancedVisibilityModel
        /// simulator file, following the same pattern as the other two advanced models. The row
        /// keeps data.Id and is marked active so the load method finds it.
        /// </summary>
        public bool SaveAdvancedVisibility(AdvancedVisibilityModel data)
        {
            bool success = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("AdvancedVisibilityModel");
                }
                else
                {
                    SetupProfile profile = new SetupProfile
                    {
                        Id = data.Id,
                        ProfileName = "Advanced Visibility Model",
                        ProfileType = E_ProfileType.AdvancedVisibility,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    SetupProfileRepository repository = new SetupProfileRepository();
                    success = repository.SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {

                // Error Logging
                _logMessage = String.Format("{0} : Failed  : SaveAdvancedVisibility [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return success;
        }

        #endregion ADVANCED VISIBILITIES FUNCTIONS End
    }
}
