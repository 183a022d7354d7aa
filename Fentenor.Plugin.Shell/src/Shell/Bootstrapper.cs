/*
 * Starts the desktop shell. The constructor reads app settings, falling back to field defaults,
 * and then takes one of two paths. The update path applies when updates are not bypassed, the
 * plug-in source is "azure" and no argument was given. It may refresh simulator files from blob
 * storage and then starts the separate core-update executable. Otherwise it prepares the databases
 * and picks the module folder that later feeds CreateModuleCatalog and InitializeShell. Prism then
 * calls the overrides in its usual order: CreateLogger, CreateModuleCatalog, ConfigureContainer,
 * CreateShell and InitializeShell. Almost every failure is appended to a startup error file
 * instead of being thrown.
 */
using MahApps.Metro.Controls.Dialogs;
using Unity;
using Unity.Lifetime;

using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Newtonsoft.Json;
using Prism.Logging;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;
using FenteNor.Repository;
using FenteNor.Repository.Migrations;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.FTDI;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Infrastructure.ProgressDialog;
using Fentenor.Plugin.Infrastructure.Services;
// PluginObject and To/FromJsonFile come from Fentenor.Model (the fullest copy); only these two are taken from the plug-in manager.
using InternetConnection = Fentenor.Plugin.Manager.InternetConnection;
using PluginManager = Fentenor.Plugin.Manager.PluginManager;
using PluginObject = Fentenor.Model.PluginObject;
using Fentenor.Plugin.Shell.Logging;
using Fentenor.Plugin.Shell.Views;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;

namespace Fentenor.Plugin.Shell
{
    public class Bootstrapper : UnityBootstrapper
    {
        /// <summary>
        /// Module folder relative to APP_PATH. It stays empty on the update path, where
        /// Path.Combine in CreateModuleCatalog then yields APP_PATH itself. InitializeShell
        /// compares it against the main module path to decide which title-bar views to register.
        /// </summary>
        private string _appModulePath = string.Empty;
        private bool _bypassPluginUpdate = false;
        private string _pluginSource = "azure";
        private string _bypassLinkCode = string.Empty;
        private bool _pcSimulatorMode = false;
        /// <summary>
        /// The same key names both the config setting and the binary state file written through
        /// ToPCSimBinaryFile.
        /// </summary>
        public const string PC_SIM_MODE = "PCSimulatorMode";

