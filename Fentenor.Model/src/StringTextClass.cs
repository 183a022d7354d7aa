/*
 * Holds shared string constants for file names, extensions, folder paths and SQL templates that
 * contain string.Format placeholders. It also exposes read-only properties that return user-facing
 * text. Most of these properties look up a key in Languages.TranslationSource.Instance on every
 * read, so they return whatever the translation source holds at that moment; others return fixed
 * English text. Many captions and messages end with a {0} placeholder for the caller to fill with
 * string.Format. Two helpers, ValidatePath and GetFilePath, join a folder path and a file name
 * using the BACK_SLASH constant.
 */
using System;
using System.Diagnostics;


namespace Fentenor.Model
{
    /// <summary>
    /// The class has no instance state, so every member is a const or a static property and can be
    /// reached through the type name.
    /// </summary>
    public class StringTextClass
    {
        /// <summary>
        /// These three GUID strings are fixed identifiers compared or stored by other code; their
        /// values are opaque here.
        /// </summary>
        public const string FENTENOR_COMPANY_ID = "25991269-35da-4453-979f-d4b3d06c989f";
        public const string VENDOR_ACCESS_ID = "ecb371f5-d859-4a67-90f1-af75cc054cc9";
        public const string PRESET_ASSIGNMENT_ID = "da2e2377-a0c4-450e-96f7-bf57b240d7d0";
        public const string PRESET_NAME = "Preset";
        public const string FENTENOR_NAME = "Fentenor";
        public const string DB_SEED_NAME = "DB Seed";
        /// <summary>
        /// File names with the shared extension below. Code that looks files up by extension will
        /// pick these up together with any other file ending in ".fentenor".
        /// </summary>
        public const string LOCAL_UNIT_FILE = "LocalUnit.fentenor";
        public const string CLOUD_UNLOCK_FILE = "CloudUnlock.fentenor";

        /// <summary>
        /// Each extension constant includes its leading dot, so a bare base name plus an extension
        /// forms a full file name without any separator.
        /// </summary>
        public const string FENTENOR_EXT = ".fentenor";
        /// <summary>
        /// ValidatePath compares a path's last character against this one-character string to
        /// decide whether to append a separator.
        /// </summary>
        public const string BACK_SLASH = "\\";
        public const string PMD_EXT = ".pmd";
        public const string PMH_EXT = ".pmh";
        public const string PRJ_EXT = ".prj";
        public const string DBF_EXT = ".dbf";
        public const string SHP_EXT = ".shp";
        public const string JOB_EXT = ".job";
        public const string JSON_EXT = ".json";
        public const string LOG_EXT = ".log";
        /// <summary>
        /// These executable names are plain file names with no folder part. Callers join them to a
        /// folder, for example with GetFilePath.
        /// </summary>
        public const string SHELL_EXE = "Fentenor.Plugin.Shell.exe";
        public const string PLUGIN_UPDATE_EXE = "Fentenor.Plugin.CoreUpdate.exe";
        /// <summary>
        /// These are JSON and log file names. Like the other *_FILE constants, they hold no folder
        /// part.
        /// </summary>
        public const string INTERNET_CONNECTION_FILE = "InternetConnection.json";
        public const string FENTENOR_CLOUD_CONNECTION_FILE = "FentenorCloudConnection.json";
        public const string CORE_PLUGIN_FILE = "CorePlugins.json";
        public const string CORE_PLUGIN_FILE2 = "CorePlugins2.json";
        public const string ADSB_UPLINK_FILE = "ADSBUplink.log";
        public const string FTDI_ODD_DATA_FILE = "FTDIOddData.log";
        public const string ADSB_CONTACT_FILE = "ADSBContact.log";

        public const string FALCON_STARTUP_ERROR = "Falcon_Startup_Error.txt";
        public const string FALCON_STARTUP_LOG = "Falcon_Startup_Log.txt";
        public const string FALCON_DB_INIT_ERROR = "Database_Initialization_Error.txt";
        public const string FALCON_ISSUE_ERROR = "Falcon_Issue_Error.txt";

        /// <summary>
        /// Like the other *_PATH constants, this folder path already ends with a backslash.
        /// GetFilePath therefore appends a file name to it directly without adding a second
        /// separator.
        /// </summary>
        public const string ERROR_LOG_PATH = @"C:\Logs\Falcon\";

