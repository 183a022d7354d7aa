/*
 * Builds map overlay data for the flight display: a route line from aircraft locations, swath
 * paint lines split wherever the data indexes have a gap, a rotated aircraft marker, and the lists
 * of log-data polylines and boxes to add while the map loads dynamically. Every method uses the
 * same frame. It snapshots its call counter field and starts a thread log only when
 * CurrentStatus.TemporaryLogAll is set. It then waits briefly with ConfigureAwait(false) and does
 * its work. On an exception it writes a log file entry and returns whatever it had built so far,
 * and its finally block stops the thread log.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

using MapControl;
using Unity;

using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.FlightDisplay.Views;
using Fentenor.Plugin.Infrastructure.Services;

using Color = System.Drawing.Color;
using Point = Fentenor.Plugin.Falcon.FlightDisplay.Point;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Private Properties

        /// <summary>
        /// Turns the locations into one Polyline that holds only the most recent of them, in input
        /// order; an empty input gives one Polyline with an empty location collection.
        /// </summary>
        private async Task<ObservableCollection<Polyline>> CalculateXDataAircraftRouteAsync(List<AircraftLocation> aircraftLocationList)
        {
            // callCXDARA_ receives the value StartThreadLog passes out, while _callCXDARA_ keeps
            // the counter field as it was on entry, before the increment below; both go to
            // StopThreadLog.
            int callCXDARA_ = 0;
            int _callCXDARA_ = callCXDARA;

            var returningObject = new ObservableCollection<Polyline>();
            string msg = string.Empty;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    // The shared counter advances only when full logging is on.
                    callCXDARA++;
                    LoggingService.StartThreadLog(out callCXDARA_, _callCXDARA_, string.Format("{0}", "CalculateXDataAircraftRouteAsync"), CODE_FILE, true);
                }

                // Because of ConfigureAwait(false), the rest of the method resumes without the
                // caller's synchronization context, so the work below does not run on the UI
                // thread.
                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);

                var aircraftRouteLocationCollection = new LocationCollection();                

                foreach (var loc in aircraftLocationList)
                {
                    // The oldest point is removed right after the add that brings the count to
                    // 200, so the route never keeps more than 199 points: the 200th add gives 200,
                    // which drops back to 199.
                    aircraftRouteLocationCollection.Add(new Location { Longitude = loc.Longitude, Latitude = loc.Latitude });

                    // trim location list to 200
                    if (aircraftRouteLocationCollection.Count >= 200) aircraftRouteLocationCollection.Remove(aircraftRouteLocationCollection.First());

                }

                // The Polyline is added only after the loop ends, so an exception in the loop
                // leaves the returned collection empty.
                returningObject.Add(new Polyline
                {
                    Locations = aircraftRouteLocationCollection
                });
            }
            catch (Exception e)
            {
                msg = string.Format("{0} : Failed  : CalculateXDataAircraftRouteAsync [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, e.ToString()));
            }
            finally
            {
                // Stops the log when full logging is on now or when StartThreadLog handed back a
                // nonzero value.
                if (CurrentStatus.TemporaryLogAll || callCXDARA_ != 0)
                {
                    LoggingService.StopThreadLog(callCXDARA_, _callCXDARA_, string.Format("{0}", "CalculateXDataAircraftRouteAsync"), CODE_FILE, true);
                }
            }
            return returningObject;
        }

        /// <summary>
        /// Splits the locations into runs of consecutive DataIndex values and lets UpdatePaintLines
        /// grow the swath polylines for each run, with an empty Polyline appended wherever a run
        /// breaks.
        /// </summary>
        private async Task<ObservableCollection<Polyline>> CalculateXDataPaintLinesAsync(List<AircraftLocation> applyingDataList)
        {
            int callCXDPLA_ = 0;
            int _callCXDPLA_ = callCXDPLA;

            var returningObject = new ObservableCollection<Polyline>();
            string msg = string.Empty;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callCXDPLA++;
                    LoggingService.StartThreadLog(out callCXDPLA_, _callCXDPLA_, string.Format("{0}", "CalculateXDataPaintLinesAsync"), CODE_FILE, true);
                }

                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);

                var paintList = new List<PaintData>();
                // Starting at -1 means the first location continues a run only if its DataIndex is
                // 0; any other first index counts as a break.
                int lastDataIndex = -1;

                foreach (var aircraftLocation in applyingDataList)
                {
                    // Only an index exactly one above the previous one extends the run; a
                    // repeated, skipped or falling index starts a new one. Kept points are stored
                    // in radians, with the heading turned by pi/2.
                    if (lastDataIndex.Equals(aircraftLocation.DataIndex - 1))
                    {
                        // Add Paint Lines -->
                        paintList.Add(new PaintData
                        {
                            CenterLineShift = aircraftLocation.CenterLineShift,
                            HalfSwathWidth = aircraftLocation.HalfSwathWidth,
                            Heading = aircraftLocation.Heading + (Math.PI / 2),
                            LatRad = TrackingData.DegreeToRadian(aircraftLocation.Latitude),
                            LonRad = TrackingData.DegreeToRadian(aircraftLocation.Longitude)
                        });

                        // UpdatePaintLines runs once a run has two points and again on every
                        // further point, each time with the whole run so far, and can change
                        // returningObject through the ref argument.
                        if (paintList.Count >= 2)
                        {
                            UpdatePaintLines(paintList, ref returningObject, MainControlService.MappingSetupModel.VisualOverlap, LoggingService, MainControlService.ActiveLogData.Id, MainControlService.CurrentStatus.ApplicationOffsetData);
                        }
                    }
                    else
                    {
                        // break
                        paintList = new List<PaintData>();
                        // The location that causes the break is not put in the new run; it only
                        // sets lastDataIndex, so the next run starts with the location after it.
                        // For example, DataIndex 0,1,2,5,6,7 calls UpdatePaintLines at 1 and 2,
                        // appends an empty Polyline at 5, and calls it again at 7 with the points
                        // of 6 and 7.
                        returningObject.Add(new Polyline());
                    }

                    lastDataIndex = aircraftLocation.DataIndex;
                }

            }
            catch (Exception e)
            {
                msg = string.Format("{0} : Failed  : CalculateXDataPaintLinesAsync [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, e.ToString()));
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || callCXDPLA_ != 0)
                {
                    LoggingService.StopThreadLog(callCXDPLA_, _callCXDPLA_, string.Format("{0}", "CalculateXDataPaintLinesAsync"), CODE_FILE, true);
                }
            }
            return returningObject;
        }

        /// <summary>
        /// Builds a single marker Point at the aircraft's latest location, named by its tail number
        /// and rotated to suit the screen orientation.
        /// </summary>
        private async Task<ObservableCollection<Point>> CalculateXDataPointAsync(ExternalAircraft chunkData)
        {
            int callCXDPA_ = 0;
            int _callCXDPA_ = callCXDPA;

            var returningObject = new ObservableCollection<Point>();
            string msg = string.Empty;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callCXDPA++;
                    LoggingService.StartThreadLog(out callCXDPA_, _callCXDPA_, string.Format("{0}", "CalculateXDataPointAsync"), CODE_FILE, true);
                }

                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);

                // The last location's heading is converted from radians to degrees, truncated to
                // an int, and offset by AG_AIRCRAFT_DEFAULT_ANGLE.
                var angle = (int)TrackingData.RadianToDegree(chunkData.AircraftLocationList.LastOrDefault().Heading) + AG_AIRCRAFT_DEFAULT_ANGLE;
                // Rotate tractor heading based on screen orientation
                if (MainControlService.DisplayControlModel.ScreenOrientation == E_ScreenOrientation.NorthUp)
                {
                    // For North-up, show tractor heading
                    angle = (int)TrackingData.NormalizeAngle(angle - MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue);
                }
                else if (MainControlService.DisplayControlModel.ScreenOrientation == E_ScreenOrientation.CourseUp)
                {
                    // For Course-up, don't show tractor heading, but show airplane icons relative to the screen
                    angle += RIGHT_WIDTH;
                    // Testing angle - RIGHT_WIDTH checks the value from before the addition. If
                    // that value was above 0, the net change is nothing; otherwise the angle ends
                    // up raised by RIGHT_WIDTH plus ADSB_AIRCRAFT_DEFAULT_ANGLE. Any other
                    // orientation keeps the angle unchanged.
                    if (angle - RIGHT_WIDTH > 0) angle -= RIGHT_WIDTH;
                    else angle += ADSB_AIRCRAFT_DEFAULT_ANGLE;
                }

                var aircraft = new Point
                {
                    Name = chunkData.TailNumber,
                    Location = new Location(chunkData.AircraftLocationList.LastOrDefault().Latitude, chunkData.AircraftLocationList.LastOrDefault().Longitude),
                    RotationAngle = angle
                };
                returningObject.Add(aircraft);
            }
            catch (Exception e)
            {
                msg = string.Format("{0} : Failed  : CalculateXDataPointAsync [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, e.ToString()));
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || callCXDPA_ != 0)
                {
                    LoggingService.StopThreadLog(callCXDPA_, _callCXDPA_, string.Format("{0}", "CalculateXDataPointAsync"), CODE_FILE, true);
                }
            }
            return returningObject;
        }

        #endregion

        #region Dynamic Map Loading

        /// <summary>
        /// Returns the active log data box's polylines whose LogDataId does not appear among
        /// HistPaintLines1, keeping their order.
        /// </summary>
        private async Task<List<Polyline>> CreateDynamicActiveListAsync()
        {
            int callCDActLA_ = 0;
            int _callCDActLA_ = callCDActLA;

            var newPolylines = new List<Polyline>();
            string msg = string.Empty;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callCDActLA++;
                    LoggingService.StartThreadLog(out callCDActLA_, _callCDActLA_, string.Format("{0}", "CreateDynamicActiveListAsync"), CODE_FILE, true);
                }

                await Task.Delay(TimeSpan.FromSeconds(0.2)).ConfigureAwait(false);

                // The loop enumerates a copy taken here, not the live Polylines collection.
                var activePolylines = _activeLogDataBox.Polylines.ToList();

                foreach (var activePolyline in activePolylines)
                {
                    // HistPaintLines1 is copied again for each active polyline, so each check sees
                    // its contents at that moment; matching is by LogDataId only.
                    var histPolyline = HistPaintLines1.ToList().Any(x => x.LogDataId.Equals(activePolyline.LogDataId));
                    if (!histPolyline)
                    {
                        newPolylines.Add(activePolyline);
                    }
                }
            }
            catch (Exception e)
            {
                msg = string.Format("{0} : Failed  : CreateDynamicActiveListAsync [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, e.ToString()));
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || callCDActLA_ != 0)
                {
                    LoggingService.StopThreadLog(callCDActLA_, _callCDActLA_, string.Format("{0}", "CreateDynamicActiveListAsync"), CODE_FILE, true);
                }
            }

            return newPolylines;
        }

        /// <summary>
        /// Returns the off-screen log data boxes whose LogDataId has no match in the on-screen
        /// list, in off-screen order.
        /// </summary>
        private async Task<List<LogDataBox>> CreateDynamicAddListAsync()
        {
            var returningObject = new List<LogDataBox>();
            int callCDAddLA_ = 0;
            int _callCDAddLA_ = callCDAddLA;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callCDAddLA++;
                    LoggingService.StartThreadLog(out callCDAddLA_, _callCDAddLA_, string.Format("{0}", "CreateDynamicAddListAsync"), CODE_FILE, true);
                }

                await Task.Delay(TimeSpan.FromSeconds(0.2)).ConfigureAwait(false);

                // Both lists are copied before calcExpandedBoxLocations runs, so the comparison
                // below uses their contents from before that call.
                var offScreenList = _offScreenList.ToList();
                var onScreenList = _onScreenList.ToList();

                calcExpandedBoxLocations();

                foreach (var logDataBox in offScreenList)
                {
                    // Off-screen entries that share a LogDataId with each other are all kept,
                    // because only the on-screen copy is checked.
                    if (!onScreenList.Exists(a => a.LogDataId.Equals(logDataBox.LogDataId)))
                    {
                        returningObject.Add(logDataBox);
                    }
                }
            }
            catch (Exception e)
            {
                var msg = string.Format("{0} : Failed  : CreateDynamicAddListAsync [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                LoggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, e.ToString()));
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || callCDAddLA_ != 0)
                {
                    LoggingService.StopThreadLog(callCDAddLA_, _callCDAddLA_, string.Format("{0}", "CreateDynamicAddListAsync"), CODE_FILE, true);
                }
            }

            return returningObject;
        }

        #endregion
    }
}
