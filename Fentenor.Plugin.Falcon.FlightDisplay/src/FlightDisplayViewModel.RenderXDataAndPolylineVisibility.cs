/*
 * Keeps the flight map's drawn lines current through three view-model routines. RenderXData reads
 * an external aircraft data chunk from a fixed file and merges it into the tracked aircraft's
 * points. It then rebuilds the point, route and spray-line outputs and deletes the file.
 * SetPolylineVisibility chooses which history paint lines and inclusion and exclusion polygon
 * lines go into the shown collections, using either the map's screen bounds while re-centering or
 * the distance from the tracked position, and refreshes only when the view moved enough, the zoom
 * changed or five seconds passed. TranformToLogDataBoxFormat groups polylines by log data id, and
 * all three routines share one optional thread-log bracket and log exceptions instead of throwing
 * them.
 */
using MapControl;
using Unity;
using Prism.Commands;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Device.Location;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Declared async void, so callers cannot await it or see its exceptions. The catch below
        /// logs any failure so that nothing escapes.
        /// </summary>
        private async void RenderXData()
        {
            // CAPTURE_INT2 holds the static call counter as it was before this call bumps it, and
            // CAPTURE_INT1 receives the log handle from StartThreadLog. Both are passed back to
            // StopThreadLog in finally.
            int CAPTURE_INT1 = 0;
            int CAPTURE_INT2 = FlightDisplayViewModel.callRXD;
            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    FlightDisplayViewModel.callRXD += 1;
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StartThreadLog(out CAPTURE_INT1, CAPTURE_INT2, "RenderXData", CODE_FILE, true);
                }
                // The chunk is looked up under the application path at
                // Files/XData/ExternalChunkData.xdata.
                var dataDir = Path.Combine(AppConstants.APP_PATH, "Files", "XData");
                var filePath = Path.Combine(dataDir, "ExternalChunkData.xdata");
                // When no chunk file exists, the method only goes on to the paint-line step below.
                // An existing file is deleted after a successful read, so each chunk is merged
                // once; if reading throws first, the file stays and is read again on a later call.
                if (File.Exists(filePath))
                {
                    // ReadXDataFile
                    var xdataAircraft = new ExternalAircraft().FromXDataBinaryFile<ExternalAircraft>("ExternalChunkData", dataDir);

                    // A chunk whose AircraftId differs from the tracked aircraft is not merged,
                    // but its file is still deleted below.
                    if (_xdataAircraft.AircraftId.Equals(xdataAircraft.AircraftId))
                    {
                        // The tracked aircraft's location list grows with every accepted chunk.
                        _xdataAircraft.AircraftLocationList.AddRange(xdataAircraft.AircraftLocationList);
                        // Points and route are built from this chunk's locations only, not the
                        // whole accumulated list. An empty chunk or one marked FirstDownload
                        // leaves the current values in place.
                        if (xdataAircraft.AircraftLocationList.Count > 0 && !xdataAircraft.FirstDownload)
                        {
                            XDataPoints = await CalculateXDataPointAsync(xdataAircraft);
                            XDataAircraftRoute = await CalculateXDataAircraftRouteAsync(xdataAircraft.AircraftLocationList);
                        }
                        // Only spray-on locations are kept, sorted by DataIndex within this chunk.
                        // They are appended after earlier chunks' entries, so the combined list is
                        // ordered chunk by chunk.
                        var applyingDataList = xdataAircraft.AircraftLocationList.Where(a => a.SprayOn).OrderBy(a => a.DataIndex).ToList();
                        if (applyingDataList != null && applyingDataList.Count > 0)
                        {
                            _applyingDataList.AddRange(applyingDataList);
                            // The flag tells the step below to rebuild paint lines. A chunk
                            // without spray points clears it, so nothing is rebuilt for that
                            // chunk.
                            _updatePaintLines = true;
                        }
                        else
                            _updatePaintLines = false;
                    }
                    // remove the temporary file
                    File.Delete(filePath);
                    xdataAircraft = null;
                }
                // Paint lines are rebuilt from the whole accumulated spray list. Resetting the
                // flag keeps later calls without new chunks from rebuilding them again.
                if (_applyingDataList.Count > 0 && _updatePaintLines)
                {
                    XDataPaintLines = await CalculateXDataPaintLinesAsync(_applyingDataList);
                    _updatePaintLines = false;
                }
            }
            catch (Exception ex)
            {
                // The failure time is UTC shifted by the configured offset, the same clock used
                // for the refresh timers in SetPolylineVisibility.
                var catpionText = string.Format("{0} : Failed  : RenderXData [{1}].",
                    DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(catpionText, string.Format("{0} : Exception : {1}.", catpionText, ex.ToString()));
            }
            finally
            {
                // StopThreadLog also runs when a start handle was obtained even if the logging
                // flag was turned off during the call.
                if (CurrentStatus.TemporaryLogAll || CAPTURE_INT1 != 0)
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StopThreadLog(CAPTURE_INT1, CAPTURE_INT2, "RenderXData", CODE_FILE, true);
            }
        }
        /// <summary>
        /// SetPolylineVisibility
        /// </summary>
        private async Task SetPolylineVisibility(bool bypass = false)
        {
            // Same thread-log bracket as RenderXData, counted by its own static counter. The
            // method contains no await, so it runs to the end on the calling thread before its
            // Task completes.
            int CAPTURE_INT1 = 0;
            int CAPTURE_INT2 = FlightDisplayViewModel.callSPV;
            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    FlightDisplayViewModel.callSPV ++;
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StartThreadLog(out CAPTURE_INT1, CAPTURE_INT2, "SetPolylineVisibility", CODE_FILE, true);
                }
                // The busy flag stays set while filtering and is cleared both at the end of the
                // re-center branch and in finally.
                SetPolylineVisibilityAsyc = true;
                int maxPoly = 0;
                // Shared timestamp for the cache period and the five-second refresh checks.
                var timeNow = DateTime.UtcNow + CurrentStatus.UTCOffset;
                // when reCenter
                if (_screenMotion == E_ScreenMotion.MoveToReCenter && ReCenterActivated)
                {
                    // The visible box is the min and max latitude and longitude of the screen
                    // locations. An empty MapScreenLocations makes Min throw, which lands in the
                    // catch and is logged.
                    var minLat = MapScreenLocations.Min(a => a.Latitude);
                    var maxLat = MapScreenLocations.Max(a => a.Latitude);
                    var minLng = MapScreenLocations.Min(a => a.Longitude);
                    var maxLng = MapScreenLocations.Max(a => a.Longitude);
                    // dynamic polyLines caching
                    if (!_dynamicCacheRunning)
                    {
                        // The dynamic cache refresh starts once at least _dynamicCacheRate seconds
                        // have passed since _dynamicCacheTime, and only when no refresh is already
                        // running. The call is not awaited.
                        var dynamicCachePeriod = timeNow - _dynamicCacheTime;
                        if (dynamicCachePeriod.TotalSeconds >= _dynamicCacheRate)
                            RefreshDynamicPaintDataCacheAync();
                    }
                    // when more than 5 seconds from lst paint
                    if ((minLat != lastMinLat || minLng != lastMinLng || HistPaintLines1.Count != countHistPaintLines1) ||
                        (timeNow - _maxPaintRefreshDataTime).TotalSeconds > 5)
                    {
                        // Only the minimum corner and the history line count are compared above. A
                        // change to only the maxima is picked up by the five-second timeout.
                        lastMinLat = minLat;
                        lastMaxLat = maxLat;
                        lastMinLng = minLng;
                        lastMaxLng = maxLng;
                        countHistPaintLines1 = HistPaintLines1.Count;
                        var filteredPolylines = new List<Polyline>();
                        foreach (var polyline in HistPaintLines1)
                        {
                            // A line passes at once if any vertex lies strictly inside the box. A
                            // vertex exactly on an edge does not count here.
                            var anyLocation = false;
                            foreach (var location in polyline.Locations)
                                if (location.Latitude > minLat && location.Latitude < maxLat &&
                                    location.Longitude > minLng && location.Longitude < maxLng)
                                {
                                    anyLocation = true;
                                    break;
                                }

                            // With no vertex inside, a segment is dropped only when both ends lie
                            // beyond the same edge; any other segment keeps the line. Example:
                            // with the box lat 10..12 and lng 0..10, a segment from (9, 5) to (13,
                            // 5) has no vertex inside but crosses the box, so the line is kept.
                            if (!anyLocation)
                                for (int pointIndex = 1; pointIndex < polyline.Locations.Count; pointIndex++)
                                {
                                    var point = polyline.Locations[pointIndex - 1];
                                    var point1 = polyline.Locations[pointIndex];
                                    if (point.Latitude < minLat && point1.Latitude < minLat)
                                        continue;
                                    else if (point.Latitude > maxLat && point1.Latitude > maxLat)
                                        continue;
                                    else if (point.Longitude < minLng && point1.Longitude < minLng)
                                        continue;
                                    else if (point.Longitude > maxLng && point1.Longitude > maxLng)
                                        continue;
                                    else
                                    {
                                        anyLocation = true;
                                        break;
                                    }
                                }
                            if (anyLocation)
                            {
                                filteredPolylines.Add(polyline);
                                maxPoly ++;
                            }
                            // At zoom at or below the cache zoom, the scan stops after the 61st
                            // kept line.
                            if (_zoomLevelTarget <= _cacheZoomLevel && maxPoly > 60)
                                break;
                        }
                        // IncPolygonLines filter
                        var filteredIncPolygonLines = IncPolygonLines.
                            Where(a => a.Locations.Any(b => (b.Latitude > minLat && b.Latitude < maxLat && b.Longitude > minLng && b.Longitude < maxLng))).
                            ToList();
                        // ExcPolygonLines filter
                        var filteredExcPolygonLines = ExcPolygonLines.
                            Where(a => a.Locations.Any(b => (b.Latitude > minLat && b.Latitude < maxLat && b.Longitude > minLng && b.Longitude < maxLng))).
                            ToList();

                        // Dispatcher.Invoke runs the collection swap on the UI thread and waits
                        // for it to finish. Each shown list is cleared and then refilled, so it
                        // ends up holding exactly the filtered set.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            _castDispatherHistPaintLines.Clear();
                            _castDispatherHistPaintLines.AddRange(filteredPolylines);
                            _castDispatherIncPolygonLines.Clear();
                            _castDispatherIncPolygonLines.AddRange(filteredIncPolygonLines);
                            _castDispatherExcPolygonLines.Clear();
                            _castDispatherExcPolygonLines.AddRange(filteredExcPolygonLines);
                        });

                        // Inclusion and exclusion lines above are matched by a vertex inside the
                        // box only, with no segment test and no cap.
                        _maxPaintRefreshDataTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                    SetPolylineVisibilityAsyc = false;
                }
                else
                {
                    // On the first call, the reference point is the current tracked position, so
                    // distance starts at zero.
                    _lastLocation = _lastLocation ?? new MapControl.Location()
                    { Longitude = MainControlService.CurrentStatus.TrackingData.Longitude.UserValue, Latitude = MainControlService.CurrentStatus.TrackingData.Latitude.UserValue };
                    var prevNewLocation = new GeoCoordinate(_lastLocation.Latitude, _lastLocation.Longitude);
                    var newLocation = new GeoCoordinate(MainControlService.CurrentStatus.TrackingData.Latitude.UserValue, MainControlService.CurrentStatus.TrackingData.Longitude.UserValue);
                    // The clip range is the zoom distance scaled by 0.11 times (26 minus zoom),
                    // with a floor of 225. Example: zoom 16 and a zoom distance of 200 give 200 ×
                    // 0.11 × 10 = 220, which is raised to 225.
                    var clipedScreenRange = GetDistanceByZoomLevel(_zoomLevelTarget) * 0.11 * (22 - _zoomLevelTarget + 4);
                    // GeoCoordinate.GetDistanceTo returns the distance in meters between the last
                    // reference point and the current position.
                    var distance = prevNewLocation.GetDistanceTo(newLocation);
                    if (clipedScreenRange < 225)
                        clipedScreenRange = 225;
                    // Movement triggers a refresh when the distance is at least 1.25 times the
                    // range. At the 225 floor that is 281.25 m. A zoom change, the bypass argument
                    // or more than five seconds since the last refresh also trigger one.
                    if ((distance * 0.8 >= clipedScreenRange || _zoomLevelTargetPrevious != _zoomLevelTarget || bypass) ||
                        (timeNow - _maxPaintRefreshDataTime).TotalSeconds > 5)
                    {
                        // The reference point moves to the current position, so the next distance
                        // is measured from here.
                        _maxPaintRefreshDataTime = timeNow;
                        _zoomLevelTargetPrevious = _zoomLevelTarget;
                        _lastLocation.Longitude = MainControlService.CurrentStatus.TrackingData.Longitude.UserValue;
                        _lastLocation.Latitude = MainControlService.CurrentStatus.TrackingData.Latitude.UserValue;
                        var currLatitude = _lastLocation.Latitude;
                        var currLongitude = _lastLocation.Longitude;
                        var filteredPolylines = new List<Polyline>();
                        // A history line is kept when any of its segments lies within 2.55 times
                        // the clip range of the reference point (573.75 at the 225 floor). A line
                        // with fewer than two locations has no segment and is never kept.
                        foreach (var polyline in HistPaintLines1)
                        {
                            for (int index = 0; index < polyline.Locations.Count - 1; index++)
                            {
                                var point = polyline.Locations[index];
                                var point1 = polyline.Locations[index + 1];
                                if (DistanceFromPointToLineSegment(_lastLocation.Latitude, _lastLocation.Longitude, point.Latitude, point.Longitude, point1.Latitude, point1.Longitude) <= clipedScreenRange * 2.55)
                                {
                                    filteredPolylines.Add(polyline);
                                    maxPoly++;
                                    break;
                                }
                            }
                            // Here the 61-line cap applies one zoom level higher than in the
                            // re-center branch.
                            if (_zoomLevelTarget <= _cacheZoomLevel + 1 && maxPoly > 60)
                                break;
                        }
                        var filteredIncPolygonLines = new List<Polyline>();
                        var filteredExcPolygonLines = new List<Polyline>();
                        maxPoly = 0;
                        // At zoom at or below the cache zoom plus one, this loop leaves on its
                        // first line, so no inclusion lines are shown. The visible hull is emptied
                        // first unless its count matches the stored hull's count. At higher zoom,
                        // each line goes through the distance test.
                        foreach (var polyline in IncPolygonLines)
                        {

                            // When the hull count exceeds CAPTURE_INT_COUNT, at low zoom the
                            // visible hull is cleared once and then kept unchanged while its count
                            // matches the stored one; at higher zoom the visible hull is
                            // cleared.
                            if (permVisibleIncConvexHull.Count > CAPTURE_INT_COUNT)
                            {
                                if (_zoomLevelTarget <= _cacheZoomLevel + 1)
                                {
                                    // same polygon no change in previus moved
                                    if (visibleIncConvexHull.Count == permVisibleIncConvexHull.Count)
                                        break;
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        visibleIncConvexHull.Clear();
                                    });
                                    break;
                                }
                                else if (visibleIncConvexHull.Count != 0)
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        // The visible hull is emptied so that boundary lines are
                                        // shown at this zoom.
                                        visibleIncConvexHull.Clear();
                                    });
                            }
                            else
                            {
                                if (_zoomLevelTarget <= _cacheZoomLevel + 1)
                                {
                                    // same polygon no change in previus moved
                                    if (visibleIncConvexHull.Count == permVisibleIncConvexHull.Count)
                                        break;
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        visibleIncConvexHull.Clear();
                                    });
                                    break;
                                }

                            }
                            maxPoly++;
                            // Same segment-distance test as for history lines; the first close
                            // segment adds the line.
                            for (int index = 0; index < polyline.Locations.Count - 1; index++)
                            {
                                var point = polyline.Locations[index];
                                var point1 = polyline.Locations[index + 1];
                                if (DistanceFromPointToLineSegment(_lastLocation.Latitude, _lastLocation.Longitude, point.Latitude, point.Longitude, point1.Latitude, point1.Longitude) <= clipedScreenRange * 2.55)
                                {
                                    filteredIncPolygonLines.Add(polyline);
                                    break;
                                }
                            }
                        }
                        // calc filteredExcPolygonLines
                        maxPoly = 0;
                        // At low zoom this loop also adds no lines. Unlike the inclusion loop,
                        // when the stored hull count is at or below CAPTURE_INT_COUNT it stops
                        // without touching the visible hull.
                        foreach (var polyline in ExcPolygonLines)
                        {
                            if (permVisibleExcConvexHull.Count > CAPTURE_INT_COUNT)
                            {
                                if (_zoomLevelTarget <= _cacheZoomLevel + 1)
                                {
                                    // same polygon no change in previus moved
                                    if (visibleExceConvexHull.Count == permVisibleExcConvexHull.Count)
                                        break;
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        visibleExceConvexHull.Clear();
                                    });
                                    break;
                                }
                                else if (visibleExceConvexHull.Count != 0)
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        visibleExceConvexHull.Clear();
                                    });
                            }
                            else if (_zoomLevelTarget <= _cacheZoomLevel + 1)
                                break;
                            for (int index = 0; index < polyline.Locations.Count - 1; index++)
                            {
                                var point = polyline.Locations[index];
                                var point1 = polyline.Locations[index + 1];
                                if (DistanceFromPointToLineSegment(_lastLocation.Latitude, _lastLocation.Longitude, point.Latitude, point.Longitude, point1.Latitude, point1.Longitude) <= clipedScreenRange * 2.55)
                                {
                                    filteredExcPolygonLines.Add(polyline);
                                    break;
                                }
                            }
                        }

                        // The three shown lists are replaced even when a filtered list is empty,
                        // which removes lines that are now out of range.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            _castDispatherHistPaintLines.Clear();
                            _castDispatherHistPaintLines.AddRange(filteredPolylines);
                            _castDispatherIncPolygonLines.Clear();
                            _castDispatherIncPolygonLines.AddRange(filteredIncPolygonLines);
                            _castDispatherExcPolygonLines.Clear();
                            _castDispatherExcPolygonLines.AddRange(filteredExcPolygonLines);
                        });

                    }
                }
            }
            catch (Exception ex)
            {
                var catpionText = string.Format("{0} : Failed  : SetPolylineVisibility [{1}].",
                    DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(catpionText, string.Format("{0} : Exception : {1}.", catpionText, ex.ToString()));
            }
            finally
            {
                // Clearing the busy flag here also covers exceptions and both branches.
                SetPolylineVisibilityAsyc = false;
                if (CurrentStatus.TemporaryLogAll || CAPTURE_INT1 != 0)
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StopThreadLog(CAPTURE_INT1, CAPTURE_INT2, "SetPolylineVisibility", CODE_FILE, true);
            }
        }
        /// <summary>
        /// Groups the given polylines into one LogDataBox per distinct LogDataId, in the order each
        /// id first appears. An empty input yields an empty list.
        /// </summary>
        public async Task<List<LogDataBox>> TranformToLogDataBoxFormat(ObservableCollection<Polyline> allPolylineList)
        {
            int CAPTURE_INT1 = 0;
            int CAPTURE_INT2 = FlightDisplayViewModel.callTTLDBF;
            var LogDataBoxList = new List<LogDataBox>();
            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    FlightDisplayViewModel.callTTLDBF += 1;
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StartThreadLog(out CAPTURE_INT1, CAPTURE_INT2, "TranformToLogDataBoxFormat", CODE_FILE, true);
                }
                // Through ConfigureAwait(false), the grouping after the short delay does not
                // resume on the captured context, such as the UI thread.
                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);

                var LogDataIdList = allPolylineList.Select(a => a.LogDataId).Distinct().ToList();
                foreach (var logDataId in LogDataIdList)
                {
                    // Each id scans the full input again, so the work grows with ids times
                    // polylines.
                    var polylineList = allPolylineList.Where(a => a.LogDataId.Equals(logDataId)).ToList();
                    if (polylineList != null && polylineList.Count > 0)
                    {
                        var logDataBox = new LogDataBox() { LogDataId = logDataId };
                        // The box's outline comes from SetConcavePolyLocations over that id's
                        // polylines, and the polylines themselves are kept in the box.
                        logDataBox.Locations = SetConcavePolyLocations(polylineList);
                        logDataBox.Polylines.AddRange(polylineList);
                        LogDataBoxList.Add(logDataBox);
                    }
                }
            }
            catch (Exception ex)
            {
                var catpionText = string.Format("{0} : Failed  : TranformToLogDataBoxFormat [{1}].",
                    DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(catpionText, string.Format("{0} : Exception : {1}.", catpionText, ex.ToString()));
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || CAPTURE_INT1 != 0)
                    Fentenor.Plugin.Infrastructure.Services.LoggingService.StopThreadLog(CAPTURE_INT1, CAPTURE_INT2, "TranformToLogDataBoxFormat", CODE_FILE, true);
            }
            // The list is created before the try, so after an exception the boxes built so far are
            // still returned.
            return LogDataBoxList;
        }
    }
}
