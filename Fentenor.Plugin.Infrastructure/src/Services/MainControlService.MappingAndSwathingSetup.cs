/*
 * Handles operator edits to mapping, GPS/IMU, ADS-B and swath pattern settings, and builds the
 * swath summary and pattern labels that the swathing screens show. Each change method replaces the
 * in-memory model, can persist it through the data service, and raises a change flag on
 * CurrentStatus for other parts of the service to act on. InitializeSwathing resets every
 * per-field swathing list to a single field 0 entry. It then calls StartSwathing and
 * PatternSwathSwathChange, so the reset state is queued for saving to the controller.
 * GenerateUnappliedSwaths walks the painted swath lines of the current field outward on each side
 * and turns the unpainted gaps into short range strings. CurrentPatternForDisplay reads the same
 * CurrentStatus to choose a pattern label.
 */
namespace Fentenor.Plugin.Infrastructure.Services
{
    using Fentenor.Repository;
    using System.Collections.Generic;
    using System;
    using System.Windows;
    using Prism.Regions;
    using Prism.Events;
    using System.Diagnostics;
    using Fentenor.Enums;
    using Fentenor.Model;
    using Plugin.Infrastructure.Interfaces;
    using Fentenor.Units;
    using System.Media;
    using Fentenor.DataTransformManager;


    /// <summary>
    /// Service class that ties the system together.
    /// </summary>
    /// <seealso cref="Interfaces.IMainControlService" />
    /// <seealso cref="UI.Services.MainMenuService" />
    public partial class MainControlService : IMainControlService
    {
        #region Constructors


        public void MappingSpecificConstructorMethod()
        {
        }

        //*** CONTROL CHANGES ***
        public void MappingGeneralPinsChange(MappingGeneralPinsModel data, bool saveData)
        {
            // The sequence is: replace the model, optionally persist it, flag the change, then
            // log. If the save throws, the property already holds the new model but the change
            // flag is never raised, and only the failure is logged.
            try
            {
                MappingGeneralPinsModel = data;
                // With saveData false the new model lives only in memory until some later call
                // persists it, but listeners are still told it changed.
                if (saveData)  
                {
                    _falconDataService.SaveGeneralPins(data);
                }
                CurrentStatus.ModelChanges.MappingGeneralPins.SetModelChanged();

                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : MappingGeneralPinsChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : MappingGeneralPinsChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                // The log file is written on both the success and the failure path, so each edit
                // costs one log write.
                _loggingService.SaveLogFile();
            }
        }