        /// <summary>
        /// The placeholders are the table name, the column name and the value, in that order. The
        /// value is wrapped in single quotes, so it is compared as a string literal.
        /// </summary>
        public const string SQL_STATEMENT_DELETE = "DELETE FROM {0} WHERE {1} = '{2}'";
        /// <summary>
        /// {0} is the database name, placed inside square brackets so that names with spaces or
        /// reserved words still parse.
        /// </summary>
        public const string SQL_STATEMENT_SET_RECOVERY_MODE = @"ALTER DATABASE [{0}] SET RECOVERY SIMPLE;";
		/// <summary>
		/// The same {0} fills both the database name and the logical file name in MODIFY FILE. This
		/// only works when the data file's logical name equals the database name.
		/// </summary>
		public const string SQL_STATEMENT_SET_DB_SIZE = @"ALTER DATABASE [{0}] MODIFY FILE (NAME = [{0}], SIZE = 8500 MB, FILEGROWTH = 100MB);";

        /// <summary>
        /// These two database names are meant for the {0} slots of the SQL templates in this class.
        /// </summary>
        public const string FENTENOR_MAIN_DATABASE = "FentenorData";
        public const string FENTENOR_LOGDATA_DATABASE = "FentenorLogData";
        public const string LOGDATA_DATABASE_FILE = "LogDataDatabase.json";
        public const string ACTIVE_LOGDATA_DB_FILE = "ActiveLogDataDB.json";

        public const string SINGLE_VALUEDATA_LIST_FILE = "SingleValueDataList.json";
        public const string FILES = "Files";
        public const string EXPORT_PATH_FILE = "LogExportPath.txt";

        public const string PC_SIM = "PCSim";
        public const string PC_SIM_EXT = ".pcsim";
        /// <summary>
        /// Unlike the neighbouring constants, this one is a bare name with no extension.
        /// </summary>
        public const string PC_SIM_JobList = "JobList";

        public const string XDATA = "XData";
        public const string XDATA_EXT = ".xdata";
        /// <summary>
        /// These names carry no extension. XDATA_EXT or another extension is presumably appended to
        /// them, but nothing shown here does so.
        /// </summary>
        public const string CHUNK_DATA_FILE = "ExternalChunkData";
        public const string XTERNAL_AIRCRAFT_DATA_FILE = "ExternalAircraftData";

        /// <summary>
        /// This file name ends in the same text as UNLOCK_EXT, so an extension-based lookup for
        /// ".unlock" matches it.
        /// </summary>
        public const string FALCON_UNLOCK_FILE = "FalconUnlocks.unlock";
        public const string UNLOCK_EXT = ".unlock";
        public const string FALCON_UNLOCK_ERROR = "Falcon_Unlock_Error.txt";

        public const string SETUP_PROFILES = "SetupProfiles";
        public const string SETUP_PROFILE_EXT = ".fcprofile";
        /// <summary>
        /// {0} must be filled with string.Format. The result ends in the same text as
        /// SETUP_PROFILE_EXT, so profiles saved under the default name pass SetupProfileFilter.
        /// </summary>
        public const string SETUP_PROFILE_DEFAULT_NAME = "SetupProfiles_{0}.fcprofile";
        public const string SYNC_SETUP_PROFILE_FILE = "SyncSetupProfiles.txt";
        public const string OVERWRITE_CLOUD_DATA_FILE = "OverwriteCloudData.txt";

        /// <summary>
        /// Uses the file-dialog filter form "description|pattern". The pattern matches the same
        /// extension as SETUP_PROFILE_EXT.
        /// </summary>
        public static string SetupProfileFilter { get { return "Setup Profile Type|*.fcprofile"; } }

        public const string HISTORICAL_DATA = "HistoricalData";

        public const string MARKS = "Marks";
        public const string MARKS_FILE = "Marks.json";
        public const string MARKS_BAK_FILE = "Marks_BAK.json";

        /// <summary>
        /// These two display names differ only by a suffix. Code that tests with StartsWith or
        /// Contains on the shorter one also matches the longer one.
        /// </summary>
        public const string FALCON = "Falcon";
        public const string FALCON_PRO = "Falcon Pro";
        public const string SERVICE_CONFIG_FILE = "Fentenor.Falcon.DataSyncService2.exe.config";
        public const string FALCON_CONTAINER_FILE = "FalconContainer.txt";
        public const string FALCON_CONTAINER_LIST_FILE = "FalconContainerList.json";
        /// <summary>
        /// These are plain lookup keys and a display default with no extension, unlike the
        /// file-name constants around them.
        /// </summary>
        public const string FALCON_CONTAINER_LIST = "falcon-container-list";
        public const string FALCON_CONTAINER_DEFAULT = "Latest Version";
        public const string FALCON_CONTAINER_DEFAULT_NAME = "production-plugins";

