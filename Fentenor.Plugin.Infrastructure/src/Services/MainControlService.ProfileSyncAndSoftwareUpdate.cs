/*
 * Handles five jobs for the main control service. It persists two setup-profile flags as text
 * files under Files/SetupProfiles. It backs up setup profiles to the cloud API engine and restores
 * them from it. It clears database tables and files for a factory reset. It stages plugin files
 * for a manual software update, using text flag files in the Files folder and a running-process
 * check to wait for data syncing to pause. It resets AIM/MMS leg recording state. Most methods log
 * failures through _loggingService and return false or leave state unchanged rather than throwing.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        #region Setup Profile Syncing
        /// <summary>
        /// Writes the flag to SyncSetupProfiles.txt before updating SyncSetupProfiles, so the
        /// property changes only if the write succeeded. On failure the exception is logged and the
        /// property keeps its old value. Example: true is written as "True" by bool.ToString, which
        /// GetSetupProfilesSyncValue reads back with Convert.ToBoolean.
        /// </summary>
        public void SetSetupProfilesSyncValue(bool value)
        {
            try
            {
                string setupProfilesPath = Path.Combine(_appPath, "Files", "SetupProfiles");
                // File.WriteAllText does not create missing folders, so the directory must exist
                // first.
                if (!Directory.Exists(setupProfilesPath))
                    Directory.CreateDirectory(setupProfilesPath);

                string appToSyncCheck = Path.Combine(setupProfilesPath, "SyncSetupProfiles.txt");
                File.WriteAllText(appToSyncCheck, value.ToString());

                SyncSetupProfiles = value;
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : SetSetupProfilesSyncValue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));
            }
        }

        /// <summary>
        /// Loads the value saved by SetSetupProfilesSyncValue into SyncSetupProfiles. If the file
        /// is absent the property is left as it was. If the file exists but its text does not
        /// parse, the property falls back to true.
        /// </summary>
        public void GetSetupProfilesSyncValue()
        {
            try
            {
                var setupProfilesPath = Path.Combine(_appPath, "Files", "SetupProfiles", "SyncSetupProfiles.txt");
                if (File.Exists(setupProfilesPath))
                {
                    try
                    {
                        // Convert.ToBoolean on a string accepts only "true" or "false",
                        // case-insensitively. Text such as "yes", "1" or an empty file throws and
                        // lands in the inner catch.
                        SyncSetupProfiles = Convert.ToBoolean(File.ReadAllText(setupProfilesPath));
                    }
                    catch
                    {
                        SyncSetupProfiles = true;
                    }
                }
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : GetSetupProfilesSyncValue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));
            }
        }

        /// <summary>
        /// Same pattern as SetSetupProfilesSyncValue, but stores OverwriteCloudData.txt and the
        /// OverwriteCloudData property. The property changes only after the file write succeeds.
        /// </summary>
        public void SetOverwriteCloudDataValue(bool value)
        {
            try
            {
                string setupProfilesPath = Path.Combine(_appPath, "Files", "SetupProfiles");
                if (!Directory.Exists(setupProfilesPath))
                    Directory.CreateDirectory(setupProfilesPath);

                string appToSyncCheck = Path.Combine(setupProfilesPath, "OverwriteCloudData.txt");
                File.WriteAllText(appToSyncCheck, value.ToString());

                OverwriteCloudData = value;
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : SetOverwriteCloudDataValue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));
            }
        }

        /// <summary>
        /// Sends every local setup profile for this unit to the cloud in one set. Returns false
        /// when the local list is null or empty, because nothing is sent. Also returns false when
        /// an exception is logged. Otherwise it returns the result of the cloud call.
        /// </summary>
        public bool BackupSetupProfilesToCloud()
        {
            bool status = false;

            try
            {
                List<SetupProfile> setupProfileList = _falconDataService.GetSetupProfileList();
                if (setupProfileList != null && setupProfileList.Count > 0)
                {
                    // OverwriteCloudData in the outgoing set is always true here, whatever value
                    // SetOverwriteCloudDataValue has stored in the property.
                    SetupProfileSet setupProfileSet = new SetupProfileSet
                    {
                        AccessId = new Guid("00000000-0000-0000-0000-000000000000"),
                        UnitId = Unit.Id,
                        OverwriteCloudData = true,
                        SetupProfileList = setupProfileList
                    };

                    // A new engine is built on each call from the configured cloud URL and logging
                    // path; no instance is kept between calls.
                    var factory = new CloudAPIEngine.CloudApiEngine(_configManagerService.FentenorCloudUrl, _configManagerService.LoggingFilePath);
                    status = factory.SyncSetupProfiles(setupProfileSet);
                }
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : BackupSetupProfilesToCloud [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));
            }

            return status;
        }

        /// <summary>
        /// Fetches this unit's profiles from the cloud and saves them locally only if the list is
        /// non-empty. An empty or null cloud list leaves local profiles untouched and returns
        /// false.
        /// </summary>
        public bool RestoreSetupProfilesFromCloud()
        {
            bool status = false;

            try
            {
                var factory = new CloudAPIEngine.CloudApiEngine(_configManagerService.FentenorCloudUrl, _configManagerService.LoggingFilePath);
                List<SetupProfile> setupProfileList = factory.GetUnitSetupProfileList(Unit.Id);

                if (setupProfileList != null && setupProfileList.Count > 0)
                {
                    status = _falconDataService.SaveSetupProfiles(setupProfileList);
                }
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : RestoreSetupProfilesFromCloud [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));
            }

            return status;
        }
        #endregion

        #region Factory Reset

        /// <summary>
        /// Checks for a running process with that name. It returns true only while the process is
        /// running, not merely when the service is installed on disk.
        /// </summary>
        private bool IsSyncServiceInstalled()
        {
            bool status = Process.GetProcessesByName("Fentenor.Falcon.DataSyncService2").Length > 0;

            return status;
        }

        /// <summary>
        /// Truncates seven tables in a fixed order and stops at the first truncate that returns
        /// false, leaving the later tables untouched. Returns true only if all seven succeed.
        /// Tables already truncated before a failure stay empty.
        /// </summary>
        private bool FactoryResetDatabaseDataCleanup()
        {
            bool status = true;

            try
            {
                // Each truncate uses a fresh repository instance.
                bool truncated = new FenteNor.Repository.AssignmentDataRepository().TruncateTable("DatabaseObjects");

                if (truncated)
                    truncated = new FenteNor.Repository.AssignmentDataRepository().TruncateTable("LogDataDatabases");

                if (truncated)
                    truncated = new FenteNor.Repository.AssignmentDataRepository().TruncateTable("ApplicationDataProfiles");

                if (truncated)
                    truncated = new FenteNor.Repository.AssignmentDataRepository().TruncateTable("ApplicationDatas");

                if (truncated)
                    truncated = new FenteNor.Repository.AssignmentDataRepository().TruncateTable("TaskDatas");

                if (truncated)
                    truncated = new FenteNor.Repository.AssignmentDataRepository().TruncateTable("AircraftAssignments");

                if (truncated)
                    truncated = new FenteNor.Repository.AssignmentDataRepository().TruncateTable("AssignmentDatas");

                if (!truncated)
                    status = false;
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : FactoryResetDatabaseDataCleanup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));

                // Status turns false on an exception or when any truncate returns false.
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Deletes the LogDataExport and HistoricalData folders and recreates them, so they exist
        /// but are empty afterwards. It then deletes the individual marks and log-data JSON files
        /// if present. Missing items are skipped, so running it twice still returns true. An
        /// exception stops the remaining steps and returns false; deletions already done are not
        /// restored.
        /// </summary>
        private bool FactoryResetFilesCleanup()
        {
            bool status = true;

            try
            {
                // Remove LogDataExport contents
                string filePath = Path.Combine(_appPath, "Files", "LogDataExport");
                if (Directory.Exists(filePath))
                {
                    // Recursive delete removes all nested content; recreating the folder keeps the
                    // path available for code that writes into it later.
                    Directory.Delete(filePath, true);
                    Directory.CreateDirectory(filePath);
                }

                // Remove HistoricalData files
                filePath = Path.Combine(_appPath, "Files", "HistoricalData");
                if (Directory.Exists(filePath))
                {
                    Directory.Delete(filePath, true);
                    Directory.CreateDirectory(filePath);
                }

                // Remove Marks.json files
                filePath = Path.Combine(_appPath, "Files", "Marks", "Marks.json");
                if (File.Exists(filePath))
                    File.Delete(filePath);

                filePath = Path.Combine(_appPath, "Files", "Marks", "Marks_BAK.json");
                if (File.Exists(filePath))
                    File.Delete(filePath);

                // Remove LogDataExportComplete.json file
                filePath = Path.Combine(_appPath, "Files", "LogDataExportComplete.json");
                if (File.Exists(filePath))
                    File.Delete(filePath);

                // Remove LogDataExportQueue.json file
                filePath = Path.Combine(_appPath, "Files", "LogDataExportQueue.json");
                if (File.Exists(filePath))
                    File.Delete(filePath);

                // Remove LogDataUploadStatus.json file
                filePath = Path.Combine(_appPath, "Files", "LogDataUploadStatus.json");
                if (File.Exists(filePath))
                    File.Delete(filePath);

                // Remove ActiveLogDataDB.json file
                filePath = Path.Combine(_appPath, "Files", "ActiveLogDataDB.json");
                if (File.Exists(filePath))
                    File.Delete(filePath);

                // Remove LogDataDatabase.json file
                filePath = Path.Combine(_appPath, "Files", "LogDataDatabase.json");
                if (File.Exists(filePath))
                    File.Delete(filePath);
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : FactoryResetCleanupFiles [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));

                status = false;
            }

            return status;
        }
        #endregion

        #region Manual Software Update

        /// <summary>
        /// Returns true at once if the sync process is not running. Otherwise it writes "true" to
        /// PluginUpdating.txt, waits 2 s, then polls IsSyncDataRunning every 2 s.
        /// PluginUpdating.txt is left at "true" on both success and timeout in this method.
        /// </summary>
        private bool ServiceStopped()
        {
            bool status = true;

            try
            {
                if (IsSyncServiceInstalled())
                {
                    SetPluginUpdatingFlag("true");
                    Thread.Sleep(2000);

                    // Trace of the timeout: each loop pass sleeps 2 s and then increments cnt. On
                    // the 11th pass cnt becomes 11, which is greater than 10, so the loop logs and
                    // returns false. The worst case is 12 sleeps, about 24 s.
                    int cnt = 0;
                    //Waits until SyncDataRunning.txt is false or count reaches 10
                    while (IsSyncDataRunning())
                    {
                        Thread.Sleep(2000);

                        cnt += 1;

                        if (cnt > 10)
                        {
                            string messageSync = string.Format("{0} : Failed  : IsSyncDataRunning check reached 10 [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                            _loggingService.SaveLogFile(messageSync, string.Format("{0} : Exception : {1}.", messageSync, "Please check if SyncDataRunning.txt exist and set to false."));
                            status = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string messageSync = string.Format("{0} : Failed  : ServiceStopped [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(messageSync, string.Format("{0} : Exception : {1}.", messageSync, e.ToString()));

                status = false;
            }

            return status;
        }

        /// <summary>
        /// Starts from true, so the caller treats syncing as still running unless the file reads
        /// false. A missing file is logged and counts as running, which makes ServiceStopped wait
        /// until its timeout. Unparseable text also counts as running, and so does an outer
        /// exception. Only text that parses as "false" returns false.
        /// </summary>
        private bool IsSyncDataRunning()
        {
            bool status = true;

            try
            {
                var path = Path.Combine(_appPath, "Files", "SyncDataRunning.txt");
                if (File.Exists(path))
                {
                    try
                    {
                        status = Convert.ToBoolean(File.ReadAllText(path));
                    }
                    catch
                    {
                        status = true;
                    }
                }
                else
                {
                    string message = string.Format("{0} : Failed  : IsSyncDataRunning [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(message, string.Format("{0} : Exception : Missing required file for plugin update. {1}.", message, path));
                }
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : IsSyncDataRunning [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));
            }

            return status;
        }

        /// <summary>
        /// Writes the string verbatim; callers pass "true" to signal an update in progress.
        /// </summary>
        private void SetPluginUpdatingFlag(string value)
        {
            try
            {
                string path = Path.Combine(_appPath, "Files", "PluginUpdating.txt");
                File.WriteAllText(path, value);
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : SetPluginUpdatingFlag [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));
            }
        }

        /// <summary>
        /// Copies each plugin file from the offline update folder into both Versions/ForUpdate2 and
        /// a folder named after OfflineUpdateVersion. The directory creation sits outside the try,
        /// so an exception there reaches the caller instead of being logged. An empty plugin list
        /// leaves status false, so no manifest copy or cleanup happens.
        /// </summary>
        private bool CopyPluginsForUpdate(List<PluginObject> pluginList, string offlineUpdatesPath)
        {
            bool status = false;

            //Rollback folder format must be _major_minor_build
            string versionFolder = Path.Combine(_appPath, "Versions", OfflineUpdateVersion);
            string forUpdateFolder = Path.Combine(_appPath, "Versions", "ForUpdate2");

            if (!Directory.Exists(versionFolder))
                Directory.CreateDirectory(versionFolder);

            if (!Directory.Exists(forUpdateFolder))
                Directory.CreateDirectory(forUpdateFolder);

            try
            {
                foreach (var plugin in pluginList)
                {
                    string source = Path.Combine(offlineUpdatesPath, plugin.FileName);
                    string dest = Path.Combine(versionFolder, plugin.FileName);

                    try
                    {
                        // Both copies overwrite existing files. The first failing copy logs the
                        // plugin name, sets false and breaks; files copied before it stay in both
                        // folders.
                        File.Copy(source, Path.Combine(forUpdateFolder, plugin.FileName), true);
                        File.Copy(source, Path.Combine(versionFolder, plugin.FileName), true);

                        // Written after each successful plugin copy. The flag is already "true"
                        // once any plugin has copied, even if a later plugin fails.
                        SetAutoPluginUpdateFlag("true");
                        status = true;
                    }
                    catch (Exception ex)
                    {
                        string message = string.Format("{0} : Failed  : Copy Plugin File [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, plugin.FileName);
                        _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));

                        status = false;
                        break;
                    }
                }

                // AzurePlugins.json goes to both folders only after every plugin copied. If it is
                // absent from the update folder, File.Copy throws, the outer catch logs it, and
                // the method returns false.
                if (status)
                {
                    File.Copy(Path.Combine(offlineUpdatesPath, "AzurePlugins.json"), Path.Combine(versionFolder, "AzurePlugins.json"), true);
                    File.Copy(Path.Combine(offlineUpdatesPath, "AzurePlugins.json"), Path.Combine(forUpdateFolder, "AzurePlugins.json"), true);

                    // Extracted update files are cleaned up only after the manifest copies
                    // succeed.
                    if (Directory.Exists(offlineUpdatesPath))
                        CleanUpExtractSoftwareUpdates();

                    string logPath = string.Format("{0} : Success : CopyPluginsForUpdate: [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, OfflineUpdateVersion);
                    _loggingService.SaveLogFile(logPath, string.Empty);
                }
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : CopyPluginsForUpdate [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));

                status = false;
            }

            return status;
        }

        /// <summary>
        /// Builds the path from AppConstants.APP_PATH instead of the instance's _appPath.
        /// </summary>
        private void SetAutoPluginUpdateFlag(string value)
        {
            try
            {
                string autoUpdateFlag = Path.Combine(AppConstants.APP_PATH, "Files", "AutoUpdatePlugin.txt");
                File.WriteAllText(autoUpdateFlag, value);
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : SetAutoPluginUpdateFlag [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));
            }
        }

        /// <summary>
        /// Saves the currently installed version under Versions/&lt;FalconVersion&gt;. If that
        /// folder already exists, it returns true without copying anything. A folder left behind by
        /// an earlier attempt that threw partway through therefore also counts as done. Otherwise
        /// it copies the CorePlugins.json and ModulePlugins.json manifests and the plugin files. An
        /// exception is logged and returns false.
        /// </summary>
        private bool CreateRollbackVersion(List<PluginObject> pluginList)
        {
            bool status = false;

            //Rollback folder format must be _major_minor_build
            string versionFolder = Path.Combine(_appPath, "Versions", _configManagerService.FalconVersion);

            try
            {
                if (Directory.Exists(versionFolder))
                {
                    status = true;
                }
                else
                {
                    Directory.CreateDirectory(versionFolder);
                    File.Copy(Path.Combine(_appPath, "Files", "CorePlugins.json"), Path.Combine(versionFolder, "CorePlugins.json"), true);
                    File.Copy(Path.Combine(_appPath, "Files", "ModulePlugins.json"), Path.Combine(versionFolder, "ModulePlugins.json"), true);

                    // The result of the plugin copy becomes the method's result. The success line
                    // below is logged even when this returns false.
                    status = CopyPluginsFromFalcon(pluginList, versionFolder);

                    string logPath = string.Format("{0} : Success : CreateRollbackVersion: [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, _configManagerService.FalconVersion);
                    _loggingService.SaveLogFile(logPath, string.Empty);
                }
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : CreateRollbackVersion [{1} {2} {3}].", DateTime.UtcNow + CurrentStatus.UTCOffset, _configManagerService.FalconVersion, versionFolder, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));
            }

            return status;
        }

        /// <summary>
        /// Finds each plugin's installed file by its type and copies it into destinationPath,
        /// overwriting existing files. Source files that do not exist are skipped silently and
        /// still count as success. status is true after any completed pass, so an empty list
        /// returns false. Any exception stops the loop, logs the source being processed and returns
        /// false.
        /// </summary>
        private bool CopyPluginsFromFalcon(List<PluginObject> pluginList, string destinationPath)
        {
            bool status = false;
            // Declared outside the loop so the catch can log the source path that was being
            // processed when the failure happened.
            string source = string.Empty;

            try
            {
                foreach (var plugin in pluginList)
                {
                    // Default location is the app root. The type checks below override it for the
                    // four known types.
                    source = Path.Combine(_appPath, plugin.FileName);
                    string destination = Path.Combine(destinationPath, plugin.FileName);

                    if (plugin.Type.Equals(PluginType.Report))
                    {
                        source = Path.Combine(_appPath, MODULES, "LinkUnit", plugin.FileName);
                    }
                    else if (plugin.Type.Equals(PluginType.Mission))
                    {
                        source = Path.Combine(_appPath, MODULES, "AuthorizeUnit", plugin.FileName);
                    }
                    else if (plugin.Type.Equals(PluginType.MainControl))
                    {
                        source = Path.Combine(_appPath, MODULES, APP_FALCON, plugin.FileName);
                    }
                    else if (plugin.Type.Equals(PluginType.Option))
                    {
                        // Option plugin names carry their folder before the first dot.
                        // "Abc.Def.dll" resolves to source _appPath/Abc/Def.dll, while the
                        // destination keeps the full name "Abc.Def.dll". A name with no dot gives
                        // a one-element array, so tempSource[1] throws and the catch returns
                        // false.
                        string[] tempSource = plugin.FileName.Split(new[] { '.' }, 2);
                        string dllFolder = tempSource[0];
                        string fileName = tempSource[1];
                        source = Path.Combine(_appPath, dllFolder, fileName);
                    }

                    if (File.Exists(source))
                        File.Copy(source, destination, true);

                    status = true;
                }
            }
            catch (Exception e)
            {
                string message = string.Format("{0} : Failed  : CopyPluginsFromFalcon [{1}-{2} {3}].", DateTime.UtcNow + CurrentStatus.UTCOffset, source, destinationPath, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, e.ToString()));

                status = false;
            }

            return status;
        }
        #endregion

        #region AIM/MMS Leg Recording
        /// <summary>
        /// Clears the previous leg's logging data and any application offset, then marks capture as
        /// active. The leg start time uses the same UTC-plus-offset clock as the log messages in
        /// this class.
        /// </summary>
        public void StartAIMMSLegRecording()
        {
            CurrentStatus.AIMMSData.ResetLoggingData();
            CurrentStatus.ApplicationOffsetData.ApplicationOffsetType = E_ApplicationOffsetType.None;
            CurrentStatus.ApplicationOffsetData.Applied = false;
            CurrentStatus.AIMMSData.CaptureState = E_AIMMSLoggingForCaptureState.Capturing;
            // Stamped last, once the reset and state change are done.
            CurrentStatus.AIMMSData.CurrentLegStartTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
        }
        #endregion
    }
}
