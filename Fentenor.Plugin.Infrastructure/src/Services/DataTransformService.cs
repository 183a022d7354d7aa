/*
 * Imports job, obstacle, lookup-table and S-record files from disk into model objects, and exports
 * stored log data to the log file format. Job import groups paths by case-insensitive base name.
 * GetCompleteJob fills the Job's three data slots from files with matching extensions. The job is
 * then either parsed as a shapefile into polygons or handed to JobTransformClass, and saved
 * through the data service. Each export calls LoadAllLogDataForTransform, which replaces the
 * eleven list fields with one log's rows, and only then passes those fields to a LogDataTransform.
 * The list fields and the _logMessage and _errorMessage strings are instance state overwritten by
 * each call, and many methods log exceptions instead of rethrowing them.
 */
using Prism.Events;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;
using Fentenor.DataTransformManager;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.ShapefileReader;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Fentenor.Plugin.Infrastructure.Services
{
    /// <summary>
    /// One instance keeps the list fields below as working storage between
    /// LoadAllLogDataForTransform and the export that reads them, so exports running at the same
    /// time on one instance would share these fields.
    /// </summary>
    public class DataTransformService : IDataTransformService
    {
        #region Fields

        /// <summary>
        /// Injected through the constructor; _falconDataService supplies job lookups and saves,
        /// stored log rows and the ShiftOffsetPaintOnly setting that every export copies into its
        /// transform.
        /// </summary>
        private ILoggingService _loggingService;
        private IEventAggregator _eventAggregator;
        private IFalconDataService _falconDataService;

        /// <summary>
        /// Working copies of one log's rows, overwritten by LoadAllLogDataForTransform and handed
        /// to LogDataTransform.SetDataObjects; they start as empty lists before the first load.
        /// </summary>
        private List<AgLaserLogData> _agLaserLogDataList = new List<AgLaserLogData>();
        private List<AIMMSLogData> _aimmsDataList = new List<AIMMSLogData>();
        private List<FlowAppliedData> _appliedDataList = new List<FlowAppliedData>();
        private List<BoomPressureData> _boomPressureDataList = new List<BoomPressureData>();
        private List<DryFlowData> _dryFlowDataList = new List<DryFlowData>();
        private List<GPSData> _gpsDataList = new List<GPSData>();
        private List<GPSStatusData> _gpsStatusDataList = new List<GPSStatusData>();
        private List<LogSettingProfile> _logSettingProfiles = new List<LogSettingProfile>();
        private List<MicronairLogData> _micronairDataList = new List<MicronairLogData>();
        private List<SwathData> _swathDataList = new List<SwathData>();
        private List<FlowTargetData> _targetDataList = new List<FlowTargetData>();

        /// <summary>
        /// Scratch log strings shared by several methods; the import methods clear them on entry so
        /// text from a previous call is not logged again.
        /// </summary>
        private string _logMessage = string.Empty;
        private string _errorMessage = string.Empty;

        /// <summary>
        /// Tag placed in brackets at the end of every log line written from this class.
        /// </summary>
        private const string CODE_FILE = "DataTransformService.cs";
        /// <summary>
        /// Static counter for the async export's thread logging, shared by all instances and
        /// advanced only while CurrentStatus.TemporaryLogAll is set.
        /// </summary>
        private static int callEDTCLFA = 0;

        #endregion Fields

        /// <summary>
        /// Public Constructors
        /// </summary>
        public DataTransformService(ILoggingService loggingService, IEventAggregator eventAggregator, IFalconDataService falconDataService)
        {
            try
            {
                _loggingService = loggingService;
                _eventAggregator = eventAggregator;
                _falconDataService = falconDataService;

                // Default header text; SetLogFileHeaderSection can replace it, and each export
                // copies the current value into its LogDataTransform.
                LogFileHeaderSection = "4.01/ATT FALCON v1.0.0.0";
            }
            catch (Exception ex)
            {
                // Timestamps here and throughout are UTC shifted by CurrentStatus.UTCOffset.
                string logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : Initialize Services [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Public Properties 
        /// </summary>
        public string LogFileHeaderSection { get; private set; }

        #region Implements IDataTransformService

        /// <summary>
        /// Returns the success flag, every obstacle that passed GoodOASObstacle across all files,
        /// and the number of rejected data lines. An empty file sets the flag false, but a valid
        /// obstacle in a later file sets it back to true. An exception, such as a missing file,
        /// stops the loop and sets the flag false, and the obstacles gathered so far are still
        /// returned.
        /// </summary>
        public (bool, List<Obstacle>, int) ImportDOFObstacles(string[] LookupTablePathList)
        {
            bool returnResult = true;
            int failCount = 0;
            List<Obstacle> returnedObstacleList = new List<Obstacle>();
            _logMessage = string.Empty;
            _errorMessage = string.Empty;

            try
            {
                foreach (string filePath in LookupTablePathList)
                {
                    string fileName = Path.GetFileNameWithoutExtension(filePath);
                    string fileExt = Path.GetExtension(filePath);
                    // The whole file is read into memory and then split into lines with a
                    // StringReader.
                    string jobData = File.ReadAllText(filePath);

                    if (!string.IsNullOrEmpty(jobData))
                    {
                        StringReader reader = new StringReader(jobData);
                        string record = string.Empty;
                        //File example line
                        //3578 10.6 -3.5 -1.0 -0.1 BALE UTILITY POLE
                        //CURRENCY,ELEV_AGL(m),ELEV_ERROR_TOL(m),ELEV_ERROR_TOL_TYPE,HORIZ_ERROR_TOL(m),OBSTACLE,MARKER,LIGHTING

                        while ((record = reader.ReadLine()) != null)
                        {
                            //Parse the obstacle strings and append to the return obstacle list if the data format is valid 
                            Obstacle newObstacle = new Obstacle(record);
                            // Obstacle parses the line itself; only lines it accepts are kept.
                            if (newObstacle.GoodOASObstacle())
                            {
                                returnedObstacleList.Add(newObstacle);
                                returnResult = true;
                            }
                            else
                            {
                                // Lines containing any of these markers are treated as header or
                                // separator lines and skipped without counting, so the column
                                // header shown above never raises failCount.
                                if (!(record.Contains("CURRENCY") || record.Contains("OBSTACLE") || record.Contains("JDATE") || record.Contains("-------")))
                                {
                                    _logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : ImportDOFObstacles Line Fail '{record}' [{CODE_FILE}].";
                                    // _errorMessage was cleared at the start of the call, so only
                                    // the rejected line text is recorded.
                                    _loggingService.SaveLogFile(_logMessage, _errorMessage);
                                    failCount++;
                                }
                            }
                        }
                    }
                    else
                    {
                        returnResult = false;
                    }
                }
            }
            catch (Exception ex)
            {
                returnResult = false;

                _logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed   : ImportDOFObstacles [{CODE_FILE}].";
                _errorMessage = $"{_logMessage} : Exception : {ex.ToString()}.";
                _loggingService.SaveLogFile(_logMessage, _errorMessage);
            }
            return (returnResult, returnedObstacleList, failCount);
        }

        /// <summary>
        /// Reads each file as a series of tables with a three-state reader. State 0 waits for a
        /// header line, state 1 expects the size and wind-speed line, and state 2 reads one row per
        /// height. A table is added only after all of its height rows are read, so a file that ends
        /// mid-table drops that table. failCount counts negative numbers found in wind-speed or row
        /// lines, and returnResult turns false for an empty file or an exception.
        /// </summary>
        public (bool, List<OffsetLookupTable>, int) ImportLookupTable(string[] LookupTablePathList)
        {
            bool returnResult = true;
            int failCount = 0;
            List<OffsetLookupTable> returnLookupTableList = new List<OffsetLookupTable>();
            _logMessage = string.Empty;
            _errorMessage = string.Empty;

            try
            {
                foreach (string filePath in LookupTablePathList)
                {
                    string fileName = Path.GetFileNameWithoutExtension(filePath);
                    string fileExt = Path.GetExtension(filePath);
                    string jobData = File.ReadAllText(filePath);

                    // Replaced by a fresh table at every header line, so values never carry over
                    // from one table to the next.
                    OffsetLookupTable newLookupTable = new OffsetLookupTable();
                    if (!string.IsNullOrEmpty(jobData))
                    {
                        StringReader lookupTable = new StringReader(jobData);
                        int stateCount = 0;
                        string record = string.Empty;

                        int heightCount = 0;
                        int windSpeedCount = 0;
                        int heightCounter = 0;

                        while ((record = lookupTable.ReadLine()) != null)
                        {
                            // The header match ignores case, and the product name is everything
                            // before the first colon, e.g. 'Mix1: Row count, column count' gives
                            // 'Mix1'. A header without a colon makes Substring throw, which ends
                            // the whole import through the catch.
                            if (stateCount == 0 && record.ToLower().Contains("row count, column count"))
                            {
                                int index = record.IndexOf(":");
                                newLookupTable = new OffsetLookupTable();
                                newLookupTable.ProductName = record.Substring(0, index);
                                stateCount = 1;
                            }
                            else if (stateCount == 1 && record.Contains(","))
                            {
                                (bool Result, int[] Data) record1 = ConvertToIntArray(record).ToValueTuple();
                                // The size line is height count, wind-speed count, then that many
                                // wind speeds. For example '3,2,5,10' gives 3 heights and wind
                                // speeds 5 and 10, and passes because its length 4 equals 2 + 2.
                                if (record1.Result && record1.Data.Length > 2 && record1.Data.Length == record1.Data[1] + 2)
                                {
                                    heightCount = record1.Data[0];
                                    windSpeedCount = record1.Data[1];
                                    heightCounter = 0;

                                    bool isBadTable = false;
                                    // Only the wind-speed values from index 2 on are checked; each
                                    // negative one adds one to failCount and marks the table bad.
                                    for (int offsetCount = 2; offsetCount < record1.Data.Length; offsetCount++)
                                    {
                                        if (record1.Data[offsetCount] < 0 && record1.Data[offsetCount] < 50)
                                        {
                                            stateCount = 0;
                                            isBadTable = true;
                                            failCount++;
                                        }
                                    }
                                    // break leaves the line loop, so the rest of this file,
                                    // including any later tables, is not read; the next file still
                                    // is.
                                    if (isBadTable) break;
                                    // Arrays are sized from the size-line counts; Offsets is
                                    // indexed [height row, wind-speed column].
                                    newLookupTable.WindSpeeds = new SLDouble[windSpeedCount];
                                    newLookupTable.Heights = new SLDouble[heightCount];
                                    newLookupTable.HeightsGood = new SLDouble[heightCount];
                                    newLookupTable.Offsets = new SLDouble[heightCount, windSpeedCount];
                                    for (int k = 0; k < windSpeedCount; k++)
                                    {
                                        // Stored wind speeds are the file values divided by
                                        // SLDouble.SpeedFastConversionToEnglish.
                                        newLookupTable.WindSpeeds[k] = new SLDouble("Wind", record1.Data[k + 2] / SLDouble.SpeedFastConversionToEnglish, E_ValueUnitTypes.Speed);
                                    }
                                    stateCount = 2;
                                }
                                else
                                {
                                    // A size line that fails to parse or has the wrong length also
                                    // abandons the rest of the file.
                                    stateCount = 0;
                                    break;
                                }
                            }
                            else if (stateCount == 2 && record.Contains(",") && heightCounter < heightCount)
                            {
                                (bool Result, int[] Data) record2 = ConvertToIntArray(record).ToValueTuple();
                                // Each row is a height followed by one offset per wind speed, so
                                // with 2 wind speeds '100,4,7' is valid. A row of another length
                                // is skipped without changing state or failCount.
                                if (record2.Result && record2.Data.Length == windSpeedCount + 1)
                                {
                                    bool isBadTable = false;
                                    for (int offsetCount = 0; offsetCount < record2.Data.Length; offsetCount++)
                                    {
                                        // Any negative value in a row, the height included,
                                        // rejects the table and abandons the rest of the file, as
                                        // in the size line.
                                        if (record2.Data[offsetCount] < 0 && record2.Data[offsetCount] < 50000)
                                        {
                                            stateCount = 0;
                                            isBadTable = true;
                                            failCount++;
                                        }
                                    }
                                    if (isBadTable) break;
                                    // Heights holds the file value divided by
                                    // SLDouble.LengthMediumConversionToEnglish, HeightsGood keeps
                                    // the unconverted value, and offsets get the same length
                                    // conversion as Heights.
                                    newLookupTable.Heights[heightCounter] = new SLDouble("Height", record2.Data[0] / SLDouble.LengthMediumConversionToEnglish, E_ValueUnitTypes.Distance);
                                    newLookupTable.HeightsGood[heightCounter] = new SLDouble("Height", record2.Data[0], E_ValueUnitTypes.Distance);
                                    for (int k = 0; k < windSpeedCount; k++)
                                        newLookupTable.Offsets[heightCounter, k] = new SLDouble("Offset", record2.Data[k + 1] / SLDouble.LengthMediumConversionToEnglish, E_ValueUnitTypes.Distance);
                                    heightCounter++;
                                    // The table is complete after exactly heightCount accepted
                                    // rows; it is then stamped with the local import time and
                                    // state returns to 0 to look for the next header.
                                    if (heightCounter == heightCount)
                                    {
                                        stateCount = 0;
                                        newLookupTable.ImportedDateTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
                                        returnLookupTableList.Add(newLookupTable);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        returnResult = false;
                    }
                }
            }
            catch (Exception ex)
            {
                returnResult = false;

                _logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed   : ImportLookupTable [{CODE_FILE}].";
                _errorMessage = $"{_logMessage} : Exception : {ex.ToString()}.";
                _loggingService.SaveLogFile(_logMessage, _errorMessage);
            }
            return (returnResult, returnLookupTableList, failCount);
        }

        /// <summary>
        /// Splits on commas and parses each field with int.TryParse, which accepts surrounding
        /// spaces, so '3, 2, 5' gives {3, 2, 5}. The first field that fails, including an empty
        /// field left by a trailing comma, stops parsing and returns false with a null array, so
        /// callers must check the flag before touching Data.
        /// </summary>
        private static Tuple<bool, int[]> ConvertToIntArray(string input)
        {
            string[] stringArray = input.Split(',');
            int[] intArray = new int[stringArray.Length];

            bool result = true;
            for (int i = 0; i < stringArray.Length; i++)
            {
                if (int.TryParse(stringArray[i], out int number))
                {
                    intArray[i] = number;
                }
                else
                {
                    // Parse failures go to the console, not to the logging service.
                    Console.WriteLine("Failed to parse: " + stringArray[i]);
                    result = false;
                    break;
                }
            }
            return Tuple.Create(result, result ? intArray : null);
        }

        /// <summary>
        /// Resets every progress field of SRL before reading, so the same SRecLoading can be loaded
        /// again with a new file. The method returns true when the file has at least one line, even
        /// if every record was filtered out.
        /// </summary>
        public bool ImportSRecData(string SRecPath, SRecLoading SRL)
        {
            bool returnResult = false;
            string record = string.Empty;

            SRL.FileName = Path.GetFileNameWithoutExtension(SRecPath);
            SRL.SRecPointer = -1;
            SRL.SRecList = new List<SRec>();
            SRL.SRecIsGood = false;
            SRL.SRecDataList = new List<SRecData>();
            SRL.Block0CRC = 0;
            // Loading begins in the SendRom state, with the pointers and Attempt set to -1.
            SRL.State = E_uPProgrammingState.SendRom;
            SRL.SRecDataPointer = -1;
            SRL.LastCommandTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
            SRL.LastShutupTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
            SRL.Attempt = -1;
            SRL.SRecErrorCode = E_SRecErrorCode.None;
            SRL.PercentDone = 0;

            // No try/catch surrounds this method, so a missing or unreadable file throws to the
            // caller after SRL has already been reset.
            string sRecFileData = File.ReadAllText(SRecPath);

            StringReader sRecReader = new StringReader(sRecFileData);
            while ((record = sRecReader.ReadLine()) != null)
            {
                SRec newSRec = new SRec(record);
                // Keeps records below 33554432 or at or above 50331648 and drops those in between.
                if (newSRec.Address < 33554432 || newSRec.Address >= 50331648)
                    SRL.SRecList.Add(newSRec);
                // Set for every line read, whether or not the record was kept.
                returnResult = true;
            }

            return returnResult;
        }

        public bool ImportJobData(string[] jobPathList, bool importAsFlex)
        {
            // Same import, discarding the failure list, for callers that only need the overall
            // flag.
            return ImportJobData(jobPathList, importAsFlex, out _);
        }

        /// <summary>
        /// Imports each distinct base name once, ignoring case, so 'Field.shp', 'Field.dbf' and
        /// 'Field.prj' become one job. failList stays null unless some job fails, and then holds
        /// pairs of translated reason and file name. The return is true only when no job was
        /// incomplete or already present, because the value from SaveImportJobData is replaced at
        /// the end. An exception leaves the return as it stood at that point.
        /// </summary>
        public bool ImportJobData(string[] jobPathList, bool importAsFlex, out List<(string, string)> failList)
        {
            bool returnResult = false;
            failList = null;
            _logMessage = string.Empty;
            _errorMessage = string.Empty;

            try
            {
                bool anyJobIncompleted = false;
                bool anyJobDataExist = false;

                List<string> importedJobList = new List<string>();

                for (int i = 0; i < jobPathList.Length; i++)
                {
                    string fileName = Path.GetFileNameWithoutExtension(jobPathList[i]);
                    string fileExt = Path.GetExtension(jobPathList[i]);

                    // A name already in the database is never added to importedJobList. Each of
                    // its paths therefore reaches the existence check and adds its own failList
                    // entry, so three files of an existing job give three entries.
                    if (!importedJobList.Contains(fileName.ToLower()))
                    {
                        if (!_falconDataService.JobExistByName(fileName))
                        {
                            // GetCompleteJob scans the whole path list for files sharing this base
                            // name, not just the current path.
                            Job completeJob = GetCompleteJob(new Job() { JobName = fileName }, jobPathList);
                            if (completeJob.IsJobDataCompleted)
                            {
                                AssignmentData convertedAssignmentData = new AssignmentData();
                                // JobData2 is filled only from a .shp file. In that case JobData
                                // is used as the source coordinate-system WKT, and when it is
                                // empty the shape coordinates are read as WGS 84 without
                                // transformation.
                                if (!string.IsNullOrEmpty(completeJob.JobData2))
                                {
                                    List<Polygon> polys = CreateAssignmentDataPolygonFromShapeFile(completeJob.JobData, completeJob.JobData2, E_JobPolygonType.RunTimeType);
                                    // fileExt is the extension of the first path seen for this
                                    // name, which can be any file of the set.
                                    convertedAssignmentData = DataTransformManager.JobTransformClass.CreateAssignmentDataFromShapefileData(completeJob.Id, fileName, polys, fileExt);
                                }
                                else
                                {
                                    convertedAssignmentData = DataTransformManager.JobTransformClass.CreateAssignmentDataFromJobDataFile(completeJob, fileExt, importAsFlex);
                                }
                                // A null conversion skips saving, but the name is still recorded
                                // below so its other files are not processed again.
                                if (convertedAssignmentData != null) returnResult = _falconDataService.SaveImportJobData(convertedAssignmentData);
                            }
                            else
                            {
                                anyJobIncompleted = true;
                                // failList is created on the first failure only.
                                if (failList == null) failList = new List<(string, string)>();
                                failList.Add((TranslationSource.Instance["Jobs_Error_IncompleteJobData"], fileName));
                                _logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed   : ImportJobData - incomplete job for [{fileName}].";
                                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {string.Empty}.");
                            }
                            importedJobList.Add(fileName.ToLower());
                        }
                        else
                        {
                            anyJobDataExist = true;
                            if (failList == null) failList = new List<(string, string)>();
                            failList.Add((TranslationSource.Instance["Jobs_Error_JobNameAlreadyExists"], fileName));
                            _logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed   : ImportJobData - Job already exist [{fileName}].";
                            _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {string.Empty}.");
                        }
                    }
                }
                returnResult = !(anyJobIncompleted || anyJobDataExist);
            }
            catch (Exception ex)
            {
                _logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed   : ImportJobData [{CODE_FILE}].";
                _errorMessage = $"{_logMessage} : Exception : {ex.ToString()}.";
                _loggingService.SaveLogFile(_logMessage, _errorMessage);
            }

            return returnResult;
        }

        /// <summary>
        /// Each export reads this property when it configures its LogDataTransform, so a new value
        /// affects exports that configure afterwards.
        /// </summary>
        public void SetLogFileHeaderSection(string data)
        {
            try
            {
                LogFileHeaderSection = data;
            }
            catch (Exception ex)
            {
                string logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SetLogFileHeaderSection [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Exports one log. Its rows are loaded into the list fields, and a LogDataTransform is
        /// configured with job info, the paint-only shift setting, the data and the header. The
        /// transform then writes the file to filePath and fileName, and false is returned with the
        /// exception logged if anything throws.
        /// </summary>
        public bool ExportDataToLogFormat(string filePath, string fileName, LogDataExportInfo logData)
        {
            bool returnResult = false;

            try
            {
                // Must run before SetDataObjects, which reads the fields it fills. A failure
                // inside is only logged there, so the export continues with whatever the fields
                // already held.
                LoadAllLogDataForTransform(logData.Id);

                LogDataTransform logDataTransform = new LogDataTransform(_loggingService.LogFilePath);
                logDataTransform.ShiftPaintOnly = _falconDataService.ShiftOffsetPaintOnly;
                logDataTransform.SetJobInfo(logData.JobName, logData.PolygonCount, logData.PatternCount);
                logDataTransform.SetDataObjects(_agLaserLogDataList,
                                                _appliedDataList,
                                                _boomPressureDataList,
                                                _dryFlowDataList,
                                                _gpsDataList,
                                                _gpsStatusDataList,
                                                _logSettingProfiles,
                                                _swathDataList,
                                                _targetDataList,
                                                _aimmsDataList,
                                                _micronairDataList);
                logDataTransform.SetLogFileHeaderSection(LogFileHeaderSection);

                returnResult = logDataTransform.ExportDataToLogFormat(filePath, fileName);
            }
            catch (Exception ex)
            {
                string logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ExportDataToLogFormat [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
            return returnResult;
        }

        /// <summary>
        /// Joins the byte output of every log marked CheckedForExport into one file named fileName
        /// plus '.log'. Job info comes from the first list entry only, whether or not it is
        /// checked. When no checked log yields bytes, nothing is saved and false is returned.
        /// </summary>
        public bool ExportDataToCombinedLogFormat(List<LogDataExportInfo> logDataExportInfoList, string fileName)
        {
            bool returnResult = false;

            try
            {
                List<byte> dataByteList = new List<byte>();

                LogDataTransform logDataTransform = new LogDataTransform(_loggingService.LogFilePath);
                logDataTransform.ShiftPaintOnly = _falconDataService.ShiftOffsetPaintOnly;
                if (logDataExportInfoList != null && logDataExportInfoList.Count > 0)
                {
                    LogDataExportInfo tmpRecord = logDataExportInfoList.First();
                    if (tmpRecord != null) logDataTransform.SetJobInfo(tmpRecord.JobName, tmpRecord.PolygonCount, tmpRecord.PatternCount);
                }

                // A null list passes the guard above and then throws here, which the catch turns
                // into a false result.
                foreach (LogDataExportInfo logData in logDataExportInfoList)
                {
                    if (logData.CheckedForExport)
                    {
                        // Each load replaces the previous log's rows, so SetDataObjects has to
                        // follow every load before conversion.
                        LoadAllLogDataForTransform(logData.Id);

                        logDataTransform.SetDataObjects(_agLaserLogDataList,
                                                        _appliedDataList,
                                                        _boomPressureDataList,
                                                        _dryFlowDataList,
                                                        _gpsDataList,
                                                        _gpsStatusDataList,
                                                        _logSettingProfiles,
                                                        _swathDataList,
                                                        _targetDataList,
                                                        _aimmsDataList,
                                                        _micronairDataList);
                        logDataTransform.SetLogFileHeaderSection(LogFileHeaderSection);

                        // The argument is true only until bytes have been collected. If the first
                        // checked log yields nothing, the second still gets true, and every later
                        // log gets false.
                        List<byte> tmpDataByteList = logDataTransform.ConvertFalconDataStructureToByteList(dataByteList.Count == 0);
                        if (tmpDataByteList.Count > 0) dataByteList.AddRange(tmpDataByteList);
                    }
                }

                if (dataByteList.Count > 0) returnResult = logDataTransform.SaveLogFormat(fileName + ".log", dataByteList);

            }
            catch (Exception ex)
            {
                string logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ExportDataToLogFormat [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
            return returnResult;
        }

        /// <summary>
        /// Same combined export as the synchronous version, run as a task with optional thread
        /// logging around it; the output file name is again fileName plus '.log'.
        /// </summary>
        public async Task<bool> ExportDataToCombinedLogFormatAsync(string filePath, List<LogDataExportInfo> logDataExportInfoList, string fileName)
        {
            int startTime = 0;
            // loopCall keeps the counter value from before the increment, so the start and stop
            // log calls carry the same number.
            int loopCall = callEDTCLFA;
            bool returnData = false;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callEDTCLFA++;
                    LoggingService.StartThreadLog(out startTime, loopCall, nameof(ExportDataToCombinedLogFormatAsync), CODE_FILE);
                }

                // The short delay yields before the work starts. ConfigureAwait(false) lets the
                // rest continue without returning to the caller's synchronization context, and the
                // remaining export work runs synchronously.
                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);

                List<byte> dataByteList = new List<byte>();

                LogDataTransform logDataTransform = new LogDataTransform(_loggingService.LogFilePath);
                logDataTransform.ShiftPaintOnly = _falconDataService.ShiftOffsetPaintOnly;
                if (logDataExportInfoList != null && logDataExportInfoList.Count > 0)
                {
                    LogDataExportInfo tmpRecord = logDataExportInfoList.First();
                    if (tmpRecord != null) logDataTransform.SetJobInfo(tmpRecord.JobName, tmpRecord.PolygonCount, tmpRecord.PatternCount);
                }

                foreach (LogDataExportInfo logData in logDataExportInfoList)
                {
                    if (logData.CheckedForExport)
                    {
                        LoadAllLogDataForTransform(logData.Id);

                        logDataTransform.SetDataObjects(_agLaserLogDataList,
                                                        _appliedDataList,
                                                        _boomPressureDataList,
                                                        _dryFlowDataList,
                                                        _gpsDataList,
                                                        _gpsStatusDataList,
                                                        _logSettingProfiles,
                                                        _swathDataList,
                                                        _targetDataList,
                                                        _aimmsDataList,
                                                        _micronairDataList);
                        logDataTransform.SetLogFileHeaderSection(LogFileHeaderSection);

                        List<byte> tmpDataByteList = logDataTransform.ConvertFalconDataStructureToByteList(dataByteList.Count == 0);
                        if (tmpDataByteList.Count > 0) dataByteList.AddRange(tmpDataByteList);
                    }
                }

                if (dataByteList.Count > 0) returnData = logDataTransform.SaveLogFormat(fileName + ".log", dataByteList);

            }
            catch (Exception ex)
            {
                string logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ExportDataToLogFormat [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
            finally
            {
                // Stops the thread log when logging is on now or a start time was recorded, so a
                // started log is closed even if the flag changed during the call.
                if (CurrentStatus.TemporaryLogAll || startTime != 0)
                    LoggingService.StopThreadLog(startTime, loopCall, nameof(ExportDataToCombinedLogFormatAsync), CODE_FILE);
            }

            return returnData;
        }

        /// <summary>
        /// Decodes base64 shapefile bytes, turns every part of every polygon shape into its own
        /// Polygon, and sets each polygon's type from jobPolyType. gcs is the WKT of the source
        /// coordinate system. Points are transformed to WGS 84 longitude and latitude, or used as
        /// they are when gcs is empty. A failure is logged and the polygons built so far are
        /// returned, so the result can be empty or partial.
        /// </summary>
        public List<Polygon> CreateAssignmentDataPolygonFromShapeFile(string gcs, string shapeData, E_JobPolygonType jobPolyType)
        {
            List<Polygon> data = new List<Polygon>();

            _logMessage = string.Empty;
            _errorMessage = string.Empty;

            try
            {
                bool transformPoints = true;

                if (string.IsNullOrEmpty(gcs))
                {
                    // The default WKT lets the factory calls below succeed; with transformPoints
                    // false, the transform built from it is never applied.
                    gcs = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.017453292519943295]]";
                    transformPoints = false;
                }

                CoordinateSystemFactory factory1 = new CoordinateSystemFactory();
                CoordinateTransformationFactory factory2 = new CoordinateTransformationFactory();

                CoordinateSystem coordSystem1 = factory1.CreateFromWkt(gcs);
                GeographicCoordinateSystem coordSystem2 = GeographicCoordinateSystem.WGS84;

                // Builds the source-to-WGS 84 transform; a WKT the factory cannot parse throws,
                // and the method returns an empty list.
                MathTransform transform = factory2.CreateFromCoordinateSystems(coordSystem1, coordSystem2).MathTransform;

                // Invalid base64 throws FormatException here, which also ends in an empty list.
                byte[] base64DecodedUtf8Bytes = Convert.FromBase64String(shapeData);

                using (ShapeParser shapes = new ShapeParser(base64DecodedUtf8Bytes))
                {
                    foreach (Shape s in shapes)
                    {
                        // Shapes of any other type are skipped.
                        if (s.Type == ShapeType.Polygon)
                        {
                            ShapePolygon shapeRecord = s as ShapePolygon;
                            int polyPartNumber = 0;
                            foreach (PointD[] pointList in shapeRecord.Parts)
                            {
                                polyPartNumber++;
                                Polygon newPoly = new Polygon();
                                // The name is the record number and the 1-based part number, e.g.
                                // record 7 part 2 gives '7 2'.
                                newPoly.Name = $"{shapeRecord.RecordNumber} {polyPartNumber}";
                                newPoly.PolygonType = E_PolygonType.Normal;
                                int pointIndex = 0;
                                foreach (PointD pt in pointList)
                                {
                                    //new polygonPoint
                                    if (transformPoints)
                                    {
                                        double[] fromCoords = new double[2];
                                        fromCoords[0] = pt.X;
                                        fromCoords[1] = pt.Y;

                                        // X maps to longitude and Y to latitude, in this branch
                                        // and the untransformed one.
                                        double[] toCoords = transform.Transform(fromCoords);

                                        PolygonPoint tmpPolygonPoint = new PolygonPoint()
                                        {
                                            Index = pointIndex,
                                            Location = new LocationPoint()
                                            {
                                                Latitude = toCoords[1],
                                                Longitude = toCoords[0]
                                            }
                                        };
                                        newPoly.PolygonPoints.Add(tmpPolygonPoint);
                                    }
                                    else
                                    {
                                        // Untransformed points with either coordinate exactly 0 or
                                        // Double.MinValue are dropped.
                                        if (!pt.X.Equals(0.0d) && !pt.Y.Equals(0.0d) && !pt.X.Equals(Double.MinValue) && !pt.Y.Equals(Double.MinValue))
                                        {
                                            PolygonPoint tmpPolygonPoint = new PolygonPoint()
                                            {
                                                Index = pointIndex,
                                                Location = new LocationPoint()
                                                {
                                                    Latitude = pt.Y,
                                                    Longitude = pt.X
                                                }
                                            };
                                            //new polygonPoint
                                            newPoly.PolygonPoints.Add(tmpPolygonPoint);
                                        }
                                    }
                                    // pointIndex advances for dropped points too, so Index follows
                                    // the source position and can have gaps. Source points
                                    // (0,5),(3,4) yield one point with Index 1.
                                    pointIndex++;                                      
                                }

                                // A part whose points were all dropped produces no polygon.
                                if (newPoly.PolygonPoints.Count > 0)
                                {
                                    if (jobPolyType == E_JobPolygonType.RunTimeType)
                                    {
                                        // In run-time mode, a part whose last point differs from
                                        // its first is Open. Closed parts are Normal when
                                        // clockwise and Exclusion otherwise.
                                        if (IsOpenPolygon(newPoly.PolygonPoints))
                                        {
                                            newPoly.PolygonType = E_PolygonType.Open;
                                        }
                                        else
                                        {
                                            // IsClockwise reverses newPoly.PolygonPoints in place,
                                            // so closed run-time polygons are stored in reversed
                                            // point order.
                                            bool isClockWise = IsClockwise(newPoly.PolygonPoints);
                                            if (isClockWise)
                                            {
                                                newPoly.PolygonType = E_PolygonType.Normal;
                                            }
                                            else
                                            {
                                                newPoly.PolygonType = E_PolygonType.Exclusion;
                                            }
                                        }
                                    }
                                    else if (jobPolyType == E_JobPolygonType.AssignmentDataType)
                                    {
                                        newPoly.PolygonType = E_PolygonType.Normal;
                                    }
                                    else if (jobPolyType == E_JobPolygonType.ClockwiseIsWaterType)
                                    {
                                        // Every part becomes Exclusion without an orientation
                                        // check; any other jobPolyType keeps the Normal set when
                                        // the polygon was created.
                                        newPoly.PolygonType = E_PolygonType.Exclusion;
                                    }
                                    data.Add(newPoly);
                                }                               
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{System.DateTime.UtcNow} : Failed  : CreateAssignmentDataPolygonFromShapeFile [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return data;
        }

        //Check to see if the shape polygon is an open polygon
        public bool IsOpenPolygon(List<PolygonPoint> points)
        {
            // A polygon counts as open when its first and last points differ, compared exactly, in
            // latitude or longitude; a one-point list counts as closed. The list must be
            // non-empty, and the caller here checks Count > 0 first.
            bool result = true;//start as open
            PolygonPoint pointFirst = points.FirstOrDefault();
            PolygonPoint pointLast = points.LastOrDefault();

            if (pointFirst.Location.Latitude.Equals(pointLast.Location.Latitude) && pointFirst.Location.Longitude.Equals(pointLast.Location.Longitude))
                result = false;

            return result;
        }

        /// <summary>
        /// Reverses the caller's list in place, then sums (x2 − x1)(y2 + y1) over every edge, with
        /// longitude as x and latitude as y. Because of the reversal, true means the points were
        /// clockwise in their original order with latitude increasing upward. Example:
        /// (0,0),(0,1),(1,1),(1,0),(0,0) sums to 2 in that order and −2 reversed, so the result is
        /// true. An empty list sums to 0 and gives false.
        /// </summary>
        public bool IsClockwise(List<PolygonPoint> points)
        {
            //Reverse the order of the polygon points
            points.Reverse();
            double sum = 0.0;
            for (int i = 0; i < points.Count; i++)
            {
                PolygonPoint v1 = points[i];
                // The modulo closes the ring back to the first point; a repeated closing point
                // adds a zero-length edge that contributes 0.
                PolygonPoint v2 = points[(i + 1) % points.Count];
                sum += (v2.Location.Longitude - v1.Location.Longitude) * (v2.Location.Latitude + v1.Location.Latitude);
            }

            return sum < 0.0;
        }

        #endregion Implements IDataTransformService

        #region Private Functions

        /// <summary>
        /// Fills the job's three data slots from every path whose base name matches JobName,
        /// ignoring case. JobData comes from .job, .pmh or .prj text, JobData1 from base64 .pmd or
        /// .dbf bytes, and JobData2 from base64 .shp bytes. Completion checks only which slots are
        /// filled, not which extension filled them. A .job file completes at once, .pmh and .pmd
        /// need both, and a shapefile set needs all three. A read failure is logged and the job is
        /// returned as built so far.
        /// </summary>
        private Job GetCompleteJob(Job job, string[] jobPathList)
        {
            Job completeJob = job;

            try
            {
                // A job already marked complete is returned unchanged.
                if (!completeJob.IsJobDataCompleted)
                {
                    bool shpFound = false;
                    for (int i = 0; i < jobPathList.Length; i++)
                    {
                        if (completeJob.JobName.ToLower().Equals(Path.GetFileNameWithoutExtension(jobPathList[i]).ToLower()))
                        {
                            // Every branch also requires its slot to be empty, so a second file
                            // for a filled slot matches no branch and is ignored.
                            if (string.IsNullOrEmpty(completeJob.JobData) && jobPathList[i].ToLower().EndsWith(".job"))
                            {
                                completeJob.JobData = File.ReadAllText(jobPathList[i]);
                                completeJob.IsJobDataCompleted = true;
                                break;//If this is a legacy job file, we know it is a valide file
                            }
                            else if (string.IsNullOrEmpty(completeJob.JobData) && jobPathList[i].ToLower().EndsWith(".pmh"))
                            {
                                completeJob.JobData = File.ReadAllText(jobPathList[i]);
                                completeJob.IsJobDataCompleted = !string.IsNullOrEmpty(completeJob.JobData1);
                                if (completeJob.IsJobDataCompleted)
                                {//If this is a Flexjob file, we know it is a valide file
                                    break;
                                }
                            }
                            else if (string.IsNullOrEmpty(completeJob.JobData1) && jobPathList[i].ToLower().EndsWith(".pmd"))
                            {
                                completeJob.JobData1 = ConvertJobBinaryDataToString(jobPathList[i]);
                                completeJob.IsJobDataCompleted = !string.IsNullOrEmpty(completeJob.JobData);
                                if (completeJob.IsJobDataCompleted)
                                {//If this is a Flexjob file, we know it is a valide file
                                    break;
                                }
                            }
                            //Once Shape file or projection file would be only considred complete if the other file coexist
                            else if (string.IsNullOrEmpty(completeJob.JobData) && jobPathList[i].ToLower().EndsWith(".prj"))
                            {
                                completeJob.JobData = File.ReadAllText(jobPathList[i]);
                                completeJob.IsJobDataCompleted = !string.IsNullOrEmpty(completeJob.JobData1) && !string.IsNullOrEmpty(completeJob.JobData2);
                                if (completeJob.IsJobDataCompleted)
                                {//If this is a Shape file, we now we got enough file set as a valide set
                                    break;
                                }
                            }
                            else if (string.IsNullOrEmpty(completeJob.JobData1) && jobPathList[i].ToLower().EndsWith(".dbf"))
                            {
                                completeJob.JobData1 = ConvertJobBinaryDataToString(jobPathList[i]);
                                completeJob.IsJobDataCompleted = !string.IsNullOrEmpty(completeJob.JobData) && !string.IsNullOrEmpty(completeJob.JobData2);
                                if (completeJob.IsJobDataCompleted)
                                {//If this is a Shape file, we now we got enough file set as a valide set
                                    break;
                                }
                            }
                            //Once Shape file or projection file would be only considered complete if the other file coexist, it is a conditional break
                            else if (string.IsNullOrEmpty(completeJob.JobData2) && jobPathList[i].ToLower().EndsWith(".shp"))
                            {
                                completeJob.JobData2 = ConvertJobBinaryDataToString(jobPathList[i]);
                                completeJob.IsJobDataCompleted = !string.IsNullOrEmpty(completeJob.JobData) && !string.IsNullOrEmpty(completeJob.JobData1);
                                shpFound = true;
                                if (completeJob.IsJobDataCompleted)
                                {//If this is a Shape file, we now we got enough file set as a valide set
                                    break;
                                }
                            }
                        }
                    }
                    // After the scan, a .shp alone is enough. The job is marked complete even
                    // without .prj or .dbf, and with no projection text its coordinates are later
                    // taken as WGS 84.
                    if(!completeJob.IsJobDataCompleted & shpFound) completeJob.IsJobDataCompleted = true;
                }

            }
            catch (Exception ex)
            {
                string logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetCompleteJob [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }

            return completeJob;
        }

        /// <summary>
        /// Returns the file's bytes as base64 so binary files fit the job's string slots. On a read
        /// error it returns an empty string, which leaves GetCompleteJob's completion checks
        /// treating that slot as unfilled.
        /// </summary>
        private string ConvertJobBinaryDataToString(string filePath)
        {
            string tmpConversion = string.Empty;
            try
            {
                byte[] binaryData = File.ReadAllBytes(filePath);
                tmpConversion = Convert.ToBase64String(binaryData);
            }
            catch (Exception ex)
            {
                _logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ConvertJobBinaryDataToString [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return tmpConversion;
        }

        /// <summary>
        /// Replaces each list field with the rows stored for logDataId, pairing each list with the
        /// E_LogSettingProfileType passed to it; _logSettingProfiles uses All. If one query throws,
        /// the fields assigned before it hold the new log's rows and the rest keep the previous
        /// log's, and the exception is only logged.
        /// </summary>
        private void LoadAllLogDataForTransform(Guid logDataId)
        {
            try
            {
                _agLaserLogDataList = _falconDataService.GetDataListByLogDataId<AgLaserLogData>(logDataId, E_LogSettingProfileType.AgLaser);
                _aimmsDataList = _falconDataService.GetDataListByLogDataId<AIMMSLogData>(logDataId, E_LogSettingProfileType.WindSpeedSensor);
                _appliedDataList = _falconDataService.GetDataListByLogDataId<FlowAppliedData>(logDataId, E_LogSettingProfileType.FlowApplied);
                _boomPressureDataList = _falconDataService.GetDataListByLogDataId<BoomPressureData>(logDataId, E_LogSettingProfileType.BoomPressure);
                _dryFlowDataList = _falconDataService.GetDataListByLogDataId<DryFlowData>(logDataId, E_LogSettingProfileType.DryFlow);
                _gpsDataList = _falconDataService.GetDataListByLogDataId<GPSData>(logDataId, E_LogSettingProfileType.GPSData);
                _gpsStatusDataList = _falconDataService.GetDataListByLogDataId<GPSStatusData>(logDataId, E_LogSettingProfileType.GPSStatus);
                _logSettingProfiles = _falconDataService.GetDataListByLogDataId<Model.LogSettingProfile>(logDataId, E_LogSettingProfileType.All);
                _micronairDataList = _falconDataService.GetDataListByLogDataId<MicronairLogData>(logDataId, E_LogSettingProfileType.TemperatureSensor);
                _swathDataList = _falconDataService.GetDataListByLogDataId<SwathData>(logDataId, E_LogSettingProfileType.SwathControl);
                _targetDataList = _falconDataService.GetDataListByLogDataId<FlowTargetData>(logDataId, E_LogSettingProfileType.FlowTarget);
            }
            catch (Exception ex)
            {
                string logMessage = $"{System.DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadAllLogDataForTransform [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
            }
        }

        #endregion Private Functions
    }
}
