/*
 * Drives the shell's update checks against Azure blob storage and reports the outcomes back
 * through Prism events. A CheckForSoftwareUpdateEvent runs DoCheckForSoftwareUpdate inside a
 * progress dialog. That method may roll the SQL databases back from an embedded script, then
 * fetches the plugin manifest and every plugin it lists, and finally publishes a completed, failed
 * or prompt event on the dispatcher. A DownloadVersionDataEvent starts
 * ProcessDownloadVersionDataAsync, which refreshes the core updater, the container version files
 * and the container list, then the firmware version file and firmware files.
 * DownloadJsonFileFromAzure must run before DownloadPluginFromAzure, because it sets the shared
 * _pluginContainer and _downloadVersionPath fields.
 */
using Prism.Events;
using Prism.Logging;
using Fentenor.Model;
using InternetConnection = Fentenor.Plugin.Manager.InternetConnection;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Infrastructure.ProgressDialog;
using Fentenor.Plugin.Infrastructure.Services;
using FenteNor.Repository;
using Unity;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Fentenor.Plugin.Shell.ViewModels
{
    public class MainWindowViewModel : ViewModelBase
    {
        #region private variables
        /// <summary>
        /// Copied from the CheckForSoftwareUpdateEvent payload just before the progress dialog
        /// starts. DoCheckForSoftwareUpdate reads it to choose between downloading plugins (true)
        /// and only refreshing version data (false).
        /// </summary>
        private bool _downloadPlugins;
        private string _pluginContainer = "1-11-0-0";
        private string _downloadVersionPath = Path.Combine(AppConstants.APP_PATH, "Versions", "1.11.0.0");
        /// <summary>
        /// Set once the core updater has been fetched in this instance. Until then,
        /// ProcessDownloadVersionDataAsync downloads it on any call while the local version value
        /// is at or below 11202, even if ContainerVersion.txt exists.
        /// </summary>
        private bool _coreDownloaded = false;
        /// <summary>
        /// Source name written into the failure log lines, so a logged error can be traced to this
        /// class.
        /// </summary>
        private const string CODE_FILE = "MainWindowViewModel.cs";
        /// <summary>
        /// Per-method call counters, shared by all instances because they are static; each is read
        /// by one async method below. That method takes the counter's current value as its call
        /// number and increments the counter only while CurrentStatus.TemporaryLogAll is on, so the
        /// numbers passed to StartThreadLog and StopThreadLog pair up for one call.
        /// </summary>
        private static int callPDVDA;
        private static int callDCUEFAA;
        private static int callDCVFFAA;
        private static int callDFCLFA;
        private static int callDFVFFAA;
        private static int callPDFFA;
        #endregion


        #region Public Properties
        private string statusBarMessage;

        /// <summary>
        /// Text for the status bar. It is replaced whenever a StatusBarMessageUpdateEvent arrives,
        /// and the setter goes through the base class SetProperty.
        /// </summary>
        public string StatusBarMessage
        {
            get { return statusBarMessage; }
            set { SetProperty(ref statusBarMessage, value); }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Registers three event handlers with the aggregator supplied by the base class. With
        /// Prism's default Subscribe options each handler runs on the publisher's thread, so
        /// CheckForSoftwareUpdate1 opens its dialog on whatever thread raised the update check.
        /// </summary>
        public MainWindowViewModel() : base()
        {
            //we first want to check the azure repository and update the core plugins
            EventAggregator.GetEvent<CheckForSoftwareUpdateEvent>().Subscribe(CheckForSoftwareUpdate1);
            EventAggregator.GetEvent<StatusBarMessageUpdateEvent>().Subscribe(OnStatusBarMessageUpdateEvent);
            // DownloadVersionDataEvent carries no payload. Its handler is async void, so the
            // publisher gets control back as soon as the handler reaches its first await and never
            // sees its outcome.
            EventAggregator.GetEvent<DownloadVersionDataEvent>().Subscribe(ProcessDownloadVersionDataAsync);
            Container.Resolve<ILoggerFacade>().Log("MainViewModel created", Category.Info, Priority.None);
        }



        /// <summary>
        /// Copies the published text straight into StatusBarMessage with no filtering, so null or
        /// empty text is stored as given.
        /// </summary>
        private void OnStatusBarMessageUpdateEvent(string statusBarMessage)
        {
            StatusBarMessage = statusBarMessage;
        }

        private void ProcessDownloadVersionData()
        {
        }

        /// <summary>
        /// Downloads the four fixed tool files from the given container into Files\FTDI and mirrors
        /// each one into Files\FTDI_KEEP. Files are fetched in list order, and the first failure
        /// stops the loop with false, leaving the earlier files on disk; true means all four
        /// arrived. Neither folder is created here: in ProcessDownloadVersionDataAsync the
        /// version-file download creates both before this runs, and a missing folder makes
        /// File.Create throw into the per-file catch.
        /// </summary>
        private bool DownloadFTDIFilesFromAzure(string containerName)
        {
            bool ret = false;

            try
            {
                //download the firmware binaries
                List<string> fileList = new List<string>();
                fileList.Add("dfu-util.exe");
                fileList.Add("libusb-1.0.dll");
                fileList.Add("senddfusig.exe");
                fileList.Add("FT900CommunicationBridgeDFU.bin");

                // Parsing the connection string and building the client sit inside the outer try,
                // so a malformed AzureStorageConnection returns false without touching any file.
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                // GetContainerReference only builds a reference. A missing container or blob first
                // shows up as an exception from DownloadToStream, inside the per-file try.
                CloudBlobContainer blobContainer = blobClient.GetContainerReference(containerName);

                foreach(string fname in fileList)
                {
                    string fullPath = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", fname);
                    string fullPath_keep = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI_KEEP", fname);
                    try
                    {
                        var blob = blobContainer.GetBlockBlobReference(fname);
                        // File.Create truncates an existing file, so a new download fully replaces
                        // the previous copy. The stream is disposed before File.Copy reads the
                        // file, so the copy is complete.
                        using (var fileStream = File.Create(fullPath))
                        {
                            blob.DownloadToStream(fileStream);
                        }
                        // Overwrite is on, so the keep copy is refreshed after every successful
                        // download.
                        File.Copy(fullPath, fullPath_keep, true);
                        ret = true;
                    }
                    catch(Exception ex)
                    {
                        // A failed file ends the whole set: the log names the file, ret drops to
                        // false and break skips the remaining names.
                        string msg = string.Format("{0} : Failed  : Error downloading {1} file from azure", DateTime.UtcNow + CurrentStatus.UTCOffset, fname);
                        LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                        ret = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("{0} : Failed  : DownloadFTDIFilesFromAzure [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Downloads the same four tool files as DownloadFTDIFilesFromAzure, but straight into
        /// Files\FTDI_KEEP, leaving Files\FTDI untouched. It returns true only if the loop finishes
        /// without a failed file; the first failure is logged, ends the loop and returns false.
        /// </summary>
        private bool DownloadFTDIKEEPFilesFromAzure(string containerName)
        {
            bool ret = false;

            try
            {
                //download the firmware binaries
                List<string> fileList = new List<string>();
                fileList.Add("dfu-util.exe");
                fileList.Add("libusb-1.0.dll");
                fileList.Add("senddfusig.exe");
                fileList.Add("FT900CommunicationBridgeDFU.bin");

                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                CloudBlobContainer blobContainer = blobClient.GetContainerReference(containerName);

                foreach (string fname in fileList)
                {
                    string fullPath_keep = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI_KEEP", fname);

                    try
                    {
                        var blob = blobContainer.GetBlockBlobReference(fname);
                        // Writing directly into the keep folder replaces any file already there,
                        // because File.Create truncates.
                        using (var fileStream = File.Create(fullPath_keep))
                        {
                            blob.DownloadToStream(fileStream);
                        }

                        ret = true;
                    }
                    catch (Exception ex)
                    {
                        string msg = string.Format("{0} : Failed  : Error downloading {1} file from azure", DateTime.UtcNow + CurrentStatus.UTCOffset, fname);
                        LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                        ret = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("{0} : Failed  : DownloadFTDIFilesFromAzure [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Decides from the locally stored FTDIVersion.txt whether the firmware files need
        /// fetching. A missing or unreadable version file leaves the version empty, and then
        /// nothing is downloaded. The result is that of DownloadFTDIFilesFromAzure, so false also
        /// covers "nothing needed" and "already present". ProcessDownloadFTDIFilesAsync repeats the
        /// same steps after switching to a pool thread.
        /// </summary>
        public bool ProcessDownloadFTDIFiles(string containerName)
        {
            bool ret = false;
            try
            {
                string azureVersion = string.Empty;
                string localFileFullPath = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", "FTDIVersion.txt");
                if (File.Exists(localFileFullPath))
                {
                    try
                    {
                        // A read failure is swallowed and leaves azureVersion empty, which skips
                        // every later step.
                        azureVersion = File.ReadAllText(localFileFullPath);
                    }
                    catch { }
                }

                if (!string.IsNullOrEmpty(azureVersion))
                {
                    VersionInfo versionInfo = MainControlService.CurrentStatus.FTDIStatus.VersionInfo;
                    // An unset or null device version becomes an empty string. An empty string
                    // never starts with 1.2., so DownloadFTDIRequired then falls through to the
                    // configured FTDIVersion.
                    string currentInternalVersion = (versionInfo != null && versionInfo.IsSet) ? versionInfo.ToString() : string.Empty;

                    // When an update is required, the full set is fetched into both folders. When
                    // it is not, the code only makes sure the keep folder still holds the firmware
                    // image.
                    if (DownloadFTDIRequired(azureVersion, ConfigManagerService.FTDIVersion, currentInternalVersion))
                    {
                        // The download happens only when dfu-util.exe is absent from Files\FTDI;
                        // if it is already there, a required update does nothing here.
                        if (!File.Exists(Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", "dfu-util.exe")))
                        {
                            ret = DownloadFTDIFilesFromAzure(containerName);
                            if (ret)
                            {
                                string log = string.Format("{0} : Success : ProcessDownloadFTDIFiles: [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, azureVersion);
                                string logFile = System.IO.Path.Combine(@"C:\Logs\PluginManager\", "Plugin_Manager_Log.txt");
                                // The plugin manager log is appended to only if it already exists;
                                // this method never creates it.
                                if (File.Exists(logFile))
                                {
                                    File.AppendAllText(logFile, log + "\n");
                                }
                                // The CheckFTDIDate.txt marker is removed only after a successful
                                // download; if no marker exists, nothing happens.
                                string logFile2 = System.IO.Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", "CheckFTDIDate.txt");
                                if (File.Exists(logFile2))
                                {
                                    File.Delete(logFile2);
                                }
                            }
                        }
                    }
                    else
                    {
                        // When no update is needed, the keep folder is still checked, and its set
                        // is restored from the container if the firmware image is missing. The
                        // result of that download does not change ret.
                        if (!File.Exists(Path.Combine(AppConstants.APP_PATH, "Files", "FTDI_KEEP", "FT900CommunicationBridgeDFU.bin")))
                        {
                            DownloadFTDIKEEPFilesFromAzure(containerName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("{0} : Failed  : ProcessDownloadFTDIFiles [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
            }
            return ret;
        }
        /// <summary>
        /// Returns true only when the container's version differs from both the configured and the
        /// device versions and, where one of those is a 1.2.x version, is numerically higher. The
        /// device version is used first when it starts with 1.2.; otherwise any difference counts
        /// as an upgrade. Example: device 1.2.7 and container 1.2.9 give 10207 against 10209, so
        /// true; container 1.1.9 gives 10109, so false. Exceptions, such as a null configured
        /// version reaching StartsWith, are logged and give false.
        /// </summary>
        private bool DownloadFTDIRequired(string azureVersion, string localFileVersion, string currentInternalVersion)
        {
            bool ret = false;
            try
            {
                // string.Equals is an ordinal, case-sensitive comparison, so any textual
                // difference at all counts as a different version.
                if (!azureVersion.Equals(localFileVersion) && !azureVersion.Equals(currentInternalVersion))
                {
                    //there is a new difference
                    //if current version is 1.2.x get version number to see if its greater or lesser
                    if (currentInternalVersion.StartsWith("1.2."))
                    {
                        // GetVersionValue returns 0 for text it cannot parse, so an unparseable
                        // container version never counts as higher than a 1.2.x version.
                        int currentVersion = GetVersionValue(currentInternalVersion);
                        int azureVer = GetVersionValue(azureVersion);

                        if (azureVer > currentVersion)
                        {
                            ret = true;
                        }
                    }
                    //for local file we check to see if it is 1.2.x
                    else if (localFileVersion.StartsWith("1.2."))
                    {
                        int localVer = GetVersionValue(localFileVersion);
                        int azureVer = GetVersionValue(azureVersion);

                        if (azureVer > localVer)
                        {
                            ret = true;
                        }
                    }
                    else
                    //we assume the internal file in DFU is locked at 1.2.x so any version that is different must be upgrade
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                string log = string.Format("{0} : Failed  : DownloadFTDIRequired [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
            }
            return ret;
        }

        /// <summary>
        /// Synchronous form of DownloadFTDIVersionFileFromAzureAsync. It fetches FTDIVersion.txt
        /// into Files\FTDI, mirrors it into Files\FTDI_KEEP and returns true, or returns false when
        /// the blob is absent. Exceptions go to a startup error file instead of the logging
        /// service.
        /// </summary>
        private bool DownloadFTDIVersionFileFromAzure(string containerName)
        {
            bool ret = false;

            try
            {
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                CloudBlobContainer blobContainer = blobClient.GetContainerReference(containerName);

                //check if this file exists
                if (blobContainer.GetBlockBlobReference("FTDIVersion.txt").Exists())
                {
                    string fullPath = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI");
                    string fullPath_keep = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI_KEEP");

                    // Both folders are created here because the later firmware downloads write
                    // into them with File.Create, which does not create missing folders.
                    if (!Directory.Exists(fullPath))
                    {
                        Directory.CreateDirectory(fullPath);
                    }

                    if(!Directory.Exists(fullPath_keep))
                    {
                        Directory.CreateDirectory(fullPath_keep);
                    }

                    string downloadPath = Path.Combine(fullPath, "FTDIVersion.txt");
                    // The old file is deleted first because File.OpenWrite does not truncate;
                    // without the delete, a shorter new version would keep the trailing bytes of
                    // the old one.
                    if (File.Exists(downloadPath))
                    {
                        File.Delete(downloadPath);
                    }

                    //copy to keep file
                    string downloadPath2 = Path.Combine(fullPath_keep, "FTDIVersion.txt");

                    var blob = blobContainer.GetBlockBlobReference("FTDIVersion.txt");
                    using (var fileStream = File.OpenWrite(downloadPath))
                    {
                        blob.DownloadToStream(fileStream);
                    }

                    // The keep copy is taken only after the download stream is disposed, so the
                    // copied file is complete.
                    File.Copy(downloadPath, downloadPath2, true);

                    ret = true;
                }
            }
            catch (Exception ex)
            {
                System.IO.File.AppendAllText(Path.Combine(@"C:\Logs\Falcon\", "Falcon_Startup_Error.txt"), ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Runs the whole script as one command on a fresh connection and returns true if
        /// ExecuteNonQuery completes. A failure to open the connection or to execute the script is
        /// logged and gives false. The using blocks dispose the command and the connection even on
        /// failure.
        /// </summary>
        private bool RollbackDatabase(string script, string connectionString)
        {
            bool ret = false;

            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand selComm = new SqlCommand(script, conn))
                    {
                        selComm.ExecuteNonQuery();
                        ret = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                string log = string.Format("{0} : Failed  : RollbackDatabase [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
            }

            return ret;
        }

        /// <summary>
        /// Loads the repository assembly by name and reads its embedded rollback script as text. It
        /// returns an empty string when the resource is not found or loading fails.
        /// DoCheckForSoftwareUpdate treats an empty script as a failed rollback, which blocks the
        /// plugin download.
        /// </summary>
        private string GetRollbackScript()
        {
            string script = string.Empty;

            try
            {
                // Assembly.Load resolves the simple name through the normal probing rules, so the
                // repository assembly must be loadable from the application's folders.
                Assembly fentenorRepositoryAssembly = Assembly.Load("Fentenor.Repository");
                string resourceName = "Fentenor.Repository.Migrations.RollbackScript_20231101.sql";


                // Open a stream to read the embedded resource
                using (Stream stream = fentenorRepositoryAssembly.GetManifestResourceStream(resourceName))
                {
                    // GetManifestResourceStream returns null, not an exception, when the resource
                    // name does not match, so this check is what yields the empty result.
                    if (stream != null)
                    {
                        // Create a StreamReader to read the stream
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // Read the entire contents of the sql script
                            script = reader.ReadToEnd();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                string log = string.Format("{0} : Failed  : GetRollbackScript [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
            }

            return script;
        }

        private bool DatabaseRollbackRequired()
        {
            bool ret = false;

            try
            {
                if (!ConfigManagerService.PCSimulatorMode && !string.IsNullOrEmpty(ConfigManagerService.FalconVersion) && !string.IsNullOrEmpty(ConfigManagerService.FalconVersionAzure))
                {
                    string[] localVersion = ConfigManagerService.FalconVersion.Split('.');
                    int localVersionNum = Convert.ToInt32(localVersion[0] + localVersion[1]);
                    string[] azureVersion = ConfigManagerService.FalconVersionAzure.Split('.');
                    int azureVersionNum = Convert.ToInt32(azureVersion[0] + azureVersion[1]);

                    //only rollback if the current version is 1.11 or above and azure version is older than 1.11
                    if(localVersionNum >= 111 && azureVersionNum < 111)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                string log = string.Format("{0} : Failed  : DatabaseRollbackRequired [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
            }

            return ret;
        }

        #endregion

        #region class methods
        /// <summary>
        /// The payload is stored in _downloadPlugins before the dialog starts, because
        /// DoCheckForSoftwareUpdate takes no arguments and reads the flag from the field.
        /// </summary>
        private void CheckForSoftwareUpdate1(bool downloadPlugin)
        {
            _downloadPlugins = downloadPlugin;

            ProgressDialogService.Execute(
                DoCheckForSoftwareUpdate,
                new ProgressDialogOptions { WindowTitle = StringTextClass.Caption_RunSoftwareUpdates },
                ConfigManagerService.MainWindow);
        }

        /// <summary>
        /// Work run by the progress dialog. It settles on an outcome, then closes the dialog and
        /// publishes one event on the dispatcher. Outcome 1 means plugins were downloaded and
        /// raises SoftwareUpdateCompletedEvent. Outcome 2 means the check was online with no plugin
        /// download requested; it refreshes version data, then prompts if the container version
        /// differs from the local one. A failed plugin download raises SoftwareUpdateFailedEvent.
        /// Anything else, including being offline or a failed rollback, prompts with false.
        /// </summary>
        private void DoCheckForSoftwareUpdate()
        {
            try
            {
                int eventIndex = 0;
                bool softwareUpdateFailed = false;

                // Connectivity is read from InternetConnection.json rather than probed here. When
                // Active is false, no download or rollback is attempted and the dialog ends with a
                // false prompt.
                InternetConnection internetStatus = new InternetConnection().FromJsonFile<InternetConnection>(Path.Combine(AppConstants.APP_PATH, "Files", "InternetConnection.json"));

                if (internetStatus.Active)
                {
                    if (_downloadPlugins)
                    {
                        // Starts true, so a check that needs no rollback goes straight to the
                        // plugin download.
                        bool databaseRollbackSuccess = true;
                        if (DatabaseRollbackRequired())
                        {
                            string rollbackScript = GetRollbackScript();
                            if (!string.IsNullOrEmpty(rollbackScript))
                            {
                                // The FentenorData database is rolled back first; the field
                                // databases are attempted only if that succeeded.
                                string connectionString = FentenorDataBaseConnection.GetDatabaseConnection(ConfigManagerService.Environment, "FentenorData");
                                bool success = RollbackDatabase(rollbackScript, connectionString);
                                if(success)
                                {
                                    //rollback the field database as well
                                    foreach (string databaseName in FalconDataService.DatabaseNameList)
                                    {
                                        connectionString = FentenorDataBaseConnection.GetDatabaseConnection(ConfigManagerService.Environment, databaseName);
                                        // RollbackDatabase runs before the && is evaluated, so
                                        // every field database is still attempted after an earlier
                                        // one fails, while success stays false from then on.
                                        // Example: main ok, field A fails, field B ok gives false.
                                        success = RollbackDatabase(rollbackScript, connectionString) && success;
                                        
                                    }
                                }

                                // A failed rollback leaves databaseRollbackSuccess false. That
                                // skips the plugin download and, with softwareUpdateFailed still
                                // false, ends in a false prompt rather than a failure event.
                                if(success)
                                {
                                    LoggingService.SaveLogFile(string.Format("{0} : Success  : Rollback Database successful. Version: {1} successful.", DateTime.UtcNow + CurrentStatus.UTCOffset, ConfigManagerService.FalconVersionAzure), string.Empty);
                                }
                                else
                                {
                                    databaseRollbackSuccess = false;
                                    LoggingService.SaveLogFile(string.Format("{0} : Failed   : Rollback Database failed. Check error logs for more details. Version: {1} successful.", DateTime.UtcNow + CurrentStatus.UTCOffset, ConfigManagerService.FalconVersionAzure), string.Empty);
                                }
                            }
                            else
                            {
                                databaseRollbackSuccess = false;
                                LoggingService.SaveLogFile(string.Format("{0} : Failed   : Rollback Script is empty. Version: {1} successful.", DateTime.UtcNow + CurrentStatus.UTCOffset, ConfigManagerService.FalconVersionAzure), string.Format("Exception: Missing or invalid rollback sql script: {0}", rollbackScript));
                            }
                        }

                        if(databaseRollbackSuccess)
                        {
                            // ProcessDownloadPlugin fetches the manifest and every plugin it
                            // lists. Success also sets
                            // ConfigManagerService.DownloadSoftwareUpdateCompleted and selects
                            // outcome 1.
                            if (ProcessDownloadPlugin())
                            {
                                ConfigManagerService.DownloadSoftwareUpdateCompleted = true;
                                eventIndex = 1;
                            }
                            else
                            {
                            softwareUpdateFailed = true;
                            }
                        }
                    }
                    else
                    {
                        eventIndex = 2;
                    }
                }

                // BeginInvoke queues the close-and-publish step on the application dispatcher at
                // Send priority and returns at once, so subscribers of the published events run on
                // the dispatcher thread. If an exception is thrown before this point, it is logged
                // below and no event is published.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    ProgressDialogService.CloseProgressWindow();

                    if (eventIndex == 1)
                    {
                        EventAggregator.GetEvent<SoftwareUpdateCompletedEvent>().Publish();
                    }
                    else if (eventIndex == 2)
                    {
                        // ProcessDownloadVersionDataAsync is async void and returns at its first
                        // await, so the prompt below compares FalconVersionAzure as it stands
                        // before that refresh completes.
                        ProcessDownloadVersionDataAsync();
                        EventAggregator.GetEvent<PromptForSoftwareUpdateEvent>().Publish(ConfigManagerService.FalconVersionAzure != ConfigManagerService.FalconVersion);
                    }
                    else if(softwareUpdateFailed)
                    {
                        EventAggregator.GetEvent<SoftwareUpdateFailedEvent>().Publish();
                    }
                    else
                    {
                        EventAggregator.GetEvent<PromptForSoftwareUpdateEvent>().Publish(false);
                    }

                }));
            }
            catch (Exception ex)
            {
                string log = string.Format("{0} : Failed  : DoCheckForSoftwareUpdate [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
            }
        }

        /// <summary>
        /// Fetches ContainerVersion.txt from the configured container. For any container other than
        /// production-plugins and pcsim1-plugins, it also fetches production's copy into
        /// ContainerVersion_Production.txt; for those two, the production copy is deleted. It
        /// returns true only when the configured container's file was downloaded; the production
        /// step does not affect the result. Errors go to a startup error file.
        /// DownloadJsonFileFromAzure calls this when the configured container has changed.
        /// </summary>
        private bool DownloadContainerVersionFileFromAzure()
        {
            bool ret = false;

            try
            {
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                //check if this file exists
                if (blobClient.GetContainerReference(ConfigManagerService.FalconContainer).GetBlockBlobReference("ContainerVersion.txt").Exists())
                {
                    CloudBlobContainer blobContainer = blobClient.GetContainerReference(ConfigManagerService.FalconContainer);
                    string downloadPath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion.txt");
                    // As with the firmware version file, the old copy is removed first because
                    // File.OpenWrite keeps any existing bytes beyond the new length.
                    if (File.Exists(downloadPath))
                    {
                        File.Delete(downloadPath);
                    }

                    var blob = blobContainer.GetBlockBlobReference("ContainerVersion.txt");
                    using (var fileStream = File.OpenWrite(downloadPath))
                    {
                        blob.DownloadToStream(fileStream);
                    }
                    ret = true;
                }

                // These container names are compared case-sensitively, whereas the firmware
                // container choice in ProcessDownloadVersionDataAsync lower-cases the name first.
                if (!ConfigManagerService.FalconContainer.Equals("production-plugins") && !ConfigManagerService.FalconContainer.Equals("pcsim1-plugins"))
                {
                    CloudBlockBlob blob2 = blobClient.GetContainerReference("production-plugins").GetBlockBlobReference("ContainerVersion.txt");
                    if (blob2.Exists())
                    {
                        string downloadPath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion_Production.txt");

                        if (File.Exists(downloadPath))
                        {
                            File.Delete(downloadPath);
                        }
                        using (var fileStream = File.OpenWrite(downloadPath))
                        {
                            blob2.DownloadToStream(fileStream);
                        }
                    }
                }
                else
                {
                    string downloadPath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion_Production.txt");
                    if (File.Exists(downloadPath))
                    {
                        File.Delete(downloadPath);
                    }
                }
            }
            catch (Exception ex)
            {
                System.IO.File.AppendAllText(Path.Combine(@"C:\Logs\Falcon\", "Falcon_Startup_Error.txt"), ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Performs the same downloads as DownloadContainerVersionFileFromAzure, then calls
        /// SetFalconVersionAzure and SetFalconVersionProduction. It returns true whenever nothing
        /// threw, even if the configured container had no version file.
        /// </summary>
        private async Task<bool> DownloadContainerVersionFileFromAzureAsync()
        {
            bool ret = false;
            int threadLogId = 0;
            // The counter value before any increment is this call's number. It is passed to both
            // StartThreadLog and StopThreadLog, so the pair matches even if another call
            // increments the static counter in the meantime.
            int callCount = callDCVFFAA;

            try
            {
                try
                {
                    // Thread logging is optional: the counter advances and a log id is obtained
                    // only while CurrentStatus.TemporaryLogAll is set.
                    if (CurrentStatus.TemporaryLogAll)
                    {
                        callDCVFFAA++;
                        Fentenor.Plugin.Infrastructure.Services.LoggingService.StartThreadLog(out threadLogId, callCount, "DownloadContainerVersionFileFromAzureAsync", CODE_FILE, true);
                    }

                    // The short delay with ConfigureAwait(false) makes the method return to its
                    // caller at once and resume on a thread-pool thread, so the blocking storage
                    // and file calls below do not hold up the calling thread.
                    await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);
                    CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                    CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                    //check if this file exists
                    if (blobClient.GetContainerReference(ConfigManagerService.FalconContainer).GetBlockBlobReference("ContainerVersion.txt").Exists())
                    {
                        CloudBlobContainer blobContainer = blobClient.GetContainerReference(ConfigManagerService.FalconContainer);
                        string downloadPath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion.txt");
                        if (File.Exists(downloadPath))
                        {
                            File.Delete(downloadPath);
                        }

                        var blob = blobContainer.GetBlockBlobReference("ContainerVersion.txt");
                        using (var fileStream = File.OpenWrite(downloadPath))
                        {
                            blob.DownloadToStream(fileStream);
                        }
                    }

                    //now check if convention container production file exists - if it does we overwrite with prodution file. This is to support the loading of the production
                    //software using Prod-plugins, but leaving the rest user data files the same
                    //if this step is not done, the file will be overwritten on the second round of checking and it will look like the software is blinking back and forth
                    if (!ConfigManagerService.FalconContainer.Equals("production-plugins") && !ConfigManagerService.FalconContainer.Equals("pcsim1-plugins"))
                    {
                        CloudBlockBlob blob2 = blobClient.GetContainerReference("production-plugins").GetBlockBlobReference("ContainerVersion.txt");
                        if (blob2.Exists())
                        {
                            string downloadPath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion_Production.txt");

                            if (File.Exists(downloadPath))
                            {
                                File.Delete(downloadPath);
                            }
                            using (var fileStream = File.OpenWrite(downloadPath))
                            {
                                blob2.DownloadToStream(fileStream);
                            }
                        }
                    }
                    else
                    {
                        string downloadPath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion_Production.txt");
                        if(File.Exists(downloadPath))
                        {
                            File.Delete(downloadPath);
                        }

                    }

                    // The version setters run only after both files are handled; an exception
                    // above skips them and leaves ret false.
                    ConfigManagerService.SetFalconVersionAzure();
                    ConfigManagerService.SetFalconVersionProduction();
                    ret = true;
                }
                catch (Exception ex)
                {
                    string log = string.Format("{0} : Failed  : DownloadContainerVersionFileFromAzureAsync [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
                }
            }
            finally
            {
                // StopThreadLog runs if logging is still on or a log id was obtained at the start,
                // so a started log is closed even when TemporaryLogAll was switched off during the
                // call.
                if (CurrentStatus.TemporaryLogAll || threadLogId != 0)
                {
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StopThreadLog(threadLogId, callCount, "DownloadContainerVersionFileFromAzureAsync", CODE_FILE, true);
                }
            }

            return ret;
        }

        /// <summary>
        /// Downloads Fentenor.Plugin.CoreUpdate.exe from the coreupdate-plugins container into the
        /// application folder, replacing any existing copy because File.Create truncates. It
        /// returns true on success, and false with a log entry on any failure.
        /// </summary>
        private bool DownloadCoreUpdateExeFromAzure()
        {
            bool ret = false;

            try
            {
                string downloadPath = Path.Combine(AppConstants.APP_PATH, "Fentenor.Plugin.CoreUpdate.exe");

                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                CloudBlockBlob blob = blobClient.GetContainerReference("coreupdate-plugins").GetBlockBlobReference("Fentenor.Plugin.CoreUpdate.exe");

                using (var fileStream = File.Create(downloadPath))
                {
                    blob.DownloadToStream(fileStream);
                }
                ret = true;
            }
            catch (Exception ex)
            {
                string log = string.Format("{0} : Failed  : DownloadCoreUpdateExeFromAzure [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Pool-thread form of DownloadCoreUpdateExeFromAzure, with no result. Failures are only
        /// logged, so ProcessDownloadVersionDataAsync sets _coreDownloaded after awaiting this
        /// whether or not the file arrived.
        /// </summary>
        private async Task DownloadCoreUpdateExeFromAzureAsync()
        {
            int threadLogId = 0;
            int callCount = callDCUEFAA;

            try
            {
                try
                {
                    if (CurrentStatus.TemporaryLogAll)
                    {
                        callDCUEFAA++;
                        Fentenor.Plugin.Infrastructure.Services.LoggingService.StartThreadLog(out threadLogId, callCount, "DownloadCoreUpdateExeFromAzureAsync", CODE_FILE, true);
                    }

                    await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);
                    string downloadPath = Path.Combine(AppConstants.APP_PATH, "Fentenor.Plugin.CoreUpdate.exe");

                    CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                    CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                    CloudBlockBlob blob = blobClient.GetContainerReference("coreupdate-plugins").GetBlockBlobReference("Fentenor.Plugin.CoreUpdate.exe");

                    using (var fileStream = File.Create(downloadPath))
                    {
                        blob.DownloadToStream(fileStream);
                    }

                }
                catch (Exception ex)
                {
                    string log = string.Format("{0} : Failed  : DownloadCoreUpdateExeFromAzureAsync [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
                }
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || threadLogId != 0)
                {
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StopThreadLog(threadLogId, callCount, "DownloadCoreUpdateExeFromAzureAsync", CODE_FILE, true);
                }
            }
        }

        /// <summary>
        /// Copies every blob listed in the falcon-container-list container into Files under its
        /// blob name, deleting the previous file first because OpenWrite does not truncate. A
        /// failed blob is logged and the loop moves on. The result is true if at least one blob was
        /// downloaded; a missing container gives false without a log entry.
        /// </summary>
        private bool DownloadFalconContainerListFile()
        {
            bool ret = false;

            try
            {
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                CloudBlobContainer blobContainer = blobClient.GetContainerReference("falcon-container-list");
                if (blobContainer.Exists())
                {
                    foreach (IListBlobItem item in blobContainer.ListBlobs())
                    {
                        // The cast sits outside the per-blob try, so if it throws, the remaining
                        // items are skipped and the outer catch logs the error.
                        CloudBlockBlob blob = (CloudBlockBlob)item;

                        try
                        {
                            string downloadPath = Path.Combine(AppConstants.APP_PATH, "Files", blob.Name);
                            if (File.Exists(downloadPath))
                            {
                                File.Delete(downloadPath);
                            }

                            var blob2 = blobContainer.GetBlockBlobReference(blob.Name);
                            using (var fileStream = File.OpenWrite(downloadPath))
                            {
                                blob2.DownloadToStream(fileStream);
                            }
                            ret = true;
                        }
                        catch (Exception ex)
                        {
                            string log = string.Format("{0} : Failed  : Error DownloadFalconContainerListFile [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, blob.Name);
                            LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string log = string.Format("{0} : Failed  : DownloadFalconContainerListFile [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
            }

            return ret;
        }

        /// <summary>
        /// Pool-thread form of DownloadFalconContainerListFile that also calls
        /// ConfigManagerService.GetFalconContainerList once an existing container has been
        /// processed. It returns true whenever nothing reached the outer catch, even if the
        /// container does not exist or every blob failed.
        /// </summary>
        private async Task<bool> DownloadFalconContainerListFileAsync()
        {
            bool ret = false;
            int threadLogId = 0;
            int callCount = callDFCLFA;

            try
            {
                try
                {
                    if (CurrentStatus.TemporaryLogAll)
                    {
                        callDFCLFA++;
                        Fentenor.Plugin.Infrastructure.Services.LoggingService.StartThreadLog(out threadLogId, callCount, "DownloadFalconContainerListFileAsync", CODE_FILE, true);
                    }

                    //delay to not slow down the shell startup - but ensure this check occurs
                    await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);

                    CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                    CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                    CloudBlobContainer blobContainer = blobClient.GetContainerReference("falcon-container-list");
                    if(blobContainer.Exists())
                    {
                        foreach (IListBlobItem item in blobContainer.ListBlobs())
                        {
                            // ListBlobs with default arguments returns only top-level items, and
                            // any of them that is not a block blob fails this cast outside the
                            // per-blob try, ending the listing through the outer catch.
                            CloudBlockBlob blob = (CloudBlockBlob)item;

                            try
                            {
                                string downloadPath = Path.Combine(AppConstants.APP_PATH, "Files", blob.Name);
                                if (File.Exists(downloadPath))
                                {
                                    File.Delete(downloadPath);
                                }

                                var blob2 = blobContainer.GetBlockBlobReference(blob.Name);
                                using (var fileStream = File.OpenWrite(downloadPath))
                                {
                                    blob2.DownloadToStream(fileStream);
                                }
                                ret = true;

                            }
                            catch (Exception ex)
                            {
                                string log = string.Format("{0} : Failed  : Error DownloadFalconContainerListFile [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, blob.Name);
                                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
                            }
                        }

                        // Reached even if some blobs failed, as long as the container exists and
                        // the listing completed.
                        ConfigManagerService.GetFalconContainerList();
                    }

                    ret = true;
                }
                catch (Exception ex)
                {
                    string log = string.Format("{0} : Failed  : DownloadFalconContainerListFileAsync [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
                }
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || threadLogId != 0)
                {
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StopThreadLog(threadLogId, callCount, "DownloadFalconContainerListFileAsync", CODE_FILE, true);
                }
            }

            return ret;
        }

        /// <summary>
        /// Handler for DownloadVersionDataEvent, and also called from the online, no-download
        /// branch of DoCheckForSoftwareUpdate. Because it is async void it cannot be awaited, and
        /// all its errors are logged here. The steps run in order: the core updater if needed, then
        /// the two container downloads in parallel, then the firmware version file and, only if
        /// that file was found, the firmware files.
        /// </summary>
        private async void ProcessDownloadVersionDataAsync()
        {
            int threadLogId = 0;
            int callCount = callPDVDA;

            try
            {
                try
                {
                    if (CurrentStatus.TemporaryLogAll)
                    {
                        callPDVDA++;
                        Fentenor.Plugin.Infrastructure.Services.LoggingService.StartThreadLog(out threadLogId, callCount, "ProcessDownloadVersionDataAsync", CODE_FILE, true);
                    }

                    //if greater than 11203 we do not need to worry about the core updater software since its included in the 11202 version
                    //further installs that are done should be using a version after 11202. 11203 is equal since devs already installed it at that version
                    //if currently 11202 then we need to update the core update, so we check if core update exists. If it does we can skip. Core update should not exist on new installs at 11202
                    //if it doesn't exist we download it.
                    if (GetVersionValue(ConfigManagerService.FalconVersion) <= 11202 && (!File.Exists(Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion.txt")) || !_coreDownloaded))
                    {
                        // Reached when GetVersionValue of the local version is 11202 or less:
                        // 1.12.2 gives 11202 and qualifies, 1.12.3 gives 11203 and does not, and
                        // an unparseable version gives 0 and qualifies. Within that range the
                        // updater is downloaded on the first call in this instance. After that it
                        // is downloaded only while ContainerVersion.txt is missing, and
                        // ProcessDownloadPlugin deletes that file for target versions of 11004 and
                        // below.
                        await DownloadCoreUpdateExeFromAzureAsync();
                        _coreDownloaded = true;
                    }

                    //we need to check both versions
                    bool[] responses = await Task.WhenAll(DownloadContainerVersionFileFromAzureAsync(),DownloadFalconContainerListFileAsync());

                    // Both container downloads have completed by this point, whatever their
                    // results, and each logs its own failures. The check below skips the firmware
                    // step in simulator mode, when no device version is set, for 1.1 with Revision
                    // 8 or lower, and for 1.2.7. Outside simulator mode, a null VersionInfo throws
                    // and is logged by the catch.
                    VersionInfo vInfo = MainControlService.CurrentStatus.FTDIStatus.VersionInfo;

                    //do not do the check for versions up to 1.1.8 or for 1.2.7 as these have the firmware_update_file.txt file already built into flash and will get confused
                    //because the FTDIupdate-files container references version 1.1.8.7 or greater
                    if (!ConfigManagerService.PCSimulatorMode && vInfo.IsSet && 
                        !(vInfo.IsSet && vInfo.Major.Equals(1) && vInfo.Minor.Equals(1) && vInfo.Revision <= 8) && 
                        !(vInfo.IsSet && vInfo.Major.Equals(1) && vInfo.Minor.Equals(2) && vInfo.Revision.Equals(7)))
                    {
                        // The firmware container follows the configured plugin container.
                        // ftdi-dev-plugins and ftdi-test-plugins, compared after lower-casing, map
                        // to their dev and test firmware containers; any other name uses
                        // ftdiupdate-files.
                        string containerName = "ftdiupdate-files";
                        if(ConfigManagerService.FalconContainer.ToLower().Equals("ftdi-dev-plugins"))
                        {
                            containerName = "ftdiupdate-dev-files";
                        }
                        else if(ConfigManagerService.FalconContainer.ToLower().Equals("ftdi-test-plugins"))
                        {
                            containerName = "ftdiupdate-test-files";
                        }

                        // Firmware files are processed only when the version file existed in the
                        // container and was downloaded; otherwise the local version file from an
                        // earlier run is left as it was.
                        if (await DownloadFTDIVersionFileFromAzureAsync(containerName))
                        {
                            await ProcessDownloadFTDIFilesAsync(containerName);
                        }
                    }

                }
                catch (Exception ex)
                {
                    string log = string.Format("{0} : Failed  : ProcessDownloadVersionDataAsync [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
                }
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || threadLogId != 0)
                {
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StopThreadLog(threadLogId, callCount, "ProcessDownloadVersionDataAsync", CODE_FILE, true);
                }
            }
        }

        /// <summary>
        /// Returns true only when FTDIVersion.txt exists in the container and has been written to
        /// Files\FTDI and copied to Files\FTDI_KEEP. A missing blob gives false with no log entry;
        /// exceptions are logged through the logging service and also give false.
        /// </summary>
        private async Task<bool> DownloadFTDIVersionFileFromAzureAsync(string containerName)
        {
            bool ret = false;
            int threadLogId = 0;
            int callCount = callDFVFFAA;

            try
            {
                try
                {
                    if (CurrentStatus.TemporaryLogAll)
                    {
                        callDFVFFAA++;
                        Fentenor.Plugin.Infrastructure.Services.LoggingService.StartThreadLog(out threadLogId, callCount, "DownloadFTDIVersionFileFromAzureAsync", CODE_FILE, true);
                    }

                    await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);
                    CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                    CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                    //check if this file exists
                    if (blobClient.GetContainerReference(containerName).GetBlockBlobReference("FTDIVersion.txt").Exists())
                    {
                        string fullPath = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI");
                        string fullPath_keep = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI_KEEP");

                        // Creating both folders here lets DownloadFTDIFilesFromAzure and
                        // DownloadFTDIKEEPFilesFromAzure, which run later in the same pass, open
                        // files in them directly.
                        if(!Directory.Exists(fullPath))
                        {
                            Directory.CreateDirectory(fullPath);
                        }

                        if(!Directory.Exists(fullPath_keep))
                        {
                            Directory.CreateDirectory(fullPath_keep);
                        }

                        string downloadPath = Path.Combine(fullPath, "FTDIVersion.txt");
                        if (File.Exists(downloadPath))
                        {
                            File.Delete(downloadPath);
                        }

                        //copy to keep file
                        string downloadPath2 = Path.Combine(fullPath_keep, "FTDIVersion.txt");

                        var blob = blobClient.GetContainerReference(containerName).GetBlockBlobReference("FTDIVersion.txt");
                        using (var fileStream = File.OpenWrite(downloadPath))
                        {
                            blob.DownloadToStream(fileStream);
                        }

                        File.Copy(downloadPath, downloadPath2, true);

                        ret = true;
                    }
                }
                catch (Exception ex)
                {
                    string log = string.Format("{0} : Failed  : DownloadFTDIVersionFileFromAzureAsync [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
                }
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || threadLogId != 0)
                {
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StopThreadLog(threadLogId, callCount, "DownloadFTDIVersionFileFromAzureAsync", CODE_FILE, true);
                }
            }

            return ret;
        }

        /// <summary>
        /// Pool-thread form of ProcessDownloadFTDIFiles, with the same version decision and
        /// downloads. Its result differs: ret is set to true after the branches, so true means the
        /// check completed without throwing, whatever was downloaded, and only an exception returns
        /// false.
        /// </summary>
        public async Task<bool> ProcessDownloadFTDIFilesAsync(string containerName)
        {
            bool ret = false;
            int threadLogId = 0;
            int callCount = callPDFFA;

            try
            {
                try
                {
                    if (CurrentStatus.TemporaryLogAll)
                    {
                        callPDFFA++;
                        Fentenor.Plugin.Infrastructure.Services.LoggingService.StartThreadLog(out threadLogId, callCount, "ProcessDownloadFTDIFilesAsync", CODE_FILE, true);
                    }

                    await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);

                    string azureVersion = string.Empty;
                    string localFileFullPath = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", "FTDIVersion.txt");
                    if (File.Exists(localFileFullPath))
                    {
                        try
                        {
                            // The compared version is the text of this file as written by
                            // DownloadFTDIVersionFileFromAzureAsync just before this call in
                            // ProcessDownloadVersionDataAsync.
                            azureVersion = File.ReadAllText(localFileFullPath);
                        }
                        catch { }
                    }

                    if (!string.IsNullOrEmpty(azureVersion))
                    {
                        VersionInfo versionInfo = MainControlService.CurrentStatus.FTDIStatus.VersionInfo;
                        string currentInternalVersion = (versionInfo != null && versionInfo.IsSet) ? versionInfo.ToString() : string.Empty;

                        if (DownloadFTDIRequired(azureVersion, ConfigManagerService.FTDIVersion, currentInternalVersion))
                        {
                            if (!File.Exists(Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", "dfu-util.exe")))
                            {
                                // The download itself is synchronous and runs on the pool thread
                                // reached after the delay above.
                                ret = DownloadFTDIFilesFromAzure(containerName);
                                if (ret)
                                {
                                    string log = string.Format("{0} : Success : ProcessDownloadFTDIFiles: [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, azureVersion);
                                    string logFile = System.IO.Path.Combine(@"C:\Logs\PluginManager\", "Plugin_Manager_Log.txt");
                                    if (File.Exists(logFile))
                                    {
                                        File.AppendAllText(logFile, log + "\n");
                                    }
                                    string logFile2 = System.IO.Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", "CheckFTDIDate.txt");
                                    if (File.Exists(logFile2))
                                    {
                                        File.Delete(logFile2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!File.Exists(Path.Combine(AppConstants.APP_PATH, "Files", "FTDI_KEEP", "FT900CommunicationBridgeDFU.bin")))
                            {
                                DownloadFTDIKEEPFilesFromAzure(containerName);
                            }
                        }
                    }

                    ret = true;
                }
                catch (Exception ex)
                {
                    string msg = string.Format("{0} : Failed  : ProcessDownloadFTDIFiles [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                }
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || threadLogId != 0)
                {
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StopThreadLog(threadLogId, callCount, "ProcessDownloadFTDIFilesAsync", CODE_FILE, true);
                }
            }

            return ret;
        }

        /// <summary>
        /// Fetches the manifest named fileName from the plugin container for FalconVersionAzure
        /// into fullFilePath, and copies it into that version's folder as AzurePlugins.json. It
        /// also sets _pluginContainer and _downloadVersionPath, which DownloadPluginFromAzure reads
        /// next, so it must run first. It returns true only when the manifest blob existed and was
        /// copied; a missing blob is logged with the container name and gives false.
        /// </summary>
        public bool DownloadJsonFileFromAzure(string fullFilePath, string fileName)
        {
            bool ret = false;

            try
            {
                //this would only occur the first time, the ConfigFilerHelper is reading from files in configuration so it does not have page visibility until after the second check,
                //so the first time it always checks the development container.
                if (ConfigManagerService.FalconContainerChanged)
                {
                    //now we do a second check, if development then it is fine to use the values because the file didn't exist
                    //but if we already checked once and found the container then we have to call it again because we need to switch
                    //to production and check it
                    if (DownloadContainerVersionFileFromAzure())
                    {
                        ConfigManagerService.SetFalconVersionAzure();
                    }

                    // The flag is cleared whether or not the refresh succeeded, so the container
                    // version is fetched here at most once per change.
                    ConfigManagerService.FalconContainerChanged = false;
                }


                // Built from the possibly refreshed FalconVersionAzure; a null version makes
                // Path.Combine throw, and the catch returns false.
                _downloadVersionPath = Path.Combine(AppConstants.APP_PATH, "Versions", ConfigManagerService.FalconVersionAzure);
                if (!Directory.Exists(_downloadVersionPath))
                {
                    Directory.CreateDirectory(_downloadVersionPath);
                }
                _pluginContainer = ConfigManagerService.FalconVersionAzure.Replace(".", "-") + "-plugins";

                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                //check if this file exists
                if (blobClient.GetContainerReference(_pluginContainer).GetBlockBlobReference(fileName).Exists())
                {
                    CloudBlobContainer blobContainer = blobClient.GetContainerReference(_pluginContainer);

                    // Deleted first because File.OpenWrite would keep any bytes beyond the new
                    // manifest's length.
                    if (File.Exists(fullFilePath))
                    {
                        File.Delete(fullFilePath);
                    }

                    var blob = blobContainer.GetBlockBlobReference(fileName);
                    using (var fileStream = File.OpenWrite(fullFilePath))
                    {
                        blob.DownloadToStream(fileStream);
                    }
                    // The copy is always named AzurePlugins.json in the version folder, whatever
                    // fileName was requested.
                    File.Copy(fullFilePath, Path.Combine(_downloadVersionPath, "AzurePlugins.json"), true);

                    ret = true;
                }
                else
                {
                    string log = string.Format("{0} : Failed  : DownloadJsonFileFromAzure [{1}].", DateTime.UtcNow, CODE_FILE);
                    LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, "Plugin container: " + _pluginContainer + " does not exist"));
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("{0} : Failed  : DownloadJsonFileFromAzure [{1}].", DateTime.UtcNow, CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
            }
            return ret;
        }

        /// <summary>
        /// Staging folder for plugin downloads when the container version value is above 11004;
        /// ProcessDownloadPlugin creates it on demand.
        /// </summary>
        private string _forUpdate2FilePath = Path.Combine(AppConstants.APP_PATH, "Versions", "ForUpdate2");
        /// <summary>
        /// Stages a full plugin download: it picks a staging folder by container version, empties
        /// it, fetches the manifest into it, then downloads every listed plugin. On success it
        /// either sets the AutoUpdatePlugin flag (newer versions) or removes the version and flag
        /// files (older ones), then logs the version and clears CheckSoftwareDate.txt. It returns
        /// false if any step fails, and DoCheckForSoftwareUpdate turns that into
        /// SoftwareUpdateFailedEvent.
        /// </summary>
        public bool ProcessDownloadPlugin()
        {
            bool ret = false;
            try
            {
                string forUpdatePath = Path.Combine(AppConstants.APP_PATH, "Versions", "ForUpdate");
                if (!Directory.Exists(forUpdatePath))
                {
                    Directory.CreateDirectory(forUpdatePath);
                }
                if(!Directory.Exists(_forUpdate2FilePath))
                {
                    Directory.CreateDirectory(_forUpdate2FilePath);
                }

                //new we first check if grabbing plugins from a version higher than 11.4 - we have the capability to do copy downs to the ForUpdate2 folder
                //and can continue using _downloadVersionPath for the Download version Path
                //if 11.4 or lower we have to use the the older ForUpdate folder that does the full copy down
                string forUpdatePath2 = _forUpdate2FilePath;
                string pluginFullFilePath = Path.Combine(AppConstants.APP_PATH, "Versions", "ForUpdate2", "AzurePlugins.json");
                if (GetVersionValue(ConfigManagerService.FalconVersionAzure) <= 11004)
                {
                    pluginFullFilePath = Path.Combine(AppConstants.APP_PATH, "Versions", "ForUpdate", "AzurePlugins.json");
                    forUpdatePath2 = forUpdatePath;
                }

                //clear the forupdate directory
                DirectoryInfo di = new DirectoryInfo(forUpdatePath2);
                // Only files are deleted; subfolders of the staging folder are kept. Clearing
                // happens before the manifest download because the manifest itself is written into
                // this folder.
                foreach (FileInfo file in di.GetFiles())
                {
                    file.Delete();
                }

                ret = DownloadJsonFileFromAzure(pluginFullFilePath, "AzurePlugins.json");
                if (ret)
                {
                    ret = DownloadPluginFromAzure(pluginFullFilePath, forUpdatePath2);
                    if (ret)
                    {
                        // FalconVersionAzure is read again here, after DownloadJsonFileFromAzure
                        // may have refreshed it when the container changed.
                        if (GetVersionValue(ConfigManagerService.FalconVersionAzure) > 11004)
                        {
                            SetAutoPluginUpdateFlag("true");
                        }
                        else
                        {
                            // For 11004 and lower, the version files and the auto-update flag are
                            // removed. With ContainerVersion.txt gone, the next
                            // ProcessDownloadVersionDataAsync call fetches the core updater again
                            // if the local version value is 11202 or less.
                            string file = Path.Combine(AppConstants.APP_PATH, "Files", "CorePlugins2.json");
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                            file = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion.txt");
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                            file = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion_Production.txt");
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                            file = Path.Combine(AppConstants.APP_PATH, "Files", "AutoUpdatePlugin.txt");
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                        }

                        string log = string.Format("{0} : Success : ProcessDownloadPlugin: [{1}].", DateTime.UtcNow, ConfigManagerService.FalconVersionAzure);
                        string logFile = System.IO.Path.Combine(@"C:\Logs\PluginManager\", "Plugin_Manager_Log.txt");
                        if(File.Exists(logFile))
                        {
                            File.AppendAllText(logFile, log + "\n");
                        }

                        // CheckSoftwareDate.txt is removed only after both the manifest and every
                        // plugin were downloaded.
                        string file2 = Path.Combine(AppConstants.APP_PATH, "Files", "CheckSoftwareDate.txt");
                        if (File.Exists(file2))
                        {
                            File.Delete(file2);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                string log = string.Format("{0} : Failed  : ProcessDownloadPlugin [{1}].", DateTime.UtcNow, CODE_FILE);
                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
            }
            return ret;
        }
        /// <summary>
        /// Packs the first three dot-separated parts into one integer, padding the second and third
        /// to two digits: 1.11.2 gives 1, 11, 02, that is 11102, and 1.2.7 gives 10207; a fourth
        /// part is ignored. The ordering holds only while those parts stay below 100, since 1.100.0
        /// gives 110000. Fewer than three parts, non-numeric text or null throw into the catch,
        /// which logs and returns 0.
        /// </summary>
        private int GetVersionValue(string version)
        {
            int versionNum = 0;
            try
            {
                string[] versionArr = version.Split('.');
                versionNum = Convert.ToInt32(versionArr[0] + versionArr[1].PadLeft(2, '0') + versionArr[2].PadLeft(2, '0'));
            }
            catch (Exception ex)
            {
                string log = string.Format("{0} : Failed  : GetVersionValue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
                versionNum = 0;
            }
            return versionNum;
        }

        /// <summary>
        /// Returns the file's length in bytes, or 0 when it cannot be read. The inner catch
        /// swallows every failure, so a missing file yields 0 without a log entry.
        /// </summary>
        private long GetFileSize(string filePath)
        {
            long fileSize = 0;

            try
            {
                try
                {
                    FileInfo fi = new FileInfo(filePath);
                    fileSize = fi.Length;
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                string log = string.Format("{0} : Failed  : GetFileSize [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(log, string.Format("{0} : Exception : {1}.", log, ex.ToString()));
                fileSize = 0;
            }
            return fileSize;
        }

        /// <summary>
        /// Reads the manifest's plugin list and downloads each named blob from _pluginContainer
        /// into the staging folder, also copying it into _downloadVersionPath; both fields must
        /// already have been set by DownloadJsonFileFromAzure. The first failed download or size
        /// mismatch stops the loop with false. An empty list leaves ret false, so an empty manifest
        /// counts as a failed update.
        /// </summary>
        private bool DownloadPluginFromAzure(string azureJsonFilePath, string forUpdatePath)
        {
            bool ret = false;

            try
            {
                // If the manifest cannot be read, or yields null or no entries, the method ends
                // with false, either through the outer catch or because the loop never runs.
                List<PluginObject> pList = new List<PluginObject>().FromJsonFile<List<PluginObject>>(azureJsonFilePath);

                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(ConfigManagerService.AzureStorageConnection);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                CloudBlobContainer blobContainer = blobClient.GetContainerReference(_pluginContainer);

                foreach (PluginObject p in pList)
                {

                    string fullFilePath = Path.Combine(forUpdatePath, p.FileName);

                    try
                    {
                        var blob = blobContainer.GetBlockBlobReference(p.FileName);
                        // File.Create truncates, so a plugin already in the staging folder is
                        // replaced.
                        using (var fileStream = File.Create(fullFilePath))
                        {
                            blob.DownloadToStream(fileStream);
                        }

                        // The copy into the version folder happens before the size check, so a
                        // file whose size does not match is still placed there.
                        File.Copy(fullFilePath, Path.Combine(_downloadVersionPath, p.FileName), true);
                        ret = true;

                        //validate the download by comparing the file size on azure to the downloaded file size
                        long fileSize = GetFileSize(fullFilePath);
                        // A manifest size of 0 or less skips the check. Example: expected 2048
                        // against a downloaded 2000 logs a warning, returns false and stops the
                        // loop. Unlike the success lines, this warning is appended with
                        // AppendAllText, which creates the log file if it is absent.
                        if (p.FileSize > 0)
                        {
                            if (!p.FileSize.Equals(fileSize))
                            {
                                string log = string.Format("{0} : Warning : [{1}] file size mismatch: Expected: {2} - Downloaded File: {3}.", DateTime.UtcNow + CurrentStatus.UTCOffset, p.FileName, p.FileSize, fileSize);
                                File.AppendAllText(Path.Combine(@"C:\Logs\PluginManager\", "Plugin_Manager_Log.txt"), log + "\n");
                                ret = false;
                                break;
                                //we should not log error since we are actually purpsely setting this to 0 to indicate don't check during deployment process
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string msg = string.Format("{0} : Failed  : Error downloading {1} file from azure", DateTime.UtcNow + CurrentStatus.UTCOffset, p.FileName);
                        LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                        ret = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("{0} : Failed  : DownloadPluginFromAzure [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Overwrites AutoUpdatePlugin.txt with the given text. ProcessDownloadPlugin writes "true"
        /// for versions above 11004 and deletes the file for older ones. A write failure is logged
        /// and not reported to the caller.
        /// </summary>
        private void SetAutoPluginUpdateFlag(string value)
        {
            try
            {
                string path = Path.Combine(AppConstants.APP_PATH, "Files", "AutoUpdatePlugin.txt");
                File.WriteAllText(path, value);
            }
            catch (Exception ex)
            {
                string msg = string.Format("{0} : Failed  : SetAutoPluginUpdateFlag [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
            }
        }
        #endregion
    }
}
