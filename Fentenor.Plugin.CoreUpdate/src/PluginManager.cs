using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Fentenor.Plugin.CoreUpdate
{
    /// <summary>
    /// Applies downloaded plugin files in two modes: UpdatePluginsLegacy reads the ForUpdate folder
    /// and writes CorePlugins.json, and UpdatePlugins reads ForUpdate2 and writes
    /// CorePlugins2.json. Each successful run keeps a copy of the manifest under
    /// Versions\&lt;version&gt;, so a later failure can roll back from it.
    /// </summary>
    public class PluginManager
    {
        #region Class variables

        // File names to be processed
        private string _pluginUpdatingFilePath;

        private string _syncDataRunningFilePath;

        // For service restart
        private bool _resetService;

        // For automatic update
        private string _autoUpdatePluginFilePath;

        // This application name
        private const string APP_FALCON = "Falcon";
        private const string APP_LINK_UNIT = "LinkUnit";
        private const string APP_AUTHORIZE_UNIT = "AuthorizeUnit";


        // Files
        private const string INTERNET_CONNECTION_FILE = "InternetConnection.json";
        private const string CORE_PLUGIN_FILE = "CorePlugins.json";
        private const string CORE_PLUGIN_FILE2 = "CorePlugins2.json";
        private const string AZURE_PLUGIN_FILE = "AzurePlugins.json";
        private const string ERROR_LOG_FILE = "Plugin_Manager_Error.txt";
        private const string PLUGIN_LOG_FILE = "Plugin_Manager_Log.txt";


        // Folders
        private const string FILES = "Files";
        private const string VERSIONS = "Versions";
        private const string FOR_UPDATE2 = "ForUpdate2";
        private const string FOR_UPDATE = "ForUpdate";
        private const string MODULES = "Modules";

        // This code file
        private const string CODE_FILE = "PluginManager.cs";

        // Update status files
        private const string PLUGIN_UPDATING_FILE = "PluginUpdating.txt";
        private const string SYNC_DATA_RUNNING_FILE = "SyncDataRunning.txt";

        // Automatic update files
        private const string AUTO_UPDATE_PLUGIN_FILE = "AutoUpdatePlugin.txt";
        public const string CONTAINER_VERSION_FILE = "ContainerVersion.txt";

        // Paths
        private string _appPath = AppDomain.CurrentDomain.BaseDirectory;
        private string _logPath = @"C:\Logs\PluginManager\";
        #endregion

        #region Class properties

        // Get internet connection information.
        public InternetConnection InternetConnection { get; private set; }

        // Get core plugin current version.
        public string CurrentVersion { get; private set; }

        // Get core plugin azure version.
        public string AzureVersion { get; private set; }

        // Check core file for update.
        public bool UpdateRequired { get; private set; }

        // Get azure plugins.
        public List<PluginObject> AzurePlugins { get; private set; }

        // Is this an upgrade from legacy
        public bool LegacyPlugins { get; private set; }

        #endregion

        #region  Class constructors

        // Constructor (allow service reset to be set)
        public PluginManager(bool resetService)
        {
            if (!Directory.Exists(_logPath))
            {
                Directory.CreateDirectory(_logPath);
            }

            _resetService = resetService;

            try
            {

                // Get file paths
                _pluginUpdatingFilePath = Path.Combine(_appPath, FILES, PLUGIN_UPDATING_FILE);
                _syncDataRunningFilePath = Path.Combine(_appPath, FILES, SYNC_DATA_RUNNING_FILE);

                // Load files into class.
                InternetConnection = PluginExtenstions.FromJsonFile(new InternetConnection(), Path.Combine(_appPath, FILES, INTERNET_CONNECTION_FILE));

                // Get check for update flag
                GetAutoPluginUpdateFlag();

                // The auto-update flag chooses the CorePlugins2.json / ContainerVersion.txt pair.
                // Otherwise the legacy CorePlugins.json is read, and a pending legacy update is
                // inferred only from AzurePlugins.json being present in ForUpdate.
                if (UpdateRequired)
                {
                    // Get local file
                    string filepath = Path.Combine(_appPath, FILES, CORE_PLUGIN_FILE2);

                    if (File.Exists(filepath))
                    {
                        // Get local plugins
                        var localPlugins = PluginExtenstions.FromJsonFile(new List<PluginObject>(), filepath);

                        // Current version
                        CurrentVersion = localPlugins.First().Version;
                    }

                    // Get azure version file
                    var containerVersionPath = Path.Combine(_appPath, FILES, CONTAINER_VERSION_FILE);

                    if (File.Exists(containerVersionPath))
                    {
                        try
                        {
                            // Surrounding whitespace is trimmed, because the value
                            // becomes a folder name under Versions.
                            AzureVersion = File.ReadAllText(containerVersionPath).Trim();
                        }
                        catch
                        {
                            // Not a major issue.
                            // Ignore it
                        }
                    }
                }
                else
                {
                    // Get local file
                    string jsonFilepath = Path.Combine(_appPath, FILES, CORE_PLUGIN_FILE);

                    if (File.Exists(jsonFilepath))
                    {

                        // Get local plugins
                        var localPlugins = PluginExtenstions.FromJsonFile(new List<PluginObject>(), jsonFilepath);

                        // Current version
                        CurrentVersion = localPlugins.First().Version;
                    }

                    // Get azure plugins
                    string azureFilepath = Path.Combine(_appPath, VERSIONS, FOR_UPDATE, AZURE_PLUGIN_FILE);

                    if (File.Exists(azureFilepath))
                    {

                        // Get azure plugins
                        AzurePlugins = PluginExtenstions.FromJsonFile(new List<PluginObject>(), azureFilepath);

                        // Up to date as of file reading the setting into azure version
                        AzureVersion = AzurePlugins.First().Version;

                        // Update required.
                        UpdateRequired = true;

                        // Is an update from a legacy version
                        LegacyPlugins = true;
                    }
                }

            }

            catch (Exception ex)
            {
                // Any failure here leaves the remaining properties at their defaults, so callers
                // see UpdateRequired false or null versions rather than an exception.
                var errorDateTimeFormatted = string.Format("{0} : Failed  : PluginManager() [{1}].", DateTime.Now, CODE_FILE);

                var errorMsgFormatted = string.Format("{0} : Exception : {1}.", errorDateTimeFormatted, ex.ToString());

                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsgFormatted + "\n");
            }
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Update plugins for legancy response.
        /// </summary>
        public bool UpdatePluginsLegacy()
        {
            bool success = false;
            bool pluginFilesUpdated = false;
            string resultMsg = string.Empty;

            try
            {
                // Create a new version of the plugins
                List<PluginObject> azurePlugins = new List<PluginObject>();

                // Check if Synchronization Data is running and set PluginUpdating file to blocking
                // Stop service option allows the synchronizing sever reset to be completed at this configuration level
                if (_resetService && !StopService()) { SetPluginUpdatingFlag("false"); return false; }

                // Define ForUpdate path
                var versionsPath = Path.Combine(_appPath, VERSIONS, FOR_UPDATE);
                string updatePluginFilePath = Path.Combine(versionsPath, AZURE_PLUGIN_FILE);


                // Get new azure version
                AzurePlugins = PluginExtenstions.FromJsonFile(new List<PluginObject>(), updatePluginFilePath);


                // Update each plugin in the list
                foreach (var plugin in AzurePlugins)
                {

                    // File that needs to be copied
                    var sourceFilePath = EnsureWithinFolder(versionsPath, Path.Combine(versionsPath, plugin.FileName));

                    // Destination of plugin file.
                    var destinationFilePath = Path.Combine(_appPath, plugin.FileName);


                    if (plugin.Type.Equals(1))
                    {
                        // File destination modules folder
                        destinationFilePath = Path.Combine(_appPath, MODULES, APP_LINK_UNIT, plugin.FileName);
                    }
                    else if (plugin.Type.Equals(2))
                    {
                        // File destination modules folder
                        destinationFilePath = Path.Combine(_appPath, MODULES, APP_AUTHORIZE_UNIT, plugin.FileName);
                    }
                    else if (plugin.Type.Equals(3))
                    {
                        // File destination modules folder
                        destinationFilePath = Path.Combine(_appPath, MODULES, APP_FALCON, plugin.FileName);

                    }
                    else if (plugin.Type.Equals(4))
                    {
                        // Type 4 names are split at the first dot only: "Reports.config.xml"
                        // becomes folder "Reports" and file "config.xml". A name with no dot
                        // throws IndexOutOfRangeException on the next line.
                        var fileFolder = plugin.FileName.Split(new char[]{'.'}, 2);

                        // FileName and File type path
                        var fileName = fileFolder[0];
                        var fileType = fileFolder[1];

                        // Create folder if it doesn't exist
                        var folderPath = EnsureWithinFolder(_appPath, Path.Combine(_appPath, fileName));

                        // File destination folder
                        destinationFilePath = Path.Combine(_appPath, fileName, fileType);

                        if (!Directory.Exists(folderPath))
                        {
                            Directory.CreateDirectory(folderPath);
                        }
                    }

                    // The final destination is checked after the Type branch, because each branch
                    // builds a different path under _appPath.
                    EnsureWithinFolder(_appPath, destinationFilePath);

                    // Copy file to location
                    if (File.Exists(sourceFilePath))
                        File.Copy(sourceFilePath, destinationFilePath, true);

                    // Add to core plugin list, Non Dll|Exe file support (v1.7.0.0)
                    if (plugin.Type.Equals(0) || plugin.Type.Equals(4))
                    {
                        var corePlugin = new PluginObject()
                        {
                            FileName = plugin.FileName,
                            ModifiedDate = DateTime.Now,
                            Type = plugin.Type,
                            Version = plugin.Version
                        };

                        // Add to core plugins
                        azurePlugins.Add(corePlugin);
                    }


                    // Update complete
                    pluginFilesUpdated = true;
                }


                // Add azure plugins to the core plugin list
                PluginExtenstions.ToJsonFile(azurePlugins, Path.Combine(_appPath, FILES, CORE_PLUGIN_FILE));

                // Add a copy into versions details folder
                PluginExtenstions.ToJsonFile(azurePlugins, EnsureWithinFolder(Path.Combine(_appPath, VERSIONS), Path.Combine(_appPath, VERSIONS, AzureVersion, CORE_PLUGIN_FILE)));

                // Cleanup ForUpdate directory
                if (Directory.Exists(versionsPath))
                {
                    var forUpdateDirInfo = new DirectoryInfo(versionsPath);

                    foreach (var file in forUpdateDirInfo.EnumerateFiles())
                    {
                        file.Delete();
                    }
                }

                // Log plugin updated
                resultMsg = string.Format("{0} : Success : UpdatePluginsLegacy: [{1}].", DateTime.Now, AzureVersion);
                File.AppendAllText(Path.Combine(_logPath, PLUGIN_LOG_FILE), resultMsg + "\n");


                // Cleanup legacy tasks
                var filepath = Path.Combine(_appPath, FILES, CORE_PLUGIN_FILE2);

                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }

                // Remove the update file once update is complete
                filepath = Path.Combine(_appPath, FILES, CONTAINER_VERSION_FILE);

                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }

                // Remove the update file once update is complete
                filepath = Path.Combine(_appPath, FILES, AUTO_UPDATE_PLUGIN_FILE);

                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }

                success = true;

                // Restart the service for updates files to be applied
                if (_resetService) { SetPluginUpdatingFlag("false"); }
            }
            catch (Exception ex)
            {
                // Reset service updating lock
                SetPluginUpdatingFlag("false");

                resultMsg = string.Format("{0} : Failed  : UpdatePluginsLegacy [{1}].", DateTime.Now, CODE_FILE);

                string errorMsg = string.Format("{0} : Exception : {1}.", resultMsg, ex.ToString());

                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsg + "\n");


                // Rollback uses the same manifest name this method writes, so the restored
                // manifest matches the files that were replaced.
                if (pluginFilesUpdated)
                {
                    // Rollback plugins
                    RollbackPlugins(CORE_PLUGIN_FILE);
                }
            }

            return success;
        }


        /// <summary>
        /// Update plugins for newer azure container version.
        /// </summary>
        public bool UpdatePlugins()
        {
            bool success = false;
            bool pluginFilesUpdated = false;
            string resultMsg;

            try
            {

                // Create a new version of the plugins
                List<PluginObject> azurePlugins = new List<PluginObject>();

                // Reset update flag
                SetAutoPluginUpdateFlag("false");

                // Check if Synchronization Data is running and set PluginUpdating file to blocking
                // Stop service option allows the synchronizing sever reset to be completed at this configuration level
                if (_resetService && !StopService()) { SetPluginUpdatingFlag("false"); return false; }

                // Define ForUpdate path
                var versionsPath = Path.Combine(_appPath, VERSIONS, FOR_UPDATE2);
                string updatePluginFilePath = Path.Combine(versionsPath, AZURE_PLUGIN_FILE);

                // Get new azure version into temp folder
                AzurePlugins = PluginExtenstions.FromJsonFile(new List<PluginObject>(), updatePluginFilePath);

                // Update each plugin in the list
                foreach (var plugin in AzurePlugins)
                {

                    // File that needs to be copied
                    var sourceFilePath = EnsureWithinFolder(versionsPath, Path.Combine(versionsPath, plugin.FileName));

                    // Destination of plugin file.
                    var destinationFilePath = Path.Combine(_appPath, plugin.FileName);


                    if (plugin.Type.Equals(1))
                    {
                        // File destination modules folder
                        destinationFilePath = Path.Combine(_appPath, MODULES, APP_LINK_UNIT, plugin.FileName);
                    }
                    else if (plugin.Type.Equals(2))
                    {
                        // File destination modules folder
                        destinationFilePath = Path.Combine(_appPath, MODULES, APP_AUTHORIZE_UNIT, plugin.FileName);
                    }
                    else if (plugin.Type.Equals(3))
                    {
                        // File destination modules folder
                        destinationFilePath = Path.Combine(_appPath, MODULES, APP_FALCON, plugin.FileName);

                    }
                    else if (plugin.Type.Equals(4))
                    {
                        var fileFolder = plugin.FileName.Split(new char[] { '.' }, 2);

                        // FileName and File type path
                        var fileName = fileFolder[0];
                        var fileType = fileFolder[1];

                        // Create folder if it doesn't exist
                        var folderPath = EnsureWithinFolder(_appPath, Path.Combine(_appPath, fileName));

                        // File destination folder
                        destinationFilePath = Path.Combine(_appPath, fileName, fileType);

                        if (!Directory.Exists(folderPath))
                        {
                            Directory.CreateDirectory(folderPath);
                        }
                    }

                    EnsureWithinFolder(_appPath, destinationFilePath);

                    // Copy file to location
                    if (File.Exists(sourceFilePath))
                        File.Copy(sourceFilePath, destinationFilePath, true);

                    // Add to core plugin list, Non Dll|Exe file support (v1.7.0.0)
                    if (plugin.Type.Equals(0) || plugin.Type.Equals(4))
                    {
                        var corePlugin = new PluginObject()
                        {
                            FileName = plugin.FileName,
                            ModifiedDate = DateTime.Now,
                            Type = plugin.Type,
                            Version = plugin.Version
                        };

                        // Add to core plugins
                        azurePlugins.Add(corePlugin);
                    }


                    // Update complete
                    pluginFilesUpdated = true;
                }

                // Add azure plugins to the core plugin list
                PluginExtenstions.ToJsonFile(azurePlugins, Path.Combine(_appPath, FILES, CORE_PLUGIN_FILE2));

                // Add a copy into versions details folder
                PluginExtenstions.ToJsonFile(azurePlugins, EnsureWithinFolder(Path.Combine(_appPath, VERSIONS), Path.Combine(_appPath, VERSIONS, AzureVersion, CORE_PLUGIN_FILE2)));

                // Cleanup ForUpdate directory
                if (Directory.Exists(versionsPath))
                {
                    var forUpdateDirInfo = new DirectoryInfo(versionsPath);

                    foreach (var file in forUpdateDirInfo.EnumerateFiles())
                    {
                        file.Delete();
                    }
                }


                // Log plugin updated
                resultMsg = string.Format("{0} : Success : UpdatePlugins: [{1}].", DateTime.Now, AzureVersion);
                File.AppendAllText(Path.Combine(_logPath, PLUGIN_LOG_FILE), resultMsg + "\n");

                success = true;

                // Restart the service for updates files to be applied
                if (_resetService) { SetPluginUpdatingFlag("false"); }

            }
            catch (Exception ex)
            {

                // Reset service updating lock
                SetPluginUpdatingFlag("false");

                resultMsg = string.Format("{0} : Failed  : UpdatePlugins [{1}].", DateTime.Now, CODE_FILE);

                string errorMsg = string.Format("{0} : Exception : {1}.", resultMsg, ex.ToString());

                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsg + "\n");


                if (pluginFilesUpdated)
                {
                    // Rollback plugins
                    RollbackPlugins(CORE_PLUGIN_FILE2);
                }
            }

            return success;
        }

        /// <summary>
        /// Stop service during SyncData processing.
        /// </summary>
        public bool StopService()
        {
            bool success = true;


            try
            {

                // Set file to prevent any new requests
                SetPluginUpdatingFlag("true");

                // Pause for current processing to be completed
                System.Threading.Thread.Sleep(2000);

                // Check sync data lock.
                var count = 0;
                // A missing or unreadable SyncDataRunning.txt counts as still running, so that
                // case always waits the full timeout. The worst case is one 2 s pause plus 11
                // polls of 2 s, about 24 s, before giving up.
                while (IsSyncDataRunning())
                {
                    // Wait for processing to complete
                    System.Threading.Thread.Sleep(2000);

                    count++;

                    // We can drop out after a while
                    if (count > 10)
                    {
                        var errorDateTimeFormatted = string.Format("{0} : Failed  : IsSyncDataRunning check reached 10 [{1}].", DateTime.Now, CODE_FILE);

                        var errorMsgFormatted = string.Format("{0} : Exception : {1}.", errorDateTimeFormatted, "Please check if SyncDataRunning.txt exist and set to false.");

                        File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsgFormatted + "\n");

                        success = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {

                var errorDateTimeFormatted = string.Format("{0} : Failed  : StopService [{1}].", DateTime.Now, CODE_FILE);

                var errorMsgFormatted = string.Format("{0} : Exception : {1}.", errorDateTimeFormatted, ex.ToString());

                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsgFormatted + "\n");

                success = false;
            }

            return success;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rollback plugins if update failed.
        /// </summary>
        private void RollbackPlugins(string jsonFileName)
        {
            try
            {
                // Get current version files
                var versionsPath = Path.Combine(_appPath, VERSIONS, CurrentVersion);


                // Replace existing versions with previous versions
                foreach (var plugin in AzurePlugins)
                {

                    // File exist in current version folder
                    var originalFile = Path.Combine(versionsPath, plugin.FileName);

                    // Unlike the update path, a file that falls outside the folder is skipped here
                    // rather than throwing, so the other files are still restored.
                    if (IsWithinFolder(versionsPath, originalFile) && File.Exists(originalFile))
                    {
                        // Destination of plugin file.
                        var destinationFilePath = Path.Combine(_appPath, plugin.FileName);

                        if (plugin.Type.Equals(1))
                        {
                            // File destination modules folder
                            destinationFilePath = Path.Combine(_appPath, MODULES, APP_LINK_UNIT, plugin.FileName);
                        }
                        else if (plugin.Type.Equals(2))
                        {
                            // File destination modules folder
                            destinationFilePath = Path.Combine(_appPath, MODULES, APP_AUTHORIZE_UNIT, plugin.FileName);
                        }
                        else if (plugin.Type.Equals(3))
                        {
                            // File destination modules folder
                            destinationFilePath = Path.Combine(_appPath, MODULES, APP_FALCON, plugin.FileName);

                        }
                        else if (plugin.Type.Equals(4))
                        {
                            // This uses the same first-dot split as the update path, so Type 4
                            // files go back to the same place. The folder is not created here
                            // because the update already made it.
                            var fileFolder = plugin.FileName.Split(new char[] { '.' }, 2);

                            // FileName and File type path
                            var fileName = fileFolder[0];
                            var fileType = fileFolder[1];

                            // File destination folder
                            destinationFilePath = Path.Combine(_appPath, fileName, fileType);
                        }

                        // Copy file to location
                        if (File.Exists(originalFile) && IsWithinFolder(_appPath, destinationFilePath))
                            File.Copy(originalFile, destinationFilePath, true);

                    }
                }

                // Replace core version file
                File.Copy(Path.Combine(versionsPath, jsonFileName), Path.Combine(_appPath, FILES, jsonFileName), true);


                string resultMsg = string.Format("{0} : Success : Rollback plugins due to software update failures: [{1}].", DateTime.Now, CurrentVersion);
                File.AppendAllText(Path.Combine(_logPath, PLUGIN_LOG_FILE), resultMsg + "\n");

            }
            catch (Exception ex)
            {
                var errorDateTimeFormatted = string.Format("{0} : Failed  : RollbackPlugins [{1}].", DateTime.Now, CODE_FILE);

                var errorMsgFormatted = string.Format("{0} : Exception : {1}.", errorDateTimeFormatted, ex.ToString());

                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsgFormatted + "\n");
            }
        }

        /// <summary>
        /// Check if sync data is still running.
        /// </summary>
        private bool IsSyncDataRunning()
        {
            // It starts as true so a missing file or a read error keeps the caller waiting rather
            // than updating while a sync may be running.
            bool isSyncRunning = true;

            try
            {
                if (File.Exists(_syncDataRunningFilePath))
                {
                    try
                    {
                        // Convert.ToBoolean accepts only "True"/"False" in any case, with
                        // surrounding whitespace; anything else counts as running.
                        isSyncRunning = Convert.ToBoolean(File.ReadAllText(_syncDataRunningFilePath));
                    }
                    catch
                    {
                        isSyncRunning = true;
                    }
                }
                else
                {
                    var errorDateTimeFormatted = string.Format("{0} : Failed  : IsSyncDataRunning [{1}].", DateTime.Now, CODE_FILE);

                    var errorMsgFormatted = string.Format("{0} : Exception : Missing required file for plugin update. {1}.", errorDateTimeFormatted, _syncDataRunningFilePath);

                    File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsgFormatted + "\n");
                }
            }
            catch (Exception ex)
            {
                var errorDateTimeFormatted = string.Format("{0} : Failed  : IsSyncDataRunning [{1}].", DateTime.Now, CODE_FILE);

                var errorMsgFormatted = string.Format("{0} : Exception : {1}.", errorDateTimeFormatted, ex.ToString());

                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsgFormatted + "\n");
            }

            return isSyncRunning;
        }

        /// <summary>
        /// Set plugin updating file
        /// To prevent synchronization data processing.
        /// </summary>
        private void SetPluginUpdatingFlag(string value)
        {
            try
            {
                File.WriteAllText(_pluginUpdatingFilePath, value);
            }
            catch (Exception ex)
            {
                var errorDateTimeFormatted = string.Format("{0} : Failed  : SetPluginUpdatingFlag [{1}].", DateTime.Now, CODE_FILE);

                var errorMsgFormatted = string.Format("{0} : Exception : {1}.", errorDateTimeFormatted, ex.ToString());

                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsgFormatted + "\n");
            }
        }

        private void SetAutoPluginUpdateFlag(string value)
        {
            try
            {
                File.WriteAllText(_autoUpdatePluginFilePath, value);
            }
            catch (Exception ex)
            {
                var errorDateTimeFormatted = string.Format("{0} : Failed  : SetAutoPluginUpdateFlag [{1}].", DateTime.Now, CODE_FILE);

                var errorMsgFormatted = string.Format("{0} : Exception : {1}.", errorDateTimeFormatted, ex.ToString());

                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsgFormatted + "\n");
            }
        }

        private void GetAutoPluginUpdateFlag()
        {
            UpdateRequired = false;

            try
            {
                // Get file paths
                _autoUpdatePluginFilePath = Path.Combine(_appPath, FILES, AUTO_UPDATE_PLUGIN_FILE);

                if (File.Exists(_autoUpdatePluginFilePath))
                {
                    try
                    {
                        // An unreadable or non-boolean flag means no auto-update.
                        UpdateRequired = Convert.ToBoolean(File.ReadAllText(_autoUpdatePluginFilePath));
                    }
                    catch
                    {
                        UpdateRequired = false;
                    }
                }
            }
            catch (Exception ex)
            {
                var errorDateTimeFormatted = string.Format("{0} : Failed  : GetAutoPluginUpdateFlag [{1}].", DateTime.Now, CODE_FILE);

                var errorMsgFormatted = string.Format("{0} : Exception : {1}.", errorDateTimeFormatted, ex.ToString());

                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), errorMsgFormatted + "\n");
            }

        }

        private static bool IsWithinFolder(string baseFolder, string path)
        {
            // The trailing separator makes "C:\App" not match "C:\AppOther". The comparison is
            // case-insensitive for Windows paths, and GetFullPath resolves ".." segments first.
            var root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private static string EnsureWithinFolder(string baseFolder, string path)
        {
            if (!IsWithinFolder(baseFolder, path))
            {
                // Throwing here lets the caller's catch clear the updating flag and roll back.
                throw new InvalidOperationException(string.Format("Plugin path '{0}' is outside '{1}'.", path, baseFolder));
            }

            return path;
        }

        #endregion

    }


    /// <summary>
    /// PluginObject class
    /// Model to store plugin informations.
    /// </summary>
    [Serializable]
    public class PluginObject
    {
        /// <summary>
        /// Name of the plugin.
        /// </summary>
        public string FileName { get; set; }

        public string Version { get; set; }

        public int Type { get; set; }

        public DateTime ModifiedDate { get; set; }

    }


    [Serializable]
    public class InternetConnection
    {
        public bool Active { get; set; }

        public DateTime LastConnected { get; set; }
    }
}
