/*
 * Turns a boom's valve layout and valve states into swath and flow reductions, a swath shift, a
 * packed boom log and display text, and maps map zoom levels to icon and line sizes. The public
 * boom methods build a valve-state list and pass it to CalculateBoomValveBehaviorWithValves, which
 * does the arithmetic for one to four valves. That list holds all valves closed, the simulator's
 * states, or states read from feedback, pilot and commanded circuits. CalculateBoomValveBehavior
 * runs the core twice, worst case and simulated, and turns both runs into text looked up through
 * TranslationSource. Results go back wrapped in EngineResult, and nothing is kept between calls.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Units;
using System;
using System.Collections.Generic;

namespace Fentenor.Plugin.ApplicationEngine
{
    /// <summary>
    /// Provides the core calculation logic for application engine operations.
    /// This class contains static methods for executing critical business logic
    /// including boom valve calculations, simulation processing, and data range computations.
    /// All public methods return <see cref="EngineResult"/> objects indicating success, warnings, or failures.
    /// </summary>
    public class ApplicationEngine
    {
        #region Boom Valve Calculations

        /// <summary>
        /// Tests swath-to-boom valve relationship and determines if boom valves can be adjusted to meet target swath width.
        /// </summary>
        /// <param name="DBM">Devices and booms model containing boom and valve configuration.</param>
        /// <param name="SwathWidth">Target swath width to achieve.</param>
        /// <returns>EngineResult containing TestSwathToBoomValvesCalculationResult with adjustment recommendations.</returns>
        public static EngineResult TestSwathToBoomValves(DevicesBoomsModel DBM, SLDouble SwathWidth)
        {
            // cr starts with the result type's defaults. So when there is no boom, the boom is not
            // valve controlled, or it has no valve profiles, the caller gets an Okay result with
            // nothing flagged.
            TestSwathToBoomValvesCalculationResult cr = new TestSwathToBoomValvesCalculationResult();

            // All three conditions must hold. The Count > 0 test keeps the worst-case run from
            // being made on a boom that has no valve to close.
            if (DBM.HasBoom() && DBM.ActiveBoom().BoomControl == E_BoomControl.BoomValves && DBM.ActiveBoom().BoomValveProfileList.Count > 0)
            {
                BoomCalculationResults retAppsub = new BoomCalculationResults();

                // The object made on the line above is replaced at once by the worst-case run, in
                // which every valve is closed. For three- or four-valve booms whose directions are
                // not split at most two per side, that run throws, and nothing in this method
                // catches it.
                retAppsub = CalculateBoomValveBehaviorWorstCase(DBM.ActiveBoom(), SwathWidth);

                // Only the swath check counts here, so a worst case whose flow reduction reaches
                // 100 percent but still leaves some swath is not reported. Example: width 60 with
                // reductions 40 and 20 gives 60 − 40 − 20 = 0, which is ≤ 0, so the error is set.
                if (retAppsub.SwathReductionError)
                {
                    cr.HasError = true;
                    cr.ErrrorHeader = TranslationSource.Instance["AppEngine_Note_ReductionExceeds"];
                    cr.ErrorResolution = TranslationSource.Instance["AppEngine_Note_BoomConflicts"];
                }
            }

            // Status is Okay on every path, so callers must read cr.HasError to learn whether the
            // boom conflicts with the swath.
            return new EngineResult
            {
                Status = E_EngineResultStatus.Okay,
                ResultData = cr
            };
        }

        /// <summary>
        /// Calculates boom valve behavior using worst-case assumption where all valves are closed.
        /// </summary>
        /// <param name="DBM">Devices and booms model containing boom and valve configuration.</param>
        /// <param name="SwathWidth">Target swath width.</param>
        /// <param name="SimulationValveState">Simulation valve states (if sim is running, these values will be calculated), or empty list if not running.</param>
        /// <returns>EngineResult containing DevicesBoomModelBoomCalculationResult with boom analysis.</returns>
        public static EngineResult CalculateBoomValveBehavior(DevicesBoomsModel DBM, SLDouble SwathWidth, List<E_BoomValveState> SimulationValveState)
        {
            // Both guards fall through to a bare new EngineResult(), whose status and data are
            // whatever that type defaults to. Callers cannot assume ResultData is a
            // DevicesBoomModelBoomCalculationResult.
            if (DBM.HasBoom())
            {
                if (DBM.ActiveBoom().BoomControl == E_BoomControl.BoomValves)
                {
                    DevicesBoomModelBoomCalculationResult cr = new DevicesBoomModelBoomCalculationResult();
                    BoomCalculationResults retOG = new BoomCalculationResults();
                    // retOG is the worst case with every valve closed. It alone decides whether
                    // the red error text or the white simulation text is shown, whatever the
                    // simulator currently has closed.
                    retOG = CalculateBoomValveBehaviorWorstCase(DBM.ActiveBoom(), SwathWidth);

                    BoomCalculationResults retSimulated = new BoomCalculationResults();
                    // retSimulated uses the caller's SimulationValveState with no warning list, so
                    // its warnings are all OnCorrect. The core and the text branches below index
                    // this list directly, so it needs at least one entry per valve profile; a
                    // shorter list throws ArgumentOutOfRangeException.
                    retSimulated = CalculateBoomValveBehaviorWithValves(DBM.ActiveBoom(), SwathWidth, SimulationValveState);


                    // tempText collects the body text. Each branch either appends lines ending in
                    // \r\n or, when no valve is closed, sets it to a two-line prompt. It stays
                    // empty when the valve count is outside 1 to 4.
                    string tempText = "";

                    // The text layouts are written out per valve count and per side arrangement.
                    // Valve numbers in messages are 1-based strings, so index 0 is shown as "1".
                    // Counts other than 1 to 4 match no case.
                    switch (DBM.ActiveBoom().BoomValveProfileList.Count)
                    {
                        case 1:
                            // With one valve only the swath error is tested; a flow-percent error
                            // is not turned into text in this case.
                            if (retOG.SwathReductionError)
                            {
                                // Red marks a worst case that leaves no swath. resultBrush carries
                                // the colour as a name string, not as a brush object.
                                cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorSwath"];
                                cr.resultBrush = "Red";

                                // The first figure is the swath left after the worst-case
                                // reduction, formatted with the reduction's own format specifier
                                // and unit. Example: width 60 and a valve cutting 100 percent give
                                // 60 − 60 = 0. The second line shows the full width 60 with the
                                // same unit.
                                tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ClosedValveSwath"], (SwathWidth.UserValue - retOG.SwathReductionTotal.UserValue).ToString(retOG.SwathReductionTotal.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                    "\r\n" +
                                    string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValueSwath"], SwathWidth.UserValue.ToString(SwathWidth.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                    "\r\n";
                            }
                            else
                            {
                                // White is used when the worst case still leaves some swath, and
                                // the text then describes the simulated state instead of an error.
                                cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_BoomResults"];
                                cr.resultBrush = "White";

                                // Only index 0 is read, so SimulationValveState needs at least one
                                // entry. When that valve is open no figures are shown and the user
                                // is prompted to click the valve.
                                if (SimulationValveState[0] == E_BoomValveState.Closed)
                                {
                                    tempText += TranslationSource.Instance["AppEngine_Text_ValveClosed"] + "\r\n";
                                    tempText += StandardSimulationText(retSimulated);
                                }
                                else
                                {
                                    tempText = TranslationSource.Instance["AppEngine_Note_ClickValve"];
                                }
                            }
                            break;
                        case 2:
                            // For two valves the branch depends on the cut-off directions: both
                            // left, first left and second not left, or first not left. These match
                            // the three results 2, 1 and 0 that GetIndexOfFirstRightValve gives
                            // the core for the same boom.
                            if (DBM.ActiveBoom().BoomValveProfileList[0].CutsOffDirection == E_BoomValveCutsOff.Left)
                            {
                                if (DBM.ActiveBoom().BoomValveProfileList[1].CutsOffDirection == E_BoomValveCutsOff.Left)
                                {
                                    // Both valves cut off the left side, and in the core the
                                    // second valve's section contains the first's. Closing valve 2
                                    // therefore sets the reduction whatever valve 1 does. Only the
                                    // swath check is made in this arrangement.
                                    if (retOG.SwathReductionError)
                                    {
                                        cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorSwath"];
                                        cr.resultBrush = "Red";

                                        if (retOG.SwathReductionError)
                                        {
                                            // ClosedValveSwathX names valve "2", whose closing
                                            // gives the worst case on this side. The
                                            // remaining-swath figure is the width minus the total
                                            // reduction, as in the one-valve case.
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ClosedValveSwathX"], "2",
                                                (SwathWidth.UserValue - retOG.SwathReductionTotal.UserValue).ToString(retOG.SwathReductionTotal.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                                "\r\n" +
                                                string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValuesSwath"], SwathWidth.UserValue.ToString(SwathWidth.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                                "\r\n";
                                        }
                                    }
                                    else
                                    {
                                        cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_BoomResults"];
                                        cr.resultBrush = "White";

                                        // Valve 2 is tested first because once it is closed valve
                                        // 1 no longer changes the result. The text says so by
                                        // marking valve 1 as irrelevant.
                                        if (SimulationValveState[1] == E_BoomValveState.Closed)
                                        {
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedX"], "2") +
                                                "\r\n" +
                                                string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantX"], "1") +
                                                "\r\n";
                                            tempText += StandardSimulationText(retSimulated);
                                        }
                                        else if (SimulationValveState[0] == E_BoomValveState.Closed)
                                        {
                                            // Reached only with valve 2 open, so valve 1 is the
                                            // only closed valve and the XOnly message names it
                                            // alone.
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "1") +
                                                "\r\n";
                                            tempText += StandardSimulationText(retSimulated);
                                        }
                                        else
                                        {
                                            // Plain assignment is used, but nothing was appended
                                            // earlier on this path, so it acts the same as +=.
                                            // Neither valve is closed, so the user is asked to
                                            // click a valve and no figures are shown.
                                            tempText = TranslationSource.Instance["AppEngine_Note_ValveClosedNone"] +
                                                "\r\n" +
                                                TranslationSource.Instance["AppEngine_Note_ClickValveTwice"];
                                        }
                                    }
                                }
                                else
                                {
                                    // Valve 1 cuts off left and valve 2 cuts off right, so both
                                    // reductions add up and both checks apply. Example: flow
                                    // shares 50 and 50 sum to 100, which meets the ≥ 100 test, so
                                    // the flow error is set even while some swath remains.
                                    if (retOG.SwathReductionError || retOG.FlowReductionPercentError)
                                    {
                                        // The header uses the combined label when both errors
                                        // hold, the swath label for a swath error alone, and the
                                        // percent label for a flow error alone. percentGood is
                                        // cleared only when the flow error is among them.
                                        if (retOG.SwathReductionError)
                                        {
                                            if (retOG.FlowReductionPercentError)
                                            {
                                                cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorsValve"];
                                                cr.percentGood = false;
                                            }
                                            else
                                            {
                                                cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorSwath"];
                                            }
                                        }
                                        else
                                        {
                                            cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorPercent"];
                                            cr.percentGood = false;
                                        }

                                        cr.resultBrush = "Red";

                                        // When both errors hold, the flow text is appended before
                                        // the swath text, so they appear in that order in
                                        // SimulationResultText.
                                        if (retOG.FlowReductionPercentError)
                                        {
                                            // Both valve numbers are given because one valve sits
                                            // on each side and the two closed together make the
                                            // total. The total percent uses its own format
                                            // specifier and unit.
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValuesPercentXX"], "1", "2",
                                                retOG.FlowReductionPercentTotal.UserValue.ToString(retOG.FlowReductionPercentTotal.FormatSpecifierUser.ToName()), retOG.FlowReductionPercentTotal.ShortUnit) +
                                                "\r\n" +
                                                TranslationSource.Instance["AppEngine_Note_ReductionValuesPercent"] +
                                                "\r\n";
                                        }

                                        if (retOG.SwathReductionError)
                                        {
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ClosedValveSwathXX"], "1", "2",
                                                (SwathWidth.UserValue - retOG.SwathReductionTotal.UserValue).ToString(retOG.SwathReductionTotal.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                                "\r\n" +
                                                string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValuesSwath"], SwathWidth.UserValue.ToString(SwathWidth.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                                "\r\n";
                                        }
                                    }
                                    else
                                    {
                                        cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_BoomResults"];
                                        cr.resultBrush = "White";

                                        // In this split arrangement each valve acts on its own
                                        // side, so every combination is described: both closed,
                                        // only valve 1, only valve 2, or neither.
                                        if (SimulationValveState[0] == E_BoomValveState.Closed)
                                        {
                                            if (SimulationValveState[1] == E_BoomValveState.Closed)
                                            {
                                                tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXX"], "1", "2") +
                                                    "\r\n";
                                                tempText += StandardSimulationText(retSimulated);
                                            }
                                            else
                                            {
                                                tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "1") +
                                                    "\r\n";
                                                tempText += StandardSimulationText(retSimulated);
                                            }
                                        }
                                        else
                                        {
                                            if (SimulationValveState[1] == E_BoomValveState.Closed)
                                            {
                                                tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "2") +
                                                    "\r\n";
                                                tempText += StandardSimulationText(retSimulated);
                                            }
                                            else
                                            {
                                                tempText = TranslationSource.Instance["AppEngine_Note_ValveClosedNone"] +
                                                    "\r\n" +
                                                    TranslationSource.Instance["AppEngine_Note_ClickValveTwice"];
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Here the first valve does not cut off left, and the core treats
                                // both as right-side valves with valve 1 as the inner one. Closing
                                // valve 1 sets the reduction regardless of valve 2.
                                if (retOG.SwathReductionError)
                                {
                                    cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorSwath"];
                                    cr.resultBrush = "Red";

                                    if (retOG.SwathReductionError)
                                    {
                                        // Valve "1" is named because in this arrangement its
                                        // closing, not valve 2's, gives the worst-case reduction.
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ClosedValveSwathX"], "1",
                                            (SwathWidth.UserValue - retOG.SwathReductionTotal.UserValue).ToString(retOG.SwathReductionTotal.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                            "\r\n" +
                                            string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValuesSwath"], SwathWidth.UserValue.ToString(SwathWidth.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                            "\r\n";
                                    }
                                }
                                else
                                {
                                    cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_BoomResults"];
                                    cr.resultBrush = "White";

                                    // Valve 1 is tested first; once it is closed, valve 2 is
                                    // reported as irrelevant. This is the both-left handling with
                                    // the roles of the two valves swapped.
                                    if (SimulationValveState[0] == E_BoomValveState.Closed)
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedX"], "1") +
                                            "\r\n" +
                                            string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantX"], "2") +
                                            "\r\n";
                                        tempText += StandardSimulationText(retSimulated);
                                    }
                                    else if (SimulationValveState[1] == E_BoomValveState.Closed)
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "2") +
                                            "\r\n";
                                        tempText += StandardSimulationText(retSimulated);
                                    }
                                    else
                                    {
                                        tempText = TranslationSource.Instance["AppEngine_Note_ValveClosedNone"] +
                                            "\r\n" +
                                            TranslationSource.Instance["AppEngine_Note_ClickValveTwice"];
                                    }
                                }
                            }

                            break;
                        case 3:
                            // Three valves split two on one side and one on the other; the core
                            // throws for any other split. Valve 2 (index 1) cutting off left means
                            // valves 1 and 2 are on the left with valve 2 inner, and valve 3 is
                            // alone on the right.
                            if (DBM.ActiveBoom().BoomValveProfileList[1].CutsOffDirection == E_BoomValveCutsOff.Left)
                            {
                                // Both sides can reduce at once, so both checks apply. The
                                // messages name valves 2 and 3, whose closing forms the worst case
                                // in this layout.
                                if (retOG.SwathReductionError || retOG.FlowReductionPercentError)
                                {
                                    if (retOG.SwathReductionError)
                                    {
                                        if (retOG.FlowReductionPercentError)
                                        {
                                            cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorsValve"];
                                            cr.percentGood = false;
                                        }
                                        else
                                        {
                                            cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorSwath"];
                                        }
                                    }
                                    else
                                    {
                                        cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorPercent"];
                                        cr.percentGood = false;
                                    }

                                    cr.resultBrush = "Red";

                                    if (retOG.FlowReductionPercentError)
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValuesPercentXX"], "2", "3",
                                            retOG.FlowReductionPercentTotal.UserValue.ToString(retOG.FlowReductionPercentTotal.FormatSpecifierUser.ToName()), retOG.FlowReductionPercentTotal.ShortUnit) +
                                            "\r\n" +
                                            TranslationSource.Instance["AppEngine_Note_ReductionValuesPercent"] +
                                            "\r\n";
                                    }

                                    if (retOG.SwathReductionError)
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ClosedValveSwathXX"], "2", "3",
                                            (SwathWidth.UserValue - retOG.SwathReductionTotal.UserValue).ToString(retOG.SwathReductionTotal.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                            "\r\n" +
                                            string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValuesSwath"], SwathWidth.UserValue.ToString(SwathWidth.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                            "\r\n";
                                    }
                                }
                                else
                                {
                                    cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_BoomResults"];
                                    cr.resultBrush = "White";

                                    // Valve 2 rules the left side, so it is checked first and
                                    // valve 1 is then called irrelevant. Valve 3 on the right is
                                    // named with it when it is also closed.
                                    if (SimulationValveState[1] == E_BoomValveState.Closed)
                                    {
                                        if (SimulationValveState[2] == E_BoomValveState.Closed)
                                        {
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXX"], "2", "3") +
                                                "\r\n" +
                                                string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantX"], "1") +
                                                "\r\n";
                                        }
                                        else
                                        {
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "2") +
                                                "\r\n" +
                                                string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantX"], "1") +
                                                "\r\n";
                                        }

                                        tempText += StandardSimulationText(retSimulated);
                                    }
                                    else if (SimulationValveState[0] == E_BoomValveState.Closed)
                                    {
                                        // Reached with valve 2 open, so valve 1 counts on the left
                                        // and is named together with valve 3 when that one is
                                        // closed too.
                                        if (SimulationValveState[2] == E_BoomValveState.Closed)
                                        {
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXX"], "1", "3") +
                                                "\r\n";
                                        }
                                        else
                                        {
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "1") +
                                                "\r\n";
                                        }

                                        tempText += StandardSimulationText(retSimulated);
                                    }
                                    else if (SimulationValveState[2] == E_BoomValveState.Closed)
                                    {
                                        // Valves 1 and 2 are both open here, so only valve 3 on
                                        // the right is closed.
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "3") +
                                            "\r\n";
                                        tempText += StandardSimulationText(retSimulated);
                                    }
                                    else
                                    {
                                        tempText = TranslationSource.Instance["AppEngine_Note_ValveClosedNone"] +
                                            "\r\n" +
                                            TranslationSource.Instance["AppEngine_Note_ClickValveTwice"];
                                    }
                                }
                            }
                            else
                            {
                                // Valve 2 cuts off right here, so valve 1 is alone on the left and
                                // valves 2 and 3 are on the right with valve 2 inner. The messages
                                // therefore name valves 1 and 2.
                                if (retOG.SwathReductionError || retOG.FlowReductionPercentError)
                                {
                                    if (retOG.SwathReductionError)
                                    {
                                        if (retOG.FlowReductionPercentError)
                                        {
                                            cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorsValve"];
                                            cr.percentGood = false;
                                        }
                                        else
                                        {
                                            cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorSwath"];
                                        }
                                    }
                                    else
                                    {
                                        cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorPercent"];
                                        cr.percentGood = false;
                                    }

                                    cr.resultBrush = "Red";

                                    if (retOG.FlowReductionPercentError)
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValuesPercentXX"], "1", "2",
                                            retOG.FlowReductionPercentTotal.UserValue.ToString(retOG.FlowReductionPercentTotal.FormatSpecifierUser.ToName()), retOG.FlowReductionPercentTotal.ShortUnit) +
                                            "\r\n" +
                                            TranslationSource.Instance["AppEngine_Note_ReductionValuesPercent"] +
                                            "\r\n";
                                    }

                                    if (retOG.SwathReductionError)
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ClosedValveSwathXX"], "1", "2",
                                            (SwathWidth.UserValue - retOG.SwathReductionTotal.UserValue).ToString(retOG.SwathReductionTotal.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                            "\r\n" +
                                            string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValuesSwath"], SwathWidth.UserValue.ToString(SwathWidth.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                            "\r\n";
                                    }
                                }
                                else
                                {
                                    cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_BoomResults"];
                                    cr.resultBrush = "White";

                                    // Valve 2 rules the right side and is checked first, with
                                    // valve 3 then reported irrelevant. Valve 1 on the left is
                                    // named with it when also closed.
                                    if (SimulationValveState[1] == E_BoomValveState.Closed)
                                    {
                                        if (SimulationValveState[0] == E_BoomValveState.Closed)
                                        {
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXX"], "1", "2") +
                                                "\r\n" +
                                                string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantX"], "3") +
                                                "\r\n";
                                        }
                                        else
                                        {
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "2") +
                                                "\r\n" +
                                                string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantX"], "3") +
                                                "\r\n";
                                        }

                                        tempText += StandardSimulationText(retSimulated);
                                    }
                                    else if (SimulationValveState[2] == E_BoomValveState.Closed)
                                    {
                                        // Valve 2 is open, so valve 3 counts on the right, and
                                        // valve 1 is named with it when closed.
                                        if (SimulationValveState[0] == E_BoomValveState.Closed)
                                        {
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXX"], "1", "3") +
                                                "\r\n";
                                        }
                                        else
                                        {
                                            tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "3") +
                                                "\r\n";
                                        }

                                        tempText += StandardSimulationText(retSimulated);
                                    }
                                    else if (SimulationValveState[0] == E_BoomValveState.Closed)
                                    {
                                        // Valves 2 and 3 are open, so only valve 1 on the left is
                                        // closed.
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "1") +
                                            "\r\n";
                                        tempText += StandardSimulationText(retSimulated);
                                    }
                                    else
                                    {
                                        tempText = TranslationSource.Instance["AppEngine_Note_ValveClosedNone"] +
                                            "\r\n" +
                                            TranslationSource.Instance["AppEngine_Note_ClickValveTwice"];
                                    }
                                }
                            }

                            break;
                        case 4:
                            // Four valves are handled as two per side: valves 1 and 2 on the left
                            // with 2 inner, and valves 3 and 4 on the right with 3 inner. The core
                            // throws for any other split. Messages name valves 2 and 3 because
                            // closing those inner valves forms the worst case.
                            if (retOG.SwathReductionError || retOG.FlowReductionPercentError)
                            {
                                if (retOG.SwathReductionError)
                                {
                                    if (retOG.FlowReductionPercentError)
                                    {
                                        cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorsValve"];
                                        cr.percentGood = false;
                                    }
                                    else
                                    {
                                        cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorSwath"];
                                    }
                                }
                                else
                                {
                                    cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_ReductionErrorPercent"];
                                    cr.percentGood = false;
                                }

                                cr.resultBrush = "Red";

                                if (retOG.FlowReductionPercentError)
                                {
                                    tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValuesPercentXX"], "2", "3",
                                        retOG.FlowReductionPercentTotal.UserValue.ToString(retOG.FlowReductionPercentTotal.FormatSpecifierUser.ToName()), retOG.FlowReductionPercentTotal.ShortUnit) +
                                        "\r\n" +
                                        TranslationSource.Instance["AppEngine_Note_ReductionValuesPercent"] +
                                        "\r\n";
                                }

                                if (retOG.SwathReductionError)
                                {
                                    tempText += string.Format(TranslationSource.Instance["AppEngine_Note_ClosedValveSwathXX"], "2", "3",
                                        (SwathWidth.UserValue - retOG.SwathReductionTotal.UserValue).ToString(retOG.SwathReductionTotal.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                        "\r\n" +
                                        string.Format(TranslationSource.Instance["AppEngine_Note_ReductionValuesSwath"], SwathWidth.UserValue.ToString(SwathWidth.FormatSpecifierUser.ToName()), retOG.SwathReductionTotal.ShortUnit) +
                                        "\r\n";
                                }
                            }
                            else
                            {
                                cr.SimulationResultHeaderText = TranslationSource.Instance["AppEngine_Label_BoomResults"];
                                cr.resultBrush = "White";

                                // Each inner valve is checked before its outer partner, since
                                // closing the inner one makes the outer one irrelevant. With valve
                                // 2 closed, valve 1 is irrelevant; if valve 3 is also closed,
                                // valve 4 is irrelevant too, otherwise a closed valve 4 is named
                                // alongside 2.
                                if (SimulationValveState[1] == E_BoomValveState.Closed)
                                {
                                    if (SimulationValveState[2] == E_BoomValveState.Closed)
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXX"], "2", "3") +
                                            "\r\n" +
                                            string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantXX"], "1", "4") +
                                            "\r\n";
                                    }
                                    else if (SimulationValveState[3] == E_BoomValveState.Closed)
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXX"], "2", "4") +
                                            "\r\n" +
                                            string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantX"], "1") +
                                            "\r\n";
                                    }
                                    else
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "2") +
                                            "\r\n" +
                                            string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantX"], "1") +
                                            "\r\n";
                                    }

                                    tempText += StandardSimulationText(retSimulated);
                                }
                                else if (SimulationValveState[2] == E_BoomValveState.Closed)
                                {
                                    // Valve 2 is open here, so valve 1 can count on the left
                                    // alongside closed valve 3, and valve 4 is marked irrelevant.
                                    if (SimulationValveState[0] == E_BoomValveState.Closed)
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXX"], "1", "3") +
                                            "\r\n" +
                                            string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantX"], "4") +
                                            "\r\n";
                                    }
                                    else
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "3") +
                                            "\r\n" +
                                            string.Format(TranslationSource.Instance["AppEngine_Text_ValveIrrelevantX"], "4") +
                                            "\r\n";
                                    }

                                    tempText += StandardSimulationText(retSimulated);
                                }
                                else if (SimulationValveState[3] == E_BoomValveState.Closed)
                                {
                                    // Valves 2 and 3 are open, so outer valve 4 counts on the
                                    // right, and outer valve 1 is named with it if closed.
                                    if (SimulationValveState[0] == E_BoomValveState.Closed)
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXX"], "1", "4") +
                                            "\r\n";
                                    }
                                    else
                                    {
                                        tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "4") +
                                            "\r\n";
                                    }

                                    tempText += StandardSimulationText(retSimulated);
                                }
                                else if (SimulationValveState[0] == E_BoomValveState.Closed)
                                {
                                    // Only valve 1 is closed and all the others are open.
                                    tempText += string.Format(TranslationSource.Instance["AppEngine_Text_ValveClosedXOnly"], "1") +
                                        "\r\n";
                                    tempText += StandardSimulationText(retSimulated);
                                }
                                else
                                {
                                    tempText = TranslationSource.Instance["AppEngine_Note_ValveClosedNone"] +
                                        "\r\n" +
                                        TranslationSource.Instance["AppEngine_Note_ClickValveTwice"];
                                }
                            }
                            break;
                    }

                    // Written once after the switch, so the empty string is kept for valve counts
                    // outside 1 to 4.
                    cr.SimulationResultText = tempText;

                    // The worst-case verdict and the simulated figures travel in this one result.
                    // Status is Okay even when the header reports an error.
                    return new EngineResult
                    {
                        Status = E_EngineResultStatus.Okay,
                        ResultData = cr
                    };
                }
                else
                {
                    // The boom exists but is not controlled by boom valves, so no text or figures
                    // are produced.
                    return new EngineResult();
                }
            }
            else
            {
                return new EngineResult();
            }
        }

        /// <summary>
        /// Calculates worst-case boom valve behavior assuming all valves are closed.
        /// </summary>
        /// <param name="BD">Boom device containing valve profiles.</param>
        /// <param name="SwathWidth">Target swath width.</param>
        /// <returns>Boom calculation results with worst-case valve behavior.</returns>
        private static BoomCalculationResults CalculateBoomValveBehaviorWorstCase(BoomDevice BD, SLDouble SwathWidth)
        {
            // Build valve state list with all valves closed (worst case)
            List<E_BoomValveState> ValveStateList = new List<E_BoomValveState>();
            // One Closed entry per profile gives the core's worst case for each layout. On a side
            // with two valves the inner one rules, so that side's reduction equals the inner
            // valve's percent of the width.
            for (int indexBoomValveProfile = 0; indexBoomValveProfile < BD.BoomValveProfileList.Count; indexBoomValveProfile++)
            {
                ValveStateList.Add(E_BoomValveState.Closed);
            }

            // No warning list is passed, so the core fills one OnCorrect entry per profile.
            return CalculateBoomValveBehaviorWithValves(BD, SwathWidth, ValveStateList);
        }

        /// <summary>
        /// Calculates actual boom valve behavior using real-time I/O and pilot valve inputs.
        /// </summary>
        /// <param name="BD">Boom device containing valve configuration.</param>
        /// <param name="SwathWidth">Target swath width.</param>
        /// <param name="BoomFeedbackCircuitStateList">Current boom feedback circuit states.</param>
        /// <param name="PilotInputCircuitStateList">Current pilot input circuit states.</param>
        /// <param name="SimulationValveState">Simulated valve states if simulation is running, empty if not.</param>
        /// <param name="SimRunning">Indicates if calculation should use normal or simulated mode.</param>
        /// <param name="FalconCommandedStateList">Commanded states for each valve.</param>
        /// <returns>EngineResult containing actual boom calculation results with log state.</returns>
        public static EngineResult CalculateActualBoomValveBehavior(BoomDevice BD, SLDouble SwathWidth, List<E_InputCircuitState> BoomFeedbackCircuitStateList, List<E_InputCircuitState> PilotInputCircuitStateList, List<E_BoomValveState> SimulationValveState, bool SimRunning, List<E_BoomValveState> FalconCommandedStateList)
        {
            // Both lists are filled per valve in the loop below and handed to the core together.
            // The warning list built here is the one the results expose.
            List<E_BoomValveState> ValveStateList = new List<E_BoomValveState>();
            List<E_BoomResponseWarning> BoomResponseWarningList = new List<E_BoomResponseWarning>();

            // The null check comes before any list is read; the lists themselves are not checked.
            // After it, PilotInputCircuitStateList is read at indexes 0 to 3 whatever the valve
            // count, so it needs at least four entries. Any Invalid among those four diverts to
            // the simulation path.
            if (BD == null)
            {
                return new EngineResult();
            }

            //if any pilot input is invalid there is no real behavior to read, so simulate what happens instead
            if (PilotInputCircuitStateList[0] == E_InputCircuitState.Invalid ||
                PilotInputCircuitStateList[1] == E_InputCircuitState.Invalid ||
                PilotInputCircuitStateList[2] == E_InputCircuitState.Invalid ||
                PilotInputCircuitStateList[3] == E_InputCircuitState.Invalid)
            {
                //If Boom ON is doing its thing, we sometimes want to be able to calculate behavior away from real 
                //lived experience. So here, we use the Simulation Valve State List instead of real behavior
                if (SimRunning)
                {
                    // With the simulator running, its valve states replace the hardware readings
                    // entirely. An empty warning list, not null, is passed, so the result carries
                    // no warnings rather than one OnCorrect per valve.
                    if (SimulationValveState.Count > 0)
                    {
                        return new EngineResult()
                        {
                            Status = E_EngineResultStatus.Okay,
                            ResultData = CalculateBoomValveBehaviorWithValves(BD, SwathWidth, SimulationValveState, BoomResponseWarningList)
                        };
                    }
                    else
                    {
                        // SimulatorEmpty tells the caller that the simulator has no valve states.
                        // The data is a fresh default object, not a calculation.
                        return new EngineResult()
                        {
                            Status = E_EngineResultStatus.SimulatorEmpty,
                            ResultData = new BoomCalculationResults()
                        };
                    }
                }
                else
                {
                    // Without the simulator there is no reading to compute from, so a default
                    // EngineResult comes back.
                    return new EngineResult();
                }
            }

            // Each pass reads the feedback, pilot and commanded lists at the profile's index, so
            // each of those lists needs at least one entry per profile.
            for (int indexBoomValveProfile = 0; indexBoomValveProfile < BD.BoomValveProfileList.Count; indexBoomValveProfile++)
            {
                // PilotBoomValveControl selects the decision table. A setting other than None or
                // OtherPilotInput matches no case and adds nothing for that valve.
                switch (BD.PilotBoomValveControl) //boom valves can either be controlled pilot pressure and fallback pressure [falcon], or solenoid + fallback pressure
                {
                    // With no pilot control the state comes from the feedback circuit alone, and
                    // the warning compares it with the commanded state.
                    case E_PilotBoomValveControl.None:
                        //set inputs (what we logically WOULD be sending)
                        switch (BD.BoomFeedbackFlowingCondition2)
                        {
                            // BoomFeedbackFlowingCondition2 says which feedback reading means
                            // flow. With Closed, an On reading is taken as an open valve and Off
                            // as a closed one.
                            case E_BoomFeedbackFlowingCondition.Closed:
                                switch (BoomFeedbackCircuitStateList[indexBoomValveProfile])
                                {
                                    case E_InputCircuitState.On:
                                        // Feedback shows flow, so the valve is recorded Open. For
                                        // the two cut-off circuit settings the warning is
                                        // OffCorrect when the command was Closed and OnCorrect
                                        // otherwise; with TwoSolenoids it is
                                        // CowboyValveControlMethod.
                                        ValveStateList.Add(E_BoomValveState.Open);

                                        switch (BD.FalconBoomValveCircuitSetting)
                                        {
                                            case E_FalconBoomValveCircuitSetting.ValveClosedToCutsOff:
                                            case E_FalconBoomValveCircuitSetting.ValveOpenToCutsOff:
                                                BoomResponseWarningList.Add(FalconCommandedStateList[indexBoomValveProfile] == E_BoomValveState.Closed ? E_BoomResponseWarning.OffCorrect : E_BoomResponseWarning.OnCorrect);
                                                break;
                                            case E_FalconBoomValveCircuitSetting.TwoSolenoids:
                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CowboyValveControlMethod);
                                                break;
                                        }

                                        break;
                                    case E_InputCircuitState.Off:
                                        // Feedback shows no flow. For the cut-off settings the
                                        // valve is Closed, and the warning is OnCorrect for a
                                        // Closed command and OffUnexpectedLockBoom for any other.
                                        // TwoSolenoids still records Open with
                                        // CowboyValveControlMethod.
                                        switch (BD.FalconBoomValveCircuitSetting)
                                        {
                                            case E_FalconBoomValveCircuitSetting.ValveClosedToCutsOff:
                                            case E_FalconBoomValveCircuitSetting.ValveOpenToCutsOff:
                                                ValveStateList.Add(E_BoomValveState.Closed);
                                                BoomResponseWarningList.Add(FalconCommandedStateList[indexBoomValveProfile] == E_BoomValveState.Closed ? E_BoomResponseWarning.OnCorrect : E_BoomResponseWarning.OffUnexpectedLockBoom);
                                                break;
                                            case E_FalconBoomValveCircuitSetting.TwoSolenoids:
                                                ValveStateList.Add(E_BoomValveState.Open);
                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CowboyValveControlMethod);
                                                break;
                                        }
                                        break;
                                }
                                break;
                            // With Open as the flowing condition the readings swap meaning: On
                            // means no flow and Off means flow. Each outcome then gets the same
                            // warning rules as above.
                            case E_BoomFeedbackFlowingCondition.Open:
                                switch (BoomFeedbackCircuitStateList[indexBoomValveProfile])
                                {
                                    case E_InputCircuitState.On:
                                        switch (BD.FalconBoomValveCircuitSetting)
                                        {
                                            case E_FalconBoomValveCircuitSetting.ValveClosedToCutsOff:
                                            case E_FalconBoomValveCircuitSetting.ValveOpenToCutsOff:
                                                ValveStateList.Add(E_BoomValveState.Closed);
                                                BoomResponseWarningList.Add(FalconCommandedStateList[indexBoomValveProfile] == E_BoomValveState.Closed ? E_BoomResponseWarning.OnCorrect : E_BoomResponseWarning.OffUnexpectedLockBoom);
                                                break;
                                            case E_FalconBoomValveCircuitSetting.TwoSolenoids:
                                                ValveStateList.Add(E_BoomValveState.Open);
                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CowboyValveControlMethod);
                                                break;
                                        }

                                        break;
                                    case E_InputCircuitState.Off:
                                        ValveStateList.Add(E_BoomValveState.Open);

                                        switch (BD.FalconBoomValveCircuitSetting)
                                        {
                                            case E_FalconBoomValveCircuitSetting.ValveClosedToCutsOff:
                                            case E_FalconBoomValveCircuitSetting.ValveOpenToCutsOff:
                                                BoomResponseWarningList.Add(FalconCommandedStateList[indexBoomValveProfile] == E_BoomValveState.Closed ? E_BoomResponseWarning.OffCorrect : E_BoomResponseWarning.OnCorrect);
                                                break;
                                            case E_FalconBoomValveCircuitSetting.TwoSolenoids:
                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CowboyValveControlMethod);
                                                break;
                                        }
                                        break;
                                }
                                break;
                            // With an Invalid flowing condition the feedback reading is not used.
                            // For the cut-off settings the commanded state becomes the valve state
                            // with OnCorrect; TwoSolenoids records Open with
                            // CowboyValveControlMethod.
                            case E_BoomFeedbackFlowingCondition.Invalid:
                                switch (BD.FalconBoomValveCircuitSetting)
                                {
                                    case E_FalconBoomValveCircuitSetting.ValveClosedToCutsOff:
                                    case E_FalconBoomValveCircuitSetting.ValveOpenToCutsOff:
                                        ValveStateList.Add(FalconCommandedStateList[indexBoomValveProfile]);
                                        BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                        break;
                                    case E_FalconBoomValveCircuitSetting.TwoSolenoids:
                                        ValveStateList.Add(E_BoomValveState.Open);
                                        BoomResponseWarningList.Add(E_BoomResponseWarning.CowboyValveControlMethod);
                                        break;
                                }
                                break;
                        }
                        break;

                    case E_PilotBoomValveControl.OtherPilotInput:
                        // With a pilot input, the warning also depends on the pilot circuit
                        // reading for that valve. How that reading counts depends on whether a
                        // high or a low pilot input commands the valve closed.
                        switch (BD.PilotBoomValveInput) //respond to pilot pressure accordingly
                        {
                            //if the valve is supposed to be shut by pilot
                            case E_PilotBoomValveInput.HighInputCommandingValveClose:
                                // The feedback reading rule is the same as in the no-pilot table:
                                // with Closed as the flowing condition, On means the valve is
                                // open.
                                switch (BD.BoomFeedbackFlowingCondition2)
                                {
                                    case E_BoomFeedbackFlowingCondition.Closed:
                                        switch (BoomFeedbackCircuitStateList[indexBoomValveProfile])
                                        {
                                            case E_InputCircuitState.On:
                                                // Feedback shows the valve open. With a Closed
                                                // command, an On pilot gives OffCorrect and an Off
                                                // pilot gives ExpectedToCutOff. With an Open
                                                // command, an On pilot gives OnCorrect and an Off
                                                // pilot gives CheckInjector. Pilot states other than
                                                // On or Off add no warning.
                                                ValveStateList.Add(E_BoomValveState.Open);
                                                switch (FalconCommandedStateList[indexBoomValveProfile])
                                                {
                                                    case E_BoomValveState.Closed:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OffCorrect);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.ExpectedToCutOff);
                                                                break;
                                                        }
                                                        break;
                                                    case E_BoomValveState.Open:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CheckInjector);
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;
                                            case E_InputCircuitState.Off:
                                                // Feedback shows the valve closed. A Closed command
                                                // gives OnCorrect. An Open command gives OnCorrect
                                                // with the pilot On and CheckPilotValveControl with
                                                // it Off.
                                                ValveStateList.Add(E_BoomValveState.Closed);
                                                switch (FalconCommandedStateList[indexBoomValveProfile])
                                                {
                                                    case E_BoomValveState.Closed:
                                                        BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                        break;
                                                    case E_BoomValveState.Open:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CheckPilotValveControl);
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;
                                        }
                                        break;
                                    // Readings swap for the Open flowing condition. Each outcome
                                    // then follows the same pilot and command table as the Closed
                                    // condition above.
                                    case E_BoomFeedbackFlowingCondition.Open:
                                        switch (BoomFeedbackCircuitStateList[indexBoomValveProfile])
                                        {
                                            case E_InputCircuitState.On:
                                                ValveStateList.Add(E_BoomValveState.Closed);
                                                switch (FalconCommandedStateList[indexBoomValveProfile])
                                                {
                                                    case E_BoomValveState.Closed:
                                                        BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                        break;
                                                    case E_BoomValveState.Open:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CheckPilotValveControl);
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;
                                            case E_InputCircuitState.Off:
                                                ValveStateList.Add(E_BoomValveState.Open);
                                                switch (FalconCommandedStateList[indexBoomValveProfile])
                                                {
                                                    case E_BoomValveState.Closed:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OffCorrect);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.ExpectedToCutOff);
                                                                break;
                                                        }
                                                        break;
                                                    case E_BoomValveState.Open:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CheckInjector);
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;
                                        }
                                        break;
                                    case E_BoomFeedbackFlowingCondition.Invalid:
                                        // With an Invalid flowing condition the feedback is
                                        // ignored and the warning is OnCorrect. The state is
                                        // inferred: a Closed command gives Closed, while an Open
                                        // command gives Open with the pilot On and Closed with it
                                        // Off.
                                        BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);

                                        switch (FalconCommandedStateList[indexBoomValveProfile])
                                        {
                                            case E_BoomValveState.Closed:
                                                ValveStateList.Add(E_BoomValveState.Closed);
                                                break;
                                            case E_BoomValveState.Open:
                                                switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                {
                                                    case E_InputCircuitState.On:
                                                        ValveStateList.Add(E_BoomValveState.Open);
                                                        break;
                                                    case E_InputCircuitState.Off:
                                                        ValveStateList.Add(E_BoomValveState.Closed);
                                                        break;
                                                }
                                                break;
                                        }
                                        break;
                                }
                                break;
                            //if the valve is supposed to be shut by fallback
                            case E_PilotBoomValveInput.LowInputCommandingValveClose:
                                // With a low pilot input commanding close, the pilot reading flips
                                // for the open-valve outcomes: On and Off swap their warnings
                                // compared with the high-input table. The closed-valve outcomes
                                // are the same as there.
                                switch (BD.BoomFeedbackFlowingCondition2)
                                {
                                    case E_BoomFeedbackFlowingCondition.Closed:
                                        switch (BoomFeedbackCircuitStateList[indexBoomValveProfile])
                                        {
                                            case E_InputCircuitState.On:
                                                ValveStateList.Add(E_BoomValveState.Open);
                                                switch (FalconCommandedStateList[indexBoomValveProfile])
                                                {
                                                    case E_BoomValveState.Closed:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.ExpectedToCutOff);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OffCorrect);
                                                                break;
                                                        }
                                                        break;
                                                    case E_BoomValveState.Open:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CheckInjector);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;
                                            case E_InputCircuitState.Off:
                                                ValveStateList.Add(E_BoomValveState.Closed);
                                                switch (FalconCommandedStateList[indexBoomValveProfile])
                                                {
                                                    case E_BoomValveState.Closed:
                                                        BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                        break;
                                                    case E_BoomValveState.Open:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CheckPilotValveControl);
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;
                                        }
                                        break;
                                    case E_BoomFeedbackFlowingCondition.Open:
                                        switch (BoomFeedbackCircuitStateList[indexBoomValveProfile])
                                        {
                                            case E_InputCircuitState.On:
                                                ValveStateList.Add(E_BoomValveState.Closed);
                                                switch (FalconCommandedStateList[indexBoomValveProfile])
                                                {
                                                    case E_BoomValveState.Closed:
                                                        BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                        break;
                                                    case E_BoomValveState.Open:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CheckPilotValveControl);
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;
                                            case E_InputCircuitState.Off:
                                                ValveStateList.Add(E_BoomValveState.Open);
                                                switch (FalconCommandedStateList[indexBoomValveProfile])
                                                {
                                                    case E_BoomValveState.Closed:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.ExpectedToCutOff);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OffCorrect);
                                                                break;
                                                        }
                                                        break;
                                                    case E_BoomValveState.Open:
                                                        switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                        {
                                                            case E_InputCircuitState.On:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.CheckInjector);
                                                                break;
                                                            case E_InputCircuitState.Off:
                                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;
                                        }
                                        break;
                                    case E_BoomFeedbackFlowingCondition.Invalid:
                                        // The feedback is ignored here too. With an Open command
                                        // the inferred state is the reverse of the high-input
                                        // table: pilot On gives Closed and pilot Off gives Open.
                                        BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);

                                        switch (FalconCommandedStateList[indexBoomValveProfile])
                                        {
                                            case E_BoomValveState.Closed:
                                                ValveStateList.Add(E_BoomValveState.Closed);
                                                break;
                                            case E_BoomValveState.Open:
                                                switch (PilotInputCircuitStateList[indexBoomValveProfile])
                                                {
                                                    case E_InputCircuitState.On:
                                                        ValveStateList.Add(E_BoomValveState.Closed);
                                                        break;
                                                    case E_InputCircuitState.Off:
                                                        ValveStateList.Add(E_BoomValveState.Open);
                                                        break;
                                                }
                                                break;
                                        }
                                        break;
                                }
                                break;
                            case E_PilotBoomValveInput.None:
                                // No pilot input is configured, so the pilot reading is not
                                // consulted. Warnings depend only on the command and the circuit
                                // setting, and in this branch TwoSolenoids gives OnCorrect rather
                                // than CowboyValveControlMethod.
                                switch (BD.BoomFeedbackFlowingCondition2)
                                {
                                    case E_BoomFeedbackFlowingCondition.Closed:
                                        switch (BoomFeedbackCircuitStateList[indexBoomValveProfile])
                                        {
                                            case E_InputCircuitState.On:
                                                // Feedback shows the valve open. For the cut-off
                                                // settings the warning is OffCorrect if the valve
                                                // was commanded Closed and OnCorrect otherwise.
                                                ValveStateList.Add(E_BoomValveState.Open);
                                                switch (BD.FalconBoomValveCircuitSetting)
                                                {
                                                    case E_FalconBoomValveCircuitSetting.ValveClosedToCutsOff:
                                                    case E_FalconBoomValveCircuitSetting.ValveOpenToCutsOff:
                                                        BoomResponseWarningList.Add(FalconCommandedStateList[indexBoomValveProfile] == E_BoomValveState.Closed ? E_BoomResponseWarning.OffCorrect : E_BoomResponseWarning.OnCorrect);
                                                        break;
                                                    case E_FalconBoomValveCircuitSetting.TwoSolenoids:
                                                        BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                        break;
                                                }
                                                break;
                                            case E_InputCircuitState.Off:
                                                // Feedback shows the valve closed, and OnCorrect is
                                                // recorded whatever was commanded.
                                                ValveStateList.Add(E_BoomValveState.Closed);
                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                break;
                                        }
                                        break;
                                    case E_BoomFeedbackFlowingCondition.Open:
                                        switch (BoomFeedbackCircuitStateList[indexBoomValveProfile])
                                        {
                                            case E_InputCircuitState.On:
                                                // With the Open flowing condition, On now means the
                                                // valve is closed, which is recorded with OnCorrect.
                                                ValveStateList.Add(E_BoomValveState.Closed);
                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                break;
                                            case E_InputCircuitState.Off:
                                                ValveStateList.Add(E_BoomValveState.Open);
                                                switch (BD.FalconBoomValveCircuitSetting)
                                                {
                                                    case E_FalconBoomValveCircuitSetting.ValveClosedToCutsOff:
                                                    case E_FalconBoomValveCircuitSetting.ValveOpenToCutsOff:
                                                        BoomResponseWarningList.Add(FalconCommandedStateList[indexBoomValveProfile] == E_BoomValveState.Closed ? E_BoomResponseWarning.OffCorrect : E_BoomResponseWarning.OnCorrect);
                                                        break;
                                                    case E_FalconBoomValveCircuitSetting.TwoSolenoids:
                                                        BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                        break;
                                                }
                                                break;
                                        }
                                        break;
                                    case E_BoomFeedbackFlowingCondition.Invalid:
                                        BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                        // Both circuit settings take the commanded state as the
                                        // valve state here, without reading the feedback.
                                        switch (BD.FalconBoomValveCircuitSetting)
                                        {
                                            case E_FalconBoomValveCircuitSetting.ValveClosedToCutsOff:
                                            case E_FalconBoomValveCircuitSetting.ValveOpenToCutsOff:
                                                ValveStateList.Add(FalconCommandedStateList[indexBoomValveProfile]);
                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                break;
                                            case E_FalconBoomValveCircuitSetting.TwoSolenoids:
                                                ValveStateList.Add(FalconCommandedStateList[indexBoomValveProfile]);
                                                BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                                                break;
                                        }
                                        break;
                                }
                                break;
                        }
                        break;
                }
            }

            //when sim is going, we make it obvious that forcing the appropriate boom section should be closed.
            if (SimRunning && SimulationValveState.Count >= BD.BoomValveProfileList.Count)
            {
                // This pass runs only when the simulator list has an entry for every profile; a
                // shorter list skips it entirely. Example: reading Open with simulator Closed ends
                // Closed, and reading Closed with simulator Open stays Closed. So the simulator
                // can only add closures.
                for (int indexBoomValveProfile = 0; indexBoomValveProfile < BD.BoomValveProfileList.Count; indexBoomValveProfile++)
                {
                    // If either the current state OR the simulation state is Closed,
                    // set the valve to Closed. This allows the simulation to override
                    // individual valve states while preserving valve state when not
                    // overridden by simulation (where SimulationValveState remains Open).
                    if (ValveStateList[indexBoomValveProfile] == E_BoomValveState.Closed ||
                        SimulationValveState[indexBoomValveProfile] == E_BoomValveState.Closed)
                    {
                        // Set the simulated valve to Closed.
                        ValveStateList[indexBoomValveProfile] = E_BoomValveState.Closed;
                    }
                }
            }


            // An empty list means no valve state was derived, for example when there are no
            // profiles. The core is then not called.
            if (ValveStateList.Count > 0)
            {
                // The derived warnings are passed through, so the result's BoomResponseWarningList
                // is this list, not a fresh list of OnCorrect entries.
                return new EngineResult
                {
                    Status = E_EngineResultStatus.Okay,
                    ResultData = CalculateBoomValveBehaviorWithValves(BD, SwathWidth, ValveStateList, BoomResponseWarningList)
                };
            }
            else
            {
                // The same status is returned on the simulator path when its list is empty, so
                // SimulatorEmpty covers both cases.
                return new EngineResult
                    {
                        Status = E_EngineResultStatus.SimulatorEmpty,
                        ResultData = new BoomCalculationResults()
                    };
            }
        }
        /// <summary>
        /// Encodes boom log valve state into a single unsigned integer bit flag.
        /// </summary>
        /// <param name="Valve0">State of valve 0 (first valve).</param>
        /// <param name="Valve1">State of valve 1 (second valve).</param>
        /// <param name="Valve2">State of valve 2 (third valve).</param>
        /// <param name="Valve3">State of valve 3 (fourth valve).</param>
        /// <returns>Bit flag encoded as uint32 for logging.</returns>
        private static uint BoomLogValveState(E_BoomLogValveState Valve0, E_BoomLogValveState Valve1, E_BoomLogValveState Valve2, E_BoomLogValveState Valve3)
        {
            // Packs four valve states into the low four bits, valve 0 in bit 0 up to valve 3 in
            // bit 3. Each state's underlying value must be 0 or 1 for the bits to stay apart; a
            // larger value would spill into the next bit. Example with values 1, 0, 1, 1: 1 | 0 |
            // 4 | 8 = 13.
            uint TempValue = 0;
            TempValue = (byte)Valve0;
            TempValue = TempValue | ((uint)Valve1 << 1);
            TempValue = TempValue | ((uint)Valve2 << 2);
            TempValue = TempValue | ((uint)Valve3 << 3);

            return TempValue;
        }

        /// <summary>
        /// Encodes active boom section state into a single unsigned integer bit flag.
        /// </summary>
        /// <param name="SectionFarLeft">State of far left section.</param>
        /// <param name="SectionMiddleLeft">State of middle left section.</param>
        /// <param name="SectionCenter">State of center section.</param>
        /// <param name="SectionMiddleRight">State of middle right section.</param>
        /// <param name="SectionFarRight">State of far right section.</param>
        /// <returns>Bit flag encoded as uint32 for logging.</returns>
        private static uint BoomLogActiveBoomSection(E_BoomLogActiveBoomSection SectionFarLeft, E_BoomLogActiveBoomSection SectionMiddleLeft, E_BoomLogActiveBoomSection SectionCenter, E_BoomLogActiveBoomSection SectionMiddleRight, E_BoomLogActiveBoomSection SectionFarRight)
        {
            // Uses the same packing for five section states, far left in bit 0 through far right
            // in bit 4. Example with values 0, 1, 1, 1, 0: 0 | 2 | 4 | 8 | 0 = 14.
            uint TempValue = 0;
            TempValue = (byte)SectionFarLeft;
            TempValue = TempValue | ((uint)SectionMiddleLeft << 1);
            TempValue = TempValue | ((uint)SectionCenter << 2);
            TempValue = TempValue | ((uint)SectionMiddleRight << 3);
            TempValue = TempValue | ((uint)SectionFarRight << 4);

            return TempValue;
        }

        /// <summary>
        /// Core boom valve calculation algorithm that performs swath reduction and flow calculations.
        /// Handles 1-4 boom valves with various cut-off directions.
        /// Determines left/right valve assignments from BD.BoomValveProfileList[indexBoomValveProfile].CutsOffDirection, 
        /// enabling swath shift calculation and boom section logging.
        /// </summary>
        /// <param name="BD">Boom device with valve profiles and cut-off field settings.</param>
        /// <param name="SwathWidth">Nominal swath width in user units.</param>
        /// <param name="ValveStateList">Open/close state for each valve (index corresponds to valve profile index).</param>
        /// <param name="WarningList">Optional warnings for valve response conflicts (null for worst-case).</param>
        /// <returns>Boom calculation results including swath reduction, flow reduction percentages, and boom log state.</returns>
        private static BoomCalculationResults CalculateBoomValveBehaviorWithValves(BoomDevice BD, SLDouble SwathWidth, List<E_BoomValveState> ValveStateList, List<E_BoomResponseWarning> WarningList = null)
        {
            BoomCalculationResults bcr = new BoomCalculationResults();
            bcr.ValveStateList = ValveStateList;

            // BoomLog is filled field by field by the layout case below and attached to the result
            // at the end. For valve counts outside 1 to 4 it stays as constructed.
            BoomLogState BoomLog = new BoomLogState(false);

            //Create the BoomResponseWarningList, or set if to be the one provided.
            if (WarningList == null)
            {
                // Without a caller warning list, one OnCorrect is made per profile, so worst-case
                // and simulation runs report no conflicts.
                bcr.BoomResponseWarningList = new List<E_BoomResponseWarning>();

                for (int indexBoomValveProfile = 0; indexBoomValveProfile < BD.BoomValveProfileList.Count; indexBoomValveProfile++)
                {
                    bcr.BoomResponseWarningList.Add(E_BoomResponseWarning.OnCorrect);
                }
            }
            else
            {
                // A caller's list is used as given, including an empty one, so its length need not
                // match the profile count.
                bcr.BoomResponseWarningList = WarningList;
            }

            // Each layout sets the left and right flow-percent and swath reductions plus the five
            // logged section widths and the packed states. Only counts 1 to 4 match; any other
            // count leaves the reductions at their initial values before the totals are computed.
            switch (BD.BoomValveProfileList.Count)
            {
                case 1:
                    #region "1 Boom valve"
                    // A single valve cuts off one side only, so the other side's reductions are
                    // set to zero before the valve state is read.
                    switch (BD.BoomValveProfileList[0].CutsOffDirection)
                    {
                        case E_BoomValveCutsOff.Left:
                            bcr.FlowReductionPercentRight.Value = 0.0;
                            bcr.SwathReductionRight.Value = 0.0;
                            // Every layout in this method logs five sections, whatever the valve
                            // count; sections a layout does not use are written with zero width.
                            BoomLog.BoomSections = 5;
                            // Section widths are the width in Value units times the percent,
                            // scaled by 1000 and truncated to uint. Example: width 60 and 20
                            // percent give FarLeft 0.2 × 60 × 1000 = 12000 and Center (60 − 12) ×
                            // 1000 = 48000. The middle sections are zero because one valve splits
                            // the boom in two.
                            BoomLog.FarLeftSection = (uint)(BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            BoomLog.MiddleLeftSection = 0;
                            BoomLog.CenterSection = (uint)((SwathWidth.Value - (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value)) * 1000.0);
                            BoomLog.MiddleRightSection = 0;
                            BoomLog.FarRightSection = 0;

                            switch (ValveStateList[0])
                            {
                                // Open valve: nothing is cut on the left, every section is active
                                // and every logged valve is open.
                                case E_BoomValveState.Open:
                                    bcr.FlowReductionPercentLeft.Value = 0.0;
                                    bcr.SwathReductionLeft.Value = 0.0;
                                    BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active);
                                    BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open);
                                    break;
                                case E_BoomValveState.Closed:
                                    // Closed valve: the flow reduction is the profile's
                                    // ShutsOffFlowPercent as it stands, while the swath reduction
                                    // is its percent of the width, so 20 percent of 60 gives 12.
                                    // Only the far-left section and logged bit 0 turn off.
                                    bcr.FlowReductionPercentLeft.Value = BD.BoomValveProfileList[0].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionLeft.Value = (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Inactive, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active);
                                    BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Closed, E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open);
                                    break;
                            }
                            break;
                        case E_BoomValveCutsOff.Right:
                            // A right-side valve is the mirror image: its cut-off part is logged
                            // as FarRight, and when closed it turns off only the far-right section
                            // and logged bit 3.
                            bcr.FlowReductionPercentLeft.Value = 0.0;
                            bcr.SwathReductionLeft.Value = 0.0;
                            BoomLog.BoomSections = 5;
                            BoomLog.FarLeftSection = 0;
                            BoomLog.MiddleLeftSection = 0;
                            BoomLog.CenterSection = (uint)((SwathWidth.Value - (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value)) * 1000.0);
                            BoomLog.MiddleRightSection = 0;
                            BoomLog.FarRightSection = (uint)(BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            switch (ValveStateList[0])
                            {
                                case E_BoomValveState.Open:
                                    bcr.FlowReductionPercentRight.Value = 0.0;
                                    bcr.SwathReductionRight.Value = 0.0;
                                    BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active);
                                    BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open);
                                    break;
                                case E_BoomValveState.Closed:
                                    bcr.FlowReductionPercentRight.Value = BD.BoomValveProfileList[0].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionRight.Value = (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Inactive);
                                    BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Closed);
                                    break;
                            }
                            break;
                    }
                    break;
                #endregion
                case 2:
                    #region "2 Boom Valves"
                    // GetIndexOfFirstRightValve gives 0 when the first valve cuts off right, 1 for
                    // left then right, and 2 when neither cuts off right. These three values cover
                    // every two-valve layout.
                    switch (GetIndexOfFirstRightValve(BD))
                    {
                        // Both valves are handled as right-side valves. Valve 0's percent spans
                        // MiddleRight plus FarRight, and valve 1's spans FarRight alone, since
                        // MiddleRight is their difference. Example: width 60 with percents 30 and
                        // 10 gives Center 42000, MiddleRight 12000 and FarRight 6000.
                        case 0:
                            BoomLog.BoomSections = 5;
                            BoomLog.FarLeftSection = 0;
                            BoomLog.MiddleLeftSection = 0;
                            BoomLog.CenterSection = (uint)((SwathWidth.Value - (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value)) * 1000.0);
                            BoomLog.MiddleRightSection = (uint)(((BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value - BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value) / 100.0 * SwathWidth.Value) * 1000.0);
                            BoomLog.FarRightSection = (uint)(BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            // Valve 0 is the inner valve. When it is closed its reduction is used
                            // and valve 1 is not read, since both right sections are off either
                            // way; only with valve 0 open does valve 1 matter.
                            switch (ValveStateList[0])
                            {
                                case E_BoomValveState.Open:
                                    switch (ValveStateList[1])
                                    {
                                        case E_BoomValveState.Open:
                                            bcr.FlowReductionPercentRight.Value = 0.0;
                                            bcr.SwathReductionRight.Value = 0.0;
                                            bcr.FlowReductionPercentLeft.Value = 0.0;
                                            bcr.SwathReductionLeft.Value = 0.0;
                                            BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active);
                                            BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open);
                                            break;
                                        case E_BoomValveState.Closed:
                                            // Only the outer valve is closed, so the reduction is
                                            // valve 1's and only FarRight and logged bit 3 turn
                                            // off. With 10 percent of 60 the right reduction is 6.
                                            bcr.FlowReductionPercentRight.Value = BD.BoomValveProfileList[1].ShutsOffFlowPercent.Value;
                                            bcr.SwathReductionRight.Value = (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                            bcr.FlowReductionPercentLeft.Value = 0.0;
                                            bcr.SwathReductionLeft.Value = 0.0;
                                            BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Inactive);
                                            BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Closed);
                                            break;
                                    }
                                    break;
                                case E_BoomValveState.Closed:
                                    // The inner valve is closed, so valve 0's figures are used and
                                    // both right sections plus logged bits 2 and 3 turn off. With
                                    // 30 percent of 60 the reduction is 18.
                                    bcr.FlowReductionPercentRight.Value = BD.BoomValveProfileList[0].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionRight.Value = (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    bcr.FlowReductionPercentLeft.Value = 0.0;
                                    bcr.SwathReductionLeft.Value = 0.0;
                                    BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Inactive, E_BoomLogActiveBoomSection.Inactive);
                                    BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Closed, E_BoomLogValveState.Closed);
                                    break;
                            }
                            break;
                        // Each side has one valve, so the centre is the width minus both cut-off
                        // parts and the middle sections are zero. Example: width 60 with 20 and 10
                        // percent gives FarLeft 12000, Center 42000 and FarRight 6000.
                        case 1: //Valve A shuts off left, valve B cuts off right
                            BoomLog.BoomSections = 5;
                            BoomLog.FarLeftSection = (uint)(BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            BoomLog.MiddleLeftSection = 0;
                            BoomLog.CenterSection = (uint)((SwathWidth.Value - (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value) - (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value)) * 1000.0);
                            BoomLog.MiddleRightSection = 0;
                            BoomLog.FarRightSection = (uint)(BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            // The two sides are independent, so each valve's state sets only its
                            // own side's reductions.
                            switch (ValveStateList[0])
                            {
                                case E_BoomValveState.Open:
                                    bcr.FlowReductionPercentLeft.Value = 0.0;
                                    bcr.SwathReductionLeft.Value = 0.0;
                                    break;
                                case E_BoomValveState.Closed:
                                    bcr.FlowReductionPercentLeft.Value = BD.BoomValveProfileList[0].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionLeft.Value = (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    break;
                            }
                            switch (ValveStateList[1])
                            {
                                case E_BoomValveState.Open:
                                    bcr.FlowReductionPercentRight.Value = 0.0;
                                    bcr.SwathReductionRight.Value = 0.0;
                                    break;
                                case E_BoomValveState.Closed:
                                    bcr.FlowReductionPercentRight.Value = BD.BoomValveProfileList[1].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionRight.Value = (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    break;
                            }
                            // Section and valve bits follow the two valves directly: valve 0
                            // drives the far-left section and bit 0, valve 1 drives the far-right
                            // section and bit 3. The inner sections and bits stay on.
                            BoomLog.ActiveBoomSections = BoomLogActiveBoomSection((ValveStateList[0] == E_BoomValveState.Open ? E_BoomLogActiveBoomSection.Active : E_BoomLogActiveBoomSection.Inactive), E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, (ValveStateList[1] == E_BoomValveState.Open ? E_BoomLogActiveBoomSection.Active : E_BoomLogActiveBoomSection.Inactive));
                            BoomLog.BoomValveStates = BoomLogValveState((ValveStateList[0] == E_BoomValveState.Open ? E_BoomLogValveState.Open : E_BoomLogValveState.Closed), E_BoomLogValveState.Open, E_BoomLogValveState.Open, (ValveStateList[1] == E_BoomValveState.Open ? E_BoomLogValveState.Open : E_BoomLogValveState.Closed));
                            break;
                        // Both valves cut off left. Valve 1's percent covers FarLeft plus
                        // MiddleLeft and valve 0's covers only FarLeft, the reverse order of the
                        // both-right layout. Example: width 60 with percents 10 and 30 gives
                        // FarLeft 6000, MiddleLeft 12000 and Center 42000.
                        case 2:
                            BoomLog.BoomSections = 5;
                            BoomLog.FarLeftSection = (uint)(BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            BoomLog.MiddleLeftSection = (uint)(((BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value - BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value) / 100.0 * SwathWidth.Value) * 1000.0);
                            BoomLog.CenterSection = (uint)((SwathWidth.Value - (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value)) * 1000.0);
                            BoomLog.MiddleRightSection = 0;
                            BoomLog.FarRightSection = 0;
                            // Valve 1 is the inner left valve and is read first. When it is closed
                            // its reduction is used and valve 0 is ignored.
                            switch (ValveStateList[1])
                            {
                                case E_BoomValveState.Open:
                                    switch (ValveStateList[0])
                                    {
                                        case E_BoomValveState.Open:
                                            bcr.FlowReductionPercentRight.Value = 0.0;
                                            bcr.SwathReductionRight.Value = 0.0;
                                            bcr.FlowReductionPercentLeft.Value = 0.0;
                                            bcr.SwathReductionLeft.Value = 0.0;
                                            BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active);
                                            BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open);
                                            break;
                                        case E_BoomValveState.Closed:
                                            bcr.FlowReductionPercentRight.Value = 0.0;
                                            bcr.SwathReductionRight.Value = 0.0;
                                            bcr.FlowReductionPercentLeft.Value = BD.BoomValveProfileList[0].ShutsOffFlowPercent.Value;
                                            bcr.SwathReductionLeft.Value = (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                            BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Inactive, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active);
                                            BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Closed, E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open);
                                            break;
                                    }
                                    break;
                                case E_BoomValveState.Closed:
                                    bcr.FlowReductionPercentRight.Value = 0.0;
                                    bcr.SwathReductionRight.Value = 0.0;
                                    bcr.FlowReductionPercentLeft.Value = BD.BoomValveProfileList[1].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionLeft.Value = (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Inactive, E_BoomLogActiveBoomSection.Inactive, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active);
                                    BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Closed, E_BoomLogValveState.Closed, E_BoomLogValveState.Open, E_BoomLogValveState.Open);
                                    break;
                            }
                            break;
                    }
                    break;
                #endregion
                case 3:
                    #region "3 Boom Valves"
                    // Three valves must split one and two across the sides. An index of 0 or 3
                    // means all three are on one side and throws a plain Exception, which none of
                    // this class's callers catch.
                    switch (GetIndexOfFirstRightValve(BD))
                    {
                        case 0: //Valve A cuts off right, valve B cuts off right, valve C cuts off right -- shouldn't happen
                        case 3: //Valve A shuts off left, valve B shuts off left, valve C shuts off left-- shouldn't happen
                            throw new Exception("should never have more than 2 on a side");
                        // One left valve and two right valves, with valve 1 as the inner right
                        // one. Example: width 60 with percents 10, 30 and 10 gives FarLeft 6000,
                        // Center (60 − 18 − 6) × 1000 = 36000, MiddleRight 12000 and FarRight
                        // 6000.
                        case 1: //Valve A shuts off left, valve B cuts off right, valve C cuts off right
                            BoomLog.BoomSections = 5;
                            BoomLog.FarLeftSection = (uint)(BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            BoomLog.MiddleLeftSection = 0;
                            BoomLog.CenterSection = (uint)((SwathWidth.Value - (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value) - (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value)) * 1000.0);
                            BoomLog.MiddleRightSection = (uint)(((BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value - BD.BoomValveProfileList[2].ReducesSwathbyPercent.Value) / 100.0 * SwathWidth.Value) * 1000.0);
                            BoomLog.FarRightSection = (uint)(BD.BoomValveProfileList[2].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            // The left valve is handled on its own. The right pair then follows
                            // the inner-first rule of the two-valve right layout.
                            switch (ValveStateList[0])
                            {
                                case E_BoomValveState.Open:
                                    bcr.FlowReductionPercentLeft.Value = 0.0;
                                    bcr.SwathReductionLeft.Value = 0.0;
                                    break;
                                case E_BoomValveState.Closed:
                                    bcr.FlowReductionPercentLeft.Value = BD.BoomValveProfileList[0].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionLeft.Value = (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    break;
                            }
                            switch (ValveStateList[1])
                            {
                                case E_BoomValveState.Open:
                                    switch (ValveStateList[2])
                                    {
                                        case E_BoomValveState.Open:
                                            bcr.FlowReductionPercentRight.Value = 0.0;
                                            bcr.SwathReductionRight.Value = 0.0;
                                            // Valve 0's state sets bit 0 and the far-left section
                                            // in every right-side outcome, so the log covers both
                                            // sides.
                                            BoomLog.ActiveBoomSections = BoomLogActiveBoomSection((ValveStateList[0] == E_BoomValveState.Open ? E_BoomLogActiveBoomSection.Active : E_BoomLogActiveBoomSection.Inactive), E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active);
                                            BoomLog.BoomValveStates = BoomLogValveState((ValveStateList[0] == E_BoomValveState.Open ? E_BoomLogValveState.Open : E_BoomLogValveState.Closed), E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open);
                                            break;
                                        case E_BoomValveState.Closed:
                                            bcr.FlowReductionPercentRight.Value = BD.BoomValveProfileList[2].ShutsOffFlowPercent.Value;
                                            bcr.SwathReductionRight.Value = (BD.BoomValveProfileList[2].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                            BoomLog.ActiveBoomSections = BoomLogActiveBoomSection((ValveStateList[0] == E_BoomValveState.Open ? E_BoomLogActiveBoomSection.Active : E_BoomLogActiveBoomSection.Inactive), E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Inactive);
                                            BoomLog.BoomValveStates = BoomLogValveState((ValveStateList[0] == E_BoomValveState.Open ? E_BoomLogValveState.Open : E_BoomLogValveState.Closed), E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Closed);
                                            break;
                                    }
                                    break;
                                case E_BoomValveState.Closed:
                                    bcr.FlowReductionPercentRight.Value = BD.BoomValveProfileList[1].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionRight.Value = (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    BoomLog.ActiveBoomSections = BoomLogActiveBoomSection((ValveStateList[0] == E_BoomValveState.Open ? E_BoomLogActiveBoomSection.Active : E_BoomLogActiveBoomSection.Inactive), E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Inactive, E_BoomLogActiveBoomSection.Inactive);
                                    BoomLog.BoomValveStates = BoomLogValveState((ValveStateList[0] == E_BoomValveState.Open ? E_BoomLogValveState.Open : E_BoomLogValveState.Closed), E_BoomLogValveState.Open, E_BoomLogValveState.Closed, E_BoomLogValveState.Closed);
                                    break;
                            }
                            break;
                        // Two left valves, with valve 1 inner, and one right valve. Example: width
                        // 60 with percents 10, 30 and 10 gives FarLeft 6000, MiddleLeft 12000,
                        // Center (60 − 18 − 6) × 1000 = 36000 and FarRight 6000.
                        case 2: //Valve A shuts off left, valve B shuts off left, valve C cuts off right
                            BoomLog.BoomSections = 5;
                            BoomLog.FarLeftSection = (uint)(BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            BoomLog.MiddleLeftSection = (uint)(((BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value - BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value) / 100.0 * SwathWidth.Value) * 1000.0);
                            BoomLog.CenterSection = (uint)((SwathWidth.Value - (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value) - (BD.BoomValveProfileList[2].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value)) * 1000.0);
                            BoomLog.MiddleRightSection = 0;
                            BoomLog.FarRightSection = (uint)(BD.BoomValveProfileList[2].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            // Inner left valve 1 decides first. Valve 2 on the right sets the
                            // far-right section and bit 3 in each left outcome, and its reductions
                            // are set separately below.
                            switch (ValveStateList[1])
                            {
                                case E_BoomValveState.Open:
                                    switch (ValveStateList[0])
                                    {
                                        case E_BoomValveState.Open:
                                            bcr.FlowReductionPercentLeft.Value = 0.0;
                                            bcr.SwathReductionLeft.Value = 0.0;
                                            BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, (ValveStateList[2] == E_BoomValveState.Open ? E_BoomLogActiveBoomSection.Active : E_BoomLogActiveBoomSection.Inactive));
                                            BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Open, E_BoomLogValveState.Open, E_BoomLogValveState.Open, (ValveStateList[2] == E_BoomValveState.Open ? E_BoomLogValveState.Open : E_BoomLogValveState.Closed));
                                            break;
                                        case E_BoomValveState.Closed:
                                            bcr.FlowReductionPercentLeft.Value = BD.BoomValveProfileList[0].ShutsOffFlowPercent.Value;
                                            bcr.SwathReductionLeft.Value = (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                            BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Inactive, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, (ValveStateList[2] == E_BoomValveState.Open ? E_BoomLogActiveBoomSection.Active : E_BoomLogActiveBoomSection.Inactive));
                                            BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Closed, E_BoomLogValveState.Open, E_BoomLogValveState.Open, (ValveStateList[2] == E_BoomValveState.Open ? E_BoomLogValveState.Open : E_BoomLogValveState.Closed));
                                            break;
                                    }
                                    break;
                                case E_BoomValveState.Closed:
                                    bcr.FlowReductionPercentLeft.Value = BD.BoomValveProfileList[1].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionLeft.Value = (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(E_BoomLogActiveBoomSection.Inactive, E_BoomLogActiveBoomSection.Inactive, E_BoomLogActiveBoomSection.Active, E_BoomLogActiveBoomSection.Active, (ValveStateList[2] == E_BoomValveState.Open ? E_BoomLogActiveBoomSection.Active : E_BoomLogActiveBoomSection.Inactive));
                                    BoomLog.BoomValveStates = BoomLogValveState(E_BoomLogValveState.Closed, E_BoomLogValveState.Closed, E_BoomLogValveState.Open, (ValveStateList[2] == E_BoomValveState.Open ? E_BoomLogValveState.Open : E_BoomLogValveState.Closed));
                                    break;
                            }
                            // The right valve sets its side independently of the left pair.
                            switch (ValveStateList[2])
                            {
                                case E_BoomValveState.Open:
                                    bcr.FlowReductionPercentRight.Value = 0.0;
                                    bcr.SwathReductionRight.Value = 0.0;
                                    break;
                                case E_BoomValveState.Closed:
                                    bcr.FlowReductionPercentRight.Value = BD.BoomValveProfileList[2].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionRight.Value = (BD.BoomValveProfileList[2].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    break;
                            }
                            break;
                    }
                    break;
                #endregion
                case 4:
                    #region "4 Boom Valves"
                    // Only a two-and-two split is accepted; any other first-right index throws.
                    switch (GetIndexOfFirstRightValve(BD))
                    {
                        case 0: //Valve A cuts off right, valve B cuts off right, valve C cuts off right, valve D cuts off right -- shouldn't happen
                        case 1: //Valve A shuts off left, valve B cuts off right, valve C cuts off right, valve D cuts off right -- shouldn't happen
                        case 3: //Valve A shuts off left, valve B shuts off left, valve C shuts off left, valve D cuts off right-- shouldn't happen
                        case 4: //Valve A shuts off left, valve B shuts off left, valve C shuts off left, valve D shuts off left-- shouldn't happen 
                            throw new Exception("should never have more than 2 on a side");
                        // Valves 1 and 2 are the inner valves on the left and right sides.
                        // Example: width 60 with percents 10, 30, 30 and 10 gives 6000, 12000,
                        // Center (60 − 18 − 18) × 1000 = 24000, 12000 and 6000.
                        case 2: //Valve A shuts off left, valve B shuts off left, valve C cuts off right, valve D cuts off right
                            BoomLog.BoomSections = 5;
                            BoomLog.FarLeftSection = (uint)(BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            BoomLog.MiddleLeftSection = (uint)(((BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value - BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value) / 100.0 * SwathWidth.Value) * 1000.0);
                            BoomLog.CenterSection = (uint)((SwathWidth.Value - (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value) - (BD.BoomValveProfileList[2].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value)) * 1000.0);
                            BoomLog.MiddleRightSection = (uint)(((BD.BoomValveProfileList[2].ReducesSwathbyPercent.Value - BD.BoomValveProfileList[3].ReducesSwathbyPercent.Value) / 100.0 * SwathWidth.Value) * 1000.0);
                            BoomLog.FarRightSection = (uint)(BD.BoomValveProfileList[3].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value * 1000.0);
                            // Each side follows the inner-first rule: a closed inner valve sets
                            // that side's reduction and its outer partner is not read.
                            switch (ValveStateList[1])
                            {
                                case E_BoomValveState.Open:
                                    switch (ValveStateList[0])
                                    {
                                        case E_BoomValveState.Open:
                                            bcr.FlowReductionPercentLeft.Value = 0.0;
                                            bcr.SwathReductionLeft.Value = 0.0;
                                            break;
                                        case E_BoomValveState.Closed:
                                            bcr.FlowReductionPercentLeft.Value = BD.BoomValveProfileList[0].ShutsOffFlowPercent.Value;
                                            bcr.SwathReductionLeft.Value = (BD.BoomValveProfileList[0].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                            break;
                                    }
                                    break;
                                case E_BoomValveState.Closed:
                                    bcr.FlowReductionPercentLeft.Value = BD.BoomValveProfileList[1].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionLeft.Value = (BD.BoomValveProfileList[1].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    break;
                            }
                            switch (ValveStateList[2])
                            {
                                case E_BoomValveState.Open:
                                    switch (ValveStateList[3])
                                    {
                                        case E_BoomValveState.Open:
                                            bcr.FlowReductionPercentRight.Value = 0.0;
                                            bcr.SwathReductionRight.Value = 0.0;
                                            break;
                                        case E_BoomValveState.Closed:
                                            bcr.FlowReductionPercentRight.Value = BD.BoomValveProfileList[3].ShutsOffFlowPercent.Value;
                                            bcr.SwathReductionRight.Value = (BD.BoomValveProfileList[3].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                            break;
                                    }
                                    break;
                                case E_BoomValveState.Closed:
                                    bcr.FlowReductionPercentRight.Value = BD.BoomValveProfileList[2].ShutsOffFlowPercent.Value;
                                    bcr.SwathReductionRight.Value = (BD.BoomValveProfileList[2].ReducesSwathbyPercent.Value / 100.0 * SwathWidth.Value);
                                    break;
                            }
                            // A closed inner valve turns off both sections on its side, while a
                            // closed outer valve turns off only the far section. Example: valves
                            // Open, Closed, Open, Closed give sections Inactive, Inactive, Active,
                            // Active, Inactive.
                            BoomLog.ActiveBoomSections = BoomLogActiveBoomSection(((ValveStateList[0] == E_BoomValveState.Closed || ValveStateList[1] == E_BoomValveState.Closed) ? E_BoomLogActiveBoomSection.Inactive : E_BoomLogActiveBoomSection.Active), (ValveStateList[1] == E_BoomValveState.Closed ? E_BoomLogActiveBoomSection.Inactive : E_BoomLogActiveBoomSection.Active), E_BoomLogActiveBoomSection.Active, (ValveStateList[2] == E_BoomValveState.Closed ? E_BoomLogActiveBoomSection.Inactive : E_BoomLogActiveBoomSection.Active), ((ValveStateList[2] == E_BoomValveState.Closed || ValveStateList[3] == E_BoomValveState.Closed) ? E_BoomLogActiveBoomSection.Inactive : E_BoomLogActiveBoomSection.Active));
                            // Logged bits follow the same rule: bit 0 closes with valve 0 or 1,
                            // bit 1 with valve 1, bit 2 with valve 2, and bit 3 with valve 2 or 3.
                            BoomLog.BoomValveStates = BoomLogValveState(((ValveStateList[0] == E_BoomValveState.Closed || ValveStateList[1] == E_BoomValveState.Closed) ? E_BoomLogValveState.Closed : E_BoomLogValveState.Open),
                                                                        (ValveStateList[1] == E_BoomValveState.Closed ? E_BoomLogValveState.Closed : E_BoomLogValveState.Open),
                                                                        (ValveStateList[2] == E_BoomValveState.Closed ? E_BoomLogValveState.Closed : E_BoomLogValveState.Open),
                                                                        ((ValveStateList[2] == E_BoomValveState.Closed || ValveStateList[3] == E_BoomValveState.Closed) ? E_BoomLogValveState.Closed : E_BoomLogValveState.Open));
                            break;
                    }
                    break;
                    #endregion
            }

            // The totals and checks combine both sides. Example: left 12 and right 6 on width 60
            // leave 42, so there is no swath error, and flow shares 50 and 50 sum to 100, which
            // meets the ≥ 100 limit and sets the flow error.
            bcr.FlowReductionPercentError = ((bcr.FlowReductionPercentLeft.Value + bcr.FlowReductionPercentRight.Value) >= 100.0);
            bcr.SwathReductionError = ((SwathWidth.Value - bcr.SwathReductionLeft.Value - bcr.SwathReductionRight.Value) <= 0);
            // Example: left 12 and right 6 give (0 − 6 + 12) / 2 = 3. A positive shift means more
            // was cut from the left, which StandardSimulationText reports as rightward; a negative
            // shift is reported as leftward.
            bcr.SwathShift.Value = ((0 - bcr.SwathReductionRight.Value + bcr.SwathReductionLeft.Value) / 2);
            // This total is the same sum the flow test uses. It is the figure shown in the
            // flow-error message and in the first simulation text line.
            bcr.FlowReductionPercentTotal.Value = bcr.FlowReductionPercentLeft.Value + bcr.FlowReductionPercentRight.Value;
            // CalculateBoomValveBehavior subtracts this total from the width to show the remaining
            // swath.
            bcr.SwathReductionTotal.Value = (bcr.SwathReductionLeft.Value + bcr.SwathReductionRight.Value);
            bcr.BoomLogState = BoomLog;

            return bcr;
        }

        /// <summary>
        /// Finds the index of the first valve with right-side cut-off direction, indicating left/right boom split point.
        /// </summary>
        /// <param name="BD">Boom device.</param>
        /// <returns>Index of first right-orientation valve, or profile count if none found.</returns>
        private static int GetIndexOfFirstRightValve(BoomDevice BD)
        {
            // Starting at the count means a boom with no right-side valve returns Count. Example:
            // Left, Left, Right gives 2, and Left, Left also gives 2.
            int NumRightValvePosition = BD.BoomValveProfileList.Count;

            for (int indexBoomValveProfile = 0; indexBoomValveProfile < BD.BoomValveProfileList.Count; indexBoomValveProfile++)
            {
                if (BD.BoomValveProfileList[indexBoomValveProfile].CutsOffDirection == E_BoomValveCutsOff.Right)
                {
                    NumRightValvePosition = indexBoomValveProfile;
                    // The loop stops at the first match, so later valves are not checked; Right,
                    // Left gives 0 just like Right, Right.
                    break;
                }
            }
            return NumRightValvePosition;
        }

        /// <summary>
        /// Generates standard simulation text showing flow reduction, swath reduction, and swath shift values.
        /// </summary>
        /// <param name="retSimulated">Boom calculation results to format.</param>
        /// <returns>Formatted text containing boom behavior description for user display in simulator window.</returns>
        private static string StandardSimulationText(BoomCalculationResults retSimulated)
        {
            // Builds three lines: total flow reduction, total swath reduction, then the shift. The
            // last line has no trailing \r\n.
            string TempText = "";

            TempText += $"{retSimulated.FlowReductionPercentTotal.FormattedText()}\r\n";
            TempText += $"{retSimulated.SwathReductionTotal.FormattedText()}\r\n";
            // The shift is compared in user units, and exactly zero prints the no-shift text.
            if (retSimulated.SwathShift.UserValue == 0)
            {
                TempText += TranslationSource.Instance["AppEngine_Text_NoSwathShift"];
            }
            else if (retSimulated.SwathShift.UserValue < 0)
            {
                // A negative shift is negated for display and labelled leftward, so −3 prints as 3
                // with the unit. The label and number are built by hand here because the value
                // printed is the negated shift, not the stored one.
                TempText += $"{retSimulated.SwathShift.TextLabel} = {((0 - retSimulated.SwathShift.UserValue).ToString(retSimulated.SwathShift.FormatSpecifierUser.ToName()))} {retSimulated.SwathShift.ShortUnit} {TranslationSource.Instance["AppEngine_Text_Leftward"]}";
            }
            else
            {
                // A positive shift uses the standard formatted text followed by the rightward
                // word.
                TempText += $"{retSimulated.SwathShift.FormattedText()} {TranslationSource.Instance["AppEngine_Text_Rightward"]}";
            }

            return TempText;
        }

        #endregion

        #region Data Calculations
        /// <summary>
        /// Calculates airplane, spray and swath sizes for area tracking visualization based on current zoom level.
        /// </summary>
        /// <param name="zoomLevel">Current map zoom level (1-22+).</param>
        /// <returns>EngineResult containing the calculated sizes.</returns>
        public static EngineResult CalculateDataSize(double zoomLevel)
        {
            // The initializers hold the truncated zoom, but every ordinary number falls into one
            // of the ranges below, which overwrite all three sizes.
            CalculatedSizes sizes = new CalculatedSizes()
            {
                AirplaneSize = (int)zoomLevel,
                SpraySize = (int)zoomLevel,
                SwathSize = (int)zoomLevel
            };

            // Ranges are tested in order with half-open bounds, so fractional zooms are handled.
            // Example: 16.7 falls in [16, 17) and gives airplane 30, spray 10 and swath 3, while 4
            // and 9.5 both give 10, 1 and 1.
            if (zoomLevel <= 5)
            {
                sizes.AirplaneSize = 10;
                sizes.SpraySize = 1;
                sizes.SwathSize = 1;
            }
            else if (zoomLevel < 10)
            {
                sizes.AirplaneSize = 10;
                sizes.SpraySize = 1;
                sizes.SwathSize = 1;
            }
            else if (zoomLevel >= 10 && zoomLevel < 11)
            {
                sizes.AirplaneSize = 15;
                sizes.SpraySize = 1;
                sizes.SwathSize = 1;
            }
            else if (zoomLevel >= 11 && zoomLevel < 12)
            {
                sizes.AirplaneSize = 15;
                sizes.SpraySize = 1;
                sizes.SwathSize = 1;
            }
            else if (zoomLevel >= 12 && zoomLevel < 13)
            {
                sizes.AirplaneSize = 20;
                sizes.SpraySize = 1;
                sizes.SwathSize = 1;
            }
            else if (zoomLevel >= 13 && zoomLevel < 14)
            {
                sizes.AirplaneSize = 20;
                sizes.SpraySize = 1;
                sizes.SwathSize = 1;
            }
            else if (zoomLevel >= 14 && zoomLevel < 15)
            {
                sizes.AirplaneSize = 25;
                sizes.SpraySize = 3;
                sizes.SwathSize = 1;
            }
            else if (zoomLevel >= 15 && zoomLevel < 16)
            {
                sizes.AirplaneSize = 25;
                sizes.SpraySize = 5;
                sizes.SwathSize = 2;
            }
            else if (zoomLevel >= 16 && zoomLevel < 17)
            {
                sizes.AirplaneSize = 30;
                sizes.SpraySize = 10;
                sizes.SwathSize = 3;
            }
            else if (zoomLevel >= 17 && zoomLevel < 18)
            {
                sizes.AirplaneSize = 30;
                sizes.SpraySize = 20;
                sizes.SwathSize = 3;
            }
            else if (zoomLevel >= 18 && zoomLevel < 19)
            {
                sizes.AirplaneSize = 35;
                sizes.SpraySize = 40;
                sizes.SwathSize = 4;
            }
            else if (zoomLevel >= 19 && zoomLevel < 20)
            {
                sizes.AirplaneSize = 35;
                sizes.SpraySize = 80;
                sizes.SwathSize = 4;
            }
            else if (zoomLevel >= 20 && zoomLevel < 21)
            {
                sizes.AirplaneSize = 40;
                sizes.SpraySize = 150;
                sizes.SwathSize = 5;
            }
            else if (zoomLevel >= 21 && zoomLevel < 22)
            {
                sizes.AirplaneSize = 40;
                sizes.SpraySize = 310;
                sizes.SwathSize = 5;
            }
            else if (zoomLevel >= 22)
            {
                // Anything at or above 22 keeps the largest sizes, so zoom 25 gives 45, 650 and 5.
                sizes.AirplaneSize = 45;
                sizes.SpraySize = 650;
                sizes.SwathSize = 5;
            }

            // ResultData holds the CalculatedSizes object and Status is always Okay.
            return new EngineResult { Status = E_EngineResultStatus.Okay, ResultData = sizes };
        }

        /// <summary>
        /// Calculates spray icon size for area tracking visualization based on current zoom level.
        /// Returns numeric pixel size where larger values provide better visibility at higher zoom levels.
        /// </summary>
        /// <param name="zoomLevel">Current map zoom level (1-22).</param>
        /// <returns>EngineResult containing spray size in pixels.</returns>
        public static EngineResult CalculateSpraySize(double zoomLevel)
        {
            // ResultData starts as the double zoom itself and is replaced by an int only when a
            // test below matches, so callers may get either type back.
            EngineResult EngineResult = new EngineResult() { Status = E_EngineResultStatus.Okay, ResultData = zoomLevel };

            // Apart from the ≤ 13 test these are exact equality checks, so only whole zooms from
            // 14 to 22 map to a size; 14.5 or 23 leave the double in place. CalculateDataSize uses
            // ranges instead and gives spray 3 for 14.5.
            if (zoomLevel <= 13) { EngineResult.ResultData = 1; }
            else if (zoomLevel == 14) { EngineResult.ResultData = 3; }
            else if (zoomLevel == 15) { EngineResult.ResultData = 5; }
            else if (zoomLevel == 16) { EngineResult.ResultData = 10; }
            else if (zoomLevel == 17) { EngineResult.ResultData = 20; }
            else if (zoomLevel == 18) { EngineResult.ResultData = 40; }
            else if (zoomLevel == 19) { EngineResult.ResultData = 80; }
            else if (zoomLevel == 20) { EngineResult.ResultData = 150; }
            else if (zoomLevel == 21) { EngineResult.ResultData = 310; }
            else if (zoomLevel == 22) { EngineResult.ResultData = 650; }

            return EngineResult;
        }

        /// <summary>
        /// Calculates airplane/aircraft icon size for area tracking visualization based on current zoom level.
        /// Returns numeric pixel size where larger values provide better visibility at higher zoom levels.
        /// </summary>
        /// <param name="zoomLevel">Current map zoom level (1-22).</param>
        /// <returns>EngineResult containing airplane size in pixels.</returns>
        public static EngineResult CalculateAirplaneSize(double zoomLevel)
        {
            // As in CalculateSpraySize, the result is the double zoom unless a test below replaces
            // it with an int.
            EngineResult EngineResult = new EngineResult() { Status = E_EngineResultStatus.Okay, ResultData = zoomLevel };

            // Everything below 10 gives 10. From 10 to 22 only whole values match, rising by 5
            // every two levels, so 12 gives 20 while 12.5 and 23 keep the zoom itself.
            if (zoomLevel <= 5) { EngineResult.ResultData = 10; }
            else if (zoomLevel < 10) { EngineResult.ResultData = 10; }
            else if (zoomLevel == 10) { EngineResult.ResultData = 15; }
            else if (zoomLevel == 11) { EngineResult.ResultData = 15; }
            else if (zoomLevel == 12) { EngineResult.ResultData = 20; }
            else if (zoomLevel == 13) { EngineResult.ResultData = 20; }
            else if (zoomLevel == 14) { EngineResult.ResultData = 25; }
            else if (zoomLevel == 15) { EngineResult.ResultData = 25; }
            else if (zoomLevel == 16) { EngineResult.ResultData = 30; }
            else if (zoomLevel == 17) { EngineResult.ResultData = 30; }
            else if (zoomLevel == 18) { EngineResult.ResultData = 35; }
            else if (zoomLevel == 19) { EngineResult.ResultData = 35; }
            else if (zoomLevel == 20) { EngineResult.ResultData = 40; }
            else if (zoomLevel == 21) { EngineResult.ResultData = 40; }
            else if (zoomLevel == 22) { EngineResult.ResultData = 45; }

            return EngineResult;
        }

        /// <summary>
        /// Calculates width of swath indicator line for area tracking visualization based on current zoom level.
        /// Returns numeric pixel size where larger values provide better visibility at higher zoom levels.
        /// </summary>
        /// <param name="zoomLevel">Current map zoom level (1-22+).</param>
        /// <returns>EngineResult containing swath width in pixels.</returns>
        public static EngineResult CalculateSwathSize(double zoomLevel)
        {
            // The result starts as the double zoom and becomes an int only when a test matches.
            EngineResult EngineResult = new EngineResult() { Status = E_EngineResultStatus.Okay, ResultData = zoomLevel };

            // ≤ 10 gives 1 and ≥ 15 gives 6, so only zooms strictly between 10 and 15 depend on
            // exact matches: 12 gives 3, while 12.5 keeps 12.5. This table is separate from
            // CalculateDataSize's SwathSize, which gives 1 at zoom 12, so changing one does not
            // change the other.
            if (zoomLevel <= 10) { EngineResult.ResultData = 1; }
            else if (zoomLevel == 11) { EngineResult.ResultData = 2; }
            else if (zoomLevel == 12) { EngineResult.ResultData = 3; }
            else if (zoomLevel == 13) { EngineResult.ResultData = 4; }
            else if (zoomLevel == 14) { EngineResult.ResultData = 5; }
            else if (zoomLevel >= 15) { EngineResult.ResultData = 6; }

            return EngineResult;
        }
        #endregion
    }
}
