/*
 * Central configuration and navigation state service. The constructor reads app settings and local
 * version and container files, decides which update prompts to raise, starts the FAA obstacle-file
 * refresh, and starts a 30-second timer that reloads connection status from JSON files. The
 * constructor's call order matters: the version check compares a version read just before it, and
 * the stale-container check reads the container name and the update-prompt flag set by earlier
 * calls. Screens call SetActiveView to move between views, and the Allow* methods read that same
 * view state to decide whether buttons and encoder knobs act. File, version and network methods
 * catch and log their own exceptions, leaving previous or default values in place; the
 * view-navigation methods do not catch.
 */
using Prism.Events;
using Prism.Regions;
using Fentenor.Enums;
using Fentenor.Model;
using InternetConnection = Fentenor.Plugin.Manager.InternetConnection;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Fentenor.Plugin.Infrastructure.Services
{
    /// <summary>
    /// State lives in instance fields and properties, except the two call counters, which are
    /// static and so shared by every instance.
    /// </summary>
    public class ConfigManagerService : Interfaces.IConfigManagerService
    {
        #region Class Variables

        /// <summary>
        /// Used by nearly every catch block; it must be assigned before GetAppConfig runs, because
        /// GetAppConfig logs missing keys through it.
        /// </summary>
        private Interfaces.ILoggingService _loggingService;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// ConnectionStatusTimer stops the old timer before replacing it, so only one timer drives
        /// the connection reloads.
        /// </summary>
        private DispatcherTimer _connectionTimer;
        private object _dataTransformService;
        private const string ERROR_LOG_FILE_NAME = "ConfigManagerService_Error.txt";
        private const string CODE_FILE = "ConfigManagerService.cs";
        /// <summary>
        /// Static run counters for the thread-timing log. Each is incremented only while
        /// CurrentStatus.TemporaryLogAll is set, and its value before the increment tags one run of
        /// DownloadCheckDOFUpdate or LoadConnectionStatusData.
        /// </summary>
        private static int callDCDOFU = 0;
        private static int callLCSD = 0;
        /// <summary>
        /// Counts loads that found a readable internet-connection file; LoadConnectionStatusData
        /// uses it to space out version-data download requests.
        /// </summary>
        private int _downloadCounter = 0;
        /// <summary>
        /// The _last* fields remember the sub-view last opened in each top-level setup menu, so
        /// SetActiveView can reopen it. _lastMainSetup names the menu that Main Setup jumps back
        /// into; its starting value matches no menu case, so the first Main Setup request opens
        /// Main Setup itself.
        /// </summary>
        private string _lastAdvanced = "Setup Profiles";
        private string _lastApplication = "Flow Control";
        private string _lastData = "Data";
        private string _lastDevices = "Booms";
        private string _lastDiagnostics = "Software Versions";
        private string _lastDisplay = "Screen Displays";
        private string _lastJobs = "Job Selection";
        private string _lastLightbar = "Lightbar Display";
        private string _lastMapping = "Map Setup";
        private string _lastPatternSwath = "Pattern";
        private string _lastMainSetup = "Main Setup";

        /// <summary>
        /// Set while LoadConnectionStatusData runs; GetConnectionStatusAsync checks it so a timer
        /// tick does not start a second load while one is running.
        /// </summary>
        private bool _loadingConnectionStatus = false;

        #endregion Class Variables

        #region Create / Destory View

        /// <summary>
        /// Order matters here: the logger is stored first because GetAppConfig logs through it, and
        /// settings such as PCSimulatorMode are read before the version and container calls that
        /// test them.
        /// </summary>
        public ConfigManagerService(Interfaces.ILoggingService loggingService, IEventAggregator eventAggregator)
        {
            try
            {
                _loggingService = loggingService;
                _eventAggregator = eventAggregator;

                // A missing key leaves an empty string and a log entry instead of throwing.
                PluginSource = GetAppConfig("PluginSource");
                FentenorCloudUrl = GetAppConfig("BaseUrl");
                LinkUnitApi = GetAppConfig("LinkUnitApi");
                AuthorizeUnitApi = GetAppConfig("AuthorizeUnitApi");
                BypassLink = GetAppConfig("BypassLink");
                LoggingFilePath = GetAppConfig("LoggingFilePath");

                // A missing Environment key, or any failure reading it, falls back to Production.
                try { Environment = (ConfigurationManager.AppSettings.Get("Environment") == null ? "Production" : ConfigurationManager.AppSettings.Get("Environment")); } catch { Environment = "Production"; }
                // Convert.ToBoolean accepts only true or false text, ignoring case; any other text
                // throws and the catch turns it into false, the same result as a missing key.
                try { UseLogDataDB = (ConfigurationManager.AppSettings.Get("UseLogDataDB") != null && Convert.ToBoolean(ConfigurationManager.AppSettings.Get("UseLogDataDB"))); } catch { UseLogDataDB = false; }
                try { PCSimulatorMode = (ConfigurationManager.AppSettings.Get("PCSimulatorMode") != null && Convert.ToBoolean(ConfigurationManager.AppSettings.Get("PCSimulatorMode"))); } catch { PCSimulatorMode = false; }
                // The storage account the shell's Bootstrapper reads too; a missing key keeps the placeholder.
                try { AzureStorageConnection = ConfigurationManager.AppSettings.Get("StorageConnectionString").ToString(); } catch { }
                LogDataDBSizeLimit = 9216; // 9 GB

                // The logger is pointed at the configured path only after all the GetAppConfig
                // calls above, and an empty path from a missing key is passed unchanged.
                _loggingService.SetLogFilePath(LoggingFilePath);


                // GetFalconVersion must run before CheckForNewSoftwareVersion, which compares
                // against it; GetFalconContainer and CheckForNewSoftwareVersion must run before
                // CheckForStaleContainer, which reads the container name, FalconVersionAzure and
                // the update-prompt flag they set.
                GetWindowServiceVersion();
                GetFalconVersion();
                GetFalconContainer();
                GetFalconContainerList();
                CheckForNewSoftwareVersion();
                CheckForStaleContainer();
                CheckForFTDIUpdate();
                // May start a background download that keeps running after the constructor
                // returns.
                UpdateCheckDOFUpdate();
                // One immediate load of connection status; the timer started next repeats it every
                // 30 seconds on the dispatcher of the thread running this constructor.
                GetConnectionStatusAsync();
                ConnectionStatusTimer();
            }
            catch (Exception ex)
            {
                // Any exception above goes to a fixed local error file through SaveErrorLogFile
                // rather than through the logging service, and later steps in the list are
                // skipped.
                SaveErrorLogFile(ex.ToString());
            }
        }

        #endregion Create / Destory View

        #region Properties

        public bool ShuttingDown { get; set; } = false;
        public IRegion Region { get; set; }
        public double LogDataDBSizeLimit { get; private set; } //in MB
        public double SimAgLaserLastValue { get; set; } = 0.0;
        public string Environment { get; private set; }
        /// <summary>
        /// Stays at this default when neither plugin JSON file yields a first entry;
        /// CheckForNewSoftwareVersion compares it with FalconVersionAzure.
        /// </summary>
        public string FalconVersion { get; private set; } = "1.0.0.0";
        /// <summary>
        /// Version listed for the selected container; overwritten from ContainerVersion.txt by
        /// SetFalconVersionAzure and CheckForNewSoftwareVersion.
        /// </summary>
        public string FalconVersionAzure { get; set; } = "1.0.0.0";
        /// <summary>
        /// SetFalconVersionProduction and CheckForStaleContainer first copy FalconVersionAzure
        /// here, then overwrite it from ContainerVersion_Production.txt when that file exists.
        /// </summary>
        public string FalconVersionProduction { get; set; } = "1.0.0.0";
        /// <summary>
        /// Starts empty; GetFalconContainerList fills it outside PC simulator mode, and
        /// GetContainName looks container names up in it.
        /// </summary>
        public List<FalconContainer> FalconContainerList { get; private set; } = new List<FalconContainer>();
        /// <summary>
        /// Read from FalconContainer.txt or the data sync service's config file;
        /// CheckForStaleContainer skips its check when this equals production-plugins.
        /// </summary>
        public string FalconContainer { get; private set; } = "pcsim1-plugins";
        public bool FalconContainerChanged { get; set; } = false;
        public string PluginSource { get; private set; } = string.Empty;
        public string FentenorCloudUrl { get; private set; } = string.Empty;
        public string LinkUnitApi { get; private set; } = string.Empty;
        public string AuthorizeUnitApi { get; private set; } = string.Empty;
        public string BypassLink { get; set; } = string.Empty;
        public string AzureStorageConnection { get; private set; } = "DefaultEndpointsProtocol=https;AccountName=<storage-account-name>;AccountKey=<storage-account-key>;EndpointSuffix=core.windows.net";
        public bool UseLogDataDB { get; private set; }
        public bool PCSimulatorMode { get; private set; } = false;
        public string LoggingFilePath { get; private set; } = string.Empty;
        public string WindowServiceVersion { get; private set; } = string.Empty;
        /// <summary>
        /// Set by the caller before SetFalconContainer, which maps this version label to a
        /// container name.
        /// </summary>
        public string RollToVersion { get; set; } = string.Empty;
        /// <summary>
        /// ActiveView changes through the two SetActiveView overloads and ActiveMenuView only
        /// through the first; the IsActivate* checks and the Allow* methods read both.
        /// </summary>
        public string ActiveView { get; private set; } = string.Empty;
        public string ActiveMenuView { get; private set; } = string.Empty;
        public E_DashEncoderKnob ActiveEncoderRing { get; set; } = E_DashEncoderKnob.RightOrSecondaryOrBottomOrOuter;
        public E_TrackingInputSelection TrackingInput { get; set; }
        public bool SimulatorPanelVisible { get; set; } = false;
        /// <summary>
        /// Never holds one of the dialog names SetActiveView excludes, because SetActiveView skips
        /// the copy when the current view is such a dialog.
        /// </summary>
        public string PreviousView { get; private set; } = string.Empty;
        /// <summary>
        /// Holds PreviousView values pushed by SavePreviousViewToStack and popped by
        /// RestorePreviousViewFromStack.
        /// </summary>
        public Stack<string> ViewStack { get; private set; } = new Stack<string>();
        /// <summary>
        /// Rebuilt by SetActiveView when initializeTree is set; SetActiveView(int) indexes into it.
        /// </summary>
        public List<string> ActiveViewTree { get; private set; } = new List<string>();
        public bool NextLevel { get; set; } = false;
        public bool PreviousLevel { get; set; } = false;
        public bool IsMapScreen { get; set; } = true;
        /// <summary>
        /// Replaced only with non-null data read from the cloud-connection JSON file.
        /// </summary>
        public FentenorCloudConnection FentenorCloudConnection { get; private set; } = new FentenorCloudConnection();
        /// <summary>
        /// Replaced by InternetConnectionChange; a change in its Active flag triggers a
        /// background-map refresh event.
        /// </summary>
        public InternetConnection InternetConnection { get; private set; } = new InternetConnection();
        public bool ShowSoftwareUpdatePrompt { get; set; } = false;
        public bool FAADOFActive { get; set; } = false;
        public bool FAADOFAutoActive { get; set; } = false;
        public bool ShowingSoftwareUpdatePrompt { get; set; } = false;
        public bool DownloadSoftwareUpdateCompleted { get; set; } = false;
        public string FTDIVersion { get; set; } = "1.0.0";
        public bool ShowFTDIUpdatePrompt { get; set; } = false;
        public bool ShowingFTDIUpdatePrompt { get; set; } = false;
        public bool CheckFTDIUpdateResult { get; set; } = false;
        public bool FTDIUpdateSuccess { get; set; } = false;
        public bool ShowSoftwareStalePrompt { get; set; } = false;
        public bool ShowingSoftwareStalePrompt { get; set; } = false;
        public bool ShowDOFUpdatePrompt { get; set; } = false;
        public bool ShowingDOFUpdatePrompt { get; set; } = false;
        public bool ShowingDOFUpdateStartupPrompt { get; set; } = false;
        public bool ShowIMUSetupPrompt { get; set; } = false;
        public bool ShownIMUSetupPrompt { get; set; } = false;
        public bool ShowingIMUSetupPrompt { get; set; } = false;
        public bool ShownLegalesePrompt { get; set; } = false;
        public bool ShowingLegalesePrompt { get; set; } = false;
        public bool ShownPCSimPrompt { get; set; } = false;
        public bool ShowingPCSimPrompt { get; set; } = false;
        public bool ShownIgnorePartnerADSBPrompt { get; set; } = false;
        public bool ShowingIgnorePartnerADSBPrompt { get; set; } = false;

        public List<bool> ShownAdditionalMessage { get; set; } = new List<bool>();
        public List<bool> ShowingAdditionalMessage { get; set; } = new List<bool>();
        public List<string> AdditionalMessageText { get; set; } = new List<string>();
        public int AdditionalMessagePointer { get; set; } = -1;

        public bool ShownLogDatabaseMaxPrompt { get; set; } = false;
        public bool ShowLogDatabaseMaxPrompt { get; set; } = false;
        public bool ShowingLogDatabaseMaxPrompt { get; set; } = false;
        public bool ReturnToMapScreen { get; set; } = false;
        public Window MainWindow { get; set; }


        #region UI Element Properties

        public string PolyPatternParentView { get; set; }

        #endregion UI Element Properties

        /// <summary>
        /// One zip link found on the FAA page: Link holds the whole regex match and Number the
        /// captured digit group, later parsed as yyMMdd.
        /// </summary>
        public struct DOFLink
        {

            public string Link { get; set; }
            public string Number { get; set; }

        }

        #endregion Properties

        #region Class Methods

        #region FTDI Drivers

        /// <summary>
        /// Stamps today's date, shifted by CurrentStatus.UTCOffset, into CheckFTDIDate.txt.
        /// SetShowFTDIUpdatePrompt compares that exact MM/dd/yyyy text, so the FTDI prompt stays
        /// off until the date changes. A missing FTDI folder makes the write throw, which is
        /// logged.
        /// </summary>
        public void UpdateCheckFTDIDate()
        {

            try
            {
                // The format must match the one SetShowFTDIUpdatePrompt builds, since the two are
                // compared as plain strings.
                string currentDateString = (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("MM/dd/yyyy");


                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", "CheckFTDIDate.txt");
                File.WriteAllText(filePath, currentDateString);

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateCheckFTDIDate [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }


        }

        /// <summary>
        /// The FTDI prompt is considered only when dfu-util.exe sits in the FTDI folder; otherwise
        /// ShowFTDIUpdatePrompt keeps its current value.
        /// </summary>
        public void CheckForFTDIUpdate()
        {

            try
            {


                //.Files/FTDI/dfu-util.exe       
                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", "dfu-util.exe");
                if (File.Exists(filePath))
                {


                    // Whether the prompt shows also depends on the once-a-day stamp checked inside
                    // SetShowFTDIUpdatePrompt.
                    ShowFTDIUpdatePrompt = SetShowFTDIUpdatePrompt();

                }


            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : CheckForFTDIUpdate [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

        }

        /// <summary>
        /// Resets to the 1.0.0 default first, so a missing or unreadable version file never leaves
        /// an older value in place.
        /// </summary>
        public void GetFTDIVersion()
        {

            try
            {


                //Default to something below 1.0.1
                FTDIVersion = "1.0.0";


                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", "LocalFTDIVersion.txt");
                if (File.Exists(filePath))
                {
                    // The file text is taken as it is, without trimming.
                    try { FTDIVersion = File.ReadAllText(filePath); } catch { }
                }

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetFTDIVersion [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

        }

        #endregion FTDI Drivers

        #region FAA Obstruction DOF

        /// <summary>
        /// Decides from the age of the last recorded obstacle-file date whether to fetch a newer
        /// DOF file and whether to prompt. Both prompt flags are cleared first, so only the age
        /// test below can raise them again.
        /// </summary>
        public void UpdateCheckDOFUpdate()
        {

            try
            {

                ShowDOFUpdatePrompt = false;
                ShowingDOFUpdatePrompt = false;

                // yyMMdd matches both the date kept in CheckEOFDate.txt and the numbers in the FAA
                // zip names, so one ParseExact format serves all of them.
                string currentDateString = (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("yyMMdd");
                string basedPath = Path.Combine(AppConstants.APP_PATH, "Files", "EOF");
                bool perform_dif = false;

                // DownloadCheckDOFUpdate downloads only when this folder exists, and the date file
                // below lives in it.
                if (!Directory.Exists(basedPath))
                {
                    Directory.CreateDirectory(basedPath);
                }


                //    https://www.faa.gov/air_traffic/flight_info/aeronav/digital_products/dof/

                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "EOF", "CheckEOFDate.txt");
                string filePath2 = Path.Combine(AppConstants.APP_PATH, "Files", "EOF", "CheckEOFDate.txt");

                // Starting from today means a failed read gives an age of zero, which skips any
                // download.
                string compareDateString = currentDateString;
                if (File.Exists(filePath))
                {

                    try { compareDateString = File.ReadAllText(filePath); } catch { }

                    // An empty file is handled like a missing one: it is rewritten with a date 58
                    // days back.
                    if (string.IsNullOrEmpty(compareDateString))
                    {
                        var tempDate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                        tempDate = tempDate.AddDays(-58);
                        compareDateString = tempDate.ToString("yyMMdd");
                        File.WriteAllText(filePath, compareDateString);

                    }

                }
                else
                {

                    // Creating the file and writing a date 58 days back gives an age of 58, just
                    // over the 57-day download limit but under the 87-day prompt limit, so a first
                    // run tries a silent download when the network is up.
                    var test = File.Create(filePath);
                    test.Close();
                    var tempDate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    tempDate = tempDate.AddDays(-58);
                    compareDateString = tempDate.ToString("yyMMdd");
                    File.WriteAllText(filePath, compareDateString);
                }

                // Text not in yyMMdd form throws here, and the outer catch logs it with no
                // download attempted.
                DateTime compareDate = DateTime.ParseExact(compareDateString, "yyMMdd", null);
                DateTime currentDate = DateTime.ParseExact(currentDateString, "yyMMdd", null);

                // Worked ages: 90 days raises the prompt and downloads, 60 days downloads without
                // a prompt, and 30 days does neither.
                if ((currentDate - compareDate).TotalDays > 87)
                {
                    perform_dif = true;
                    ShowDOFUpdatePrompt = true;
                    ShowingDOFUpdatePrompt = false;
                }
                else if ((currentDate - compareDate).TotalDays > 57)
                {
                    perform_dif = true;
                }
                else
                {
                    perform_dif = false;
                }

                if (perform_dif)
                {
                    try
                    {


                        // Only the local network interface state is checked here; the download
                        // itself runs fire-and-forget, because DownloadCheckDOFUpdate is async
                        // void and handles its own errors.
                        if (NetworkInterface.GetIsNetworkAvailable())
                        {
                            // The stored date is passed on, so only zip files dated strictly later
                            // than it are fetched.
                            DownloadCheckDOFUpdate(filePath, compareDateString, basedPath);
                        }



                    }
                    catch (Exception ex)
                    {

                        var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : IsInternetAvailable [{CODE_FILE}].";
                        _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
                    }
                }


            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateCheckDOFUpdate [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }


        }

        /// <summary>
        /// Scrapes the FAA obstacle page for DOF zip links, picks the one with the latest yyMMdd
        /// number after fileDate, clears the folder except the date file, downloads the zip and
        /// extracts DOF.DAT, and only then records the new date. Any failure before that final
        /// write leaves the old date in place, so the next UpdateCheckDOFUpdate call tries again.
        /// </summary>
        private async void DownloadCheckDOFUpdate(string fullFilePath, string fileDate, string basePath)
        {

            int startTime = 0;
            // The counter value taken before any increment identifies this run in both the start
            // and stop thread-log calls.
            var loopCall = callDCDOFU;

            try
            {
                // StartThreadLog supplies startTime only on this path; the finally block uses it
                // to close the log.
                if (CurrentStatus.TemporaryLogAll) { callDCDOFU++; LoggingService.StartThreadLog(out startTime, loopCall, "DownloadCheckDOFUpdate", CODE_FILE, true); }

                string url = "https://www.faa.gov/air_traffic/flight_info/aeronav/digital_products/dof/";
                // Group 1 captures the digits after DOF_, which are parsed as yyMMdd; digits of
                // any other length make ParseExact throw, and the outer catch ends the run.
                string pattern = @"https://aeronav\.faa\.gov/Obst_Data/DOF_(\d+)\.zip";

                // Starting from the stored date means a link must be strictly newer to be chosen;
                // if none is, largestDateLink stays empty and nothing is deleted or downloaded.
                DateTime largestDate = DateTime.ParseExact(fileDate, "yyMMdd", null);
                string largestDateNumber = fileDate;

                using (HttpClient client = new HttpClient())
                {
                    // GetStringAsync throws HttpRequestException on a non-success status, and the
                    // outer catch logs it.
                    string content = await client.GetStringAsync(url);

                    Regex regex = new Regex(pattern);
                    MatchCollection matches = regex.Matches(content);

                    List<DOFLink> dofLinks = new List<DOFLink>();

                    // Repeated links on the page just add repeated entries, which the
                    // strictly-greater test below passes over after the first.
                    foreach (Match match in matches)
                    {
                        dofLinks.Add(new DOFLink
                        {
                            Link = match.Value,
                            Number = match.Groups[1].Value
                        });

                    }

                    string largestDateLink = string.Empty;

                    // Keeps the newest date seen; among equal numbers the first one wins, because
                    // the test is strictly greater.
                    foreach (var dofLink in dofLinks)
                    {
                        DateTime date = DateTime.ParseExact(dofLink.Number, "yyMMdd", null);
                        if (date > largestDate)
                        {
                            largestDateNumber = dofLink.Number;
                            largestDate = date;
                            largestDateLink = dofLink.Link;
                        }
                    }
                    if (!string.IsNullOrEmpty(largestDateLink))
                    {
                        // The local zip keeps the file name taken from the link.
                        string fileName = Path.GetFileName(largestDateLink);
                        string downloadPath = Path.Combine(basePath, fileName);

                        if (Directory.Exists(basePath))
                        {
                            // Every file except CheckEOFDate.txt is removed before downloading,
                            // including the previous zip and DOF.DAT, so afterwards the folder
                            // holds only the new download and its extract.
                            string[] files = Directory.GetFiles(basePath);
                            foreach (var file in files)
                            {
                                if (!(file.EndsWith("CheckEOFDate.txt", StringComparison.OrdinalIgnoreCase)))
                                {
                                    File.Delete(file);
                                }
                            }

                            // EnsureSuccessStatusCode throws on a non-success status, which lands
                            // in the outer catch before the date file changes.
                            using (HttpResponseMessage response = await client.GetAsync(largestDateLink))
                            {
                                response.EnsureSuccessStatusCode();

                                // The response is streamed to disk through an async FileStream
                                // opened for exclusive writing, so the whole archive need not be
                                // held in memory.
                                using (Stream contentStream = await response.Content.ReadAsStreamAsync())
                                using (Stream fileStream = new FileStream(downloadPath, FileMode.Create, FileAccess.Write, FileShare.None, 8192, true))
                                {
                                    await contentStream.CopyToAsync(fileStream);
                                }
                            }

                            try
                            {
                                // Only the DOF.DAT entry is extracted, overwriting any earlier
                                // copy. A missing entry throws FileNotFoundException, which the
                                // InvalidDataException catch below does not handle, so the outer
                                // catch logs it and the date is not advanced.
                                using (ZipArchive archive = ZipFile.OpenRead(downloadPath))
                                {
                                    var entry = archive.GetEntry("DOF.DAT");

                                    if (entry != null)
                                    {
                                        string extractPath = Path.Combine(basePath, "DOF.DAT");
                                        entry.ExtractToFile(extractPath, true);
                                    }
                                    else
                                    {
                                        throw new FileNotFoundException("DOF.DAT not found in the zip archive.");
                                    }
                                }

                                // Recording the new date only after extraction is what lets failed
                                // runs retry.
                                File.WriteAllText(fullFilePath, largestDateNumber);
                            }
                            catch (InvalidDataException)
                            {

                                // A corrupt archive clears the whole folder, date file included;
                                // the next UpdateCheckDOFUpdate recreates that file 58 days back
                                // and so tries the download again.
                                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : The downloaded zip file is corrupt [{CODE_FILE}].";
                                _loggingService.SaveLogFile(logMessage, string.Empty);

                                //cleanup any files and dirs, deal with it when user update next time.

                                files = Directory.GetFiles(basePath);
                                foreach (var file in files)
                                {
                                    File.Delete(file);
                                }

                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : DownloadCheckDOFUpdate [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
            finally
            {
                // Runs on every exit path, so a thread log started above is always closed.
                if (CurrentStatus.TemporaryLogAll || startTime != 0) LoggingService.StopThreadLog(startTime, loopCall, "DownloadCheckDOFUpdate", CODE_FILE, true);
            }


        }



        #endregion FAA Obstruction DOF

        #region Software Versions

        /// <summary>
        /// Writes today's MM/dd/yyyy date to CheckSoftwareDate.txt; both the software update and
        /// stale-container prompts compare against this file, so one call silences both for the
        /// rest of the day.
        /// </summary>
        public void UpdateCheckSoftwareDate()
        {

            try
            {
                string currentDateString = (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("MM/dd/yyyy");


                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "CheckSoftwareDate.txt");
                File.WriteAllText(filePath, currentDateString);

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateCheckSoftwareDate [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }


        }

        /// <summary>
        /// Same read as the start of CheckForNewSoftwareVersion but without raising any prompt;
        /// trimming keeps file whitespace out of later version comparisons.
        /// </summary>
        public void SetFalconVersionAzure()
        {

            try
            {


                //Default to something below containers
                FalconVersionAzure = "1.11.0.0";


                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion.txt");
                if (File.Exists(filePath))
                {
                    try { FalconVersionAzure = File.ReadAllText(filePath).Trim(); } catch { }
                }

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SetFalconVersionAzure [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }


        }

        /// <summary>
        /// Should follow SetFalconVersionAzure, because the production version falls back to the
        /// FalconVersionAzure value when its own file is missing or unreadable.
        /// </summary>
        public void SetFalconVersionProduction()
        {

            try
            {

                FalconVersionProduction = FalconVersionAzure;

                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion_Production.txt");
                if (File.Exists(filePath))
                {
                    try { FalconVersionProduction = File.ReadAllText(filePath).Trim(); } catch { }
                }

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SetFalconVersionProduction [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }


        }

        /// <summary>
        /// Reloads FalconVersionAzure and raises the update prompt when it differs from the
        /// installed FalconVersion, subject to the once-a-day stamp. The test is plain string
        /// inequality, so an installed version that differs in either direction leads to the prompt
        /// check.
        /// </summary>
        public void CheckForNewSoftwareVersion()
        {

            try
            {


                //Default to something below containers
                FalconVersionAzure = "1.11.0.0";


                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion.txt");
                if (File.Exists(filePath))
                {
                    try { FalconVersionAzure = File.ReadAllText(filePath).Trim(); } catch { }
                }

                //SF-1048 - show update unless they are the same.
                if (!FalconVersion.Equals(FalconVersionAzure))
                    ShowSoftwareUpdatePrompt = SetShowSoftwareUpdatePrompt();

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : CheckForNewSoftwareVersion [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }


        }

        /// <summary>
        /// Raises the stale-container prompt when a non-production container is selected and its
        /// version is behind the production version. It returns early while the update prompt is
        /// set or showing, so startup never raises both prompts together.
        /// </summary>
        public void CheckForStaleContainer()
        {

            try
            {


                //Default
                FalconVersionProduction = FalconVersionAzure;
                // FalconVersionProduction has already been reset to the FalconVersionAzure value,
                // so an early return leaves the two equal.
                if (ShowSoftwareUpdatePrompt || ShowingSoftwareUpdatePrompt) return;

                // The production container is not compared against itself.
                if (FalconContainer != null && FalconVersionAzure != null && !FalconContainer.Equals("production-plugins"))
                {

                    string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "ContainerVersion_Production.txt");
                    if (File.Exists(filePath))
                    {
                        try { FalconVersionProduction = File.ReadAllText(filePath).Trim(); } catch { }
                    }

                    // Equal strings need no ordering check.
                    if (!FalconVersionAzure.Equals(FalconVersionProduction))
                    {
                        //check that the Production is behind Azure versions
                        var productionVersion = new VersionInfo(FalconVersionProduction);
                        var azureVersion = new VersionInfo(FalconVersionAzure);
                        // Only a negative result of VersionInfo.Compare, taken from the selected
                        // version against production, raises the prompt; zero or positive leaves
                        // it off.
                        var result = azureVersion.Compare(productionVersion);
                        var isLagging = result < 0;

                        if (isLagging)
                            ShowSoftwareStalePrompt = SetShowSoftwareStalePrompt();
                    }

                }


            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : CheckForStaleContainer [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }


        }

        /// <summary>
        /// Outside PC simulator mode, the list gets a production default entry and is then replaced
        /// wholesale by a non-empty FalconContainerList.json. The default is appended, not
        /// assigned, so each further call without the file adds another default entry; in simulator
        /// mode the list stays empty.
        /// </summary>
        public void GetFalconContainerList()
        {

            try
            {
                if (!PCSimulatorMode)
                {
                    //default to production will be overwritten
                    FalconContainerList.Add(new FalconContainer { Version = "Latest Version", ContainerName = "production-plugins" });

                    string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "FalconContainerList.json");
                    if (File.Exists(filePath))
                    {

                        // A null or empty result keeps the default entry.
                        var data = Extensions.FromJsonFile(new List<FalconContainer>(), filePath);
                        if (data != null && data.Count > 0)
                            FalconContainerList = data.ToList();

                    }
                }

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetFalconContainerList [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Maps RollToVersion to a container name, saves it to FalconContainer.txt, updates
        /// FalconContainer, then publishes events that ask other services to reload and check for
        /// updates. If the file write throws, the property, the flag and the events are all
        /// skipped. With an empty list, GetContainName returns an empty string, and that is what
        /// gets written.
        /// </summary>
        public void SetFalconContainer()
        {

            try
            {
                var container = GetContainName(RollToVersion);

                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "FalconContainer.txt");
                File.WriteAllText(filePath, container.ToString());
                FalconContainer = container;



                //trigger version and catalog reload
                FalconContainerChanged = true;
                // FalconContainerChanged is set before the events go out, so any handler run
                // during Publish already sees it as true.
                _eventAggregator.GetEvent<FalconContainerUpdateEvent>().Publish();
                _eventAggregator.GetEvent<CheckForSoftwareUpdateEvent>().Publish(true);

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow} : Failed  : SetFalconContainer [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }


        }

        /// <summary>
        /// FalconContainer.txt wins; only when it is absent is the PluginsContainer setting read
        /// from the data sync service's config file. Text from the .txt file is not trimmed. In PC
        /// simulator mode nothing is read and the pcsim1-plugins default stays.
        /// </summary>
        public void GetFalconContainer()
        {

            try
            {
                if (!PCSimulatorMode)
                {

                    string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "FalconContainer.txt");
                    if (File.Exists(filePath))
                    {
                        try { FalconContainer = File.ReadAllText(filePath); } catch { }
                    }
                    else
                    {


                        filePath = Path.Combine(AppConstants.APP_PATH, "Fentenor.Falcon.DataSyncService2.exe.config");
                        if (File.Exists(filePath))
                        {
                            var configMap = new ExeConfigurationFileMap { ExeConfigFilename = filePath };
                            var configFile = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
                            // A missing key makes the settings indexer return null, so the Value
                            // access throws and the empty catch keeps the current value.
                            try { FalconContainer = configFile.AppSettings.Settings["PluginsContainer"].Value.ToString(); } catch { }
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetFalconContainer [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");

            }


        }

        #endregion Software Versions

        #region General Methods

        /// <summary>
        /// Forwards both messages unchanged to the logging service.
        /// </summary>
        public void SaveLogFile(string logMessage, string errorMessage)
        {
            _loggingService.SaveLogFile(logMessage, errorMessage);
        }

        /// <summary>
        /// The condition is a negated chain of negations; by De Morgan it is true when ActiveView
        /// is any listed view, when ActiveMenuView is any listed menu, or when Quick Settings is
        /// active. Example: ActiveView Message Dialog gives true, while Flight Display with an
        /// empty menu view gives false. An exception in the checks is logged and gives false.
        /// </summary>
        public bool AllowButtonClickView()
        {
            bool returnValue = false;

            try
            {
                if (!(!IsActivateView("Numeric Input Dialog")
                    && !IsActivateView("Message Dialog")
                    && !IsActivateView("Mark Input Dialog")
                    && !IsActivateView("Dropdown Selection Dialog")
                    && !IsActivateView("Dropdown Selection Tab Dialog")
                    && !IsActivateView("Dropdown List Dialog")
                    && !IsActivateView("Falcon Unlock Dialog")
                    && !IsActivateView("Fractional Encoder Input Dialog")
                    && !IsActivateView("Coordinate Input Dialog")
                    && !IsActivateView("Big Button Dialog")
                    && !IsActivateView("Main Setup")
                    && !IsActivateView("Canadian Legal Land Dialog")
                    && !IsActivateMenuView("Advanced")
                    && !IsActivateMenuView("Application Interface")
                    && !IsActivateMenuView("Data")
                    && !IsActivateMenuView("Devices")
                    && !IsActivateMenuView("Diagnostics")
                    && !IsActivateMenuView("Display")
                    && !IsActivateMenuView("Jobs")
                    && !IsActivateMenuView("Lightbar")
                    && !IsActivateMenuView("Mapping")
                    && !IsActivateMenuView("Pattern Swath Setup")
                    && !IsActivateView("Advanced Settings")
                    && !IsActivateView("Setup Profiles")
                    && !IsActivateView("DB Maintenance")
                    && !IsActivateView("Unlocks")
                    && !IsActivateView("Visibility")
                    && !IsActivateView("Boom Dispersal")
                    && !IsActivateView("Flow Control Dry Gate")
                    && !IsActivateView("Flow Control Dry Metered")
                    && !IsActivateView("Flow Control Liquid")
                    && !IsActivateView("Flow Control Fire")
                    && !IsActivateView("Gate Dispersal")
                    && !IsActivateView("Hopper")
                    && !IsActivateView("Application Offset")
                    && !IsActivateView("Current Wind")
                    && !IsActivateView("Metered Dispersal")
                    && !IsActivateView("Single Profile Settings")
                    && !IsActivateView("Variable Rate Profiles")
                    && !IsActivateView("Log Export")
                    && !IsActivateView("Advanced Log Export")
                    && !IsActivateView("External Data")
                    && !IsActivateView("AgLaser")
                    && !IsActivateView("AIMMS")
                    && !IsActivateView("Micronair")
                    && !IsActivateView("Aircraft Setup")
                    && !IsActivateView("Booms")
                    && !IsActivateView("Falcon Advanced")
                    && !IsActivateView("Electric Gate Setup")
                    && !IsActivateView("Gate Setup")
                    && !IsActivateView("Input")
                    && !IsActivateView("Liquid Accessories")
                    && !IsActivateView("Liquid Advanced")
                    && !IsActivateView("Liquid Controller")
                    && !IsActivateView("Meterate Setup")
                    && !IsActivateView("Output")
                    && !IsActivateView("ADS-B In")
                    && !IsActivateView("Communications")
                    && !IsActivateView("CPU Diagnostics")
                    && !IsActivateView("Display Diagnostics")
                    && !IsActivateView("Flow Diagnostics")
                    && !IsActivateView("GPS")
                    && !IsActivateView("Lightbar Diagnostics")
                    && !IsActivateView("HotKeys")
                    && !IsActivateView("Language Setup")
                    && !IsActivateView("Screen Control")
                    && !IsActivateView("Screen Displays")
                    && !IsActivateView("Units Setup")
                    && !IsActivateView("Job Selection")
                    && !IsActivateView("Polygon Selection")
                    && !IsActivateView("Lightbar Display")
                    && !IsActivateView("Lightbar Setup")
                    && !IsActivateView("ADS-B In Setup")
                    && !IsActivateView("GPS/IMU Setup")
                    && !IsActivateView("Map Setup")
                    && !IsActivateView("Guidance Mode")
                    && !IsActivateView("Waypoints")
                    && !IsActivateView("Obstacles")
                    && !IsActivateView("Pattern")
                    && !IsActivateView("Swath")) || IsActivateView("Quick Settings"))
                {
                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : AllowButtonClickView [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            return returnValue;
        }

        /// <summary>
        /// Both knob branches test the same views: the result is true only while the Numeric Input,
        /// Mark Input or Fractional Encoder Input dialog is active. Any other knob value returns
        /// false.
        /// </summary>
        public bool AllowIncDecView(E_DashEncoderKnob dashEncoderKnob)
        {
            bool returnValue = false;

            try
            {

                if (dashEncoderKnob == E_DashEncoderKnob.InnerRing)
                {
                    if (!(!IsActivateView("Numeric Input Dialog") && !IsActivateView("Mark Input Dialog")) || IsActivateView("Fractional Encoder Input Dialog"))
                    {
                        returnValue = true;
                    }
                }
                else
                if (dashEncoderKnob == E_DashEncoderKnob.RightOrSecondaryOrBottomOrOuter)
                {
                    if (!(!IsActivateView("Numeric Input Dialog") && !IsActivateView("Mark Input Dialog")) || IsActivateView("Fractional Encoder Input Dialog"))
                    {
                        returnValue = true;
                    }
                }

            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : AllowIncDecView [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            return returnValue;
        }

        /// <summary>
        /// The inner ring allows tabbing on Main Setup, Message Dialog, the three dropdown dialogs
        /// and the listed setup screens; the outer ring allows it on Main Setup, the dropdown
        /// dialogs or any top-level setup menu through ActiveMenuView. Quick Settings allows it for
        /// both rings, and any other knob value returns false.
        /// </summary>
        public bool AllowTabNextView(E_DashEncoderKnob dashEncoderKnob)
        {
            bool returnValue = false;

            try
            {

                if (dashEncoderKnob == E_DashEncoderKnob.InnerRing)
                {

                    if (!(!IsActivateView("Main Setup")
                        && !IsActivateView("Message Dialog")
                        && !IsActivateView("Dropdown Selection Dialog")
                        && !IsActivateView("Dropdown Selection Tab Dialog")
                        && !IsActivateView("Dropdown List Dialog")
                        && !IsActivateView("Advanced Settings")
                        && !IsActivateView("DB Maintenance")
                        && !IsActivateView("Setup Profiles")
                        && !IsActivateView("Unlocks")
                        && !IsActivateView("Visibility")
                        && !IsActivateView("Boom Dispersal")
                        && !IsActivateView("Flow Control Dry Gate")
                        && !IsActivateView("Flow Control Dry Metered")
                        && !IsActivateView("Flow Control Liquid")
                        && !IsActivateView("Flow Control Fire")
                        && !IsActivateView("Gate Dispersal")
                        && !IsActivateView("Hopper")
                        && !IsActivateView("Application Offset")
                        && !IsActivateView("Current Wind")
                        && !IsActivateView("Metered Dispersal")
                        && !IsActivateView("Single Profile Settings")
                        && !IsActivateView("Variable Rate Profiles")
                        && !IsActivateView("Log Export")
                        && !IsActivateView("Advanced Log Export")
                        && !IsActivateView("External Data")
                        && !IsActivateView("AgLaser")
                        && !IsActivateView("AIMMS")
                        && !IsActivateView("Micronair")
                        && !IsActivateView("Aircraft Setup")
                        && !IsActivateView("Booms")
                        && !IsActivateView("Falcon Advanced")
                        && !IsActivateView("Electric Gate Setup")
                        && !IsActivateView("Gate Setup")
                        && !IsActivateView("Input")
                        && !IsActivateView("Liquid Accessories")
                        && !IsActivateView("Liquid Advanced")
                        && !IsActivateView("Liquid Controller")
                        && !IsActivateView("Meterate Setup")
                        && !IsActivateView("Output")
                        && !IsActivateView("ADS-B In")
                        && !IsActivateView("Communications")
                        && !IsActivateView("CPU Diagnostics")
                        && !IsActivateView("Display Diagnostics")
                        && !IsActivateView("Flow Diagnostics")
                        && !IsActivateView("GPS")
                        && !IsActivateView("Lightbar Diagnostics")
                        && !IsActivateView("HotKeys")
                        && !IsActivateView("Language Setup")
                        && !IsActivateView("Screen Control")
                        && !IsActivateView("Screen Displays")
                        && !IsActivateView("Units Setup")
                        && !IsActivateView("Job Selection")
                        && !IsActivateView("Polygon Selection")
                        && !IsActivateView("Lightbar Display")
                        && !IsActivateView("Lightbar Setup")
                        && !IsActivateView("ADS-B In Setup")
                        && !IsActivateView("GPS/IMU Setup")
                        && !IsActivateView("Map Setup")
                        && !IsActivateView("Guidance Mode")
                        && !IsActivateView("Waypoints")
                        && !IsActivateView("Obstacles")
                        && !IsActivateView("Pattern")
                        && !IsActivateView("Swath"))
                        || IsActivateView("Quick Settings"))
                    {
                        returnValue = true;
                    }

                }
                else
                if (dashEncoderKnob == E_DashEncoderKnob.RightOrSecondaryOrBottomOrOuter)
                {
                    // Example: ActiveView Booms has ActiveMenuView Devices, so the outer ring
                    // returns true; Flight Display has an empty menu view and returns false.
                    if (!(!IsActivateView("Main Setup")
                        && !IsActivateView("Dropdown Selection Dialog")
                        && !IsActivateView("Dropdown Selection Tab Dialog")
                        && !IsActivateView("Dropdown List Dialog")
                        && !IsActivateMenuView("Advanced")
                        && !IsActivateMenuView("Application Interface")
                        && !IsActivateMenuView("Data")
                        && !IsActivateMenuView("Devices")
                        && !IsActivateMenuView("Diagnostics")
                        && !IsActivateMenuView("Display")
                        && !IsActivateMenuView("Jobs")
                        && !IsActivateMenuView("Lightbar")
                        && !IsActivateMenuView("Mapping")
                        && !IsActivateMenuView("Pattern Swath Setup"))
                        || IsActivateView("Quick Settings"))
                    {
                        returnValue = true;
                    }
                }

            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : AllowTabNextView [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            return returnValue;
        }

        /// <summary>
        /// A null argument is ignored, keeping the last known connection.
        /// </summary>
        public void FentenorCloudConnectionChange(FentenorCloudConnection data)
        {
            try
            {
                if (data != null)
                    FentenorCloudConnection = data;
            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : FentenorCloudConnectionChange [{data}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Only a change in the Active flag counts as a change. The event is published after the
        /// new object is stored, so handlers read the new state. A null argument changes nothing
        /// and publishes nothing.
        /// </summary>
        public void InternetConnectionChange(InternetConnection data)
        {
            try
            {
                bool isChanged = false;
                if (data != null)
                {
                    isChanged = (InternetConnection != null && (InternetConnection.Active != data.Active));
                    InternetConnection = data;
                }

                if (isChanged)
                    _eventAggregator.GetEvent<RefreshBackgroundMapEvent>().Publish();
            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : InternetConnectionChange [{data}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// async void, so callers cannot await it; a request made while a load is running is
        /// dropped, not queued.
        /// </summary>
        public async void GetConnectionStatusAsync()
        {
            if (!_loadingConnectionStatus)
                await LoadConnectionStatusData();
        }

        public void GetFalconVersion()
        {
            try
            {
                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "CorePlugins2.json");
                if (!File.Exists(filePath))
                {
                    filePath = Path.Combine(AppConstants.APP_PATH, "Files", "CorePlugins.json");
                }
                var pluginObjects = Extensions.FromJsonFile(new List<PluginObject>(), filePath);
                FalconVersion = pluginObjects.First().Version;

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Success  : GetFalconVersion [{FalconVersion}].";
                _loggingService.SaveLogFile(logMessage, string.Empty);
            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetFalconVersion [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Returns the appSettings value for key, or an empty string when the key is missing or the
        /// read throws; both cases are logged.
        /// </summary>
        public string GetAppConfig(string key)
        {
            string value = string.Empty;

            try
            {
                var result = ConfigurationManager.AppSettings.Get(key);
                if (result != null)
                {
                    value = result.ToString();
                }
                else
                {
                    var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetAppconfig null value result: {key}.";
                    _loggingService.SaveLogFile(logMessage, string.Empty);
                }
            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetAppConfig [{key}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            return value;
        }

        #endregion General Methods

        #region View Presentation Methods

        /// <summary>
        /// Exact, case-sensitive match against ActiveView; IsActivateMenuView does the same against
        /// ActiveMenuView.
        /// </summary>
        public bool IsActivateView(string name)
        {
            return ActiveView.Equals(name);
        }

        public bool IsActivateMenuView(string name)
        {
            return ActiveMenuView.Equals(name);
        }

        /// <summary>
        /// Moves to a view while keeping PreviousView, the remembered sub-views, ActiveMenuView
        /// and, optionally, ActiveViewTree in step. Top-level menu names are redirected to the
        /// sub-view last used in that menu, and sub-view names are recorded as the last used.
        /// Example: opening Devices shows Booms and records Devices for Main Setup; opening AgLaser
        /// records it; a later Main Setup request from another screen then shows AgLaser.
        /// </summary>
        public void SetActiveView(string name, bool initializeTree = false, bool returnToMainSetup = false)
        {
            // The current view becomes PreviousView unless it is empty or one of these thirteen
            // dialogs, so PreviousView keeps the screen that was active before a dialog opened.
            if (!String.IsNullOrEmpty(ActiveView) && !ActiveView.Equals("Big Button Dialog")
                && !ActiveView.Equals("Canadian Legal Land Dialog")
                && !ActiveView.Equals("Coordinate Input Dialog")
                && !ActiveView.Equals("Dropdown Selection Dialog")
                && !ActiveView.Equals("Dropdown Selection Tab Dialog")
                && !ActiveView.Equals("Falcon Unlock Dialog")
                && !ActiveView.Equals("Fractional Encoder Input Dialog")
                && !ActiveView.Equals("Mark Input Dialog")
                && !ActiveView.Equals("Message Dialog")
                && !ActiveView.Equals("Numeric Input Dialog")
                && !ActiveView.Equals("PIN Verify Dialog")
                && !ActiveView.Equals("Scientific Input Dialog")
                && !ActiveView.Equals("Dropdown List Dialog"))
                PreviousView = ActiveView;

            // PreviousView now normally holds the current view, so this is true when the caller
            // asks again for the view already shown, or for the one beneath an open dialog; such a
            // request is not redirected.
            bool sameViewToggle = PreviousView.Equals(name);
            // Going from Quick Settings to Main Setup also skips redirection, so Main Setup itself
            // opens.
            bool quickToMainToggle = (PreviousView.Equals("Quick Settings") && name.Equals("Main Setup"));

            //returnToMainSetup is meant to stop changing view to last for same view toggles like data, display, flight, etc.., but allow toggle between sub menu items 
            if (!returnToMainSetup && !sameViewToggle && !quickToMainToggle)
            {
                //overwrite return view base on last view used
                switch (name)
                {
                    // Main Setup jumps into the menu recorded in _lastMainSetup and then to that
                    // menu's last sub-view; when _lastMainSetup holds Main Setup, no case matches
                    // and Main Setup opens.
                    case "Main Setup": switch (_lastMainSetup)
                        {
                            case "Advanced": name = _lastAdvanced; break;
                            case "Application Interface": name = _lastApplication; break;
                            case "Data": name = _lastData; break;
                            case "Devices": name = _lastDevices; break;
                            case "Diagnostics": name = _lastDiagnostics; break;
                            case "Display": name = _lastDisplay; break;
                            case "Jobs": name = _lastJobs; break;
                            case "Lightbar": name = _lastLightbar; break;
                            case "Mapping": name = _lastMapping; break;
                            case "Pattern Swath Setup": name = _lastPatternSwath; break;
                        }
                        break;

                    //settings
                    case "Advanced": name = _lastAdvanced; _lastMainSetup = "Advanced"; break;
                    case "Unlocks":
                    case "Visibility":
                    case "Advanced Settings":
                    case "Software Settings": _lastAdvanced = name; break;

                    //application
                    case "Application Interface": name = _lastApplication; _lastMainSetup = "Application Interface"; break;
                    case "Boom Dispersal":
                    case "Single Profile Settings":
                    case "Variable Rate Profiles":
                    case "Flow Control":
                    case "Flow Control Dry Gate":
                    case "Flow Control Dry Metered":
                    case "Flow Control Liquid":
                    case "Flow Control Liquid Dual":
                    case "Flow Control Fire":
                    case "No Flow Control":
                    case "Gate Dispersal":
                    case "Metered Dispersal":
                    case "Hopper":
                    case "Application Offset":
                    case "Current Wind": _lastApplication = name; break;

                    //data
                    case "Data": name = _lastData; _lastMainSetup = "Data"; break;
                    case "Advanced Log Export":
                    // Log Export and External Data belong to the Data menu in SetActiveMenuView
                    // but are not listed here, so they are never reopened automatically.
                    case "Fentenor Cloud": _lastData = name; break;

                    //devices
                    case "Devices": name = _lastDevices; _lastMainSetup = "Devices"; break;
                    case "AgLaser":
                    case "AIMMS":
                    case "Micronair":
                    case "Aircraft Setup":
                    case "Booms":
                    case "Falcon Advanced":
                    case "Liquid Accessories":
                    case "Liquid Advanced":
                    case "Liquid Controller":
                    case "Electric Gate Setup":
                    case "Gate Setup":
                    case "Spreader Setup":
                    case "Meterate Setup":
                    case "Input":
                    case "Output": _lastDevices = name; break;

                    //diagnostics
                    case "Diagnostics": name = _lastDiagnostics; _lastMainSetup = "Diagnostics"; break;
                    case "ADS-B In":
                    case "Communications":
                    case "Cloud":
                    case "CPU Diagnostics":
                    case "Display Diagnostics":
                    case "Flow Diagnostics":
                    case "GPS":
                    case "Software Versions":
                    case "Software":
                    case "Flow Control Diagnostics":
                    case "Lightbar Diagnostics":
                    case "IO Diagnostics": _lastDiagnostics = name; break;

                    //display
                    case "Display": name = _lastDisplay; _lastMainSetup = "Display"; break;
                    case "HotKeys":
                    case "Language Setup":
                    case "Screen Control":
                    case "Screen Displays":
                    case "Units Setup": _lastDisplay = name; break;

                    //jobs
                    case "Jobs": name = _lastJobs; _lastMainSetup = "Jobs"; break;
                    case "Import Job(s)":
                    case "Job Selection":
                    case "Polygon Selection":
                    case "Polygon Pattern":
                    case "Delete Jobs":
                    case "Restore Jobs": _lastJobs = name; break;

                    //lightbar
                    case "Lightbar": name = _lastLightbar; _lastMainSetup = "Lightbar"; break;
                    case "Lightbar Display":
                    case "Lightbar Setup": _lastLightbar = name; break;

                    //mapping
                    case "Mapping": name = _lastMapping; _lastMainSetup = "Mapping"; break;
                    case "Map Setup":
                    case "Waypoints":
                    case "Obstacles":
                    case "Guidance Mode":
                    case "GPS/IMU Setup":
                    case "ADS-B In Setup": _lastMapping = name; break;

                    //pattern/swath
                    case "Pattern Swath Setup": name = _lastPatternSwath; _lastMainSetup = "Pattern Swath Setup"; break;
                    case "Pattern":
                    case "Swath": _lastPatternSwath = name; break;

                    //irregular tree access
                    case "Quick Settings": break;
                }
            }
            else if (returnToMainSetup)
            {
                // An explicit return to Main Setup makes the next plain Main Setup request open
                // Main Setup itself instead of a remembered sub-view.
                _lastMainSetup = "Main Setup";
            }

            // name is the redirected target by now, so ActiveView, the menu view, the published
            // event and the tree all use it.
            ActiveView = name;
            SetActiveMenuView(name);

            // Other services learn only of non-dialog views; the list is the same thirteen dialogs
            // kept out of PreviousView.
            if (!name.Equals("Big Button Dialog")
                    && !name.Equals("Canadian Legal Land Dialog")
                    && !name.Equals("Coordinate Input Dialog")
                    && !name.Equals("Dropdown Selection Dialog")
                    && !name.Equals("Dropdown Selection Tab Dialog")
                    && !name.Equals("Falcon Unlock Dialog")
                    && !name.Equals("Fractional Encoder Input Dialog")
                    && !name.Equals("Mark Input Dialog")
                    && !name.Equals("Message Dialog")
                    && !name.Equals("Numeric Input Dialog")
                    && !name.Equals("PIN Verify Dialog")
                    && !name.Equals("Scientific Input Dialog")
                    && !name.Equals("Dropdown List Dialog"))
                _eventAggregator.GetEvent<SendActiveViewToMainControlService>().Publish(name);

            // The tree is rebuilt from scratch, and names not covered below leave it empty, in
            // which case any later SetActiveView(int) call throws.
            if (initializeTree)
            {
                ActiveViewTree = new List<string>();

                switch (name)
                {
                    //dialogs
                    case "Numeric Input Dialog":
                    case "Mark Input Dialog":
                    case "Message Dialog":
                    case "Dropdown Selection Dialog":
                    case "Dropdown Selection Tab Dialog":
                    case "Fractional Encoder Input Dialog":
                    case "Coordinate Input Dialog":
                    case "Canadian Legal Land Dialog":
                    case "Big Button Dialog":
                        ActiveViewTree.Add(name);
                        break;
                    //non screens
                    case "Menu Bar":
                    case "Flight Display":
                        ActiveViewTree.Add("Menu Bar");
                        break;
                    //menu bar with no sub menus
                    case "Main Setup":
                        ActiveViewTree.Add("Menu Bar");
                        ActiveViewTree.Add("Main Setup");
                        break;
                    //menu bar with no sub menus
                    case "Quick Settings":
                        ActiveViewTree.Add("Menu Bar");
                        ActiveViewTree.Add("Quick Settings");
                        break;
                    //menu bar with sub menus
                    case "Application Interface":
                    // Example: a request for Application Interface is first redirected to the last
                    // application sub-view, initially Flow Control, which gives the tree Menu Bar,
                    // Application Interface, Flow Control.
                    case "Flow Control":
                        ActiveViewTree.Add("Menu Bar");
                        ActiveViewTree.Add("Application Interface");
                        ActiveViewTree.Add("Flow Control");
                        break;
                }
            }
        }

        /// <summary>
        /// Sets only ActiveView from the tree; PreviousView, ActiveMenuView and other services are
        /// not updated, and an index outside the tree throws ArgumentOutOfRangeException to the
        /// caller.
        /// </summary>
        public void SetActiveView(int index)
        {
            ActiveView = ActiveViewTree[index];
        }

        /// <summary>
        /// SetActiveView copies the current non-dialog view into PreviousView first, so two calls
        /// in a row switch back and forth between the same two views when neither is redirected;
        /// the tree is rebuilt on each call.
        /// </summary>
        public void SetPreviousViewAsActive()
        {
            SetActiveView(PreviousView, true);
        }

        public void SavePreviousViewToStack()
        {
            // Saves the current PreviousView so RestorePreviousViewFromStack can put it back
            // later.
            ViewStack.Push(PreviousView);
        }

        public void RestorePreviousViewFromStack()
        {
            // With an empty stack, PreviousView is left unchanged.
            if (ViewStack.Count > 0)
                PreviousView = ViewStack.Pop();
        }

        public string GetPreviousView()
        {
            return PreviousView;
        }

        #endregion View Presentation Methods

        #region Private Methods

        /// <summary>
        /// Returns true unless CheckFTDIDate.txt holds today's date as exact MM/dd/yyyy text. A
        /// missing or unreadable file is compared as yesterday, so it returns true, and any extra
        /// whitespace in the file also counts as a different day.
        /// </summary>
        private bool SetShowFTDIUpdatePrompt()
        {

            bool showPrompt = false;


            try
            {



                string currentDateString = (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("MM/dd/yyyy");
                string compareDateString = (DateTime.UtcNow + CurrentStatus.UTCOffset).AddDays(-1).ToString("MM/dd/yyyy");


                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "FTDI", "CheckFTDIDate.txt");
                if (File.Exists(filePath))
                {
                    try { compareDateString = File.ReadAllText(filePath); } catch { }
                }

                if (!currentDateString.Equals(compareDateString))
                    showPrompt = true;
            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SetShowFTDIUpdatePrompt [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            return showPrompt;
        }

        /// <summary>
        /// The same once-a-day gate as the FTDI prompt, on CheckSoftwareDate.txt, which
        /// UpdateCheckSoftwareDate writes.
        /// </summary>
        private bool SetShowSoftwareUpdatePrompt()
        {
            bool showPrompt = false;

            try
            {
                string currentDateString = (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("MM/dd/yyyy");
                string compareDateString = (DateTime.UtcNow + CurrentStatus.UTCOffset).AddDays(-1).ToString("MM/dd/yyyy");


                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "CheckSoftwareDate.txt");
                if (File.Exists(filePath))
                {
                    try { compareDateString = File.ReadAllText(filePath); } catch { }
                }

                if (!currentDateString.Equals(compareDateString))
                    showPrompt = true;

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SetShowSoftwareUpdatePrompt [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            return showPrompt;
        }

        /// <summary>
        /// Returns false straight away while the update prompt is pending or showing, then applies
        /// the CheckSoftwareDate.txt gate shared with the update prompt.
        /// </summary>
        private bool SetShowSoftwareStalePrompt()
        {


            if (ShowSoftwareUpdatePrompt || ShowingSoftwareUpdatePrompt)
                return false;


            bool showPrompt = false;

            try
            {
                string currentDateString = (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("MM/dd/yyyy");
                string compareDateString = (DateTime.UtcNow + CurrentStatus.UTCOffset).AddDays(-1).ToString("MM/dd/yyyy");


                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "CheckSoftwareDate.txt");
                if (File.Exists(filePath))
                {
                    try { compareDateString = File.ReadAllText(filePath); } catch { }
                }

                if (!currentDateString.Equals(compareDateString))
                    showPrompt = true;

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SetShowSoftwareUpdatePrompt [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }


            return showPrompt;
        }



        private void GetWindowServiceVersion()
        {
            try
            {
                if (!PCSimulatorMode)
                {
                    WindowServiceVersion = "1.3.0.0"; //default

                    string filePath = Path.Combine(AppConstants.APP_PATH, "Fentenor.Falcon.DataSyncService2.exe.config");
                    if (File.Exists(filePath))
                    {
                        var configMap = new ExeConfigurationFileMap { ExeConfigFilename = filePath };
                        var configFile = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
                        try { WindowServiceVersion = configFile.AppSettings.Settings["Version"].Value.ToString(); } catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetWindowServiceVersion [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Returns the container whose Version equals value, otherwise the first entry's container.
        /// With an empty list the first-entry access throws, the catch logs it, and an empty string
        /// is returned.
        /// </summary>
        private string GetContainName(string value)
        {
            //default to not found value
            string returnValue = string.Empty;

            try
            {
                returnValue = FalconContainerList.FirstOrDefault().ContainerName;

                var searchResult = FalconContainerList.Where(a => a.Version.Equals(value)).FirstOrDefault();
                if (searchResult != null)
                    returnValue = searchResult.ContainerName;

            }
            catch (Exception ex)
            {

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetContainName [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            return returnValue;
        }

        /// <summary>
        /// Maps a view name to its top-level setup menu, the menu names themselves included.
        /// Dialogs and any unlisted name clear ActiveMenuView, which makes every IsActivateMenuView
        /// check in the Allow* methods false.
        /// </summary>
        private void SetActiveMenuView(string name)
        {
            switch (name)
            {
                case "Advanced":
                case "Authorize Unlocks":
                case "Clear All Jobs and Logs":
                case "DB Maintenance":
                case "Advanced Settings":
                case "Setup Profiles":
                case "Software Settings":
                case "Offline Software Updates":
                case "Unit Settings":
                case "Unlocks":
                case "Verify PIN":
                case "Visibility": ActiveMenuView = "Advanced"; break;

                case "Application Interface":
                case "Boom Dispersal":
                case "Single Profile Settings":
                case "Variable Rate Profiles":
                case "Flow Control":
                case "Flow Control Dry Gate":
                case "Flow Control Dry Metered":
                case "Flow Control Liquid":
                case "Flow Control Liquid Dual":
                case "Flow Control Fire":
                case "No Flow Control":
                case "Gate Dispersal":
                case "Metered Dispersal":
                case "Hopper":
                case "Application Offset":
                case "Current Wind": ActiveMenuView = "Application Interface"; break;

                case "Data":
                case "Advanced Log Export":
                case "Fentenor Cloud":
                case "Log Export":
                case "External Data": ActiveMenuView = "Data"; break;

                case "Devices":
                case "AIMMS":
                case "Micronair":
                case "AgLaser":
                case "Aircraft Setup":
                case "Booms":
                case "Falcon Advanced":
                case "Liquid Accessories":
                case "Liquid Advanced":
                case "Liquid Controller":
                case "Electric Gate Setup":
                case "Gate Setup":
                case "Spreader Setup":
                case "Meterate Setup":
                case "Input":
                case "Output": ActiveMenuView = "Devices"; break;

                case "Diagnostics":
                case "ADS-B In":
                case "Communications":
                case "Cloud":
                case "CPU Diagnostics":
                case "Display Diagnostics":
                case "Flow Diagnostics":
                case "GPS":
                case "Software Versions":
                case "Software":
                case "Flow Control Diagnostics":
                case "Lightbar Diagnostics":
                case "IO Diagnostics": ActiveMenuView = "Diagnostics"; break;

                case "Display":
                case "HotKeys":
                case "Language Setup":
                case "Screen Control":
                case "Screen Displays":
                case "Units Setup": ActiveMenuView = "Display"; break;

                case "Jobs":
                case "Import Job(s)":
                case "Job Selection":
                case "Polygon Selection":
                case "Polygon Pattern":
                case "Delete Jobs":
                case "Restore Jobs": ActiveMenuView = "Jobs"; break;

                case "Lightbar":
                case "Lightbar Display":
                case "Lightbar Setup": ActiveMenuView = "Lightbar"; break;

                case "Mapping":
                case "Map Setup":
                case "Waypoints":
                case "Obstacles":
                case "Guidance Mode":
                case "GPS/IMU Setup":
                case "ADS-B In Setup": ActiveMenuView = "Mapping"; break;

                case "Pattern Swath Setup":
                case "Pattern":
                case "Swath": ActiveMenuView = "Pattern Swath Setup"; break;

                default: ActiveMenuView = string.Empty; break;
            }
        }

        /// <summary>
        /// Reads the internet and cloud connection JSON files into this service and raises a
        /// version-data download request on a schedule. The busy flag is set before the first await
        /// so a new GetConnectionStatusAsync call sees it, and it is cleared on both success and
        /// failure so one bad read does not block later loads.
        /// </summary>
        private async Task LoadConnectionStatusData()
        {
            int startTime = 0;
            var loopCall = callLCSD;

            try
            {
                _loadingConnectionStatus = true;

                if (CurrentStatus.TemporaryLogAll) { callLCSD++; LoggingService.StartThreadLog(out startTime, loopCall, "LoadConnectionStatusData", CODE_FILE, true); }

                // ConfigureAwait(false) lets everything after this delay, including
                // InternetConnectionChange and the events it publishes, run on a thread-pool
                // thread instead of the dispatcher.
                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);
                string filePath = Path.Combine(AppConstants.APP_PATH, "Files", "InternetConnection.json");
                if (File.Exists(filePath))
                {
                    var data = Extensions.FromJsonFile(new InternetConnection(), filePath);
                    if (data != null)
                    {
                        InternetConnectionChange(data);


                        // Trace from zero: the first load only raises the counter to 1; the second
                        // publishes if the connection is active, resets to 2 and ends at 3; later
                        // loads climb to 62, which publishes again. That gives one publish per 60
                        // loads, about every 30 minutes at the 30-second tick, and the counter
                        // advances even while offline.
                        if (_downloadCounter.Equals(1) || _downloadCounter >= 62)
                        {
                            if (data.Active)
                                _eventAggregator.GetEvent<DownloadVersionDataEvent>().Publish();

                            _downloadCounter = 2;
                        }
                        _downloadCounter += 1;

                    }
                }

                // The cloud file is read even when the internet file is missing or empty.
                filePath = Path.Combine(AppConstants.APP_PATH, "Files", "FentenorCloudConnection.json");
                if (File.Exists(filePath))
                {
                    var data = Extensions.FromJsonFile(new FentenorCloudConnection(), filePath);
                    if (data != null)
                        FentenorCloudConnectionChange(data);
                }

                // Cleared here and in the catch, so the next tick can start a fresh load.
                _loadingConnectionStatus = false;

            }
            catch (Exception ex)
            {
                _loadingConnectionStatus = false;

                var logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadConnectionStatusData [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || startTime != 0) LoggingService.StopThreadLog(startTime, loopCall, "LoadConnectionStatusData", CODE_FILE, true);
            }

        }

        /// <summary>
        /// Each tick asks for a load; GetConnectionStatusAsync drops it if the previous load is
        /// still running.
        /// </summary>
        private void ConnectionTimerTick(object sender, EventArgs e)
        {
            GetConnectionStatusAsync();
        }

        /// <summary>
        /// Stops any earlier timer before creating a new one, since a stopped timer raises no
        /// ticks. The outcome is logged in the finally block whether creation succeeded or not.
        /// </summary>
        private void ConnectionStatusTimer()
        {
            var successLog = string.Empty;
            var errorLog = string.Empty;

            try
            {
                try
                {
                    //recreate timer
                    if (_connectionTimer != null)
                    {
                        _connectionTimer.Stop();
                    }

                    // A DispatcherTimer ticks on the dispatcher of the thread that creates it,
                    // here the constructor's thread.
                    _connectionTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(30) };
                    _connectionTimer.Tick += ConnectionTimerTick;
                    _connectionTimer.Start();

                    successLog = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Success  : ConnectionStatusTimer [{CODE_FILE}].";


                }
                catch (Exception ex)
                {
                    successLog = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ConnectionStatusTimer [{CODE_FILE}].";
                    errorLog = $"{_loggingService.LogMessage} : Exception : {ex.ToString()}.";
                }

            }
            finally
            {
                _loggingService.SaveLogFile(successLog, errorLog);
            }
        }

        /// <summary>
        /// Writes to a fixed folder, bypassing the logging service, and creates the folder first.
        /// It has no catch of its own, so a write failure propagates out of the constructor's catch
        /// block.
        /// </summary>
        private void SaveErrorLogFile(string errorMessage)
        {
            if (!Directory.Exists(@"C:\Logs\Falcon\")) Directory.CreateDirectory(@"C:\Logs\Falcon\");
            File.AppendAllText(Path.Combine(@"C:\Logs\Falcon\", ERROR_LOG_FILE_NAME), errorMessage + "\n");
        }

        #endregion Private Methods

        #endregion Class Methods
    }
}