        public const string LOGDATA_UPLOAD_STATUS_FILE = "LogDataUploadStatus.json";
        public const string LOGDATA_EXPORT_QUEUE_FILE = "LogDataExportQueue.json";
        public const string LOGDATA_EXPORT_COMPLETE_FILE = "LogDataExportComplete.json";
        /// <summary>
        /// These are bare folder or item names with no extension, not file names.
        /// </summary>
        public const string LOGDATA_EXPORT = "LogDataExport";
        public const string COMBINED_LOGDATA = "CombinedLogData";

        public const string CONTAINER_VERSION_FILE = "ContainerVersion.txt";
        public const string CONTAINER_VERSION_FILE_PRODUCTION = "ContainerVersion_Production.txt";
        public const string CHECK_SOFTWARE_FILE = "CheckSoftwareDate.txt";

        public const string PLUGIN_LOG_FILE = "Plugin_Manager_Log.txt";
        public const string PLUGIN_LOG_PATH = @"C:\Logs\PluginManager\";

        /// <summary>
        /// The two names differ only by a suffix, so a prefix test on the shorter one also matches
        /// the longer one.
        /// </summary>
        public const string FTDI = "FTDI";
        public const string FTDI_KEEP = "FTDI_KEEP";
        public const string FTDI_VERSION_FILE = "FTDIVersion.txt";
        public const string LOCAL_FTDI_VERSION_FILE = "LocalFTDIVersion.txt";
        public const string FTDI_EXE = "dfu-util.exe";
        public const string CHECK_FTDI_FILE = "CheckFTDIDate.txt";

        /// <summary>
        /// The other check files in this class use the same "Check...Date.txt" form as this one.
        /// </summary>
        public const string EOF = "EOF";
        public const string CHECK_EOF_FILE = "CheckEOFDate.txt";

        public const string ACTIVE_AIRCRAFT_FILE = "ActiveAircraftList.json";

        public const string CLOUD_ERROR_PATH = @"C:\Logs\Cloud\";
        public const string CLOUD_ERROR_FILE = "CloudError.txt";
        public const string PLUGIN_UPDATING_FILE = "PluginUpdating.txt";
        public const string SYNC_DATA_RUNNING_FILE = "SyncDataRunning.txt";

        /// <summary>
        /// Switches to master first, because a database cannot be dropped while the session is
        /// using it. Setting SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and disconnects other
        /// connections so that DROP DATABASE can proceed. {0} appears twice and is filled with the
        /// same name, and the statements are separated by CRLF.
        /// </summary>
        public const string SQL_STATEMENT_DELETE_DATABASE = "USE master;\r\nALTER DATABASE [{0}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;\r\nDROP DATABASE [{0}];";
        /// <summary>
        /// Removes every row of dbo.{0} but keeps the table itself. {0} must be a table name
        /// without a schema prefix, because "dbo." is already supplied.
        /// </summary>
        public const string SQL_STATEMENT_DELETE_TABLE_RECORDS = "DELETE FROM dbo.{0}";
        public const string FFMPEG_EXE = "ffmpeg.exe";