        /// <summary>
        /// Follows the same replace, optional save, flag and log sequence as
        /// MappingGeneralPinsChange, for the obstacles model.
        /// </summary>
        public void MappingObstaclesChange(MappingObstaclesModel data, bool saveData)
        {
            try
            {
                MappingObstaclesModel = data;
                if (saveData)
                {
                    _falconDataService.SaveObstacles(data);
                }
                CurrentStatus.ModelChanges.MappingObstacles.SetModelChanged();

                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : MappingObstaclesChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : MappingObstaclesChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        /// <summary>
        /// Unlike its neighbours, this method writes no success entry. Only a failure is logged,
        /// through the two-argument SaveLogFile that takes the message and the error text together.
        /// </summary>
        public void MappingSetupChange(MappingSetupModel data, bool saveData)
        {
            try
            {
                MappingSetupModel = data;
                if (saveData)
                {
                    _falconDataService.SaveMappingSetup(data);
                }
                CurrentStatus.ModelChanges.MappingMapSetup.SetModelChanged();
            }
            catch (Exception ex)
            {
                string msgs = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : MappingSetupChange [" + data + "].";
                _loggingService.SaveLogFile(msgs, "" + msgs + " : Exception : " + ex.ToString() + ".");
            }
        }

        /// <summary>
        /// Same sequence as the other change methods, for the GPS/IMU setup model and its change
        /// flag.
        /// </summary>
        public void GPSIMUSetupChange(GPSIMUSetupModel data, bool saveData)
        {
            try
            {
                GPSIMUSetupModel = data;
                if (saveData)
                {
                    _falconDataService.SaveGPSIMUSetup(data);
                }
                CurrentStatus.ModelChanges.GPSIMUSetup.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : GPSIMUSetupChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : GPSIMUSetupChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        /// <summary>
        /// The log entries use the label ADSBControlChange rather than the method name, so search
        /// the log for that text.
        /// </summary>
        public void MappingADSBControlChange(MapppingADSBControlModel data, bool saveData)
        {
            try
            {
                MappingADSBControlModel = data;
                if (saveData)
                {
                    _falconDataService.SaveADSBControl(data);
                }
                CurrentStatus.ModelChanges.MappingADSBControl.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset + " : Success  : ADSBControlChange [" + data + "].");
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset + " : Failed  : ADSBControlChange [" + data + "].");
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        /// <summary>
        /// Stores the pattern selection only. It does not touch
        /// CurrentStatus.Swathing.CurrentPattern, which StartSwathing copies from this model when a
        /// pattern is initialized.
        /// </summary>
        public void PatternSwathPatternChange(PatternSwathPatternModel data, bool saveData)
        {
            try
            {
                PatternSwathPatternModel = data;
                if (saveData)
                {
                    _falconDataService.SavePatternSwathPattern(data);
                }
                CurrentStatus.ModelChanges.PatternSwathPattern.SetModelChanged();
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Success  : PatternSwathPatternChange [" + data + "].";
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : PatternSwathPatternChange [" + data + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        /// <summary>
        /// Stores the swath model. When saveData is set, it also persists the model and queues a
        /// SaveSwathSetting action that carries the direction, pattern and width for the active
        /// flow mode. Success is not logged, and a failure is logged through the two-argument
        /// SaveLogFile.
        /// </summary>
        public void PatternSwathSwathChange(PatternSwathSwathModel data, bool saveData)
        {
            try
            {
                PatternSwathSwathModel = data;

                if (saveData)
                {
                    // In PC simulator mode the model is written to a local binary file under the
                    // given name instead of going through the data service. The SwathingSetup
                    // action below is queued in both modes.
                    if (_configManagerService.PCSimulatorMode)
                    {
                        data.ToPCSimBinaryFile("PatternSwathSwathModel");
                    }
                    else
                    {
                        _falconDataService.SavePatternSwathSwath(data);
                    }

                    // Liquid width is the default. For example, with FlowMode DryGate, a liquid
                    // width of 30 and a dry gate width of 18, the width sent is 18. Any mode other
                    // than DryGate or DryMetered sends the liquid width.
                    Single pSetting = (Single)data.LiquidSwathWidth.Value;
                    if(ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                        pSetting = (Single)data.DryGateSwathWidth.Value;
                    else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        pSetting = (Single)data.DryMeteredSwathWidth.Value;

                    // Send these to the Falcon or CO (max for liquid is too big so when setting at launch it is not correct)
                    SwathingSetup settings = new SwathingSetup()
                    {
                        LeftRight = CurrentStatus.Swathing.FieldCurrentPatternDirection[CurrentStatus.Swathing.CurrentFieldNumber] == E_PatternDirection.Left ? 'L' : 'R',
                        PatternType = (Byte)CurrentStatus.Swathing.CurrentPattern,
                        SwathWidth = pSetting,
                    };

                    // The direction and pattern type come from CurrentStatus for the current
                    // field, not from data. CurrentFieldNumber must index
                    // FieldCurrentPatternDirection, or the exception lands in the catch below and
                    // the flags after it are not raised.
                    CurrentStatus.DoActions.SaveSwathSetting.SetActionNeeded(settings);
                }

                // These flags and view refreshes are raised whether or not saveData was set.
                CurrentStatus.ModelChanges.PatternSwathSwath.SetModelChanged();
                CurrentStatus.ViewsNeedsUpdate.JobsPolygonPattern.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();

            }
            catch (Exception ex)
            {
                string msgs = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : PatternSwathSwathChange [" + data + "].";
                _loggingService.SaveLogFile(msgs, "" + msgs + " : Exception : " + ex.ToString() + ".");
            }
        }

        public List<string> GenerateUnappliedSwaths()
        {
            List<string> tmplist = new List<string>();
            try
            {
                // A null or empty line list for the current field yields the single entry "No
                // Swathlines Sprayed".
                if (CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber] != null &&
                    CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber].Count > 0)
                {
                    int smallestNegativeSwath = 0, biggestPositiveSwathWithPaint = 0;
                    foreach (SwathLine sl in CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber])
                    {
                        // A negative number can never exceed the non-negative maximum, so negative
                        // lines always fall through to the else branch.
                        if (sl.Number > biggestPositiveSwathWithPaint && sl.HasPaint())
                            biggestPositiveSwathWithPaint = sl.Number;
                        else if (sl.Number < smallestNegativeSwath && sl.HasPaint())
                            smallestNegativeSwath = sl.Number;
                    }

                    // With direction Right, positive lines carry the prefix R and negative lines
                    // carry L. The branch further down swaps the prefixes for every other
                    // direction.
                    if (CurrentStatus.Swathing.FieldCurrentPatternDirection[CurrentStatus.Swathing.CurrentFieldNumber] == E_PatternDirection.Right)
                    {
                        if (smallestNegativeSwath < 0)
                        {
                            string direction = "R";
                            if (biggestPositiveSwathWithPaint == 0 && !CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(
                                0, GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue).HasPaint())
                                AddRangeString(tmplist, direction, 1);// cant skip all swathlines in pattern 
                            else
                            {
                                if (biggestPositiveSwathWithPaint > 0)
                                {
                                    AddRangeInForwardDirection(tmplist, biggestPositiveSwathWithPaint, direction); 
                                }
                                else
                                {
                                    AddRangeString(tmplist, direction, 2);
                                }
                            }
                            direction = "L";
                            // The empty entry is the visual separator between the two sides'
                            // groups.
                            tmplist.Add("");
                            // Every range on the negative side is listed, down to the most
                            // negative painted line plus an open tail beyond it.
                            AddRangeInReverseDirection(tmplist, smallestNegativeSwath, direction);
                        }
                        else
                        {
                            // With nothing painted on the negative side, the strings carry no side
                            // prefix, e.g. "3-4" and "6+".
                            string direction = "";
                            if (biggestPositiveSwathWithPaint > 0)
                            {
                                AddRangeInForwardDirection(tmplist, biggestPositiveSwathWithPaint, direction);
                            }
                            else
                            {
                                if (CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(0, GetActualSwathWidth(false).Value, 
                                    CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue).HasPaint())
                                {
                                    AddRangeString(tmplist, direction, 2);
                                }
                                else
                                    tmplist.Add("No Swathlines Sprayed");
                            }
                        }
                    }
                    else
                    {
                        // Mirror of the Right branch: positive lines are prefixed L and negative
                        // lines R.
                        if (smallestNegativeSwath < 0)
                        {
                            string direction = "L";
                            if (biggestPositiveSwathWithPaint == 0 && !CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(
                                0, GetActualSwathWidth(false).Value, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue).HasPaint())
                                AddRangeString(tmplist, direction, 1);// cant skip all swathlines in pattern 
                            else
                            {
                                if (biggestPositiveSwathWithPaint > 0)
                                {
                                    AddRangeInForwardDirection(tmplist, biggestPositiveSwathWithPaint, direction);
                                }
                                else
                                {
                                    AddRangeString(tmplist, direction, 2);
                                }
                            }
                            direction = "R";
                            tmplist.Add("");
                            AddRangeInReverseDirection(tmplist, smallestNegativeSwath, direction);

                        }
                        else
                        {
                            string direction = "";
                            if (biggestPositiveSwathWithPaint > 0)
                            {
                                AddRangeInForwardDirection(tmplist, biggestPositiveSwathWithPaint, direction);
                            }
                            else
                            {
                                if (CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(0, GetActualSwathWidth(false).Value, 
                                        CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue).HasPaint())
                                {
                                    AddRangeString(tmplist, direction, 2);
                                }
                                else
                                    tmplist.Add("No Swathlines Sprayed");
                            }
                        }
                    }
                }
                else
                    tmplist.Add("No Swathlines Sprayed");
            }
            catch (Exception ex)
            {
                // On an exception the list is returned with whatever entries were added before the
                // failure.
                _loggingService.LogMessage = "" + (DateTime.UtcNow + CurrentStatus.UTCOffset) + " : Failed  : GenerateUnappliedSwaths [" + CODE_FILE + "].";
                _loggingService.ErrorMessage = "" + _loggingService.LogMessage + " : Exception : " + ex.ToString() + ".";
            }
            finally
            {
                _loggingService.SaveLogFile();
            }

            return tmplist;
        }

        /// <summary>
        /// Scans lines -1 down to the most negative painted line. rangeStart holds the start of the
        /// current painted run and rangeEnd the first line of the current gap. Trace with lines -1
        /// and -4 painted: -1 sets rangeStart=-1, -2 sets rangeEnd=-2, -4 emits "L3-4" for the gap
        /// (-2,-3), and the tail adds "L6+".
        /// </summary>
        private void AddRangeInReverseDirection(List<string> tmplist, int biggestNegativeSwathWithPaint, string direction)
        {
            // Starting both markers at 1, above every index scanned, means the first painted or
            // unpainted line always claims its marker.
            int rangeStart = 1, rangeEnd = 1, lastLine = 1;

            // Get ranges where found ones in opposite direction
            for (int i = -1; i >= biggestNegativeSwathWithPaint; i--)
            {
                if (CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(i, GetActualSwathWidth(false).Value, 
                    CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue).HasPaint())
                {
                    // rangeStart above rangeEnd means a gap is open after a painted run. Its
                    // displayed span is from -(rangeEnd-1) to -i, e.g. rangeEnd=-2 and i=-4 give
                    // 3-4.
                    if (rangeStart > rangeEnd)
                        AddRangeString(tmplist, direction, -(rangeEnd - 1), -i);

                    if (rangeStart >= rangeEnd)
                        rangeStart = i;

                    // lastLine keeps the most negative painted index. The open tail after the loop
                    // starts two further out in display numbers, e.g. lastLine=-4 gives "6+".
                    lastLine = i;
                }
                else
                {
                    // Only the first unpainted line of a gap is recorded. Later unpainted lines
                    // leave rangeEnd alone until a painted line starts a new run.
                    if (rangeEnd >= rangeStart)
                        rangeEnd = i;
                }
            }

            // Check for complete range
            if (rangeStart < rangeEnd)
                AddRangeString(tmplist, direction, -(lastLine - 2));
        }

        private void AddRangeInForwardDirection(List<string> tmplist, int biggestPositiveSwathWithPaint, string direction)
        {
            int rangeStart = -1, rangeEnd = -1, lastLine = -1;

            // Get ranges where found ones in opposite direction
            for (int i = 0; i <= biggestPositiveSwathWithPaint; i++)
            {
                if (CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(i, GetActualSwathWidth(false).Value, 
                    CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue).HasPaint())
                {
                    if (rangeStart < rangeEnd)
                        AddRangeString(tmplist, direction, rangeEnd + 1, i);

                    if (rangeStart <= rangeEnd)
                        rangeStart = i;

                    // lastLine is the last painted index seen. When the scan ends on a painted
                    // line, the open tail is reported from lastLine+2, e.g. 4 gives "6+".
                    lastLine = i;
                }
                else
                {
                    // Records only the first unpainted line after a painted run, so a gap of
                    // several lines keeps its starting index.
                    if (rangeEnd <= rangeStart)
                        rangeEnd = i;
                }
            }

            // Check for complete range
            if (rangeStart > rangeEnd)
                AddRangeString(tmplist, direction, lastLine + 2);
        }

        /// <summary>
        /// end left at -1 produces an open-ended range such as "R6+". Equal start and end give a
        /// single number such as "L2", and otherwise the result is a span such as "R3-4". The
        /// callers in this class never pass -1 as a real end, since their end values are at least
        /// 1.
        /// </summary>
        private static void AddRangeString(List<string> list, string Leader, int start, int end = -1)
        {
            if (end == -1)
                list.Add(Leader + start + "+");
            else
            {
                if (start == end)
                    list.Add(Leader + start);
                else
                    list.Add(Leader + string.Format("{0}-{1}", start, end));
            }
        }

        /// <summary>
        /// Resets swathing to a single field 0 and queues the saves and lightbar updates that
        /// follow. The final call re-sends the swath setup built from this reset state, so that
        /// call must stay last.
        /// </summary>
        public void InitializeSwathing()
        {
            // StartSwathing runs against the existing lists and writes index 0 of
            // FieldCurrentPatternDirection and FieldLeftRightSet. Those lists must already hold an
            // entry here, and they are replaced further down.
            StartSwathing(true,0);

            // Reset marker info
            CurrentStatus.Swathing.FieldCurrentMarker = new List<int>();
            // A current marker of -1 means nothing has been done yet. CurrentPatternForDisplay
            // tests this value to show the selected pattern instead of the running one.
            CurrentStatus.Swathing.FieldCurrentMarker.Add(-1);
            CurrentStatus.Swathing.FieldSwathMarkers = new List<List<MarkerPoint>>();
            CurrentStatus.Swathing.FieldSwathMarkers.Add(new List<MarkerPoint>());
            // The marker lists were just replaced, so map pins are flagged to be reloaded from the
            // new empty set.
            ReloadPushPinsRequired = true;

            //Reset swatheline info
            List<List<SwathLine>> newFieldSwathLines = new List<List<SwathLine>>();
           newFieldSwathLines.Add(new List<SwathLine>());
            // The swath lines go through InitializeAllFieldSwathLines rather than a direct
            // assignment, so any work that method does when swath lines are replaced is kept.
            CurrentStatus.Swathing.InitializeAllFieldSwathLines(newFieldSwathLines);

            //Reset other swathing variables
            CurrentStatus.Swathing.FieldSwathState = new List<E_SwathState>();
            CurrentStatus.Swathing.FieldSwathState.Add(E_SwathState.Ready);

            CurrentStatus.Swathing.FieldCurrentPatternDirection = new List<E_PatternDirection>();
            // Field 0 starts in the direction chosen on the pattern model. PatternSwathSwathChange
            // reads this entry when it builds the L or R setting at the end.
            CurrentStatus.Swathing.FieldCurrentPatternDirection.Add(this.PatternSwathPatternModel.PatternDirection);

            CurrentStatus.Swathing.FieldLeftRightSet = new List<bool>(); 
            CurrentStatus.Swathing.FieldLeftRightSet.Add(false);

            // Switch to defaults incase there was a swathing change recently (before initialize is needed)
            CurrentStatus.Swathing.SwathWidth.Value = GetActualSwathWidth(true).Value;

            //Clear this out, it is used by a method that doesn't know what swathing object is active so it uses this instead
            CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
            // These actions are only flagged here. Whatever consumes DoActions performs the saves.
            CurrentStatus.DoActions.SaveActivePoly.SetActionNeeded();
            CurrentStatus.DoActions.SaveProduct.SetActionNeeded();
            // The controller record is the one the active flow mode's setup names; the pages' IntelliFlow is
            // recorded as the split member the log export names.
            CurrentStatus.Connected = ApplicationFlowControlModel.FlowMode switch
            {
                E_FlowMode.DryGate => ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.IntelliFlow ? E_FlowController.IntelliFlowDry : ApplicationFlowControlDryGateModel.FlowControllerDryGate,
                E_FlowMode.DryMetered => ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered,
                E_FlowMode.Liquid => ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow ? E_FlowController.IntelliFlowLiquid : ApplicationFlowControlLiquidModel.FlowControllerLiquid,
                E_FlowMode.LiquidDual => ApplicationFlowControlLiquidDualModel.FlowControllerLiquidDual,
                E_FlowMode.Fire => ApplicationFlowControlFireModel.FlowControllerFire,
                _ => E_FlowController.None
            };
            // The control type save is queued after Connected is set, so it sees the controller
            // chosen by the switch above.
            CurrentStatus.DoActions.SaveControlType.SetActionNeeded();
            // Listeners of InitializeSwathing are notified before the back-to-back and counter
            // fields below are reset, so they should not depend on those values.
            CurrentStatus.StatusChanges.InitializeSwathing.SetStatusChange();
            //AppComm with the PC has been removed, no need to communicate product counter to PC anymore

            // For Start Back-to-Back implementation, searching the pattern the plane is at (in or near / out B2B)
            CurrentStatus.Swathing.CurrentPatternStartBackToBack = PatternSwathPatternModel.GetPatternStartBackToBack();
            // Both post-B2B transition flags start cleared for the new pattern.
            CurrentStatus.Swathing.PostB2B_InPattern = false;
            CurrentStatus.Swathing.PostPattern_InB2B = false;

            CurrentStatus.Swathing.FieldLastNegativePlanned = new List<int>();
            CurrentStatus.Swathing.FieldLastNegativePlanned.Add(0);

            CurrentStatus.Swathing.FieldLastPositivePlanned = new List<int>();
            CurrentStatus.Swathing.FieldLastPositivePlanned.Add(0);

            CurrentStatus.Swathing.FieldBeyondNegativeNumber = new List<int>();
            CurrentStatus.Swathing.FieldBeyondNegativeNumber.Add(0);

            CurrentStatus.Swathing.FieldBeyondPositiveNumber = new List<int>();
            CurrentStatus.Swathing.FieldBeyondPositiveNumber.Add(0);

            CurrentStatus.Swathing.FieldCurrentSwathNumber = new List<int>();
            CurrentStatus.Swathing.FieldCurrentSwathNumber.Add(0);

            CurrentStatus.Swathing.FieldCurrentSwathNumberRelative = new List<int>();
            CurrentStatus.Swathing.FieldCurrentSwathNumberRelative.Add(0);

            CurrentStatus.MultiB2BFieldFinished = new List<bool>();
            CurrentStatus.MultiB2BFieldFinished.Add(false);

            // Every per-field list above holds exactly one entry, which matches one total field
            // with index 0.
            CurrentStatus.Swathing.CurrentFieldNumber = 0;
            CurrentStatus.Swathing.TotalFields = 1;

            CurrentStatus.Swathing.FlexSwathWidthSet = false;

            CurrentStatus.Swathing.EndPoint = new MarkerPoint("M0",
                new SLDouble("trash", 0, E_ValueUnitTypes.None), new SLDouble("trash", 0, E_ValueUnitTypes.None));

            // Reset any post-b2b, pattern nodes
            CurrentStatus.Swathing.PrePatternB2BNewABIndex = 0;

            // Reset the pattern results
            CurrentStatus.SwathingResults.AOIError.Value = 0;
            // Cross-track and AOI errors are zeroed before the lightbar update actions are queued,
            // so the lightbar receives the cleared values.
            CurrentStatus.SwathingResults.CrossTrackError.Value = 0;
            CurrentStatus.Swathing.PatternArea.Value = 0;
            CurrentStatus.Swathing.PatternTime.Value = 0;
            CurrentStatus.Swathing.PatternLiquidVolume.Value = 0;
            CurrentStatus.Swathing.PatternDryGateWeight.Value = 0;
            CurrentStatus.Swathing.PatternDryGateWeight.FormatSpecifierMetric = E_FormatSpecifiers.F1;
            CurrentStatus.Swathing.PatternDryMeteredWeight.Value = 0;
            // Logging data from the previous pattern is discarded, and StartSwathing has already
            // set the capture state to Idle.
            CurrentStatus.AIMMSData.ResetLoggingData();
            CurrentStatus.DoActions.CAN_LightbarUpdateAOI.SetActionNeeded();
            CurrentStatus.DoActions.CAN_LightbarUpdateXTrack.SetActionNeeded();

            // Runs last so the queued SwathingSetup uses the reset field 0 direction and the
            // pattern copied by StartSwathing. It also persists the current swath model again.
            PatternSwathSwathChange(PatternSwathSwathModel, true);
        }
        /// <summary>
        /// Prepares the given field for a fresh start. With initialize set, it also copies the
        /// pattern type, direction and repeat from the pattern model. FieldNumber must be a valid
        /// index into FieldCurrentPatternDirection and FieldLeftRightSet.
        /// </summary>
        public void StartSwathing(bool initialize,int FieldNumber)
        {
            // These per-run flags are reset on every start, initialized or not.
            CurrentStatus.Swathing.IncReverse = false;
            CurrentStatus.DryHalfRate = false;
            CurrentStatus.AutoDispersalToleranceEnabled = true; // enable/disable silent for automatic calc of agl over zero elevation 
            

            // A new group id is issued when a new pattern was requested, when no group exists yet
            // (empty Guid), or when the active job changed. Otherwise later patterns keep the
            // existing group id.
            if (initialize)
            {
                // Allow to create patterns after the first without every time resetting the first index
                //  so the CurrentPrePatternB2BNewABIndex is being updated (saved to DB) correctly
                if (CreateNewPatternInitiated || CurrentStatus.Swathing.SwathingGroupId.Equals(Guid.Empty) || (ActiveJobId != JobsAssignmentData.Id))
                {
                    CurrentStatus.Swathing.SwathingGroupId = System.Guid.NewGuid();
                    CreateNewPatternInitiated = false;
                    // The job id is recorded so the job comparison above does not issue another
                    // group id for the same job.
                    ActiveJobId = JobsAssignmentData.Id;
                }

                // CurrentPattern is what the running swathing uses. It only follows the model
                // here, so later model edits show up as the "Next" pattern in
                // CurrentPatternForDisplay.
                CurrentStatus.Swathing.CurrentPattern = this.PatternSwathPatternModel.PatternType; 
                CurrentStatus.Swathing.FieldCurrentPatternDirection[FieldNumber] = this.PatternSwathPatternModel.PatternDirection;
                CurrentStatus.Swathing.CurrentPatternRepeat = this.PatternSwathPatternModel.GetPatternRepeat(this.PatternSwathPatternModel.PatternType);
                CurrentStatus.AIMMSData.CaptureState = E_AIMMSLoggingForCaptureState.Idle;
            }
            // Selection, expansion indexes and the selected swath line are cleared on every start,
            // so the new run begins with no line chosen.
            CurrentStatus.Swathing.NegativeSelected = false; // Default to positive not negative
            CurrentStatus.Swathing.RepeatFieldIndex = 0;
            CurrentStatus.Swathing.NextExpandLeftIndex = 0;
            CurrentStatus.Swathing.NextExpandRightIndex = 0;
            CurrentStatus.SwathingResults.SetSelectedSwathLine(null);
            // The current field has not had its left or right side chosen yet.
            CurrentStatus.Swathing.FieldLeftRightSet[FieldNumber] = false;
        }

        /// <summary>
        /// Returns the pattern label for display. Left selects the "%%" field break form, and
        /// otherwise a colon-separated form is returned. Before any marker exists it shows the
        /// model's pattern. Afterwards it shows the running pattern, or alternates between the
        /// running and the selected pattern when they differ.
        /// </summary>
        public string CurrentPatternForDisplay(bool Left)
        {
            // Only field 0's marker is checked, and InitializeSwathing sets it to -1 on reset.
            if (CurrentStatus.Swathing.FieldCurrentMarker[0] < 0 )
            {
                // Nothing has been done yet so show the selected pattern not the current one
                switch (PatternSwathPatternModel.PatternType)
                {
                    case E_PatternType.FlexiPattern:
                        if (Left)       // Provide a field break here so that the data transform can pull off the two operator pattern items (pattern type & flex type)
                            return this.PatternSwathPatternModel.PatternType.ToName() + "%%" + PatternSwathPatternModel.FlexSubPatternType.ToName();
                        else
                            return this.PatternSwathPatternModel.PatternType.ToName() + ": " + PatternSwathPatternModel.FlexSubPatternType.ToName();
                    default:
                        return this.PatternSwathPatternModel.PatternType.ToName();
                }
            }
            else
            {
                // Switch between current and next pattern for display purposes
                    if (CurrentStatus.Swathing.CurrentPattern == this.PatternSwathPatternModel.PatternType)
                    {
                        // Current and next pattern are the same (A line or single direction swathing)
                        switch (CurrentStatus.Swathing.CurrentPattern)
                        {
                            // The flex sub-type shown here is the running one from CurrentStatus,
                            // not the model's FlexSubPatternType.
                            case E_PatternType.FlexiPattern:
                                if (Left)       // Provide a field break here so that the data transform can pull off the two operator pattern items (pattern type & flex type)
                                    return CurrentStatus.Swathing.CurrentPattern.ToName() + "%%" + CurrentStatus.Swathing.FlexPattern.ToName();
                                else
                                    return CurrentStatus.Swathing.CurrentPattern.ToName() + ": " + CurrentStatus.Swathing.FlexPattern.ToName();
                            default:
                                return CurrentStatus.Swathing.CurrentPattern.ToName();
                        }
                    }
                    else
                    {
                        // Alternates every four seconds of local time: seconds 0-3, 8-11 and so on
                        // show Current, and seconds 4-7, 12-15 and so on show Next. At second 13,
                        // 13 % 8 = 5, so Next is returned. The label only alternates if the caller
                        // keeps polling this method.
                        if ((DateTime.UtcNow + CurrentStatus.UTCOffset).Second % 8 <= 3)
                        {
                            switch (CurrentStatus.Swathing.CurrentPattern)
                            {
                                case E_PatternType.FlexiPattern:
                                    if (Left)       // Provide a field break here so that the data transform can pull off the two operator pattern items (pattern type & flex type)
                                        return "Current%%" + CurrentStatus.Swathing.CurrentPattern.ToName() + " " + CurrentStatus.Swathing.FlexPattern.ToName();
                                    else
                                        return "Current: " + CurrentStatus.Swathing.CurrentPattern.ToName() + " " + CurrentStatus.Swathing.FlexPattern.ToName();
                                default:
                                    if (Left)       
                                        return "Current%%" + CurrentStatus.Swathing.CurrentPattern.ToName();
                                    else
                                        return "Current: " + CurrentStatus.Swathing.CurrentPattern.ToName();
                            }
                        }
                        else
                        {
                            // The "Next" label shows the pattern selected on the model, with the
                            // model's flex sub-type.
                            switch (PatternSwathPatternModel.PatternType)
                            {
                                case E_PatternType.FlexiPattern:
                                    if (Left)       // Provide a field break here so that the data transform can pull off the two operator pattern items (pattern type & flex type)
                                        return "Next%%" + this.PatternSwathPatternModel.PatternType.ToName() + " " + PatternSwathPatternModel.FlexSubPatternType.ToName();
                                    else
                                        return "Next: " + this.PatternSwathPatternModel.PatternType.ToName() + " " + PatternSwathPatternModel.FlexSubPatternType.ToName();
                                default:
                                    if (Left)       
                                        return "Next%%" + this.PatternSwathPatternModel.PatternType.ToName();
                                    else
                                        return "Next: " + this.PatternSwathPatternModel.PatternType.ToName();
                            }
                        }
                    }
            }
        }

        #endregion Properties
    }
}
