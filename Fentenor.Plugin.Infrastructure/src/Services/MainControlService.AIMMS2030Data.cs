/*
 * Handles each incoming AIMMS 2030 packet, which is either a MET packet or an aircraft status
 * packet, by copying its values into the shared CurrentStatus.AIMMSData, writing a status log line
 * and raising a status-change flag. When the latest MET and aircraft status packets carry the same
 * packet time, it advances a capture state machine. That machine accumulates records for Leg 1,
 * derives the reciprocal heading, lateral offset and exclusion polygon, then waits for stable Leg
 * 2 conditions, logs Leg 2 and runs the wind analysis. Later states read values that the Leg 1
 * transition writes (Leg1Line, Leg2IdealHeading, Leg2Offset), and Leg 2 keeps short sliding
 * windows in the recentAIMMSLeg2 lists.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows;
using Fentenor.DataTransformManager.Interfaces;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Repository;
using Fentenor.Units;
using Prism.Events;
using Fentenor.CloudAPIEngine;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        #region AIMMS

        /// <summary>
        /// Each call refreshes only the half of the shared AIMMS record that matches the packet
        /// type, so the other half keeps its values from the previous packet of the other kind.
        /// </summary>
        public void AIMMS2030DataMethod(AIMMSData data)
        {

            // PacketIsMet chooses the branch, and any packet that is not MET is treated as
            // aircraft status.
            if (data.PacketIsMet)
            {
                // Process the MET Packet data...
                CurrentStatus.AIMMSData.HeartBeatingMET = true;
                // The timestamp is UTC shifted by CurrentStatus.UTCOffset, the same clock that the
                // aircraft status branch uses.
                CurrentStatus.AIMMSData.LastAIMMSMET = DateTime.UtcNow + CurrentStatus.UTCOffset;
                // Only the numeric .Value is copied, so the existing value objects in
                // CurrentStatus are kept rather than replaced.
                CurrentStatus.AIMMSData.Temperature.Value = data.Temperature.Value;
                CurrentStatus.AIMMSData.RelativeHumidity.Value = data.RelativeHumidity.Value;
                CurrentStatus.AIMMSData.BarometricPressure.Value = data.BarometricPressure.Value;
                CurrentStatus.AIMMSData.WindFlowVectorNorth.Value = data.WindFlowVectorNorth.Value;
                CurrentStatus.AIMMSData.WindFlowVectorEast.Value = data.WindFlowVectorEast.Value;
                CurrentStatus.AIMMSData.WindStatusGood = data.WindStatusGood;
                CurrentStatus.AIMMSData.GPSSolutionGood = data.GPSSolutionGood;
                CurrentStatus.AIMMSData.MetPacketTime = data.MetPacketTime;

                // The log line holds seven comma-separated fields: temperature, humidity,
                // pressure, north wind, east wind, wind status and GPS status.
                string aimmsMetString = string.Format("{0},{1},{2},{3},{4},{5},{6}",
                    CurrentStatus.AIMMSData.Temperature.Value.ToString(),
                    CurrentStatus.AIMMSData.RelativeHumidity.Value.ToString(),
                    CurrentStatus.AIMMSData.BarometricPressure.Value.ToString(),
                    CurrentStatus.AIMMSData.WindFlowVectorNorth.Value.ToString(),
                    CurrentStatus.AIMMSData.WindFlowVectorEast.Value.ToString(),
                    CurrentStatus.AIMMSData.WindStatusGood.ToString(),
                    CurrentStatus.AIMMSData.GPSSolutionGood.ToString());
                // The MET line is logged under APP_FALCON with its own message tag, so it can be
                // told apart from the ACState line.
                _loggingService.SaveStatusLog(APP_FALCON, "AIMMS2030 MET", aimmsMetString);


                // Trigger a Falcon Device Comm to push downstream
                CurrentStatus.StatusChanges.FalconAIMMSMetInput.SetStatusChange();

            }
            else // Aircraft Status packet...
            {
                // Process the Aircraft Status Packet data...
                CurrentStatus.AIMMSData.HeartBeatingAircraftStatus = true;
                // The timestamp uses the same UTC-plus-offset clock as the MET branch.
                CurrentStatus.AIMMSData.LastAIMMSAircraftStatus = DateTime.UtcNow + CurrentStatus.UTCOffset;
                CurrentStatus.AIMMSData.Roll.Value = data.Roll.Value;
                CurrentStatus.AIMMSData.Pitch.Value = data.Pitch.Value;
                CurrentStatus.AIMMSData.Yaw.Value = data.Yaw.Value;
                CurrentStatus.AIMMSData.TrueAirspeed.Value = data.TrueAirspeed.Value;
                CurrentStatus.AIMMSData.WindFlowVectorDown.Value = data.WindFlowVectorDown.Value;
                CurrentStatus.AIMMSData.SideSlipAngle.Value = data.SideSlipAngle.Value;
                // Unlike the fields above, these two assign the whole object from the packet
                // rather than copying its .Value.
                CurrentStatus.AIMMSData.AOAPressureDifferential = data.AOAPressureDifferential; // native
                CurrentStatus.AIMMSData.SideSlipDifferential = data.SideSlipDifferential; // native
                // This packet time is compared with MetPacketTime before any capture step runs.
                CurrentStatus.AIMMSData.ACStatePacketTime = data.ACStatePacketTime;

                // Eight fields in this order: roll, pitch, yaw, true airspeed, down wind,
                // side-slip angle and the two differentials.
                string aimmsACSString = string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                    CurrentStatus.AIMMSData.Roll.Value.ToString(),
                    CurrentStatus.AIMMSData.Pitch.Value.ToString(),
                    CurrentStatus.AIMMSData.Yaw.Value.ToString(),
                    CurrentStatus.AIMMSData.TrueAirspeed.Value.ToString(),
                    CurrentStatus.AIMMSData.WindFlowVectorDown.Value.ToString(),
                    CurrentStatus.AIMMSData.SideSlipAngle.Value.ToString(),
                    CurrentStatus.AIMMSData.AOAPressureDifferential.Value.ToString(),
                    CurrentStatus.AIMMSData.SideSlipDifferential.Value.ToString());
                _loggingService.SaveStatusLog(APP_FALCON, "AIMMS2030 ACState", aimmsACSString);


                // Trigger a Falcon Device Comm to push downstream...
                CurrentStatus.StatusChanges.FalconAIMMSAircraftStatusInput.SetStatusChange();
            }

            // Capture only advances when wind status is good, the heartbeat passes and both packet
            // times match. Example: a MET packet at t=10 arrives while ACState is still at t=9, so
            // nothing happens; the ACState packet at t=10 then matches and triggers one step.
            if (CurrentStatus.AIMMSData.WindStatusGood && CurrentStatus.AIMMSData.HeartBeating() && CurrentStatus.AIMMSData.ACStatePacketTime == CurrentStatus.AIMMSData.MetPacketTime) // If they are out of synch, ignore it
            {
                // States with no case here, such as Analysis, fall to default and do nothing.
                switch (CurrentStatus.AIMMSData.CaptureState)
                {
                    // Each matched pair in this state builds one record from the AIMMS values plus
                    // the tracking height and the recent ground speed and heading averages.
                    case E_AIMMSLoggingForCaptureState.WaitingToStartLeg1:
                        // Accum data for either target leg...
                        AIMMSRec aimmsrec = new AIMMSRec(
                            CurrentStatus.AIMMSData.ACStatePacketTime,
                            CurrentStatus.AIMMSData.Temperature.Value,
                            CurrentStatus.AIMMSData.RelativeHumidity.Value,
                            CurrentStatus.AIMMSData.BarometricPressure.Value,
                            CurrentStatus.AIMMSData.WindFlowVectorNorth.Value,
                            CurrentStatus.AIMMSData.WindFlowVectorEast.Value,
                            CurrentStatus.AIMMSData.WindStatusGood,
                            CurrentStatus.AIMMSData.GPSSolutionGood,
                            CurrentStatus.AIMMSData.Roll.Value,
                            CurrentStatus.AIMMSData.Pitch.Value,
                            CurrentStatus.AIMMSData.Yaw.Value,
                            CurrentStatus.AIMMSData.TrueAirspeed.Value,
                            CurrentStatus.AIMMSData.WindFlowVectorDown.Value,
                            CurrentStatus.AIMMSData.SideSlipAngle.Value,
                            CurrentStatus.AIMMSData.AOAPressureDifferential.Value,
                            CurrentStatus.AIMMSData.SideSlipDifferential.Value,
                            CurrentStatus.TrackingData.Height.Value,
                            CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).Value,
                            CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value);

                        // The offset argument is 0.0 because no reference line exists until Leg 1
                        // ends. The check below reads SamplesLeg1 and RemainingSecondsLeg1
                        // straight after this call.
                        CurrentStatus.AIMMSData.SetAIMMSRec(aimmsrec,
                            CurrentStatus.AIMMSData.CaptureState,
                            DevicesAIMMSModel.MaxHeadingVariance,
                            DevicesAIMMSModel.MaxAltitudeVariance,
                            DevicesAIMMSModel.LegDuration.Value,
                            0.0);

                        // The string argument is 0 here and 1 in the LoggingLeg2 branch.
                        _loggingService.SaveStatusLog("AIMMS", "AIMMSRec", aimmsrec.AIMMSRecString(0));



                        // Leg 1 ends only when more than one sample has been taken and the
                        // remaining seconds have dropped below zero.
                        if (CurrentStatus.AIMMSData.SamplesLeg1 > 1 && CurrentStatus.AIMMSData.RemainingSecondsLeg1.Value < 0) // Final checks complete... 
                        {
                            // The state changes first, so the next matched pair goes into the Leg2
                            // case.
                            CurrentStatus.AIMMSData.CaptureState = E_AIMMSLoggingForCaptureState.Leg2;

                            // Need to clear in case they ever happen (which they should not)
                            recentAIMMSLeg2Headings.Clear();
                            // Clearing all three windows ensures the Leg 2 averages contain only
                            // Leg 2 samples.
                            recentAIMMSLeg2Altitudes.Clear();
                            recentAIMMSLeg2Offsets.Clear();

                            // The reciprocal heading is the Leg 1 average plus π, normalized.
                            // Example: 0.5 rad gives 3.6416 rad.
                            CurrentStatus.AIMMSData.Leg2IdealHeading.Value = TrackingData.NormalizeAngle(CurrentStatus.AIMMSData.AverageHeadingLeg1.Value + Math.PI);
                            // The final position is in radians, which is why the log below
                            // converts it with /π*180.
                            CurrentStatus.AIMMSData.FinalLatLeg1 = CurrentStatus.TrackingData.Latitude.Value;
                            CurrentStatus.AIMMSData.FinalLonLeg1 = CurrentStatus.TrackingData.Longitude.Value;
                            // V is the Leg 1 ground speed converted from km/h to m/s. Example: 180
                            // km/h is 50 m/s, so 2×2500/9.81 ≈ 509.7 m. This value is both the
                            // minimum lateral distance for Leg 2 and the half-width of the
                            // exclusion polygon.
                            CurrentStatus.AIMMSData.Leg2Offset.Value = (2.0 * Math.Pow(CurrentStatus.AIMMSData.AverageSpeedkphLeg1 / 3.6, 2) / 9.81); // Power formula m = 2 * V^2 / g

                            // Fields logged: ideal heading, final latitude and longitude in
                            // degrees, speed, offset, average altitude and sample count.
                            _loggingService.SaveStatusLog("AIMMS", "AIMMSLeg1 Complete",
                                string.Format("{0},{1},{2},{3},{4},{5},{6}", CurrentStatus.AIMMSData.Leg2IdealHeading.UserValue.ToString("F3"),
                                    CurrentStatus.AIMMSData.FinalLatLeg1 / Math.PI * 180,
                                    CurrentStatus.AIMMSData.FinalLonLeg1 / Math.PI * 180,
                                    CurrentStatus.AIMMSData.AverageSpeedkphLeg1,
                                    CurrentStatus.AIMMSData.Leg2Offset.Value.ToString("F3"),
                                    CurrentStatus.AIMMSData.AverageAltitudeLeg1.Value.ToString("F3"),
                                    CurrentStatus.AIMMSData.SamplesLeg1));

                            // Create the reciprocal line exclusion polygon to track for Leg 2...
                            CurrentStatus.AIMMSData.ReciprocalExclusion = new Polygon();

                            // Four corner points for a rectangle around the reciprocal track.
                            var poly0 = new PolygonPoint();
                            var poly1 = new PolygonPoint();
                            var poly2 = new PolygonPoint();
                            var poly3 = new PolygonPoint();

                            // Compute the shifted line points in the reciprocal direction of Leg 1, shifted left and right...
                            // ...we want a shadow area starting 5km short of the end of the line and extending 5km beyond the furthest possible end of Leg 2.
                            var (startLeftLat, startLeftLon) = TrackingData.TrackingShiftHaversine(CurrentStatus.AIMMSData.FinalLatLeg1, CurrentStatus.AIMMSData.FinalLonLeg1, -5000, CurrentStatus.AIMMSData.Leg2IdealHeading.Value);
                            // The start point lies 5000 m behind the Leg 1 end point along the
                            // reciprocal heading. The end point lies 5000 m plus speed in m/s
                            // times LegDuration.Value ahead. Example: 50 m/s × 120 gives 6000 m,
                            // so the end is at 11000 m.
                            var (endLeftLat, endLeftLon) = TrackingData.TrackingShiftHaversine(CurrentStatus.AIMMSData.FinalLatLeg1, CurrentStatus.AIMMSData.FinalLonLeg1, 5000 + CurrentStatus.AIMMSData.AverageSpeedkphLeg1 / 3.6 * DevicesAIMMSModel.LegDuration.Value, CurrentStatus.AIMMSData.Leg2IdealHeading.Value);

                            // This line runs along Leg2IdealHeading through the final Leg 1
                            // position, and both Leg 2 states measure their perpendicular distance
                            // to it.
                            CurrentStatus.AIMMSData.Leg1Line = new SwathLine(0, new SLDouble("", 0.0, E_ValueUnitTypes.Angle), startLeftLat.Value, startLeftLon.Value, endLeftLat.Value, endLeftLon.Value, E_SwathLineState.Target);

                            // Each end point is shifted by +Leg2Offset and −Leg2Offset at a right
                            // angle to the heading, giving a strip 2×Leg2Offset wide.
                            var (pt1Lat, pt1Lon) = TrackingData.TrackingShiftHaversine(startLeftLat.Value, startLeftLon.Value, CurrentStatus.AIMMSData.Leg2Offset.Value, CurrentStatus.AIMMSData.Leg2IdealHeading.Value + Math.PI / 2);
                            var (pt2Lat, pt2Lon) = TrackingData.TrackingShiftHaversine(startLeftLat.Value, startLeftLon.Value, -CurrentStatus.AIMMSData.Leg2Offset.Value, CurrentStatus.AIMMSData.Leg2IdealHeading.Value + Math.PI / 2);
                            var (pt3Lat, pt3Lon) = TrackingData.TrackingShiftHaversine(endLeftLat.Value, endLeftLon.Value, CurrentStatus.AIMMSData.Leg2Offset.Value, CurrentStatus.AIMMSData.Leg2IdealHeading.Value + Math.PI / 2);
                            var (pt4Lat, pt4Lon) = TrackingData.TrackingShiftHaversine(endLeftLat.Value, endLeftLon.Value, -CurrentStatus.AIMMSData.Leg2Offset.Value, CurrentStatus.AIMMSData.Leg2IdealHeading.Value + Math.PI / 2);

                            // Corners are added as pt1, pt2, pt4, pt3 (start +, start −, end −,
                            // end +), so the outline goes around the rectangle instead of crossing
                            // itself.
                            poly0.Location = new LocationPoint(pt1Lat.UserValue, pt1Lon.UserValue);
                            CurrentStatus.AIMMSData.ReciprocalExclusion.PolygonPoints.Add(poly0);

                            poly1.Location = new LocationPoint(pt2Lat.UserValue, pt2Lon.UserValue);
                            CurrentStatus.AIMMSData.ReciprocalExclusion.PolygonPoints.Add(poly1);

                            poly2.Location = new LocationPoint(pt4Lat.UserValue, pt4Lon.UserValue);
                            CurrentStatus.AIMMSData.ReciprocalExclusion.PolygonPoints.Add(poly2);

                            poly3.Location = new LocationPoint(pt3Lat.UserValue, pt3Lon.UserValue);
                            CurrentStatus.AIMMSData.ReciprocalExclusion.PolygonPoints.Add(poly3);

                            // Called only after all four corners have been added to
                            // ReciprocalExclusion.
                            ThreadedCreateAIMMSPoly();
                        }
                        break;
                    // Leg 2 logging does not start until the recent heading, lateral offset and
                    // altitude all qualify.
                    case E_AIMMSLoggingForCaptureState.Leg2:
                        // wait for stable heading & altitude...
                        recentAIMMSLeg2Altitudes.Add(CurrentStatus.TrackingData.Height.Value);
                        // Heading comes from Yaw for AOA and from the recent heading average for
                        // Other. Any other selection adds no heading, so the heading window can
                        // hold fewer entries than the other two.
                        switch (_configManagerService.TrackingInput)
                        {
                            case E_TrackingInputSelection.AOA:
                                recentAIMMSLeg2Headings.Add(CurrentStatus.AIMMSData.Yaw.Value);
                                break;
                            case E_TrackingInputSelection.Other:
                                recentAIMMSLeg2Headings.Add(CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value);
                                break;
                            default:
                                break;
                        }
                        // The absolute value makes the distance side-independent, so the aircraft
                        // may fly on either side of Leg1Line.
                        Double recentaimmsleg2offset = Math.Abs(TrackingData.CalculateNormalDistanceToLineSegmentHaversine(
                            CurrentStatus.AIMMSData.Leg1Line,
                            CurrentStatus.TrackingData.Latitude.Value,
                            CurrentStatus.TrackingData.Longitude.Value));
                        // The offset is stored unsigned, so the mean below is never negative.
                        recentAIMMSLeg2Offsets.Add(recentaimmsleg2offset);

                        Double altitudeLeg2Avg = 0.0;
                        Double headingLeg2Avg = 0.0;
                        Double offsetLeg2Avg = 0.0;

                        // Each window is trimmed from the front to the newest three samples,
                        // giving a three-sample moving average.
                        while (recentAIMMSLeg2Altitudes.Count > 3)
                            recentAIMMSLeg2Altitudes.RemoveAt(0);

                        while (recentAIMMSLeg2Headings.Count > 3)
                            recentAIMMSLeg2Headings.RemoveAt(0);

                        while (recentAIMMSLeg2Offsets.Count > 3)
                            recentAIMMSLeg2Offsets.RemoveAt(0);

                        // The altitude and offset windows always hold at least the sample just
                        // added, so these divisions never divide by zero. On the first Leg 2 step
                        // each mean is a single value.
                        for (Int32 i = 0; i < recentAIMMSLeg2Altitudes.Count; i++)                       
                            altitudeLeg2Avg += recentAIMMSLeg2Altitudes[i];
                        altitudeLeg2Avg /= recentAIMMSLeg2Altitudes.Count;

                        for (Int32 i = 0; i < recentAIMMSLeg2Offsets.Count; i++)
                            offsetLeg2Avg += recentAIMMSLeg2Offsets[i];
                        offsetLeg2Avg /= recentAIMMSLeg2Offsets.Count;

                        // Headings use a helper instead of a plain mean, because headings wrap
                        // around at 2π.
                        headingLeg2Avg = TrackingData.AverageHeadingRadiansFromList(recentAIMMSLeg2Headings);

                        // All three must hold: mean heading within π/6 (30°) of the ideal heading,
                        // mean offset beyond Leg2Offset, and altitude within MaxAltitudeVariance
                        // of the Leg 1 average. Example: with Leg2Offset 509.7 m, a mean offset of
                        // 600 m passes.
                        if (TrackingData.IsAngleWithinDeltaRadian(headingLeg2Avg, CurrentStatus.AIMMSData.Leg2IdealHeading.Value, (Math.PI / 6.0)) && Math.Abs(offsetLeg2Avg) - CurrentStatus.AIMMSData.Leg2Offset.Value > 0 && Math.Abs(altitudeLeg2Avg - CurrentStatus.AIMMSData.AverageAltitudeLeg1.Value) < DevicesAIMMSModel.MaxAltitudeVariance.Value)
                            CurrentStatus.AIMMSData.CaptureState = E_AIMMSLoggingForCaptureState.LoggingLeg2;
                        break;
                    // In this state every matched pair is logged, together with its perpendicular
                    // distance from Leg1Line.
                    case E_AIMMSLoggingForCaptureState.LoggingLeg2:

                        Double aimmsrecoffset = Math.Abs(TrackingData.CalculateNormalDistanceToLineSegmentHaversine(
                            CurrentStatus.AIMMSData.Leg1Line,
                            CurrentStatus.TrackingData.Latitude.Value,
                            CurrentStatus.TrackingData.Longitude.Value));


                        // Accum data for either target leg...
                        AIMMSRec aimmsreclogger = new AIMMSRec(
                            CurrentStatus.AIMMSData.ACStatePacketTime,
                            CurrentStatus.AIMMSData.Temperature.Value,
                            CurrentStatus.AIMMSData.RelativeHumidity.Value,
                            CurrentStatus.AIMMSData.BarometricPressure.Value,
                            CurrentStatus.AIMMSData.WindFlowVectorNorth.Value,
                            CurrentStatus.AIMMSData.WindFlowVectorEast.Value,
                            CurrentStatus.AIMMSData.WindStatusGood,
                            CurrentStatus.AIMMSData.GPSSolutionGood,
                            CurrentStatus.AIMMSData.Roll.Value,
                            CurrentStatus.AIMMSData.Pitch.Value,
                            CurrentStatus.AIMMSData.Yaw.Value,
                            CurrentStatus.AIMMSData.TrueAirspeed.Value,
                            CurrentStatus.AIMMSData.WindFlowVectorDown.Value,
                            CurrentStatus.AIMMSData.SideSlipAngle.Value,
                            CurrentStatus.AIMMSData.AOAPressureDifferential.Value,
                            CurrentStatus.AIMMSData.SideSlipDifferential.Value,
                            CurrentStatus.TrackingData.Height.Value,
                            CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).Value,
                            CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value);

                        // Unlike Leg 1, the real lateral offset is passed here, and SamplesLeg2
                        // and RemainingSecondsLeg2 are checked straight after the call.
                        CurrentStatus.AIMMSData.SetAIMMSRec(aimmsreclogger,
                            CurrentStatus.AIMMSData.CaptureState,
                            DevicesAIMMSModel.MaxHeadingVariance,
                            DevicesAIMMSModel.MaxAltitudeVariance,
                            DevicesAIMMSModel.LegDuration.Value,
                            aimmsrecoffset);

                        _loggingService.SaveStatusLog("AIMMS", "AIMMSRec", aimmsreclogger.AIMMSRecString(1));

                        // The same end rule as Leg 1: more than one sample and the remaining
                        // seconds below zero.
                        if (CurrentStatus.AIMMSData.SamplesLeg2 > 1 && CurrentStatus.AIMMSData.RemainingSecondsLeg2.Value < 0) // Final checks complete...
                        {
                            // Analysis has no case in the switch, so once this is set, later
                            // packets no longer change the capture state.
                            CurrentStatus.AIMMSData.CaptureState = E_AIMMSLoggingForCaptureState.Analysis;

                            // When Done, we test for completion using remaining time or vol, then compute results and set new offset in Plugin...
                            CurrentStatus.AIMMSData.ReciprocalExclusion = new Polygon();

                             // The exclusion polygon is replaced with an empty one before this
                             // call.
                             ThreadedCreateAIMMSPoly();

                            // Fields logged: current position, Leg 2 average heading and altitude,
                            // and sample count.
                            _loggingService.SaveStatusLog("AIMMS", "AIMMSLeg2 Complete",
                                string.Format("{0},{1},{2},{3},{4}",
                                    CurrentStatus.TrackingData.Latitude.UserValue,
                                    CurrentStatus.TrackingData.Longitude.UserValue,
                                    CurrentStatus.AIMMSData.AverageHeadingLeg2.UserValue.ToString("F3"),
                                    CurrentStatus.AIMMSData.AverageAltitudeLeg2.Value.ToString("F3"),
                                    CurrentStatus.AIMMSData.SamplesLeg2));

                            // The analysis uses the flight data gathered for both legs, and its
                            // result tuple is unpacked into the status and four wind and bias
                            // values.
                            WindEval windeval = new WindEval(
                                CurrentStatus.AIMMSData.FlightDataLeg1,
                                CurrentStatus.AIMMSData.FlightDataLeg2);

                            (CurrentStatus.AIMMSData.WindAnalysisStatus,
                                CurrentStatus.AIMMSData.WindAnalysisUW_WindVectorNorth.Value,
                                CurrentStatus.AIMMSData.WindAnalysisVW_WindVectorEast.Value,
                                    CurrentStatus.AIMMSData.WindAnalysisTAS_Bias.Value,
                                        CurrentStatus.AIMMSData.WindAnalysisSSlip_Bias.Value) = windeval.GetResultsInSystemUnits();

                            // Side-slip bias is logged from UserValue, while the other three
                            // values are logged from Value.
                            _loggingService.SaveStatusLog("AIMMS", "Analysis Results",
                                string.Format("{0},{1},{2},{3},{4}",
                                    CurrentStatus.AIMMSData.WindAnalysisStatus.ToName(),
                                    CurrentStatus.AIMMSData.WindAnalysisUW_WindVectorNorth.Value.ToString("F3"),
                                    CurrentStatus.AIMMSData.WindAnalysisVW_WindVectorEast.Value.ToString("F3"),
                                    CurrentStatus.AIMMSData.WindAnalysisTAS_Bias.Value.ToString("F3"),
                                    CurrentStatus.AIMMSData.WindAnalysisSSlip_Bias.UserValue.ToString("F3")));


                            // reinstate the Swathing state before AIMMS...
                            CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber] = CurrentStatus.Swathing.AfterAIMMSSwathState;

                            // Only an ok status raises the offset status change. Any other status
                            // marks the wind analysis as failed instead.
                            if (CurrentStatus.AIMMSData.WindAnalysisStatus == E_WindAnalysisStatus.ok)
                                CurrentStatus.StatusChanges.FalconAIMMSSetOffset.SetStatusChange();
                            else
                            {
                                CurrentStatus.ApplicationOffsetStatus.WindAnalysisFailed = true;  // pop up to flash Calibration tab
                                // The failure time uses the same UTC-plus-offset clock as the
                                // packet timestamps.
                                CurrentStatus.ApplicationOffsetStatus.WindAnalysisFailedTime = DateTime.UtcNow
                                                                                                + CurrentStatus
                                                                                                    .UTCOffset;
                            }
                        }

                        break;
                    default:
                        break;
                }
            }

        }
        #endregion
    }
}