        /// <summary>
        /// Appends ": {0}" to the translated label. The caller must run the result through
        /// string.Format to insert the value, otherwise the literal braces are shown.
        /// </summary>
        public static string Caption_FalconType { get { return Languages.TranslationSource.Instance["Global_Text_FalconType"] + ": {0}"; } }
        public static string Caption_SoftwareContainer { get { return Languages.TranslationSource.Instance["Global_Text_FalconSoftwareContainer"] + ": {0}"; } }
        /// <summary>
        /// Properties without ": {0}" return the translated text unchanged, so they can be shown
        /// directly.
        /// </summary>
        public static string Caption_RunPolyPatternAnalysis { get { return Languages.TranslationSource.Instance["Global_Text_RunningPolyPattAnalysis"]; } }
        public static string Caption_RunExportAllLogData { get { return Languages.TranslationSource.Instance["Global_Text_ExportingAllLogData"]; } }
        public static string Caption_RunExportSelectedLogData { get { return Languages.TranslationSource.Instance["Global_Text_ExportingSelectedLogData"]; } }
        public static string Caption_FalconVersionList { get { return Languages.TranslationSource.Instance["Global_Text_FalconVersionList"] + ": {0}"; } }
        public static string Caption_FalconSelectedVersion { get { return Languages.TranslationSource.Instance["Global_Text_SelectedVersion"] + ": {0}"; } }
        public static string Caption_RunSoftwareUpdates { get { return Languages.TranslationSource.Instance["Global_Text_DownloadingSoftwareUpdates"]; } }
        public static string Caption_WindowServiceVersion { get { return Languages.TranslationSource.Instance["Global_Text_WindowServiceVersion"] + ": {0}"; } }
        public static string Caption_RefreshUploadStatus { get { return Languages.TranslationSource.Instance["Global_Text_RefreshUploadStatus"]; } }
        /// <summary>
        /// Joins two separate translations with ": ". The second part's key suggests it carries its
        /// own placeholder, but nothing shown here confirms that.
        /// </summary>
        public static string Caption_RestoreJobsSelected { get { return Languages.TranslationSource.Instance["Global_Text_RestoreJobs"] + ": " + Languages.TranslationSource.Instance["Global_Text_XSelected"]; } }
        public static string Caption_FTDIUpdating { get { return Languages.TranslationSource.Instance["FTDI_Message_FTDIUpdating"]; } }
        /// <summary>
        /// These two captions are fixed English text and do not change with the translation source.
        /// </summary>
        public static string Caption_ClearAllJobsLogData { get { return "** DON'T TURN OFF ** Deleting Jobs/LogData"; } }
        public static string Caption_CreateLogDataDB { get { return "** DON'T TURN OFF ** Creating LogData Database"; } }

        /// <summary>
        /// Each of these success and failure messages is a single lookup by key, read again on
        /// every access.
        /// </summary>
        public static string SetupProfileImportSuccessMsg { get { return Languages.TranslationSource.Instance["SetupProf_Message_ImportCompleted"]; } }
        public static string SetupProfileImportFailMsg { get { return Languages.TranslationSource.Instance["SetupProf_Message_ImportFailed"]; } }
        public static string SetupProfileExportSuccessMsg { get { return Languages.TranslationSource.Instance["SetupProf_Message_ExportCompleted"]; } }
        public static string SetupProfileExportFailMsg { get { return Languages.TranslationSource.Instance["SetupProf_Message_ExportFailed"]; }}
        public static string SetupProfileRestoreSuccessMsg { get { return Languages.TranslationSource.Instance["SetupProf_Message_RestoreCompleted"]; } }
        public static string SetupProfileRestoreFailMsg { get { return Languages.TranslationSource.Instance["SetupProf_Message_RestoreFailed"]; } }
        public static string SetupProfileBackupSuccessMsg { get { return Languages.TranslationSource.Instance["SetupProf_Message_BackupCompleted"]; } }
        public static string SetupProfileBackupFailMsg { get { return Languages.TranslationSource.Instance["SetupProf_Message_BackupFailed"]; } }

        /// <summary>
        /// The key's prefix differs from the property's name, but the lookup uses the key exactly
        /// as written.
        /// </summary>
        public static string CompleteJobConfirmMsg { get { return Languages.TranslationSource.Instance["SetupProf_Message_CompleteThisJob"]; } }

        /// <summary>
        /// These two warnings use separate keys, so preset and cloud jobs can be given different
        /// warning text.
        /// </summary>
        public static string DeletePresetJobWarning { get { return Languages.TranslationSource.Instance["Global_Message_DeletePresetJobWarn"]; } }
        public static string DeleteCloudJobWarning { get { return Languages.TranslationSource.Instance["Global_Message_DeleteCloudJobWarn"]; } }
        public static string RebuildJobEntriesSuccessMsg { get { return Languages.TranslationSource.Instance["Global_Message_RebuildJobSuccess"]; } }
        public static string RebuildJobEntriesFailMsg { get { return Languages.TranslationSource.Instance["Global_Message_RebuildJobFail"]; } }

        public static string RebuildSetupProfilesSuccessMsg { get { return Languages.TranslationSource.Instance["Global_Message_RebuildProfilesSuccess"]; } }
        public static string RebuildSetupProfilesFailMsg { get { return Languages.TranslationSource.Instance["Global_Message_RebuildProfilesFail"]; } }

