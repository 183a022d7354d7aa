/*
 * Builds, stores and loads the historical spray paint lines for the flight display, and packages
 * screen-recording frames into a video or zip. ProcessHistPaintDataAsync either reads the
 * per-assignment JSON file of LogDataBox entries under _fileAccessLock, or builds polylines from
 * the historical GPS data with CreateHistPaintDataCacheAsync, converts them and writes them back
 * to that file. It then starts RefreshDynamicPaintDataCacheAync unless one is already running, and
 * may render all lines. The methods share _offScreenList, _activeLogDataBox and the
 * _dynamicCacheRunning flag. Each method catches every exception into the log file, and wraps its
 * work in a thread log when TemporaryLogAll is set.
 */
#define TRACE

using Unity;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Threading.Tasks;
using System.IO;
using System.Diagnostics;
using System.IO.Compression;
using System.Drawing;
using System.Device.Location;
using System.Linq;
using Polyline = Fentenor.Plugin.Falcon.FlightDisplay.Polyline;
using Point = System.Windows.Point;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region - Methods -

        private async Task<ObservableCollection<Polyline>> CreateHistPaintDataCacheAsync(List<GPSData> gpsDataList, Guid assignementDataId, ApplicationOffsetData AppOffsetData)
        {
            // The call counter is copied before it is incremented, so the start and stop
            // thread-log calls use the same number; threadLogIndex stays 0 unless StartThreadLog
            // sets it, which the finally block relies on.
            int threadLogIndex = 0, localCallCHPDCA = callCHPDCA;
            ObservableCollection<Polyline> paintDataCacheList = new ObservableCollection<Polyline>();

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callCHPDCA++;
                    LoggingService.StartThreadLog(out threadLogIndex, localCallCHPDCA, "CreateHistPaintDataCacheAsync", CODE_FILE);
                }

                // ConfigureAwait(false) lets the rest of this method run on a thread-pool thread
                // instead of the calling context.
                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);

                // With two or fewer points no polylines are built and the empty collection is
                // returned.
                if (gpsDataList.Count > 2)
                {

                    List<PaintData> paintDataList = new List<PaintData>();
                    // DataIndex of the previous input point, used to decide whether the current
                    // point directly follows it.
                    int lastIndex = -1;

                    // Rounded heading of the last point added to the current run; later points are
                    // compared against it to drop points whose heading barely changed.
                    double HDTPaintData = 0;

                    for (int i = 0; i < gpsDataList.Count; i++)
                    {
                        // Define the original data index at the current point and next point
                        int dataIndex = gpsDataList[i].DataIndex;
                        // For the last point this stays int.MaxValue, so for any DataIndex from 0
                        // up to int.MaxValue - 2 the gap test below is true and the last point
                        // always closes its run.
                        int dataIndexPlus1 = int.MaxValue;

                        try
                        {
                            // Same as i + 1 < Count, so the next point is only read when one
                            // exists.
                            if ((i + 1) <= (gpsDataList.Count - 1))
                            {
                                dataIndexPlus1 = gpsDataList[i + 1].DataIndex;
                            }
                        }
                        catch //We ignore, not essential to throw this error from overflows occurring in location arrays.
                        {
                            dataIndexPlus1 = int.MaxValue;
                        }

                        Guid logId = gpsDataList[i].LogDataId;
                        Guid logIdNext = logId;
                        try
                        {
                            if ((i + 1) <= (gpsDataList.Count - 1))
                            {
                                logIdNext = gpsDataList[i + 1].LogDataId;
                            }
                        }
                        catch //We ignore, not essential to throw this error from overflows occurring in location arrays.
                        {
                        }

                        bool aLogDIdEnd = false;

                        // The current point ends its run when the next point skips an index (for
                        // example 10 followed by 12 gives a gap of 2) or belongs to a different
                        // LogDataId.
                        if ((dataIndexPlus1 - dataIndex) > 1 || !logId.Equals(logIdNext))
                        {
                            aLogDIdEnd = true;
                        }
                        // Form a new Polyline object if conditions warrant it
                        if ((i > 0) && (lastIndex.Equals(dataIndex - 1) | aLogDIdEnd))
                        {
                            // Heading is the track plus π/2; rounding to 4 decimals applies only
                            // to this comparison, the stored Heading below is unrounded.
                            double heading = Math.Round(gpsDataList[i].Track + (Math.PI / 2), 4);

                            // A point is kept only if its heading moved more than the threshold
                            // since the last kept point, or if it ends the run. With a threshold
                            // of 0.05 and a last heading of 1.2000, 1.2300 is skipped and 1.2600
                            // is kept.
                            if ((Math.Abs(HDTPaintData - heading) > this._headingDiffTreshold) | aLogDIdEnd)
                            {
                                HDTPaintData = heading;
                                paintDataList.Add(new PaintData()
                                {
                                    CenterLineShift = gpsDataList[i].CenterLineShift,
                                    HalfSwathWidth = gpsDataList[i].HalfSwathWidth,
                                    Heading = gpsDataList[i].Track + (Math.PI / 2),
                                    LatRad = TrackingData.DegreeToRadian(gpsDataList[i].Latitude),
                                    LonRad = TrackingData.DegreeToRadian(gpsDataList[i].Longitude)
                                });

                                // From the second kept point on, the whole run so far is passed
                                // each time; paintDataCacheList goes by ref, so UpdatePaintLines
                                // may change or replace the collection.
                                if (paintDataList.Count >= 2)
                                {
                                    UpdatePaintLines(paintDataList, ref paintDataCacheList, this.MainControlService.MappingSetupModel.VisualOverlap, this.LoggingService, gpsDataList[i].LogDataId, AppOffsetData);
                                }
                            }
                        }
                        // Generate only first point of new Polyline object if conditions warrant
                        else
                        {
                            // A new run starts with just this point, and the heading baseline is
                            // reset to its heading.
                            paintDataList = new List<PaintData>() { new PaintData()
                            {
                                CenterLineShift = gpsDataList[i].CenterLineShift,
                                HalfSwathWidth = gpsDataList[i].HalfSwathWidth,
                                Heading = gpsDataList[i].Track + (Math.PI / 2),
                                LatRad = TrackingData.DegreeToRadian(gpsDataList[i].Latitude),
                                LonRad = TrackingData.DegreeToRadian(gpsDataList[i].Longitude)
                            } }; //Start a new PaintData object
                            HDTPaintData = Math.Round((gpsDataList[i].Track + (Math.PI / 2)), 4);

                            // Add another because we want a new Polyline object, since the LogData has changed (flightline crosses to a different LogData file)
                            if (paintDataCacheList.Count == 0 || (paintDataCacheList.Count > 0 && paintDataCacheList.LastOrDefault().Locations != null))
                            {
                                paintDataCacheList.Add(new Polyline()
                                {
                                    LogDataId = gpsDataList[i].LogDataId
                                });
                            }
                        }
                        // Updated for every point, including ones dropped by the heading filter,
                        // so runs are judged on the input order and not on the kept points.
                        lastIndex = dataIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; whatever polylines were built before the
                // failure are still returned.
                string message = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : CreateHistPaintDataCacheAsync [{CODE_FILE}].";
                this.LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }
            finally
            {
                // StartThreadLog is the only thing that sets threadLogIndex, so a nonzero value
                // means a log was started even if TemporaryLogAll changed since.
                if (CurrentStatus.TemporaryLogAll || threadLogIndex != 0)
                {
                    LoggingService.StopThreadLog(threadLogIndex, localCallCHPDCA, "CreateHistPaintDataCacheAsync", CODE_FILE);
                }
            }

            // If the current assignment changed while the lines were built, the result is
            // discarded and an empty collection is returned.
            if (!MainControlService.JobsAssignmentData.Id.Equals(assignementDataId))
            {
                paintDataCacheList = new ObservableCollection<Polyline>();
            }

            return paintDataCacheList;
        }

        /// <summary>
        /// Encodes the raw PNG frames into an mp4 with ffmpeg when ffmpeg.exe is present, otherwise
        /// zips them; as async void it cannot be awaited, and all errors are logged here.
        /// </summary>
        private async void PackageFrames()
        {
            int threadLogIndex = 0, localCallPF = callPF;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callPF++;
                    LoggingService.StartThreadLog(out threadLogIndex, localCallPF, "PackageFrames", CODE_FILE);
                }

                //check for a valid ScreenRecording folder with files in it, if so process the frames
                if (Directory.Exists(_screenRecordRawPath))
                {
                    // Work is done only when the raw folder exists and holds at least one file.
                    if (Directory.EnumerateFiles(_screenRecordRawPath).Any())
                    {
                        // Ensure _screenRecordProPath exist
                        if (!Directory.Exists(_screenRecordProPath))
                        {
                            Directory.CreateDirectory(_screenRecordProPath);
                        }

                        // Set a flag to indicate the file is busy being packaged/proceseed
                        _processingScreenRecord = true;

                        // Ensure _screenRecordProPath only has two recordings, delete last if so (for memory)
                        var processedRecordings = new DirectoryInfo(_screenRecordProPath).GetFileSystemInfos();
                        // Counts files and folders alike; with three or more, the single oldest by
                        // creation time is deleted before the new output is written, so three
                        // entries become two plus the new one.
                        if (processedRecordings.Count() >= 3)
                        {
                            processedRecordings.OrderBy(fi => fi.CreationTime).First().Delete();
                        }

                        var startTime = "";
                        var startDate = "";
                        // EnumerateFiles returns full paths here, so Path.Combine below returns
                        // firstFile unchanged.
                        var firstFile = Directory.EnumerateFiles(_screenRecordRawPath).FirstOrDefault();

                        if (firstFile != null)
                        {
                            var fileCreationTime = File.GetCreationTimeUtc(Path.Combine(_screenRecordRawPath, firstFile));
                            // The name uses the first frame's creation time shifted by UTCOffset;
                            // if no file is found both parts stay empty and the name becomes
                            // ScreenRecord__.
                            startDate = (fileCreationTime + CurrentStatus.UTCOffset).ToString("yyyyMMdd");
                            startTime = (fileCreationTime + CurrentStatus.UTCOffset).ToString("HHmmss");
                        }

                        var sourceFileName = $"ScreenRecord_{startDate}_{startTime}";
                        var outputFile = Path.Combine(_screenRecordProPath, sourceFileName);
                        var ffmpegExe = Path.Combine(AppConstants.APP_PATH, @"ffmpeg.exe");

                        // ffmpeg.exe is looked for in the application folder only.
                        if (File.Exists(ffmpegExe))
                        {
                            outputFile = outputFile + ".mp4";

                            // ffmpeg command to stitch images into a video
                            await Task.Run(() =>
                            {
                                // Frames named frame00001.png onward are read at 5 per second,
                                // resampled to 25 fps and scaled to 1080 pixels high with an even
                                // width that keeps the aspect ratio; -y overwrites an existing
                                // output.
                                var ffmpegCLI = Process.Start(new ProcessStartInfo(ffmpegExe,
                                    $"-framerate 5 " + //Input
                                    $"-start_number 1 " + //numbers are in the file names, [-start_number 1] is required to be stating from 1
                                    $"-i \"{_screenRecordRawPath}\\frame%05d.png\" " +
                                    $"-pix_fmt yuv420p " +
                                    $"-c:v libx265 " + // NOTE libx265 only supports min 96x64, and always crops 5 pixels in the end
                                    $"-vf \"fps=25,scale=-2:1080\" " +
                                    $"-profile:v main -preset medium -tune animation " +
                                    $"-movflags +write_colr " +
                                    $"-color_primaries bt470bg -color_trc smpte170m -colorspace bt470bg -color_range tv " + //Must match input_metadata
                                    $"-x265-params no-info=1:colorprim=bt470bg:colormatrix=bt470bg:range=limited:transfer=smpte170m " +
                                    $"-y \"{outputFile}\"")
                                {
                                    UseShellExecute = false,
                                    RedirectStandardError = true,
                                    CreateNoWindow = true
                                });

                                // Reading stderr to the end drains the redirected pipe so ffmpeg
                                // cannot stall on it, and returns only when ffmpeg closes the
                                // stream, so the file check below runs after encoding.
                                var output = ffmpegCLI.StandardError.ReadToEnd();

                                //Capture error to file, this might be excessive if the file fails to generate at all times
                                if (!File.Exists(outputFile))
                                {
                                    string message = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed to create new video : PackageFrames [{CODE_FILE}].";
                                    this.LoggingService.SaveLogFile(message, output);
                                }
                            });
                        }
                        else
                        {
                            outputFile = outputFile + ".zip";

                            await Task.Run(() =>
                            {
                                // Entries are stored without the base folder name;
                                // CreateFromDirectory throws if the zip already exists, which the
                                // catch below logs.
                                ZipFile.CreateFromDirectory(_screenRecordRawPath, outputFile, CompressionLevel.Optimal, false);
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : PackageFrames [{CODE_FILE}].";
                this.LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || threadLogIndex != 0)
                {
                    LoggingService.StopThreadLog(threadLogIndex, localCallPF, "PackageFrames", CODE_FILE);
                }
            }
        }

        /// <summary>
        /// Loads or builds the historical paint data for one assignment, then refreshes the dynamic
        /// cache and possibly renders; callers cannot await it.
        /// </summary>
        private async void ProcessHistPaintDataAsync(Guid assignmentDataId)
        {
            int threadLogIndex = 0, localCallPHPDA = callPHPDA;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callPHPDA++;
                    LoggingService.StartThreadLog(out threadLogIndex, localCallPHPDA, "ProcessHistPaintDataAsync", CODE_FILE);
                }

                bool dynamicCacheUpdated = false;
                bool offScreenUpdated = false;
                // One JSON file per assignment under Files/HistoricalData, named by the assignment
                // id.
                var historicalDataFile = Path.Combine(AppConstants.APP_PATH, "Files", "HistoricalData", String.Concat(assignmentDataId.ToString(), ".json"));

                if (File.Exists(historicalDataFile))
                {
                    // ConfigureAwait(true) keeps the continuation on the captured context, so the
                    // lock and the later calls run there.
                    await Task.Delay(TimeSpan.FromSeconds(0.5)).ConfigureAwait(true); //It seems this can be too quick when a new log is being imported from the MyTerritory Jobpage.

                    // The same lock guards the write of this file further down, so a read never
                    // sees a half-written file from this code.
                    lock (_fileAccessLock)
                    {
                        // The loaded list replaces _offScreenList entirely.
                        _offScreenList = new List<LogDataBox>().FromJsonFile<List<LogDataBox>>(historicalDataFile);
                        if (_offScreenList != null && _offScreenList.Count > 0)
                        {
                            // Only the first box is checked; if it has no polylines the file is
                            // treated as holding no paint lines and the historical cache is
                            // refreshed instead.
                            if (_offScreenList[0].Polylines == null || (_offScreenList[0].Polylines != null && _offScreenList[0].Polylines.Count == 0))
                            {
                                dynamicCacheUpdated = true;
                            }
                            else
                            {
                                // The active log's box is moved out of the off-screen list into
                                // _activeLogDataBox after the painted historical lines are
                                // cleared; with no match nothing is cleared.
                                var activeLogDataBox = _offScreenList.Where(a => a.LogDataId.Equals(MainControlService.ActiveLogData.Id)).FirstOrDefault();

                                if (activeLogDataBox != null)
                                {
                                    this.ClearHistoricalPaintLines();
                                    _offScreenList.Remove(activeLogDataBox);
                                    _activeLogDataBox = activeLogDataBox;
                                }
                            }
                        }
                        else
                        {
                            dynamicCacheUpdated = true;
                        }
                    }
                }
                else
                {
                    List<GPSData> gpsDataList = new List<GPSData>();

                    // Without a file, the GPS points of every applied data set are joined oldest
                    // LastModifiedDate first.
                    foreach (var historicalAppliedData in this.MainControlService.HistoricalAppliedDataList.OrderBy(a => a.LastModifiedDate).ToList())
                    {
                        gpsDataList.AddRange(historicalAppliedData.GPSDataList);
                    }

                    // This returns an empty collection if the assignment changed during the build.
                    ObservableCollection<Polyline> paintDataCacheList = await this.CreateHistPaintDataCacheAsync(gpsDataList, assignmentDataId, MainControlService.CurrentStatus.ApplicationOffsetData).ConfigureAwait(true);
                    _offScreenList = await this.TranformToLogDataBoxFormat(paintDataCacheList).ConfigureAwait(true);

                    // Only a non-empty result is marked for writing, so an empty build leaves no
                    // file behind.
                    if (_offScreenList != null && _offScreenList.Count > 0)
                    {
                        offScreenUpdated = true;
                    }
                }

                // dynamicCacheUpdated is set only on the file path, when the file had no boxes or
                // the first had no polylines.
                if (dynamicCacheUpdated)
                {
                    this.MainControlService.UpdateHistoricalCache(); //This cache file copy now used solely for obstacle painting.
                }
                else
                {
                    // Stamped in local time on both the loaded-file path and the built path.
                    _clearHistDataTime = DateTime.UtcNow + CurrentStatus.UTCOffset;

                    if (offScreenUpdated)
                    {
                        var historicalDataFolder = Path.Combine(AppConstants.APP_PATH, "Files", "HistoricalData");
                        if (!Directory.Exists(historicalDataFolder))
                        {
                            Directory.CreateDirectory(historicalDataFolder);
                        }

                        lock (_fileAccessLock)
                        {
                            // Written under the same lock as the read above.
                            _offScreenList.ToJsonFile<List<LogDataBox>>(historicalDataFile);
                        }
                    }
                }

                // The returned Task is discarded, so this method continues without waiting for the
                // refresh.
                if (!_dynamicCacheRunning)
                {
                    RefreshDynamicPaintDataCacheAync(); //Although this runs OK on a different thread, we do not wait fo it.
                }

                // Everything is rendered at once only when dynamic caching is off.
                if (!MainControlService.CachePaintDynamically)
                {
                    this.RenderAllHistPaintData(false);
                }
            }
            catch (Exception ex)
            {
                string message = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ProcessHistPaintDataAsync [{CODE_FILE}].";
                this.LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || threadLogIndex != 0)
                {
                    LoggingService.StopThreadLog(threadLogIndex, localCallPHPDA, "ProcessHistPaintDataAsync", CODE_FILE);
                }
            }
        }

        /// <summary>
        /// Rebuilds the dynamic paint cache from the on-screen, off-screen and active-log lists,
        /// with _dynamicCacheRunning marking that a refresh is in progress.
        /// </summary>
        private async Task RefreshDynamicPaintDataCacheAync()
        {
            int threadLogIndex = 0, localCallRDPDCA = callRDPDCA;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callRDPDCA++;
                    LoggingService.StartThreadLog(out threadLogIndex, localCallRDPDCA, "RefreshDynamicPaintDataCacheAync", CODE_FILE);
                }

                // Proceeds only when at least one of the three sources holds data; otherwise
                // nothing runs and the finally block still clears the flag.
                if ((_onScreenList != null && _onScreenList.Count > 0) || (_offScreenList != null && _offScreenList.Count > 0) ||
                    (_activeLogDataBox != null && _activeLogDataBox.Polylines != null && _activeLogDataBox.Polylines.Count > 0)) //The the dynamic cache was triggered before any of the three LogDataBox have been instantiated, then we do not to anything.
                {
                    _dynamicCacheRunning = true;   //Flag to ensure maximum of one dynamic cache running
                    _dynamicCacheTime = DateTime.UtcNow + CurrentStatus.UTCOffset; //This is not actually dynamic cache time, just the time this process was triggered

                    var addList = await this.CreateDynamicAddListAsync().ConfigureAwait(true);
                    // onScreenAddList is the same list instance as addList, not a copy.
                    var onScreenAddList = addList;
                    var paintDataCacheList = await this.CreateDynamicActiveListAsync().ConfigureAwait(true);
                    // false here means both the dynamic and static parts are handled by
                    // UpdateDynamicPaintDataCache.
                    bool staticCacheOnly = false;
                    this.UpdateDynamicPaintDataCache(addList, onScreenAddList, paintDataCacheList, staticCacheOnly);
                }
            }
            catch (Exception ex)
            {
                string message = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : RefreshDynamicPaintDataCache [{CODE_FILE}].";
                this.LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
                _dynamicCacheRunning = false; //Flag to ensure maximum of one dynamic cache running
            }
            finally
            {
                // Cleared on every exit path, so a failed or skipped refresh never blocks the next
                // one.
                _dynamicCacheRunning = false; //Flag to ensure maximum of one dynamic cache running

                if (CurrentStatus.TemporaryLogAll || threadLogIndex != 0)
                {
                    LoggingService.StopThreadLog(threadLogIndex, localCallRDPDCA, "RefreshDynamicPaintDataCacheAync", CODE_FILE);
                }
            }
        }
        #endregion
    }
}
