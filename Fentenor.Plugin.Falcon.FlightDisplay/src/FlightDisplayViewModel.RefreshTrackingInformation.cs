/*
 * Refreshes the flight map from the latest tracking fix. When the fix is nonzero, it rebuilds or
 * updates the map's layer collections: obstacles, pushpins, swath lines, intercept, direction
 * line, paint trail and plane track. It then sets map rotation, map center and auto-zoom.
 * Obstacles, pins and swath lines are rebuilt only when one-shot flags on MainControlService or
 * CurrentStatus are raised, and each flag is cleared before its rebuild so the rebuild runs once
 * per raise. Paint samples build up across calls in _paintDataList and _currentAppliedData.
 * SetRefreshTrackingInformationAsyc is true while the method runs, and exceptions are logged
 * instead of rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure.Services;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        /// <summary>
        /// The only await in the body is UpdateSwathLinesAsync, so the rest runs in one pass.
        /// Because failures are caught and logged inside, a caller awaiting this task sees normal
        /// completion even when the refresh failed partway.
        /// </summary>
        public async Task RefreshTrackingInformation()
        {
            // callRTIIndex stays 0 unless StartThreadLog hands out an index; the finally block
            // uses a nonzero index to decide whether to call StopThreadLog. callRTICount is a
            // snapshot of the shared callRTI counter, taken before it is incremented below.
            int callRTIIndex = 0;
            int callRTICount = callRTI;
            // Raised for the whole run and lowered in finally, so the flag drops even when an
            // exception escapes the body.
            SetRefreshTrackingInformationAsyc = true;

            #region Test Thread Synchronization Timing

            // Everything, including the awaited swath update, is inside this try, so any failure
            // in one layer skips all later layers for this call but still reaches the logging in
            // catch and the cleanup in finally.
            try
            {
                // Thread logging is opt-in. callRTI is bumped only here, so the count reflects
                // logged calls only, and StartThreadLog returns the index that StopThreadLog must
                // receive later.
                if (CurrentStatus.TemporaryLogAll)
                {
                    callRTI++;
                    LoggingService.StartThreadLog(out callRTIIndex, callRTICount, nameof(RefreshTrackingInformation), CODE_FILE);
                }

                #region ViewOrderMGSelectField

                // Historical paint is reloaded only when a reload was requested and history
                // display is on. Clearing the request flag first means later calls skip this block
                // until the flag is raised again, even if processing is skipped below.
                if (MainControlService.ReloadLogDataRequired && MainControlService.ShowHistoryPaintData)
                {
                    MainControlService.ReloadLogDataRequired = false;

                    // Cleared whenever a history reload is requested, before the assignment check,
                    // so it is false even when the IDs do not match.
                    _showActivePaintOnly = false;
                    // Takes the assignment of the first historical entry. If the list is null,
                    // empty, or its first item is null, the ID falls back to the current job's ID,
                    // so the comparison below then always matches and history is processed for the
                    // current job.
                    var assignmentID = MainControlService.HistoricalAppliedDataList?.FirstOrDefault()?.AssignmentDataId ?? MainControlService.JobsAssignmentData.Id;
                    var selectedAssignmentID = MainControlService.JobsAssignmentData.Id;

                    // History is processed only when it belongs to the selected assignment. On a
                    // mismatch nothing is loaded, and because the flag is already cleared, no
                    // retry happens until the flag is set again.
                    if (selectedAssignmentID.Equals(assignmentID))
                    {
                        ProcessHistPaintDataAsync(assignmentID);
                    }
                }

                #endregion ViewOrderMGSelectField

                // The map work runs only when latitude or longitude is nonzero. A fix with both
                // values exactly 0 is treated as no fix, and all layers keep what they showed on
                // the previous call. Checks use Value, while map locations below use UserValue.
                if (MainControlService.CurrentStatus.TrackingData.Latitude.Value != 0 || MainControlService.CurrentStatus.TrackingData.Longitude.Value != 0)
                {
                    // Used only as the seed entry when Points is empty; on later calls it is built
                    // and dropped.
                    var gpsPoint = new Point()
                    {
                        Name = "GPSData",
                        Location = new MapControl.Location(MainControlService.CurrentStatus.TrackingData.Latitude.UserValue, MainControlService.CurrentStatus.TrackingData.Longitude.UserValue)
                    };
                    // The first valid fix starts a new track. It stamps the start time, resets
                    // _removeLastRecord, adds the seed point and clears the aircraft route. This
                    // also guarantees Points is nonempty before Points.Last() is assigned further
                    // down.
                    if (Points.Count == 0)
                    {
                        // Local time is always UtcNow plus CurrentStatus.UTCOffset; the auto-zoom
                        // timer and the logs below use the same convention, so the times can be
                        // compared.
                        _startTrackingTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                        _removeLastRecord = false;
                        Points.Add(gpsPoint);
                        ClearAircraftRoute();
                    }

                    // Holds the current position in map coordinates. It is reused for the plane
                    // track, the last Points entry, map centering, panning and the auto-zoom
                    // distance.
                    var aircraftPoint = new Point();
                    aircraftPoint.Location = new MapControl.Location(MainControlService.CurrentStatus.TrackingData.Latitude.UserValue, MainControlService.CurrentStatus.TrackingData.Longitude.UserValue); 

                    #region Reload Obstacle Data

                    // The obstacle layers are rebuilt from scratch only on request. The flag is
                    // cleared before rebuilding, so a failure partway leaves the layers partly
                    // filled until the next request.
                    if (MainControlService.ReloadObstaclesRequired)
                    {
                        MainControlService.ReloadObstaclesRequired = false;
                        // All three layers are emptied even when the warning is inactive, so
                        // turning the warning off removes obstacles from the map at the next
                        // reload.
                        ObstaclesTall.Clear();
                        ObstaclesShort.Clear();
                        ObstacleLines.Clear();

                        if (MainControlService.MappingObstaclesModel.WarningActive)
                        {
                            List<Obstacle> obstaclesInViewList;
                            lock (MainControlService.CurrentStatus.NearbyObstacleList)
                            {
                                // Create copy of obstacle list to prevent conflict
                                obstaclesInViewList = MainControlService.CurrentStatus.NearbyObstacleList.Values.ToList();
                            }

                            // Iterates the snapshot rather than the locked dictionary, so the lock
                            // is held only for the copy and other threads can change the list
                            // while markers are built.
                            foreach (var obstacle in obstaclesInViewList)
                            {
                                // Point obstacles are sorted by the aircraft's clearance. Example:
                                // AMSL 500, variance 10, buffer 50. At height 600 (>560) the
                                // obstacle goes to ObstaclesShort. At 540 (>510 but ≤560) it
                                // becomes an orange tall marker. At 505 it becomes a red tall
                                // marker. The orange and red tiers still drop to Short when a
                                // defined AGL is below MinHeightAGL.
                                if (obstacle.MajorObstacleType == Enums.E_ObstacleType.Point)
                                {
                                    // With no AMSL height, clearance cannot be compared, so the
                                    // obstacle falls to the else branch and is always drawn as a
                                    // red tall marker.
                                    if (obstacle.HeightAMSLDefined)
                                    {
                                        if (MainControlService.CurrentStatus.TrackingData.Height.Value > obstacle.AMSLHeight.Value + obstacle.OASVerticalVarianceMeter + MainControlService.MappingObstaclesModel.AltitudeBufferAMSL.Value)
                                        {
                                            ObstaclesShort.Add(new ObstaclePoint() { Name = obstacle.AGLHeight.FormattedValueOnlyText(""), Location = new MapControl.Location(obstacle.Latitude.UserValue, obstacle.Longitude.UserValue) });
                                        }
                                        else if (MainControlService.CurrentStatus.TrackingData.Height.Value > obstacle.AMSLHeight.Value + obstacle.OASVerticalVarianceMeter)
                                        {
                                            if (obstacle.HeightAGLDefined)
                                            {
                                                // The 0.0001 margin absorbs floating-point rounding.
                                                // An AGL of 29.99995 against a minimum of 30 gives
                                                // 30.00005 ≥ 30, so it still counts as tall.
                                                if (obstacle.AGLHeight.Value + 0.0001 >= MainControlService.MappingObstaclesModel.MinHeightAGL.Value)
                                                {
                                                    ObstaclesTall.Add(new ObstaclePoint() { Name = obstacle.AGLHeight.FormattedValueOnlyText(""), Location = new MapControl.Location(obstacle.Latitude.UserValue, obstacle.Longitude.UserValue), FillColor = GlobalBrushes.Orange });
                                                }
                                                else
                                                {
                                                    ObstaclesShort.Add(new ObstaclePoint() { Name = obstacle.AGLHeight.FormattedValueOnlyText(""), Location = new MapControl.Location(obstacle.Latitude.UserValue, obstacle.Longitude.UserValue) });
                                                }
                                            }
                                            else
                                            {
                                                // With no AGL height there is nothing to compare
                                                // with MinHeightAGL, so the obstacle is shown as
                                                // tall in this tier's orange rather than being
                                                // hidden as short.
                                                ObstaclesTall.Add(new ObstaclePoint() { Name = obstacle.AGLHeight.FormattedValueOnlyText(""), Location = new MapControl.Location(obstacle.Latitude.UserValue, obstacle.Longitude.UserValue), FillColor = GlobalBrushes.Orange });
                                            }
                                        }
                                        else
                                        {
                                            // The aircraft is at or below the obstacle's AMSL plus
                                            // variance, so tall obstacles here are red. The same
                                            // MinHeightAGL rule and the same AGL-undefined
                                            // fallback apply as in the orange tier.
                                            if (obstacle.HeightAGLDefined)
                                            {
                                                if (obstacle.AGLHeight.Value + 0.0001 >= MainControlService.MappingObstaclesModel.MinHeightAGL.Value)
                                                {
                                                    ObstaclesTall.Add(new ObstaclePoint() { Name = obstacle.AGLHeight.FormattedValueOnlyText(""), Location = new MapControl.Location(obstacle.Latitude.UserValue, obstacle.Longitude.UserValue), FillColor = GlobalBrushes.Red });
                                                }
                                                else
                                                {
                                                    ObstaclesShort.Add(new ObstaclePoint() { Name = obstacle.AGLHeight.FormattedValueOnlyText(""), Location = new MapControl.Location(obstacle.Latitude.UserValue, obstacle.Longitude.UserValue) });
                                                }
                                            }
                                            else
                                            {
                                                ObstaclesTall.Add(new ObstaclePoint() { Name = obstacle.AGLHeight.FormattedValueOnlyText(""), Location = new MapControl.Location(obstacle.Latitude.UserValue, obstacle.Longitude.UserValue), FillColor = GlobalBrushes.Red });
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Reached when AMSL height is not defined, so obstacles
                                        // with unknown altitude are always drawn red.
                                        ObstaclesTall.Add(new ObstaclePoint() { Name = obstacle.AGLHeight.FormattedValueOnlyText(""), Location = new MapControl.Location(obstacle.Latitude.UserValue, obstacle.Longitude.UserValue), FillColor = GlobalBrushes.Red });
                                    }
                                }
                                else if (obstacle.MajorObstacleType == Enums.E_ObstacleType.LineSegment)
                                {
                                    // Line obstacles ignore height and are always drawn. Their
                                    // endpoints use Value coordinates through LocationPoint, like
                                    // the other Polyline layers in this method, not UserValue like
                                    // the point markers.
                                    ObstacleLines.Add(new Polyline(new LocationPoint(obstacle.Latitude.Value, obstacle.Longitude.Value), new LocationPoint(obstacle.Latitude2.Value, obstacle.Longitude2.Value)));
                                }
                            }
                        }
                    }

                    #endregion Reload Obstacle Data

                    #region Reload Push Pin Data

                    // Pushpins are rebuilt on request only. The order of adds below decides the
                    // order of items in Pushpins.
                    if (MainControlService.ReloadPushPinsRequired)
                    {
                        MainControlService.ReloadPushPinsRequired = false;
                        // All three pin layers are emptied together, so a pin that moves between
                        // layers cannot appear twice.
                        Pushpins.Clear();
                        PushpinsGhost.Clear();
                        CurrentMark.Clear();

                        // Always add field layout field markers
                        foreach (var fsm in MainControlService.CurrentStatus.Swathing.FieldSwathMarkers)
                        {
                            // FieldSwathMarkers holds one marker list per field, and this walks
                            // every field's markers, not just CurrentFieldNumber.
                            foreach (var markerPoint in fsm)
                            {
                                // Hidden markers are skipped. A visible two-character name ending
                                // in an apostrophe goes to the ghost layer under its first
                                // character only. For example, A' is shown as ghost A, while A or
                                // AB stays in Pushpins unchanged.
                                if (markerPoint.Show)
                                {
                                    // return marking for swath line resumption prior to active swathing
                                    if (markerPoint.Name.Length == 2 && markerPoint.Name.Substring(1).Contains("'"))
                                    {
                                        PushpinsGhost.Add(new Point() { Name = markerPoint.Name.Substring(0, 1), Location = new MapControl.Location(markerPoint.Latitude.UserValue, markerPoint.Longitude.UserValue) });
                                    }
                                    else
                                    {
                                        Pushpins.Add(new Point() { Name = markerPoint.Name, Location = new MapControl.Location(markerPoint.Latitude.UserValue, markerPoint.Longitude.UserValue) });
                                    }
                                }
                            }
                        }

                        // The returned mark appears in CurrentMark only when its number is not
                        // negative and its heading is above -1000; lower headings act as a not-set
                        // value. Mark locations are stored in radians and converted to degrees for
                        // the map.
                        if (MainControlService.CurrentStatus.ReturnedMarkNumber >= 0 && MainControlService.CurrentStatus.ReturnedMarkHeadingDeg > -1000)
                        {
                            CurrentMark.Add(new Point() { Name = "M" + MainControlService.CurrentStatus.ReturnedMarkNumber, Location = new MapControl.Location(TrackingData.RadianToDegree(MainControlService.CurrentStatus.ReturnedMarkLocation.Latitude), TrackingData.RadianToDegree(MainControlService.CurrentStatus.ReturnedMarkLocation.Longitude)) });
                        }

                        // A null or empty mark list just skips this step.
                        if (MainControlService.CurrentStatus.Marks != null && MainControlService.CurrentStatus.Marks.Count > 0)
                        {
                            foreach (var mark in MainControlService.CurrentStatus.Marks)
                            {
                                // Only marks whose JobName exactly matches the current job name
                                // are shown. string.Compare here is case-sensitive.
                                if (string.Compare(mark.JobName, MainControlService.CurrentJobName) == 0)
                                {
                                    // Prevents drawing the returned mark twice. Example: returned
                                    // mark 3 with heading 45 is already in CurrentMark, so M3 is
                                    // skipped here. With heading -2000 it is not in CurrentMark,
                                    // so M3 is added as an ordinary pushpin.
                                    if (mark.ID != MainControlService.CurrentStatus.ReturnedMarkNumber || MainControlService.CurrentStatus.ReturnedMarkHeadingDeg < -1000)
                                    {
                                        Pushpins.Add(new Point() { Name = "M" + mark.ID, Location = new MapControl.Location(TrackingData.RadianToDegree(mark.Location.Latitude), TrackingData.RadianToDegree(mark.Location.Longitude)) });
                                    }
                                }
                            }
                        }

                        // Dropped pins are added whenever pins are rebuilt, with no visibility
                        // filter.
                        foreach (var pin in DroppedPins)
                        {
                            Pushpins.Add(new Point() { Name = pin.PinDescription, Location = new MapControl.Location(pin.Latitude.UserValue, pin.Longitude.UserValue) });
                        }

                        // Add pin with object tooltip
                        if (MainControlService.CurrentStatus.CurrentFlightMode == Enums.E_FlightMode.Ferrying && MainControlService.CurrentStatus.CurrentFerryingType == Enums.E_FerryingType.ToLatLon)
                        {
                            // When ferrying to a lat/lon target, the target is pinned and labelled
                            // with the description's ToString, the same text used for the guidance
                            // message below.
                            Pushpins.Add(new Point() { Name = MainControlService.CurrentStatus.CanadianLegalLandDescription.ToString(), Location = new MapControl.Location(MainControlService.CurrentStatus.CanadianLegalLandDescription.Latitude, MainControlService.CurrentStatus.CanadianLegalLandDescription.Longitude) }); 
                        }
                        else if (MainControlService.CurrentStatus.CurrentFlightMode == Enums.E_FlightMode.Ferrying && MainControlService.CurrentStatus.CurrentFerryingType == Enums.E_FerryingType.ToPin && MainControlService.MappingGeneralPinsModel.HasPin())
                        {
                            // The active ferry pin is added only when its category is hidden. When
                            // the category is shown, the GeneralPinList loop below draws that
                            // category, so the target stays visible under either setting.
                            switch (MainControlService.MappingGeneralPinsModel.ActivePin().PinType)
                            {
                                case Enums.E_PinType.Field:
                                    if (!MainControlService.MappingGeneralPinsModel.ShowFields)
                                    {
                                        Pushpins.Add(new Point() { Name = MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription, Location = new MapControl.Location(MainControlService.MappingGeneralPinsModel.ActivePin().Latitude.UserValue, MainControlService.MappingGeneralPinsModel.ActivePin().Longitude.UserValue) });
                                    }
                                    break;
                                case Enums.E_PinType.Airport:
                                    if (!MainControlService.MappingGeneralPinsModel.ShowAirports)
                                    {
                                        Pushpins.Add(new Point() { Name = MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription, Location = new MapControl.Location(MainControlService.MappingGeneralPinsModel.ActivePin().Latitude.UserValue, MainControlService.MappingGeneralPinsModel.ActivePin().Longitude.UserValue) });
                                    }
                                    break;
                                case Enums.E_PinType.Other:
                                    if (!MainControlService.MappingGeneralPinsModel.ShowOther)
                                    {
                                        Pushpins.Add(new Point() { Name = MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription, Location = new MapControl.Location(MainControlService.MappingGeneralPinsModel.ActivePin().Latitude.UserValue, MainControlService.MappingGeneralPinsModel.ActivePin().Longitude.UserValue) });
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }


                        // General pins are filtered by category. A pin type outside Field, Airport
                        // and Other is never drawn here.
                        foreach (var pin in MainControlService.MappingGeneralPinsModel.GeneralPinList)
                        {
                            switch (pin.PinType)
                            {
                                case Enums.E_PinType.Field:
                                    if (MainControlService.MappingGeneralPinsModel.ShowFields)
                                    {
                                        Pushpins.Add(new Point() { Name = pin.PinDescription, Location = new MapControl.Location(pin.Latitude.UserValue, pin.Longitude.UserValue) });
                                    }
                                    break;
                                case Enums.E_PinType.Airport:
                                    if (MainControlService.MappingGeneralPinsModel.ShowAirports)
                                    {
                                        Pushpins.Add(new Point() { Name = pin.PinDescription, Location = new MapControl.Location(pin.Latitude.UserValue, pin.Longitude.UserValue) });
                                    }
                                    break;
                                case Enums.E_PinType.Other:
                                    if (MainControlService.MappingGeneralPinsModel.ShowOther)
                                    {
                                        Pushpins.Add(new Point() { Name = pin.PinDescription, Location = new MapControl.Location(pin.Latitude.UserValue, pin.Longitude.UserValue) });
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    #endregion Reload Push Pin Data

                    #region Update Swath Lines (Applying / Swathing Screens)

                    // Swath lines are redrawn when the swath data changes or the zoom level
                    // changed since the last redraw, because their drawing depends on zoom.
                    if (MainControlService.CurrentStatus.Swathing.SwathLinesUpdated || MainControlService.CurrentStatus.LastZoomLevel != MainControlService.CurrentStatus.ZoomLevel)
                    {
                        // While a previous swath update is still running, no new one starts. The
                        // flags are cleared only inside this branch, so a skipped update is
                        // retried on the next call.
                        if (!_updatingSwathLines)
                        {
                            // Main black swath lines with cancelled, underapplied, overapplied classifications
                            MainControlService.CurrentStatus.Swathing.SwathLinesUpdated = false;
                            // The flag and zoom snapshot are cleared before the await, so any
                            // change that arrives during UpdateSwathLinesAsync sets the trigger
                            // again for the next call.
                            MainControlService.CurrentStatus.LastZoomLevel = MainControlService.CurrentStatus.ZoomLevel;
                            await UpdateSwathLinesAsync();
                        }

                        #region Update Swathing Screen Graphics

                        // Key lines are rebuilt whenever the trigger fires, even when the awaited
                        // update above was skipped.
                        KeySwathLines.Clear();
                        // Only the current field's first swath line serves as the key line, and it
                        // is hidden in Continuing flow mode. The three returned polylines are
                        // added in centre, right, far-right order.
                        if (MainControlService.CurrentStatus.Swathing.FieldSwathLines[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].Count > 0 && MainControlService.ApplicationFlowControlModel.FlowMode != Enums.E_FlowMode.Continuing)
                        {
                            // Add first default key swath lines
                            (Polyline KeySwathLineToAdd, Polyline KeySwathLineRightToAdd, Polyline KeySwathLineFarRightToAdd) = ExtendSwathLineToPolyLineSet(MainControlService.CurrentStatus.Swathing.FieldSwathLines[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber][0]);
                            KeySwathLines.Add(KeySwathLineToAdd);
                            KeySwathLines.Add(KeySwathLineRightToAdd);
                            KeySwathLines.Add(KeySwathLineFarRightToAdd);
                        }

                        #endregion
                    }

                    #endregion

                    #region Update Swathing Results Screen Graphics

                    // Selected swath line
                    if (MainControlService.CurrentStatus.SwathingResults.SelectedSwathLineUpdated)
                    {
                        // Cleared first, so the selection is redrawn once per change.
                        MainControlService.CurrentStatus.SwathingResults.SelectedSwathLineUpdated = false;

                        SelectedSwathLines.Clear();
                        // Needs swath lines in the current field, a non-null selection and a flow
                        // mode other than Continuing. Otherwise the layer stays empty after the
                        // Clear above. The five polylines come from
                        // Extendx10SwathLineToPolyLineSet in a fixed order.
                        if (MainControlService.CurrentStatus.Swathing.FieldSwathLines[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].Count > 0 && MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine != null && MainControlService.ApplicationFlowControlModel.FlowMode != Enums.E_FlowMode.Continuing)
                        {
                            (Polyline SelectedSwathLineToAdd, Polyline SelectedSwathLineLeftToAdd, Polyline SelectedSwathLineFarLeftToAdd, Polyline SelectedSwathLineRightToAdd, Polyline SelectedSwathLineFarRightToAdd) = Extendx10SwathLineToPolyLineSet(MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine);
                            SelectedSwathLines.Add(SelectedSwathLineToAdd);
                            SelectedSwathLines.Add(SelectedSwathLineLeftToAdd);
                            SelectedSwathLines.Add(SelectedSwathLineFarLeftToAdd);
                            SelectedSwathLines.Add(SelectedSwathLineRightToAdd);
                            SelectedSwathLines.Add(SelectedSwathLineFarRightToAdd);
                        }
                    }

                    #endregion

                    #region Update Intercept Screen Graphics
                    // Intercept / AB line
                    InterceptSegment.Clear();
                    // The intercept layer is cleared on every call and holds at most one segment,
                    // shown only while an intercept is flagged.
                    if (MainControlService.CurrentStatus.Polygons.CurrentInterceptInfo.Intercept)
                    {
                        InterceptSegment.Add(new Polyline(MainControlService.CurrentStatus.Polygons.CurrentInterceptInfo.InterceptSegmentP1, MainControlService.CurrentStatus.Polygons.CurrentInterceptInfo.InterceptSegmentP2));
                    }
                    #endregion

                    #region Update Obstacle Mapping Screen Graphics

                    // Create Obstacle Line (right click to end)
                    CreatingObstacleLine.Clear();
                    // Draws a rubber-band line from the aircraft to the line start while a line
                    // obstacle is being dropped. A start latitude Value of 0 is treated as no
                    // start point yet, so nothing is drawn.
                    if (MainControlService.MappingObstaclesModel.FalconLineObstacleListActive && MainControlService.CurrentStatus.DroppingObstacleLine != Enums.E_DroppingObstacleLine.None && MainControlService.CurrentStatus.DroppedLineStartLatitude.Value != 0)
                    {
                        CreatingObstacleLine.Add(new Polyline(new LocationPoint(MainControlService.CurrentStatus.TrackingData.Latitude.Value, MainControlService.CurrentStatus.TrackingData.Longitude.Value), new LocationPoint(MainControlService.CurrentStatus.DroppedLineStartLatitude.Value, MainControlService.CurrentStatus.DroppedLineStartLongitude.Value)));
                    }
                    #endregion
                    #region Update LOPC Test Screen Graphics

                    // LOPC Test
                    if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
                    {
                        // Refreshed only in test mode. When test mode is off, the collection is
                        // not cleared and keeps whatever it last held. ClosePoints are in radians
                        // and are converted to degrees.
                        ObstaclesNearLineSegmentPoint.Clear();
                        foreach (var item in MainControlService.CurrentStatus.ClosePoints)
                        {
                            ObstaclesNearLineSegmentPoint.Add(new ObstaclePoint() { Name = "", Location = new MapControl.Location(TrackingData.RadianToDegree(item.Latitude), TrackingData.RadianToDegree(item.Longitude)), FillColor = GlobalBrushes.Yellow });
                        }
                    }

                    #endregion Update LOPC Test Screen Graphics

                    #region Update Direction Line and Guidance Text

                    // Rebuilt on every call. Each branch below sets GuidanceTextVisibility, but
                    // GuidanceText is only overwritten when a line is drawn, so collapsed guidance
                    // keeps its previous text.
                    DirectionLine.Clear();
                    if (MainControlService.CurrentStatus.CurrentFlightMode == Enums.E_FlightMode.Ferrying)
                    {
                        switch (MainControlService.CurrentStatus.CurrentFerryingType)
                        {
                            case Enums.E_FerryingType.ToHome:
                                // Without a home pin, no line is drawn and the guidance is hidden.
                                if (MainControlService.CurrentStatus.HomePin != null)
                                {
                                    DirectionLine.Add(new Polyline(new LocationPoint(MainControlService.CurrentStatus.TrackingData.Latitude.Value, MainControlService.CurrentStatus.TrackingData.Longitude.Value), new LocationPoint(MainControlService.CurrentStatus.HomePin.Latitude.Value, MainControlService.CurrentStatus.HomePin.Longitude.Value)));
                                    GuidanceText = $"Navigate to {MainControlService.CurrentStatus.HomePin.PinDescription}";
                                    GuidanceTextVisibility = System.Windows.Visibility.Visible;
                                }
                                else
                                {
                                    GuidanceTextVisibility = System.Windows.Visibility.Collapsed;
                                }
                                break;
                            case Enums.E_FerryingType.ToPin:
                                // ActivePin() may return null, and then guidance is hidden instead
                                // of a line being drawn.
                                var pin = MainControlService.MappingGeneralPinsModel.ActivePin();
                                if (pin != null)
                                {
                                    DirectionLine.Add(new Polyline(new LocationPoint(MainControlService.CurrentStatus.TrackingData.Latitude.Value, MainControlService.CurrentStatus.TrackingData.Longitude.Value), new LocationPoint(pin.Latitude.Value, pin.Longitude.Value)));
                                    GuidanceText = $"Navigate to {pin.PinDescription}";
                                    GuidanceTextVisibility = System.Windows.Visibility.Visible;
                                }
                                else
                                {
                                    GuidanceTextVisibility = System.Windows.Visibility.Collapsed;
                                }
                                break;
                            case Enums.E_FerryingType.ToLatLon:
                                // A target counts as set only when both coordinates are nonzero.
                                // If either is exactly 0, the guidance is hidden and no line is
                                // drawn.
                                if (MainControlService.CurrentStatus.CanadianLegalLandDescription.Latitude != 0 && MainControlService.CurrentStatus.CanadianLegalLandDescription.Longitude != 0)
                                {                                    
                                    DirectionLine.Add(new Polyline(new LocationPoint(MainControlService.CurrentStatus.TrackingData.Latitude.Value, MainControlService.CurrentStatus.TrackingData.Longitude.Value), new LocationPoint(MainControlService.CurrentStatus.CanadianLegalLandDescription.LatitudeRadian, MainControlService.CurrentStatus.CanadianLegalLandDescription.LongitudeRadian)));
                                    GuidanceText = $"Navigate to {MainControlService.CurrentStatus.CanadianLegalLandDescription}";
                                    GuidanceTextVisibility = System.Windows.Visibility.Visible;
                                }
                                else
                                {
                                    GuidanceTextVisibility = System.Windows.Visibility.Collapsed;
                                }
                                break;
                            case Enums.E_FerryingType.ToMark:
                                // Uses the stored returned mark location directly, and the label
                                // uses ReturnedMarkNumber, as in the M-prefixed pin names above.
                                if (MainControlService.CurrentStatus.ReturnedMarkLocation != null)
                                {                                    
                                    DirectionLine.Add(new Polyline(new LocationPoint(MainControlService.CurrentStatus.TrackingData.Latitude.Value, MainControlService.CurrentStatus.TrackingData.Longitude.Value), new LocationPoint(MainControlService.CurrentStatus.ReturnedMarkLocation.Latitude, MainControlService.CurrentStatus.ReturnedMarkLocation.Longitude)));
                                    GuidanceText = $"Navigate to M{MainControlService.CurrentStatus.ReturnedMarkNumber}";
                                    GuidanceTextVisibility = System.Windows.Visibility.Visible;
                                }
                                else
                                {
                                    GuidanceTextVisibility = System.Windows.Visibility.Collapsed;
                                }
                                break;
                            // Both swath-targeting ferry types steer to the centre of the current
                            // guiding polygon and use GuidingPolyText as the label.
                            case Enums.E_FerryingType.ClosestSwathLineNumber:
                            case Enums.E_FerryingType.DirectToSwathLineNumber:
                                if (MainControlService.CurrentStatus.Direction != null)
                                {
                                    DirectionLine.Add(new Polyline(new LocationPoint(MainControlService.CurrentStatus.TrackingData.Latitude.Value, MainControlService.CurrentStatus.TrackingData.Longitude.Value), new LocationPoint(MainControlService.CurrentStatus.Direction.CurrentPolyCenterLat.Value, MainControlService.CurrentStatus.Direction.CurrentPolyCenterLon.Value)));
                                    GuidanceText = $"Navigate to {MainControlService.CurrentStatus.GuidingPolyText}";
                                    GuidanceTextVisibility = System.Windows.Visibility.Visible;
                                }
                                else
                                {
                                    GuidanceTextVisibility = System.Windows.Visibility.Collapsed;
                                }
                                break;
                            default:
                                // Any other ferrying type shows neither a line nor guidance.
                                GuidanceTextVisibility = System.Windows.Visibility.Collapsed;
                                break;
                        }
                    }
                    else
                    {
                        // Outside ferrying, guidance is always hidden.
                        GuidanceTextVisibility = System.Windows.Visibility.Collapsed;
                    }

                    #endregion

                    #region Update Operational Status Graphics

                    // The nearest-swath preview is shown only when enabled, when the current field
                    // has lines, and when its first line is not Incomplete.
                    PossibleSwathLines.Clear();
                    if (MainControlService.DisplayControlModel.ShowNearestSwath && MainControlService.CurrentStatus.Swathing.FieldSwathLines[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].Count > 0 && MainControlService.CurrentStatus.Swathing.FieldSwathLines[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber][0].State != Enums.E_SwathLineState.Incomplete)
                    {
                        // Add -first- potential(nearest) swath line
                        var potentialSwathLine = MainControlService.CurrentStatus.SwathingResults.NearestSwathLine;
                        // The nearest line is skipped when it is already the current swath, when
                        // its number is 0, or in Continuing flow mode, so the preview only
                        // suggests a different, real line.
                        if (potentialSwathLine.Number != MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] && potentialSwathLine.Number != 0 && MainControlService.ApplicationFlowControlModel.FlowMode != Enums.E_FlowMode.Continuing)
                        {
                            (Polyline PossibleSwathLineToAdd, Polyline PossibleSwathLineRightToAdd, Polyline PossibleSwathLineFarRightToAdd) = ExtendSwathLineToPolyLineSet(potentialSwathLine);
                            PossibleSwathLines.Add(PossibleSwathLineToAdd);
                            PossibleSwathLines.Add(PossibleSwathLineRightToAdd);
                            PossibleSwathLines.Add(PossibleSwathLineFarRightToAdd);
                        }
                    }

                    #endregion

                    #region Update Active Painting

                    // The track is averaged over recent samples from the configured input. Adding
                    // π/2 turns it into the heading used for drawing, so a track of 0 gives 1.5708
                    // rad. The paint data and the plane track use this heading, while applied-data
                    // records keep the raw track.
                    double trackInRadians = MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).Value;
                    double headingInRad = trackInRadians + Math.PI / 2;

                    // Paint samples are collected while applying is reported or local painting is
                    // on. The two lists differ: PaintData uses radians for drawing, while GPSData
                    // stores degrees and the DataIndex for saving.
                    if (MainControlService.CurrentStatus.Applying || _isPainting)
                    {
                        // HalfSwathWidth is half the actual swath width, so a 20 m swath gives a
                        // 10 m half-width on each side of the shifted centre line.
                        _paintDataList.Add(new PaintData()
                        {
                            CenterLineShift = MainControlService.GetSwathCenterlineShift().Value,
                            HalfSwathWidth = MainControlService.GetActualSwathWidth(false).Value / 2,
                            Heading = headingInRad,
                            LatRad = MainControlService.CurrentStatus.TrackingData.Latitude.Value,      // this is in radians
                            LonRad = MainControlService.CurrentStatus.TrackingData.Longitude.Value      // this is in radians
                        });

                        // we are tracking gps at 16 samples per second.  Therefore to be optimized, this should only
                        // update at a rate of 8 hz, meaning every other sample, hence the count > 1 vice count > 0
                        if (_paintDataList.Count >= 2)
                        {
                            UpdatePaintLines(E_PaintLineType.RealTime, _paintDataList);
                        }

                        // save paint data to list
                        _currentAppliedData.Add(new GPSData()
                        {
                            Applying = true,
                            CenterLineShift = MainControlService.GetSwathCenterlineShift().Value,
                            DataIndex = MainControlService.CurrentStatus.TrackingData.DataIndex,
                            HalfSwathWidth = MainControlService.GetActualSwathWidth(false).Value / 2,
                            Latitude = MainControlService.CurrentStatus.TrackingData.Latitude.UserValue,
                            Longitude = MainControlService.CurrentStatus.TrackingData.Longitude.UserValue,
                            Track = trackInRadians
                        });
                    }

                    #endregion Update Active Painting

                    #region Update Plane & Active Track Graphics

                    // Uses the same +π/2 heading as the paint data so the plane icon and the paint
                    // stripes line up.
                    UpdatePlaneTrack(aircraftPoint.Location, headingInRad);

                    // Moves the aircraft marker. This is safe because the first-fix block above
                    // always leaves at least one point in Points.
                    Points.Last().Location = aircraftPoint.Location;

                    #endregion

                    #region Update Map Center & Orientation

                    // With fewer than two markers on the current field, this mode behaves like
                    // CourseUp. With two or more, the map is aligned to the bearing from marker 0
                    // to marker 1, negated and converted to degrees.
                    if (MainControlService.DisplayControlModel.ScreenOrientation == Enums.E_ScreenOrientation.NorthUp)
                    {
                        var swathing = MainControlService.CurrentStatus.Swathing;
                        if (swathing.FieldSwathMarkers[swathing.CurrentFieldNumber].Count < 2)
                        {
                            RotateAngle = AG_AIRCRAFT_DEFAULT_ANGLE;
                            MapHeading = -1 * MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue; // fast response
                        }
                        else
                        {
                            var fieldMarkers = swathing.FieldSwathMarkers[swathing.CurrentFieldNumber];
                            MapHeading = -1 * TrackingData.NormalizeRadians(TrackingData.CalculateHeadingRadFromLatLons(
                                fieldMarkers[0].Latitude.Value, fieldMarkers[0].Longitude.Value,
                                fieldMarkers[1].Latitude.Value, fieldMarkers[1].Longitude.Value)) * 180 / Math.PI;
                            // Rotates the aircraft icon relative to the aligned map. If the
                            // aircraft points more than 90° away from the line direction, map and
                            // icon both turn 180°. Example: a bearing of 0 and a track of 200 give
                            // 200, which lies between 90 and 270, so both flip. A track of 30 is
                            // left as is.
                            RotateAngle = MapHeading + MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue + AG_AIRCRAFT_DEFAULT_ANGLE;
                            var normalizedAngle = TrackingData.NormalizeAngle(RotateAngle - AG_AIRCRAFT_DEFAULT_ANGLE);
                            if (90 < normalizedAngle && normalizedAngle < 270)
                            {
                                MapHeading += 180;
                                RotateAngle += 180;
                            }
                        }
                    }
                    else if (MainControlService.DisplayControlModel.ScreenOrientation == Enums.E_ScreenOrientation.CourseUp)
                    {
                        // The map turns opposite to the averaged track while the icon stays fixed
                        // at the default angle.
                        RotateAngle = AG_AIRCRAFT_DEFAULT_ANGLE;
                        MapHeading = -1 * MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue; // fast response
                    }
                    else if (MainControlService.DisplayControlModel.ScreenOrientation == Enums.E_ScreenOrientation.TrackOffset)
                    {
                        // The map stays unrotated and the icon turns with the track instead.
                        RotateAngle = MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue + AG_AIRCRAFT_DEFAULT_ANGLE; // fast response
                        MapHeading = 0;
                    }

                    // Normalized once here, after any mode's adjustments, including the 180° flip.
                    RotateAngle = TrackingData.NormalizeAngle(RotateAngle);

                    // A one-shot return becomes a lasting ReturnToGPS with auto-zoom switched on
                    // and pushed through DisplayControlChange. Because the next check is a
                    // separate if, the map is recentred in this same call.
                    if (_screenMotion == Enums.E_ScreenMotion.ReturnToGPSOneShot)
                    {
                        _screenMotion = Enums.E_ScreenMotion.ReturnToGPS;
                        MainControlService.DisplayControlModel.ScreenMotion = Enums.E_ScreenMotion.ReturnToGPS;
                        MainControlService.DisplayControlModel.AutoZoom = true;
                        MainControlService.DisplayControlChange(MainControlService.DisplayControlModel, true);
                    }
                    if (_screenMotion == Enums.E_ScreenMotion.CenterMap)
                    {
                        // CenterMap recentres only once per request; clearing _centerMap lets the
                        // user move the map afterwards.
                        if (_centerMap)
                        {
                            MapCenter = aircraftPoint.Location;
                            _centerMap = false;
                        }
                    }
                    else if (_screenMotion == Enums.E_ScreenMotion.ReturnToGPS)
                    {
                        MapCenter = aircraftPoint.Location;
                    }
                    else if (_screenMotion == Enums.E_ScreenMotion.PanMap)
                    {
                        (var lat, var lon) = CalculateDestination(aircraftPoint.Location.Latitude, aircraftPoint.Location.Longitude, _shiftDistance, TrackingData.NormalizeAngle(-1 * MapHeading));
                        // Panning keeps the center _shiftDistance away from the aircraft, along
                        // the bearing opposite to MapHeading, so the offset follows the map
                        // rotation.
                        MapCenter = new MapControl.Location() { Latitude = lat, Longitude = lon };
                    }

                    #endregion Update Map Center & Orientation

                    #region Update Zoom Level

                    // Auto-zoom is throttled to one evaluation per 200 ms of the UTC-offset clock
                    // held in _autozoomDataTime.
                    if (MainControlService.DisplayControlModel.AutoZoom)
                    {
                        // update every 200 ms
                        if ((DateTime.UtcNow + CurrentStatus.UTCOffset - _autozoomDataTime).TotalMilliseconds >= 200) 
                        {
                            _autozoomDataTime = DateTime.UtcNow + CurrentStatus.UTCOffset;

                            // Starts from the floor of the current target. While applying, a level
                            // below AutoZoomMin moves up one step per tick. While ferrying, a
                            // level above AutoZoomMax moves down one step per tick. Numerically,
                            // AutoZoomMin acts as the upper bound here and AutoZoomMax as the
                            // lower.
                            int zoomLevel = (int)Math.Floor(_zoomLevelTarget);

                            if (MainControlService.CurrentStatus.Applying || _isPainting || MainControlService.Applying())
                            {
                                if (zoomLevel < MainControlService.DisplayControlModel.AutoZoomMin)
                                {
                                    zoomLevel++;
                                }
                            }
                            else if (MainControlService.CurrentStatus.CurrentFlightMode == Enums.E_FlightMode.Ferrying)
                            {
                                if (zoomLevel > MainControlService.DisplayControlModel.AutoZoomMax)
                                {
                                    zoomLevel--;
                                }
                            }
                            else if (MainControlService.CurrentStatus.Swathing.FieldSwathMarkers[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].Count > 0 && MainControlService.CurrentStatus.Swathing.FieldSwathMarkers[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber][0] != null)
                            {
                                #region Test New Code 

                                // With two markers, the distance is measured to the current swath
                                // line. The line is found by Number, and the last match wins. If
                                // nothing matches, id stays 0 and the field's first line is used.
                                if (MainControlService.CurrentStatus.Swathing.FieldSwathMarkers[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].Count > 1 && MainControlService.CurrentStatus.Swathing.FieldSwathMarkers[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber][1] != null)
                                {
                                    int currentFieldNumber = MainControlService.CurrentStatus.Swathing.CurrentFieldNumber;
                                    int swathLineNumber = MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[currentFieldNumber];
                                    var id = 0;
                                    for (int i = 0; i < MainControlService.CurrentStatus.Swathing.FieldSwathLines[currentFieldNumber].Count; i++)
                                    {
                                        if (MainControlService.CurrentStatus.Swathing.FieldSwathLines[currentFieldNumber][i].Number == swathLineNumber)
                                        {
                                            id = i;
                                        }
                                    }
                                    double currentSwathLat1 = MainControlService.CurrentStatus.Swathing.FieldSwathLines[currentFieldNumber][id].A_Latitude.UserValue;
                                    double currentSwathLon1 = MainControlService.CurrentStatus.Swathing.FieldSwathLines[currentFieldNumber][id].A_Longitude.UserValue;
                                    double currentSwathLat2 = MainControlService.CurrentStatus.Swathing.FieldSwathLines[currentFieldNumber][id].B_Latitude.UserValue;
                                    double currentSwathLon2 = MainControlService.CurrentStatus.Swathing.FieldSwathLines[currentFieldNumber][id].B_Longitude.UserValue;
                                    double locationLat = aircraftPoint.Location.Latitude;
                                    double locationLon = aircraftPoint.Location.Longitude;

                                    // Great-circle distances to the line ends and the line length,
                                    // named in meters.
                                    double swathLengthMeters = HaversineDistance(currentSwathLat1, currentSwathLon1, currentSwathLat2, currentSwathLon2);
                                    double aToLocationMeters = HaversineDistance(currentSwathLat1, currentSwathLon1, locationLat, locationLon);
                                    double bToLocationMeters = HaversineDistance(currentSwathLat2, currentSwathLon2, locationLat, locationLon);

                                    // A zero-length line would make the projection below divide by
                                    // zero, so the distance to point A is used instead.
                                    if (swathLengthMeters == 0)
                                    {
                                        AutozoomDistance = aToLocationMeters;
                                    }
                                    else
                                    {
                                        // t is the projection of the aircraft onto line A→B,
                                        // computed on raw degree coordinates. Example: A(0,0),
                                        // B(0,1) and the aircraft at (0.5,0.25) give t = 0.25/1 =
                                        // 0.25, so the closest point is (0,0.25).
                                        double t = ((locationLat - currentSwathLat1) * (currentSwathLat2 - currentSwathLat1) + (locationLon - currentSwathLon1) * (currentSwathLon2 - currentSwathLon1)) / (Math.Pow(currentSwathLat2 - currentSwathLat1, 2) + Math.Pow(currentSwathLon2 - currentSwathLon1, 2));

                                        // Before A, the distance to A is normally used. If A is
                                        // more than 2500 away, the distance to B is used instead,
                                        // and the t>1 case is the mirror image.
                                        if (t < 0)
                                        {
                                            if (aToLocationMeters > 2500)
                                            {
                                                AutozoomDistance = bToLocationMeters;
                                            }
                                            else
                                            {
                                                AutozoomDistance = aToLocationMeters; // Closest to first point
                                            }
                                        }
                                        else if (t > 1)
                                        {
                                            if (bToLocationMeters > 2500)
                                            {
                                                AutozoomDistance = aToLocationMeters;
                                            }
                                            else
                                            {
                                                AutozoomDistance = bToLocationMeters; // Closest to second point
                                            }
                                        }
                                        else
                                        {
                                            // When the projection falls within the segment, the
                                            // distance is measured to the foot point on the line.
                                            double closestPointLat = currentSwathLat1 + t * (currentSwathLat2 - currentSwathLat1);
                                            double closestPointLon = currentSwathLon1 + t * (currentSwathLon2 - currentSwathLon1);
                                            AutozoomDistance = HaversineDistance(locationLat, locationLon, closestPointLat, closestPointLon); // Closest point lands on line
                                        }
                                    }
                                }
                                else
                                {
                                    // With only one marker, the distance is simply to that marker.
                                    double currentSwathLat1 = MainControlService.CurrentStatus.Swathing.FieldSwathMarkers[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber][0].Latitude.UserValue;
                                    double currentSwathLon1 = MainControlService.CurrentStatus.Swathing.FieldSwathMarkers[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber][0].Longitude.UserValue;
                                    double locationLat = aircraftPoint.Location.Latitude;
                                    double locationLon = aircraftPoint.Location.Longitude;

                                    AutozoomDistance = HaversineDistance(currentSwathLat1, currentSwathLon1, locationLat, locationLon);
                                }

                                // ConvertDistance turns the distance into the display unit system,
                                // and the thresholds below apply to that converted value.
                                AutozoomDistance = ConvertDistance(AutozoomDistance, IsMetric);

                                // Greater distance gives a wider view. Examples: 5 gives 11, 0.3
                                // gives 15 and 0.05 gives 18. The results are then clamped between
                                // AutoZoomMax (low) and AutoZoomMin (high).
                                if (AutozoomDistance > -1)
                                {
                                    if (AutozoomDistance > 3)
                                    {
                                        zoomLevel = 11;
                                    }
                                    else if (AutozoomDistance > 1)
                                    {
                                        zoomLevel = 13;
                                    }
                                    else if (AutozoomDistance > 0.5)
                                    {
                                        zoomLevel = 14;
                                    }
                                    else if (AutozoomDistance > 0.27)
                                    {
                                        zoomLevel = 15;
                                    }
                                    else if (AutozoomDistance > 0.15)
                                    {
                                        zoomLevel = 16;
                                    }
                                    else if (AutozoomDistance > 0.06) // added 17' not working well at this range, which is maximum, so need to measure better, how far out of line are we.
                                    {
                                        zoomLevel = 17;
                                    }
                                    else
                                    {
                                        zoomLevel = 18;
                                    }
                                }
                                // Example with AutoZoomMin 17 and AutoZoomMax 12: a computed 18
                                // becomes 17, and a computed 11 becomes 12.
                                if (zoomLevel > MainControlService.DisplayControlModel.AutoZoomMin)
                                {
                                    zoomLevel = MainControlService.DisplayControlModel.AutoZoomMin;
                                }
                                if (zoomLevel < MainControlService.DisplayControlModel.AutoZoomMax)
                                {
                                    zoomLevel = MainControlService.DisplayControlModel.AutoZoomMax;
                                }

                                #endregion
                            }

                            // A ZoomEvent is published only when the level changes. With a target
                            // of 14.6 (floor 14) and a computed 14, nothing is sent.
                            if (zoomLevel != (int)Math.Floor(_zoomLevelTarget))
                            {
                                EventAggregator.GetEvent<Infrastructure.Events.ZoomEvent>().Publish(zoomLevel);
                            }
                        }
                    }

                    #endregion

                    // Writes a run-time line stamped H:M:S.ms, followed by the method name and the
                    // millisecond gap between a second clock read and currentDateTime.
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        DateTime currentDateTime = (DateTime.UtcNow + CurrentStatus.UTCOffset);
                        LoggingService.SaveFunctionRunTimeLogFile($"{currentDateTime.Hour}:{currentDateTime.Minute}:{currentDateTime.Second}.{currentDateTime.Millisecond}: " +
                            $"{nameof(RefreshTrackingInformation)}: " +
                            $"{(DateTime.UtcNow + CurrentStatus.UTCOffset - currentDateTime).TotalMilliseconds}");
                    }
                }
            }
            catch (Exception ex)
            {
                // The short text is the first argument and the same text plus the full exception
                // is the second; both go to SaveLogFile.
                var temp = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : {nameof(RefreshTrackingInformation)} [{CODE_FILE}].";
                LoggingService.SaveLogFile(
                    temp,
                    $"{temp} : Exception : {ex.ToString()}.");
            }
            finally
            {
                // Always lowered, whether the body finished, returned early on a zero fix, or
                // threw.
                SetRefreshTrackingInformationAsyc = false;

                // Stops the thread log when logging is still on or a start index was handed out,
                // so a log started earlier is closed even if TemporaryLogAll was switched off
                // during the run.
                if (CurrentStatus.TemporaryLogAll || callRTIIndex != 0)
                {
                    LoggingService.StopThreadLog(callRTIIndex, callRTICount, nameof(RefreshTrackingInformation), CODE_FILE);
                }
            }

            #endregion Test Thread Synchronization Timing
        }
    }
}