        /// <summary>
        /// This pair is probably chosen between by an update check that lives elsewhere, but only
        /// the lookups are shown.
        /// </summary>
        public static string SoftwareUpToDateMsg { get { return Languages.TranslationSource.Instance["Global_Message_SoftwareUpToDate"]; } }
        public static string SoftwareUpdateAvailableMsg { get { return Languages.TranslationSource.Instance["Global_Message_SoftwareUpdateAvailable"]; } }

        public static string RepairDatabaseSuccessMsg { get { return Languages.TranslationSource.Instance["Global_Message_RepairDatabaseSuccess"]; } }
        public static string RepairDatabaseFailMsg { get { return Languages.TranslationSource.Instance["Global_Message_RepairDatabaseFail"]; } }

        /// <summary>
        /// These are single-key lookups with no placeholder, so they are shown as returned.
        /// </summary>
        public static string MarkNotExistMsg { get { return Languages.TranslationSource.Instance["Global_Message_MarkNotExist"]; } }
        public static string NoPolySelectedMsg { get { return Languages.TranslationSource.Instance["Dialog_Message_NoPolygonsSelected"]; } }
        public static string NoPolyLoadedMsg { get { return Languages.TranslationSource.Instance["Dialog_Message_NoPolygonsLoaded"]; } }

        /// <summary>
        /// These dialog texts come from translation keys beginning "Dialog_Message_", so they
        /// follow the current language.
        /// </summary>
        public static string RollbackSoftwareMsg { get { return Languages.TranslationSource.Instance["Dialog_Message_RollbackSoftware"]; } }
        public static string UpdateSoftwareToLatestMsg { get { return Languages.TranslationSource.Instance["Dialog_Message_UpdateSoftware"]; } }
        public static string LegaleseMsg { get { return Languages.TranslationSource.Instance["Dialog_Message_LegaleseWarning"]; } }

        /// <summary>
        /// These three messages are lookups under the "FTDI_Message_" keys used by
        /// Caption_FTDIUpdating.
        /// </summary>
        public static string FTDIUpdateAvailableMsg { get { return Languages.TranslationSource.Instance["FTDI_Message_UpdateAvailable"]; } }
        public static string FTDIUpdateSuccessMsg { get { return Languages.TranslationSource.Instance["FTDI_Message_UpdateCompleted"]; } }
        public static string FTDIUpdateFailedMsg { get { return Languages.TranslationSource.Instance["FTDI_Message_UpdateFailed"]; } }

        /// <summary>
        /// The key uses a different naming form from the rest, but it is looked up exactly as
        /// written.
        /// </summary>
        public static string DOFOutOfDateMsg { get { return Languages.TranslationSource.Instance["DOF_Out_Of_Date"]; } }

        /// <summary>
        /// The verbatim string carries the source file's own line breaks after the first two lines.
        /// Everything after that is joined with Environment.NewLine, so the line endings can differ
        /// inside one message.
        /// </summary>
        public static string ClearAllJobsLogDataMsg { get { return @"!!!!! STOP !!!!!
***** CLEAR ALL JOBS AND LOGDATA WARNING *****
" + Environment.NewLine +
                @"This process will delete all jobs and logdata on this Falcon unit except for system profile settings." + Environment.NewLine + Environment.NewLine +
                @"Please backup all your data to external drive before continuing." + Environment.NewLine + Environment.NewLine +
                @"Continue with Clear All Process?"; } }

        /// <summary>
        /// The success and failure texts are fixed English and do not follow the translation
        /// source.
        /// </summary>
        public static string ClearAlJobsLogDataSuccessMsg { get { return @"Clear All Jobs and LogData completed successfully."; } }
        public static string ClearAlJobsLogDataFailedMsg { get { return @"Clear All Jobs and LogData failed." + Environment.NewLine +
                                                                        @"Please contact Fentenor for support."; } }

        /// <summary>
        /// This is a two-line fixed English message joined with Environment.NewLine.
        /// </summary>
        public static string SoftwareUpdateFailMsg { get { return @"Software update process failed." + Environment.NewLine +
                                                                        @"Please contact Fentenor support for assistance."; } }
        /// <summary>
        /// This is a single-line yes/no question with no placeholder.
        /// </summary>
        public static string SoftwareContainerStaleMsg { get { return @"The currently selected software container has fallen behind the latest version. Switch to Latest Version?"; } }

