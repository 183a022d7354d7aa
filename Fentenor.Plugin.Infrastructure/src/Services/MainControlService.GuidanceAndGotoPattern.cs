/*
 * Drives the swathing state kept in CurrentStatus.Swathing when the user ends the back-to-back
 * passes, jumps into a pattern or undoes a swath marker. Per-field data lives in parallel lists
 * indexed by field number, so StartGuidanceMultiB2B and UndoSwathMarkMethod trim or remove the
 * same index in every list together. GotoPatternMethod records the swath where the back-to-back
 * passes stopped and hands it to a per-pattern parameter method before changing field 0's state.
 * UndoSwathMarkMethod sets CurrentPatternStartBackToBack back to true when the model's pattern
 * starts with back-to-back passes, and that flag is what GotoPatternMethod checks before acting.
 */
using Prism.Modularity;
using Prism.Regions;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Windows;
using Fentenor.Model;
using Fentenor.Enums;

using static Fentenor.Model.CurrentStatus.SwathingInfo;

namespace Fentenor.Plugin.Infrastructure.Services
{
    /// <summary>
    /// Handles interaction between the Ribbon Buttons and the main chart view.
    /// </summary>
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// start a multi back-to-back pattern
        /// </summary>
        public void StartGuidanceMultiB2B()
        {
            // code will handle MULTI B2B patterns that are single swath patterns.
            // otherwise no other pattern type is handled for multi-field
            CurrentStatus.Swathing.TotalFields = CurrentStatus.Swathing.CurrentFieldNumber;
            // CurrentFieldNumber is zero-based, so after the decrement it is the last kept index.
            // For example, 3 becomes a TotalFields of 3 and a current field of 2, and the loops
            // below then cut every per-field list down to 3 entries, dropping index 3 and beyond.
            CurrentStatus.Swathing.CurrentFieldNumber--;
            while (CurrentStatus.Swathing.FieldSwathState.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldSwathState.RemoveAt(CurrentStatus.Swathing.FieldSwathState.Count - 1);
            while (CurrentStatus.Swathing.FieldSwathMarkers.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldSwathMarkers.RemoveAt(CurrentStatus.Swathing.FieldSwathMarkers.Count - 1);
            while (CurrentStatus.Swathing.FieldCurrentMarker.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldCurrentMarker.RemoveAt(CurrentStatus.Swathing.FieldCurrentMarker.Count - 1);
            while (CurrentStatus.Swathing.FieldSwathLines.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldSwathLines.RemoveAt(CurrentStatus.Swathing.FieldSwathLines.Count - 1);
            while (CurrentStatus.Swathing.FieldCurrentPatternDirection.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldCurrentPatternDirection.RemoveAt(CurrentStatus.Swathing.FieldCurrentPatternDirection.Count - 1);
            while (CurrentStatus.Swathing.FieldLeftRightSet.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldLeftRightSet.RemoveAt(CurrentStatus.Swathing.FieldLeftRightSet.Count - 1);
            while (CurrentStatus.Swathing.FieldCurrentSwathNumber.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldCurrentSwathNumber.RemoveAt(CurrentStatus.Swathing.FieldCurrentSwathNumber.Count - 1);
            while (CurrentStatus.Swathing.FieldCurrentSwathNumberRelative.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldCurrentSwathNumberRelative.RemoveAt(CurrentStatus.Swathing.FieldCurrentSwathNumberRelative.Count - 1);
            while (CurrentStatus.Swathing.FieldBeyondPositiveNumber.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldBeyondPositiveNumber.RemoveAt(CurrentStatus.Swathing.FieldBeyondPositiveNumber.Count - 1);
            while (CurrentStatus.Swathing.FieldBeyondNegativeNumber.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldBeyondNegativeNumber.RemoveAt(CurrentStatus.Swathing.FieldBeyondNegativeNumber.Count - 1);
            while (CurrentStatus.Swathing.FieldLastPositivePlanned.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldLastPositivePlanned.RemoveAt(CurrentStatus.Swathing.FieldLastPositivePlanned.Count - 1);
            while (CurrentStatus.Swathing.FieldLastNegativePlanned.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.Swathing.FieldLastNegativePlanned.RemoveAt(CurrentStatus.Swathing.FieldLastNegativePlanned.Count - 1);
            while (CurrentStatus.MultiB2BFieldFinished.Count > CurrentStatus.Swathing.TotalFields) CurrentStatus.MultiB2BFieldFinished.RemoveAt(CurrentStatus.MultiB2BFieldFinished.Count - 1);
            // Once the lists are trimmed, the rotation comes from the pattern model, and
            // SwathLinesUpdated tells the chart side that the swath lines must be redrawn.
            CurrentStatus.Swathing.MultiRotation = PatternSwathPatternModel.BackToBackMultiRotation;
            CurrentStatus.Swathing.SwathLinesUpdated = true;
        }

        /// <summary>
        /// Called from GotoPatternMethod with field 0's current swath number, after the relative
        /// swath count is reset and the state is set to PreRacetrack.
        /// </summary>
        private void CalculateRacetrackParameters(int StartingSwath)
        {
        }

        /// <summary>
        /// Called in the same way as CalculateRacetrackParameters, for the QuickRacetrack pattern.
        /// </summary>
        private void CalculateQuickRaceTrackParameters(int StartingSwath)
        {

        }

        /// <summary>
        /// StartingSwath is the swath where the back-to-back passes ended; the near index, middle
        /// index and final swath computed here are read once field 0 is switched to CFIELD.
        /// </summary>
        private void CalculateQuickTrackXParameters(int StartingSwath)
        {
            CurrentStatus.Swathing.NextPatternNearIndex = 1;
            // An odd swath count rounds the middle up and ends at the middle swath counted from
            // StartingSwath: 5 swaths with StartingSwath 4 give a middle of 3 and a final swath of
            // 3 + 4 - 1 = 6.
            if (PatternSwathPatternModel.QuickTrackXSwaths.Value % 2 > 0)
            {
                CurrentStatus.Swathing.NextPatternMiddleIndex = (PatternSwathPatternModel.QuickTrackXSwaths.Value + 1) / 2;
                CurrentStatus.Swathing.RepeatPatternOdd = true;
                if (CurrentStatus.Swathing.CurrentPatternRepeat)
                {
                    // A repeating pattern gets int.MaxValue - 1 as its final swath instead of a
                    // value derived from StartingSwath.
                    CurrentStatus.Swathing.CurrentQuickTrackXFinalSwath = int.MaxValue - 1;
                }
                else
                {
                    CurrentStatus.Swathing.CurrentQuickTrackXFinalSwath = CurrentStatus.Swathing.NextPatternMiddleIndex + StartingSwath - 1;
                }
            }
            else
            {
                // An even count halves exactly, and the final swath is the full count past
                // StartingSwath: 6 swaths with StartingSwath 4 give a middle of 3 and a final
                // swath of 10.
                CurrentStatus.Swathing.NextPatternMiddleIndex = PatternSwathPatternModel.QuickTrackXSwaths.Value / 2;
                CurrentStatus.Swathing.RepeatPatternOdd = false;
                if (CurrentStatus.Swathing.CurrentPatternRepeat)
                {
                    CurrentStatus.Swathing.CurrentQuickTrackXFinalSwath = int.MaxValue - 1;
                }
                else
                {
                    CurrentStatus.Swathing.CurrentQuickTrackXFinalSwath = PatternSwathPatternModel.QuickTrackXSwaths.Value + StartingSwath;
                }
            }
            // The middle index is also copied to CFieldMiddleInitialIndex and the swath count to
            // CurrentQuickTrackXSwaths, so both keep the values the pattern started with.
            CurrentStatus.Swathing.CFieldMiddleInitialIndex = CurrentStatus.Swathing.NextPatternMiddleIndex;
            CurrentStatus.Swathing.CurrentQuickTrackXSwaths = PatternSwathPatternModel.QuickTrackXSwaths.Value;
            CurrentStatus.Swathing.CurrentQuickTrackXPostPatternB2B = false;
        }

        public void UndoSwathMarkMethod()
        {
            // Single-field patterns undo one marker. The multi back-to-back pattern can also undo
            // a whole field once that field has no markers.
            if (CurrentStatus.Swathing.CurrentPattern != E_PatternType.BackToBackMulti)
            {
                // Despite its name, this local holds the current field's marker index, and -1
                // means there is no marker to undo.
                int currentFieldNumber = CurrentStatus.Swathing.FieldCurrentMarker[CurrentStatus.Swathing.CurrentFieldNumber];
                if (currentFieldNumber != -1)
                {
                    // Removing the marker at the current index and then decrementing leaves the
                    // index on the previous marker, or at -1 after the first one is removed.
                    CurrentStatus.Swathing.FieldSwathMarkers[CurrentStatus.Swathing.CurrentFieldNumber].RemoveAt(CurrentStatus.Swathing.FieldCurrentMarker[CurrentStatus.Swathing.CurrentFieldNumber]);
                    CurrentStatus.Swathing.FieldCurrentMarker[CurrentStatus.Swathing.CurrentFieldNumber]--;
                    // This undoes the PostB2B_InPattern flag set by GotoPatternMethod and re-arms
                    // CurrentPatternStartBackToBack, so the pattern can be entered again from the
                    // back-to-back passes.
                    CurrentStatus.Swathing.PostB2B_InPattern = false;
                    if (PatternSwathPatternModel.GetPatternStartBackToBack()) CurrentStatus.Swathing.CurrentPatternStartBackToBack = true;
                    // The push pins are reloaded and MidPoint is cleared so the chart rebuilds
                    // them from the remaining markers.
                    ReloadPushPinsRequired = true;
                    CurrentStatus.MidPoint = null;
                }
            }
            else
            {
                // While the current field still has markers, only the current one is removed, the
                // same way as in the single-field branch.
                if (CurrentStatus.Swathing.FieldSwathMarkers[CurrentStatus.Swathing.CurrentFieldNumber].Count > 0)
                {
                    CurrentStatus.Swathing.FieldSwathMarkers[CurrentStatus.Swathing.CurrentFieldNumber].RemoveAt(CurrentStatus.Swathing.FieldCurrentMarker[CurrentStatus.Swathing.CurrentFieldNumber]);
                    CurrentStatus.Swathing.FieldCurrentMarker[CurrentStatus.Swathing.CurrentFieldNumber]--;
                }
                else if (CurrentStatus.Swathing.CurrentFieldNumber > 0)
                {
                    // With no markers left in a later field, that field's entry is removed at the
                    // same index from every per-field list, the reverse of how
                    // StartGuidanceMultiB2B trims them.
                    CurrentStatus.MultiB2BFieldFinished.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldLastNegativePlanned.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldLastPositivePlanned.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldBeyondNegativeNumber.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldBeyondPositiveNumber.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldCurrentSwathNumber.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldLeftRightSet.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldCurrentPatternDirection.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldSwathLines.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldCurrentMarker.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldSwathMarkers.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    CurrentStatus.Swathing.FieldSwathState.RemoveAt(CurrentStatus.Swathing.CurrentFieldNumber);
                    // Control returns to the previous field: its swath lines are cleared,
                    // TotalFields is reduced but kept at least 1, and its state goes back to
                    // swath_A.
                    CurrentStatus.Swathing.CurrentFieldNumber--;
                    CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber].Clear();
                    CurrentStatus.Swathing.TotalFields--;
                    if (CurrentStatus.Swathing.TotalFields == 0) CurrentStatus.Swathing.TotalFields = 1;
                    CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber] = E_SwathState.swath_A;
                    // The previous field's marker at index 1 is dropped while the one at index 0
                    // stays, so a single marker remains in that field.
                    CurrentStatus.Swathing.FieldSwathMarkers[CurrentStatus.Swathing.CurrentFieldNumber].RemoveAt(1);
                }
                // Push pins are reloaded and MidPoint is cleared on every multi-field undo, even
                // when field 0 had no markers and nothing was removed.
                ReloadPushPinsRequired = true;
                CurrentStatus.MidPoint = null;
            }
        }

        /// <summary>
        /// Goto the fist swath after the back-to-back passes.
        /// </summary>
        public void GotoPatternMethod()
        {
            // Nothing happens unless the pattern is still in its back-to-back start, and only
            // field 0's state is examined.
            if (CurrentStatus.Swathing.CurrentPatternStartBackToBack)
            {
                // PostB2B_InPattern is set whenever the back-to-back start flag is on, even when
                // field 0 is not in swath_B2B and the switch below changes nothing.
                CurrentStatus.Swathing.PostB2B_InPattern = true;
                // Only the swath_B2B state leads to a transition, and only the three pattern types
                // listed below; other states or patterns leave the swath state as it was.
                switch (CurrentStatus.Swathing.FieldSwathState[0])
                {
                    case E_SwathState.swath_B2B:
                        switch (CurrentStatus.Swathing.CurrentPattern)
                        {
                            case E_PatternType.QuickTrackX:
                                // The current swath number becomes PrePatternB2BNewABIndex, the
                                // swath where the pattern begins, and is also passed as
                                // StartingSwath.
                                CurrentStatus.Swathing.PrePatternB2BNewABIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                CalculateQuickTrackXParameters(CurrentStatus.Swathing.FieldCurrentSwathNumber[0]);
                                // The QuickTrackX pattern moves on to the CFIELD state, using the
                                // QuickTrackX parameters computed just above.
                                CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.CFIELD;
                                // QuickTrackX keeps its absolute swath numbering, while the
                                // racetrack cases below reset the relative swath count to 0 before
                                // entering PreRacetrack.
                                break;
                            case E_PatternType.QuickRacetrack:
                                CurrentStatus.Swathing.PrePatternB2BNewABIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = 0;
                                CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.PreRacetrack;
                                CalculateQuickRaceTrackParameters(CurrentStatus.Swathing.FieldCurrentSwathNumber[0]);
                                break;
                            case E_PatternType.Racetrack:
                                CurrentStatus.Swathing.PrePatternB2BNewABIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = 0;
                                CurrentStatus.Swathing.FieldSwathState[0] = E_SwathState.PreRacetrack;
                                CalculateRacetrackParameters(CurrentStatus.Swathing.FieldCurrentSwathNumber[0]);
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Each call adds one entry to each of three config manager lists: two false flags and the
        /// message text with the configured maximum swath count. The three lists therefore grow
        /// together, one entry per message.
        /// </summary>
        private void ShowSwathLineLimitMessage()
        {
            _configManagerService.ShowingAdditionalMessage.Add(false);
            _configManagerService.ShownAdditionalMessage.Add(false);
            _configManagerService.AdditionalMessageText.Add(string.Format("Swath Lines are limited to {0}", AdvancedSettingsModel.MaxSwathCount.Value));
        }
    }
}
