/*
 * Turns lists of logged flight samples into one binary log stream of checksummed records and
 * writes that stream to a file. A caller supplies the job info, the data lists and a header text,
 * then asks for an export. The converter writes the header and a job record, then the profiles
 * keyed to index 0, then walks the GPS samples in list order. For each sample it writes the
 * setting profiles and side records that share the sample's DataIndex, then one position record
 * built from the sample and from rate, spray and swath state carried over from earlier samples.
 * Every record starts with a header whose start flag is 0xA5 and whose byte at offset 3 holds the
 * XOR of all the record's bytes. Exceptions inside the conversion are caught where they occur and
 * appended to an error text file, so a failing side record is dropped while a failure in the main
 * loop ends the stream at that point.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.DataTransformManager.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Fentenor.DataTransformManager
{
    /// <summary>
    /// Holds conversion state across calls. The rate, spray-switch, controller-type and swath
    /// fields are only reset where the code below resets them, so a second conversion on the same
    /// instance starts from the values the first one left behind.
    /// </summary>
    public class LogDataTransform : ILogDataTransform
    {
        /// <summary>
        /// References to the caller's lists, set by SetDataObjects. Most lookups match entries to a
        /// GPS sample by DataIndex and take the first match, so later duplicates are ignored.
        /// Setting profiles are the exception: every match is written, in list order.
        /// </summary>
        private List<AgLaserLogData> _agLaserLogDataList;
        private List<FlowAppliedData> _appliedDataList;
        private List<BoomPressureData> _boomPressureDataList;
        private List<DryFlowData> _dryFlowDataList;
        private List<GPSData> _gpsDataList;
        private List<GPSStatusData> _gpsStatusDataList;
        private List<LogSettingProfile> _logSettingProfiles;
        private List<SwathData> _swathDataList;
        private List<FlowTargetData> _targetDataList;
        private List<AIMMSLogData> _aimmsDataList;
        private List<MicronairLogData> _micronairDataList;
        /// <summary>
        /// Swath setup taken from a SwathSetting profile, or the default built at index 5 when none
        /// was seen. The GPS loop updates its width, and non-legacy Swathing profiles read that
        /// width.
        /// </summary>
        private SwathingSetup _initialSwathSetup;
        /// <summary>
        /// Last swath setup actually written; AddSwathSetting compares against it to skip repeats.
        /// It holds a reference to the written object, not a copy, so later changes to that same
        /// object also change what later calls compare against.
        /// </summary>
        private SwathingSetup _previousSwathSetup;
        /// <summary>
        /// Set from the first ControllerType profile handled and then kept. Every default
        /// controller record, whether written by the profile handler or by the GPS loop, uses this
        /// value.
        /// </summary>
        private string _defaultControllerType;
        /// <summary>
        /// Sample spacing in tenths of a second, measured from the first GPS samples and copied
        /// into SystemData records.
        /// </summary>
        private byte _loggingInterval;
        /// <summary>
        /// Timestamp of the first GPS sample, used as the date of SystemData records.
        /// </summary>
        private DateTime _startDate;

        /// <summary>
        /// Fixed 44-character text written at the start of the stream when the header is included;
        /// it stays null until SetLogFileHeaderSection runs.
        /// </summary>
        public string LogFileHeaderSection { get; private set; }
        public bool ShiftPaintOnly { get; set; } = true;

        /// <summary>
        /// Last flow setup read from a FlowControl profile. Once an IntelliFlow controller has been
        /// seen, its FlowControlStatus seeds the boom-control flag of each position record.
        /// </summary>
        private FlowSetup _flowSetup = new FlowSetup();
        private const string CODE_FILE = "LogDataTransform.cs";
        private string _errorLogFilePath = string.Empty;
        private const string LOG_DATA_ERROR_FILE = "LogDataConversion_Error.txt";
        /// <summary>
        /// Rate, area and valve values carried from sample to sample and written into every
        /// position record. A sample without its own applied or target entry reuses the last
        /// values.
        /// </summary>
        private float _appliedRate = 0;
        private float _appliedArea = 0;
        private short _valvePosition = 0;
        private float _targetRate = 0;
        private float _targetArea = 0;
        private float _swathWidth = 0;
        private bool _autoBoom = false;
        /// <summary>
        /// Set by AddFlowSetup and written as bit 2 of each position record's Status byte.
        /// </summary>
        private bool _constantRatePoly = false;
        /// <summary>
        /// Set once any controller-type record is written. The index 5 step checks it to decide
        /// whether a fallback controller record is needed.
        /// </summary>
        private bool _haveControlTypeData = false;
        /// <summary>
        /// Set by every AddSwathSetting call, even one that writes nothing. The index 5 step checks
        /// it to decide whether a default swath setup is needed.
        /// </summary>
        private bool _haveSwathSetting = false;
        /// <summary>
        /// True when the latest ControllerType profile named a liquid controller. It gates the
        /// per-minute calculations and the controller-record switching in the GPS loop.
        /// </summary>
        private bool _isLiquid = false;
        private const string UNK_CTRL = "UNKNOWN CONTRL";
        /// <summary>
        /// Spray switch carried between samples: 0x02 while spraying and 0x00 otherwise. It becomes
        /// the Flags field of the position record and drives its Status bits.
        /// </summary>
        private byte _falconSpraySwitch = 0;
        /// <summary>
        /// Set when an IntelliFlow controller type is seen and never cleared afterwards.
        /// </summary>
        private bool _haveIFConnection = false;
        private string _appPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Pair of one-shot flags that alternate. The GPS loop writes the default controller record
        /// once when applied flow appears, and the unknown-controller record once when only a
        /// target rate is present.
        /// </summary>
        private bool _setUnknownControlType = true;
        private bool _setDefaultControlType = true;
        private bool _offsetShiftingRequired = false;
        /// <summary>
        /// Last offset and normalized direction read from an AgDisp profile; they persist after the
        /// record is written.
        /// </summary>
        private double _offsetValue = 0;
        private double _offsetDirection = 0;
        /// <summary>
        /// Job identity written as the first record after the header, and copied into every swath
        /// setup record as both job id and long name.
        /// </summary>
        private JobInfoNameString _jobInfo = new JobInfoNameString();
        /// <summary>
        /// The current direction chooses the L/R letter of non-legacy Swathing profiles. Each swath
        /// number record sets it from the sign of that number relative to the start direction.
        /// </summary>
        private E_PatternDirection _currentPatternDirection = E_PatternDirection.Right;
        private E_PatternDirection _startPatternDirection = E_PatternDirection.Right;
        /// <summary>
        /// Guards the start direction so it is fixed only once, either by the first swath setting
        /// written or by the default setup at index 5.
        /// </summary>
        private bool _startPatternDirectionSet = false;

        /// <summary>
        /// Only the error log path is fixed here. Job info, data lists and the header text must be
        /// supplied through the setters before an export.
        /// </summary>
        public LogDataTransform(string errorLogPath)
        {
            _errorLogFilePath = Path.Combine(errorLogPath, LOG_DATA_ERROR_FILE);
        }

        /// <summary>
        /// Replaces the job record used by the next conversion. JobVersionId is set to 2, and the
        /// two counts are narrowed to short.
        /// </summary>
        public void SetJobInfo(string jobName, int polyCount, int patternCount)
        {
            try
            {
                _jobInfo = new JobInfoNameString
                {
                    JobVersionId = 2,
                    JobFileName = jobName,
                    NumberOfPatterns = (short)patternCount,
                    NumberOfPolygons = (short)polyCount
                };
            }
            catch (Exception ex)
            {
                // The failure is appended to the error file with a timestamp shifted by
                // CurrentStatus.UTCOffset, the same pattern every catch in this class uses. If the
                // append itself throws, for example because the folder is missing, that exception
                // leaves the method.
                string methodInfo = string.Format("{0} : Failed  : SetJobInfo [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
        }

        public void SetDataObjects(List<AgLaserLogData> agLaserLogDataList, List<FlowAppliedData> appliedDataList, List<BoomPressureData> boomPressureDataList, List<DryFlowData> dryFlowDataList, List<GPSData> gpsDataList, List<GPSStatusData> gpsStatusDataList, List<LogSettingProfile> logSettingProfile, List<SwathData> swathDataList, List<FlowTargetData> targetDataList)
        {
            // Overload without AIMMS and Micronair data. It passes empty lists so the per-sample
            // Any checks on those lists find nothing instead of failing on null.
            SetDataObjects(agLaserLogDataList, appliedDataList, boomPressureDataList, dryFlowDataList, gpsDataList, gpsStatusDataList, logSettingProfile, swathDataList, targetDataList, new List<AIMMSLogData>(), new List<MicronairLogData>());
        }

        /// <summary>
        /// Stores the lists by reference, not as copies. Every list must be non-null: a null list
        /// makes the conversion throw at its first use, which is logged and ends the stream there.
        /// </summary>
        public void SetDataObjects(List<AgLaserLogData> agLaserLogDataList, List<FlowAppliedData> appliedDataList, List<BoomPressureData> boomPressureDataList, List<DryFlowData> dryFlowDataList, List<GPSData> gpsDataList, List<GPSStatusData> gpsStatusDataList, List<LogSettingProfile> logSettingProfile, List<SwathData> swathDataList, List<FlowTargetData> targetDataList, List<AIMMSLogData> aimmsDataList, List<MicronairLogData> micronairDataList)
        {
            try
            {
                _agLaserLogDataList = agLaserLogDataList;
                _appliedDataList = appliedDataList;
                _aimmsDataList = aimmsDataList;
                _boomPressureDataList = boomPressureDataList;
                _dryFlowDataList = dryFlowDataList;
                _gpsDataList = gpsDataList;
                _gpsStatusDataList = gpsStatusDataList;
                _logSettingProfiles = logSettingProfile;
                _micronairDataList = micronairDataList;
                _swathDataList = swathDataList;
                _targetDataList = targetDataList;
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SetDataObjects [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
        }

        public void SetLogFileHeaderSection(string data)
        {
            try
            {
                string logData = "AS " + data;
                // Prefixes "AS ", then forces the text to exactly 44 characters: longer text is
                // cut to 41 and padded back to 44 with spaces. A 50-character input becomes 53, is
                // cut to 41 and gains three spaces; a 10-character input becomes 13 and gains 31
                // spaces.
                logData = logData.Length > 44 ? logData.Substring(0, 41) : logData;
                // The 44 counts characters. UTF-8 encoding at export turns each non-ASCII
                // character into more than one byte, so such text gives a longer header.
                LogFileHeaderSection = logData.PadRight(44);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SetLogFileHeaderSection [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
        }

        /// <summary>
        /// Delegates to the two-argument overload.
        /// </summary>
        public bool ExportDataToLogFormat(string filePath, string fileName, Guid logDataId)
        {
            return ExportDataToLogFormat(filePath, fileName);
        }

        /// <summary>
        /// Builds the full stream with the header and writes it only when something was produced.
        /// An empty stream, such as one from a conversion that failed before its first byte,
        /// returns false without touching the file.
        /// </summary>
        public bool ExportDataToLogFormat(string filePath, string fileName)
        {
            bool saveResult = false;
            try
            {
                // LogFileHeaderSection must be set first. A null header makes the UTF-8 encoding
                // throw at the start of the conversion, which then returns an empty list, and this
                // method returns false.
                List<byte> bytes = ConvertFalconDataStructureToByteList(true);
                if (bytes.Count > 0)
                    saveResult = SaveLogFormat(filePath, fileName, bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : ExportDataToLogFormat [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return saveResult;
        }

        public bool SaveLogFormat(string filePath, string fileName, List<byte> dataByteList)
        {
            bool saveResult = false;
            // Each invalid file-name character becomes an underscore, so "job/1" becomes "job_1".
            // This runs outside the try, so a null name throws to the caller.
            string file = string.Join("_", fileName.Split(Path.GetInvalidFileNameChars()));
            string filePathName = Path.Combine(filePath, file);
            try
            {
                // FileMode.Create replaces any existing file of that name. The directory must
                // already exist; otherwise the exception is logged and false is returned.
                using (FileStream fileStream = new FileStream(filePathName, FileMode.Create))
                {
                    using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
                    {
                        binaryWriter.Write(dataByteList.ToArray());
                    }
                }

                saveResult = true;
            }
            catch (Exception ex)
            {
                // The message names the target path rather than the code file, so the log shows
                // which file failed.
                string methodInfo = string.Format("{0} : Failed  : SaveLogFormat [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, filePathName);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return saveResult;
        }

        /// <summary>
        /// Same as the other overload, but the file always goes into Files/LogDataExport under the
        /// application base directory.
        /// </summary>
        public bool SaveLogFormat(string fileName, List<byte> dataByteList)
        {
            bool saveResult = false;
            string file = string.Join("_", fileName.Split(Path.GetInvalidFileNameChars()));
            string filePathName = Path.Combine(_appPath, "Files", "LogDataExport", file);
            try
            {
                using (FileStream fileStream = new FileStream(filePathName, FileMode.Create))
                {
                    using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
                    {
                        binaryWriter.Write(dataByteList.ToArray());
                    }
                }

                saveResult = true;
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SaveLogFormat [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, filePathName);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return saveResult;
        }

        /// <summary>
        /// Builds the stream in a fixed order: optional header, job record, profiles with DataIndex
        /// 0, then the records of each GPS sample. For each sample these are its profiles, then
        /// laser, AIMMS, boom pressure, swath number, GPS status and Micronair records, and last
        /// its position record. On any exception the bytes gathered so far are returned, so a
        /// caller may receive a stream that stops part way.
        /// </summary>
        public List<byte> ConvertFalconDataStructureToByteList(bool includeHeader)
        {
            List<byte> byteList = new List<byte>();

            try
            {
                List<byte> bytes;
                int checksum = 0;
                _offsetShiftingRequired = false;

                if (includeHeader)
                    byteList.AddRange(Encoding.UTF8.GetBytes(LogFileHeaderSection));    //44 bytes

                //add job info
                byteList.AddRange(AddJobInfo(_jobInfo));

                //add log setting profile
                byteList.AddRange(AddLogSettingProfile(0));

                // statusLast and switchLast remember the boom-control and spray-switch values of
                // the last applying sample.
                bool spray = false;
                byte statusLast = 0;
                byte switchLast = 0;

                // The GPS list drives the output. Side data whose DataIndex matches no GPS sample
                // is never written, and samples are processed in list order, not sorted by time or
                // index.
                for (int i = 0; i < _gpsDataList.Count; i++)
                {
                    DateTime dateTime = _gpsDataList[i].StatusDate;
                    float speed = (float)_gpsDataList[i].Speed;
                    double swathSize = _gpsDataList[i].HalfSwathWidth * 2;

                    // The GPS half swath width, doubled, overrides the width in the initial swath
                    // setup. Non-legacy Swathing profiles later copy this width. For example, a
                    // half width of 11.43 gives 22.86. Zero or negative widths are ignored.
                    if (_initialSwathSetup != null && swathSize > 0 && !_initialSwathSetup.SwathWidth.Equals(swathSize))
                        _initialSwathSetup.SwathWidth = (float)swathSize;

                    // A target entry changes the carried target rate only when its BaseRate is
                    // positive, so a zero or negative entry keeps the previous target.
                    if (_targetDataList.Any(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)))
                    {
                        FlowTargetData flowTarget = _targetDataList.Where(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)).FirstOrDefault();
                        if (flowTarget != null)
                        {
                            if (flowTarget.BaseRate > 0)
                            {
                                _targetRate = flowTarget.BaseRate;
                            } 
                        }
                    }

                    // An applied entry replaces the carried applied rate and valve position
                    // whenever one exists for this index, zero values included.
                    if (_appliedDataList.Any(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)))
                    {
                        FlowAppliedData appliedData = _appliedDataList.Where(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)).FirstOrDefault();
                        _appliedRate = appliedData.AppliedRate;
                        _valvePosition = (short)appliedData.ValvePosition;
                    }

                    // The logging interval is measured once, on the first sample. With more than
                    // three samples it uses the gap between samples 2 and 3; with two or three
                    // samples it uses samples 0 and 1. Seconds times 10 gives tenths, so samples
                    // 0.2 s apart give 2. Equal or backward times leave the previous interval
                    // unchanged.
                    if (i.Equals(0))
                    {
                        DateTime currentDateTime = dateTime;
                        DateTime nextDateTime = dateTime;

                        if (_gpsDataList.Count > 3)
                        {
                            currentDateTime = _gpsDataList[i + 2].StatusDate;
                            nextDateTime = _gpsDataList[i + 3].StatusDate;
                        }
                        else if (_gpsDataList.Count > 1)
                        {
                            nextDateTime = _gpsDataList[i + 1].StatusDate;
                        }

                        if (nextDateTime > currentDateTime)
                        {
                            TimeSpan dtDiff = (nextDateTime - currentDateTime);
                            double timeDiff = dtDiff.TotalSeconds * 10;
                            _loggingInterval = (byte)timeDiff;
                        }

                        // Profiles with DataIndex 0 were written before this point, so a
                        // SystemData profile there sees the interval and start date left from an
                        // earlier call, or the field defaults.
                        _startDate = dateTime;
                    }

                    // Profiles for this sample come before its side records and position record,
                    // so controller, spray and swath changes they make already apply to this
                    // sample's position record.
                    byteList.AddRange(AddLogSettingProfile(_gpsDataList[i].DataIndex));

                    if (_agLaserLogDataList.Any(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)))
                        byteList.AddRange(AddAgLaserLogData(_gpsDataList[i].DataIndex));

                    if (_aimmsDataList.Any(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)))
                        byteList.AddRange(AddAIMMSData(_gpsDataList[i].DataIndex));

                    if (_boomPressureDataList.Any(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)))
                        byteList.AddRange(AddBoomPressureLogData(_gpsDataList[i].DataIndex));

                    // A sample with both a Swathing profile and swath data gets a second swath
                    // number record here, after the one the profile handler wrote.
                    if (_swathDataList.Any(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)))
                        byteList.AddRange(AddSwathNumber(_swathDataList.Where(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)).FirstOrDefault().SwathNumber));

                    if (_gpsStatusDataList.Any(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)))
                        byteList.AddRange(AddGPSStatusData(_gpsDataList[i].DataIndex));

                    if (_micronairDataList.Any(a => a.DataIndex.Equals(_gpsDataList[i].DataIndex)))
                        byteList.AddRange(AddMicronairData(_gpsDataList[i].DataIndex));

                    bytes = new List<byte>();

                    // Length 78 and type 1 mark the position record. The checksum placeholder at
                    // offset 3 is replaced once the payload has been added.
                    bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 78, RecordType = 1, RecordChecksum = 0x00 }));    //8

                    bytes.AddRange(LogTransformClass.SerializeDateTime(dateTime));

                    // A track of exactly zero is written as zero. Any other value has π/2 added
                    // before TrackingData.RadianToDegree, and results above 90 are reduced by 90.
                    double track = _gpsDataList[i].Track;

                    if (!track.Equals(0))
                    {
                        track = TrackingData.RadianToDegree(_gpsDataList[i].Track + Math.PI / 2);
                        if (track > 90) track = track - 90;
                    }

                    byte switchFlag = 0x00;
                    // The boom-control flag starts from the last flow setup's status only after an
                    // IntelliFlow controller has been seen; otherwise it starts at zero.
                    if (_haveIFConnection)
                        switchFlag = _flowSetup.FlowControlStatus;

                    double latitude = _gpsDataList[i].Latitude;
                    double longitude = _gpsDataList[i].Longitude;
                    // While applying, a liquid run with no flow status still reports 0x01, and a
                    // zero spray switch is forced to 0x02, so an applying sample is never written
                    // with a zero spray switch.
                    if (_gpsDataList[i].Applying)
                    {
                        if (switchFlag == 0 && _isLiquid)
                            switchFlag = 0x01;

                        if (_falconSpraySwitch == 0)
                            _falconSpraySwitch = 0x02;

                        // Rates become per-minute amounts using this sample's speed and the width
                        // of the last written swath setting. Before any swath setting the width is
                        // 0, so the result is 0.
                        if (_isLiquid && _targetRate > 0)
                            _targetArea = CalculateLPM(_targetRate, (float)_gpsDataList[i].Speed, _swathWidth);

                        if (_isLiquid && _appliedRate > 0)
                        {
                            _appliedArea = CalculateLPM(_appliedRate, (float)_gpsDataList[i].Speed, _swathWidth);
                            // The first applied flow after a reset writes the default controller
                            // record and re-arms the unknown one. A target rate without applied
                            // flow writes the unknown record and re-arms the default, so each is
                            // written once per switch between the two states.
                            if (_setDefaultControlType)
                            {
                                byteList.AddRange(AddControllerType(_defaultControllerType));
                                _setUnknownControlType = true;
                                _setDefaultControlType = false;
                            }
                        }
                        else if (_isLiquid && _targetRate > 0)
                        {
                            if (_setUnknownControlType)
                            {
                                byteList.AddRange(AddControllerType(UNK_CTRL));
                                _setUnknownControlType = false;
                                _setDefaultControlType = true;
                            }
                        }

                        // Kept so that a later non-applying sample with the spray flag set can
                        // repeat these values.
                        statusLast = switchFlag;
                        switchLast = _falconSpraySwitch;
                    }
                    else
                    {
                        if (spray)
                        {
                            switchFlag = statusLast;
                            _falconSpraySwitch = switchLast;
                        }
                        else
                        {
                            // This branch clears both flags, the applied rate and area, and the
                            // remembered values. It also re-arms the unknown-controller record so
                            // it can be written again once applying resumes with only a target
                            // rate.
                            switchFlag = 0;
                            _falconSpraySwitch = 0;

                            _setUnknownControlType = true;

                            _appliedRate = 0;
                            _appliedArea = 0;
                            statusLast = 0;
                            switchLast = 0;
                        }

                        spray = false;
                    }

                    // Combines this sample's position, speed, altitude and cross-track with the
                    // carried rates, valve position and flags. Status sets bits 0 and 1 when the
                    // spray switch is 0x02: switch 0x02 with constant-rate poly gives 0x07, and
                    // switch 0x00 with neither flag gives 0x00.
                    PositionRecord78 positionRecord = new PositionRecord78()
                    {
                        Altitude = (float)_gpsDataList[i].Altitude,
                        BoomControlStatus = switchFlag,
                        Flags = _falconSpraySwitch,
                        FlowRate = _appliedRate,
                        FlowRatePerMin = _appliedArea,
                        Latitude = latitude,
                        Longitude = longitude,
                        Speed = speed,
                        TargetFlowRate = _targetRate,
                        TargetFlowRatePerMinute = _targetArea,
                        Track = (float)track,
                        RecordType = 1,
                        ValvePosition = _valvePosition,
                        XTrackDeviation = (float)_gpsDataList[i].XTrack,
                        Status = SetFlowStatus(_falconSpraySwitch == 0x02, _falconSpraySwitch == 0x02, _constantRatePoly, _autoBoom)
                    };

                    bytes.AddRange(LogTransformClass.Serialize(positionRecord));

                    // The XOR runs over header and payload while offset 3 is still zero. For
                    // example, three bytes 0xA5, 0x4E and 0x01 would give 0xEA.
                    checksum = 0;
                    foreach (byte b in bytes)
                    {
                        checksum = checksum ^ b;
                    }
                    // An XOR of bytes never exceeds 0xFF, so the cast to byte loses nothing.
                    bytes[3] = (byte)checksum;    //checksum

                    byteList.AddRange(bytes);
                }
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : ConvertFalconDataStructureToByteList [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return byteList;
        }

        /// <summary>
        /// Writes a type 42 record holding the laser height of the first entry at this index. The
        /// caller checks that such an entry exists; a missing one would throw, and the record would
        /// be dropped.
        /// </summary>
        private List<byte> AddAgLaserLogData(int dataIndex)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                AgLaserLogData logData = _agLaserLogDataList.Where(a => a.DataIndex.Equals(dataIndex)).FirstOrDefault();

                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 8, RecordType = 42, RecordChecksum = 0x00 }));    //8

                var laserAltimeter = new LaserAltimeter { HeightAGL = logData.HeighAGL };
                bytes.AddRange(LogTransformClass.Serialize(laserAltimeter));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddAgLaserLogData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Deserializes the stored AIMMS data and writes two records from it, environmental then
        /// wind. Each of the two is dropped on its own if it fails, but a failed deserialization
        /// drops both.
        /// </summary>
        private List<byte> AddAIMMSData(int dataIndex)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                AIMMSLogData logData = _aimmsDataList.Where(a => a.DataIndex.Equals(dataIndex)).FirstOrDefault();

                AIMMSData aimmsData = logData.SerializedData.FromBinaryString<AIMMSData>();

                byteList.AddRange(AddEnvironmentalData(aimmsData));
                byteList.AddRange(AddWindData(aimmsData));
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddAIMMSData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Type 10 record with DGPS, GDOP and satellite count of the first entry at this index; the
        /// three AIMMS fields are filled with 255.
        /// </summary>
        private List<byte> AddGPSStatusData(int dataIndex)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                GPSStatusData logData = _gpsStatusDataList.Where(a => a.DataIndex.Equals(dataIndex)).FirstOrDefault();

                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 14, RecordType = 10, RecordChecksum = 0x00 }));    //8

                var gpsStatus = new GPSStatus
                {
                    DGPS = (short)logData.DGPS,
                    GDOP = logData.GDOP,
                    Satellites = logData.Satellites,
                    AIMMSGps = 255,
                    AIMMSNav = 255,
                    AIMMSSv = 255
                };
                bytes.AddRange(LogTransformClass.Serialize(gpsStatus));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddGPSStatusData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        private List<byte> AddEnvironmentalData(AIMMSData data)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 13, RecordType = 110, RecordChecksum = 0x00 }));    //8

                Environmental environmental = new Environmental();
                // Barometric pressure is divided by 10, so 1013.2 becomes 101.32. Humidity is cut
                // to a byte and temperature narrowed to float.
                environmental.BarometricPressure = (float)(data.BarometricPressure.Value / 10);
                environmental.RelativeHumidity = (byte)data.RelativeHumidity.Value;
                environmental.Temperature = (float)data.Temperature.Value;

                bytes.AddRange(LogTransformClass.Serialize(environmental));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddEnvironmentalData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        private List<byte> AddWindData(AIMMSData data)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 10, RecordType = 50, RecordChecksum = 0x00 }));    //8

                // Direction comes from the wind source's UserValue and velocity from its Value
                // divided by 3.6, so 36 becomes 10. The source method is called once for each
                // field.
                var wind = new Wind
                {
                    WindDirection = (short)data.AIMMSWindInstantaneousSource().UserValue,
                    WindVelocity = (float)(data.AIMMSWindInstantaneousSource().Value / 3.6)
                };

                bytes.AddRange(LogTransformClass.Serialize(wind));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddWindData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Keeps the offset and its normalized direction in fields as well as writing them into a
        /// type 43 record, so the last AgDisp values outlive the call.
        /// </summary>
        private List<byte> AddAgDispData(ApplicationOffsetData data)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                _offsetValue = data.Offset.Value;
                double direction = TrackingData.NormalizeAngle(data.OffsetDirection.UserValue);
                _offsetDirection = direction;

                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 12, RecordType = 43, RecordChecksum = 0x00 }));    //8

                AgDispData agDispData = new AgDispData();
                agDispData.WindOffSetDirection = (float)_offsetDirection;
                agDispData.AppliedOffsetMeter = (float)_offsetValue;
                bytes.AddRange(LogTransformClass.Serialize(agDispData));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddAgDispData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Writes the boom section profile unchanged after a type 142 header.
        /// </summary>
        private List<byte> AddBoomSection(BoomSections boomSection)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 28, RecordType = 142, RecordChecksum = 0x00 }));    //8
                bytes.AddRange(LogTransformClass.Serialize(boomSection));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddBoomSection [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Type 47 record with the primary and dual boom pressures of the first entry at this
        /// index.
        /// </summary>
        private List<byte> AddBoomPressureLogData(int dataIndex)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                BoomPressureData logData = _boomPressureDataList.Where(a => a.DataIndex.Equals(dataIndex)).FirstOrDefault();

                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 12, RecordType = 47, RecordChecksum = 0x00 }));    //8

                var boomPressure = new LiquidBoomPressure
                {
                    DualBoomPressure = logData.DualBoomPressure,
                    PriBoomPressure = logData.PrimaryBoomPressure
                };
                bytes.AddRange(LogTransformClass.Serialize(boomPressure));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddBoomPressureLogData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Both spread-rate fields take the carried target rate. Gate, switch and mode bytes come
        /// from the helper methods below.
        /// </summary>
        private List<byte> AddTLEGSetting(TLElectricGateStatus gateStatus)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 44, RecordType = 39, RecordChecksum = 0x00 }));    //8

                TLEG tleg = new TLEG();
                tleg.AppliedSpreadRate = _targetRate;
                tleg.TargetSpreadRate = _targetRate;
                // Encoder position is UserValue times 10, narrowed to short.
                tleg.EncoderPosition = (short)(gateStatus.DryEncoderCurrent.UserValue * 10);
                tleg.GateState = SetTLEGGateStatus(gateStatus);
                tleg.PreGateLevelSteps = (short)gateStatus.LastTargetGateLevel;
                tleg.GateLevelSteps = gateStatus.CurrentGateLevel;
                tleg.SwitchState = SetTLEGSwitchState(gateStatus.Arm, gateStatus.Trigger, gateStatus.SecurityTrigger, gateStatus.GateMoved, gateStatus.GateOpen, gateStatus.GateMoved, gateStatus.EncoderGood);
                tleg.GPSTrim = (short)gateStatus.GPSTrimSteps;
                tleg.ManualTrim = (short)gateStatus.ManualTrimSteps;
                // GateClosedState is 0 for a Secure latched target and 1 otherwise. TaskMode is 0
                // when the soft-latched positions profile is started, else 1.
                tleg.GateClosedState = (byte)(gateStatus.LastTargetLatchedState == E_GateClosedPosition.Secure ? 0x00 : 0x01);
                // Encoder angles are rounded to whole numbers before being multiplied by 10.
                // Math.Round rounds halves to even, so 12.6 gives 130 and 12.5 gives 120.
                tleg.LatchedTargetDegree = (short)(Math.Round(gateStatus.LatchedEncoder, 0) * 10);
                tleg.SoftTargetDegree = (short)(Math.Round(gateStatus.SoftEncoder, 0) * 10);
                tleg.ApplicationMode = SetTLEGOPMode(gateStatus.OpMode);
                tleg.TaskMode = (byte)(gateStatus.StartSoftLatchedPositionsProfile ? 0 : 1);
                tleg.MachineState = (byte)gateStatus.MachineState;
                tleg.AppliedResolution = 0;
                tleg.CumulativeUptimeCPU = (short)gateStatus.UpHours;
                tleg.InternalTemperature = (byte)gateStatus.Temperature.Value;

                bytes.AddRange(LogTransformClass.Serialize(tleg));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddTLEGSetting [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Maps each listed mode to a value from 0x01 to 0x08; any mode not listed keeps the
        /// initial 0x00.
        /// </summary>
        private byte SetTLEGOPMode(E_TLElectricGateOpMode opMode)
        {
            byte result = 0x00; //spraying
            try
            {
                switch (opMode)
                {
                    case E_TLElectricGateOpMode.Test:
                        result = 0x01;
                        break;
                    case E_TLElectricGateOpMode.Off:
                        result = 0x02;
                        break;
                    case E_TLElectricGateOpMode.EndOfSwath:
                        result = 0x03;
                        break;
                    case E_TLElectricGateOpMode.FreeFlow:
                        result = 0x04;
                        break;
                    case E_TLElectricGateOpMode.Calibration:
                        result = 0x05;
                        break;
                    case E_TLElectricGateOpMode.GPSFeedback:
                        result = 0x06;
                        break;
                    case E_TLElectricGateOpMode.CruiseControl:
                        result = 0x07;
                        break;
                    case E_TLElectricGateOpMode.Regeneration:
                        result = 0x08;
                        break;
                }
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SetTLEGOPMode [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return result;
        }

        /// <summary>
        /// Packs the seven flags into bits 0 to 6 of one byte, with bit 0 lowest. Arm and spray
        /// alone give 0x11, and bit 7 stays clear.
        /// </summary>
        private byte SetTLEGSwitchState(bool arm, bool trigger, bool fusalage, bool motor, bool spray, bool gateMoving, bool encoderOK)
        {
            byte result = 0x00;
            try
            {
                // The BitArray starts from a zero byte; CopyTo then writes index 0 into the lowest
                // bit of the result.
                var bitArray = new BitArray(new byte[] { result });

                bitArray[0] = arm;
                bitArray[1] = trigger;
                bitArray[2] = fusalage;
                bitArray[3] = motor;
                bitArray[4] = spray;
                bitArray[5] = gateMoving;
                bitArray[6] = encoderOK;

                byte[] bytes = new byte[1];
                bitArray.CopyTo(bytes, 0);
                result = bytes[0];
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SetTLEGSwitchState [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return result;
        }

        /// <summary>
        /// Bit 0 marks a gate that is not open and has a Secure latched target, bit 1 an open gate
        /// with a positive level, and bit 4 a jam. An open gate at level 3 with a jam gives 0x12; a
        /// closed, secure gate gives 0x01.
        /// </summary>
        private byte SetTLEGGateStatus(TLElectricGateStatus gateStatus)
        {
            byte result = 0x00;
            try
            {
                var bitArray = new BitArray(new byte[] { result });

                bitArray[0] = gateStatus.GateOpen || gateStatus.LastTargetLatchedState != E_GateClosedPosition.Secure ? false : true;
                bitArray[1] = gateStatus.GateOpen && gateStatus.CurrentGateLevel > 0 ? true : false;
                bitArray[2] = false;
                bitArray[3] = false;
                bitArray[4] = gateStatus.Jam ? true : false;

                byte[] bytes = new byte[1];
                bitArray.CopyTo(bytes, 0);
                result = bytes[0];
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SetTLEGGateStatus [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return result;
        }

        /// <summary>
        /// Applied and target spread rates come from the carried flow rates, ApplicationMode is
        /// fixed at 0x02, and both trims pass through GetTrimValue.
        /// </summary>
        private List<byte> AddDryGateSetting(DryGateStatus dryGateStatus)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 47, RecordType = 38, RecordChecksum = 0x00 }));    //8

                IF2DryGate if2DryGate = new IF2DryGate();
                if2DryGate.AppliedSpreadRate = _appliedRate;
                if2DryGate.TargetSpreadRate = _targetRate;
                if2DryGate.MiscStates = SetMiscState(dryGateStatus.PumpStatus, dryGateStatus.OpenStatus, dryGateStatus.CloseStatus, dryGateStatus.DryEncoderError);
                // The encoder Value is narrowed to short, and the gate level is cast the same way.
                if2DryGate.EncoderPosition = (short)dryGateStatus.DryEncoderCurrent.Value;
                if2DryGate.GateStatus = SetGateStatus(dryGateStatus.GateStatus);
                if2DryGate.GateLevelSteps = (short)dryGateStatus.CurrentGateLevel;
                if2DryGate.SwitchState = SetSwitchState(dryGateStatus.ArmSwitchState, dryGateStatus.SecuritySwitchState, dryGateStatus.TriggerSwitchState, dryGateStatus.TriggerSwitchState);
                if2DryGate.GPSTrim = GetTrimValue(dryGateStatus.GPSTrimSteps);
                if2DryGate.ManualTrim = GetTrimValue(dryGateStatus.ManualTrimSteps);
                if2DryGate.GateSoftState = (byte)(dryGateStatus.GateClosedPosition == E_GateClosedPosition.Secure ? 0x00 : 0x01);
                if2DryGate.SoftLevelTarget = (short)dryGateStatus.ClosedLevel;
                if2DryGate.ApplicationMode = 0x02;
                if2DryGate.TaskMode = SetTaskMode(dryGateStatus.DryGateControl);
                if2DryGate.MachineState = (byte)dryGateStatus.MachineState;
                if2DryGate.AppliedResolution = 0x00;
                if2DryGate.CumulativeUptimeCPU = (short)dryGateStatus.CPUUpTime;

                bytes.AddRange(LogTransformClass.Serialize(if2DryGate));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddDryGateSetting [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Encode, Ready and Manual map to 0, 1 and 2; any other control value keeps 3.
        /// </summary>
        private byte SetTaskMode(E_DryGateControl gateControl)
        {
            byte result = 0x03;
            try
            {
                switch (gateControl)
                {
                    case E_DryGateControl.Encode:
                        result = 0x00;
                        break;
                    case E_DryGateControl.Ready:
                        result = 0x01;
                        break;
                    case E_DryGateControl.Manual:
                        result = 0x02;
                        break;
                }
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SetTaskMode [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return result;
        }

        /// <summary>
        /// Closed, Operated and Open give 0x01, 0x03 and 0x05. Any other state leaves every bit
        /// clear and gives 0x00.
        /// </summary>
        private byte SetGateStatus(E_GateOpenState gateOpenState)
        {
            byte result = 0x00;
            try
            {
                var bitArray = new BitArray(new byte[] { result });

                switch (gateOpenState)
                {
                    case E_GateOpenState.Closed:
                        bitArray[0] = true;
                        bitArray[1] = false;
                        bitArray[2] = false;
                        break;
                    case E_GateOpenState.Operated:
                        bitArray[0] = true;
                        bitArray[1] = true;
                        bitArray[2] = false;
                        break;
                    case E_GateOpenState.Open:
                        bitArray[0] = true;
                        bitArray[1] = false;
                        bitArray[2] = true;
                        break;
                }
                bitArray[3] = false;

                byte[] bytes = new byte[1];
                bitArray.CopyTo(bytes, 0);
                result = bytes[0];
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SetGateStatus [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return result;
        }

        /// <summary>
        /// Bits 0 to 3 are set for the arm, fusalage, trigger and trim inputs that are On; arm and
        /// trigger On give 0x05.
        /// </summary>
        private byte SetSwitchState(E_OnOff arm, E_OnOff fusalage, E_OnOff trigger, E_OnOff trim)
        {
            byte result = 0x00;
            try
            {
                var bitArray = new BitArray(new byte[] { result });

                bitArray[0] = arm == E_OnOff.On ? true : false;
                bitArray[1] = fusalage == E_OnOff.On ? true : false;
                bitArray[2] = trigger == E_OnOff.On ? true : false;
                bitArray[3] = trim == E_OnOff.On ? true : false;

                byte[] bytes = new byte[1];
                bitArray.CopyTo(bytes, 0);
                result = bytes[0];
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SetSwitchState [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return result;
        }

        /// <summary>
        /// Bit 0 stays clear, bit 1 is set when there is no encoder error, and bits 2 to 4 follow
        /// pump, open and close. Pump On with no encoder error gives 0x06.
        /// </summary>
        private byte SetMiscState(E_OnOff pump, E_OnOff open, E_OnOff close, bool encoderError)
        {
            byte result = 0x00;
            try
            {
                var bitArray = new BitArray(new byte[] { result });

                bitArray[0] = false;  //CTRL ERROR
                bitArray[1] = !encoderError;
                bitArray[2] = pump == E_OnOff.On ? true : false;
                bitArray[3] = open == E_OnOff.On ? true : false;
                bitArray[4] = close == E_OnOff.On ? true : false;

                byte[] bytes = new byte[1];
                bitArray.CopyTo(bytes, 0);
                result = bytes[0];
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SetGateStatus [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return result;
        }

        private short GetTrimValue(int value)
        {
            short result = 0;
            try
            {
                // Both 0 and 128 give 0. Other values are halved by integer division toward zero,
                // so 129 gives 64, 7 gives 3 and -7 gives -3.
                if (value.Equals(128) || value.Equals(0)) result = 0;
                else result = (short)(value / 2);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : GetTrimValue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return result;
        }

        /// <summary>
        /// Only ActiveLevel is filled from the fire gate data; the rest of the type 37 record keeps
        /// FireDryGate's defaults.
        /// </summary>
        private List<byte> AddFireGateSetting(TranslandFireIIData fireData)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 30, RecordType = 37, RecordChecksum = 0x00 }));    //8

                var fireDryGate = new FireDryGate();
                fireDryGate.ActiveLevel = (byte)fireData.GateLevel;
                bytes.AddRange(LogTransformClass.Serialize(fireDryGate));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddDryGateSetting [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Packs applying, job-or-PMAP, constant-rate-poly and auto-boom into bits 0 to 3. Applying
        /// and job alone give 0x03.
        /// </summary>
        private byte SetFlowStatus(bool applying, bool jobOrPMAP, bool constantRatePoly, bool autoBoom)
        {
            byte result = 0x00;
            try
            {
                var bitArray = new BitArray(new byte[] { result });

                bitArray[0] = applying;
                bitArray[1] = jobOrPMAP;
                bitArray[2] = constantRatePoly;
                bitArray[3] = autoBoom;

                byte[] bytes = new byte[1];
                bitArray.CopyTo(bytes, 0);
                result = bytes[0];
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : SetFlowStatus [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return result;
        }

        private List<byte> AddFlowSetup()
        {
            List<byte> byteList = new List<byte>();
            try
            {
                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 23, RecordType = 140, RecordChecksum = 0x00 }));    //8

                // The flow setup's per-area rate is overwritten with the carried target rate
                // before it is written.
                _flowSetup.ApplicationPerArea = _targetRate;
                // The constant-rate-poly flag is cleared on each flow setup and set when the
                // status is 3. That status is rewritten as 0 in the stored setup, which the GPS
                // loop later reads as the starting boom-control flag.
                _constantRatePoly = false;
                if (_flowSetup.FlowControlStatus.Equals(0x03))
                {
                    _flowSetup.FlowControlStatus = 0x00;
                    _constantRatePoly = true;
                }
                else if (_flowSetup.FlowControlStatus.Equals(0x03))
                {
                    _flowSetup.FlowControlStatus = 0x01;
                    _constantRatePoly = true;
                }

                bytes.AddRange(LogTransformClass.Serialize(_flowSetup));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddFlowSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return byteList;
        }

        private List<byte> AddMicronairData(int dataIndex)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                // Needs at least ten atomiser values: entries 0 to 4 go to the left atomisers and
                // 5 to 9 to the right, each narrowed to short. Fewer entries throw and drop the
                // record. OPMode is fixed at 1.
                MicronairLogData microData = _micronairDataList.Where(a => a.DataIndex.Equals(dataIndex)).FirstOrDefault();
                MicronairData micronairData = microData.SerializedData.FromBinaryString<MicronairData>();

                List<byte> bytes = new List<byte>();
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 25, RecordType = 52, RecordChecksum = 0x00 }));    //8

                MicroRPM microRPM = new MicroRPM();
                microRPM.OPMode = 1;
                microRPM.MicroAtomiserLeft1 = (short)micronairData.AtomizerData[0].Value;
                microRPM.MicroAtomiserLeft2 = (short)micronairData.AtomizerData[1].Value;
                microRPM.MicroAtomiserLeft3 = (short)micronairData.AtomizerData[2].Value;
                microRPM.MicroAtomiserLeft4 = (short)micronairData.AtomizerData[3].Value;
                microRPM.MicroAtomiserLeft5 = (short)micronairData.AtomizerData[4].Value;
                microRPM.MicroAtomiserRight1 = (short)micronairData.AtomizerData[5].Value;
                microRPM.MicroAtomiserRight2 = (short)micronairData.AtomizerData[6].Value;
                microRPM.MicroAtomiserRight3 = (short)micronairData.AtomizerData[7].Value;
                microRPM.MicroAtomiserRight4 = (short)micronairData.AtomizerData[8].Value;
                microRPM.MicroAtomiserRight5 = (short)micronairData.AtomizerData[9].Value;
                bytes.AddRange(LogTransformClass.Serialize(microRPM));

                int checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddMicronairData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return byteList;
        }

        private List<byte> AddSwathNumber(int swathNumber)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                List<byte> bytes = new List<byte>();
                byte checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 6, RecordType = 20, RecordChecksum = 0x00 }));    //8

                // The written number moves one step away from zero, so 0 becomes 1, 3 becomes 4
                // and -1 becomes -2. A non-negative number sets the current direction to the start
                // direction and a negative one to the opposite; the next non-legacy Swathing
                // profile uses that for its L/R letter.
                if (swathNumber >= 0)
                {
                    swathNumber++;
                    _currentPatternDirection = _startPatternDirection == E_PatternDirection.Left ? E_PatternDirection.Left : E_PatternDirection.Right;
                }
                else
                {
                    swathNumber--;
                    _currentPatternDirection = _startPatternDirection == E_PatternDirection.Left ? E_PatternDirection.Right : E_PatternDirection.Left;
                }

                var swathNumberRecord = new SwathNumberRecord
                {
                    SwathNumber = (short)swathNumber
                };
                bytes.AddRange(LogTransformClass.Serialize(swathNumberRecord));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = (byte)(checksum ^ b);
                }
                bytes[3] = checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddSwathNumber [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Writes a type 120 record only when there is no previous setting, or when the side
        /// letter, pattern type or width has changed. Otherwise nothing is written, but the
        /// swath-setting flag is still set.
        /// </summary>
        private List<byte> AddSwathSetting(SwathingSetup swathSetup)
        {
            List<byte> byteList = new List<byte>();

            try
            {
                if (_previousSwathSetup == null || !_previousSwathSetup.LeftRight.Equals(swathSetup.LeftRight) || !_previousSwathSetup.PatternType.Equals(swathSetup.PatternType) || (_previousSwathSetup != null && !_previousSwathSetup.SwathWidth.Equals(swathSetup.SwathWidth)))
                {
                    // The starting pattern direction is fixed by the first swath setting written
                    // and is never changed afterwards. Swath numbering and later Swathing
                    // records depend on it.
                    if (!_startPatternDirectionSet)
                    {
                        _startPatternDirection = swathSetup.LeftRight.Equals('R') ? E_PatternDirection.Right : E_PatternDirection.Left;
                        _currentPatternDirection = _startPatternDirection;
                        _startPatternDirectionSet = true;
                    }

                    // The passed object is changed in place, so the caller's setup, including
                    // _initialSwathSetup, keeps the job name afterwards.
                    swathSetup.JobId = _jobInfo.JobFileName;
                    swathSetup.JobLongName = _jobInfo.JobFileName;

                    List<byte> bytes = new List<byte>();
                    bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 52, RecordType = 120, RecordChecksum = 0x00 }));    //8
                    bytes.AddRange(LogTransformClass.Serialize(swathSetup));

                    int checksum = 0;
                    foreach (byte b in bytes)
                    {
                        checksum = checksum ^ b;
                    }
                    bytes[3] = (byte)checksum;    //checksum

                    byteList.AddRange(bytes);

                    // The written width becomes the width used by the per-minute calculations in
                    // the GPS loop.
                    _swathWidth = swathSetup.SwathWidth;
                    _previousSwathSetup = swathSetup;
                }

                _haveSwathSetting = true;
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddSwathSetting [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Type 152 record wrapping the job info exactly as serialized.
        /// </summary>
        private List<byte> AddJobInfo(JobInfoNameString jobInfo)
        {
            List<byte> byteList = new List<byte>();

            try
            {
                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 42, RecordType = 152, RecordChecksum = 0x00 }));    //8
                bytes.AddRange(LogTransformClass.Serialize(jobInfo));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum

                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddJobInfo [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return byteList;
        }

        /// <summary>
        /// Type 100 record, with the date serialized between the header and the setup payload.
        /// </summary>
        private List<byte> AddSystemSetup(DateTime dateTime, SystemSetup systemSetup)
        {
            List<byte> byteList = new List<byte>();

            try
            {
                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 43, RecordType = 100, RecordChecksum = 0x00 }));    //8
                bytes.AddRange(LogTransformClass.SerializeDateTime(dateTime));
                bytes.AddRange(LogTransformClass.Serialize(systemSetup));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum

                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddSystemSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return byteList;
        }

        /// <summary>
        /// Type 46 record holding the controller name. Writing it marks the controller type as
        /// known, so the fallback at index 5 is skipped.
        /// </summary>
        private List<byte> AddControllerType(string controllerType)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                List<byte> bytes = new List<byte>();
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 25, RecordType = 46, RecordChecksum = 0x00 }));    //8

                var control = new ControllType
                {
                    ControlType = controllerType
                };
                bytes.AddRange(LogTransformClass.Serialize(control));

                int checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);

                _haveControlTypeData = true;
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddControllerType [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");

            }
            return byteList;
        }

        /// <summary>
        /// Type 56 record with the four CPU temperature sensor readings.
        /// </summary>
        private List<byte> AddCPUTemp(FalconuPStatus falconuPStatus)
        {
            List<byte> byteList = new List<byte>();
            try
            {
                List<byte> bytes = new List<byte>();
                int checksum = 0;
                bytes.AddRange(LogTransformClass.Serialize(new RecordFormatHeader { RecordStartFlag = 0xA5, RecordLength = 20, RecordType = 56, RecordChecksum = 0x00 }));    //8

                var cpuTemp = new CPUTemp
                {
                    CPUTempSensor1 = (float)falconuPStatus.Temperature0.Value,
                    CPUTempSensor2 = (float)falconuPStatus.Temperature1.Value,
                    CPUTempSensor3 = (float)falconuPStatus.Temperature2.Value,
                    CPUTempSensor4 = (float)falconuPStatus.Temperature3.Value
                };

                bytes.AddRange(LogTransformClass.Serialize(cpuTemp));

                checksum = 0;
                foreach (byte b in bytes)
                {
                    checksum = checksum ^ b;
                }
                bytes[3] = (byte)checksum;    //checksum
                byteList.AddRange(bytes);
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddCPUTemp [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Writes every profile whose DataIndex equals the given index, either as a record or as a
        /// change to carried state. Index 0 runs before the GPS loop, and a GPS sample with
        /// DataIndex 0 would run it again. Index 5 also adds fallback controller and swath records
        /// when none has been written yet.
        /// </summary>
        private List<byte> AddLogSettingProfile(int dataIndex)
        {
            List<byte> byteList = new List<byte>();

            try
            {
                string controllerType = UNK_CTRL;

                List<LogSettingProfile> settingProfiles = _logSettingProfiles.Where(a => a.DataIndex.Equals(dataIndex)).ToList();
                foreach (LogSettingProfile profile in settingProfiles)
                {
                    switch (profile.ProfileType)
                    {
                        case E_LogSettingProfileType.AgDisp:
                            ApplicationOffsetData offset = profile.SerializedData.FromBinaryString<ApplicationOffsetData>();
                            byteList.AddRange(AddAgDispData(offset));
                            break;
                        case E_LogSettingProfileType.BoomSection:
                            BoomSections sections = profile.SerializedData.FromBinaryString<BoomSections>();
                            byteList.AddRange(AddBoomSection(sections));
                            break;
                        case E_LogSettingProfileType.ControllerType:
                            // Each ControllerType profile clears the liquid flag before matching.
                            // English names are tried first, and translated names only if no
                            // English name matched.
                            _isLiquid = false;
                            string type = profile.SerializedData.FromBinaryString<string>();
                            // Liquid controllers set both the liquid and IntelliFlow flags, the
                            // dry IntelliFlow sets only the IntelliFlow flag, and the Transland
                            // ones set neither.
                            if (type.Equals("IntelliFlow Liquid (IF2/IF3)") || type.Equals("IntelliFlow Liquid Dual (IF3)"))
                            {
                                controllerType = "IF2WET CONTRL";
                                _isLiquid = true;
                                _haveIFConnection = true;
                            }
                            else if (type.Equals("IntelliFlow Dry (IF2/IF3)"))
                            {
                                controllerType = "IF2DRY CONTRL";  //IntelliFlow Dry (IF2/IF3)
                                _haveIFConnection = true;
                            }
                            else if (type.Equals("Transland Meterate"))
                            {
                                controllerType = "TRANSLAND CONTRL";
                            }
                            else if (type.Equals("Legacy IntelliFlow Liquid"))
                            {
                                controllerType = "IF CONTRL";
                                _isLiquid = true;
                                _haveIFConnection = true;
                            }
                            else if (type.Equals("Transland Electric Gate"))
                            {
                                controllerType = "TLEG";
                            }

                            if (controllerType.Equals(UNK_CTRL))
                            {
                                // Translated names map to the same controller codes and flags as
                                // their English counterparts.
                                if (type.Equals("IntelliFlow Líquido (IF2/IF3)") || type.Equals("Líquido IntelliFlow (IF2/IF3)") || type.Equals("IntelliFlow Líquido Dual (IF3)") || type.Equals("IntelliFlow Liquido Dual (IF3)"))
                                {
                                    controllerType = "IF2WET CONTRL";
                                    _isLiquid = true;
                                    _haveIFConnection = true;
                                }
                                else if (type.Equals("IntelliFlow sólido (IF2/IF3)") || type.Equals("IntelliFlow Sólido (IF2/IF3)"))
                                {
                                    controllerType = "IF2DRY CONTRL";  //IntelliFlow Dry (IF2/IF3)
                                    _haveIFConnection = true;
                                }
                                else if (type.Equals("Meterate Transland"))
                                {
                                    controllerType = "TRANSLAND CONTRL";
                                }
                                else if (type.Equals("IntelliFlow Líquido Legacy"))
                                {
                                    controllerType = "IF CONTRL";
                                    _isLiquid = true;
                                    _haveIFConnection = true;
                                }
                                else if (type.Equals("Compuerta eléctrica Transland") || type.Equals("Porta Elétrica Transland"))
                                {
                                    controllerType = "TLEG";
                                }
                            }

                            // Only the first controller type becomes the default, and every
                            // ControllerType profile writes that default. A later profile naming
                            // another controller changes the liquid and IntelliFlow flags but not
                            // the name written. An unrecognised first name makes the
                            // unknown-controller text the default.
                            if (string.IsNullOrEmpty(_defaultControllerType))
                                _defaultControllerType = controllerType;

                            byteList.AddRange(AddControllerType(_defaultControllerType));
                            break;
                        case E_LogSettingProfileType.CPUTemp:
                            FalconuPStatus falconuPStatus = profile.SerializedData.FromBinaryString<FalconuPStatus>();
                            byteList.AddRange(AddCPUTemp(falconuPStatus));
                            break;
                        case E_LogSettingProfileType.DryGate:
                            DryGateStatus dryGateStatus = profile.SerializedData.FromBinaryString<DryGateStatus>();
                            byteList.AddRange(AddDryGateSetting(dryGateStatus));
                            break;
                        case E_LogSettingProfileType.EnableSpray:
                            // EnableSpray only sets the carried spray switch to 0x02 or 0x00; it
                            // writes no record itself.
                            bool spray = profile.SerializedData.FromBinaryString<bool>();
                            _falconSpraySwitch = spray ? (byte)0x02 : (byte)0x00;
                            break;
                        case E_LogSettingProfileType.Fire2DryGate:
                            TranslandFireIIData fireData = profile.SerializedData.FromBinaryString<TranslandFireIIData>();
                            byteList.AddRange(AddFireGateSetting(fireData));
                            break;
                        case E_LogSettingProfileType.FlowControl:
                            _flowSetup = profile.SerializedData.FromBinaryString<FlowSetup>();
                            byteList.AddRange(AddFlowSetup());
                            break;
                        case E_LogSettingProfileType.Swathing:
                            SwathingSetup swathing = null;
                            // Legacy profiles hold a full SwathingSetup. Newer ones hold a
                            // Swathing whose pattern is combined with the current direction and
                            // the initial width, or 22.86 when no initial setup exists. If reading
                            // a Swathing fails, the same data is read as a SwathingSetup instead.
                            if (profile.IsLegacyData)
                            {
                                swathing = profile.SerializedData.FromBinaryString<SwathingSetup>();
                            }
                            else
                            {
                                try
                                {
                                    Swathing swath = profile.SerializedData.FromBinaryString<Swathing>();
                                    swathing = new SwathingSetup();
                                    swathing.LeftRight = _currentPatternDirection == E_PatternDirection.Left ? 'L' : 'R';
                                    swathing.PatternType = (byte)swath.CurrentPattern;
                                    swathing.SwathWidth = _initialSwathSetup == null ? 22.86f : _initialSwathSetup.SwathWidth;
                                }
                                catch
                                {
                                    swathing = profile.SerializedData.FromBinaryString<SwathingSetup>();
                                }
                            }

                            byteList.AddRange(AddSwathSetting(swathing));
                            // The swath number for this index follows the setting record.
                            if (_swathDataList.Any(a => a.DataIndex.Equals(dataIndex)))
                                byteList.AddRange(AddSwathNumber(_swathDataList.Where(a => a.DataIndex.Equals(dataIndex)).FirstOrDefault().SwathNumber));
                            break;
                        case E_LogSettingProfileType.SwathSetting:
                            // The SwathSetting profile becomes the initial setup and is written at
                            // once. It is followed by the swath number of the first swath data
                            // entry in list order, whatever that entry's DataIndex.
                            _initialSwathSetup = profile.SerializedData.FromBinaryString<SwathingSetup>();
                            if (_initialSwathSetup != null)
                            {
                                byteList.AddRange(AddSwathSetting(_initialSwathSetup));
                                if (_swathDataList != null && _swathDataList.Count > 0)
                                    byteList.AddRange(AddSwathNumber(_swathDataList.FirstOrDefault().SwathNumber));
                            }
                            break;
                        case E_LogSettingProfileType.SystemData:
                            SystemSetup systemData = profile.SerializedData.FromBinaryString<SystemSetup>();
                            // The stored logging interval is replaced with the one measured from
                            // the GPS samples, and the first sample's time is written as the
                            // record date.
                            systemData.LoggingInterval = _loggingInterval;
                            byteList.AddRange(AddSystemSetup(_startDate, systemData));
                            break;
                        case E_LogSettingProfileType.TLEG:
                            TLElectricGateStatus gateStatus = profile.SerializedData.FromBinaryString<TLElectricGateStatus>();
                            byteList.AddRange(AddTLEGSetting(gateStatus));
                            break;
                    }
                }

                // Fallback records are added only here, so a stream with no GPS sample at
                // DataIndex 5 gets neither the fallback controller record nor the default swath
                // setup.
                if (dataIndex.Equals(5))
                {
                    if (!_haveControlTypeData)
                        byteList.AddRange(AddControllerType(_defaultControllerType));

                    if (!_haveSwathSetting)
                    {
                        // The default setup is right-hand, pattern 0, width 22.86. It fixes the
                        // start direction at its current value, which is Right unless already
                        // changed.
                        _initialSwathSetup = new SwathingSetup();
                        _initialSwathSetup.LeftRight = 'R';
                        _initialSwathSetup.PatternType = 0x00;
                        _initialSwathSetup.SwathWidth = 22.86f;
                        if (!_startPatternDirectionSet)
                        {
                            _currentPatternDirection = _startPatternDirection;
                            _startPatternDirectionSet = true;
                        }
                        byteList.AddRange(AddSwathSetting(_initialSwathSetup));
                        if (_swathDataList != null && _swathDataList.Count > 0)
                            byteList.AddRange(AddSwathNumber(_swathDataList.FirstOrDefault().SwathNumber));
                    }
                }
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : AddLogSettingProfile [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }
            return byteList;
        }

        /// <summary>
        /// Multiplies the rate by speed × 60 × swath width ÷ 10,000. For rate 20, speed 50 and
        /// width 20: 50 × 60 × 20 ÷ 10,000 = 6, and 6 × 20 = 120. A zero speed or width gives 0.
        /// </summary>
        private float CalculateLPM(float lHa, float speed, float swathSize)
        {
            float result = 0;
            float squareMetersPerHectare = 10000f;
            float LHA_CONVERT = (float)(1.0 / squareMetersPerHectare);
            try
            {
                float convertedSwathSize = (float)(speed * 60.0 * swathSize * LHA_CONVERT);
                result = lHa * convertedSwathSize;
            }
            catch (Exception ex)
            {
                string methodInfo = string.Format("{0} : Failed  : CalculateLPM [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string error = string.Format("{0} : Exception : {1}.", methodInfo, ex.ToString());
                File.AppendAllText(_errorLogFilePath, error + "\n");
            }

            return result;
        }

    }
}
