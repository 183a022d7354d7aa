/*
 * Works out the next swath to fly after one is finished, by changing the shared state in
 * CurrentStatus.Swathing rather than returning a number. For single-field patterns it steps field
 * index 0 by pattern type and swath state. It keeps the absolute swath number and a relative
 * number (often the position inside a repeat block) in step, together with cursor fields such as
 * the near, middle, far and expand indices. Those cursors persist between calls, and most of their
 * starting values are set elsewhere. Each step is bounded by AdvancedSettingsModel.MaxSwathCount.
 * BackToBackMulti instead rotates CurrentFieldNumber across TotalFields, passing over fields
 * flagged in MultiB2BFieldFinished and moving every field's number on together at the end of a
 * pass.
 */
using Prism.Events;
using Fentenor.DataTransformManager.Interfaces;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;

namespace Fentenor.Plugin.Infrastructure.Services
{
	public partial class MainControlService : IMainControlService
	{
		/// <summary>
		/// Advances the swath number after a swath is flown. Patterns other than BackToBackMulti only read and
		/// write field 0. BackToBackMulti walks across several fields. Returns true and flags
		/// SaveSwathing when the swath state is Up, Down or Lost, or when the pattern is BackToBackMulti.
		/// Any other state returns false and changes nothing beyond the two resets below.
		/// </summary>
		private bool FalconIncrementCalc()
		{
			// Cleared on every call. Only the branches that detect the closing swath of a block
			// set it back to true, so the flag describes only the swath chosen by this call.
			CurrentStatus.Swathing.LastSwath = false;
			// The stored swath width is refreshed before any stepping, so it is updated even when
			// the swath state is not Up, Down or Lost and the method returns false.
			CurrentStatus.Swathing.SwathWidth.Value = GetActualSwathWidth(true).Value;
			bool result;
			// Every branch in this half indexes the per-field arrays at 0 only. The other entries
			// of FieldCurrentSwathNumber are neither read nor written.
			if (this.CurrentStatus.Swathing.CurrentPattern != E_PatternType.BackToBackMulti)
			{
				// Stays false for any swath state other than Up, Down and Lost, and in that case
				// no save is requested.
				result = false;
				if (this.CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Up)
				{
					// In the Up state the swath number is not stepped here. Undoing the swath mark
					// is the whole action.
					this.UndoSwathMarkMethod();
					result = true;
					CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
				}
				else if (this.CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Down)
				{
					// In the Down state, only QuickTrackX, Racetrack and QuickRacetrack advance the swath.
					// Every other pattern keeps its number but still returns true and requests a
					// save.
					switch (this.CurrentStatus.Swathing.CurrentPattern)
					{
						case E_PatternType.QuickTrackX:
						case E_PatternType.Racetrack:
						case E_PatternType.QuickRacetrack:
							// This limit test is shared by most branches below: the next number's
							// magnitude must not exceed MaxSwathCount - 1, which keeps numbers in
							// -(Max-1)..(Max-1). Math.Abs lets the same test bound negative
							// numbers. For example, with MaxSwathCount 100, swath 98 may step to
							// 99, but from 99 the message is shown and the number stays 99.
							if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) <= AdvancedSettingsModel.MaxSwathCount.Value - 1)
							{
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
								// For these plain patterns the relative number is a copy of the
								// absolute one. The block-based patterns below store a position in
								// the block instead.
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
							}
							else
							{
								// At the limit the number is left as it is, yet this branch still
								// returns true and requests a save.
								this.ShowSwathLineLimitMessage();
							}
							break;
					}
					result = true;
					CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
				}
				else if (this.CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Lost)
				{
					// Pattern types with no case here leave the numbers unchanged but still return
					// true and request a save.
					switch (this.CurrentStatus.Swathing.CurrentPattern)
					{
						// Flex steps according to its sub-pattern in FlexPattern. Its QuickTrackX
						// variant keeps its block start in FlexQTXFirstSwath instead of the
						// PrePatternB2BNewABIndex and RepeatFieldIndex offsets used by the
						// top-level QuickTrackX case.
						case E_PatternType.Flex:
							switch (this.CurrentStatus.Swathing.FlexPattern)
							{
								case E_PatternType.BackToBack:
									if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) <= AdvancedSettingsModel.MaxSwathCount.Value - 1)
									{
										this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
										this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
									}
									else
									{
										this.ShowSwathLineLimitMessage();
									}
									break;
								case E_PatternType.BackToBackSkip:
									// The do-while always steps at least once and keeps stepping
									// until the parity matches. From an even number it moves by 2
									// (4 to 6), and from an odd number by 1 (3 to 4). Math.Abs is
									// needed because C# % keeps the sign of the dividend: -3 % 2
									// is -1.
									if (this.CurrentStatus.Swathing.OddsEvens == E_PatternOddsEvens.Evens)
									{
										do
										{
											// The limit is tested before each single step. The
											// break leaves only the do-while, so the number stays
											// wherever the last completed step put it.
											if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
											{
												this.ShowSwathLineLimitMessage();
												break;
											}
											this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
											this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
										}
										while (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2) != 0);
									}
									else
									{
										// Odds mirrors Evens: from 5 it goes to 7, and from 4 to
										// 5. A negative odd number gives -1 for % 2, which
										// Math.Abs turns into 1.
										do
										{
											if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
											{
												this.ShowSwathLineLimitMessage();
												break;
											}
											this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
											this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
										}
										while (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2) != 1);
									}
									break;
								case E_PatternType.QuickTrackX:
								{
									this.CurrentStatus.Swathing.LastSwath = false;
									// Unlike the +1 test used elsewhere, this checks that a whole
									// block beyond the current swath still fits under the limit.
									// The break leaves the FlexPattern switch with nothing
									// changed.
									if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + this.CurrentStatus.Swathing.CurrentQuickTrackXSwaths) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
									{
										this.ShowSwathLineLimitMessage();
										break;
									}
									// positionInBlock is the position within the current block, measured from
									// FlexQTXFirstSwath. For example, with a first swath of 10 and
									// a current swath of 13, positionInBlock is 3.
									int positionInBlock = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - this.CurrentStatus.Swathing.FlexQTXFirstSwath;
									// The end-of-block tests run before the half tests. Without
									// RepeatPatternOdd a block ends at position
									// CurrentQuickTrackXSwaths - 1, and the next block starts
									// CurrentQuickTrackXSwaths further on with both cursors reset.
									// For example, with a first swath of 10 and 6 swaths, swath 15
									// is position 5, so the next swath and the new
									// FlexQTXFirstSwath are both 16.
									if (!this.CurrentStatus.Swathing.RepeatPatternOdd && positionInBlock + 1 == this.CurrentStatus.Swathing.CurrentQuickTrackXSwaths)
									{
										positionInBlock = 0;
										this.CurrentStatus.Swathing.FlexQTXNextNearIndex = 1;
										this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.FlexQTXFirstSwath + this.CurrentStatus.Swathing.CurrentQuickTrackXSwaths;
										this.CurrentStatus.Swathing.FlexQTXFirstSwath = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
										this.CurrentStatus.Swathing.FlexQTXNextMiddleIndex = this.CurrentStatus.Swathing.CFieldMiddleInitialIndex;
									}
									else if (this.CurrentStatus.Swathing.RepeatPatternOdd && positionInBlock + 1 == this.CurrentStatus.Swathing.CFieldMiddleInitialIndex)
									{
										positionInBlock = 0;
										this.CurrentStatus.Swathing.FlexQTXNextNearIndex = 1;
										this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.FlexQTXFirstSwath + this.CurrentStatus.Swathing.CurrentQuickTrackXSwaths;
										this.CurrentStatus.Swathing.FlexQTXFirstSwath = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
										this.CurrentStatus.Swathing.FlexQTXNextMiddleIndex = this.CurrentStatus.Swathing.CFieldMiddleInitialIndex;
									}
									else if (positionInBlock >= this.CurrentStatus.Swathing.CFieldMiddleInitialIndex)
									{
										// From a middle position the next swath is the next near
										// one. The post-increment leaves the cursor on the
										// position after it.
										positionInBlock = this.CurrentStatus.Swathing.FlexQTXNextNearIndex++;
										// With RepeatPatternOdd the last near position closes the
										// block, so it is flagged. For example, with 5 swaths and
										// CFieldMiddleInitialIndex 3 the order is 0, 3, 1, 4, 2,
										// and position 2 is flagged.
										if (this.CurrentStatus.Swathing.RepeatPatternOdd && positionInBlock + 1 == this.CurrentStatus.Swathing.CFieldMiddleInitialIndex)
										{
											this.CurrentStatus.Swathing.LastSwath = true;
										}
										this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.FlexQTXFirstSwath + positionInBlock;
									}
									else
									{
										// From a near position the next swath is the next middle
										// one, and the middle cursor moves past it.
										positionInBlock = this.CurrentStatus.Swathing.FlexQTXNextMiddleIndex++;
										// Without RepeatPatternOdd the last middle position,
										// CurrentQuickTrackXSwaths - 1, closes the block and is
										// flagged. In the 6-swath example that is position 5.
										if (!this.CurrentStatus.Swathing.RepeatPatternOdd && positionInBlock + 1 == this.CurrentStatus.Swathing.CurrentQuickTrackXSwaths)
										{
											this.CurrentStatus.Swathing.LastSwath = true;
										}
										this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.FlexQTXFirstSwath + positionInBlock;
									}
									// Here the relative number is the position in the block, not
									// the absolute swath number.
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = positionInBlock;
									break;
								}
							}
							break;
						case E_PatternType.BackToBack:
							// Plain back-to-back stepping, one swath up per call, under the shared
							// limit test.
							if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) <= AdvancedSettingsModel.MaxSwathCount.Value - 1)
							{
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
							}
							else
							{
								this.ShowSwathLineLimitMessage();
							}
							break;
						case E_PatternType.BackToBackSkip:
							// Same parity stepping as the Flex BackToBackSkip case above, but
							// reached when Skip is the main pattern.
							if (this.CurrentStatus.Swathing.OddsEvens == E_PatternOddsEvens.Evens)
							{
								do
								{
									if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
									{
										this.ShowSwathLineLimitMessage();
										break;
									}
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								while (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2) != 0);
							}
							else
							{
								do
								{
									if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
									{
										this.ShowSwathLineLimitMessage();
										break;
									}
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								while (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2) != 1);
							}
							break;
						case E_PatternType.Expand:
							// Expand grows outward from 0. The first step goes to -1 or
							// +1 according to the pattern direction, and it seeds both expansion
							// edges so that the next step goes to the other side.
							if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == 0)
							{
								// The side of the first step comes from field 0's pattern
								// direction. Any direction other than Left starts to the right.
								if (this.CurrentStatus.Swathing.FieldCurrentPatternDirection[0] == E_PatternDirection.Left)
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = -1;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
									this.CurrentStatus.Swathing.NextExpandLeftIndex = -2;
									this.CurrentStatus.Swathing.NextExpandRightIndex = 1;
								}
								else
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = 1;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
									this.CurrentStatus.Swathing.NextExpandRightIndex = 2;
									this.CurrentStatus.Swathing.NextExpandLeftIndex = -1;
								}
							}
							else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.NextExpandRightIndex - 1)
							{
								// The limit is tested against NextExpandLeftIndex - 1, one beyond
								// the swath being taken now.
								if (Math.Abs(this.CurrentStatus.Swathing.NextExpandLeftIndex - 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
								{
									this.ShowSwathLineLimitMessage();
									break;
								}
								// Post-decrement: this swath takes the current left edge, and the
								// edge moves one further left.
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextExpandLeftIndex--;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
							}
							else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.NextExpandLeftIndex + 1)
							{
								if (Math.Abs(this.CurrentStatus.Swathing.NextExpandRightIndex + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
								{
									this.ShowSwathLineLimitMessage();
									break;
								}
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextExpandRightIndex++;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
							}
							break;
						case E_PatternType.ReverseRacetrack:
							// Inside the pattern, ReverseRacetrack alternates the near and middle
							// cursors on absolute numbers, with no block offset. Once
							// CFieldFinalSwathIndex has been flown, it expands outward,
							// alternating beyond ReverseRTInitialCSwath and beyond the final
							// index.
							if (this.CurrentStatus.Swathing.FieldCurrentPatternDirection[0] == E_PatternDirection.Right)
							{
								// On reaching the final swath in the Right direction, the right
								// edge is seeded just past it and the left edge just below
								// ReverseRTInitialCSwath, and the swath goes to the left edge. For
								// example, with ReverseRTInitialCSwath 0 and CFieldFinalSwathIndex
								// 5, the order after 5 is -1, 6, -2, 7 and so on. This step has no
								// limit test.
								if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.CFieldFinalSwathIndex)
								{
									this.CurrentStatus.Swathing.NextExpandRightIndex = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1;
									this.CurrentStatus.Swathing.NextExpandLeftIndex = this.CurrentStatus.Swathing.ReverseRTInitialCSwath - 1;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextExpandLeftIndex--;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < this.CurrentStatus.Swathing.ReverseRTInitialCSwath)
								{
									if (Math.Abs(this.CurrentStatus.Swathing.NextExpandRightIndex + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
									{
										this.ShowSwathLineLimitMessage();
										break;
									}
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextExpandRightIndex++;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] > this.CurrentStatus.Swathing.CFieldFinalSwathIndex)
								{
									if (Math.Abs(this.CurrentStatus.Swathing.NextExpandLeftIndex - 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
									{
										this.ShowSwathLineLimitMessage();
										break;
									}
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextExpandLeftIndex--;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.NextPatternNearIndex - 1)
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextPatternMiddleIndex++;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.NextPatternMiddleIndex - 1)
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextPatternNearIndex++;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
							}
							else
							{
								// The Left direction mirrors the Right case with the two ends
								// swapped. For example, with ReverseRTInitialCSwath 0 and
								// CFieldFinalSwathIndex -5, the order after -5 is 1, -6, 2, -7 and
								// so on.
								if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.CFieldFinalSwathIndex)
								{
									this.CurrentStatus.Swathing.NextExpandRightIndex = this.CurrentStatus.Swathing.ReverseRTInitialCSwath + 1;
									this.CurrentStatus.Swathing.NextExpandLeftIndex = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - 1;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextExpandRightIndex++;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < this.CurrentStatus.Swathing.CFieldFinalSwathIndex)
								{
									if (Math.Abs(this.CurrentStatus.Swathing.NextExpandRightIndex + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
									{
										this.ShowSwathLineLimitMessage();
										break;
									}
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextExpandRightIndex++;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] > this.CurrentStatus.Swathing.ReverseRTInitialCSwath)
								{
									if (Math.Abs(this.CurrentStatus.Swathing.NextExpandLeftIndex - 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
									{
										this.ShowSwathLineLimitMessage();
										break;
									}
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextExpandLeftIndex--;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.NextPatternNearIndex + 1)
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextPatternMiddleIndex--;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.NextPatternMiddleIndex + 1)
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextPatternNearIndex--;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
							}
							break;
						case E_PatternType.QuickRacetrack:
							// The limit test runs first, so at the limit none of the branches
							// below runs, whatever part of the pattern the swath is in.
							if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
							{
								this.ShowSwathLineLimitMessage();
							}
							else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < this.CurrentStatus.Swathing.PrePatternB2BNewABIndex)
							{
								// Swaths before the pattern step by one. Reaching
								// PrePatternB2BNewABIndex marks position 0 of the first repeat, so
								// the relative number becomes 0 there.
								this.CurrentStatus.Swathing.LastSwath = false;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
								if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.PrePatternB2BNewABIndex)
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = 0;
								}
								else
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
							}
							else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] >= this.CurrentStatus.Swathing.FinalCFieldFinalSwath - 1)
							{
								// From FinalCFieldFinalSwath - 1 onward the swaths run plain
								// back-to-back after the pattern.
								this.CurrentStatus.Swathing.LastSwath = false;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
							}
							else
							{
								// positionInBlock is the position within the current repeat. For example, with
								// a pre-pattern index of 2, a final index of 5, repeat 1 and swath
								// 9, positionInBlock is 9 - 2 - 5, which is 2. This pattern strides by
								// CFieldFinalSwathIndex per repeat, while Racetrack strides by
								// CFieldFinalSwathIndex + 1. The two formulas must not be mixed.
								int positionInBlock = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - this.CurrentStatus.Swathing.PrePatternB2BNewABIndex - this.CurrentStatus.Swathing.RepeatFieldIndex * this.CurrentStatus.Swathing.CFieldFinalSwathIndex;
								// The current position is the last near one taken, so the next
								// swath is the next middle one. Take cursors as they are reset
								// below (near 1, middle CFieldMiddleInitialIndex),
								// CFieldFinalSwathIndex 6 and CFieldMiddleInitialIndex 3: the
								// positions run 0, 3, 1, 4, 2, 5. With PrePatternB2BNewABIndex 2
								// those are swaths 2, 5, 3, 6, 4, 7, and 8 opens repeat 1. A
								// position matching neither cursor is kept, so the rebuilt number
								// equals the current one.
								if (positionInBlock == this.CurrentStatus.Swathing.NextPatternNearIndex - 1)
								{
									positionInBlock = this.CurrentStatus.Swathing.NextPatternMiddleIndex++;
								}
								else if (positionInBlock == this.CurrentStatus.Swathing.NextPatternMiddleIndex - 1)
								{
									// The last middle position, CFieldFinalSwathIndex - 1, closes
									// the repeat. Position 0 of the next repeat follows, and both
									// cursors are reset.
									if (positionInBlock == this.CurrentStatus.Swathing.CFieldFinalSwathIndex - 1)
									{
										positionInBlock = 0;
										this.CurrentStatus.Swathing.RepeatFieldIndex++;
										this.CurrentStatus.Swathing.NextPatternNearIndex = 1;
										this.CurrentStatus.Swathing.NextPatternMiddleIndex = this.CurrentStatus.Swathing.CFieldMiddleInitialIndex;
									}
									else
									{
										positionInBlock = this.CurrentStatus.Swathing.NextPatternNearIndex++;
									}
								}
								// The absolute swath number is rebuilt from the repeat, the
								// position and the pre-pattern offset. It must use the same stride
								// as positionInBlock above.
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.RepeatFieldIndex * this.CurrentStatus.Swathing.CFieldFinalSwathIndex + positionInBlock + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = positionInBlock;
								// Flags the closing middle position, the swath just before a new
								// repeat starts.
								this.CurrentStatus.Swathing.LastSwath = (positionInBlock == this.CurrentStatus.Swathing.CFieldFinalSwathIndex - 1);
							}
							break;
						case E_PatternType.Racetrack:
							// Racetrack clears the flag again here. Only the near and middle steps
							// below set it.
							this.CurrentStatus.Swathing.LastSwath = false;
							if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
							{
								this.ShowSwathLineLimitMessage();
							}
							else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < this.CurrentStatus.Swathing.PrePatternB2BNewABIndex)
							{
								// Swaths before the pattern step by one, and
								// PrePatternB2BNewABIndex itself is relative position 0.
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
								if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.PrePatternB2BNewABIndex)
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = 0;
								}
								else
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
							}
							else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] > this.CurrentStatus.Swathing.FinalCFieldFinalSwath)
							{
								// Beyond FinalCFieldFinalSwath the swaths run back-to-back.
								// QuickRacetrack switches at FinalCFieldFinalSwath - 1, but this
								// branch needs the number to be above FinalCFieldFinalSwath.
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
							}
							else
							{
								// Each Racetrack repeat covers CFieldFinalSwathIndex + 1 swaths,
								// from position 0 through position CFieldFinalSwathIndex. For
								// example, with a pre-pattern index of 2, a final index of 5 and
								// repeat 1, position 0 is swath 8.
								int positionInBlock = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - this.CurrentStatus.Swathing.PrePatternB2BNewABIndex - this.CurrentStatus.Swathing.RepeatFieldIndex * (this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1);
								if (positionInBlock == this.CurrentStatus.Swathing.CFieldFinalSwathIndex)
								{
									// Position CFieldFinalSwathIndex, the far end of the repeat,
									// is followed by the next near position.
									positionInBlock = this.CurrentStatus.Swathing.NextPatternNearIndex++;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.RepeatFieldIndex * (this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) + positionInBlock + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = positionInBlock;
								}
								else if (positionInBlock == 0)
								{
									// Position 0 is followed directly by the far end, before the
									// near and middle alternation begins. With cursors at near 1
									// and middle CFieldMiddleInitialIndex, CFieldFinalSwathIndex 5
									// and CFieldMiddleInitialIndex 3, the positions run 0, 5, 1,
									// 3, 2, 4, and the next repeat starts 6 swaths on.
									positionInBlock = this.CurrentStatus.Swathing.CFieldFinalSwathIndex;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.RepeatFieldIndex * (this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) + positionInBlock + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = positionInBlock;
								}
								else if (positionInBlock >= this.CurrentStatus.Swathing.CFieldMiddleInitialIndex)
								{
									// From a middle position, once the near cursor has reached
									// CFieldMiddleInitialIndex the near half is used up and the
									// repeat ends.
									if (this.CurrentStatus.Swathing.NextPatternNearIndex >= this.CurrentStatus.Swathing.CFieldMiddleInitialIndex)
									{
										// If the next repeat would start at or past
										// FinalCFieldFinalSwath + 1, the pattern is done and the
										// swath jumps to the first swath after it. Otherwise the
										// next repeat starts at its position 0. Either way the
										// last position goes to PatternDecReEnterIndex and
										// RepeatFieldIndex goes up. For example, with
										// PrePatternB2BNewABIndex 0, CFieldFinalSwathIndex 5 and
										// repeat 0, the next start is 6: a FinalCFieldFinalSwath
										// of 5 jumps, and one of 11 starts a new repeat.
										if ((this.CurrentStatus.Swathing.RepeatFieldIndex + 1) * (this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex >= this.CurrentStatus.Swathing.FinalCFieldFinalSwath + 1)
										{
											this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.FinalCFieldFinalSwath + 1;
											// Swaths after the pattern carry their absolute number
											// as the relative one, as in the back-to-back branch
											// above.
											this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
											this.CurrentStatus.Swathing.PatternDecReEnterIndex = positionInBlock;
											this.CurrentStatus.Swathing.RepeatFieldIndex++;
										}
										else
										{
											this.CurrentStatus.Swathing.RepeatFieldIndex++;
											this.CurrentStatus.Swathing.PatternDecReEnterIndex = positionInBlock;
											positionInBlock = 0;
											this.CurrentStatus.Swathing.NextPatternNearIndex = 1;
											this.CurrentStatus.Swathing.NextPatternMiddleIndex = this.CurrentStatus.Swathing.CFieldMiddleInitialIndex;
											this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.RepeatFieldIndex * (this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) + positionInBlock + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex;
											this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = positionInBlock;
										}
									}
									else
									{
										// Otherwise the next near position follows. It is flagged
										// as last when the middle cursor has already reached
										// CFieldFinalSwathIndex, so no middle position is left
										// after it.
										positionInBlock = this.CurrentStatus.Swathing.NextPatternNearIndex++;
										if (this.CurrentStatus.Swathing.NextPatternMiddleIndex == this.CurrentStatus.Swathing.CFieldFinalSwathIndex)
										{
											this.CurrentStatus.Swathing.LastSwath = true;
										}
										this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.RepeatFieldIndex * (this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) + positionInBlock + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex;
										this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = positionInBlock;
									}
								}
								else if (this.CurrentStatus.Swathing.NextPatternMiddleIndex >= this.CurrentStatus.Swathing.CFieldFinalSwathIndex)
								{
									// From a near position, once the middle cursor has reached
									// CFieldFinalSwathIndex the repeat ends, with the same
									// finish-or-next-repeat test as above.
									if ((this.CurrentStatus.Swathing.RepeatFieldIndex + 1) * (this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex >= this.CurrentStatus.Swathing.FinalCFieldFinalSwath + 1)
									{
										this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.FinalCFieldFinalSwath + 1;
										this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
										this.CurrentStatus.Swathing.PatternDecReEnterIndex = positionInBlock;
										this.CurrentStatus.Swathing.RepeatFieldIndex++;
									}
									else
									{
										this.CurrentStatus.Swathing.RepeatFieldIndex++;
										this.CurrentStatus.Swathing.PatternDecReEnterIndex = positionInBlock;
										positionInBlock = 0;
										this.CurrentStatus.Swathing.NextPatternNearIndex = 1;
										this.CurrentStatus.Swathing.NextPatternMiddleIndex = this.CurrentStatus.Swathing.CFieldMiddleInitialIndex;
										this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.RepeatFieldIndex * (this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) + positionInBlock + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex;
										this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = positionInBlock;
									}
								}
								else
								{
									// Otherwise the next middle position follows. It is flagged as
									// last when the near cursor is already used up, which is
									// position 4 in the example above.
									positionInBlock = this.CurrentStatus.Swathing.NextPatternMiddleIndex++;
									if (this.CurrentStatus.Swathing.NextPatternNearIndex == this.CurrentStatus.Swathing.CFieldMiddleInitialIndex)
									{
										this.CurrentStatus.Swathing.LastSwath = true;
									}
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.RepeatFieldIndex * (this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) + positionInBlock + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = positionInBlock;
								}
							}
							break;
						case E_PatternType.QuickTrackX:
							// QuickTrackX uses the same near and middle alternation as the Flex
							// QuickTrackX case. Here, though, each block starts at
							// PrePatternB2BNewABIndex + RepeatFieldIndex *
							// CurrentQuickTrackXSwaths, and the pattern ends in a back-to-back
							// run.
							this.CurrentStatus.Swathing.LastSwath = false;
							// Only one step ahead is tested here, unlike the whole-block test in
							// the Flex case.
							if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
							{
								this.ShowSwathLineLimitMessage();
							}
							else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < this.CurrentStatus.Swathing.PrePatternB2BNewABIndex)
							{
								// Swaths before the pattern step by one, and reaching
								// PrePatternB2BNewABIndex makes the relative number 0.
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
								if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.PrePatternB2BNewABIndex)
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = 0;
								}
								else
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
							}
							else if (this.CurrentStatus.Swathing.CurrentQuickTrackXPostPatternB2B)
							{
								// Once the post-pattern flag is set, every later call is a plain
								// step of one.
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
							}
							else if (!this.CurrentStatus.Swathing.RepeatPatternOdd && this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.CurrentQuickTrackXFinalSwath - 1)
							{
								// Without RepeatPatternOdd, stepping on from
								// CurrentQuickTrackXFinalSwath - 1 ends the pattern. This test
								// runs before the in-block logic, so it wins over the block-end
								// test. The first swath after the pattern is recorded in
								// CurrentQuickTrackXPostPatternFirstB2B.
								this.CurrentStatus.Swathing.CurrentQuickTrackXPostPatternB2B = true;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								this.CurrentStatus.Swathing.CurrentQuickTrackXPostPatternFirstB2B = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
							}
							else if (this.CurrentStatus.Swathing.RepeatPatternOdd && this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.CurrentQuickTrackXFinalSwath)
							{
								// With RepeatPatternOdd the pattern ends after
								// CurrentQuickTrackXFinalSwath itself, and the next swath is the
								// start of the following block rather than the next number. For
								// example, with repeat 2, 6 swaths and PrePatternB2BNewABIndex 1,
								// it is 3 * 6 + 1, which is 19.
								this.CurrentStatus.Swathing.CurrentQuickTrackXPostPatternB2B = true;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = (this.CurrentStatus.Swathing.RepeatFieldIndex + 1) * this.CurrentStatus.Swathing.CurrentQuickTrackXSwaths + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								this.CurrentStatus.Swathing.CurrentQuickTrackXPostPatternFirstB2B = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
							}
							else
							{
								// positionInBlock is the position within the current block. Each QuickTrackX
								// repeat strides by CurrentQuickTrackXSwaths.
								int positionInBlock = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] - this.CurrentStatus.Swathing.PrePatternB2BNewABIndex - this.CurrentStatus.Swathing.RepeatFieldIndex * this.CurrentStatus.Swathing.CurrentQuickTrackXSwaths;
								if (!this.CurrentStatus.Swathing.RepeatPatternOdd && positionInBlock + 1 == this.CurrentStatus.Swathing.CurrentQuickTrackXSwaths)
								{
									// At a block end without RepeatPatternOdd, the repeat count
									// goes up and the cursors reset. The position that closed the
									// block is kept in PatternDecReEnterIndex. For example, with 6
									// swaths, PrePatternB2BNewABIndex 1 and repeat 0, swath 6 is
									// position 5, so the next swath is 1 * 6 + 0 + 1, which is 7.
									this.CurrentStatus.Swathing.RepeatFieldIndex++;
									this.CurrentStatus.Swathing.NextPatternMiddleIndex = this.CurrentStatus.Swathing.CFieldMiddleInitialIndex;
									this.CurrentStatus.Swathing.NextPatternNearIndex = 1;
									this.CurrentStatus.Swathing.PatternDecReEnterIndex = positionInBlock;
									positionInBlock = 0;
								}
								else if (this.CurrentStatus.Swathing.RepeatPatternOdd && positionInBlock + 1 == this.CurrentStatus.Swathing.CFieldMiddleInitialIndex)
								{
									// Block end with RepeatPatternOdd, at position
									// CFieldMiddleInitialIndex - 1. The stride is still
									// CurrentQuickTrackXSwaths.
									this.CurrentStatus.Swathing.RepeatFieldIndex++;
									this.CurrentStatus.Swathing.NextPatternMiddleIndex = this.CurrentStatus.Swathing.CFieldMiddleInitialIndex;
									this.CurrentStatus.Swathing.NextPatternNearIndex = 1;
									this.CurrentStatus.Swathing.PatternDecReEnterIndex = positionInBlock;
									positionInBlock = 0;
								}
								else if (positionInBlock >= this.CurrentStatus.Swathing.CFieldMiddleInitialIndex)
								{
									// Middle to near, flagging the closing near position when
									// RepeatPatternOdd is set.
									positionInBlock = this.CurrentStatus.Swathing.NextPatternNearIndex++;
									if (this.CurrentStatus.Swathing.RepeatPatternOdd && positionInBlock + 1 == this.CurrentStatus.Swathing.CFieldMiddleInitialIndex)
									{
										this.CurrentStatus.Swathing.LastSwath = true;
									}
								}
								else
								{
									// Near to middle, flagging the closing middle position when
									// RepeatPatternOdd is not set.
									positionInBlock = this.CurrentStatus.Swathing.NextPatternMiddleIndex++;
									if (!this.CurrentStatus.Swathing.RepeatPatternOdd && positionInBlock + 1 == this.CurrentStatus.Swathing.CurrentQuickTrackXSwaths)
									{
										this.CurrentStatus.Swathing.LastSwath = true;
									}
								}
								// The absolute number is rebuilt with the same stride used to
								// compute positionInBlock. A block-end reset gives position 0 of
								// the next repeat.
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.RepeatFieldIndex * this.CurrentStatus.Swathing.CurrentQuickTrackXSwaths + positionInBlock + this.CurrentStatus.Swathing.PrePatternB2BNewABIndex;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = positionInBlock;
							}
							break;
						case E_PatternType.Squeeze:
							// Squeeze works inward from both ends of 0..CFieldFinalSwathIndex,
							// alternating between the near and far cursors until they meet.
							// Negative numbers step up toward 0 with no limit test, since each
							// step lowers their magnitude.
							if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < 0)
							{
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
							}
							else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] > this.CurrentStatus.Swathing.CFieldFinalSwathIndex)
							{
								// Past CFieldFinalSwathIndex the swaths run back-to-back under the
								// limit.
								if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) <= AdvancedSettingsModel.MaxSwathCount.Value - 1)
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0]++;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
								}
								else
								{
									this.ShowSwathLineLimitMessage();
								}
							}
							else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.NextPatternNearIndex - 1)
							{
								// The current swath was the last near one, so the next one is the
								// far cursor, post-decremented. With near starting at 1, far at
								// CFieldFinalSwathIndex and a final index of 5, the order is 0, 5,
								// 1, 4, 2, 3, then 6.
								if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] != this.CurrentStatus.Swathing.NextPatternFarIndex)
								{
									if (Math.Abs(this.CurrentStatus.Swathing.NextPatternFarIndex - 1) <= AdvancedSettingsModel.MaxSwathCount.Value - 1)
									{
										this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextPatternFarIndex--;
										this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
									}
									else
									{
										this.ShowSwathLineLimitMessage();
									}
								}
								else if (Math.Abs(this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) <= AdvancedSettingsModel.MaxSwathCount.Value - 1)
								{
									// When the far cursor equals the current swath the two ends
									// have met. The next swath is CFieldFinalSwathIndex + 1, and
									// the meeting index goes to PatternDecReEnterIndex.
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
									this.CurrentStatus.Swathing.PatternDecReEnterIndex = this.CurrentStatus.Swathing.NextPatternFarIndex;
								}
								else
								{
									this.ShowSwathLineLimitMessage();
								}
							}
							else if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == this.CurrentStatus.Swathing.NextPatternFarIndex + 1)
							{
								// The current swath was the last far one, so the next one is the
								// near cursor, post-incremented.
								if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] != this.CurrentStatus.Swathing.NextPatternNearIndex)
								{
									if (Math.Abs(this.CurrentStatus.Swathing.NextPatternNearIndex + 1) <= AdvancedSettingsModel.MaxSwathCount.Value - 1)
									{
										this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.NextPatternNearIndex++;
										this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
									}
									else
									{
										this.ShowSwathLineLimitMessage();
									}
								}
								else if (Math.Abs(this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1) <= AdvancedSettingsModel.MaxSwathCount.Value - 1)
								{
									// The ends met on the far side. In the 0 to 5 example, swath 3
									// equals the near cursor, so the next swath is 6 and
									// PatternDecReEnterIndex becomes 3.
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = this.CurrentStatus.Swathing.CFieldFinalSwathIndex + 1;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
									this.CurrentStatus.Swathing.PatternDecReEnterIndex = this.CurrentStatus.Swathing.NextPatternNearIndex;
								}
								else
								{
									this.ShowSwathLineLimitMessage();
								}
							}
							break;
					}
					// The Lost state returns true and asks for a save whatever the pattern did,
					// including when the limit stopped the step or no branch matched.
					result = true;
					CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
				}
			}
			else
			{
				// Cross rotation walks the fields in a serpentine: up through the fields on even
				// swath numbers, back down on odd ones. Every field's number moves on by one at
				// each turn.
				if (this.CurrentStatus.Swathing.MultiRotation == E_BackToBackMultiRotation.Cross)
				{
					// The body always runs once, since num2 starts at -1. It then repeats while
					// the newly selected field is flagged in MultiB2BFieldFinished, so finished
					// fields are passed over. The limit breaks leave this loop.
					for (int num2 = -1; num2 == -1 || this.CurrentStatus.MultiB2BFieldFinished[num2]; num2 = this.CurrentStatus.Swathing.CurrentFieldNumber)
					{
						// Parity is taken from the current field's number. A negative odd number
						// gives -1, which is not 0, so it takes the odd branch.
						if (this.CurrentStatus.Swathing.FieldCurrentSwathNumber[this.CurrentStatus.Swathing.CurrentFieldNumber] % 2 == 0)
						{
							// On an even swath, move to the next higher field until the last one
							// is reached.
							if (this.CurrentStatus.Swathing.CurrentFieldNumber + 1 != this.CurrentStatus.Swathing.TotalFields)
							{
								this.CurrentStatus.Swathing.CurrentFieldNumber++;
								continue;
							}
							// At the last field all fields advance together, and the current field
							// stays the last one, so the next swath is flown from there downward.
							// Only field 0's number is tested against the limit. For example, with
							// 3 fields starting on swath 0, the order is fields 0, 1, 2 on swath
							// 0, then 2, 1, 0 on swath 1, then 0, 1, 2 on swath 2.
							if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
							{
								this.ShowSwathLineLimitMessage();
								break;
							}
							for (int i = 0; i < this.CurrentStatus.Swathing.TotalFields; i++)
							{
								// Every field is stepped, not just the current one, so all fields
								// move on together.
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[i]++;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[i] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[i];
							}
						}
						else
						{
							if (this.CurrentStatus.Swathing.CurrentFieldNumber == 0)
							{
								// At field 0 on an odd swath all fields advance. The loop then
								// continues, so the check for finished fields applies to field 0.
								if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
								{
									this.ShowSwathLineLimitMessage();
									break;
								}
								for (int i = 0; i < this.CurrentStatus.Swathing.TotalFields; i++)
								{
									this.CurrentStatus.Swathing.FieldCurrentSwathNumber[i]++;
									this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[i] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[i];
								}
								continue;
							}
							// On an odd swath, move to the next lower field.
							this.CurrentStatus.Swathing.CurrentFieldNumber--;
						}
					}
				}
				else
				{
					// Non-Cross rotation always walks upward: fields 0 to TotalFields - 1 on one
					// swath, then all fields advance and the walk restarts at field 0. With 3
					// fields the order is 0, 1, 2 on swath n, then field 0 on swath n + 1.
					for (int num2 = -1; num2 == -1 || this.CurrentStatus.MultiB2BFieldFinished[num2]; num2 = this.CurrentStatus.Swathing.CurrentFieldNumber)
					{
						if (this.CurrentStatus.Swathing.CurrentFieldNumber + 1 == this.CurrentStatus.Swathing.TotalFields)
						{
							// Only field 0's number is tested. The break leaves the loop before
							// the wrap, so the swath numbers are unchanged.
							if (Math.Abs(this.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] + 1) > AdvancedSettingsModel.MaxSwathCount.Value - 1)
							{
								this.ShowSwathLineLimitMessage();
								break;
							}
							this.CurrentStatus.Swathing.CurrentFieldNumber = 0;
							for (int i = 0; i < this.CurrentStatus.Swathing.TotalFields; i++)
							{
								this.CurrentStatus.Swathing.FieldCurrentSwathNumber[i]++;
								this.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[i] = this.CurrentStatus.Swathing.FieldCurrentSwathNumber[i];
							}
						}
						else
						{
							this.CurrentStatus.Swathing.CurrentFieldNumber++;
						}
					}
				}
				// BackToBackMulti always returns true and requests a save, even when the limit
				// stopped the step.
				CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
				result = true;
			}
			return result;
		}
	}
}
