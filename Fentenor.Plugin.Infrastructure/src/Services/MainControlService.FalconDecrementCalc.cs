/*
 * Steps the active guidance line back by one position for the current swathing pattern, reading
 * and writing the shared CurrentStatus.Swathing state. Patterns other than MultiB2B work on index
 * 0 of the per-field arrays, and the branch is chosen by field 0's swath state. INBETWEEN with a
 * marker undoes the mark. BETWEEN steps only the racetrack and track patterns down. ON runs a
 * per-pattern rule that moves FieldCurrentSwathNumber, keeps FieldCurrentSwathNumberRelative in
 * step and updates the pattern's cursor fields. Rules that can push the line outward compare
 * against AdvancedSettingsModel.MaxSwathCount and show ShowSwathLineLimitMessage instead of
 * moving. The three state branches and the MultiB2B path each request a swathing save.
 */
using Fentenor.Enums;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Returns true from each of the three state branches and from the MultiB2B path, even when
        /// a limit check blocked the move. False comes back only when field 0's state is neither
        /// INBETWEEN with a non-negative marker, nor BETWEEN, nor ON. The result therefore says
        /// whether a branch ran, not whether the line number changed.
        /// </summary>
        private bool FalconDecrementCalc()
        {
            // LastSwath is cleared on every call before any branch. A step back therefore always
            // drops this flag, even when no state branch matches and the call returns false
            // without a save.
            CurrentStatus.Swathing.LastSwath = false;
            // The width is refreshed from GetActualSwathWidth(true) on every call, also on paths
            // that leave the line number alone. Only the Value property is assigned; the
            // SwathWidth object itself stays in place.
            CurrentStatus.Swathing.SwathWidth.Value = GetActualSwathWidth(true).Value;
            // Stays false unless one of the three state branches below runs. The MultiB2B path
            // never reads it and returns true directly.
            bool re = false;
            // MultiB2B keeps one swath number per field and walks across fields as well as lines,
            // so it takes the separate path in the else block. Every other pattern reads and
            // writes only element 0 of the per-field arrays.
            if (CurrentStatus.Swathing.CurrentPattern != E_PatternType.MultiB2B)
            {
                // A non-negative marker in the INBETWEEN state makes the step back undo the mark
                // instead of moving the line. A negative marker fails this test, and INBETWEEN
                // matches neither test below, so the call then returns false with no save.
                if (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.INBETWEEN &&
                    CurrentStatus.Swathing.FieldCurrentMarker[0] >= 0)
                {
                    UndoSwathMarkMethod();
                    re = true;
                    CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
                }
                else if (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.BETWEEN)
                {
                    // Between lines, only QuickTrackX, Racetrack and QuickRacetrack step down, and
                    // only while the number is above 0, so this state never produces a negative
                    // line. The relative number is set equal to the absolute one. Any other
                    // pattern leaves the numbers unchanged but still returns true and requests a
                    // save.
                    switch (CurrentStatus.Swathing.CurrentPattern)
                    {
                        case E_PatternType.QuickTrackX:
                        case E_PatternType.Racetrack:
                        case E_PatternType.QuickRacetrack:
                            if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] > 0)
                            {
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }

                            break;
                    }

                    re = true;
                    CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
                }
                else if (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.ON)
                {

                    // With guidance on, each pattern has its own rule for the previous line.
                    // Back-to-back runs count down. Racetrack, track and squeeze rules jump
                    // between two cursors, each cursor moving by one when used. Expand and
                    // ReverseRacetrack alternate between left and right edges. A pattern with no
                    // case here still returns true and saves.
                    switch (CurrentStatus.Swathing.CurrentPattern)
                    {
                        // A flex pattern delegates to its inner flexible pattern. Each inner case
                        // repeats the rule of the matching top-level pattern.
                        case E_PatternType.Flex:
                            switch (CurrentStatus.Swathing.FlexPattern)
                            {
                                case E_PatternType.BackToBack:
                                    // The limit applies to the magnitude of the number after the
                                    // step. With MaxSwathCount 100, n = -98 gives |-99| = 99,
                                    // which is not above 99, so the line moves to -99. From -99,
                                    // |-100| = 100 exceeds 99, so the message shows instead. The
                                    // QuickRacetrack, QuickTrackX, Squeeze and MultiB2B tests use
                                    // the full limit and reach -100.
                                    if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
                                    {
                                        ShowSwathLineLimitMessage();
                                    }
                                    else
                                    {
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                        CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                            CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                    }
                                    break;
                                case E_PatternType.BackToBackSkip:
                                    // Skip back-to-back keeps one parity. The do-while always
                                    // steps at least once, then keeps stepping until the number
                                    // has the wanted parity. Left keeps even numbers, so 4 goes
                                    // through 3 to 2, while an odd 3 stops at 2 after one step.
                                    if (CurrentStatus.Swathing.OddsEvens == E_PatternOddsEvens.Left)
                                    {
                                        do
                                        {
                                            // This break leaves only the do-while, and the case's
                                            // own break follows. If the limit is hit after the
                                            // first step, the number stays one line below its
                                            // start and may not have the wanted parity.
                                            if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                                AdvancedSettingsModel.MaxSwathCount.Value - 1)
                                            {
                                                ShowSwathLineLimitMessage();
                                                break;
                                            }

                                            CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                            CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                        } while (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2) != 0);
                                    }
                                    else
                                    {
                                        // The other side keeps odd numbers: 3 goes through 2 to 1.
                                        // Math.Abs matters for negative lines, because -3 % 2 is
                                        // -1 in C#, which would never equal 1. With Math.Abs, -2
                                        // steps to -3 and the loop stops there.
                                        do
                                        {
                                            if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                                AdvancedSettingsModel.MaxSwathCount.Value - 1)
                                            {
                                                ShowSwathLineLimitMessage();
                                                break;
                                            }

                                            CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                            CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                        } while (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2) != 1);

                                    }
                                    break;
                                case E_PatternType.QuickTrackX:

                                    // Flex QuickTrackX measures the limit from the number's
                                    // distance to CurrentQuickTrackXSwaths rather than from the
                                    // next line, and compares it with the full MaxSwathCount.
                                    if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.CurrentQuickTrackXSwaths) > AdvancedSettingsModel.MaxSwathCount.Value)
                                    {
                                        ShowSwathLineLimitMessage();
                                    }
                                    else
                                    {
                                        // The line is handled by its offset inside the current
                                        // block, which starts at FlexQTXFirstSwath.
                                        // FlexQTXNextNearIndex and FlexQTXNextMiddleIndex are
                                        // block-relative cursors; the branches below jump to one
                                        // below a cursor and then move the other cursor down by
                                        // one.
                                        int tempCurrentIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.FlexQTXFirstSwath;
                                        // Offset 0 is the first line of the block, so the step
                                        // crosses into the previous block. The block start moves
                                        // back by CurrentQuickTrackXSwaths, the middle cursor is
                                        // reset to the block size and the near cursor to
                                        // CFieldMiddleInitialIndex.
                                        if (tempCurrentIndex == 0)
                                        {
                                            if (CurrentStatus.Swathing.RepeatPatternOdd)
                                            {
                                                CurrentStatus.Swathing.FlexQTXFirstSwath = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.CurrentQuickTrackXSwaths;
                                                // With an odd repeat the previous block is entered
                                                // just below its middle index. For example, block
                                                // size 10, first swath 20, n = 20 and
                                                // CFieldMiddleInitialIndex 5 give a new first swath
                                                // of 10, n = 14 and relative 4.
                                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.FlexQTXFirstSwath + CurrentStatus.Swathing.CFieldMiddleInitialIndex - 1;
                                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.CFieldMiddleInitialIndex - 1;
                                                CurrentStatus.Swathing.FlexQTXNextMiddleIndex = CurrentStatus.Swathing.CurrentQuickTrackXSwaths;
                                                CurrentStatus.Swathing.FlexQTXNextNearIndex = CurrentStatus.Swathing.CFieldMiddleInitialIndex;
                                            }
                                            else
                                            {
                                                CurrentStatus.Swathing.FlexQTXFirstSwath = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - CurrentStatus.Swathing.CurrentQuickTrackXSwaths;
                                                // With an even repeat the previous block is entered
                                                // at its last line. The same numbers give n = 19 and
                                                // relative 9.
                                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.FlexQTXFirstSwath + CurrentStatus.Swathing.CurrentQuickTrackXSwaths - 1;
                                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = CurrentStatus.Swathing.CurrentQuickTrackXSwaths - 1;
                                                CurrentStatus.Swathing.FlexQTXNextMiddleIndex = CurrentStatus.Swathing.CurrentQuickTrackXSwaths;
                                                CurrentStatus.Swathing.FlexQTXNextNearIndex = CurrentStatus.Swathing.CFieldMiddleInitialIndex;
                                            }
                                        }
                                        else if (tempCurrentIndex >= CurrentStatus.Swathing.CFieldMiddleInitialIndex)
                                        {

                                            // Offsets at or above CFieldMiddleInitialIndex jump to
                                            // one below the near cursor, and the middle cursor
                                            // moves down. With first swath 10, near 5, middle 10
                                            // and offset 9, the new offset is 4, middle becomes 9
                                            // and n goes from 19 to 14.
                                            tempCurrentIndex = CurrentStatus.Swathing.FlexQTXNextNearIndex - 1;
                                            CurrentStatus.Swathing.FlexQTXNextMiddleIndex--;
                                            CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.FlexQTXFirstSwath + tempCurrentIndex;
                                            CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = tempCurrentIndex;
                                        }
                                        else
                                        {

                                            // Offsets below the middle index jump to one below the
                                            // middle cursor, and the near cursor moves down.
                                            // Continuing the example, offset 4 goes to 8 with near
                                            // becoming 4, then 8 goes to 3. The offsets run 9, 4,
                                            // 8, 3, 7 and so on.
                                            tempCurrentIndex = CurrentStatus.Swathing.FlexQTXNextMiddleIndex - 1;
                                            CurrentStatus.Swathing.FlexQTXNextNearIndex--;
                                            CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.FlexQTXFirstSwath + tempCurrentIndex;
                                            CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = tempCurrentIndex;
                                        }
                                    }
                                    break;
                                // Any other inner Flex pattern leaves the numbers unchanged, yet
                                // the call still returns true and requests a save.
                                default:
                                    break;
                            }
                            break;
                        case E_PatternType.BackToBack:
                            // Same rule as the Flex back-to-back case: one line down, with
                            // MaxSwathCount - 1 as the largest allowed magnitude of the new
                            // number.
                            if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
                            {
                                ShowSwathLineLimitMessage();
                            }
                            else
                            {
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }
                            break;
                        case E_PatternType.BackToBackSkip:
                            // Same parity-keeping walk as the Flex skip case: Left settles on even
                            // numbers, the other side on odd ones, each after at least one step,
                            // and a limit hit stops the loop wherever it is.
                            if (CurrentStatus.Swathing.OddsEvens == E_PatternOddsEvens.Left)
                            {
                                do
                                {
                                    if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                        AdvancedSettingsModel.MaxSwathCount.Value - 1)
                                    {
                                        ShowSwathLineLimitMessage();
                                        break;
                                    }

                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                } while (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2) != 0);
                            }
                            else
                            {
                                do
                                {
                                    if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                        AdvancedSettingsModel.MaxSwathCount.Value - 1)
                                    {
                                        ShowSwathLineLimitMessage();
                                        break;
                                    }

                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                } while (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2) != 1);

                            }
                            break;
                        case E_PatternType.Expand:
                            if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == 0)
                            {

                            }
                            else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == CurrentStatus.Swathing.NextExpandRightIndex - 1)
                            {
                                // From one below the right edge, the line jumps to one above the
                                // left edge and the right edge shrinks. With left -3 and right 3:
                                // 2 goes to -2 and right becomes 2; -2 goes to 1 and left becomes
                                // -2; 1 goes to -1; -1 goes to 0; 0 stays. The right test runs
                                // first, so it wins if both edges give the same number.
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextExpandLeftIndex + 1;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                CurrentStatus.Swathing.NextExpandRightIndex--;
                            }
                            else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == CurrentStatus.Swathing.NextExpandLeftIndex + 1)
                            {
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextExpandRightIndex - 1;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                CurrentStatus.Swathing.NextExpandLeftIndex++;
                            }
                            break;
                        case E_PatternType.ReverseRacetrack:
                            // Reverse racetrack is walked in opposite sign directions for the two
                            // rotations. Clockwise uses -1 offsets and decrements; the other
                            // rotation uses +1 offsets and increments.
                            if (CurrentStatus.Swathing.FieldCurrentPatternDirection[0] == E_PatternDirection.Left)
                            {
                                // The tests run in order and the first match wins. 0 stays.
                                // Numbers below ReverseRTInitialCSwath or above
                                // CFieldFinalSwathIndex hop between the expand edges.
                                // CFieldFinalSwathIndex itself restarts the near and middle
                                // cursors. After that, the line alternates between one below the
                                // near cursor and one below the middle cursor. A number that
                                // matches none of these is left as it is.
                                if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == 0)
                                {
                                }
                                else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < CurrentStatus.Swathing.ReverseRTInitialCSwath)
                                {
                                    // Below ReverseRTInitialCSwath the line jumps to one below the
                                    // right expand edge and the left edge moves up, the same
                                    // pairing Expand uses. The next branch is its counterpart for
                                    // numbers above CFieldFinalSwathIndex.
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextExpandRightIndex - 1;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    CurrentStatus.Swathing.NextExpandLeftIndex++;
                                }
                                else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] > CurrentStatus.Swathing.CFieldFinalSwathIndex)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextExpandLeftIndex + 1;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    CurrentStatus.Swathing.NextExpandRightIndex--;
                                }
                                else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == CurrentStatus.Swathing.CFieldFinalSwathIndex)
                                {
                                    // Reaching the final index sets near to 0 and middle to the
                                    // final index and moves the line to -1. With final index 6,
                                    // and if ReverseRTInitialCSwath doesn't catch these numbers,
                                    // the walk is 6, -1, 5, -2, 4. The -1 equals near - 1, so it
                                    // goes to 5 and near becomes -1; 5 equals middle - 1, so it
                                    // goes to -2 and middle becomes 5.
                                    CurrentStatus.Swathing.NextPatternNearIndex = 0;
                                    CurrentStatus.Swathing.NextPatternMiddleIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextPatternNearIndex - 1;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                }
                                else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == CurrentStatus.Swathing.NextPatternNearIndex - 1)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextPatternMiddleIndex - 1;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    CurrentStatus.Swathing.NextPatternNearIndex--;
                                }
                                else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == CurrentStatus.Swathing.NextPatternMiddleIndex - 1)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextPatternNearIndex - 1;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    CurrentStatus.Swathing.NextPatternMiddleIndex--;
                                }
                            }
                            else
                            {
                                // The other direction mirrors the tests. Numbers above
                                // ReverseRTInitialCSwath or below CFieldFinalSwathIndex hop
                                // between the expand edges. The cursor walk from the final index
                                // uses +1 offsets and increments, and it runs only for numbers
                                // that fail both range tests.
                                if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == 0)
                                {
                                }
                                else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] > CurrentStatus.Swathing.ReverseRTInitialCSwath)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextExpandLeftIndex + 1;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    CurrentStatus.Swathing.NextExpandRightIndex--;
                                }
                                else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < CurrentStatus.Swathing.CFieldFinalSwathIndex)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextExpandRightIndex - 1;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    CurrentStatus.Swathing.NextExpandLeftIndex++;
                                }
                                else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == CurrentStatus.Swathing.CFieldFinalSwathIndex)
                                {
                                    CurrentStatus.Swathing.NextPatternNearIndex = 0;
                                    CurrentStatus.Swathing.NextPatternMiddleIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextPatternNearIndex + 1;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                }
                                else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == CurrentStatus.Swathing.NextPatternNearIndex + 1)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextPatternMiddleIndex + 1;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    CurrentStatus.Swathing.NextPatternNearIndex++;
                                }
                                else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == CurrentStatus.Swathing.NextPatternMiddleIndex + 1)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = CurrentStatus.Swathing.NextPatternNearIndex + 1;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    CurrentStatus.Swathing.NextPatternMiddleIndex++;
                                }
                            }
                            break;
                        case E_PatternType.QuickRacetrack:

                            // Lines up to PrePatternB2BNewABIndex form a plain back-to-back run
                            // before the pattern, so they count down. The limit applies to the new
                            // number's magnitude against the full MaxSwathCount, and the break
                            // leaves the case without moving.
                            if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] <= CurrentStatus.Swathing.PrePatternB2BNewABIndex)
                            {
                                if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                    AdvancedSettingsModel.MaxSwathCount.Value)
                                {
                                    ShowSwathLineLimitMessage();
                                    break;
                                }

                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }
                            else if (CurrentStatus.Swathing.CurrentQuickTrackXPostPatternB2B)
                            {
                                // While the post-pattern flag is set, the line counts down until
                                // it reaches CurrentQuickTrackXSwaths with an odd repeat, or one
                                // above that with an even repeat. It then jumps to
                                // FinalCFieldFinalSwath - 1.
                                if (CurrentStatus.Swathing.RepeatPatternOdd)
                                {
                                    if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] ==
                                        CurrentStatus.Swathing.CurrentQuickTrackXSwaths)
                                    {
                                        // Clearing the flag before the jump sends later calls past
                                        // this branch and into the block rules below.
                                        CurrentStatus.Swathing.CurrentQuickTrackXPostPatternB2B = false;
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0] =
                                            CurrentStatus.Swathing.FinalCFieldFinalSwath - 1;
                                        CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                            CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    }
                                    else
                                    {
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                        CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                            CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    }
                                }
                                else
                                {
                                    // With an even repeat the run is left one line later.
                                    if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] ==
                                        CurrentStatus.Swathing.CurrentQuickTrackXSwaths + 1)
                                    {
                                        CurrentStatus.Swathing.CurrentQuickTrackXPostPatternB2B = false;
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0] =
                                            CurrentStatus.Swathing.FinalCFieldFinalSwath - 1;
                                        CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                            CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    }
                                    else
                                    {
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                        CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                            CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                    }
                                }
                            }
                            else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] >=
                                     CurrentStatus.Swathing.FinalCFieldFinalSwath)
                            {
                                // At or above FinalCFieldFinalSwath the line counts down one at a
                                // time. Only on landing at FinalCFieldFinalSwath - 1, the same
                                // number the post-pattern exit jumps to, is the relative number
                                // computed as an offset inside the current repeat. Above that
                                // number the relative number equals the absolute one.
                                CurrentStatus.Swathing.LastSwath = false;
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] ==
                                    CurrentStatus.Swathing.FinalCFieldFinalSwath - 1)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0] -
                                        CurrentStatus.Swathing.PrePatternB2BNewABIndex -
                                        ((CurrentStatus.Swathing.RepeatFieldIndex) *
                                         (CurrentStatus.Swathing.CFieldFinalSwathIndex));
                                }
                                else
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                }

                            }
                            else
                            {
                                // The offset is n minus the pre-pattern lines minus the completed
                                // repeats. With PrePatternB2BNewABIndex 2, CFieldFinalSwathIndex 8
                                // and RepeatFieldIndex 1, n = 10 gives offset 0.
                                int tempCurrentIndex = 0;
                                // The offset inside the current repeat uses CFieldFinalSwathIndex
                                // as the block size here. The racetrack variant below uses
                                // +1.
                                tempCurrentIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] -
                                                   CurrentStatus.Swathing.PrePatternB2BNewABIndex -
                                                   ((CurrentStatus.Swathing.RepeatFieldIndex) *
                                                    (CurrentStatus.Swathing.CFieldFinalSwathIndex));

                                // Offset 0 is the first line of a repeat, so the walk moves into
                                // the previous repeat at offset CFieldFinalSwathIndex - 1. It
                                // resets the middle cursor to the final index and the near cursor
                                // to CFieldMiddleInitialIndex. In the example, RepeatFieldIndex
                                // drops to 0 and n becomes 0 * 8 + 7 + 2 = 9.
                                if (tempCurrentIndex == 0)
                                {
                                    tempCurrentIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex - 1;
                                    CurrentStatus.Swathing.RepeatFieldIndex--;
                                    CurrentStatus.Swathing.NextPatternMiddleIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                                    CurrentStatus.Swathing.NextPatternNearIndex = CurrentStatus.Swathing.CFieldMiddleInitialIndex;
                                }
                                else if (tempCurrentIndex == CurrentStatus.Swathing.NextPatternMiddleIndex - 1)
                                {
                                    // From here the offset alternates between the cursors, and
                                    // each cursor moves down when used. With
                                    // CFieldMiddleInitialIndex 4, offset 7 equals middle - 1, so
                                    // it goes to 3 and middle becomes 7, giving n = 5. Offset 3
                                    // then equals near - 1, so it goes to 6 and near becomes 3,
                                    // giving n = 8.
                                    tempCurrentIndex = CurrentStatus.Swathing.NextPatternNearIndex - 1;
                                    CurrentStatus.Swathing.NextPatternMiddleIndex--;
                                }
                                else if (tempCurrentIndex == CurrentStatus.Swathing.NextPatternNearIndex - 1)
                                {
                                    tempCurrentIndex = CurrentStatus.Swathing.NextPatternMiddleIndex - 1;
                                    CurrentStatus.Swathing.NextPatternNearIndex--;
                                }

                                // The absolute number is rebuilt from repeat index, block size,
                                // offset and pre-pattern lines. An offset that matched none of the
                                // tests rebuilds the same number.
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] =
                                    (CurrentStatus.Swathing.RepeatFieldIndex) *
                                    CurrentStatus.Swathing.CFieldFinalSwathIndex +
                                    tempCurrentIndex +
                                    CurrentStatus.Swathing.PrePatternB2BNewABIndex;

                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = tempCurrentIndex;
                            }
                            break;
                        case E_PatternType.Racetrack:
                            CurrentStatus.Swathing.LastSwath = false;
                            // Positive lines up to PrePatternB2BNewABIndex count down freely. At 0
                            // or below, the ON test holds because this switch runs only in the ON
                            // state, so the move is checked against the full MaxSwathCount first.
                            if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] <=
                                CurrentStatus.Swathing.PrePatternB2BNewABIndex)
                            {
                                if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] > 0)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                }
                                else if (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.ON)
                                {
                                    if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                        AdvancedSettingsModel.MaxSwathCount.Value)
                                    {
                                        ShowSwathLineLimitMessage();
                                        break;
                                    }

                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                }

                            }
                            else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] >
                                     CurrentStatus.Swathing.FinalCFieldFinalSwath + 1)
                            {
                                // Above FinalCFieldFinalSwath + 1 the line counts down one at a
                                // time. That exact number is where the walk re-enters the repeated
                                // blocks.
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }
                            else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] ==
                                     CurrentStatus.Swathing.FinalCFieldFinalSwath + 1)
                            {
                                // Re-entry drops to the previous repeat, resets the near cursor to
                                // CFieldMiddleInitialIndex and the middle cursor to the final
                                // index, and lands on PatternDecReEnterIndex. Racetrack blocks
                                // hold CFieldFinalSwathIndex + 1 lines. With RepeatFieldIndex 2,
                                // final index 6, no pre-pattern lines and re-enter index 3, the
                                // repeat becomes 1 and n = 1 * 7 + 0 + 3 = 10.
                                int tempReEnterIndex = CurrentStatus.Swathing.PatternDecReEnterIndex;
                                CurrentStatus.Swathing.RepeatFieldIndex--;
                                CurrentStatus.Swathing.NextPatternNearIndex = CurrentStatus.Swathing.CFieldMiddleInitialIndex;
                                CurrentStatus.Swathing.NextPatternMiddleIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] =
                                    (CurrentStatus.Swathing.RepeatFieldIndex) *
                                    (CurrentStatus.Swathing.CFieldFinalSwathIndex + 1)
                                    + CurrentStatus.Swathing.PrePatternB2BNewABIndex
                                    + tempReEnterIndex;

                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = tempReEnterIndex;
                            }
                            else
                            {
                                int tempCurrentIndex = 0;
                                // The offset inside the current repeat uses blocks of
                                // CFieldFinalSwathIndex + 1 lines. With final index 6, repeat 1
                                // and no pre-pattern lines, n = 9 is offset 2.
                                tempCurrentIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] -
                                                   CurrentStatus.Swathing.PrePatternB2BNewABIndex -
                                                   ((CurrentStatus.Swathing.RepeatFieldIndex) *
                                                    (CurrentStatus.Swathing.CFieldFinalSwathIndex + 1));

                                // Offset 0 moves into the previous repeat at
                                // PatternDecReEnterIndex and resets both cursors, like the
                                // re-entry branch above.
                                if (tempCurrentIndex == 0)
                                {
                                    tempCurrentIndex = CurrentStatus.Swathing.PatternDecReEnterIndex;
                                    CurrentStatus.Swathing.RepeatFieldIndex--;
                                    CurrentStatus.Swathing.NextPatternNearIndex = CurrentStatus.Swathing.CFieldMiddleInitialIndex;
                                    CurrentStatus.Swathing.NextPatternMiddleIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                                }
                                else if (tempCurrentIndex == CurrentStatus.Swathing.CFieldFinalSwathIndex)
                                {
                                    // The fixed tests come first: offset CFieldFinalSwathIndex
                                    // goes to 0, and offset 1 goes to the final index with the
                                    // near cursor moving down. A cursor value of 1, 2 or
                                    // CFieldFinalSwathIndex + 1 is therefore caught by these tests
                                    // before its own branch.
                                    tempCurrentIndex = 0;
                                }
                                else if (tempCurrentIndex == 1)
                                {
                                    tempCurrentIndex = CurrentStatus.Swathing.CFieldFinalSwathIndex;
                                    CurrentStatus.Swathing.NextPatternNearIndex--;
                                }
                                else if (tempCurrentIndex == CurrentStatus.Swathing.NextPatternMiddleIndex - 1)
                                {
                                    // The remaining offsets alternate between the cursors as in
                                    // QuickRacetrack, and each cursor steps down when it is used.
                                    // An offset matching nothing is kept.
                                    tempCurrentIndex = CurrentStatus.Swathing.NextPatternNearIndex - 1;
                                    CurrentStatus.Swathing.NextPatternMiddleIndex--;
                                }
                                else if (tempCurrentIndex == CurrentStatus.Swathing.NextPatternNearIndex - 1)
                                {
                                    tempCurrentIndex = CurrentStatus.Swathing.NextPatternMiddleIndex - 1;
                                    CurrentStatus.Swathing.NextPatternNearIndex--;
                                }

                                // The number is rebuilt with the CFieldFinalSwathIndex + 1 block
                                // size. With repeat 1, final index 6 and no pre-pattern lines,
                                // offset 2 maps back to 1 * 7 + 2 = 9.
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] =
                                    (CurrentStatus.Swathing.RepeatFieldIndex) *
                                    (CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) +
                                    tempCurrentIndex +
                                    CurrentStatus.Swathing.PrePatternB2BNewABIndex;

                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = tempCurrentIndex;
                            }
                            break;
                        case E_PatternType.QuickTrackX:
                            // Pre-pattern lines count down with the full MaxSwathCount limit, as
                            // in QuickRacetrack.
                            if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] <=
                                CurrentStatus.Swathing.PrePatternB2BNewABIndex)
                            {
                                if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                    AdvancedSettingsModel.MaxSwathCount.Value)
                                {
                                    ShowSwathLineLimitMessage();
                                    break;
                                }

                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }
                            else if (CurrentStatus.Swathing.CurrentQuickTrackXPostPatternB2B &&
                                     CurrentStatus.Swathing.FieldCurrentSwathNumber[0] >
                                     CurrentStatus.Swathing.CurrentQuickTrackXPostPatternFirstB2B)
                            {
                                // While the post-pattern flag is set, lines above
                                // CurrentQuickTrackXPostPatternFirstB2B count down one at a time.
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }
                            else if (CurrentStatus.Swathing.CurrentQuickTrackXPostPatternB2B &&
                                     CurrentStatus.Swathing.FieldCurrentSwathNumber[0] ==
                                     CurrentStatus.Swathing.CurrentQuickTrackXPostPatternFirstB2B)
                            {
                                // At CurrentQuickTrackXPostPatternFirstB2B the flag is cleared and
                                // the walk re-enters the blocks. An even repeat moves one line
                                // down with relative CurrentQuickTrackXSwaths - 1. An odd repeat
                                // jumps to one below the near cursor in the current repeat: repeat
                                // 1, block size 8, near 4 and one pre-pattern line give n = 8 + 3
                                // + 1 = 12 and relative 3.
                                CurrentStatus.Swathing.CurrentQuickTrackXPostPatternB2B = false;
                                if (CurrentStatus.Swathing.RepeatPatternOdd == false)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.CurrentQuickTrackXSwaths - 1;
                                }
                                else
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0] =
                                        (CurrentStatus.Swathing.RepeatFieldIndex) *
                                        (CurrentStatus.Swathing.CurrentQuickTrackXSwaths) +
                                        CurrentStatus.Swathing.NextPatternNearIndex - 1 +
                                        CurrentStatus.Swathing.PrePatternB2BNewABIndex;

                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                        CurrentStatus.Swathing.NextPatternNearIndex - 1;

                                }
                            }
                            else
                            {
                                int tempCurrentIndex = 0;
                                // The offset inside the current repeat uses
                                // CurrentQuickTrackXSwaths as the block size.
                                tempCurrentIndex = CurrentStatus.Swathing.FieldCurrentSwathNumber[0] -
                                                   CurrentStatus.Swathing.PrePatternB2BNewABIndex -
                                                   ((CurrentStatus.Swathing.RepeatFieldIndex) *
                                                    (CurrentStatus.Swathing.CurrentQuickTrackXSwaths));

                                // Offset 0 moves into the previous repeat at
                                // PatternDecReEnterIndex. It resets the middle cursor to the block
                                // size and the near cursor to CFieldMiddleInitialIndex. This
                                // branch and the next do the same for either value of
                                // RepeatPatternOdd.
                                if (CurrentStatus.Swathing.RepeatPatternOdd == false && tempCurrentIndex == 0)
                                {
                                    tempCurrentIndex = CurrentStatus.Swathing.PatternDecReEnterIndex;
                                    CurrentStatus.Swathing.RepeatFieldIndex--;
                                    CurrentStatus.Swathing.NextPatternMiddleIndex =
                                        CurrentStatus.Swathing.CurrentQuickTrackXSwaths;
                                    CurrentStatus.Swathing.NextPatternNearIndex =
                                        CurrentStatus.Swathing.CFieldMiddleInitialIndex;
                                }
                                else if (CurrentStatus.Swathing.RepeatPatternOdd && tempCurrentIndex == 0)
                                {
                                    tempCurrentIndex = CurrentStatus.Swathing.PatternDecReEnterIndex;
                                    CurrentStatus.Swathing.RepeatFieldIndex--;
                                    CurrentStatus.Swathing.NextPatternMiddleIndex =
                                        CurrentStatus.Swathing.CurrentQuickTrackXSwaths;
                                    CurrentStatus.Swathing.NextPatternNearIndex =
                                        CurrentStatus.Swathing.CFieldMiddleInitialIndex;
                                }
                                else if (tempCurrentIndex == CurrentStatus.Swathing.NextPatternMiddleIndex - 1)
                                {
                                    // One below the middle cursor jumps to one below the near
                                    // cursor, and the middle cursor moves down. With block size 8,
                                    // middle 8, near 4 and one pre-pattern line in repeat 0,
                                    // offset 7 goes to 3, giving n = 4.
                                    tempCurrentIndex = CurrentStatus.Swathing.NextPatternNearIndex - 1;
                                    CurrentStatus.Swathing.NextPatternMiddleIndex--;
                                }
                                else
                                {
                                    // This last branch has no test, so any offset that matches
                                    // neither earlier case jumps to one below the middle cursor,
                                    // and the near cursor moves down.
                                    tempCurrentIndex = CurrentStatus.Swathing.NextPatternMiddleIndex - 1;
                                    CurrentStatus.Swathing.NextPatternNearIndex--;
                                }

                                // The absolute number is rebuilt as repeat times block size, plus
                                // the offset, plus the pre-pattern lines.
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] =
                                    (CurrentStatus.Swathing.RepeatFieldIndex) *
                                    CurrentStatus.Swathing.CurrentQuickTrackXSwaths +
                                    tempCurrentIndex +
                                    CurrentStatus.Swathing.PrePatternB2BNewABIndex;

                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = tempCurrentIndex;
                            }
                            break;
                        case E_PatternType.Squeeze:
                            // At or below 0, squeeze is a plain back-to-back run into
                            // negative lines under the limit.
                            if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] <= 0)
                            {
                                // The limit uses the full MaxSwathCount. With 100, -99 steps to
                                // -100, and from -100 the message shows instead.
                                if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                    AdvancedSettingsModel.MaxSwathCount.Value)
                                {
                                    ShowSwathLineLimitMessage();
                                    break;
                                }

                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }
                            else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] >
                                     CurrentStatus.Swathing.CFieldFinalSwathIndex + 1)
                            {
                                // Above CFieldFinalSwathIndex + 1 the line counts down one at a
                                // time. That number itself jumps to PatternDecReEnterIndex in the
                                // next branch.
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0]--;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }
                            else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] ==
                                     CurrentStatus.Swathing.CFieldFinalSwathIndex + 1)
                            {
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] =
                                    CurrentStatus.Swathing.PatternDecReEnterIndex;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }
                            else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] ==
                                     CurrentStatus.Swathing.NextPatternFarIndex + 1)
                            {
                                // Inside the squeeze the line alternates between the cursors, with
                                // the far test first. From one above the far cursor it goes to one
                                // below the near cursor and far moves up. From one below the near
                                // cursor it goes to one above far and near moves down. With far 2
                                // and near 6, 3 goes to 5 with far 3, then 5 goes to 4 with near
                                // 5.
                                CurrentStatus.Swathing.NextPatternFarIndex++;
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] =
                                    CurrentStatus.Swathing.NextPatternNearIndex - 1;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }
                            else if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] ==
                                     CurrentStatus.Swathing.NextPatternNearIndex - 1)
                            {
                                CurrentStatus.Swathing.NextPatternNearIndex--;
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[0] =
                                    CurrentStatus.Swathing.NextPatternFarIndex + 1;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                            }
                            break;


                    }
                    // Reached after the pattern switch even when a limit message blocked the move
                    // or no rule matched the current number.
                    re = true;
                    CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
                }
                // Checked on every non-MultiB2B return, including the INBETWEEN and BETWEEN
                // branches. This method only sets NegativeSelected and never clears it.
                if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < 0)
                    CurrentStatus.Swathing.NegativeSelected = true;




                return re;
            }
            else
            {
                //B2B
                if (CurrentStatus.Swathing.MultiRotation == E_BackToBackMultiRotation.Accurate)
                {
                    // The loop header skips finished fields. Index starts at -1 so the body runs
                    // once; index then takes the field just moved to, and the body repeats while
                    // MultiB2BFieldFinished marks that field as done. In Accurate rotation the
                    // field order flips with the parity of the current field's swath number.
                    for (int index = -1; index == -1 || CurrentStatus.MultiB2BFieldFinished[index]; index = CurrentStatus.Swathing.CurrentFieldNumber)
                    {

                        // On an even swath the walk goes down through field numbers. At field 0 it
                        // crosses to the previous swath, decrementing every field together and
                        // staying on field 0, which now lies on an odd swath. The test is == 0, so
                        // -1, whose remainder is -1, correctly takes the odd branch.
                        if (CurrentStatus.Swathing.FieldCurrentSwathNumber[CurrentStatus.Swathing.CurrentFieldNumber] % 2 == 0)
                        {
                            if (CurrentStatus.Swathing.CurrentFieldNumber == 0)
                            {
                                // The limit reads field 0's number against the full MaxSwathCount.
                                // On failure the break leaves the for loop with nothing moved, and
                                // the method still saves and returns true.
                                if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                    AdvancedSettingsModel.MaxSwathCount.Value)
                                {
                                    ShowSwathLineLimitMessage();
                                    break;
                                }
                                // All TotalFields entries drop by one, and each relative number is
                                // set equal to its absolute one.
                                for (int i = 0; i < CurrentStatus.Swathing.TotalFields; i++)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[i]--;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[i] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[i];
                                }
                            }
                            else
                            {
                                CurrentStatus.Swathing.CurrentFieldNumber--;
                            }
                        }
                        else
                        {
                            // On an odd swath the walk goes up through field numbers. At the last
                            // field it crosses to the previous swath the same way and stays on the
                            // last field. With three fields, from swath 1 at field 1: field 2,
                            // then swath 0 at field 2, then fields 1 and 0, then swath -1 at field
                            // 0.
                            if (CurrentStatus.Swathing.CurrentFieldNumber + 1 == CurrentStatus.Swathing.TotalFields)
                            {
                                if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                    AdvancedSettingsModel.MaxSwathCount.Value)
                                {
                                    ShowSwathLineLimitMessage();
                                    break;
                                }
                                for (int i = 0; i < CurrentStatus.Swathing.TotalFields; i++)
                                {
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[i]--;
                                    CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[i] =
                                        CurrentStatus.Swathing.FieldCurrentSwathNumber[i];
                                }
                            }
                            else
                            {
                                CurrentStatus.Swathing.CurrentFieldNumber++;
                            }

                        }
                    }
                }
                else
                {
                    // The other rotation uses the same field order on every swath. Stepping back
                    // moves down through field numbers and, from field 0, wraps to the last field
                    // on the previous swath. Finished fields are skipped by the same loop header.
                    for (int index = -1; index == -1 || CurrentStatus.MultiB2BFieldFinished[index]; index = CurrentStatus.Swathing.CurrentFieldNumber)
                    {
                        if (CurrentStatus.Swathing.CurrentFieldNumber == 0)
                        {
                            // The limit is the same as in Accurate rotation and reads field 0. The
                            // break comes before the wrap, so CurrentFieldNumber is left
                            // unchanged.
                            if (Math.Abs(CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1) >
                                AdvancedSettingsModel.MaxSwathCount.Value)
                            {
                                ShowSwathLineLimitMessage();
                                break;
                            }
                            CurrentStatus.Swathing.CurrentFieldNumber = CurrentStatus.Swathing.TotalFields - 1;
                            for (int i = 0; i < CurrentStatus.Swathing.TotalFields; i++)
                            {
                                CurrentStatus.Swathing.FieldCurrentSwathNumber[i]--;
                                CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[i] =
                                    CurrentStatus.Swathing.FieldCurrentSwathNumber[i];
                            }
                        }
                        else
                        {
                            CurrentStatus.Swathing.CurrentFieldNumber--;
                        }
                    }

                }



                // The MultiB2B path always requests a save and returns true, whether or not a
                // field or swath changed.
                CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
                return true;
            }
        }
    }
}
