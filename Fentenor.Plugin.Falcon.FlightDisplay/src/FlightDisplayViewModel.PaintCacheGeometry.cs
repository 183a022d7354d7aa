/*
 * Builds and tests the map geometry behind the flight display's cached historical paint. It turns
 * a swath line into five connected polylines and computes centers and distances on the sphere. It
 * also decides, by treating latitude and longitude as flat y/x coordinates, whether a log data box
 * overlaps an enlarged copy of the visible map area. The results drive which boxes sit in
 * _onScreenList or _offScreenList and which polylines land in HistPaintLines1, which
 * GetAllPaintLines hands to a paint event. Many methods catch every exception, log it through
 * LoggingService and return a default, so callers see empty or false results rather than
 * exceptions.
 */
using MapControl;
using Unity;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Private Methods

        /// <summary>
        /// Converts Historical Swathline points to PolyLines
        /// </summary>
        private (Polyline polylineLeft, Polyline polylineLeftExtension, Polyline polylineMiddle, Polyline polylineRightExtension, Polyline polylineRight) Extendx10SwathLineToPolyLineSet(SwathLine SL)
        {
            // All five polylines get empty location lists before the try block, so the caller
            // always receives five non-null polylines; if an exception is thrown part way, the
            // ones not yet filled are returned empty.
            Polyline polylineLeft = new Polyline { Locations = new LocationCollection() };
            Polyline polylineLeftExtension = new Polyline { Locations = new LocationCollection() };
            Polyline polylineMiddle = new Polyline { Locations = new LocationCollection() };
            Polyline polylineRightExtension = new Polyline { Locations = new LocationCollection() };
            Polyline polylineRight = new Polyline { Locations = new LocationCollection() };

            try
            {
                // The same extension value is used twice: once as is for the short extensions, and
                // multiplied by ten in the second ExtendLine2 call for the outer segments. The
                // extended ends come back through RadianToDegree before use, while the original
                // swath points use each coordinate's UserValue.
                double swathLineExtension = MainControlService.MappingSetupModel.SwathLineExtension.Value;

                (double A_Lat, double A_Long, double B_Lat, double B_Long) = TrackingData.ExtendLine2(SL.A_Latitude.Value, SL.A_Longitude.Value, SL.B_Latitude.Value, SL.B_Longitude.Value, swathLineExtension);

                //Left extension (Lat/Long)
                polylineLeftExtension.Locations.Add(new MapControl.Location(TrackingData.RadianToDegree(A_Lat), TrackingData.RadianToDegree(A_Long)));
                // The left extension runs from the extended A end back to point A, so its last
                // point is the first point of the middle line.
                polylineLeftExtension.Locations.Add(new MapControl.Location(SL.A_Latitude.UserValue, SL.A_Longitude.UserValue));

                //Middle line locations (Lat/Long)
                polylineMiddle.Locations.Add(new MapControl.Location(SL.A_Latitude.UserValue, SL.A_Longitude.UserValue));
                // The middle segment is the swath line itself; it shares point A with the left
                // extension and point B with the right extension, so the three pieces form one
                // continuous path.
                polylineMiddle.Locations.Add(new MapControl.Location(SL.B_Latitude.UserValue, SL.B_Longitude.UserValue));

                // Right extension
                polylineRightExtension.Locations.Add(new MapControl.Location(SL.B_Latitude.UserValue, SL.B_Longitude.UserValue));
                // Mirrors the left extension: from point B out to the once-extended B end.
                polylineRightExtension.Locations.Add(new MapControl.Location(TrackingData.RadianToDegree(B_Lat), TrackingData.RadianToDegree(B_Long)));

                (double A_Lat_x10, double A_Long_x10, double B_Lat_x10, double B_Long_x10) = TrackingData.ExtendLine2(SL.A_Latitude.Value, SL.A_Longitude.Value, SL.B_Latitude.Value, SL.B_Longitude.Value, swathLineExtension * 10.0);

                // polylineLeft starts at the ten-times B end and finishes at the once-extended B
                // end, so it continues outward from where polylineRightExtension stops.
                polylineLeft.Locations.Add(new MapControl.Location(TrackingData.RadianToDegree(B_Lat_x10), TrackingData.RadianToDegree(B_Long_x10)));
                polylineLeft.Locations.Add(new MapControl.Location(TrackingData.RadianToDegree(B_Lat), TrackingData.RadianToDegree(B_Long)));

                //Right Line locations (Lat/Long)
                polylineRight.Locations.Add(new MapControl.Location(TrackingData.RadianToDegree(A_Lat), TrackingData.RadianToDegree(A_Long)));
                // polylineRight runs from the once-extended A end out to the ten-times A end,
                // continuing outward from where polylineLeftExtension starts.
                polylineRight.Locations.Add(new MapControl.Location(TrackingData.RadianToDegree(A_Lat_x10), TrackingData.RadianToDegree(A_Long_x10)));

            }
            catch (Exception ex)
            {
                // The log text combines the current UTC time shifted by CurrentStatus.UTCOffset,
                // the method name and CODE_FILE, and the full exception text is appended to it.
                // Every catch block in this class follows the same pattern.
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : Extendx10SwathLineToPolyLineSet [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }

            return (polylineLeft, polylineLeftExtension, polylineMiddle, polylineRightExtension, polylineRight);
        }
        private bool CanExecute()
        {
            return true;
        }
        /// <summary>
        /// Finds the center by turning each point into a unit vector on a sphere, averaging the
        /// vectors and converting the mean back to latitude and longitude. This avoids the errors
        /// of plain coordinate averaging near the antimeridian. Example: (0,0) and (0,90) give
        /// x=0.5, y=0.5, z=0, so the longitude is atan2(0.5,0.5)=45 and the latitude is
        /// atan2(0,0.707)=0, which yields (0,45).
        /// </summary>
        public MapControl.Location CalculateCenterOfPolyline(LocationCollection locationList)
        {
            MapControl.Location centerLocation = new MapControl.Location();
            try
            {
                double x = 0, y = 0, z = 0;

                foreach (var geoCoord in locationList)
                {
                    double latitude = geoCoord.Latitude * Math.PI / 180;
                    double longitude = geoCoord.Longitude * Math.PI / 180;

                    x += Math.Cos(latitude) * Math.Cos(longitude);
                    y += Math.Cos(latitude) * Math.Sin(longitude);
                    z += Math.Sin(latitude);
                }

                // With an empty list the total is zero, so the double divisions produce NaN
                // components instead of throwing.
                int total = locationList.Count;

                x = x / total;
                y = y / total;
                z = z / total;

                // The magnitude of the averaged vector is not used; only its direction matters, so
                // latitude comes from z against the horizontal length sqrt(x²+y²).
                double centralLongitude = Math.Atan2(y, x);
                double centralSquareRoot = Math.Sqrt(x * x + y * y);
                double centralLatitude = Math.Atan2(z, centralSquareRoot);

                centerLocation = new MapControl.Location(centralLatitude * 180 / Math.PI, centralLongitude * 180 / Math.PI);
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : CalculateCenterOfPolyline [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }

            return centerLocation;
        }

        /// <summary>
        /// Great-circle distance by the spherical law of cosines. It returns kilometres when
        /// IsMetric is set and nautical miles otherwise; identical points, and any failure, give 0.
        /// </summary>
        private double CalculateDistanceBetween2Locations(MapControl.Location location1, MapControl.Location location2)
        {
            double distance = 0;
            try
            {
                // For identical points the calculation is skipped entirely, so Acos is never
                // evaluated on a cosine that rounding could push just above 1.
                if ((location1.Latitude != location2.Latitude) || (location1.Longitude != location2.Longitude))
                {
                    double theta = location1.Longitude - location2.Longitude;
                    double dist = Math.Sin(TrackingData.DegreeToRadian(location1.Latitude)) * Math.Sin(TrackingData.DegreeToRadian(location2.Latitude)) + Math.Cos(TrackingData.DegreeToRadian(location1.Latitude)) * Math.Cos(TrackingData.DegreeToRadian(location2.Latitude)) * Math.Cos(TrackingData.DegreeToRadian(theta));
                    dist = Math.Acos(dist);
                    dist = TrackingData.RadianToDegree(dist);
                    // The central angle in degrees times 60 gives nautical miles (one arc minute
                    // each), and times 1.1515 converts that to statute miles. Example: points 1°
                    // apart on a meridian give 60 × 1.1515 = 69.09 miles.
                    dist = dist * 60 * 1.1515;

                    // Continuing the example, metric gives 69.09 × 1.609344 ≈ 111.2 km, and the
                    // other branch gives 69.09 × 0.8684 ≈ 60.0, which is back in nautical miles.
                    if (IsMetric)
                    {
                        dist = dist * 1.609344;
                    }
                    else
                    {
                        dist = dist * 0.8684;
                    }

                    distance = dist;
                }
            }

            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : CalculateDistanceBetween2Locations [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }

            return distance;
        }

        private double ToRadians(double degrees)
        {
            return degrees * DegToRad;
        }

        /// <summary>
        /// Haversine form of the great-circle distance, which stays well conditioned for very close
        /// points. The deltas are taken in degrees and converted, and the latitudes themselves are
        /// converted for the cosine terms.
        /// </summary>
        private double HaversineDistance(double lat1, double lon1, double lat2, double lon2)
        {
            double dLat = ToRadians(lat2 - lat1);
            double dLon = ToRadians(lon2 - lon1);

            lat1 = ToRadians(lat1);
            lat2 = ToRadians(lat2);

            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Sin(dLon / 2) * Math.Sin(dLon / 2) * Math.Cos(lat1) * Math.Cos(lat2);
            // c is the central angle in radians, so the result is in whatever length unit
            // EarthsRadius is expressed in.
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));

            return EarthsRadius * c;
        }

        /// <summary>
        /// Expects metres and returns kilometres or statute miles; for example, 5000 m gives 5.0
        /// km, or 5000 / 1609.34 ≈ 3.107 miles.
        /// </summary>
        private double ConvertDistance(double distanceInMeters, bool isMetric)
        {
            if (isMetric)
            {
                return distanceInMeters / 1000.0;
            }
            return distanceInMeters / 1609.34;
        }
        /// <summary>
        /// Merges newly visible log data boxes and the active data's polylines into
        /// HistPaintLines1. Boxes whose polylines are added move from the off-screen list to the
        /// on-screen list. It makes the first paint layer visible when anything was added.
        /// removeList is not read here.
        /// </summary>
        private void UpdateDynamicPaintDataCache(List<LogDataBox> addList, List<LogDataBox> removeList, List<Polyline> polylines, bool removeActiveData)
        {
            try
            {
                bool doRender = false;

                if (addList != null && addList.Count > 0)
                {
                    foreach (var x in addList)
                    {
                        // A box is skipped when any polyline already in HistPaintLines1 carries
                        // its LogDataId. This keeps repeated calls from painting the same box
                        // twice, and a skipped box stays in whichever list it was already in.
                        if (!HistPaintLines1.Any(a => a.LogDataId.Equals(x.LogDataId)))
                        {
                            foreach (var paintLine in x.Polylines)
                            {
                                HistPaintLines1.Add(paintLine);
                            }

                            _onScreenList.Add(x);
                            _offScreenList.Remove(x);
                        }
                    }
                    // doRender is set whenever addList is non-empty, even if every box in it was
                    // skipped as a duplicate.
                    doRender = true;
                }

                // The active polylines are merged only once per clear cycle. _activeCacheRendered
                // stays true until ClearHistoricalPaintLines resets it.
                if (_activeCacheRendered == false)
                {
                    if (polylines != null && polylines.Count > 0)
                    {
                        foreach (var x in polylines)
                        {
                            HistPaintLines1.Add(x);
                        }

                        // After copying into HistPaintLines1, the active box's own polyline list
                        // is emptied, so its lines live only in the paint cache from then on.
                        _activeLogDataBox.Polylines.Clear();
                        removeActiveData = true;
                        _activeCacheRendered = true;
                        doRender = true;
                    }
                }

                // The layer is only switched from Collapsed to Visible here, never hidden, so a
                // layer hidden another way stays hidden.
                if (doRender && HistPaint1Visibility == Visibility.Collapsed)
                {
                    HistPaint1Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateDynamicPaintDataCache [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }
        }
        /// <summary>
        /// Repaints every off-screen box, and in dynamic mode the active box too, by passing
        /// polylines to ManageHistPaintLines. In dynamic mode a single polyline is built from each
        /// box's raw Locations. Otherwise each box's stored Polylines are passed through.
        /// </summary>
        private void RenderAllHistPaintData(bool dynamicCache)
        {
            try
            {
                if (_offScreenList != null && _offScreenList.Count > 0)
                {
                    foreach (var x in _offScreenList)
                    {
                        if (dynamicCache)
                        {
                            // Boxes with no locations are skipped in dynamic mode. Each polyline
                            // built here is tagged with the active log data's Id.
                            if (x.Locations.Count > 0)
                            {
                                Polyline polyline = new Polyline { Locations = new LocationCollection(), LogDataId = MainControlService.ActiveLogData.Id };
                                polyline.Locations.AddRange(x.Locations);
                                ManageHistPaintLines(polyline);
                            }
                        }
                        else
                        {
                            foreach (var paintLine in x.Polylines)
                            {
                                ManageHistPaintLines(paintLine);
                            }
                        }
                    }
                    // The flag is set once the off-screen loop finishes, even if every box was
                    // skipped as empty.
                    _allHistCacheRendered = true;
                }

                // The active box is handled only in dynamic mode, and only when both the box and
                // its Locations exist.
                if (dynamicCache && _activeLogDataBox != null && _activeLogDataBox.Locations != null)
                {
                    if (_activeLogDataBox.Locations.Count > 0)
                    {
                        Polyline polyline = new Polyline { Locations = new LocationCollection(), LogDataId = MainControlService.ActiveLogData.Id };
                        polyline.Locations.AddRange(_activeLogDataBox.Locations);
                        ManageHistPaintLines(polyline);
                    }

                    _allHistCacheRendered = true;
                }
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : RenderAllHistPaintData [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }
        }
        /// <summary>
        /// Collects on-screen boxes whose outline no longer overlaps the enlarged view and that are
        /// not already in the off-screen list. On failure it returns the boxes gathered up to that
        /// point.
        /// </summary>
        private async Task<List<LogDataBox>> CreateDynamicRemoveListAsync()
        {
            var returnData = new List<LogDataBox>();

            try
            {
                // The short delay lets the view settle. ConfigureAwait(false) lets the rest of the
                // method continue on a thread-pool thread instead of the captured context.
                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);

                // Both lists are copied first, so the loop works on snapshots even if the
                // originals change during the check.
                var onList = _onScreenList.ToList();
                var offList = _offScreenList.ToList();

                var mapScreenLocations = calcExpandedBoxLocations();

                foreach (var x in onList)
                {
                    bool remove = !IntersectingPoly(mapScreenLocations, x.Locations);
                    if (remove)
                    {
                        // The off-screen check compares LogDataId, not object references, so a
                        // different box object with the same Id also prevents removal.
                        if (!offList.Exists(a => a.LogDataId.Equals(x.LogDataId)))
                        {
                            returnData.Add(x);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : CreateDynamicRemoveListAsync [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }
            return returnData;
        }

        /// <summary>
        /// Returns true when the active log data box lies completely outside the enlarged view. An
        /// exception, for example a missing active box, is logged and gives false.
        /// </summary>
        private async Task<bool> RemoveActiveDataAsync()
        {
            bool returnData = false;
            try
            {
                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);

                var mapScreenLocations = calcExpandedBoxLocations();

                if (!IntersectingPoly(mapScreenLocations, _activeLogDataBox.Locations))
                {
                    returnData = true;
                }

            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : RemoveActiveDataAsync [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }
            return returnData;
        }

        // Method to check if any part of the Polygon 1 overlaps with any part of Polygon 2
        public bool IntersectingPoly(IList<MapControl.Location> screenBox, IList<MapControl.Location> logDataBox)
        {
            try
            {
                // Needs at least three points on each side to form an area. Both lists are read as
                // closed rings, with the last point joined back to the first.
                if (screenBox.Count < 3 || logDataBox.Count < 3)
                {
                    return false; // Not enough points to form polygons
                }

                // Check if bounding boxes of the two polygons intersect
                if (!DoBoundingBoxesIntersect(screenBox, logDataBox))
                {
                    return false; // Polygons cannot overlap if their bounding boxes don't intersect
                }

                // Check if any points of screenBox are inside logDataBox
                foreach (var point in screenBox)
                {
                    // A screen vertex inside the log box catches the case where the view sits
                    // partly or wholly inside the data.
                    if (IsPointInPolygon(point, logDataBox))
                    {
                        return true;
                    }
                }

                // Check if any edges of screenBox intersect with any edges of logDataBox
                for (int i = 0; i < screenBox.Count; i++)
                {
                    // The modulo wraps the last vertex back to index 0, so the closing edge is
                    // tested too.
                    int nextIdx = (i + 1) % screenBox.Count;
                    var p1 = screenBox[i];
                    var p2 = screenBox[nextIdx];

                    // Edge crossings catch overlaps where neither shape has a vertex inside the
                    // other, such as two long rectangles laid across each other.
                    if (DoLineSegmentsIntersect(p1, p2, logDataBox))
                    {
                        return true;
                    }
                }

                // Check if any points of logDataBox are inside screenBox
                foreach (var point in logDataBox)
                {
                    // This last test catches a log box lying wholly inside the screen box, which
                    // has no crossing edges and no screen vertex inside it.
                    if (IsPointInPolygon(point, screenBox))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : IntersectingPoly [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }
            return false; // No intersections found
        }

        /// <summary>
        /// Computes the min/max latitude and longitude of each list and reports overlap on both
        /// axes. Touching extents count as overlapping because the comparisons use &gt;=. Example:
        /// longitudes 0..2 and 2..4 give 2 &gt;= 2 and 4 &gt;= 0, so that axis intersects.
        /// </summary>
        private bool DoBoundingBoxesIntersect(IList<MapControl.Location> polygon1, IList<MapControl.Location> polygon2)
        {
            bool doIntersect = false;
            try
            {
                // Calculate bounding boxes (min/max longitude and latitude)
                double maxLongitude1 = double.MinValue, maxLatitude1 = double.MinValue;
                double minLongitude1 = double.MaxValue, minLatitude1 = double.MaxValue;
                double maxLongitude2 = double.MinValue, maxLatitude2 = double.MinValue;
                double minLongitude2 = double.MaxValue, minLatitude2 = double.MaxValue;

                foreach (var point in polygon1)
                {
                    maxLongitude1 = Math.Max(maxLongitude1, point.Longitude);
                    maxLatitude1 = Math.Max(maxLatitude1, point.Latitude);
                    minLongitude1 = Math.Min(minLongitude1, point.Longitude);
                    minLatitude1 = Math.Min(minLatitude1, point.Latitude);
                }

                foreach (var point in polygon2)
                {
                    maxLongitude2 = Math.Max(maxLongitude2, point.Longitude);
                    maxLatitude2 = Math.Max(maxLatitude2, point.Latitude);
                    minLongitude2 = Math.Min(minLongitude2, point.Longitude);
                    minLatitude2 = Math.Min(minLatitude2, point.Latitude);
                }

                // Check if bounding boxes overlap
                bool longitudeIntersect = maxLongitude1 >= minLongitude2 && maxLongitude2 >= minLongitude1;
                // With an empty list the max values stay at double.MinValue and the min values at
                // double.MaxValue, so the comparison yields false.
                bool latitudeIntersect = maxLatitude1 >= minLatitude2 && maxLatitude2 >= minLatitude1;

                doIntersect = longitudeIntersect && latitudeIntersect;
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : DoBoundingBoxesIntersect [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }
            return doIntersect;
        }

        /// <summary>
        /// Builds a rectangle twice the size of the visible map area, centered on the average of
        /// MapScreenLocations and at least 0.015° on each side. There is no try/catch here, so an
        /// empty MapScreenLocations makes Average throw, and the callers' catch blocks handle it.
        /// </summary>
        private List<MapControl.Location> calcExpandedBoxLocations()
        {
            double avgLat = MapScreenLocations.Average(loc => loc.Latitude);
            double avgLon = MapScreenLocations.Average(loc => loc.Longitude);

            double minLat = MapScreenLocations.Min(loc => loc.Latitude);
            double maxLat = MapScreenLocations.Max(loc => loc.Latitude);
            double minLon = MapScreenLocations.Min(loc => loc.Longitude);
            double maxLon = MapScreenLocations.Max(loc => loc.Longitude);

            double heightDeg = maxLat - minLat; // Height in deg lat
            double widthDeg = maxLon - minLon;  // Width in deg lon

            // Ensure that the height and width are at least 1 mile
            double expandedHeightDeg = Math.Max(heightDeg * 2, 0.015); // Approx 1 mile
            double expandedWidthDeg = Math.Max(widthDeg * 2, 0.015);   // Approx 1 mile

            // Calculate expanded coordinates
            double newMinLat = avgLat - (expandedHeightDeg / 2);
            double newMaxLat = avgLat + (expandedHeightDeg / 2);
            double newMinLon = avgLon - (expandedWidthDeg / 2);
            double newMaxLon = avgLon + (expandedWidthDeg / 2);

            // Corners go southwest, southeast, northeast, northwest, which is counter-clockwise
            // with longitude as x, so consecutive pairs form the rectangle's edges.
            List<MapControl.Location> returnData = new List<MapControl.Location>
            {
                new MapControl.Location { Latitude = newMinLat, Longitude = newMinLon },
                new MapControl.Location { Latitude = newMinLat, Longitude = newMaxLon },
                new MapControl.Location { Latitude = newMaxLat, Longitude = newMaxLon },
                new MapControl.Location { Latitude = newMaxLat, Longitude = newMinLon }
            };

            return returnData;
        }

        /// <summary>
        /// Tests one segment against every edge of the ring, including the closing edge from the
        /// last vertex to the first; an empty ring gives false.
        /// </summary>
        private bool DoLineSegmentsIntersect(MapControl.Location p1, MapControl.Location p2, IList<MapControl.Location> polygon)
        {
            try
            {
                int n = polygon.Count;
                for (int i = 0; i < n; i++)
                {
                    int nextIdx = (i + 1) % n;
                    var p3 = polygon[i];
                    var p4 = polygon[nextIdx];

                    if (DoLineSegmentsIntersect(p1, p2, p3, p4))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : DoLineSegmentsIntersect [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }
            return false;
        }

        /// <summary>
        /// Two segments cross when each one's endpoints lie on opposite sides of the other's line.
        /// The side is given by the sign of the cross products.
        /// </summary>
        private bool DoLineSegmentsIntersect(MapControl.Location p1, MapControl.Location p2, MapControl.Location p3, MapControl.Location p4)
        {
            bool intersect = false;
            try
            {
                double det1 = CrossProduct(p3, p4, p3, p1);
                double det2 = CrossProduct(p3, p4, p3, p2);
                double det3 = CrossProduct(p1, p2, p1, p3);
                double det4 = CrossProduct(p1, p2, p1, p4);

                // If det1 and det2 have different signs, and det3 and det4 have different signs, the line segments intersect
                intersect = (det1 * det2 < 0) && (det3 * det4 < 0);
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : DoLineSegmentsIntersect [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }
            return intersect;
        }
        /// <summary>
        /// Returns the z component of the 2D cross product of vector p1→p2 and vector p3→p4, with
        /// longitude as x and latitude as y. It is positive when the second vector turns
        /// counter-clockwise from the first. Example: (1,0) × (0,1) = 1.
        /// </summary>
        private double CrossProduct(MapControl.Location p1, MapControl.Location p2, MapControl.Location p3, MapControl.Location p4)
        {
            try
            {
                double dx1 = p2.Longitude - p1.Longitude;
                double dy1 = p2.Latitude - p1.Latitude;
                double dx2 = p4.Longitude - p3.Longitude;
                double dy2 = p4.Latitude - p3.Latitude;

                return (dx1 * dy2) - (dx2 * dy1);
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : CrossProduct [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }
            return 0;
        }

        /// <summary>
        /// Even-odd ray casting: a ray from the point toward increasing longitude flips the inside
        /// flag for each edge it crosses. Points exactly on an edge may land on either side.
        /// </summary>
        private bool IsPointInPolygon(MapControl.Location point, IList<MapControl.Location> polygon)
        {
            bool inside = false;
            try
            {
                int n = polygon.Count;
                // j trails i by one vertex and starts at the last index, so every edge, including
                // the closing one, is visited once.
                for (int i = 0, j = n - 1; i < n; j = i++)
                {
                    var p1 = polygon[i];
                    var p2 = polygon[j];

                    // The straddle test uses > on both ends, so a vertex exactly at the point's
                    // latitude counts for only one of its two edges. When it holds, the two
                    // latitudes differ, so the division that follows never divides by zero.
                    // Example: point (1,1) in the square (0,0),(0,2),(2,2),(2,0) crosses exactly
                    // one edge and comes out inside.
                    if (((p1.Latitude > point.Latitude) != (p2.Latitude > point.Latitude)) &&
                        (point.Longitude < (p2.Longitude - p1.Longitude) * (point.Latitude - p1.Latitude) / (p2.Latitude - p1.Latitude) + p1.Longitude))
                    {
                        inside = !inside;
                    }
                }
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : IsPointInPolygon [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }
            return inside;
        }


        /// <summary>
        /// Resets all ten paint layers, their counters and the render flags, so the next update
        /// treats everything as unpainted. Layer 1 gets a fresh ConcurrentBag instead of being
        /// cleared in place.
        /// </summary>
        private void ClearHistoricalPaintLines()
        {
            visiblePolylines.Clear();
            visibleConvexHull.Clear();
            visibleExceConvexHull.Clear();

            HistPaintLines1 = new ConcurrentBag<Polyline>();
            HistPaintLines2.Clear();
            HistPaintLines3.Clear();
            HistPaintLines4.Clear();
            HistPaintLines5.Clear();
            HistPaintLines6.Clear();
            HistPaintLines7.Clear();
            HistPaintLines8.Clear();
            HistPaintLines9.Clear();
            HistPaintLines10.Clear();

            _hist1DataCount = 0;
            _hist2DataCount = 0;
            _hist3DataCount = 0;
            _hist4DataCount = 0;
            _hist5DataCount = 0;
            _hist6DataCount = 0;
            _hist7DataCount = 0;
            _hist8DataCount = 0;
            _hist9DataCount = 0;
            _hist10DataCount = 0;

            // Painting restarts with layer 1, and clearing both flags lets
            // UpdateDynamicPaintDataCache merge the active polylines again.
            _activeHistPaintIndex = 1;
            _activeCacheRendered = false;
            _allHistCacheRendered = false;
        }

        /// <summary>
        /// Clears the paint cache and moves every on-screen box back to the off-screen list, so the
        /// next render or update pass treats them all as needing paint again.
        /// </summary>
        private void RefreshMapScreen()
        {
            ClearHistoricalPaintLines();

            if (_onScreenList != null && _onScreenList.Count > 0 && _offScreenList != null)
            {
                // AddRange does no duplicate check, so a box already in the off-screen list is
                // added a second time.
                _offScreenList.AddRange(_onScreenList);
            }

            _onScreenList.Clear();
        }

        /// <summary>
        /// Fills the event's Paint with the location collection of each polyline in
        /// HistPaintLines1. Only layer 1 is consulted, and with a null argument nothing happens.
        /// </summary>
        private void GetAllPaintLines(PaintDataEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            var pointsToPaint = new List<object>();

            if (HistPaintLines1 != null && HistPaintLines1.Count > 0)
            {
                foreach (var x in HistPaintLines1)
                {
                    pointsToPaint.Add(x.Locations);
                }
            }
            e.Paint = pointsToPaint;
        }

        /// <summary>
        /// Returns the axis-aligned bounding box of all points in the given polylines, as four
        /// corners in the order northwest, southwest, southeast, northeast.
        /// </summary>
        private List<MapControl.Location> SetBoxLocations(List<Polyline> polylineList)
        {
            var locationList = new List<MapControl.Location>();

            try
            {
                // The start values are the opposite limits, so the first point sets both min and
                // max. With no points the corners keep these values, so the upper latitude is -90
                // and the lower is 90.
                double lowerLeftLat = 90;
                double upperRightLat = -90;
                double lowerLeftLon = 180;
                double upperRightLon = -180;

                foreach (var polyline in polylineList)
                {
                    foreach (var x in polyline.Locations)
                    {
                        if (x.Latitude < lowerLeftLat)
                        {
                            lowerLeftLat = x.Latitude;
                        }

                        if (x.Latitude > upperRightLat)
                        {
                            upperRightLat = x.Latitude;
                        }

                        if (x.Longitude < lowerLeftLon)
                        {
                            lowerLeftLon = x.Longitude;
                        }

                        if (x.Longitude > upperRightLon)
                        {
                            upperRightLon = x.Longitude;
                        }
                    }
                }

                locationList.Add(new MapControl.Location { Latitude = upperRightLat, Longitude = lowerLeftLon });
                locationList.Add(new MapControl.Location { Latitude = lowerLeftLat, Longitude = lowerLeftLon });
                locationList.Add(new MapControl.Location { Latitude = lowerLeftLat, Longitude = upperRightLon });
                locationList.Add(new MapControl.Location { Latitude = upperRightLat, Longitude = upperRightLon });
            }
            catch (Exception ex)
            {
                var codeLineAndLine = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SetBoxLocations [{CODE_FILE}].";
                LoggingService.SaveLogFile(codeLineAndLine, $"{codeLineAndLine} : Exception : {ex.ToString()}.");
            }

            return locationList;
        }
        /// <summary>
        /// Flattens every polyline's points into one list and returns the convex hull that
        /// ConvexHull computes over them, converted back to map locations.
        /// </summary>
        private List<MapControl.Location> SetConcavePolyLocations(List<Polyline> polylineList)
        {
            var flatList = new List<MapControl.Location>();

            foreach (var polyline in polylineList)
            {
                flatList.AddRange(polyline.Locations);
            }

            var convexHullPoints = new List<ConvexHullPoint>();

            foreach (var location in flatList)
            {
                // Latitude is passed first and longitude second to ConvexHullPoint; on the way
                // back X becomes latitude and Y longitude, so the hull is computed in the same
                // order.
                convexHullPoints.Add(new ConvexHullPoint(location.Latitude, location.Longitude));
            }

            var convexHull = ConvexHull(convexHullPoints);

            var result = new List<MapControl.Location>();

            foreach (var point in convexHull)
            {
                result.Add(new MapControl.Location(point.X, point.Y));
            }
            return result;
        }
        /// <summary>
        /// Gift-wrapping (Jarvis march): starting from the point with the smallest X, it repeatedly
        /// picks the point that no other point lies counter-clockwise of, until it wraps back to
        /// the start. This takes O(n·h) time for h hull points.
        /// </summary>
        private static List<ConvexHullPoint> ConvexHull(List<ConvexHullPoint> points)
        {
            int n = points.Count;
            // With fewer than three points the input list itself is returned, not a copy.
            if (n < 3) return points; // Convex hull not possible

            List<ConvexHullPoint> hull = new List<ConvexHullPoint>();

            // Find the leftmost point
            int l = 0;
            // Ties on X keep the earliest index, because only a strictly smaller X replaces l.
            for (int i = 1; i < n; i++)
                if (points[i].X < points[l].X)
                    l = i;

            int p = l, q;
            do
            {
                // This cap stops the loop after more than n points, in case duplicates or
                // collinear points keep the walk from getting back to the start.
                if (hull.Count > n)
                    break;

                hull.Add(points[p]);
                // The next point in list order is only a first candidate; the scan below replaces
                // it with any point that lies counter-clockwise of the current edge.
                q = (p + 1) % n;

                // Iterate through all points for orientation
                for (int i = 0; i < n; i++)
                {
                    // If i is more counterclockwise than current q, then update q
                    if (Orientation(points[p], points[i], points[q]) == 2)
                        q = i;
                }

                // The chosen point becomes the next hull vertex; the loop ends when it is the
                // starting point again.
                p = q;
            } while (p != l);

            return hull;
        }

        /// <summary>
        /// Classifies the turn p→q→r, with X as horizontal and Y as vertical: 0 collinear, 1
        /// clockwise, 2 counter-clockwise. Example: p=(0,0), q=(1,0), r=(1,1) gives val = 0·0 − 1·1
        /// = −1, so it returns 2.
        /// </summary>
        private static int Orientation(ConvexHullPoint p, ConvexHullPoint q, ConvexHullPoint r)
        {
            double val = (q.Y - p.Y) * (r.X - q.X) - (q.X - p.X) * (r.Y - q.Y);
            // An exact zero test is used, so nearly collinear points with tiny rounding errors
            // still count as turning one way or the other.
            if (val == 0) return 0;  // Collinear point

            return (val > 0) ? 1 : 2; // Clockwise or Counterclockwise
        }
        #endregion
    }
}
