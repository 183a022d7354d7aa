/*
 * Builds the map overlay data for a flight display: nearby ADS-B aircraft markers with
 * altitude-offset labels, the aircraft's own track, the include, exclude and ghost polygons with
 * their labels, the AIMMS exclusion box and the ferrying approach circle. UpdatePlaneTrack appends
 * each new position to an unlimited route and to a thinned route. It shares the counters, previous
 * heading and timer fields with AddToAircraftLocationsFilteredList and ClearAircraftRoute.
 * ClearMap resets every overlay and then rebuilds the polygon and guidance layers in a fixed
 * order. Each method catches its own exceptions and logs them with a UTC-plus-offset timestamp
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MahApps.Metro.Controls;
using MapControl;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Units;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region -- Private Methods --

        /// <summary>
        /// Refresh the Adbs Marker information
        /// </summary>
        private void RefreshAdsbInformation()
        {
            try
            {
                // The marker layer is made visible before any filtering. A screen orientation that
                // matches none of the branches below still shows the layer, but with no points.
                this.AdsbMarkerVisibility = Visibility.Visible;

                // The vessel heading is only worked out for North Up. The other orientations
                // either compute their own reference heading or ignore it.
                Double vesselHeading = 0;
                switch (this.MainControlService.DisplayControlModel.ScreenOrientation)
                {
                    case E_ScreenOrientation.NorthUp:
                        {
                            Swathing swathingModel = this.MainControlService.CurrentStatus.Swathing;
                            // With fewer than two swath markers in the current field, the averaged
                            // recent heading is used. Otherwise the negated map heading is
                            // normalized, so the marker rotation follows the map's own rotation.
                            if (swathingModel.FieldSwathMarkers[swathingModel.CurrentFieldNumber].Count < 2)
                            {
                                vesselHeading = this.MainControlService.CurrentStatus
                                    .TrackingData.RecentHeadingAverage(this.ConfigManagerService.TrackingInput).UserValue;
                            }
                            else
                            {
                                vesselHeading = TrackingData.NormalizeAngle(-1 * this.MapHeading);
                            }
                            break;
                        }
                }

                // The point list is rebuilt from scratch on every refresh, so contacts that leave
                // the altitude band or the contact list disappear.
                this.AdsbPoints.Clear();

                SLDouble planeAltitude = this.MainControlService.CurrentStatus.TrackingData.Height;
                SLDouble height = this.MainControlService.MappingADSBControlModel.DisplayAltitude;

                //Select the Aircraft between user defined heights
                foreach (ADSBContact contact in this.MainControlService.CurrentStatus.ADSBContactList.Values)
                {
                    // The band is inclusive on both ends. With a plane altitude of 1000 and a
                    // display altitude of 500, contacts from 500 through 1500 are kept.
                    if (((contact.Altitude.Value <= (planeAltitude.Value + height.Value)) &&
                        (contact.Altitude.Value >= (planeAltitude.Value - height.Value))))
                    {
                        String callSign;
                        // The above or below choice compares the base values, while the label text
                        // uses the user-unit values. An aircraft at exactly the same altitude
                        // takes the below branch and is labelled "-0".
                        if (contact.Altitude.Value > this.MainControlService
                                                      .CurrentStatus.TrackingData.Height.Value)
                        {
                            Double above =
                                contact.Altitude.UserValue - this.MainControlService.CurrentStatus.TrackingData.Height.UserValue;
                            // The cast truncates before the test. An offset of 999.9 becomes 999
                            // and gets the plain form "+999", while 2500 gives "+2.5K" through the
                            // one-decimal thousands format.
                            if (((Int32)above) >= 1000)
                            {
                                // The two line breaks place the offset two lines under the call
                                // sign in the marker text.
                                callSign = String.Format("{0}\r\n\r\n+{1:0.0}K", contact.CallSign, above / 1000.0);
                            }
                            else
                            {
                                callSign = String.Format("{0}\r\n\r\n+{1}", contact.CallSign, (Int32)above);
                            }
                        }
                        else
                        {
                            Double below =
                                this.MainControlService.CurrentStatus.TrackingData.Height.UserValue - contact.Altitude.UserValue;
                            if (((Int32)below) >= 1000)
                            {
                                callSign = String.Format("{0}\r\n\r\n-{1:0.0}K", contact.CallSign, below / 1000.0);
                            }
                            else
                            {
                                callSign = String.Format("{0}\r\n\r\n-{1}", contact.CallSign, (Int32)below);
                            }
                        }

                        //Noth Up
                        if (this.MainControlService.DisplayControlModel.ScreenOrientation == E_ScreenOrientation.NorthUp)
                        {
                            // North Up rotation subtracts 90 degrees and the vessel heading from
                            // the contact heading, then truncates to an integer. A heading of 180
                            // with a vessel heading of 30 gives 60.
                            AdsbPoints.Add(new Point
                            {
                                AddressId = contact.ParticipantAddress.ToString(),
                                Location = new Location
                                {
                                    Latitude = contact.Latitude.UserValue,
                                    Longitude = contact.Longitude.UserValue
                                },
                                Name = callSign,
                                RefreshDateTime = contact.ReceptionTime,
                                RotationAngle = (Int32)TrackingData.NormalizeAngle(contact.Heading.UserValue - 90d - vesselHeading)
                            });
                        }
                        //Course Up
                        else if (this.MainControlService.DisplayControlModel.ScreenOrientation == E_ScreenOrientation.CourseUp)
                        {
                            // Course Up uses the averaged recent heading directly as the reference
                            // instead of the value worked out above.
                            AdsbPoints.Add(new Point
                            {
                                AddressId = contact.ParticipantAddress.ToString(),
                                Location = new Location
                                {
                                    Latitude = contact.Latitude.UserValue,
                                    Longitude = contact.Longitude.UserValue
                                },
                                Name = callSign,
                                RefreshDateTime = contact.ReceptionTime,
                                RotationAngle = (Int32)TrackingData.NormalizeAngle(contact.Heading.UserValue - 90d - this.MainControlService.CurrentStatus.TrackingData
                                                                                                                                  .RecentHeadingAverage(this.ConfigManagerService.TrackingInput).UserValue)
                            });
                        }
                        //Fine Alignment
                        else if (this.MainControlService.DisplayControlModel.ScreenOrientation == E_ScreenOrientation.FineAlignment)
                        {
                            // Fine Alignment chooses the offset by the sign of the truncated
                            // difference. A difference that is zero or below takes the
                            // default-angle branch instead.
                            if (((Int32)(contact.Heading.UserValue - RIGHT_WIDTH)) > 0)
                            {
                                AdsbPoints.Add(new Point
                                {
                                    AddressId = contact.ParticipantAddress.ToString(),
                                    Location = new Location
                                    {
                                        Latitude = contact.Latitude.UserValue,
                                        Longitude = contact.Longitude.UserValue
                                    },
                                    Name = callSign,
                                    RefreshDateTime = contact.ReceptionTime,
                                    RotationAngle = ((Int32)contact.Heading.UserValue - RIGHT_WIDTH)
                                });
                            }
                            else
                            {
                                AdsbPoints.Add(new Point
                                {
                                    AddressId = contact.ParticipantAddress.ToString(),
                                    Location = new Location
                                    {
                                        Latitude = contact.Latitude.UserValue,
                                        Longitude = contact.Longitude.UserValue
                                    },
                                    Name = callSign,
                                    RefreshDateTime = contact.ReceptionTime,
                                    RotationAngle = ((Int32)contact.Heading.UserValue + ADSB_AIRCRAFT_DEFAULT_ANGLE)
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // LogMessage is set first because the ErrorMessage text embeds it.
                this.LoggingService.LogMessage =
                    String.Format("{0} : Failed  : RefreshAdsbInformation [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                this.LoggingService.ErrorMessage =
                    String.Format("{0} : Exception : {1}.", this.LoggingService.LogMessage, ex.ToString());
            }
            finally
            {
                // The log file is saved on every call, whether or not the refresh succeeded.
                this.LoggingService.SaveLogFile();
            }
        }

        /// <summary>
        /// Update the aircraft track
        /// </summary>
        /// <param name="location"></param>
        /// <param name="heading"></param>
        private void UpdatePlaneTrack(Location location, double heading)
        {
            // Positions that repeat the previous one exactly are ignored entirely, so a stationary
            // aircraft adds nothing and none of the counters advance.
            try
            {
                if (_previousLocation == null ||
                    _previousLocation.Latitude != location.Latitude ||
                    _previousLocation.Longitude != location.Longitude)
                {
                    //Unlimted Aircraft track
                    this._aircraftLocations.Add(location);

                    //Aircraft track with filter
                    _previousLocation = location;
                    // This records whether a point reached the filtered route. The time-based
                    // trimming below only removes an old point when a new one was added.
                    bool addRecord = false;

                    // The heading is rounded to four decimals before it is compared and stored.
                    heading = Math.Round(heading, 4);

                    //To find out different aircraft heading against previous heading
                    if (Math.Abs(_previousPlaneHeading - heading) > this._headingDiffTreshold)
                    {
                        // A turn is recorded at once while applying or painting. Otherwise it is
                        // skipped until _filterReset has counted five skipped turn samples, and
                        // the sixth is recorded. The difference is a plain subtraction, so
                        // headings of 359 and 1 count as 358 apart.
                        if (this.MainControlService.CurrentStatus.Applying || this._isPainting || (_filterReset >= 5))
                        {
                            _previousPlaneHeading = heading; //Store for next round comparison
                            // The heading is stored only on this path, so later samples are
                            // compared against the heading of the last recorded turn, not the
                            // previous sample.
                            addRecord = this.AddToAircraftLocationsFilteredList(location);
                        }
                        else
                        {
                            //Not Appling so dont want to resetting  heading every turn because it might cause discontinouse path
                            _filterReset++;
                        }
                    }
                    else
                    {
                        // On a steady heading, only one point in every CAPTURE_INT_COUNT plus one
                        // samples reaches the filtered route. Adding a point resets the counter to
                        // zero.
                        _sameHeadingCount++;
                        if (_sameHeadingCount > CAPTURE_INT_COUNT)
                        {
                            addRecord = this.AddToAircraftLocationsFilteredList(location);
                        }
                    }

                    //If screen set to clear plane track when execeed time
                    if (this.MainControlService.DisplayControlModel.ClearPlaneTracks)
                    {
                        //If time exceed already
                        if (this._removeLastRecord)
                        {
                            // Once the time limit has passed, each added point drops the oldest
                            // filtered point. This keeps the filtered route at a constant length
                            // as a sliding window.
                            if (addRecord)
                            {
                                this._aircraftLocationsFiltered.Remove(this._aircraftLocationsFiltered.First());
                            }
                        }
                        else if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - this._startTrackingTime).TotalMinutes >= this.MainControlService.DisplayControlModel.ClearTracksTime.UserValue)
                        {
                            //Indicate to remove next route
                            this._removeLastRecord = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = String.Format("{0} : Failed  : UpdateAircraftTrack [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                // Errors are logged with a summary and a detailed message, and the method returns
                // without rethrowing.
                base.LoggingService.SaveLogFile(msg,
                    String.Format("{0} : Exception : {1}.", msg, ex.ToString()));
            }
        }

        /// <summary>
        /// Add to the aircraft locations filtered list
        /// </summary>
        /// <param name="location"></param>
        private bool AddToAircraftLocationsFilteredList(Location location)
        {
            bool added = false;
            try
            {
                // The location is appended to the collection behind the filtered route polyline.
                this._aircraftLocationsFiltered.Add(location);

                //To avoide the collection too long, only keep latest 2 points which can be used for calculating heading variance
                while (this._aircraftLocations.Count > 2)
                {
                    this._aircraftLocations.Remove(this._aircraftLocations.First());
                };

                // Both UpdatePlaneTrack counters restart here, so the turn and steady-heading
                // thresholds are counted from the most recent recorded point.
                this._filterReset = 0;
                this._sameHeadingCount = 0;
                added = true;
            }
            catch (Exception ex)
            {
                string msg = String.Format("{0} : Failed  : AddToAircraftLocationsFilteredList [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                base.LoggingService.SaveLogFile(msg,
                    String.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                // The caller relies on this false result to skip removing the oldest point when
                // the add failed.
                added = false;
            }
            return added;
        }

        /// <summary>
        /// Gives the great-circle distance with the spherical law of cosines. The unit 'K' gives
        /// kilometres, 'N' gives nautical miles, and any other character gives statute miles.
        /// </summary>
        private double GetDistance(double lat1, double lon1, double lat2, double lon2, char unit)
        {
            // For identical points the cosine sum can round to slightly above 1, and Acos would
            // then return NaN. Returning 0 early avoids that.
            if (lat1 == lat2 && lon1 == lon2)
            {
                return 0;
            }

            // theta is the longitude difference in degrees. Each angle is converted to radians
            // before its trigonometric function is applied.
            double theta = lon1 - lon2;

            double dist = Math.Sin(TrackingData.DegreeToRadian(lat1)) * Math.Sin(TrackingData.DegreeToRadian(lat2)) + Math.Cos(TrackingData.DegreeToRadian(lat1)) * Math.Cos(TrackingData.DegreeToRadian(lat2)) * Math.Cos(TrackingData.DegreeToRadian(theta));
            dist = Math.Acos(dist);
            dist = TrackingData.RadianToDegree(dist);
            // One degree of arc is 60 nautical miles, and multiplying by 1.1515 turns that into
            // statute miles. Two points one degree of latitude apart give 69.09.
            dist = dist * 60 * 1.1515;

            if (unit == 'K')
            {
                // Miles to kilometres. The one-degree example becomes about 111.19.
                dist = dist * 1.609344;
            }
            else if (unit == 'N')
            {
                // Statute miles to nautical miles. The one-degree example becomes about 60.0.
                dist = dist * 0.8684;
            }

            return dist;
        }

        /// <summary>
        /// Create Aircraft Intercection Safty Polygons Locations
        /// </summary>
        private void CreateAIMMSPolygon()
        {
            try
            {
                // The lines are cleared first, so the exclusion box disappears whenever the
                // capture state or the data below no longer qualifies.
                this.AIMMSPolygonLines.Clear();

                //Exclusions visibility based on Capture status
                if (this.MainControlService.CurrentStatus.AIMMSData.CaptureState == E_AIMMSLoggingForCaptureState.Starting ||
                    this.MainControlService.CurrentStatus.AIMMSData.CaptureState == E_AIMMSLoggingForCaptureState.Started)
                {
                    // Only a reciprocal exclusion with exactly four corner points is drawn. Null
                    // data or any other point count leaves the layer empty.
                    if (this.MainControlService.CurrentStatus.AIMMSData.ReciprocalExclusion != null &&
                        this.MainControlService.CurrentStatus.AIMMSData.ReciprocalExclusion.PolygonPoints != null &&
                        this.MainControlService.CurrentStatus.AIMMSData.ReciprocalExclusion.PolygonPoints.Count == 4)
                    {
                        Polyline L = new Polyline();
                        L.Locations = new LocationCollection();
                        // The points are sorted by Index so the outline joins the corners in their
                        // defined order, whatever order they are stored in.
                        foreach (var Item in this.MainControlService.CurrentStatus.AIMMSData.ReciprocalExclusion.PolygonPoints
                                                                                    .OrderBy(a => a.Index).ToList())
                        {
                            L.Locations.Add(new Location(Item.Location.Latitude, Item.Location.Longitude));
                        }
                        this.AIMMSPolygonLines.Add(L);
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = String.Format("{0} : Failed  : CreateAIMMSPolygon [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                this.LoggingService.SaveLogFile(msg,
                    String.Format("{0} : Exception : {1}.", msg, ex.ToString()));
            }
        }

        /// <summary>
        /// Create Polygon Locations
        /// </summary>
        private void CreatePolygons()
        {
            try
            {
                // Every polygon layer and label layer is emptied before the rebuild, so inactive
                // or deleted polygons vanish from the map.
                PushpinsPoly.Clear();
                PushpinsGhostPoly.Clear();

                //List to hold Inc and Exc polygon lines
                IncPolygonLines = new List<Polyline>();
                ExcPolygonLines = new List<Polyline>();

                //Clear Convex Hull
                this.permVisibleIncConvexHull.Clear();
                this.permVisibleExcConvexHull.Clear();
                this.visibleIncConvexHull.Clear();
                this.visibleExceConvexHull.Clear();

                //Filtered polygon
                FilteredIncPolygonLines.Clear();
                FilteredExcPolygonLines.Clear();

                //Ghost polygon
                this.IncPolygonGhostLines.Clear();
                this.ExcPolygonGhostLines.Clear();

                //Guidamce 
                this.ApproachCircle.Clear();
                this.DepartCircle.Clear();

                //Current polygon
                foreach (var Polygon in this.MainControlService.CurrentStatus.Polygons.CurrentPolygons)
                {
                    if (Polygon.Active)
                    {
                        // The area is rounded up for the label, so 12.2 is shown as 13.
                        int Area = (int)System.Math.Ceiling(Polygon.PolyArea.UserValue);

                        Polyline L = new Polyline();
                        L.Locations = new LocationCollection();
                        foreach (var Item in Polygon.PolygonPoints.OrderBy(a => a.Index).ToList())
                        {
                            L.Locations.Add(new Location(Item.Location.Latitude, Item.Location.Longitude));
                        }

                        if (Polygon.PolygonType == E_PolygonType.Include)
                        {
                            IncPolygonLines.Add(L);
                        }
                        else
                        {
                            ExcPolygonLines.Add(L);
                        }

                        LocationPoint Centroid = Polygons.CentroidOfPolygon(Polygon);
                        // The label style depends on the first application of the first task. An
                        // empty task or application list makes First throw, and the catch below
                        // leaves the layers only partly rebuilt.
                        if (this.MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMap == false)
                        {
                            //Normal
                            if (this.MainControlService.DisplayControlModel.ShowPolyLabels)
                            {
                                this.PushpinsPoly.Add(new Point
                                {
                                    Name = String.Format("{0} ({1})", Polygon.Name, Area),
                                    Location = new Location(Centroid.Latitude, Centroid.Longitude)
                                });
                            }
                        }
                        else
                        {
                            //PMap
                            var SliderLabel = "";
                            if (this.MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMapFlowMode == E_FlowMode.Liquid)
                            {
                                // A temporary SLDouble is used only to format the liquid rate in
                                // its unit with one decimal. The other format slots are set to no
                                // format.
                                SliderLabel = new SLDouble("tmp", Polygon.InPolyLiquidRateMetric, E_ValueUnitTypes.Spraytanks,
                                    E_ValueLimitType.Minimum, E_ValueLimitType.Minimum,
                                    Double.MinValue, Double.MaxValue, 1, E_FormatSpecifiers.DoubleFormat,
                                    Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.NoFormat,
                                    Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.NoFormat).FormattedValueOnlyText();
                            }
                            else if ((this.MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMapFlowMode == E_FlowMode.Dry))
                            {
                                SliderLabel = new SLDouble("tmp", Polygon.InPolyDryRateMetric, E_ValueUnitTypes.Area,
                                    E_ValueLimitType.Minimum, E_ValueLimitType.Minimum,
                                    Double.MinValue, Double.MaxValue, 1, E_FormatSpecifiers.DoubleFormat,
                                    Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.NoFormat,
                                    Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.NoFormat).FormattedValueOnlyText();
                            }

                            if (this.MainControlService.DisplayControlModel.ShowPolyLabels)
                            {
                                this.PushpinsPoly.Add(new Point
                                {
                                    Name = String.Format("{0} ({1})", SliderLabel, Area.ToString()),
                                    Location = new Location(Centroid.Latitude, Centroid.Longitude)
                                });
                            }
                        }
                    }
                }

                // ToList hands each hull job its own copy of the lines, so later replacement or
                // change of the property lists does not affect the background work.
                SetConvexHullInBackground(IncPolygonLines.ToList(), this.permVisibleIncConvexHull, 1);
                SetConvexHullInBackground(ExcPolygonLines.ToList(), this.permVisibleExcConvexHull, 1);

                //Ghost polygon
                if (this.MainControlService.CurrentStatus.Polygons.GhostPolygons != null)
                {
                    // Ghost polygons are optional. A null or empty list simply leaves the ghost
                    // layers empty after the clear above.
                    if (this.MainControlService.CurrentStatus.Polygons.GhostPolygons.Count > 0)
                    {
                        foreach (var Polygon in this.MainControlService.CurrentStatus.Polygons.GhostPolygons)
                        {
                            if (Polygon.Active)
                            {
                                int Area = (int)System.Math.Ceiling(Polygon.PolyArea.UserValue);

                                Polyline L = new Polyline();
                                L.Locations = new LocationCollection();
                                foreach (var Item in Polygon.PolygonPoints.OrderBy(a => a.Index).ToList())
                                {
                                    L.Locations.Add(new Location(Item.Location.Latitude, Item.Location.Longitude));
                                }

                                if (Polygon.PolygonType == E_PolygonType.Include)
                                {
                                    this.IncPolygonGhostLines.Add(L);
                                }
                                else
                                {
                                    this.ExcPolygonGhostLines.Add(L);
                                }

                                LocationPoint Centroid = Polygons.CentroidOfPolygon(Polygon);
                                // Unlike current polygons, ghost labels are added regardless of
                                // the ShowPolyLabels setting.
                                if (this.MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMap == false)
                                {
                                    //Normal
                                    this.PushpinsGhostPoly.Add(new Point
                                    {
                                        Name = String.Format("{0} ({1})", Polygon.Name, Area.ToString().ToString()),
                                        Location = new Location(Centroid.Latitude, Centroid.Longitude)
                                    });
                                }
                                else
                                {
                                    //PMap
                                    var SliderLabel = "";
                                    if (this.MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMapFlowMode == E_FlowMode.Liquid)
                                    {
                                        SliderLabel = new SLDouble("tmp", Polygon.InPolyLiquidRateMetric,
                                            E_ValueUnitTypes.Spraytanks, E_ValueLimitType.Minimum, E_ValueLimitType.Minimum,
                                            Double.MinValue, Double.MaxValue, 1, E_FormatSpecifiers.DoubleFormat,
                                            Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.NoFormat,
                                            Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.NoFormat).FormattedValueOnlyText();

                                    }
                                    else if ((this.MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMapFlowMode == E_FlowMode.Dry))
                                    {
                                        SliderLabel = new SLDouble("tmp", Polygon.InPolyDryRateMetric, E_ValueUnitTypes.Area,
                                            E_ValueLimitType.Minimum, E_ValueLimitType.Minimum,
                                            Double.MinValue, Double.MaxValue, 1, E_FormatSpecifiers.DoubleFormat,
                                            Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.NoFormat,
                                            Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.NoFormat).FormattedValueOnlyText();
                                    }

                                    this.PushpinsGhostPoly.Add(new Point
                                    {
                                        Name = String.Format("{0} ({1})", SliderLabel, Area.ToString().ToString()),
                                        Location = new Location(Centroid.Latitude, Centroid.Longitude)
                                    });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = String.Format("{0} : Failed  : CreatePolygons [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                this.LoggingService.SaveLogFile(msg,
                    String.Format("{0} : Exception : {1}.", msg, ex.ToString()));
            }
        }

        /// <summary>
        /// Create Guidance Locations
        /// </summary>
        private void RefreshGuidance()
        {
            try
            {
                // Both circles are emptied first, so any flight mode other than ferrying ends with
                // no guidance circle drawn.
                this.ApproachCircle.Clear();
                this.DepartCircle.Clear();

                switch(this.MainControlService.CurrentStatus.CurrentFlightMode)
                {
                    case E_FlightMode.FlightPlan:
                    case E_FlightMode.Guidance:
                    case E_FlightMode.Loading:
                    case E_FlightMode.Mapping:
                    case E_FlightMode.Resume:
                        break;
                    case E_FlightMode.Ferrying:
                        {
                            switch (this.MainControlService.CurrentStatus.CurrentFerryingType)
                            {
                                case E_FerryingType.GoTo:
                                case E_FerryingType.Return:
                                case E_FerryingType.RTB:
                                case E_FerryingType.NFZ:
                                    {
                                        // A circle is drawn only once it has more than
                                        // CAPTURE_INT_COUNT points. Missing direction data or a
                                        // shorter point list leaves the layer empty.
                                        if (this.MainControlService.CurrentStatus.Direction != null &&
                                            this.MainControlService.CurrentStatus.Direction.EnterPinCircle != null &&
                                            this.MainControlService.CurrentStatus.Direction.EnterPinCircle.Count > CAPTURE_INT_COUNT)
                                        {
                                            Polyline L = new Polyline();
                                            L.Locations = new LocationCollection();
                                            // The points are sorted by Index so the circle is
                                            // traced in sequence.
                                            foreach (var Item in this.MainControlService.CurrentStatus.Direction.EnterPinCircle.OrderBy(a => a.Index).ToList())
                                            {
                                                L.Locations.Add(new Location(Item.Location.Latitude, Item.Location.Longitude));
                                            }
                                            this.ApproachCircle.Add(L);
                                        }
                                    }
                                    break;
                                case E_FerryingType.ToField:
                                case E_FerryingType.FromField:
                                    {
                                        // Field transfers use the polygon-entry circle instead of
                                        // the pin-entry circle. Both go into ApproachCircle.
                                        if (this.MainControlService.CurrentStatus.Direction != null &&
                                            this.MainControlService.CurrentStatus.Direction.EnterPolyCircle != null &&
                                            this.MainControlService.CurrentStatus.Direction.EnterPolyCircle.Count > CAPTURE_INT_COUNT)
                                        {
                                            Polyline L = new Polyline();
                                            L.Locations = new LocationCollection();
                                            foreach (var Item in this.MainControlService.CurrentStatus.Direction.EnterPolyCircle.OrderBy(a => a.Index).ToList())
                                            {
                                                L.Locations.Add(new Location(Item.Location.Latitude, Item.Location.Longitude));
                                            }
                                            this.ApproachCircle.Add(L);
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    default:
                        //Do nth
                        break;
                }
            }
            catch (Exception ex)
            {
                string msg = String.Format("{0} : Failed  : CreateGuidance [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                this.LoggingService.SaveLogFile(msg,
                    String.Format("{0} : Exception : {1}.", msg, ex.ToString()));
            }
        }

        /// <summary>
        /// Clear the aircraft location
        /// </summary>
        private void ClearAircraftRoute()
        {
            // The timer that UpdatePlaneTrack compares against the clear-tracks limit restarts
            // here, and the trimming flag is turned off.
            this._startTrackingTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
            this._removeLastRecord = false;

            this._aircraftLocations.Clear();
            this.AircraftRoute.Clear();
            // The new polyline shares the same collection object that UpdatePlaneTrack and
            // AddToAircraftLocationsFilteredList change. Points added later therefore belong to
            // the drawn route without rebuilding the polyline.
            this.AircraftRoute.Add(new Polyline { Locations = this._aircraftLocations });

            this._aircraftLocationsFiltered.Clear();
            this.AircraftRouteFiltered.Clear();
            // The filtered route is rebuilt the same way around _aircraftLocationsFiltered.
            this.AircraftRouteFiltered.Add(new Polyline { Locations = this._aircraftLocationsFiltered });
        }

        /// <summary>
        /// Clear up the map
        /// </summary>
        private void ClearMap()
        {
            this.Points.Clear();
            ClearAircraftRoute();
            this.Pushpins.Clear();
            this.CurrentMark.Clear();
            this.PushpinsPoly.Clear();
            this.InterceptSegment.Clear();
            this.SwathLines.Clear();
            // The aircraft symbol rotation goes back to its default angle.
            this.RotateAngle = AG_AIRCRAFT_DEFAULT_ANGLE;

            // The overlays are rebuilt from the current status. RefreshGuidance must run after
            // CreatePolygons, because CreatePolygons clears the approach and depart circles.
            this.CreateAIMMSPolygon();
            this.ScreenControlUpdate();
            this.CreatePolygons();
            this.RefreshGuidance();

            this.RealTimePaintLines.Clear();
            // The paint data list is replaced with a new empty list rather than cleared.
            this._paintDataList = new List<PaintData>();
            this.PushpinsPaint.Clear();
            PossibleSwathLines.Clear();
            KeySwathLines.Clear();
            SelectedSwathLines.Clear();
            DebugLines.Clear();

            this.ClearHistoricalPaintLines();

            // This only records a changed assignment id for later comparison. The map is cleared
            // the same way either way.
            if (!this.MainControlService.JobsAssignmentData.Id.Equals(this._previousAssignmentDataId))
            {
                this._previousAssignmentDataId = this.MainControlService.JobsAssignmentData.Id;
            }

            this.ResetLogDataBox();
        }

        /// <summary>
        /// Reset the log box
        /// </summary>
        private void ResetLogDataBox()
        {
            this._offScreenList = new List<LogDataBox>();
            this._onScreenList = new List<LogDataBox>();
            // A new active box is started for the current active log data, and both the on-screen
            // and off-screen lists start empty.
            this._activeLogDataBox = new LogDataBox { LogDataId = this.MainControlService.ActiveLogData.Id };
        }

        /// <summary>
        /// Center the screen to the current position of the vessel.
        /// </summary>
        private void CenterMap()
        {
            // This only raises the flag. No map movement happens inside this method.
            this._centerMap = true;
        }

        /// <summary>
        /// Extend the swath line and return a tuple of Polyline
        /// </summary>
        /// <param name="SL"></param>
        /// <returns></returns>
        private (Polyline,Polyline,Polyline) ExtendSwathLineToPolyLineSet(SwathLine SL)
        {
            // The three polylines are created before the try block, so the caller always receives
            // non-null lines, even empty or partly filled ones after an error.
            Polyline extensionLine = new Polyline { Locations = new LocationCollection() };
            Polyline swathLine = new Polyline { Locations = new LocationCollection() };
            Polyline extensionLine2 = new Polyline { Locations = new LocationCollection() };

            try
            {
                // ExtendLine2 takes the base coordinate values and the configured extension. Its
                // outputs are converted from radians to degrees below.
                Double SwathLineExtension = this.MainControlService.MappingSetupModel.SwathLineExtension.Value;
                (Double Y1, Double X1, Double Y2, Double X2) = TrackingData.ExtendLine2(SL.A_Latitude.Value, SL.A_Longitude.Value,
                                                                                        SL.B_Latitude.Value, SL.B_Longitude.Value, SwathLineExtension);

                // The first extension runs from the extended point beyond A back to A.
                extensionLine.Locations.Add(new MapControl.Location(TrackingData.RadianToDegree(Y1), TrackingData.RadianToDegree(X1)));
                extensionLine.Locations.Add(new MapControl.Location(SL.A_Latitude.UserValue, SL.A_Longitude.UserValue));

                // The middle line is the swath itself from A to B, in user-unit coordinates.
                swathLine.Locations.Add(new MapControl.Location(SL.A_Latitude.UserValue, SL.A_Longitude.UserValue));
                swathLine.Locations.Add(new MapControl.Location(SL.B_Latitude.UserValue, SL.B_Longitude.UserValue));

                // The second extension runs from B out to the extended point beyond B, so the
                // three lines join end to end.
                extensionLine2.Locations.Add(new MapControl.Location(SL.B_Latitude.UserValue, SL.B_Longitude.UserValue));
                extensionLine2.Locations.Add(new MapControl.Location(TrackingData.RadianToDegree(Y2), TrackingData.RadianToDegree(X2)));
            }
            catch (Exception ex)
            {
                string msg = String.Format("{0} : Failed  : ExtendSwathLineToPolyLineSet [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                base.LoggingService.SaveLogFile(msg,
                    String.Format("{0} : Exception : {1}.", msg, ex.ToString()));
            }
            return (extensionLine, swathLine, extensionLine2);
        }

        #endregion -- Private Methods --
    }
}