        private string _pcSimPluginContainer = "pcsim1-plugins";
        private string _storageConnection = "DefaultEndpointsProtocol=https;AccountName=<ACCOUNT_NAME>;AccountKey=<ACCOUNT_KEY>;EndpointSuffix=core.windows.net";
        /// <summary>
        /// Passed to every LogDataRepository and to the log-data database initializer, so each log
        /// database is opened against this environment string.
        /// </summary>
        private string _environment = "data source=production";
        /// <summary>
        /// Kept unless GetCurrentVersion reads a version from a plug-in list, and it is the value
        /// SoftwareUpdateAvailable compares.
        /// </summary>
        private string _currentVersion = "1.11.0.0";
        /// <summary>
        /// Shared flag. MigrateLogDataDatabaseList sets it when it creates the default database,
        /// and GetDistinctDatabaseList clears it once it has sized that database.
        /// </summary>
        private bool _addDefaultDB = false;
        /// <summary>
        /// Written into migration failure messages so the log entry points back to this file.
        /// </summary>
        public const string CODE_FILE = "Bootstrapper.cs";
        public Bootstrapper(string appArg)
        {
            try
            {
                // AppSettings.Get returns null for a missing key, so ToString throws and the empty
                // catch keeps the field default. Every block below uses the same pattern.
                _environment = ConfigurationManager.AppSettings.Get("Environment").ToString();
            }
            catch
            {
            }

            try
            {
                // Convert.ToBoolean accepts only "true" or "false" in any case. Any other text, or
                // a missing key, lands in the catch and forces false.
                _pcSimulatorMode = Convert.ToBoolean(ConfigurationManager.AppSettings.Get(PC_SIM_MODE).ToString());
            }
            catch
            {
                _pcSimulatorMode = false;
            }

            try
            {
                // Both settings share one try, so if either key is missing the catch resets both
                // to their defaults, even one that was read successfully.
                _pcSimPluginContainer = ConfigurationManager.AppSettings.Get("PluginsContainer").ToString();
                _storageConnection = ConfigurationManager.AppSettings.Get("StorageConnectionString").ToString();
            }
            catch
            {
                _pcSimPluginContainer = "pcsim1-plugins";
                _storageConnection = "DefaultEndpointsProtocol=https;AccountName=<ACCOUNT_NAME>;AccountKey=<ACCOUNT_KEY>;EndpointSuffix=core.windows.net";
            }

            try
            {
                _bypassPluginUpdate = Convert.ToBoolean(ConfigurationManager.AppSettings.Get("BypassPluginUpdate").ToString());
            }
            catch
            {
            }

            try
            {
                _pluginSource = ConfigurationManager.AppSettings.Get("PluginSource").ToString();
            }
            catch
            {
            }

            try
            {
                _bypassLinkCode = ConfigurationManager.AppSettings.Get("BypassLink").ToString();
            }
            catch
            {
            }

            // The plug-in source is compared exactly, so "Azure" does not take this path, while
            // CreateModuleCatalog lowercases the source before testing for "local". Any non-empty
            // argument, "noupdate" included, skips the update path.
            if (!_bypassPluginUpdate && _pluginSource.Equals("azure") && string.IsNullOrEmpty(appArg))
            {
                if (_pcSimulatorMode) // continue to upgrade only if the system was on pcsimulatormode
                {
                    // The version must be read before SoftwareUpdateAvailable runs, because that
                    // method compares _currentVersion.
                    GetCurrentVersion();
                    var internetConnectionState = GetInternetConnection(Path.Combine(AppConstants.APP_PATH, "Files", "InternetConnection.json"));
                    _pcSimulatorMode.ToPCSimBinaryFile(PC_SIM_MODE); // make sure to remember your state
                    try
                    {
                        if(internetConnectionState.Active)
                        {
                            if (_currentVersion.Equals("1.6.0.1") || SoftwareUpdateAvailable())
                            {
                                DownloadPCSimFiles();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The error is only logged, and control still falls through to starting
                        // the update executable.
                        File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
                    }

                }
                else
                {
                    // Outside simulator mode the downloaded simulator marker file is removed, so a
                    // later simulator check cannot find a stale copy.
                    var pcSimActionFile = Path.Combine(AppConstants.APP_PATH, "Files", "PCSim", "PCSimulatorMode.pcsim");
                    if (File.Exists(pcSimActionFile))
                    {
                        File.Delete(pcSimActionFile);
                    }
                }
                // Runs in both the simulator and normal branches, whatever the download returned.
                ExecuteShutdownAndLaunchPluginUpdate();
            }
            else
            {
                try
                {

                    // Database work is skipped entirely in simulator mode. The returned list is
                    // discarded, because only the side effect of initializing each log database
                    // matters here.
                    if (!_pcSimulatorMode)
                    {
                        DatabaseInitializer.InitializeFentenorDataDatabase();
                        GetDistinctDatabaseList();
                    }

                    _appModulePath = "Modules\\Falcon";



                    // The link and authorization checks are skipped when the BypassLink setting
                    // equals that exact value, or in simulator mode. The module path then stays on
                    // the main module.
                    if (!_bypassLinkCode.Equals("<BYPASS_LINK_CODE>") && !_pcSimulatorMode)
                    {
                        // An explicit argument takes priority over the repository checks.
                        // "noupdate" falls through to those checks, and any other unrecognised
                        // argument keeps the main module.
                        if (!string.IsNullOrEmpty(appArg) && !appArg.Equals("noupdate"))
                        {
                            // Because the literal is lowercased, the argument must be exactly
                            // "linkunit". "LinkUnit" would not match and the main module would
                            // stay selected.
                            if (appArg.Equals("LinkUnit".ToLower()))
                            {
                                _appModulePath = "Modules\\LinkUnit";
                            }
                            else if (appArg.Equals("AuthorizeUnit".ToLower()))
                            {
                                _appModulePath = "Modules\\AuthorizeUnit";
                            }
                        }
                        else if (!new UnitRepository().IsUnitLinkToCloud())
                        {
                            _appModulePath = "Modules\\LinkUnit";
                        }
                        else if (!new CompanyUnlockRepository().IsUnitAuthorized())
                        {
                            _appModulePath = "Modules\\AuthorizeUnit";
                        }

                    }
                }
                catch (Exception e)
                {
                    File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
                }
            }
        }
        protected override DependencyObject CreateShell()
        {
            Container.RegisterInstance(typeof(Window), WindowNames.MainWindowName, Container.Resolve<Views.MainWindow>(), new ContainerControlledLifetimeManager());

            return Container.Resolve<Window>(WindowNames.MainWindowName);
        }
        protected override void InitializeShell()
        {
            base.InitializeShell();
            try
            {
                // Base.InitializeShell runs first, so views are registered only after the region
                // manager is available.
                var regionManager = Container.Resolve<IRegionManager>();
                if (regionManager != null)
                {

                    // The title-bar command view is added only for the main module, not for the
                    // link or authorize modules. The data view is registered afterwards in every
                    // case, so it follows the commands in the region.
                    if (_appModulePath == "Modules\\Falcon")
                    {
                        regionManager.RegisterViewWithRegion(RegionNames.LeftWindowDataRegion, typeof(RightTitlebarCommands));
                    }
                    regionManager.RegisterViewWithRegion(RegionNames.LeftWindowDataRegion, typeof(LeftTitlebarData));
                }

                // The message display service is registered here rather than in
                // ConfigureContainer, so it is resolved only after the shell window exists.
                RegisterServices();

                // to make sure plugin update is no longer running
                foreach (Process process in Process.GetProcessesByName("Fentenor.Plugin.CoreUpdate.exe".Replace(".exe", string.Empty)))
                {
                    // Each kill sits in its own try, so one process that refuses to stop does not
                    // keep the loop from trying the rest.
                    try
                    {
                        process.Kill();
                    }
                    catch (Exception e)
                    {
                        File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
                    }
                }

                // Shows Application.Current.MainWindow, which WPF sets to the first window the
                // application creates.
                Application.Current.MainWindow.Show();
            }
            catch (Exception e)
            {
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
            }
        }

        protected override void ConfigureContainer()
        {
            // Base registrations come first so the Resolve calls below can build services that
            // depend on Prism and Unity types.
            base.ConfigureContainer();
            try
            {
                // Each service is resolved once and stored as an instance, giving one shared
                // object. Order matters: a constructor that needs one of these interfaces receives
                // it only if it was registered above. An exception stops every registration that
                // follows.
                Container.RegisterInstance<ILoggingService>(Container.Resolve<LoggingService>());
                Container.RegisterInstance<IConfigManagerService>(Container.Resolve<ConfigManagerService>());
                Container.RegisterInstance<IProgressDialogService>(Container.Resolve<ProgressDialogService>());
                Container.RegisterInstance<IFTDIFunctions>(Container.Resolve<FTDIFunctions>());
                Container.RegisterInstance<ICANMessageService>(Container.Resolve<CANMessageService>());
                Container.RegisterInstance<IFalconDataService>(Container.Resolve<FalconDataService>());
                Container.RegisterInstance<IDataTransformService>(Container.Resolve<DataTransformService>());
                Container.RegisterInstance<IMainControlService>(Container.Resolve<MainControlService>());
                Container.RegisterType<IApplicationCommands, ApplicationCommandsProxy>();
                Container.RegisterInstance<IFlyoutService>(Container.Resolve<FlyoutService>());
                Container.RegisterInstance<IHotKeyService>(Container.Resolve<HotKeyService>());
                // The localizer is registered under a name, so consumers must resolve it with the
                // same name to get this en-US instance.
                Container.RegisterInstance(typeof(ILocalizerService), ServiceNames.LocalizerService, new LocalizerService("en-US"), new ContainerControlledLifetimeManager());
                Container.RegisterType<IDialogCoordinator, DialogCoordinator>();
            }
            catch (Exception e)
            {
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
            }
        }
        protected override IModuleCatalog CreateModuleCatalog()
        {
            // A local source downloads plug-ins before the catalog is built, so the directory scan
            // below can see them.
            if (_pluginSource.ToLower().Equals("local"))
            {
                PluginManager pluginManager = new PluginManager(true);
                pluginManager.DownloadPlugin();

            }
            // The catalog scans APP_PATH joined with the module folder chosen in the constructor,
            // for example APP_PATH\Modules\LinkUnit for an unlinked unit.
            return new DynamicDirectoryModuleCatalog(Path.Combine(AppConstants.APP_PATH, _appModulePath));
        }
        private void RegisterServices()
        {
            try
            {
                Container.RegisterInstance<IMetroMessageDisplayService>(ServiceNames.MetroMessageDisplayService, Container.Resolve<MetroMessageDisplayService>(), new ContainerControlledLifetimeManager());
            }
            catch (Exception e)
            {
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
            }
        }

        protected override ILoggerFacade CreateLogger()
        {
            // Prism calls this before any other override, so the logger exists for the rest of the
            // bootstrap sequence.
            return new NLogLogger();
        }
        private void GetCurrentVersion()
        {
            try
            {
                // CorePlugins2.json takes precedence, and CorePlugins.json is read only when it is
                // absent.
                string fileLocation = Path.Combine(AppConstants.APP_PATH, "Files", "CorePlugins2.json");
                if (!File.Exists(fileLocation))
                {
                    fileLocation = Path.Combine(AppConstants.APP_PATH, "Files", "CorePlugins.json");
                }
                List<PluginObject> corePluginList = new List<PluginObject>().FromJsonFile<List<PluginObject>>(fileLocation);
                // Only the first entry's version is used. An empty list makes First throw, which
                // is logged and leaves _currentVersion unchanged.
                _currentVersion = corePluginList.First().Version;
            }
            catch (Exception e)
            {
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
            }
        }
        public bool SoftwareUpdateAvailable()
        {
            bool software_update_available = false;

            try
            {
                // When update libraries are already present, the method returns false without
                // comparing versions.
                if (!UpdateLibrariesDownloaded())
                {
                    string containerVersion = "1.10.4.0";
                    string containerVersionFilePath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion.txt");
                    if (File.Exists(containerVersionFilePath))
                    {
                        try
                        {
                            containerVersion = File.ReadAllText(containerVersionFilePath);
                        }
                        catch
                        {

                        }
                    }
                    // The comparison is exact and the file text is not trimmed, so the file must
                    // hold the version text and nothing else to count as a match.
                    if (!_currentVersion.Equals(containerVersion))
                    {
                        software_update_available = true;
                    }
                }
            }
            catch (Exception e)
            {
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
            }
            return software_update_available;
        }
        private bool UpdateLibrariesDownloaded()
        {
            bool update_downloaded = false;
            try
            {
                string updateLibraryDownloaded = Path.Combine(AppConstants.APP_PATH, "Files", "AutoUpdatePlugin.txt");
                if (File.Exists(updateLibraryDownloaded))
                {
                    try
                    {
                        // The marker file's whole text must parse as a boolean. Unparseable text
                        // counts as not downloaded rather than failing the check.
                        update_downloaded = Convert.ToBoolean(File.ReadAllText(updateLibraryDownloaded));
                    }
                    catch
                    {
                        update_downloaded = false;
                    }
                }

                if (!update_downloaded)
                {
                    // Without a true marker, the presence of the pending-update plug-in list alone
                    // counts as downloaded.
                    update_downloaded = File.Exists(Path.Combine(AppConstants.APP_PATH, "Versions", "ForUpdate", "AzurePlugins.json"));
                }
            }
            catch (Exception e)
            {
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
            }
            return update_downloaded;
        }
        private InternetConnection GetInternetConnection(string filePath)
        {
            // A missing or unreadable file returns this default-constructed object, so the caller
            // reads its default Active value.
            var internetConnection = new InternetConnection();
            try
            {
                if (File.Exists(filePath))
                {
                    using (StreamReader sr = new StreamReader(filePath))
                    {
                        internetConnection = JsonConvert.DeserializeObject<InternetConnection>(sr.ReadToEnd());
                    }
                }
            }
            catch (Exception e)
            {
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
            }
            return internetConnection;
        }
        private bool DownloadPCSimFiles()
        {
            bool fileDownloaded = false;

            try
            {
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(_storageConnection);
                var blobClient = storageAccount.CreateCloudBlobClient();
                var container = blobClient.GetContainerReference(_pcSimPluginContainer);
                if (container.Exists())
                {
                    // Blobs are listed from the container root without a flat listing. Each item
                    // is cast to a block blob and only names ending in ".pcsim" are fetched.
                    foreach (IListBlobItem item in container.ListBlobs(null, false))
                    {
                        var block = (CloudBlockBlob)item;
                        if (block.Name.EndsWith(".pcsim"))
                        {
                            try
                            {
                                var filePath = Path.Combine(AppConstants.APP_PATH, "Files", "PCSim", block.Name);
                                var cloudBlock = container.GetBlockBlobReference(block.Name);
                                // File.Create truncates an existing file, so each download
                                // replaces the local copy of that blob.
                                using (var fileStream = File.Create(filePath))
                                {
                                    cloudBlock.DownloadToStream(fileStream);
                                }
                                // Turns true after the first successful download and never back to
                                // false, so the result means at least one file arrived. The caller
                                // ignores it.
                                fileDownloaded = true;
                            }
                            catch (Exception e)
                            {
                                // A failure on one blob is logged with its name, and the loop
                                // moves on to the remaining blobs.
                                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), string.Format("Error DownloadPCSimFiles {0} : {1}", block.Name, e.ToString()));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
            }
            return fileDownloaded;
        }
        private List<string> GetDistinctDatabaseList()
        {
            List<string> databaseNameList = new List<string>();
            try
            {

                databaseNameList = new DatabaseObjectRepository().GetDatabaseList();
                // The JSON migration runs only when the repository holds no database records, so
                // it happens once, on the first start after the upgrade.
                if (databaseNameList.Count.Equals(0))
                {
                    var activeDatabase = MigrateActiveLogDataDatabase();
                    databaseNameList = MigrateLogDataDatabaseList(activeDatabase);
                }

                foreach (string databaseName in databaseNameList)
                {
                    DatabaseInitializer.InitializeFentenorLogDataDatabase(_environment, databaseName);
                    // Recovery mode and default size are applied only when exactly one database
                    // exists and it was just created as the default. Clearing the flag keeps this
                    // to a single pass.
                    if (databaseNameList.Count().Equals(1) && _addDefaultDB)
                    {
                        new LogDataRepository(_environment, databaseName).SetSimpleRecovery(databaseName);
                        new LogDataRepository(_environment, databaseName).SetDatabaseDefaultSize(databaseName);
                        _addDefaultDB = false;
                    }
                }
            }
            catch (Exception e)
            {
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
            }
            return databaseNameList;
        }
        private DatabaseObject MigrateActiveLogDataDatabase()
        {
            DatabaseObject activeDatabase = null;
            var activeDBPath = Path.Combine(AppConstants.APP_PATH, "Files", "ActiveLogDataDB.json");
            try
            {
                if (File.Exists(activeDBPath))
                {
                    // The old active-database file is read, marked inactive and stored in the
                    // repository. The object is returned so its name can guide the list migration.
                    activeDatabase = new DatabaseObject().FromJsonFile<DatabaseObject>(activeDBPath);
                    if (activeDatabase != null)
                    {
                        activeDatabase.ActiveState = E_ActiveState.Inactive;
                        new DatabaseObjectRepository().SaveData(activeDatabase);
                        // The timestamp is UTC plus the configured offset, matching the format of
                        // the failure messages.
                        var successMessage = string.Format("{0} : Success : MigrateActiveLogDataDatabase - [{1}].\n", DateTime.UtcNow + CurrentStatus.UTCOffset, activeDBPath);
                        File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Log.txt"), successMessage);
                    }
                }
 
            }
            catch (Exception e)
            {
                var file_content = string.Format("{0} : Failed  : MigrateActiveLogDataDatabase - [{1} > {2}].\n Exception {3}.\n", DateTime.UtcNow + CurrentStatus.UTCOffset, activeDBPath, CODE_FILE, e.ToString());
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), file_content);
            }
            return activeDatabase;
        }
        private List<string> MigrateLogDataDatabaseList(DatabaseObject activeDatabase)
        {
            List<string> databaseNamelist = new List<string>();
            var dbListPath = Path.Combine(AppConstants.APP_PATH, "Files", "LogDataDatabase.json");
            try
            {
                // Reset before the checks so a flag left from an earlier call cannot trigger the
                // default database.
                _addDefaultDB = false;
                if (File.Exists(dbListPath))
                {
                    var databaseList = new List<LogDataDatabase>().FromJsonFile<List<LogDataDatabase>>(dbListPath);
                    if (databaseList != null && databaseList.Count > 0)
                    {
                        databaseNamelist = databaseList.Select(a => a.DatabaseName ).Distinct().ToList();
                        foreach(string databaseName in databaseNamelist)
                        {
                            new DatabaseObjectRepository().SaveDatabaseObject(databaseName, E_ActiveState.Active);
                        }
                        new DatabaseObjectRepository().SaveLogDataDatabaseRecords(databaseList);

                        // These hold the last application ID looked up and its assignment ID.
                        // Consecutive records with the same application ID reuse the cached
                        // assignment instead of querying again.
                        Guid applicationDataId = Guid.Empty, assignmentDataId = Guid.Empty;
                        foreach(LogDataDatabase databaseItem in databaseList)
                        {
                            // Only records in the previously active database are examined for
                            // pending uploads. Records from other databases keep their bulk-saved
                            // state.
                            if (databaseItem.DatabaseName.Equals(activeDatabase.DatabaseName))
                            {
                                var logData = new LogDataRepository(_environment, databaseItem.DatabaseName).GetLogDataByLogDataId(databaseItem.LogDataId);
                                bool databaseItemSaved = false;
                                if (logData != null)
                                {
                                    if (!applicationDataId.Equals(logData.ApplicationDataId))
                                    {
                                        applicationDataId = logData.ApplicationDataId;
                                        assignmentDataId = new AssignmentDataRepository().GetAssignmentDataIdByApplicationDataId(logData.ApplicationDataId);
                                    }

                                    // Active log data is queued for upload at standard priority.
                                    if (logData.IsActive)
                                    {
                                        databaseItem.ApplicationDataId = logData.ApplicationDataId;
                                        databaseItem.AssignmentDataId = assignmentDataId;
                                        databaseItem.DataSyncState = E_DataSyncState.PendingUpload;
                                        databaseItem.DataUploadPriority = E_DataUploadPriority.Standard;
                                        databaseItemSaved = true;
                                    }
                                    else if (!logData.IsActive && logData.LastSaveIndex > 5 && logData.LastSyncIndex < logData.LastSaveIndex )
                                    {
                                        databaseItem.ApplicationDataId = logData.ApplicationDataId;
                                        databaseItem.AssignmentDataId = assignmentDataId;
                                        databaseItem.DataSyncState = E_DataSyncState.PendingUpload;
                                        databaseItem.DataUploadPriority = E_DataUploadPriority.Low;
                                        databaseItemSaved = true;
                                    }

                                    // A record is saved a second time only when one of the two
                                    // branches filled in its upload fields.
                                    if (databaseItemSaved)
                                    {
                                        new DatabaseObjectRepository().SaveLogDataDatabase(databaseItem);
                                    }
                                }
                            }
                        }
 
                    }
                    else
                    {
                        _addDefaultDB = true;
                    }
                }
                else
                {
                    _addDefaultDB = true;
                }
                // With no list file or an empty list, FentenorLogData_0 is created INACTIVE and
                // written back as ActiveLogDataDB.json. The flag set here is read by
                // GetDistinctDatabaseList.
                if (_addDefaultDB)
                {
                    // The default name is also added to the returned list, so
                    // GetDistinctDatabaseList initializes that database straight away.
                    var dbname = "FentenorLogData_0";
                    databaseNamelist.Add(dbname);
                    activeDatabase = new DatabaseObjectRepository().SaveDatabaseObject(dbname, E_ActiveState.Inactive);
                    var dbPath = Path.Combine(AppConstants.APP_PATH, "Files", "ActiveLogDataDB.json");
                    activeDatabase.ToJsonFile<DatabaseObject>(dbPath);
                }

                // Success is logged on every path that reaches here, including when no list file
                // existed.
                var successMessage = string.Format("{0} : Success : MigrateLogDataDatabaseList - [{1}].\n", DateTime.UtcNow + CurrentStatus.UTCOffset, dbListPath);
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Log.txt"), successMessage);
            }
            catch (Exception e)
            {
                var file_content = string.Format("{0} : Failed  : MigrateLogDataDatabaseList - [{1} > {2}].\n Exception {3}.\n", DateTime.UtcNow + CurrentStatus.UTCOffset, dbListPath, CODE_FILE, e.ToString());
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), file_content);
            }
            return databaseNamelist;
        }
        private void ExecuteShutdownAndLaunchPluginUpdate()
        {
            try
            {
                // Starts the core-update executable from the application's base directory and
                // returns without waiting for it to finish.
                Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fentenor.Plugin.CoreUpdate.exe"));
            }
            catch (Exception e)
            {
                File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Startup_Error.txt"), e.ToString());
            }
        }
    }
}
