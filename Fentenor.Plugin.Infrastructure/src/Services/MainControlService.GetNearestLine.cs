/*
 * Picks the swath centre line nearest the vehicle for guidance, estimates how many swaths away a
 * rough centre point lies, records an end mark, and offers two heading helpers. GetNearestLine
 * measures the signed perpendicular distance from the current position to the field's AB line
 * (swath 0). It caches data about the outermost planned line on each side. Within the planned
 * range it moves a remembered swath number one step at a time; beyond that range it generates a
 * new parallel line. The cache fields LastABLine, LastSwathWidth, LastNearestSwathNumber and the
 * LastLast and Beyond values persist between calls, so each result depends on earlier calls.
 * EstimateMarkCMethod and SetApplyEndMarkMethod write their results into CurrentStatus.Swathing,
 * while the two static heading methods use only their arguments.
 */
using System;
using System.Windows;
using Prism.Commands;
using Prism.Events;
using Prism.Logging;
using Prism.Modularity;
using Prism.Mvvm;
using Prism.Regions;
using System.Windows.Controls;
using System.Timers;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Languages;
using Fentenor.Units;
using Fentenor.Enums;


namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Returns the swath centre line nearest the vehicle for the given swath width, measured
        /// against FieldSwathLines[CurrentFieldNumber][0]. Distances are positive on one side of
        /// that line and negative on the other. Inside the planned range it compares the remembered
        /// line with one neighbour only. The result therefore moves at most one swath per call, and
        /// if the vehicle jumps several swaths it converges over repeated calls.
        /// </summary>
        public SwathLine GetNearestLine(double swathwidth)
        {
            try
            {
                // Signed distance of the vehicle from the AB line. Its sign selects the positive
                // or negative branch below, and it is compared with the cached distances of the
                // planned boundary lines.
                var currentDistanceToAB = 1.0 * TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value);
                // The cache is reused only when left/right has not been swapped and the AB
                // endpoints and swath width equal the values stored at the last reset. Any
                // difference falls to the else branch, which rebuilds everything and restarts the
                // search from swath 0.
                if (CurrentStatus.SwappedLeftRight == false
                    && LastABLine != null
                    && CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0].A_Latitude.Value == LastABLine.A_Latitude.Value 
                    && CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0].A_Longitude.Value == LastABLine.A_Longitude.Value 
                    && CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0].B_Latitude.Value == LastABLine.B_Latitude.Value 
                    && CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0].B_Longitude.Value == LastABLine.B_Longitude.Value
                    && swathwidth == LastSwathWidth)
                {
                    // Planning can extend the field while the AB line stays the same. When the
                    // outermost planned positive swath number changes, its width and its distance
                    // from the AB line are refreshed so the range test below uses the new edge.
                    if (CurrentStatus.Swathing.FieldLastPositivePlanned[CurrentStatus.Swathing.CurrentFieldNumber] != LastLastPositivePlanned)
                    {
                        LastLastPositivePlanned = CurrentStatus.Swathing.FieldLastPositivePlanned[CurrentStatus.Swathing.CurrentFieldNumber];
                        // The boundary line is fetched with int.MaxValue as limit, so this lookup
                        // is not bounded by the configured swath count.
                        var aSwathLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastLastPositivePlanned, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                        BeyondPositiveLineWidth = (double)aSwathLine.Width.Value;
                        LastLastPositivePlannedDistanceToAB = 1.0 * TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], aSwathLine.A_Latitude.Value, aSwathLine.A_Longitude.Value);
                    }
                    // Same refresh for the negative side, checked independently so a change on one
                    // side does not recompute the other.
                    if (CurrentStatus.Swathing.FieldLastNegativePlanned[CurrentStatus.Swathing.CurrentFieldNumber] != LastLastNegativePlanned)
                    {
                        LastLastNegativePlanned = CurrentStatus.Swathing.FieldLastNegativePlanned[CurrentStatus.Swathing.CurrentFieldNumber];
                        var aSwathLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastLastNegativePlanned, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                        BeyondNegativeLineWidth = (double)aSwathLine.Width.Value;
                        LastLastNegativePlannedDistanceToAB = 1.0 * TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], aSwathLine.A_Latitude.Value, aSwathLine.A_Longitude.Value);
                    }
                }
                else
                {
                    // The stored AB line is what the cache check compares against and what the
                    // search returns whenever it falls back to swath 0.
                    LastABLine = CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0].Copy();
                    LastSwathWidth = swathwidth;
                    // After any reset, the one-step search below starts again from the AB line.
                    LastNearestSwathNumber = 0;

                    LastLastPositivePlanned = CurrentStatus.Swathing.FieldLastPositivePlanned[CurrentStatus.Swathing.CurrentFieldNumber];
                    // The A point of the outermost planned positive line gives its distance from
                    // the AB line, which marks where the planned range ends. Its width is used
                    // when extrapolating beyond it.
                    var beyondPositiveSwathLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastLastPositivePlanned, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                    BeyondPositiveLineWidth = (double)beyondPositiveSwathLine.Width.Value;
                    LastLastPositivePlannedDistanceToAB = 1.0 * TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], beyondPositiveSwathLine.A_Latitude.Value, beyondPositiveSwathLine.A_Longitude.Value);

                    LastLastNegativePlanned = CurrentStatus.Swathing.FieldLastNegativePlanned[CurrentStatus.Swathing.CurrentFieldNumber];
                    var beyondNegativeSwathLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastLastNegativePlanned, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                    BeyondNegativeLineWidth = (double)beyondNegativeSwathLine.Width.Value;
                    LastLastNegativePlannedDistanceToAB = 1.0 * TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], beyondNegativeSwathLine.A_Latitude.Value, beyondNegativeSwathLine.A_Longitude.Value);

                    // Clearing the flag lets the next call with the same AB line and width reuse
                    // this cache.
                    CurrentStatus.SwappedLeftRight = false;
                }


                // An exact zero distance means the vehicle lies on the AB line, so the search
                // resets to 0 and the AB line from FieldSwathLines is returned directly.
                if (currentDistanceToAB == 0)
                {
                    LastNearestSwathNumber = 0;
                    return CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0];
                }
                if (currentDistanceToAB > 0)
                {
                    // The positive planned range ends half a swath beyond the outermost planned
                    // line. For example, with the last planned line at 50 and swaths of 10,
                    // positions below 55 use the step search and positions at 55 or more are
                    // extrapolated.
                    if (currentDistanceToAB < LastLastPositivePlannedDistanceToAB + (double)swathwidth / 2)
                    {
                        // The remembered number must be 0 or positive here. A negative one means
                        // the vehicle came from the other side, so the search restarts at the AB
                        // line.
                        if (LastNearestSwathNumber >= 0)
                        {
                            var thisSwathCentreLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastNearestSwathNumber, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                            var theseDistanceToAB = TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], thisSwathCentreLine.A_Latitude.Value, thisSwathCentreLine.A_Longitude.Value);
                            // Exact equality means the vehicle sits on the remembered line, so
                            // that line is kept.
                            if (theseDistanceToAB == currentDistanceToAB)
                            {
                                return thisSwathCentreLine;
                            }
                            else if (theseDistanceToAB < currentDistanceToAB)
                            {
                                // The remembered line lies between the AB line and the vehicle.
                                // The gap to it is compared with the gap to the next line outward,
                                // and the number steps up only if that line is strictly closer; a
                                // tie keeps the current line. For example, with the vehicle at 27,
                                // the current line at 20 and the next at 30, the gaps are 7 and 3,
                                // so the next line wins.
                                var smallerDistanceToAB = currentDistanceToAB - theseDistanceToAB;
                                // Stepping outward is allowed only while the next number stays
                                // within the last planned positive swath.
                                if (LastNearestSwathNumber + 1 <= LastLastPositivePlanned)
                                {
                                    // Unlike the other lookups, this one passes the configured
                                    // MaxSwathCount as limit. A null result shows the limit
                                    // message and keeps the current line.
                                    var nextPositiveSwathCentreLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastNearestSwathNumber + 1, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, AdvancedSettingsModel.MaxSwathCount.Value);
                                    if (nextPositiveSwathCentreLine == null)
                                    {
                                        ShowSwathLineLimitMessage();
                                        return thisSwathCentreLine;
                                    }
                                    var biggerDistanceToAB = TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], nextPositiveSwathCentreLine.A_Latitude.Value, nextPositiveSwathCentreLine.A_Longitude.Value);
                                    var whichDistanceToAB = biggerDistanceToAB - currentDistanceToAB;
                                    if (whichDistanceToAB < smallerDistanceToAB)
                                    {
                                        LastNearestSwathNumber = LastNearestSwathNumber + 1;
                                        // The remembered number is updated only when the returned
                                        // line changes, so the next call starts its comparison
                                        // from this line.
                                        return nextPositiveSwathCentreLine;
                                    }
                                    else
                                    {
                                        return thisSwathCentreLine;
                                    }
                                }
                                else
                                {
                                    return thisSwathCentreLine;
                                }
                            }
                            else
                            {
                                // The remembered line lies beyond the vehicle, so the candidate is
                                // the next line inward. smallerDistanceToAB is the gap back to the
                                // remembered line.
                                var smallerDistanceToAB = theseDistanceToAB - currentDistanceToAB;
                                if (LastNearestSwathNumber > 1)
                                {
                                    var nextSwathCentreLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastNearestSwathNumber - 1, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                                    var biggerDistanceToAB = TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], nextSwathCentreLine.A_Latitude.Value, nextSwathCentreLine.A_Longitude.Value);
                                    var whichDistanceToAB = currentDistanceToAB - biggerDistanceToAB;
                                    // Same rule as outward: step inward only if the neighbour is
                                    // strictly closer.
                                    if (whichDistanceToAB < smallerDistanceToAB)
                                    {
                                        LastNearestSwathNumber = LastNearestSwathNumber - 1;
                                        return nextSwathCentreLine;
                                    }
                                    else
                                    {
                                        return thisSwathCentreLine;
                                    }
                                }
                                else
                                {
                                    if (currentDistanceToAB < smallerDistanceToAB)
                                    {
                                        LastNearestSwathNumber = 0;
                                        return LastABLine;
                                    }
                                    else
                                    {
                                        return thisSwathCentreLine;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A negative remembered number on the positive side is stale, so the
                            // AB line is returned and the search restarts from 0.
                            LastNearestSwathNumber = 0;
                            return LastABLine;
                        }
                    }
                    else
                    {
                        // Beyond the planned range the line is computed rather than searched. From
                        // the offset past the last planned line, subtract half a swath and half
                        // that line's width, which is the spacing between the two centre lines.
                        // Dividing by the swath width and rounding gives how many swaths out the
                        // vehicle is.
                        var smallerDistanceToAB = currentDistanceToAB - LastLastPositivePlannedDistanceToAB;
                        var limitDistance = (smallerDistanceToAB - ((double)swathwidth / 2) - (BeyondPositiveLineWidth / 2)) / swathwidth;
                        // Worked example: swath 10, last planned line at 50 with width 10, vehicle
                        // at 73. smaller is 23, limit is (23-5-5)/10 = 1.3, rounded to 1, so
                        // newSwathNumber is 2. Math.Round with no mode rounds midpoints to even,
                        // so a limit of 0.5 gives 0.
                        var newSwathNumber = (int)Math.Round(limitDistance, 0) + 1;
                        var thisHeadingAB = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastLastPositivePlanned, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                        LastNearestSwathNumber = LastLastPositivePlanned + newSwathNumber;
                        // The new line runs parallel to the last planned line at offset
                        // (newSwathNumber-1)*width + width/2 + lastWidth/2. In the example that is
                        // 10+5+5 = 20, which places it at 70 from AB, and it is numbered
                        // LastLastPositivePlanned + 2.
                        var newCentreLineGenerated = TrackingData.GenerateParallelLineHaversineVincenty(thisHeadingAB, ((newSwathNumber - 1) * swathwidth) + ((double)swathwidth / 2) + (BeyondPositiveLineWidth / 2), true);
                        newCentreLineGenerated.Number = LastNearestSwathNumber;
                        return newCentreLineGenerated;
                    }
                }
                else
                {
                    // The negative side mirrors the positive one with signs flipped, since
                    // distances here are negative. For example, with the last planned line at -50
                    // and swaths of 10, positions greater than -55 stay in the step search.
                    if (currentDistanceToAB > LastLastNegativePlannedDistanceToAB - ((double)swathwidth / 2))
                    {
                        // The search continues only from a zero or negative remembered number. A
                        // positive one means the vehicle has crossed over, so the search restarts
                        // at the AB line.
                        if (LastNearestSwathNumber <= 0)
                        {
                            var thisSwathCentreLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastNearestSwathNumber, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                            var theseDistanceToAB = TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], thisSwathCentreLine.A_Latitude.Value, thisSwathCentreLine.A_Longitude.Value);
                            if (theseDistanceToAB == currentDistanceToAB)
                            {
                                return thisSwathCentreLine;
                            }
                            else if (theseDistanceToAB > currentDistanceToAB)
                            {
                                // Here the remembered line lies between AB and the vehicle. Both
                                // gaps come out negative, so the comparison below uses > to pick
                                // the gap of smaller magnitude. For example, with the vehicle at
                                // -27, the line at -20 and the next at -30, smaller is -7 and
                                // which is -3; since -3 > -7, the search steps outward.
                                var smallerDistanceToAB = currentDistanceToAB - theseDistanceToAB;
                                // Stepping outward is allowed only while the next number is not
                                // below the last planned negative swath.
                                if (LastNearestSwathNumber - 1 >= LastLastNegativePlanned)
                                {
                                    // Fetched with the MaxSwathCount limit. A null result shows
                                    // the limit message and keeps the current line.
                                    var nextNegativeSwathCentreLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastNearestSwathNumber - 1, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, AdvancedSettingsModel.MaxSwathCount.Value);
                                    if (nextNegativeSwathCentreLine == null)
                                    {
                                        ShowSwathLineLimitMessage();
                                        return thisSwathCentreLine;
                                    }
                                    var biggerDistanceToAB = TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], nextNegativeSwathCentreLine.A_Latitude.Value, nextNegativeSwathCentreLine.A_Longitude.Value);
                                    var whichDistanceToAB = biggerDistanceToAB - currentDistanceToAB;
                                    if (whichDistanceToAB > smallerDistanceToAB)
                                    {
                                        LastNearestSwathNumber = LastNearestSwathNumber - 1;
                                        return nextNegativeSwathCentreLine;
                                    }
                                    else
                                    {
                                        return thisSwathCentreLine;
                                    }
                                }
                                else
                                {
                                    return thisSwathCentreLine;
                                }
                            }
                            else
                            {
                                // The remembered line lies beyond the vehicle. Both gaps are again
                                // negative, so the larger value marks the nearer line.
                                var smallerDistanceToAB = theseDistanceToAB - currentDistanceToAB;
                                // Numbers -2 and below have an inward neighbour other than the AB
                                // line. Numbers -1 and 0 fall to the comparison with the AB
                                // distance.
                                if (LastNearestSwathNumber < -1) //-1 not included
                                {
                                    var nextSwathCentreLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastNearestSwathNumber + 1, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                                    var biggerDistanceToAB = TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0], nextSwathCentreLine.A_Latitude.Value, nextSwathCentreLine.A_Longitude.Value);
                                    var whichDistanceToAB = currentDistanceToAB - biggerDistanceToAB;
                                    if (whichDistanceToAB > smallerDistanceToAB)
                                    {
                                        LastNearestSwathNumber = LastNearestSwathNumber + 1;
                                        return nextSwathCentreLine;
                                    }
                                    else
                                    {
                                        return thisSwathCentreLine;
                                    }
                                }
                                else 
                                {
                                    // For example, with line -1 at -10 and the vehicle at -4,
                                    // smaller is -6. Since -4 > -6, the AB line is closer, so it
                                    // is returned and the number resets to 0.
                                    if (currentDistanceToAB > smallerDistanceToAB)
                                    {
                                        LastNearestSwathNumber = 0;
                                        return LastABLine;
                                    }
                                    else
                                    {
                                        return thisSwathCentreLine;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A positive remembered number on the negative side is stale, so the
                            // search falls back to the AB line.
                            LastNearestSwathNumber = 0;
                            return LastABLine;
                        }
                    }
                    else
                    {
                        // Extrapolation mirrors the positive side using a positive gap. For
                        // example, with the last planned line at -50, both widths 10 and the
                        // vehicle at -73, the gap is 23, limit is 1.3 and newSwathNumber is 2, so
                        // the line is numbered LastLastNegativePlanned - 2.
                        var smallerDistanceToAB = LastLastNegativePlannedDistanceToAB - currentDistanceToAB;
                        var limitDistance = (smallerDistanceToAB - ((double)swathwidth / 2) - (BeyondNegativeLineWidth / 2)) / swathwidth;
                        var newSwathNumber = (int)Math.Round(limitDistance, 0) + 1;
                        var thisHeadingAB = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(LastLastNegativePlanned, swathwidth, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                        LastNearestSwathNumber = LastLastNegativePlanned - newSwathNumber;
                        // The offset is the negated positive-side formula, so the parallel line
                        // lies on the negative side. In the example it is -(10)-5-5 = -20 from the
                        // last planned line.
                        var newCentreLineGenerated = TrackingData.GenerateParallelLineHaversineVincenty(thisHeadingAB, ((-1) * (newSwathNumber - 1) * swathwidth) - ((double)swathwidth / 2) - (BeyondNegativeLineWidth / 2), true);
                        newCentreLineGenerated.Number = LastNearestSwathNumber;
                        return newCentreLineGenerated;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            // Reached only after an exception inside the try has been caught and discarded;
            // callers then receive a newly constructed SwathLine.
            return new SwathLine();
        }

        /// <summary>
        /// True when two headings differ by at most a quarter turn, meaning they point roughly the
        /// same way. Wrapping the difference handles headings on either side of the ±π seam: 170°
        /// and -170° differ by 340°, which normalizes to -20°, so they are in phase. Headings
        /// exactly π/2 apart count as in phase; headings π apart normalize to -π and do not.
        /// </summary>
        public static bool TwoHeadingsInPhase(double heading1Rad, double heading2Rad)
        {
            heading1Rad = NormalizeRadianCenteredAt0(heading1Rad); //always convert to centered at 0 before the subtraction
            heading2Rad = NormalizeRadianCenteredAt0(heading2Rad);

            return Math.Abs(NormalizeRadianCenteredAt0(heading1Rad - heading2Rad)) <= Math.PI / 2;
        }

        /// <summary>
        /// Adds or subtracts whole turns until the angle lies in [-π, π). The upper bound is
        /// exclusive, so π maps to -π, and 3π/2 becomes -π/2. Each loop pass moves one turn, so
        /// larger inputs take more passes.
        /// </summary>
        public static double NormalizeRadianCenteredAt0(double inputHeadingRad)
        {
            //normalize input angle to -180 ~ 180
            while (inputHeadingRad < -Math.PI) { inputHeadingRad = inputHeadingRad + 2 * Math.PI; }
            while (inputHeadingRad >= Math.PI) { inputHeadingRad = inputHeadingRad - 2 * Math.PI; }
            return inputHeadingRad;
        }

        /// <summary>
        /// Records the current tracking position as marker M0 for the end point. It stores the
        /// width from GetActualSwathWidth(true) in the swathing state and flags that swathing needs
        /// saving and push pins need reloading. SetMark0 is called last, after the end point and
        /// width have been set.
        /// </summary>
        public void SetApplyEndMarkMethod()
        {
            CurrentStatus.Swathing.EndPoint = new MarkerPoint("M0", CurrentStatus.TrackingData.Latitude, CurrentStatus.TrackingData.Longitude);

            CurrentStatus.Swathing.SwathWidth.Value = (double)GetActualSwathWidth(true).Value;

            CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
            ReloadPushPinsRequired = true;
            SetMark0();
        }

        /// <summary>
        /// Estimates how many swath widths a rough centre point lies from a reference line and
        /// stores the result in EstimatedCSwathNumberRelative. The centre point is the vehicle
        /// position shifted sideways by the centreline shift, along the recent average heading plus
        /// π/2. Patterns other than the four listed leave the estimate unchanged.
        /// </summary>
        public void EstimateMarkCMethod()
        {
            (var centerRoughLatDecimalDegrees, var centerRoughLonDecimalDegrees) = TrackingData.TrackingShiftHaversine(CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value, (double)GetSwathCenterlineShift().Value, (double)CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value + Math.PI / 2);
            switch (CurrentStatus.Swathing.CurrentPattern)
            {
                case E_PatternType.ABSwath:
                case E_PatternType.Point2Point:
                    // AB and point-to-point patterns measure from swath 0 of the current field,
                    // built with GetActualSwathWidth(false).
                    var baseSwath0 = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(0, (double)GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                    var distanceToAB = TrackingData.CalculateNormalDistanceToLineSegmentHaversine(baseSwath0, centerRoughLatDecimalDegrees.Value, centerRoughLonDecimalDegrees.Value);
                    // Both signs are reduced to a magnitude before dividing, so the estimate
                    // counts swaths without a side. For example, a distance of -23 with width 10
                    // gives 2.3, rounded to 2. Midpoints round to even, so 2.5 also gives 2.
                    if (distanceToAB >= 0)
                    {
                        CurrentStatus.Swathing.EstimatedCSwathNumberRelative = (int)Math.Round(distanceToAB / (double)GetActualSwathWidth(false).Value, 0);
                    }
                    else
                    {
                        distanceToAB = -1.0 * distanceToAB;
                        CurrentStatus.Swathing.EstimatedCSwathNumberRelative = (int)Math.Round(distanceToAB / (double)GetActualSwathWidth(false).Value, 0);
                    }
                    break;
                case E_PatternType.AorB2B:
                case E_PatternType.B2BSwath:
                    // With no new AB index recorded, a reference line is built from swath 0. Its
                    // ends are replaced by the first two markers of field 0, its width is set to
                    // the actual width and its state to Started before measuring.
                    if (CurrentStatus.Swathing.PrePatternB2BNewABIndex == 0)
                    {
                        var newBaseSwath0 = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(0, (double)GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                        newBaseSwath0.Width.Value = (double)GetActualSwathWidth(false).Value;
                        newBaseSwath0.A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                        newBaseSwath0.A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                        newBaseSwath0.B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                        newBaseSwath0.B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                        newBaseSwath0.State = E_SwathLineState.Started;
                        var newdistanceToAB = TrackingData.CalculateNormalDistanceToLineSegmentHaversine(newBaseSwath0, centerRoughLatDecimalDegrees.Value, centerRoughLonDecimalDegrees.Value);
                        if (newdistanceToAB >= 0)
                        {
                            CurrentStatus.Swathing.EstimatedCSwathNumberRelative = (int)Math.Round(newdistanceToAB / (double)GetActualSwathWidth(false).Value, 0);
                        }
                        else
                        {
                            newdistanceToAB = -1.0 * newdistanceToAB;
                            CurrentStatus.Swathing.EstimatedCSwathNumberRelative = (int)Math.Round(newdistanceToAB / (double)GetActualSwathWidth(false).Value, 0);
                        }
                    }
                    else
                    {
                        // Otherwise the line at PrePatternB2BNewABIndex is the reference. Unlike
                        // the other cases, a negative distance is not mirrored; it sets the
                        // estimate to 0.
                        var prepattern_b2b_newABline = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(CurrentStatus.Swathing.PrePatternB2BNewABIndex, (double)GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                        var newdistanceToAB = TrackingData.CalculateNormalDistanceToLineSegmentHaversine(prepattern_b2b_newABline, centerRoughLatDecimalDegrees.Value, centerRoughLonDecimalDegrees.Value);
                        if (newdistanceToAB >= 0)
                        {
                            CurrentStatus.Swathing.EstimatedCSwathNumberRelative = (int)Math.Round(newdistanceToAB / (double)GetActualSwathWidth(false).Value, 0);
                        }
                        else
                        {
                            CurrentStatus.Swathing.EstimatedCSwathNumberRelative = 0;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
