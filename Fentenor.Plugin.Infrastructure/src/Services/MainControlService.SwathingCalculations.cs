/*
 * Each call computes the guidance values for the current field. It picks the selected and nearest
 * swath lines, projects the vehicle position forward along its heading, and derives a signed
 * cross-track error and a heading (AOI) error against the selected line. It then refreshes the
 * mark estimate, pushes current and relative swath numbers to any active lightbar display, and,
 * while applying, starts the field line and latches the left/right choice for certain patterns.
 * All inputs and outputs live in the shared CurrentStatus object, indexed by CurrentFieldNumber.
 * Without usable lines or a position fix, the lightbar shows either an estimated number while
 * waiting for a previous swath revisit, or swath 1 with an Idle header.
 */
using System;
using Fentenor.Model;
using Fentenor.Enums;
using Fentenor.Units;
using Fentenor.Plugin.Infrastructure.Interfaces;


namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Start time of the current run, taken as UTC plus the configured offset; it is both the
        /// timestamp and the reference for the elapsed time written to the function run-time log.
        /// </summary>
        DateTime _functionStartTime;
        /// <summary>
        /// Run counter shared by all instances; it only advances when TemporaryLogAll is on, so
        /// otherwise the id handed to the thread log stays fixed.
        /// </summary>
        static int callRWCA;
        #region Cross-Track / Distance Functions
        /// <summary>
        /// Runs the swathing calculations.
        /// </summary>
        private async void RunSwathingCalculationsAsync()
        {
            // Stays 0 unless StartThreadLog sets it, and the finally block checks it to decide
            // whether a thread log must be closed.
            int startTime = 0;
            // Captured before the increment, so the first logged run reports id 0 while the
            // counter then reads 1.
            int loopCall = callRWCA;
            try
            {
                #region Thread Log Start Time

                if (CurrentStatus.TemporaryLogAll)
                {
                    callRWCA++;

                    LoggingService.StartThreadLog(out startTime, loopCall, "RunSwathingCalculationsAsync", CODE_FILE, true);
                }

                #endregion Thread Log Start Time

                _functionStartTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                // Initialization is done ahead of the line check below, on every call that finds
                // the field still in WaitingInitializationStart.
                if (CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.WaitingInitializationStart) InitializeSwathing();

                // A latitude or longitude of exactly 0.0 is treated as no position fix, and a
                // field with no swath lines has nothing to guide against; either case falls to the
                // branches further down.
                if (CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber].Count > 0 && CurrentStatus.TrackingData.Latitude.Value != 0.0 && CurrentStatus.TrackingData.Longitude.Value != 0.0)
                {
                    // The line at the current swath number, with int.MaxValue as the limit
                    // argument, becomes the selected line that every later step in this branch
                    // measures against.
                    CurrentStatus.SwathingResults.SetSelectedSwathLine(CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(CurrentStatus.Swathing.FieldCurrentSwathNumber[CurrentStatus.Swathing.CurrentFieldNumber], GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue));
                    // When the first line is SwathedSingleLine nothing further is computed or sent
                    // in this call, and the later else branches are not taken either.
                    if (CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0].State != E_SwathLineState.SwathedSingleLine)
                    {
                        CurrentStatus.SwathingResults.NearestSwathLine = GetNearestLine(GetActualSwathWidth(false).Value);

                        // Average ground speed divided by 3600 and multiplied by
                        // ForwardPrediction; a speed value of 36 with a prediction of 2 gives 36 /
                        // 3600 * 2 = 0.02.
                        double XtrackForwardPredictionDistance = (CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).Value / 60.0 / 60.0) * MappingSetupModel.ForwardPrediction.Value;

                        (SLDouble tmpLat, SLDouble tmpLon) = TrackingData.TrackingShiftHaversine(CurrentStatus.TrackingData.PropagatedLatitude.Value, CurrentStatus.TrackingData.PropagatedLongitude.Value, XtrackForwardPredictionDistance, CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value);
                        // The point is shifted from the propagated fix along the recent average
                        // heading, so the error refers to where the vehicle will be after the
                        // prediction time rather than where it is now.
                        double XtrackPredictionLatitude = tmpLat.Value;
                        double XtrackPredictionLongitude = tmpLon.Value;

                        // Raw normal distance from the predicted point to the selected line; its
                        // sign and offset are adjusted below.
                        CurrentStatus.SwathingResults.CrossTrackError.Value = Model.TrackingData.CalculateNormalDistanceToLineSegmentHaversine(CurrentStatus.SwathingResults.SelectedSwathLine, XtrackPredictionLatitude, XtrackPredictionLongitude);

                        // Tells whether the vehicle travels along the line's A-to-B heading or
                        // against it; both the error sign and the AOI error depend on it.
                        bool InPhase = TwoHeadingsInPhase(CurrentStatus.SwathingResults.SelectedSwathLine.GetABHeadingRad(), CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value);

                        if (InPhase)
                        {
                            // The sign is flipped only when in phase, so the same offset from the
                            // line reads with opposite signs for the two directions of travel.
                            CurrentStatus.SwathingResults.CrossTrackError.Value *= -1;
                        }

                        // Subtracted after the sign correction, so the centerline shift itself is
                        // never flipped with travel direction.
                        CurrentStatus.SwathingResults.CrossTrackError.Value -= GetSwathCenterlineShift().Value;

                        if (InPhase)
                        {
                            // In phase, the AOI error is simply the heading minus the line
                            // heading, normalized.
                            CurrentStatus.SwathingResults.AOIError.Value = NormalizeRadianCenteredAt0(CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value - CurrentStatus.SwathingResults.SelectedSwathLine.GetABHeadingRad());
                        }
                        else
                        {
                            // Against the line, π is added so the angle is taken against the
                            // reversed line direction; a heading of 3.1 rad on a line at 0 becomes
                            // 3.1 + π before normalizing.
                            CurrentStatus.SwathingResults.AOIError.Value = NormalizeRadianCenteredAt0(CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value - CurrentStatus.SwathingResults.SelectedSwathLine.GetABHeadingRad() + Math.PI);
                        }

                        
                        #region Reset Estimate Mark Position

                        // The mark estimate is refreshed here only while actively swathing; the
                        // waiting-for-revisit branch below calls it regardless.
                        if (CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.Swathing) EstimateMarkCMethod();

                        #endregion Reset Estimate Mark Position

                        #region lightbar

                        if (LightbarDisplaysModel.HasDisplay())
                        {
                            if (LightbarDisplaysModel.ActiveDisplay().TextDisplayContains(E_LightbarTextDisplay.CurrentSwathDisplay))
                            {
                                // FieldCurrentSwathNumberText fills the header and both numbers;
                                // only the header and absolute number are used for this display.
                                E_LightBarSwathNumberHeader InLightBarDisplay = E_LightBarSwathNumberHeader.Neutral;
                                int InSwathNumberAbsolute;
                                int InSwathNumberRelative;
                                FieldCurrentSwathNumberText(CurrentStatus.SwathingResults.SelectedSwathLine.HasPaint(), CurrentStatus.Swathing.CurrentFieldNumber, out InLightBarDisplay, out InSwathNumberAbsolute, out InSwathNumberRelative);
                                if (CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.Swathing)
                                {
                                    // While swathing, the shown number is the absolute value of
                                    // the estimated relative number plus one, so an estimate of -3
                                    // shows 2 and 0 shows 1, with the last-swath flag sent false.
                                    _canMessageService.LightbarSetCurrentSwathNumberAbsolute(Math.Abs(CurrentStatus.Swathing.EstimatedCSwathNumberRelative + 1), InLightBarDisplay, false, false);
                                }
                                else
                                {
                                    // Otherwise the absolute number from
                                    // FieldCurrentSwathNumberText is shown together with the
                                    // field's LastSwath flag.
                                    _canMessageService.LightbarSetCurrentSwathNumberAbsolute(Math.Abs(InSwathNumberAbsolute), InLightBarDisplay, CurrentStatus.Swathing.LastSwath, false);
                                }

                            }
                            if (LightbarDisplaysModel.ActiveDisplay().TextDisplayContains(E_LightbarTextDisplay.RelativeSwathDisplay))
                            {
                                E_LightBarSwathNumberHeader InLightBarDisplay = E_LightBarSwathNumberHeader.Neutral;
                                int InSwathNumberAbsolute;
                                int InSwathNumberRelative;
                                // Same call with a trailing false for the relative display; only
                                // the header and relative number are read.
                                FieldCurrentSwathNumberText(CurrentStatus.SwathingResults.SelectedSwathLine.HasPaint(), CurrentStatus.Swathing.CurrentFieldNumber, out InLightBarDisplay, out InSwathNumberAbsolute, out InSwathNumberRelative, false);
                                if (CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.Swathing)
                                {
                                    _canMessageService.LightbarSetCurrentSwathNumberRelative(Math.Abs(CurrentStatus.Swathing.EstimatedCSwathNumberRelative + 1), InLightBarDisplay, false, false);
                                }
                                else
                                {
                                    // Outside swathing, the relative number is sent in absolute
                                    // value with the LastSwath flag.
                                    _canMessageService.LightbarSetCurrentSwathNumberRelative(Math.Abs(InSwathNumberRelative), InLightBarDisplay, CurrentStatus.Swathing.LastSwath, false);
                                }
                            }
                        }

                        #endregion lightbar

                        #region swathing

                        // Field lines are started only while applying, and not when the selected
                        // line is already SwathedAndShifted.
                        if (CurrentStatus.Applying && CurrentStatus.SwathingResults.SelectedSwathLine.State != E_SwathLineState.SwathedAndShifted)
                        {
                            CurrentStatus.Swathing.StartFieldLine(GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber);
                            switch (CurrentStatus.Swathing.CurrentPattern)
                            {
                                case E_PatternType.Guarded:
                                case E_PatternType.Follow:
                                case E_PatternType.AngledLand:
                                case E_PatternType.Longlands:
                                    // For these four patterns the left/right choice is latched
                                    // once the current swath number is above 0; nothing here
                                    // clears it, and other patterns leave it untouched.
                                    if (!CurrentStatus.Swathing.FieldLeftRightSet[CurrentStatus.Swathing.CurrentFieldNumber] && CurrentStatus.Swathing.FieldCurrentSwathNumber[CurrentStatus.Swathing.CurrentFieldNumber] > 0)
                                    {
                                        CurrentStatus.Swathing.FieldLeftRightSet[CurrentStatus.Swathing.CurrentFieldNumber] = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }

                        #endregion swathing
                    }
                }
                else if (CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.WaitingForPreviousSwathRevisit && CurrentStatus.Swathing.FieldCurrentMarker[CurrentStatus.Swathing.CurrentFieldNumber] == 1)
                {
                    //Always do the estimation since it is still waiting on the previous to revisit.  after that it will be overwritten
                    EstimateMarkCMethod();

                    if (LightbarDisplaysModel.HasDisplay())
                    {
                        if (LightbarDisplaysModel.ActiveDisplay().TextDisplayContains(E_LightbarTextDisplay.CurrentSwathDisplay))
                        {
                            E_LightBarSwathNumberHeader InLightBarDisplay = E_LightBarSwathNumberHeader.Neutral;
                            // This branch runs without the line check, so the selected line may be
                            // null; its paint flag is then passed as false.
                            if (CurrentStatus.SwathingResults.SelectedSwathLine == null)
                            {
                                int InSwathNumberAbsolute;
                                int InSwathNumberRelative;
                                FieldCurrentSwathNumberText(false, CurrentStatus.Swathing.CurrentFieldNumber, out InLightBarDisplay, out InSwathNumberAbsolute, out InSwathNumberRelative);
                            }
                            else
                            {
                                int InSwathNumberAbsolute;
                                int InSwathNumberRelative;
                                FieldCurrentSwathNumberText(CurrentStatus.SwathingResults.SelectedSwathLine.HasPaint(), CurrentStatus.Swathing.CurrentFieldNumber, out InLightBarDisplay, out InSwathNumberAbsolute, out InSwathNumberRelative);
                            }
                            // The absolute display shows the estimate rather than the absolute
                            // number just computed, so only the header from that call is used.
                            _canMessageService.LightbarSetCurrentSwathNumberAbsolute(Math.Abs(CurrentStatus.Swathing.EstimatedCSwathNumberRelative + 1), InLightBarDisplay, false, false);
                        }
                        if (LightbarDisplaysModel.ActiveDisplay().TextDisplayContains(E_LightbarTextDisplay.RelativeSwathDisplay))
                        {
                            E_LightBarSwathNumberHeader InLightBarDisplay = E_LightBarSwathNumberHeader.Neutral;
                            int InSwathNumberRelative = 0;
                            if (CurrentStatus.SwathingResults.SelectedSwathLine == null)
                            {
                                int InSwathNumberAbsolute;
                                FieldCurrentSwathNumberText(false, CurrentStatus.Swathing.CurrentFieldNumber, out InLightBarDisplay, out InSwathNumberAbsolute, out InSwathNumberRelative, false);
                            }
                            else
                            {
                                int InSwathNumberAbsolute;
                                FieldCurrentSwathNumberText(CurrentStatus.SwathingResults.SelectedSwathLine.HasPaint(), CurrentStatus.Swathing.CurrentFieldNumber, out InLightBarDisplay, out InSwathNumberAbsolute, out InSwathNumberRelative, false);
                            }
                            // The relative display uses the relative number from
                            // FieldCurrentSwathNumberText, in absolute value, with the last-swath
                            // flag false.
                            _canMessageService.LightbarSetCurrentSwathNumberRelative(Math.Abs(InSwathNumberRelative), InLightBarDisplay, false, false);
                        }
                    }
                }
                else
                {
                    if (LightbarDisplaysModel.HasDisplay())
                    {
                        if (LightbarDisplaysModel.ActiveDisplay().TextDisplayContains(E_LightbarTextDisplay.CurrentSwathDisplay))
                        {
                            // With no lines, no fix, or the first line single-swathed outside the
                            // revisit state, both displays show swath 1 with an Idle header and
                            // the LastSwath flag.
                            E_LightBarSwathNumberHeader InLightBarDisplay = E_LightBarSwathNumberHeader.Idle;
                            _canMessageService.LightbarSetCurrentSwathNumberAbsolute(1, InLightBarDisplay, CurrentStatus.Swathing.LastSwath, false);
                        }
                        if (LightbarDisplaysModel.ActiveDisplay().TextDisplayContains(E_LightbarTextDisplay.RelativeSwathDisplay))
                        {
                            E_LightBarSwathNumberHeader InLightBarDisplay = E_LightBarSwathNumberHeader.Idle;
                            _canMessageService.LightbarSetCurrentSwathNumberRelative(1, InLightBarDisplay, CurrentStatus.Swathing.LastSwath, false);
                        }
                    }
                }

                // Written only when LogAllFunctions is set; the entry holds the start time to the
                // millisecond, then DateTime.Now minus that start time in milliseconds.
                if (CurrentStatus.FTDIStatus.LogAllFunctions) _loggingService.SaveFunctionRunTimeLogFile($"{_functionStartTime.Hour}:{_functionStartTime.Minute}:{_functionStartTime.Second}.{_functionStartTime.Millisecond}: functionsToRun.RunSwathingCalculationsAsync: {(DateTime.Now - _functionStartTime).TotalMilliseconds}\r\n");

            }
            catch (Exception ex)
            {
                var InMessage1 = $"{DateTime.Now} : Failed  : ReloadAndAppendLogApplicationData [{CODE_FILE}].";
                // The exception is logged with its full text and not rethrown, so values written
                // to CurrentStatus before the failure stay in place.
                _loggingService.SaveLogFile(InMessage1, $"{InMessage1} : Exception : {ex.ToString()}.");
            }
            finally
            {
                // Runs on success and failure, closing the thread log if logging is on now or a
                // start time was recorded, so a log opened before TemporaryLogAll was switched off
                // still gets closed.
                if (CurrentStatus.TemporaryLogAll || startTime != 0) LoggingService.StopThreadLog(startTime, loopCall, "RunSwathingCalculationsAsync", CODE_FILE, true);
            }
        }
        #endregion Cross-Track / Distance Functions
    }
}
