/*
 * Handles one mark press. It moves the vehicle position sideways onto the swath centerline, stores
 * the result as the next lettered marker of the active field, and then acts according to the
 * active pattern and how many markers that field now has. Depending on that count it starts
 * swathing, builds or refreshes the AB reference line at index 0, or, on a third press, lays out
 * numbered parallel lines for the pattern to follow. All state lives in CurrentStatus.Swathing as
 * per-field lists indexed by field number: single-field patterns use index 0, while
 * BackToBackMulti finishes one field per A/B pair, appends a fresh entry to every per-field list
 * and then advances CurrentFieldNumber. When a press cannot be honoured because a needed line is
 * missing or the swath count exceeds AdvancedSettingsModel.MaxSwathCount, the marker just added is
 * removed and its counter stepped back, so the next press repeats the same step.
 */
using System;
using System.Collections.Generic;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Units;

namespace Fentenor.Plugin.Infrastructure.Services
{
  public partial class MainControlService : IMainControlService
  {
    /// <summary>
    /// Runs once per mark press. Before the duplicate scan, markPoint is computed by shifting the
    /// current latitude and longitude by GetSwathCenterlineShift along the averaged heading plus a
    /// quarter turn (π/2, so the heading is in radians). The point therefore lands across the
    /// direction of travel rather than along it. The heading average is taken over the configured
    /// TrackingInput. Every later step reads markPoint and never the raw position, so changing the
    /// shift or bearing moves every marker and every line built from markers.
    /// </summary>
    public void SetSwathMarkMethod()
    {
      (SLDouble Latitude, SLDouble Longitude) markPoint = TrackingData.TrackingShiftVincenty(CurrentStatus.TrackingData.Latitude.Value,
        CurrentStatus.TrackingData.Longitude.Value,
        GetSwathCenterlineShift().Value,
        CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value + (Math.PI / 2.0));

      //if we already have this point an additional swathing line cannot be generated
      bool foundPoint = false;
      // Markers of every field are scanned, not only the current one, so a point already used by
      // any field blocks the press.
      foreach (var fieldMarkerName in CurrentStatus.Swathing.FieldSwathMarkers)
      {
        foreach (var marker in fieldMarkerName)
        {
          // Equality is exact on the double values, so only a bit-identical point counts as a
          // duplicate. For example, two presses that produce the same position, shift and heading
          // average yield the same point, and the second press is ignored. A point that differs by
          // any fraction of a degree is accepted as new.
          if (marker.Latitude.Value == markPoint.Latitude.Value && marker.Longitude.Value == markPoint.Longitude.Value)
          {
            foundPoint = true;
            // This break leaves only the inner loop; the test just after it turns the find into an
            // exit from the whole method.
            break;
          }
        }

        if (foundPoint)
        {
          // The return happens before FieldCurrentMarker is incremented or any marker is added, so
          // a duplicate press changes no state and requests no push-pin reload.
          return;
        }
      }

      // A point whose latitude and longitude are both exactly 0 is dropped without a marker.
      // Because the test uses ||, a point with only one coordinate at 0 still passes.
      if (markPoint.Latitude.Value != 0 || markPoint.Longitude.Value != 0)
      {
        // This branch serves every single-field pattern and writes only index 0 of the per-field
        // lists. It runs only while CurrentFieldNumber is 0. BackToBackMulti always goes to the
        // else-if further down, which indexes by CurrentFieldNumber instead.
        if (CurrentStatus.Swathing.CurrentFieldNumber == 0 && CurrentStatus.Swathing.CurrentPattern != E_PatternType.BackToBackMulti)
        {
          // The counter is raised before the marker is built, so it holds the zero-based index of
          // the marker being added. Counters added for new fields in the multi-field branch start
          // at -1, and from -1 the first press yields 0, the second 1 and the third 2. The inner
          // switches below act on that value, so anything that skips or repeats this increment
          // shifts every later step.
          CurrentStatus.Swathing.FieldCurrentMarker[0]++;
          // The label is a letter offset from 'A' by the counter: 0 gives "A", 1 gives "B" and 2
          // gives "C". List order matches the counter, which is why later code reads the A point
          // as FieldSwathMarkers[0][0] and the B point as FieldSwathMarkers[0][1].
          CurrentStatus.Swathing.FieldSwathMarkers[0].Add(new MarkerPoint(((char)('A' + CurrentStatus.Swathing.FieldCurrentMarker[0])).ToString(), markPoint.Latitude, markPoint.Longitude));
          // The reload flag is raised as soon as the marker is stored, even on paths below that
          // later remove that marker again.
          ReloadPushPinsRequired = true;

          // Each pattern has an inner switch on the marker index. 0 starts swathing, and 1
          // completes the AB line at index 0 of FieldSwathLines[0]. For ReverseRacetrack,
          // QuickRacetrack, Racetrack and Squeeze, 2 handles the third (C) mark and lays out
          // numbered parallel lines. Marker indices and patterns with no case here leave only the
          // recorded marker behind.
          switch (CurrentStatus.Swathing.CurrentPattern)
          {
            // Flex builds its AB line the same way as BackToBack but with the width flag set. It
            // then copies the chosen sub-pattern into FlexPattern and prepares that sub-pattern's
            // own counters.
            case E_PatternType.Flex:
              switch (CurrentStatus.Swathing.FieldCurrentMarker[0])
              {
                // The first mark only starts swathing on field 0; no line is built until the
                // second mark.
                case 0:
                  //START SWATHING
                  this.StartSwathing(false, 0);
                  break;
                // The second mark finishes the reference line. The state becomes SwathingCompleted
                // before the line is written, and the sub-pattern is read from
                // PatternSwathPatternModel at this moment, so a sub-pattern chosen after this
                // press is not picked up by this method.
                case 1:
                  //COMPLETE SWATHING
                  CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingCompleted;
                  CurrentStatus.Swathing.FlexPattern = this.PatternSwathPatternModel.FlexSubPatternType;
                  // The direction decides which marker becomes the line's A end. TrackBased keeps
                  // marker A as A and marker B as B; any other direction swaps them, so the line
                  // runs from the B marker to the A marker.
                  if (CurrentStatus.Swathing.FieldCurrentPatternDirection[0] == E_PatternDirection.TrackBased)
                  {
                    // If a line already sits at index 0 it is updated in place, keeping the same
                    // object and any other lines in the list. Only an empty list gets a newly
                    // constructed line.
                    if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                    {
                      // Flex asks for the swath width with the flag set to true, while every other
                      // pattern passes false. The width stored on the line and in SwathWidth
                      // below must use the same flag.
                      CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(true).Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                      // FlightCondition is set last, after the width and both end points are in
                      // place.
                      CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                    }
                    else
                    {
                      // A new line numbered 0 is built from the A then B marker coordinates and
                      // handed to FieldSwathLinesAdd for field 0.
                      CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(true), CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value, E_SwathLineState.FlightCondition), 0);
                    }
                  }
                  else
                  {
                    if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                    {
                      CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(true).Value;
                      // Reversed orientation: the B marker's coordinates go into the line's A end
                      // and the A marker's into its B end.
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                    }
                    else
                    {
                      // The same reversed order applies when no line exists yet: B marker first,
                      // then A marker.
                      CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(true), CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value, E_SwathLineState.FlightCondition), 0);
                    }
                  }

                  this.SetFieldMidPoint(0);

                  // The pattern is shifted only when the offset feature is enabled in
                  // ApplicationOffsetModel and CurrentStatus records the offset as applied; both
                  // must hold.
                  if (ApplicationOffsetModel.Enabled && CurrentStatus.ApplicationOffsetData.Applied)
                  {
                    this.ShiftPattern();
                  }

                  // SwathWidth takes the same flagged width that was stored on the line, and
                  // FlexSwathWidthSet records that this has been done.
                  CurrentStatus.Swathing.SwathWidth.Value = GetActualSwathWidth(true).Value;
                  CurrentStatus.Swathing.FlexSwathWidthSet = true;

                  //Now do subpattern dependent initialization
                  switch (CurrentStatus.Swathing.FlexPattern)
                  {
                    // A BackToBackSkip sub-pattern starts on the odd swaths, the same choice that
                    // BackToBack and BackToBackSkip make at their own B mark.
                    case E_PatternType.BackToBackSkip:
                      CurrentStatus.Swathing.OddsEvens = E_PatternOddsEvens.Odds;
                      break;
                    case E_PatternType.QuickTrackX:
                      // For a QuickTrackX sub-pattern, the configured swath count is copied into
                      // CurrentQuickTrackXSwaths, and the first and next-near indices start at 0
                      // and 1.
                      CurrentStatus.Swathing.CurrentQuickTrackXSwaths = this.PatternSwathPatternModel.QuickTrackXSwaths.Value;

                      CurrentStatus.Swathing.FlexQTXFirstSwath = 0;
                      CurrentStatus.Swathing.FlexQTXNextNearIndex = 1;
                      // The middle index depends on whether the configured swath count is odd.
                      // With 5 swaths, (5 + 1) / 2 = 3 and RepeatPatternOdd is true. With 4
                      // swaths, 4 / 2 = 2 and RepeatPatternOdd is false. Integer division drops
                      // any remainder.
                      if ((this.PatternSwathPatternModel.QuickTrackXSwaths.Value % 2) > 0)
                      {
                        CurrentStatus.Swathing.FlexQTXNextMiddleIndex = (this.PatternSwathPatternModel.QuickTrackXSwaths.Value + 1) / 2;
                        CurrentStatus.Swathing.RepeatPatternOdd = true;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FlexQTXNextMiddleIndex = this.PatternSwathPatternModel.QuickTrackXSwaths.Value / 2;
                        CurrentStatus.Swathing.RepeatPatternOdd = false;
                      }

                      // The starting middle index is also kept in CFieldMiddleInitialIndex, next
                      // to the next-middle counter that holds the same value at this point.
                      CurrentStatus.Swathing.CFieldMiddleInitialIndex = CurrentStatus.Swathing.FlexQTXNextMiddleIndex;
                      break;
                    default:
                      break;
                  }
                  break;
                default:
                  break;
              }
              break;
            // BackToBack and BackToBackSkip share one body. Both reset OddsEvens to Odds at the B
            // mark and then build the AB line with the unflagged width.
            case E_PatternType.BackToBack:
            case E_PatternType.BackToBackSkip:
              switch (CurrentStatus.Swathing.FieldCurrentMarker[0])
              {
                case 0:
                  //START SWATHING
                  this.StartSwathing(false, 0);
                  break;
                case 1:
                  //COMPLETE SWATHING
                  CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingCompleted;
                  CurrentStatus.Swathing.OddsEvens = E_PatternOddsEvens.Odds;
                  if (CurrentStatus.Swathing.FieldCurrentPatternDirection[0] == E_PatternDirection.TrackBased)
                  {
                    if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                    {
                      // Every pattern except Flex uses GetActualSwathWidth(false), both for the
                      // stored line width and for all layout spacing below.
                      CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                    }
                    else
                    {
                      CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                        E_SwathLineState.FlightCondition), 0);
                    }
                  }
                  else
                  {
                    if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                    {
                      CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                    }
                    else
                    {
                      CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                        E_SwathLineState.FlightCondition), 0);
                    }
                  }

                  // The midpoint is set first and the optional pattern shift runs after it, the
                  // same order Flex uses.
                  this.SetFieldMidPoint(0);
                  if (ApplicationOffsetModel.Enabled && CurrentStatus.ApplicationOffsetData.Applied)
                  {
                    this.ShiftPattern();
                  }
                  break;
                default:
                  break;
              }
              break;
            // Expand has no direction branch: its line always runs from the A marker to the B
            // marker, whatever FieldCurrentPatternDirection holds.
            case E_PatternType.Expand:
              switch (CurrentStatus.Swathing.FieldCurrentMarker[0])
              {
                case 0:
                  //START SWATHING
                  this.StartSwathing(false, 0);
                  break;
                case 1:
                  //COMPLETE SWATHING
                  CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingCompleted;
                  if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                  {
                    CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                  }
                  else
                  {
                    CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                      CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                      E_SwathLineState.FlightCondition), 0);
                  }

                  this.SetFieldMidPoint(0);
                  if (ApplicationOffsetModel.Enabled && CurrentStatus.ApplicationOffsetData.Applied)
                  {
                    this.ShiftPattern();
                  }
                  break;
                default:
                  break;
              }
              break;
            // QuickTrackX may stay in pattern after the B mark instead of completing, depending on
            // whether the pattern began back-to-back.
            case E_PatternType.QuickTrackX:
              switch (CurrentStatus.Swathing.FieldCurrentMarker[0])
              {
                case 0:
                  //START SWATHING
                  this.StartSwathing(false, 0);
                  break;
                case 1:
                  //COMPLETE SWATHING
                  if (CurrentStatus.Swathing.CurrentPatternStartBackToBack && !CurrentStatus.Swathing.PostB2B_InPattern)
                  {
                    // When the pattern started back-to-back and PostB2B_InPattern is not yet set,
                    // field 0 goes to SwathingInPattern rather than SwathingCompleted.
                    CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingInPattern;
                  }
                  else
                  {
                    // In every other combination the B mark completes the field.
                    CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingCompleted;
                  }

                  if (CurrentStatus.Swathing.FieldCurrentPatternDirection[0] == E_PatternDirection.TrackBased)
                  {
                    if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                    {
                      CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                    }
                    else
                    {
                      CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                        E_SwathLineState.FlightCondition), 0);
                    }
                  }
                  else
                  {
                    if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                    {
                      CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                    }
                    else
                    {
                      CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                        E_SwathLineState.FlightCondition), 0);
                    }
                  }

                  SetFieldMidPoint(0);

                  // The cycle parameters are computed, and PrePatternB2BNewABIndex reset to 0,
                  // only when the state above became SwathingCompleted; the in-pattern case leaves
                  // both untouched. This step runs after SetFieldMidPoint, so the line and
                  // midpoint are already set when CalculateQuickTrackXParameters is called.
                  if (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.SwathingCompleted)
                  {
                    //cycle generation
                    this.CalculateQuickTrackXParameters(0);
                    CurrentStatus.Swathing.PrePatternB2BNewABIndex = 0;
                  }

                  // The shift runs last, after any cycle parameters have been computed.
                  if (ApplicationOffsetModel.Enabled && CurrentStatus.ApplicationOffsetData.Applied)
                  {
                    this.ShiftPattern();
                  }

                  break;
                default:
                  break;
              }
              break;
            // ReverseRacetrack uses three marks. A starts swathing, and B builds the reference
            // line and pauses. C decides from its signed offset which way the numbering runs, and
            // lines are laid out on both sides of the reference, as far as C's swath count.
            case E_PatternType.ReverseRacetrack:
              switch (CurrentStatus.Swathing.FieldCurrentMarker[0])
              {
                case 0:
                  //START SWATHING
                  this.StartSwathing(false, 0);
                  break;
                case 1:
                  //COMPLETE SWATHING
                  CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingPaused;
                  // After B the field is paused, leaving it waiting for C. The line here always
                  // runs from A to B, with no direction check.
                  if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                  {
                    CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                  }
                  else
                  {
                    CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                      CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                      E_SwathLineState.FlightCondition), 0);
                  }

                  this.SetFieldMidPoint(0);
                  break;
                case 2:
                  //COMPLETE PUDDLE
                  CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingCompleted;
                  SwathLine tempFieldSwathLine;

                  if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                  {
                    tempFieldSwathLine = CurrentStatus.Swathing.FieldSwathLines[0][0];
                    // Clearing the whole list removes every earlier layout line, so the layout
                    // below starts from just the reference line.
                    CurrentStatus.Swathing.FieldSwathLines[0].Clear();

                    tempFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                    tempFieldSwathLine.A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                    tempFieldSwathLine.A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                    tempFieldSwathLine.B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                    tempFieldSwathLine.B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                    tempFieldSwathLine.State = E_SwathLineState.FlightCondition;
                  }
                  else
                  {
                    // With no stored line, a new line numbered 0 is built from the A and B
                    // markers; it is added to the list only in the branches below.
                    tempFieldSwathLine = new SwathLine(0, GetActualSwathWidth(false),
                      CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                      E_SwathLineState.FlightCondition);
                  }

                  this.SetFieldMidPoint(0);

                  // The signed normal distance from the reference line to the C point chooses the
                  // branch. A result of exactly 0 goes to the first branch.
                  double tempSwathLineOffset = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(tempFieldSwathLine, markPoint.Latitude.Value, markPoint.Longitude.Value);
                  if (tempSwathLineOffset <= 0)
                  {
                    CurrentStatus.Swathing.FieldSwathLinesAdd(tempFieldSwathLine, 0);
                    CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = E_PatternDirection.TrackBased;
                    // Math.Round with 0 digits uses .NET's default round-half-to-even, so an
                    // offset of exactly 2.5 widths gives 2 and 3.5 gives 4. The swath number keeps
                    // the offset's sign.
                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (int)Math.Round(tempSwathLineOffset / GetActualSwathWidth(false).Value, 0);
                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                    CurrentStatus.Swathing.ReverseRTInitialCSwath = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                    CurrentStatus.Swathing.CFieldMiddleInitialIndex = 0;
                    CurrentStatus.Swathing.NextPatternMiddleIndex = 1;

                    CurrentStatus.Swathing.CFieldFinalSwathIndex = -1 * CurrentStatus.Swathing.FieldCurrentSwathNumber[0];     //last left pass, first going right

                    CurrentStatus.Swathing.FieldLastPositivePlanned[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;         //have the right amount
                    CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;        //have the right amount
                    CurrentStatus.Swathing.FieldLastNegativePlanned[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];  //have the right amount
                    CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0]; //have the right amount

                    // Each layout line is a parallel copy of the line at index 0 of field 0,
                    // shifted by i widths, numbered i and given the unflagged width. The bound is
                    // CFieldFinalSwathIndex, the positive mirror of C's swath number, so both
                    // sides get the same count. When C lies on the line itself the number is 0,
                    // and neither loop adds anything.
                    for (int i = 1; i <= CurrentStatus.Swathing.CFieldFinalSwathIndex; i++)           //positive indices
                    {
                      SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(CurrentStatus.Swathing.FieldSwathLines[0][0], i * GetActualSwathWidth(false).Value, true);
                      layoutFieldSwathLine.Number = i;
                      layoutFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                    }

                    // The negative loop counts down from -1 to C's swath number inclusive.
                    for (int i = -1; i >= CurrentStatus.Swathing.FieldCurrentSwathNumber[0]; i--) //negative indices
                    {
                      SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(CurrentStatus.Swathing.FieldSwathLines[0][0], i * GetActualSwathWidth(false).Value, true);
                      layoutFieldSwathLine.Number = i;
                      layoutFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                    }

                    // The next near index is one step from C back toward the reference, for
                    // example -3 + 1 = -2.
                    CurrentStatus.Swathing.NextPatternNearIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1;
                  }
                  else
                  {
                    // C on the positive side gives the same layout with the signs mirrored. For
                    // width 10 and offset 32 the swath number is 3 and CFieldFinalSwathIndex is
                    // -3. Positive plans end at 3 and negative ones at -3, and the direction is
                    // stored as AntiTrackBased.
                    CurrentStatus.Swathing.FieldSwathLinesAdd(tempFieldSwathLine, 0);
                    CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = E_PatternDirection.AntiTrackBased;
                    // The same half-to-even rounding applies, here to a positive offset.
                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (int)Math.Round(tempSwathLineOffset / GetActualSwathWidth(false).Value, 0);
                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                    CurrentStatus.Swathing.ReverseRTInitialCSwath = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                    CurrentStatus.Swathing.CFieldMiddleInitialIndex = 0;
                    // The next middle index starts at -1 here, opposite to the +1 of the other
                    // branch.
                    CurrentStatus.Swathing.NextPatternMiddleIndex = -1;
                    CurrentStatus.Swathing.CFieldFinalSwathIndex = -1 * CurrentStatus.Swathing.FieldCurrentSwathNumber[0];    //last right pass, first going left

                    CurrentStatus.Swathing.FieldLastPositivePlanned[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];  //have the right amount
                    CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0]; //have the right amount
                    CurrentStatus.Swathing.FieldLastNegativePlanned[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;        //have the right amount
                    CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;       //have the right amount

                    // The positive loop runs up to C's own swath number, 3 in the example; the
                    // negative loop below runs down to its mirror, -3.
                    for (int i = 1; i <= CurrentStatus.Swathing.FieldCurrentSwathNumber[0]; i++)      //positive indices
                    {
                      SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(CurrentStatus.Swathing.FieldSwathLines[0][0], i * GetActualSwathWidth(false).Value, true);
                      layoutFieldSwathLine.Number = i;
                      layoutFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                    }

                    for (int i = -1; i >= CurrentStatus.Swathing.CFieldFinalSwathIndex; i--) //negative indices
                    {
                      SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(CurrentStatus.Swathing.FieldSwathLines[0][0], i * GetActualSwathWidth(false).Value, true);
                      layoutFieldSwathLine.Number = i;
                      layoutFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                    }

                    // The near index moves one step from C back toward the reference: 3 - 1 = 2.
                    CurrentStatus.Swathing.NextPatternNearIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1;
                  }

                  // ShiftPattern runs only after all layout lines have been added.
                  if (ApplicationOffsetModel.Enabled && CurrentStatus.ApplicationOffsetData.Applied)
                  {
                    this.ShiftPattern();
                  }
                  break;
                default:
                  break;
              }
              break;
            // QuickRacetrack and Racetrack share the same A and B handling and the same C routes
            // and limit checks. They differ only in how C's swath number becomes the final, middle
            // and far indices.
            case E_PatternType.QuickRacetrack:
              switch (CurrentStatus.Swathing.FieldCurrentMarker[0])
              {
                case 0:
                  //START SWATHING
                  this.StartSwathing(false, 0);
                  break;
                // The B mark has three outcomes. A back-to-back start with PostB2B_InPattern not
                // set goes in pattern with a direction-aware line. No back-to-back start pauses
                // with an A-to-B line. A back-to-back start with PostB2B_InPattern already set
                // matches neither branch and keeps only the recorded marker.
                case 1:
                  //COMPLETE SWATHING
                  if (CurrentStatus.Swathing.CurrentPatternStartBackToBack && !CurrentStatus.Swathing.PostB2B_InPattern)
                  {
                    CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingInPattern;

                    if (CurrentStatus.Swathing.FieldCurrentPatternDirection[0] == E_PatternDirection.TrackBased)
                    {
                      if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                      {
                        CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                          CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                          E_SwathLineState.FlightCondition), 0);
                      }
                    }
                    else
                    {
                      if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                      {
                        CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                          CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                          E_SwathLineState.FlightCondition), 0);
                      }
                    }

                    this.SetFieldMidPoint(0);
                  }
                  else if (!CurrentStatus.Swathing.CurrentPatternStartBackToBack)
                  {
                    // Without a back-to-back start the field pauses to wait for C, and the line
                    // always runs A to B.
                    CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingPaused;
                    if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                    {
                      CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                    }
                    else
                    {
                      CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                        E_SwathLineState.FlightCondition), 0);
                    }

                    this.SetFieldMidPoint(0);
                  }

                  break;
                // The C mark takes one of two routes. The first serves a field that is not
                // swathing, or one paused with PrePatternB2BNewABIndex of 0, and measures C from
                // the AB line. Every other state, including SwathingInPattern, SwathingCompleted
                // or a non-zero index, measures C from the swath line at that index.
                case 2:

                  //SECOND PASS COMPLETE
                  if (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.NotSwathing ||
                    (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.SwathingPaused && CurrentStatus.Swathing.PrePatternB2BNewABIndex == 0))
                  {
                    // tempFieldSwathLine is filled from one of three sources, chosen by state and
                    // by whether a line already exists.
                    SwathLine tempFieldSwathLine;

                    if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0 && CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.NotSwathing)
                    {
                      tempFieldSwathLine = CurrentStatus.Swathing.FieldSwathLines[0][0];
                      CurrentStatus.Swathing.FieldSwathLines[0].RemoveAt(0);

                      tempFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                      tempFieldSwathLine.A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      tempFieldSwathLine.A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      tempFieldSwathLine.B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      tempFieldSwathLine.B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                      tempFieldSwathLine.State = E_SwathLineState.FlightCondition;
                    }
                    else if (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.NotSwathing)
                    {
                      // Not swathing with no lines: a new line numbered 0 is built, but it joins
                      // the list only after the checks below.
                      tempFieldSwathLine = new SwathLine(0, GetActualSwathWidth(false),
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                        E_SwathLineState.FlightCondition);
                    }
                    else
                    {
                      // Paused with index 0: the line at swath number 0 of the current field is
                      // looked up, with MaxSwathCount passed as the limit.
                      tempFieldSwathLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(0, GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, AdvancedSettingsModel.MaxSwathCount.Value);

                      // A null line aborts the press. The counter drops back to 1 and the C marker
                      // is removed, so the next press is again treated as C. The break leaves the
                      // switch, so ShiftPattern is skipped.
                      if (tempFieldSwathLine == null)
                      {
                        CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                        CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                        ShowSwathLineLimitMessage();
                        break;
                      }

                      tempFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                      tempFieldSwathLine.A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      tempFieldSwathLine.A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      tempFieldSwathLine.B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      tempFieldSwathLine.B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;

                      // This check uses the absolute offset, so C too far away on either side is
                      // refused. With width 10 and MaxSwathCount 20, an offset of -215 rounds to
                      // 22 swaths and is rejected. An offset of -195 gives 19.5, which rounds
                      // half-to-even to 20, and passes because 20 is not greater than 20.
                      double offset = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(tempFieldSwathLine, markPoint.Latitude.Value, markPoint.Longitude.Value);
                      if ((int)Math.Round(Math.Abs(offset) / GetActualSwathWidth(false).Value, 0) > AdvancedSettingsModel.MaxSwathCount.Value)
                      {
                        CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                        CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                        ShowSwathLineLimitMessage();
                        break;
                      }

                      tempFieldSwathLine.State = E_SwathLineState.FlightCondition;

                      //Clear out layout lines because ABC are no longer contiguous
                      CurrentStatus.Swathing.InitializeOneFieldSwathLines(new List<SwathLine>(), 0);
                      // With the list emptied, the planned and beyond counters are zeroed to
                      // match. The branches below set the positive ones again.
                      CurrentStatus.Swathing.FieldLastNegativePlanned[0] = 0;
                      CurrentStatus.Swathing.FieldLastPositivePlanned[0] = 0;
                      CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = 0;
                      CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = 0;
                    }

                    // The midpoint is set before the side test, in the first route for all three
                    // line sources.
                    this.SetFieldMidPoint(0);
                    // The offset and limit are checked here for every line source, including the
                    // two not-swathing sources that skipped the earlier check.
                    double tempSwathLineOffset = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(tempFieldSwathLine, markPoint.Latitude.Value, markPoint.Longitude.Value);
                    // Same rejection as above: the counter is stepped back, the C marker removed,
                    // a message shown, and the switch left.
                    if ((int)Math.Round(Math.Abs(tempSwathLineOffset) / GetActualSwathWidth(false).Value, 0) > AdvancedSettingsModel.MaxSwathCount.Value)
                    {
                      CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                      CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                      ShowSwathLineLimitMessage();
                      break;
                    }

                    // The field is marked completed only after every limit check passes; any
                    // earlier break leaves its state as it was.
                    CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingCompleted;

                    // A non-negative offset keeps the line's direction and stores TrackBased; an
                    // offset of exactly 0 also takes this branch.
                    if (tempSwathLineOffset >= 0)
                    {
                      CurrentStatus.Swathing.FieldSwathLinesAdd(tempFieldSwathLine, 0);
                      CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = E_PatternDirection.TrackBased;
                      // C's swath number n is the offset in widths, rounded half-to-even.
                      CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (int)Math.Round(tempSwathLineOffset / GetActualSwathWidth(false).Value, 0);
                      CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                      CurrentStatus.Swathing.CFieldMiddleInitialIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                      CurrentStatus.Swathing.NextPatternMiddleIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1;
                      CurrentStatus.Swathing.CFieldFinalSwathIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] * 2;

                      if (CurrentStatus.Swathing.CurrentPatternRepeat)
                      {
                        // With repeat on, FinalCFieldFinalSwath is set to int.MaxValue - 1 rather
                        // than to a computed end; without repeat it equals CFieldFinalSwathIndex.
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = int.MaxValue - 1;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                      }

                      CurrentStatus.Swathing.FieldLastPositivePlanned[0] = CurrentStatus.Swathing.CFieldMiddleInitialIndex;         //have the right amount
                      CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = CurrentStatus.Swathing.CFieldMiddleInitialIndex;        //have the right amount

                      for (int i = 1; i <= CurrentStatus.Swathing.CFieldMiddleInitialIndex; i++)
                      {
                        SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(CurrentStatus.Swathing.FieldSwathLines[0][0], i * GetActualSwathWidth(false).Value, true);
                        layoutFieldSwathLine.Number = i;
                        layoutFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                        CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                      }

                      // The near index restarts at 1, the swath next to the reference.
                      CurrentStatus.Swathing.NextPatternNearIndex = 1;
                    }
                    else
                    {
                      // C on the negative side: the line's ends are swapped so it runs from B to
                      // A, and the offset sign is flipped to match. The same layout as the
                      // positive branch follows, with AntiTrackBased stored.
                      CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = E_PatternDirection.AntiTrackBased;
                      // markPoint is reused as the temporary holder for the old A end, so after
                      // the swap it no longer holds the C point. Nothing later in this case reads
                      // it.
                      markPoint.Latitude = tempFieldSwathLine.A_Latitude;
                      markPoint.Longitude = tempFieldSwathLine.A_Longitude;
                      tempFieldSwathLine.A_Latitude = tempFieldSwathLine.B_Latitude;
                      tempFieldSwathLine.A_Longitude = tempFieldSwathLine.B_Longitude;
                      tempFieldSwathLine.B_Latitude = markPoint.Latitude;
                      tempFieldSwathLine.B_Longitude = markPoint.Longitude;

                      CurrentStatus.Swathing.FieldSwathLinesAdd(tempFieldSwathLine, 0);
                      // The midpoint is set again after the swapped line is added, since the
                      // earlier call ran before the swap.
                      this.SetFieldMidPoint(0);

                      // Negating the offset makes the swath number positive for the swapped line;
                      // for example -41 becomes 41 and n is 4.
                      tempSwathLineOffset = -1 * tempSwathLineOffset;
                      CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (int)Math.Round(tempSwathLineOffset / GetActualSwathWidth(false).Value, 0);
                      CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                      CurrentStatus.Swathing.CFieldMiddleInitialIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                      CurrentStatus.Swathing.NextPatternMiddleIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1;
                      CurrentStatus.Swathing.CFieldFinalSwathIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] * 2;

                      if (CurrentStatus.Swathing.CurrentPatternRepeat)
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = int.MaxValue - 1;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                      }

                      CurrentStatus.Swathing.FieldLastPositivePlanned[0] = CurrentStatus.Swathing.CFieldMiddleInitialIndex;         //have the right amount
                      CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = CurrentStatus.Swathing.CFieldMiddleInitialIndex;        //have the right amount

                      for (int i = 1; i <= CurrentStatus.Swathing.CFieldMiddleInitialIndex; i++)
                      {
                        SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(CurrentStatus.Swathing.FieldSwathLines[0][0], i * GetActualSwathWidth(false).Value, true);
                        layoutFieldSwathLine.Number = i;
                        layoutFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                        CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                      }

                      CurrentStatus.Swathing.NextPatternNearIndex = 1;
                    }
                  }
                  else
                  {
                    // Second route: C is measured from the swath line at PrePatternB2BNewABIndex
                    // rather than from the AB line, so the new numbering continues from that
                    // index. A null lookup undoes the C marker as in the first route.
                    SwathLine tempFieldSwathLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(CurrentStatus.Swathing.PrePatternB2BNewABIndex, GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, AdvancedSettingsModel.MaxSwathCount.Value);
                    if (tempFieldSwathLine == null)
                    {
                      CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                      CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                      ShowSwathLineLimitMessage();
                      break;
                    }

                    // The signed offset is measured to the indexed line, and the current width is
                    // read once and reused below.
                    double tempSwathLineOffset = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(tempFieldSwathLine, markPoint.Latitude.Value, markPoint.Longitude.Value);
                    double actSwathWidth = GetActualSwathWidth(false).Value;
                    // The swath count from the indexed line subtracts half the current width and
                    // half that line's own width, rounds, then adds 1 and the index. Example with
                    // width 10, line width 10, index 3 and offset 42: (42 - 5 - 5) / 10 = 3.2,
                    // which rounds to 3; adding 1 and 3 gives 7, which is compared with
                    // MaxSwathCount. The signed offset is used here, and negative offsets are
                    // dealt with by the sign test below.
                    if ((int)Math.Round((tempSwathLineOffset - (actSwathWidth / 2.0) - (tempFieldSwathLine.Width.Value / 2.0)) / actSwathWidth, 0) + 1 + CurrentStatus.Swathing.PrePatternB2BNewABIndex > AdvancedSettingsModel.MaxSwathCount.Value)
                    {
                      CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                      CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                      ShowSwathLineLimitMessage();
                      break;
                    }

                    // Continuing the example: the swath number is 7, the relative number 7 - 3 =
                    // 4, middle initial 4, next middle 5, final index 8, and without repeat the
                    // overall end is 3 + 8 = 11.
                    if (tempSwathLineOffset >= 0)
                    {
                      //field pattern is to the right of primary AB line
                      CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (int)Math.Round((tempSwathLineOffset - (actSwathWidth / 2.0) - (tempFieldSwathLine.Width.Value / 2.0)) / actSwathWidth, 0) + 1 + CurrentStatus.Swathing.PrePatternB2BNewABIndex;
                      // Relative numbers count from the indexed line, so the index is subtracted
                      // from the absolute swath number.
                      CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.PrePatternB2BNewABIndex;
                      CurrentStatus.Swathing.CFieldMiddleInitialIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.PrePatternB2BNewABIndex;
                      CurrentStatus.Swathing.NextPatternMiddleIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.PrePatternB2BNewABIndex + 1;
                      CurrentStatus.Swathing.CFieldFinalSwathIndex = (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.PrePatternB2BNewABIndex) * 2;

                      if (CurrentStatus.Swathing.CurrentPatternRepeat)
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = int.MaxValue - 1;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = CurrentStatus.Swathing.PrePatternB2BNewABIndex + CurrentStatus.Swathing.CFieldFinalSwathIndex;
                      }

                      // Planned counts use absolute swath numbers, so the index is added back: 4 +
                      // 3 = 7.
                      CurrentStatus.Swathing.FieldLastPositivePlanned[0] = CurrentStatus.Swathing.CFieldMiddleInitialIndex + CurrentStatus.Swathing.PrePatternB2BNewABIndex;         //have the right amount
                      CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = CurrentStatus.Swathing.CFieldMiddleInitialIndex + CurrentStatus.Swathing.PrePatternB2BNewABIndex;        //have the right amount

                      for (int i = 1; i <= CurrentStatus.Swathing.CFieldMiddleInitialIndex; i++)
                      {
                        // Layout lines are measured from the indexed line, not from the reference.
                        // The first sits half a width plus half that line's width away, and each
                        // next one is a full width further: 10, 20, 30 and 40 in the example.
                        SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(tempFieldSwathLine, (i - 1) * actSwathWidth + (actSwathWidth / 2.0) + (tempFieldSwathLine.Width.Value / 2.0), true);
                        layoutFieldSwathLine.Number = i + CurrentStatus.Swathing.PrePatternB2BNewABIndex;
                        layoutFieldSwathLine.Width.Value = actSwathWidth;
                        CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                      }

                      CurrentStatus.Swathing.NextPatternNearIndex = 1;
                      // In the second route the state becomes completed only in this branch.
                      CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingCompleted;
                    }
                    else
                    {
                      // C on the negative side of the indexed line is refused: the marker is
                      // removed and the counter stepped back, with no limit message, and
                      // ShiftPattern below still runs.
                      CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                      CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                    }
                  }

                  // Reached by every C press that did not leave the switch early.
                  if (ApplicationOffsetModel.Enabled && CurrentStatus.ApplicationOffsetData.Applied)
                  {
                    this.ShiftPattern();
                  }

                  break;
                default:
                  break;
              }
              break;
            case E_PatternType.Racetrack:
              switch (CurrentStatus.Swathing.FieldCurrentMarker[0])
              {
                case 0:
                  //START SWATHING
                  this.StartSwathing(false, 0);
                  break;
                case 1:
                  //COMPLETE SWATHING
                  if (CurrentStatus.Swathing.CurrentPatternStartBackToBack && !CurrentStatus.Swathing.PostB2B_InPattern)
                  {
                    // This follows the same back-to-back rules as the B press of QuickRacetrack.
                    CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingInPattern;
                    if (CurrentStatus.Swathing.FieldCurrentPatternDirection[0] == E_PatternDirection.TrackBased)
                    {
                      if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                      {
                        CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                          CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                          E_SwathLineState.FlightCondition), 0);
                      }
                    }
                    else
                    {
                      if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                      {
                        CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                        CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                          CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                          CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                          E_SwathLineState.FlightCondition), 0);
                      }
                    }

                    this.SetFieldMidPoint(0);
                  }
                  else if (!CurrentStatus.Swathing.CurrentPatternStartBackToBack)
                  {
                    // Without a back-to-back start the field pauses to wait for C, and the line
                    // always runs A to B.
                    CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingPaused;
                    if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                    {
                      CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                      CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                    }
                    else
                    {
                      CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                        E_SwathLineState.FlightCondition), 0);
                    }

                    this.SetFieldMidPoint(0);
                  }

                  break;
                // The C routes, line sources and limit checks match QuickRacetrack; only the index
                // bookkeeping after a valid C differs.
                case 2:

                  //SECOND PASS COMPLETE
                  if (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.NotSwathing ||
                    (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.SwathingPaused && CurrentStatus.Swathing.PrePatternB2BNewABIndex == 0))
                  {
                    SwathLine tempFieldSwathLine;

                    if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0 && CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.NotSwathing)
                    {
                      tempFieldSwathLine = CurrentStatus.Swathing.FieldSwathLines[0][0];
                      CurrentStatus.Swathing.FieldSwathLines[0].RemoveAt(0);

                      tempFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                      tempFieldSwathLine.A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      tempFieldSwathLine.A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      tempFieldSwathLine.B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      tempFieldSwathLine.B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                      tempFieldSwathLine.State = E_SwathLineState.FlightCondition;
                    }
                    else if (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.NotSwathing)
                    {
                      tempFieldSwathLine = new SwathLine(0, GetActualSwathWidth(false),
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                        CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                        E_SwathLineState.FlightCondition);
                    }
                    else
                    {
                      // Paused with index 0: the swath-0 line is looked up within MaxSwathCount; a
                      // null result aborts the press below.
                      tempFieldSwathLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(0, GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, AdvancedSettingsModel.MaxSwathCount.Value);

                      if (tempFieldSwathLine == null)
                      {
                        CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                        CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                        ShowSwathLineLimitMessage();
                        break;
                      }

                      tempFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                      tempFieldSwathLine.A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                      tempFieldSwathLine.A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                      tempFieldSwathLine.B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                      tempFieldSwathLine.B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;

                      double offset = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(tempFieldSwathLine, markPoint.Latitude.Value, markPoint.Longitude.Value);
                      // Absolute-offset limit check, the same as QuickRacetrack's: too many swaths
                      // on either side undoes the C marker.
                      if ((int)Math.Round(Math.Abs(offset) / GetActualSwathWidth(false).Value, 0) > AdvancedSettingsModel.MaxSwathCount.Value)
                      {
                        CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                        CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                        ShowSwathLineLimitMessage();
                        break;
                      }

                      tempFieldSwathLine.State = E_SwathLineState.FlightCondition;

                      //Clear out layout lines because ABC are no longer contiguous
                      CurrentStatus.Swathing.InitializeOneFieldSwathLines(new List<SwathLine>(), 0);
                      CurrentStatus.Swathing.FieldLastNegativePlanned[0] = 0;
                      CurrentStatus.Swathing.FieldLastPositivePlanned[0] = 0;
                      CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = 0;
                      CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = 0;
                    }

                    this.SetFieldMidPoint(0);

                    // The offset and limit are checked again here for all three line sources.
                    double tempSwathLineOffset = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(tempFieldSwathLine, markPoint.Latitude.Value, markPoint.Longitude.Value);
                    if ((int)Math.Round(Math.Abs(tempSwathLineOffset) / GetActualSwathWidth(false).Value, 0) > AdvancedSettingsModel.MaxSwathCount.Value)
                    {
                      CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                      CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                      ShowSwathLineLimitMessage();
                      break;
                    }

                    CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingCompleted;

                    if (tempSwathLineOffset >= 0)
                    {
                      CurrentStatus.Swathing.FieldSwathLinesAdd(tempFieldSwathLine, 0);
                      CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = E_PatternDirection.TrackBased;
                      CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (int)Math.Round(tempSwathLineOffset / GetActualSwathWidth(false).Value, 0);
                      CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                      // Left-to-right covers 1..C once, so the final index equals C's swath
                      // number, unlike the doubled value used by QuickRacetrack.
                      CurrentStatus.Swathing.CFieldFinalSwathIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                      // Racetrack zeroes the last negative plan and ends the positive plans at n.
                      CurrentStatus.Swathing.FieldLastNegativePlanned[0] = 0;
                      CurrentStatus.Swathing.FieldLastPositivePlanned[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                      CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;

                      if (CurrentStatus.Swathing.CurrentPatternRepeat)
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = int.MaxValue - 1;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                      }

                      for (int i = 1; i <= CurrentStatus.Swathing.FieldCurrentSwathNumber[0]; i++)
                      {
                        SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(CurrentStatus.Swathing.FieldSwathLines[0][0], i * GetActualSwathWidth(false).Value, true);
                        layoutFieldSwathLine.Number = i;
                        layoutFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                        CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                      }

                      CurrentStatus.Swathing.NextPatternNearIndex = 1;
                      // The far index starts one swath before C, at n - 1.
                      CurrentStatus.Swathing.NextPatternFarIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex - 1;

                      // The middle index comes from n's parity. n = 5 gives (5 + 1) / 2 = 3 with
                      // RepeatPatternOdd true. n = 6 gives 6 / 2 + 1 = 4 with RepeatPatternOdd
                      // false. With n = 5 the far index is 4 and the near index 1.
                      if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2 > 0)
                      {
                        CurrentStatus.Swathing.NextPatternMiddleIndex = (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) / 2;
                        CurrentStatus.Swathing.RepeatPatternOdd = true;
                      }
                      else
                      {
                        CurrentStatus.Swathing.NextPatternMiddleIndex = (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] / 2) + 1;
                        CurrentStatus.Swathing.RepeatPatternOdd = false;
                      }
                      // The initial middle is saved from the value just chosen.
                      CurrentStatus.Swathing.CFieldMiddleInitialIndex = CurrentStatus.Swathing.NextPatternMiddleIndex;


                    }
                    else
                    {
                      // Negative C side: the same end swap, markPoint reuse and sign flip as in
                      // QuickRacetrack, followed by the same Racetrack indices.
                      CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = E_PatternDirection.AntiTrackBased;
                      markPoint.Latitude = tempFieldSwathLine.A_Latitude;
                      markPoint.Longitude = tempFieldSwathLine.A_Longitude;
                      tempFieldSwathLine.A_Latitude = tempFieldSwathLine.B_Latitude;
                      tempFieldSwathLine.A_Longitude = tempFieldSwathLine.B_Longitude;
                      tempFieldSwathLine.B_Latitude = markPoint.Latitude;
                      tempFieldSwathLine.B_Longitude = markPoint.Longitude;

                      CurrentStatus.Swathing.FieldSwathLinesAdd(tempFieldSwathLine, 0);
                      this.SetFieldMidPoint(0);

                      tempSwathLineOffset = -1 * tempSwathLineOffset;
                      CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (int)Math.Round(tempSwathLineOffset / GetActualSwathWidth(false).Value, 0);
                      CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                      CurrentStatus.Swathing.CFieldFinalSwathIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                      CurrentStatus.Swathing.FieldLastNegativePlanned[0] = 0;
                      CurrentStatus.Swathing.FieldLastPositivePlanned[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                      CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;

                      if (CurrentStatus.Swathing.CurrentPatternRepeat)
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = int.MaxValue - 1;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                      }

                      for (int i = 1; i <= CurrentStatus.Swathing.FieldCurrentSwathNumber[0]; i++)
                      {
                        SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(CurrentStatus.Swathing.FieldSwathLines[0][0], i * GetActualSwathWidth(false).Value, true);
                        layoutFieldSwathLine.Number = i;
                        layoutFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                        CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                      }

                      CurrentStatus.Swathing.NextPatternNearIndex = 1;
                      CurrentStatus.Swathing.NextPatternFarIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex - 1;

                      if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2 > 0)
                      {
                        CurrentStatus.Swathing.NextPatternMiddleIndex = (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) / 2;
                        CurrentStatus.Swathing.RepeatPatternOdd = true;
                      }
                      else
                      {
                        CurrentStatus.Swathing.NextPatternMiddleIndex = (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] / 2) + 1;
                        CurrentStatus.Swathing.RepeatPatternOdd = false;
                      }
                      CurrentStatus.Swathing.CFieldMiddleInitialIndex = CurrentStatus.Swathing.NextPatternMiddleIndex;
                    }
                  }
                  else
                  {
                    // Second route for Racetrack: the same lookup, limit formula and silent
                    // refusal of a negative offset as QuickRacetrack.
                    SwathLine tempFieldSwathLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(CurrentStatus.Swathing.PrePatternB2BNewABIndex, GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, AdvancedSettingsModel.MaxSwathCount.Value);
                    if(tempFieldSwathLine == null)
                    {
                      CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                      CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                      ShowSwathLineLimitMessage();
                      break;
                    }

                    double tempSwathLineOffset = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(tempFieldSwathLine, markPoint.Latitude.Value, markPoint.Longitude.Value);
                    double actSwathWidth = GetActualSwathWidth(false).Value;
                    // Same limit as the QuickRacetrack second route: the rounded count beyond the
                    // indexed line, plus 1 and the index, must not exceed MaxSwathCount.
                    if ((int)Math.Round((tempSwathLineOffset - (actSwathWidth / 2.0) - (tempFieldSwathLine.Width.Value / 2.0)) / actSwathWidth, 0) + 1 + CurrentStatus.Swathing.PrePatternB2BNewABIndex > AdvancedSettingsModel.MaxSwathCount.Value)
                    {
                      CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                      CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                      ShowSwathLineLimitMessage();
                      break;
                    }

                    if (tempSwathLineOffset >= 0)
                    {
                      //field pattern is to the right of primary AB line
                      CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (int)Math.Round((tempSwathLineOffset - (actSwathWidth / 2.0) - (tempFieldSwathLine.Width.Value / 2.0)) / actSwathWidth, 0) + 1 + CurrentStatus.Swathing.PrePatternB2BNewABIndex;
                      // The relative number and the final index both equal n minus the index. With
                      // n = 7 and index 3 both are 4, the planned counts are 4 + 3 = 7, and
                      // without repeat the overall end is also 7.
                      CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.PrePatternB2BNewABIndex;
                      CurrentStatus.Swathing.CFieldFinalSwathIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.PrePatternB2BNewABIndex;
                      CurrentStatus.Swathing.FieldLastNegativePlanned[0] = 0;
                      CurrentStatus.Swathing.FieldLastPositivePlanned[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex + CurrentStatus.Swathing.PrePatternB2BNewABIndex;         //have the right amount
                      CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex + CurrentStatus.Swathing.PrePatternB2BNewABIndex;        //have the right amount

                      if (CurrentStatus.Swathing.CurrentPatternRepeat)
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = int.MaxValue - 1;
                      }
                      else
                      {
                        CurrentStatus.Swathing.FinalCFieldFinalSwath = CurrentStatus.Swathing.CFieldFinalSwathIndex + CurrentStatus.Swathing.PrePatternB2BNewABIndex;
                      }
                      CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingCompleted;

                      // Lines are numbered from index + 1 up to n, spaced from the indexed line as
                      // in QuickRacetrack.
                      for (int i = 1; i <= CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.PrePatternB2BNewABIndex; i++)
                      {
                        SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(tempFieldSwathLine, (i - 1) * actSwathWidth + (actSwathWidth / 2.0) + (tempFieldSwathLine.Width.Value / 2.0), true);
                        layoutFieldSwathLine.Number = i + CurrentStatus.Swathing.PrePatternB2BNewABIndex;
                        layoutFieldSwathLine.Width.Value = actSwathWidth;
                        CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                      }

                      CurrentStatus.Swathing.NextPatternNearIndex = 1;
                      CurrentStatus.Swathing.NextPatternFarIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex - 1;

                      // Parity is taken on the relative count, not on the absolute number: with
                      // relative 4, the middle is 4 / 2 + 1 = 3 and the far index is 4 - 1 = 3.
                      if ((CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.PrePatternB2BNewABIndex) % 2 > 0)
                      {
                        CurrentStatus.Swathing.NextPatternMiddleIndex = ((CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.PrePatternB2BNewABIndex) + 1) / 2;
                        CurrentStatus.Swathing.RepeatPatternOdd = true;
                      }
                      else
                      {
                        CurrentStatus.Swathing.NextPatternMiddleIndex = ((CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.PrePatternB2BNewABIndex) / 2) + 1;
                        CurrentStatus.Swathing.RepeatPatternOdd = false;
                      }
                      CurrentStatus.Swathing.CFieldMiddleInitialIndex = CurrentStatus.Swathing.NextPatternMiddleIndex;
                    }
                    else
                    {
                      // A negative offset from the indexed line drops the C marker silently and
                      // steps the counter back; the shift below still runs.
                      CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                      CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                    }
                  }

                  if (ApplicationOffsetModel.Enabled && CurrentStatus.ApplicationOffsetData.Applied)
                  {
                    this.ShiftPattern();
                  }

                  break;
                default:
                  break;
              }
              break;
            // Squeeze has no back-to-back handling. B always pauses with an A-to-B line, and C is
            // always measured from the line returned for swath number 0, whatever the field state.
            case E_PatternType.Squeeze:

              switch (CurrentStatus.Swathing.FieldCurrentMarker[0])
              {
                case 0:
                  //START SWATHING
                  this.StartSwathing(false, 0);
                  break;
                case 1:
                  //COMPLETE SWATHING
                  CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingPaused;
                  if (CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                  {
                    CurrentStatus.Swathing.FieldSwathLines[0][0].Width.Value = GetActualSwathWidth(false).Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                    CurrentStatus.Swathing.FieldSwathLines[0][0].State = E_SwathLineState.FlightCondition;
                  }
                  else
                  {
                    CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                      CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value,
                      CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value,
                      E_SwathLineState.FlightCondition), 0);
                  }

                  this.SetFieldMidPoint(0);
                  break;
                // Unlike the racetracks, the C mark here ignores the field state and always looks
                // up swath 0; a null result undoes the press and leaves the switch.
                case 2:
                  //COMPLETE PUDDLE
                  SwathLine tempFieldSwathLine = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(0, GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, AdvancedSettingsModel.MaxSwathCount.Value);

                  if (tempFieldSwathLine == null)
                  {
                    CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                    CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                    ShowSwathLineLimitMessage();
                    break;
                  }

                  tempFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                  tempFieldSwathLine.A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Latitude.Value;
                  tempFieldSwathLine.A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][0].Longitude.Value;
                  tempFieldSwathLine.B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Latitude.Value;
                  tempFieldSwathLine.B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[0][1].Longitude.Value;
                  double tempSwathLineOffset = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(tempFieldSwathLine, markPoint.Latitude.Value, markPoint.Longitude.Value);
                  // Limit check on the absolute offset, as in the racetracks. It runs once, before
                  // the list is emptied, so a refused C leaves the existing lines untouched.
                  if ((int)Math.Round(Math.Abs(tempSwathLineOffset) / GetActualSwathWidth(false).Value, 0) > AdvancedSettingsModel.MaxSwathCount.Value) {
                    CurrentStatus.Swathing.FieldCurrentMarker[0]--;
                    CurrentStatus.Swathing.FieldSwathMarkers[0].RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers[0].Count - 1);
                    ShowSwathLineLimitMessage();
                    break;
                  }
                  tempFieldSwathLine.State = E_SwathLineState.FlightCondition;
                  // InitializeOneFieldSwathLines receives an empty list for field 0, and the
                  // planned and beyond counters are zeroed before the side test sets them again.
                  CurrentStatus.Swathing.InitializeOneFieldSwathLines(new List<SwathLine>(), 0);
                  CurrentStatus.Swathing.FieldLastNegativePlanned[0] = 0;
                  CurrentStatus.Swathing.FieldLastPositivePlanned[0] = 0;
                  CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = 0;
                  CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = 0;

                  // The state is set to completed before the side test; both branches below keep
                  // it.
                  CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.SwathingCompleted;
                  this.SetFieldMidPoint(0);
                  // From here both branches match Racetrack's first route, including the
                  // parity-based middle and the far index n - 1.
                  if (tempSwathLineOffset >= 0)
                  {
                    CurrentStatus.Swathing.FieldSwathLinesAdd(tempFieldSwathLine, 0);
                    CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = E_PatternDirection.TrackBased;
                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (int)Math.Round(tempSwathLineOffset / GetActualSwathWidth(false).Value, 0);
                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                    CurrentStatus.Swathing.CFieldFinalSwathIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                    CurrentStatus.Swathing.FieldLastNegativePlanned[0] = 0;
                    CurrentStatus.Swathing.FieldLastPositivePlanned[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                    CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;

                    if (CurrentStatus.Swathing.CurrentPatternRepeat)
                    {
                      CurrentStatus.Swathing.FinalCFieldFinalSwath = int.MaxValue - 1;
                    }
                    else
                    {
                      CurrentStatus.Swathing.FinalCFieldFinalSwath = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                    }

                    for (int i = 1; i <= CurrentStatus.Swathing.FieldCurrentSwathNumber[0]; i++)
                    {
                      SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(CurrentStatus.Swathing.FieldSwathLines[0][0], i * GetActualSwathWidth(false).Value, true);
                      layoutFieldSwathLine.Number = i;
                      layoutFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                    }

                    CurrentStatus.Swathing.NextPatternNearIndex = 1;
                    CurrentStatus.Swathing.NextPatternFarIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex - 1;

                    if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2 > 0)
                    {
                      CurrentStatus.Swathing.NextPatternMiddleIndex = (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) / 2;
                      CurrentStatus.Swathing.RepeatPatternOdd = true;
                    }
                    else
                    {
                      CurrentStatus.Swathing.NextPatternMiddleIndex = (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] / 2) + 1;
                      CurrentStatus.Swathing.RepeatPatternOdd = false;
                    }
                    CurrentStatus.Swathing.CFieldMiddleInitialIndex = CurrentStatus.Swathing.NextPatternMiddleIndex;
                  }
                  else
                  {
                    // Negative side: the ends are swapped using markPoint as the holder, and the
                    // offset is negated so n comes out positive.
                    CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = E_PatternDirection.AntiTrackBased;
                    markPoint.Latitude = tempFieldSwathLine.A_Latitude;
                    markPoint.Longitude = tempFieldSwathLine.A_Longitude;
                    tempFieldSwathLine.A_Latitude = tempFieldSwathLine.B_Latitude;
                    tempFieldSwathLine.A_Longitude = tempFieldSwathLine.B_Longitude;
                    tempFieldSwathLine.B_Latitude = markPoint.Latitude;
                    tempFieldSwathLine.B_Longitude = markPoint.Longitude;

                    CurrentStatus.Swathing.FieldSwathLinesAdd(tempFieldSwathLine, 0);
                    this.SetFieldMidPoint(0);

                    tempSwathLineOffset = -1 * tempSwathLineOffset;
                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (int)Math.Round(tempSwathLineOffset / GetActualSwathWidth(false).Value, 0);
                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                    CurrentStatus.Swathing.CFieldFinalSwathIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                    CurrentStatus.Swathing.FieldLastNegativePlanned[0] = 0;
                    CurrentStatus.Swathing.FieldLastPositivePlanned[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                    CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = CurrentStatus.Swathing.CFieldFinalSwathIndex;

                    if (CurrentStatus.Swathing.CurrentPatternRepeat)
                    {
                      CurrentStatus.Swathing.FinalCFieldFinalSwath = int.MaxValue - 1;
                    }
                    else
                    {
                      CurrentStatus.Swathing.FinalCFieldFinalSwath = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                    }

                    for (int i = 1; i <= CurrentStatus.Swathing.FieldCurrentSwathNumber[0]; i++)
                    {
                      SwathLine layoutFieldSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(CurrentStatus.Swathing.FieldSwathLines[0][0], i * GetActualSwathWidth(false).Value, true);
                      layoutFieldSwathLine.Number = i;
                      layoutFieldSwathLine.Width.Value = GetActualSwathWidth(false).Value;
                      CurrentStatus.Swathing.FieldSwathLinesAdd(layoutFieldSwathLine, 0);
                    }

                    CurrentStatus.Swathing.NextPatternNearIndex = 1;
                    CurrentStatus.Swathing.NextPatternFarIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex - 1;

                    if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2 > 0)
                    {
                      CurrentStatus.Swathing.NextPatternMiddleIndex = (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) / 2;
                      CurrentStatus.Swathing.RepeatPatternOdd = true;
                    }
                    else
                    {
                      CurrentStatus.Swathing.NextPatternMiddleIndex = (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] / 2) + 1;
                      CurrentStatus.Swathing.RepeatPatternOdd = false;
                    }
                    CurrentStatus.Swathing.CFieldMiddleInitialIndex = CurrentStatus.Swathing.NextPatternMiddleIndex;
                  }
                  // Runs for every C press that passed the limit checks.
                  if (ApplicationOffsetModel.Enabled && CurrentStatus.ApplicationOffsetData.Applied)
                  {
                    this.ShiftPattern();
                  }
                  break;
                default:
                  break;
              }
              break;
            default:
              break;
          }
        }
        //Multi-Field Swap
        else if (CurrentStatus.Swathing.CurrentPattern == E_PatternType.BackToBackMulti)
        {
          // For BackToBackMulti, the current field number chooses which per-field entry this press
          // writes to.
          int markID = CurrentStatus.Swathing.CurrentFieldNumber;
          // The step is chosen by that field's marker count, not by FieldCurrentMarker. 0 markers
          // means A and 1 means B; any higher count does nothing but request a push-pin reload.
          switch (CurrentStatus.Swathing.FieldSwathMarkers[markID].Count)
          {
            case 0:
              //START SWATHING

              CurrentStatus.Swathing.FieldCurrentMarker[markID]++;
              // Multi-field labels carry the one-based field number, so field 0 gets "A1" and
              // field 2 gets "A3".
              CurrentStatus.Swathing.FieldSwathMarkers[markID].Add(new MarkerPoint("A" + (markID + 1).ToString(), markPoint.Latitude, markPoint.Longitude));

              // Swathing is started for this field's index rather than for field 0.
              this.StartSwathing(false, markID);
              break;
            // The B marker is added without incrementing FieldCurrentMarker, so after B the
            // counter still holds the value it got at A.
            case 1:
              //COMPLETE SWATHING

              CurrentStatus.Swathing.FieldSwathMarkers[markID].Add(new MarkerPoint("B" + (markID + 1).ToString(), markPoint.Latitude, markPoint.Longitude));
              CurrentStatus.Swathing.FieldSwathState[markID] = E_SwathState.SwathingCompleted;
              // TotalFields is the one-based number of the field just completed: completing field
              // index 1 gives 2.
              CurrentStatus.Swathing.TotalFields = markID + 1;

              // Orientation follows the same direction rule as the single-field patterns, applied
              // to this field's entry and width.
              if (CurrentStatus.Swathing.FieldCurrentPatternDirection[markID] == E_PatternDirection.TrackBased)
              {
                if (CurrentStatus.Swathing.FieldSwathLines[markID].Count > 0)
                {
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].Width.Value = GetActualSwathWidth(false).Value;
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[markID][0].Latitude.Value;
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[markID][0].Longitude.Value;
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[markID][1].Latitude.Value;
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[markID][1].Longitude.Value;
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].State = E_SwathLineState.FlightCondition;
                }
                else
                {
                  CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                    CurrentStatus.Swathing.FieldSwathMarkers[markID][0].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[markID][0].Longitude.Value,
                    CurrentStatus.Swathing.FieldSwathMarkers[markID][1].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[markID][1].Longitude.Value,
                    E_SwathLineState.FlightCondition), markID);
                }
              }
              else
              {
                if (CurrentStatus.Swathing.FieldSwathLines[markID].Count > 0)
                {
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].Width.Value = GetActualSwathWidth(false).Value;
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].A_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[markID][1].Latitude.Value;
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].A_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[markID][1].Longitude.Value;
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].B_Latitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[markID][0].Latitude.Value;
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].B_Longitude.Value = CurrentStatus.Swathing.FieldSwathMarkers[markID][0].Longitude.Value;
                  CurrentStatus.Swathing.FieldSwathLines[markID][0].State = E_SwathLineState.FlightCondition;
                }
                else
                {
                  CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(false),
                    CurrentStatus.Swathing.FieldSwathMarkers[markID][1].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[markID][1].Longitude.Value,
                    CurrentStatus.Swathing.FieldSwathMarkers[markID][0].Latitude.Value, CurrentStatus.Swathing.FieldSwathMarkers[markID][0].Longitude.Value,
                    E_SwathLineState.FlightCondition), markID);
                }
              }

              // The midpoint is set for this field only, after its line is final.
              this.SetFieldMidPoint(markID);

              // Completing a field appends one entry to each per-field list, so index
              // CurrentFieldNumber + 1 exists in every list before the number is advanced. These
              // lists must grow together, because the next field's presses index each of them by
              // the new field number.
              CurrentStatus.Swathing.FieldSwathState.Add(E_SwathState.NotSwathing);
              CurrentStatus.Swathing.FieldSwathMarkers.Add(new List<MarkerPoint>());
              // The new field's marker counter starts at -1, so its first increment at the A mark
              // gives 0.
              CurrentStatus.Swathing.FieldCurrentMarker.Add(-1);
              CurrentStatus.Swathing.FieldSwathLines.Add(new List<SwathLine>());
              // The new field's direction comes from the pattern model's current setting, not from
              // the field just finished.
              CurrentStatus.Swathing.FieldCurrentPatternDirection.Add(this.PatternSwathPatternModel.PatternDirection);
              CurrentStatus.Swathing.FieldLeftRightSet.Add(false);
              CurrentStatus.Swathing.FieldCurrentSwathNumber.Add(0);
              CurrentStatus.Swathing.FieldCurrentSwathNumberRelative.Add(0);
              CurrentStatus.Swathing.FieldBeyondPositiveNumber.Add(0);
              CurrentStatus.Swathing.FieldBeyondNegativeNumber.Add(0);
              CurrentStatus.Swathing.FieldLastPositivePlanned.Add(0);
              CurrentStatus.Swathing.FieldLastNegativePlanned.Add(0);
              // MultiB2BFieldFinished lives on CurrentStatus rather than on Swathing, but it grows
              // in step with the per-field lists.
              CurrentStatus.MultiB2BFieldFinished.Add(false);

              // The field number is advanced last, so the next press starts the A mark of the
              // newly appended field.
              CurrentStatus.Swathing.CurrentFieldNumber += 1;

              break;
            // Any other marker count leaves the field untouched; the reload flag below is still
            // raised.
            default:
              break;
          }

          //Create current perimeter mark
          ReloadPushPinsRequired = true;
        }
      }
    }
  }
}
