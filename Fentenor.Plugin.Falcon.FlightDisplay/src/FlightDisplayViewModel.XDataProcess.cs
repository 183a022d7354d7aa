/*
 * Loads external aircraft spray data from a binary file in the application's XData folder, keeps
 * its spray-on locations ordered by DataIndex, and drives periodic rendering of them with a
 * five-second dispatcher timer. InitializeXDataProcess either loads the data and starts the timer,
 * or stops the timer and empties the folder, depending on
 * MainControlService.AddExternalAircraftData. Timer_Tick checks that flag again before each
 * render. ClearXData resets the shared XData list and the displayed point, route and paint-line
 * collections. The two UpdatePaintLines methods turn a list of PaintData into one swath outline
 * polyline. The fields declared here are static, so every instance of the view model shares them.
 */
using MapControl;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Units;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{

    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Variables
        private static readonly object _fileAccessLock = new object();
        /// <summary>
        /// Plain mutable X/Y pair; the constructor only copies both coordinates.
        /// </summary>
        private class ConvexHullPoint
        {
            public double X { get; set; }
            public double Y { get; set; }
            public ConvexHullPoint(double x, double y)
            {
                X = x;
                Y = y;
            }
        }
        #endregion

        #region Properties

        private static bool paintDataCacheTask = false;
        /// <summary>
        /// Static concurrent queue, so all view model instances and threads share the same GPSData
        /// backlog.
        /// </summary>
        private static ConcurrentQueue<GPSData> currentAppliedDataQue = new ConcurrentQueue<GPSData>();
        //To maitain sequential GPSData processing
        private static int callPF = 0;
        private static int callUD = 0;
        private static int callCSUEA = 0;
        private static int callSPV = 0;
        private static int callSCH = 0;
        private static int callARPDCQ = 0;
        private static int callUHDCF = 0;
        private static int callRTI = 0;
        private static int callUSLA = 0;
        private static int callRDPDCA = 0;
        private static int callCDActLA = 0;
        private static int callCDAddLA = 0;
        private static int callPHPDA = 0;
        private static int callTTLDBF = 0;
        private static int callCHPDCA = 0;

        #region XData members
        //AdminData and Model.ExternalAircraft for XData save/display
        private static ExternalAircraft _xdataAircraft = new ExternalAircraft();
        /// <summary>
        /// Holds the spray-on XData locations in DataIndex order. InitializeXDataProcess replaces
        /// it only when the filtered list is non-empty, and ClearXData empties it.
        /// </summary>
        private static List<AircraftLocation> _applyingDataList = new List<AircraftLocation>();
        //To maitain sequential XData rendering
        private static int callRXD = 0;
        private static int callCXDPA = 0;
        private static int callCXDARA = 0;
        private static int callCXDPLA = 0;
        #endregion
        #endregion

        #region XData Methods
        private void InitializeXDataProcess()
        {
            try
            {
                // Runs before loading so that a reload starts from empty lists and collections.
                if (MainControlService.ClearXData)
                    ClearXData();

                // KTLA file containing info for XData display and replay 
                string baseDir = Path.Combine(AppConstants.APP_PATH, "Files", "XData");

                if (MainControlService.AddExternalAircraftData)
                {
                    // Returns without touching the timer when the file is absent, so a previously
                    // started timer keeps running and a stopped one stays stopped.
                    if (!File.Exists(Path.Combine(baseDir, "ExternalAircraftData.xdata"))) return;

                    // The loaded aircraft replaces the shared static instance for every view
                    // model.
                    _xdataAircraft = _xdataAircraft.FromXDataBinaryFile("ExternalAircraftData", baseDir);

                    //DataIndex 0 is the first xdata point to display, otherwise there is or may be minimum rendering issue with GpsLogDataList count
                    List<AircraftLocation> sortingFirstIssueArrList = _xdataAircraft.AircraftLocationList.Where(a => a.SprayOn).OrderBy(a => a.DataIndex).ToList();
                    // Where/ToList never yields null, so only the Count check matters. With no
                    // spray-on points, the previous _applyingDataList is kept rather than emptied.
                    if (sortingFirstIssueArrList != null && sortingFirstIssueArrList.Count > 0)
                        _applyingDataList = sortingFirstIssueArrList;

                    // The timer and its Tick handler are created only once. Later calls just
                    // restart a stopped timer, which avoids subscribing Timer_Tick twice.
                    if (_timer == null)
                    {
                        _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
                        _timer.Tick += Timer_Tick;
                        _timer.Start();
                    }
                    else if (_timer != null && !_timer.IsEnabled)
                        _timer.Start();
                }
                else
                {
                    // Stopping the timer first keeps RenderXData from running while the folder is
                    // being emptied.
                    _timer?.Stop();

                    //Clear XData folder
                    if (Directory.Exists(baseDir))
                    {
                        // EnumerateFiles lists only files directly in the folder, so subfolders
                        // and their contents stay.
                        DirectoryInfo dir = new DirectoryInfo(baseDir);
                        foreach (FileInfo file in dir.EnumerateFiles()) { file.Delete(); }
                    }
                }
            }
            catch (Exception ex)
            {
                // The timestamp is UTC shifted by CurrentStatus.UTCOffset. Failures are only
                // logged, so timer and list state can be left partly updated.
                string logFile = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : InitializeXDataProcess [{CODE_FILE}].";
                LoggingService.SaveLogFile(logFile, $"{logFile} : Exception : {ex.ToString()}.");
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Rechecked on every tick so that clearing the flag stops rendering at once, even
            // before the timer is stopped.
            if (MainControlService.AddExternalAircraftData)
                RenderXData();
        }
        #endregion
        #region Shared Methods
        /// <summary>
        /// Update polylines to show swaths (lines that shows aircraft spray track)
        /// </summary>
        private static void UpdatePaintLines(List<PaintData> paintDataList, ref ObservableCollection<Polyline> paintLines,
            SLDouble visualOverlap, ILoggingService loggingService,
            Guid logDataId, ApplicationOffsetData AppOffsetData)
        {
            // Builds a closed swath outline and puts it in place of the last polyline in
            // paintLines. On an exception it only logs, and paintLines is left unchanged.
            try
            {
                Queue<Location> rightSideQue = new Queue<Location>();
                Stack<Location> leftSideStk = new Stack<Location>();

                // Walks a reversed copy, so the caller's list is not reordered. Example: [A,B,C]
                // is processed as C, B, A.
                foreach (PaintData data in paintDataList.ToList().Reverse<PaintData>())
                {
                    Location locationObj = new Location();
                    // The width is widened by the overlap percentage. Example: HalfSwathWidth 10
                    // with visualOverlap 20 gives 10 * 1.2 = 12.
                    double halfWidth = (data.HalfSwathWidth * (1 + visualOverlap.Value / 100));

                    // The right edge lies at CenterLineShift + halfWidth along the heading.
                    // Example: shift 2 and halfWidth 12 give 14, and the left edge gives 2 - 12 =
                    // -10.
                    SLDouble latitude, longitude;
                    (latitude, longitude) = TrackingData.TrackingShiftHaversine(
                        data.LatRad, data.LonRad, (data.CenterLineShift + halfWidth), data.Heading);

                    // The application offset is applied as a second shift by the negated Offset in
                    // OffsetDirection, starting from the already shifted point's Value.
                    if (AppOffsetData.Applied)
                    {
                        (latitude, longitude) = TrackingData.TrackingShiftHaversine(latitude.Value, longitude.Value,
                               -AppOffsetData.Offset.Value, AppOffsetData.OffsetDirection.Value);
                    }

                    // Location stores UserValue, while the offset shift above works on Value.
                    locationObj.Latitude = latitude.UserValue;
                    locationObj.Longitude = longitude.UserValue;
                    rightSideQue.Enqueue(locationObj);

                    locationObj = new Location();
                    (latitude, longitude) = TrackingData.TrackingShiftHaversine(
                        data.LatRad, data.LonRad, (data.CenterLineShift - halfWidth), data.Heading);

                    if (AppOffsetData.Applied)
                    {
                        (latitude, longitude) = TrackingData.TrackingShiftHaversine(latitude.Value, longitude.Value,
                                -AppOffsetData.Offset.Value, AppOffsetData.OffsetDirection.Value);
                    }

                    locationObj.Latitude = latitude.UserValue;
                    locationObj.Longitude = longitude.UserValue;
                    leftSideStk.Push(locationObj);
                }

                // Queue order plus stack order forms a ring. Example: right points Cr, Br, Ar then
                // left points popped as Al, Bl, Cl give Cr, Br, Ar, Al, Bl, Cl, out one edge and
                // back along the other.
                LocationCollection paintLocations = new LocationCollection();
                while (rightSideQue.Count > 0)
                {
                    paintLocations.Add(rightSideQue.Dequeue());
                }

                while (leftSideStk.Count > 0)
                {
                    paintLocations.Add(leftSideStk.Pop());
                }

                var paintLine = new Polyline { Locations = paintLocations, LogDataId = logDataId };
                // With an empty paintLines the built line is dropped. An empty paintDataList still
                // replaces the last line with one that has no locations.
                if (paintLines.Count > 0 && paintLocations != null)
                {
                    paintLines[paintLines.Count - 1] = paintLine; //Properly added to the map
                }
            }
            catch (Exception ex)
            {
                string logFile = string.Format("{0} : Failed  : UpdatePaintLines [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                loggingService.SaveLogFile(logFile, string.Format("{0} : Exception : {1}.", logFile, ex.ToString()));
            }
        }

        /// <summary>
        /// Same outline construction as UpdatePaintLines, but it reads the offset from
        /// MainControlService.CurrentStatus and tags the line with the active log data Id. On an
        /// exception, polyline keeps its previous value.
        /// </summary>
        private void UpdatePaintLines1(List<PaintData> paintDataList, ref Polyline polyline,
            SLDouble visualOverlap, ILoggingService loggingService)
        {
            try
            {
                Queue<Location> rightSideQue = new Queue<Location>();
                Stack<Location> leftSideStk = new Stack<Location>();

                foreach (PaintData data in paintDataList.ToList().Reverse<PaintData>())
                {
                    Location locationObj = new Location();
                    double halfWidth = (data.HalfSwathWidth * (1 + visualOverlap.Value / 100));

                    SLDouble latitude, longitude;
                    (latitude, longitude) = TrackingData.TrackingShiftHaversine(
                        data.LatRad, data.LonRad, (data.CenterLineShift + halfWidth), data.Heading);

                    if (MainControlService.CurrentStatus.ApplicationOffsetData.Applied)
                    {
                        (latitude, longitude) = TrackingData.TrackingShiftHaversine(latitude.Value, longitude.Value,
                               -MainControlService.CurrentStatus.ApplicationOffsetData.Offset.Value,
                               MainControlService.CurrentStatus.ApplicationOffsetData.OffsetDirection.Value);
                    }

                    locationObj.Latitude = latitude.UserValue;
                    locationObj.Longitude = longitude.UserValue;
                    rightSideQue.Enqueue(locationObj);

                    locationObj = new Location();
                    (latitude, longitude) = TrackingData.TrackingShiftHaversine(
                        data.LatRad, data.LonRad, (data.CenterLineShift - halfWidth), data.Heading);

                    if (MainControlService.CurrentStatus.ApplicationOffsetData.Applied)
                    {
                        (latitude, longitude) = TrackingData.TrackingShiftHaversine(latitude.Value, longitude.Value,
                                -MainControlService.CurrentStatus.ApplicationOffsetData.Offset.Value,
                                MainControlService.CurrentStatus.ApplicationOffsetData.OffsetDirection.Value);
                    }

                    locationObj.Latitude = latitude.UserValue;
                    locationObj.Longitude = longitude.UserValue;
                    leftSideStk.Push(locationObj);
                }

                LocationCollection paintLocations = new LocationCollection();
                while (rightSideQue.Count > 0)
                {
                    paintLocations.Add(rightSideQue.Dequeue());
                }

                while (leftSideStk.Count > 0)
                {
                    paintLocations.Add(leftSideStk.Pop());
                }

                // Always assigns a new instance through the ref, even when paintDataList is empty.
                polyline = new Polyline { Locations = paintLocations, LogDataId = MainControlService.ActiveLogData.Id };
            }
            catch (Exception ex)
            {
                string logFile = string.Format("{0} : Failed  : UpdatePaintLines1 [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                loggingService.SaveLogFile(logFile, string.Format("{0} : Exception : {1}.", logFile, ex.ToString()));
            }
        }

        /// <summary>
        /// Empties the shared static list and the displayed XData collections, and sets
        /// _updatePaintLines. _xdataAircraft and the timer are left as they are.
        /// </summary>
        private void ClearXData()
        {
            _updatePaintLines = true;
            _applyingDataList.Clear();
            XDataPoints.Clear();
            XDataAircraftRoute.Clear();
            XDataPaintLines.Clear();
        }

        #endregion
    }
}