        /// <summary>
        /// {0} takes the log-data database name. The verbatim part keeps the source file's line
        /// breaks, and the rest uses Environment.NewLine.
        /// </summary>
        public static string LogDatabaseMaxMsg { get { return @"!!!!! STOP !!!!!
***** FALCON DATABASE WARNING *****
" + Environment.NewLine +
                @"Logdata database [{0}] has reached it's maximun capacity and failed initialization. Continuing will cause issues and your data will NOT be saved." + Environment.NewLine +
                @"Please contact Tech Support immediately for resolution:" + Environment.NewLine +
                @"support@vendor.example (555) 010-0100" + Environment.NewLine + Environment.NewLine +
                @"Click [YES] to continue using the software."; } }

        /// <summary>
        /// {0} takes the job identifier on its own line. This first prompt starts with the same
        /// banner form as the other STOP warnings.
        /// </summary>
        public static string DeleteJobLogDataMsg1 { get { return @"!!!!! STOP !!!!!
***** DELETE JOB LOGDATA WARNING *****
" + Environment.NewLine +
                @"This process will delete all LogData associated with Job:" + Environment.NewLine +
                @"{0}" + Environment.NewLine + Environment.NewLine +
                @"Please backup the current LogData to external drive before continuing." + Environment.NewLine + Environment.NewLine +
                @"Continue with delete Job LogData Process?"; } }

        /// <summary>
        /// This second prompt starts with a line break and repeats the job in {0}. It is a separate
        /// confirmation from DeleteJobLogDataMsg1.
        /// </summary>
        public static string DeleteJobLogDataMsg2 { get { return Environment.NewLine +
                @"DELETE ALL LOGDATA FOR JOB:" + Environment.NewLine +
                @"{0}" + Environment.NewLine + Environment.NewLine +
                @"ARE YOU REALLY SURE YOU WANT TO CONTINUE?"; } }

        /// <summary>
        /// This is fixed English text with no placeholder.
        /// </summary>
        public static string DeleteLogDataSuccessMsg { get { return @"Delete Job Logdata completed successfully."; } }

        /// <summary>
        /// The message begins with the line break stored in the verbatim literal. {0} takes the
        /// log-data database name inside square brackets.
        /// </summary>
        public static string CreateLogDataDBMsg { get { return @"
***** FALCON DATABASE WARNING *****
" + Environment.NewLine +
                @"Please contact Tech Support immediately for this process:" + Environment.NewLine +
                @"support@vendor.example (555) 010-0100" + Environment.NewLine + Environment.NewLine +
                @"LogData database: [{0}]" + Environment.NewLine + Environment.NewLine +
                @"Continuing will cause issues and your data may NOT be saved." + Environment.NewLine +
                @"Click [YES] to continue."; } }

        /// <summary>
        /// This pair of results is fixed English. The failure text spans two lines.
        /// </summary>
        public static string CreateLogDataDBSuccessMsg { get { return @"Creating LogData database completed successfully."; } }
        public static string CreateLogDataDBFailedMsg { get { return @"Creating LogData database failed." + Environment.NewLine +
                                                                       @"Please contact Fentenor for support."; } }

        public static string SaveLogReplayData { get { return Languages.TranslationSource.Instance["Global_Text_SaveLogReplayData"]; } }

        /// <summary>
        /// These three logging labels are plain lookups with no placeholder.
        /// </summary>
        public static string LoggingSpeed { get { return Languages.TranslationSource.Instance["Global_Text_LoggingSpeed"]; } }
        public static string LoggingIntervalSpray { get { return Languages.TranslationSource.Instance["Global_Text_LoggingIntervalSpray"]; } }
        public static string LoggingIntervalNoSpray { get { return Languages.TranslationSource.Instance["Global_Text_LoggingIntervalNoSpray"]; } }


        /// <summary>
        /// Makes sure the folder ends with a backslash, then appends the file name unchanged. For
        /// example, GetFilePath("Data", MARKS_FILE) gives "Data\Marks.json", and a folder already
        /// ending in a backslash is used as is.
        /// </summary>
        public static string GetFilePath(string path, string fileName)
        {
            string filePath = ValidatePath(path);

            return filePath + fileName;
        }

        /// <summary>
        /// Returns the path with exactly one trailing backslash added when it has none. A path
        /// ending in a forward slash gets a backslash added after it. A null path throws
        /// NullReferenceException, and an empty path makes Substring(-1) throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string ValidatePath(string path)
        {
            string newPath = path;
            // Takes the final character as a one-character string, so that it can be compared with
            // BACK_SLASH using string equality.
            string lastChar = path.Substring(newPath.Length - 1);
            if (!lastChar.Equals(BACK_SLASH))
                newPath += BACK_SLASH;

            return newPath;
        }
    }
}
