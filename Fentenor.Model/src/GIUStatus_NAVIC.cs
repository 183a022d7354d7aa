/*
 * Builds a multi-line text summary of the tracking condition set for each of the fourteen NAVIC
 * PRN properties, and declares four timestamp properties. The summary method first zeroes four
 * counter fields, then passes every PRN condition to AddToCount, which the later comparisons rely
 * on to fill those counters. If one counter reaches 14, it returns a single-line summary. If one
 * counter is strictly larger than the other three, it names that option as the majority and lists
 * only the PRNs that differ from it. Otherwise it lists all fourteen PRNs with their conditions.
 */
using System;
using Fentenor.Enums;

namespace Fentenor.Model
{
    public partial class GIUStatus : BaseObjectNonActive
    {
        /// <summary>
        /// Auto-properties that the summary method never reads. Being DateTime, each starts as
        /// DateTime.MinValue until assigned, so callers comparing against these timestamps see that
        /// value before the first assignment.
        /// </summary>
        public DateTime LastSBASLogAttempt { get; set; }
        public DateTime LastElevLogAttempt { get; set; }
        public DateTime LastTrackSVLogAttempt { get; set; }
        public DateTime StartTrackSVLog { get; set; }

        /// <summary>
        /// Returns a summary of the NAVIC tracking settings. The summary is a one-line string when
        /// every PRN counted toward the same option, a header plus exception lines when one option
        /// strictly leads, or a full fourteen-line listing otherwise. Its result depends on the
        /// current values of the fourteen TrackSVConditionNAVICPRN properties and on how AddToCount
        /// tallies them into the counter fields.
        /// </summary>
        public string GetTrackSVConditionNAVICString()
        {
            // The counters are fields rather than locals, so they keep values between calls. They
            // must be reset here, or a second call would add to the totals from the first and
            // could pass the 14 checks or the majority tests wrongly.
            countNever = 0;
            countGood = 0;
            countAny = 0;
            countAlways = 0;
            // Starts empty and is returned as is only if no branch below assigns it. Every path
            // through the else block assigns a header, so in practice it always holds at least one
            // header line.
            string s = "";

            // Each PRN is tallied once, in order 1 to 14. The equality tests against 14 below
            // assume exactly these fourteen calls happen after the reset; adding or removing a PRN
            // means changing both this list and those constants.
            AddToCount(TrackSVConditionNAVICPRN1);
            AddToCount(TrackSVConditionNAVICPRN2);
            AddToCount(TrackSVConditionNAVICPRN3);
            AddToCount(TrackSVConditionNAVICPRN4);
            AddToCount(TrackSVConditionNAVICPRN5);
            AddToCount(TrackSVConditionNAVICPRN6);
            AddToCount(TrackSVConditionNAVICPRN7);
            AddToCount(TrackSVConditionNAVICPRN8);
            AddToCount(TrackSVConditionNAVICPRN9);
            AddToCount(TrackSVConditionNAVICPRN10);
            AddToCount(TrackSVConditionNAVICPRN11);
            AddToCount(TrackSVConditionNAVICPRN12);
            AddToCount(TrackSVConditionNAVICPRN13);
            AddToCount(TrackSVConditionNAVICPRN14);
            // The four "all 14" checks run in this fixed order: Good, Any, Never, Always. The
            // first that matches returns at once, without building any per-PRN text.
            if (countGood == 14)
            {
                // Single-line result with no PRN detail, since all fourteen counted toward the
                // same option.
                return "Constallation NAVIC, Tracking Option Good Health";
            }
            else if (countAny == 14)
            {
                return "Constallation NAVIC, Tracking Option Any Health";
            }
            else if (countNever == 14)
            {
                return "Constallation NAVIC, Tracking Option Disabled";
            }
            else if (countAlways == 14)
            {
                return "Constallation NAVIC, Tracking Option Always";
            }
            else
            {
                // The majority tests use strict greater-than against all three other counters, so
                // a tie for the top count matches none of the four branches. For example, with 7
                // Good and 7 Any, neither countGood > countAny nor countAny > countGood holds, and
                // control falls to the final else, which lists every PRN. With 10 Good and 4
                // Disabled, countGood (10) beats 4, 0 and 0, so this branch runs.
                if (countGood > countAny && countGood > countNever && countGood > countAlways)
                {
                    // Header for the Good Health majority. The loop-free checks below then append
                    // only the PRNs whose condition is not NAVIC_GoodHealth. In the 10 Good and 4
                    // Disabled example, that gives the header followed by four exception lines.
                    s = "Constellation NAVIC, Tracking Option Good Health Except:";
                    // Each exception line is prefixed with "\r\n\t", a carriage return, line feed
                    // and tab. Every listed PRN therefore starts on its own indented line under
                    // the header. The PRN number in the text is hard-coded to match the property
                    // it reads.
                    if (TrackSVConditionNAVICPRN1 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 1: " + TrackSVConditionNAVICPRN1.ToName(false, true);
                    if (TrackSVConditionNAVICPRN2 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 2: " + TrackSVConditionNAVICPRN2.ToName(false, true);
                    if (TrackSVConditionNAVICPRN3 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 3: " + TrackSVConditionNAVICPRN3.ToName(false, true);
                    if (TrackSVConditionNAVICPRN4 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 4: " + TrackSVConditionNAVICPRN4.ToName(false, true);
                    if (TrackSVConditionNAVICPRN5 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 5: " + TrackSVConditionNAVICPRN5.ToName(false, true);
                    if (TrackSVConditionNAVICPRN6 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 6: " + TrackSVConditionNAVICPRN6.ToName(false, true);
                    if (TrackSVConditionNAVICPRN7 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 7: " + TrackSVConditionNAVICPRN7.ToName(false, true);
                    if (TrackSVConditionNAVICPRN8 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 8: " + TrackSVConditionNAVICPRN8.ToName(false, true);
                    if (TrackSVConditionNAVICPRN9 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 9: " + TrackSVConditionNAVICPRN9.ToName(false, true);
                    if (TrackSVConditionNAVICPRN10 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 10: " + TrackSVConditionNAVICPRN10.ToName(false, true);
                    if (TrackSVConditionNAVICPRN11 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 11: " + TrackSVConditionNAVICPRN11.ToName(false, true);
                    if (TrackSVConditionNAVICPRN12 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 12: " + TrackSVConditionNAVICPRN12.ToName(false, true);
                    if (TrackSVConditionNAVICPRN13 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 13: " + TrackSVConditionNAVICPRN13.ToName(false, true);
                    if (TrackSVConditionNAVICPRN14 != E_TrackSVCondition.NAVIC_GoodHealth)
                        s += "\r\n\t" + "PRN 14: " + TrackSVConditionNAVICPRN14.ToName(false, true);
                }
                else if (countAny > countGood && countAny > countNever && countAny > countAlways)
                {
                    // Same pattern as the Good Health branch, but the exceptions are PRNs whose
                    // condition is anything other than NAVIC_AnyHealth.
                    s = "Constellation NAVIC, Tracking Option Any Health Except:";
                    // Compared with NAVIC_AnyHealth, so a PRN set to Good Health still appears
                    // here as an exception with its own name, and is not absorbed into the
                    // majority.
                    if (TrackSVConditionNAVICPRN1 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 1: " + TrackSVConditionNAVICPRN1.ToName(false, true);
                    if (TrackSVConditionNAVICPRN2 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 2: " + TrackSVConditionNAVICPRN2.ToName(false, true);
                    if (TrackSVConditionNAVICPRN3 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 3: " + TrackSVConditionNAVICPRN3.ToName(false, true);
                    if (TrackSVConditionNAVICPRN4 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 4: " + TrackSVConditionNAVICPRN4.ToName(false, true);
                    if (TrackSVConditionNAVICPRN5 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 5: " + TrackSVConditionNAVICPRN5.ToName(false, true);
                    if (TrackSVConditionNAVICPRN6 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 6: " + TrackSVConditionNAVICPRN6.ToName(false, true);
                    if (TrackSVConditionNAVICPRN7 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 7: " + TrackSVConditionNAVICPRN7.ToName(false, true);
                    if (TrackSVConditionNAVICPRN8 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 8: " + TrackSVConditionNAVICPRN8.ToName(false, true);
                    if (TrackSVConditionNAVICPRN9 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 9: " + TrackSVConditionNAVICPRN9.ToName(false, true);
                    if (TrackSVConditionNAVICPRN10 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 10: " + TrackSVConditionNAVICPRN10.ToName(false, true);
                    if (TrackSVConditionNAVICPRN11 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 11: " + TrackSVConditionNAVICPRN11.ToName(false, true);
                    if (TrackSVConditionNAVICPRN12 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 12: " + TrackSVConditionNAVICPRN12.ToName(false, true);
                    if (TrackSVConditionNAVICPRN13 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 13: " + TrackSVConditionNAVICPRN13.ToName(false, true);
                    if (TrackSVConditionNAVICPRN14 != E_TrackSVCondition.NAVIC_AnyHealth)
                        s += "\r\n\t" + "PRN 14: " + TrackSVConditionNAVICPRN14.ToName(false, true);
                }
                else if (countNever > countGood && countNever > countAny && countNever > countAlways)
                {
                    // Disabled-majority header. Here the PRNs listed after it are the ones not set
                    // to NAVIC_DISABLED, which in practice are the satellites that remain enabled
                    // in some form.
                    s = "Constellation NAVIC, Tracking Option Disabled Except:";
                    // The comparison value changes per branch, and the text for each exception
                    // comes from ToName(false, true) on the PRN's own condition, not from the
                    // majority value.
                    if (TrackSVConditionNAVICPRN1 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 1: " + TrackSVConditionNAVICPRN1.ToName(false, true);
                    if (TrackSVConditionNAVICPRN2 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 2: " + TrackSVConditionNAVICPRN2.ToName(false, true);
                    if (TrackSVConditionNAVICPRN3 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 3: " + TrackSVConditionNAVICPRN3.ToName(false, true);
                    if (TrackSVConditionNAVICPRN4 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 4: " + TrackSVConditionNAVICPRN4.ToName(false, true);
                    if (TrackSVConditionNAVICPRN5 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 5: " + TrackSVConditionNAVICPRN5.ToName(false, true);
                    if (TrackSVConditionNAVICPRN6 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 6: " + TrackSVConditionNAVICPRN6.ToName(false, true);
                    if (TrackSVConditionNAVICPRN7 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 7: " + TrackSVConditionNAVICPRN7.ToName(false, true);
                    if (TrackSVConditionNAVICPRN8 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 8: " + TrackSVConditionNAVICPRN8.ToName(false, true);
                    if (TrackSVConditionNAVICPRN9 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 9: " + TrackSVConditionNAVICPRN9.ToName(false, true);
                    if (TrackSVConditionNAVICPRN10 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 10: " + TrackSVConditionNAVICPRN10.ToName(false, true);
                    if (TrackSVConditionNAVICPRN11 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 11: " + TrackSVConditionNAVICPRN11.ToName(false, true);
                    if (TrackSVConditionNAVICPRN12 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 12: " + TrackSVConditionNAVICPRN12.ToName(false, true);
                    if (TrackSVConditionNAVICPRN13 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 13: " + TrackSVConditionNAVICPRN13.ToName(false, true);
                    if (TrackSVConditionNAVICPRN14 != E_TrackSVCondition.NAVIC_DISABLED)
                        s += "\r\n\t" + "PRN 14: " + TrackSVConditionNAVICPRN14.ToName(false, true);
                }
                else if (countAlways > countGood && countAlways > countAny && countAlways > countNever)
                {
                    // Always-majority header. Exceptions are PRNs whose condition differs from
                    // NAVIC_ALWAYS, listed in PRN order 1 to 14.
                    s = "Constellation NAVIC, Tracking Option Always Except:";
                    if (TrackSVConditionNAVICPRN1 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 1: " + TrackSVConditionNAVICPRN1.ToName(false, true);
                    if (TrackSVConditionNAVICPRN2 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 2: " + TrackSVConditionNAVICPRN2.ToName(false, true);
                    if (TrackSVConditionNAVICPRN3 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 3: " + TrackSVConditionNAVICPRN3.ToName(false, true);
                    if (TrackSVConditionNAVICPRN4 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 4: " + TrackSVConditionNAVICPRN4.ToName(false, true);
                    if (TrackSVConditionNAVICPRN5 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 5: " + TrackSVConditionNAVICPRN5.ToName(false, true);
                    if (TrackSVConditionNAVICPRN6 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 6: " + TrackSVConditionNAVICPRN6.ToName(false, true);
                    if (TrackSVConditionNAVICPRN7 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 7: " + TrackSVConditionNAVICPRN7.ToName(false, true);
                    if (TrackSVConditionNAVICPRN8 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 8: " + TrackSVConditionNAVICPRN8.ToName(false, true);
                    if (TrackSVConditionNAVICPRN9 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 9: " + TrackSVConditionNAVICPRN9.ToName(false, true);
                    if (TrackSVConditionNAVICPRN10 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 10: " + TrackSVConditionNAVICPRN10.ToName(false, true);
                    if (TrackSVConditionNAVICPRN11 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 11: " + TrackSVConditionNAVICPRN11.ToName(false, true);
                    if (TrackSVConditionNAVICPRN12 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 12: " + TrackSVConditionNAVICPRN12.ToName(false, true);
                    if (TrackSVConditionNAVICPRN13 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 13: " + TrackSVConditionNAVICPRN13.ToName(false, true);
                    if (TrackSVConditionNAVICPRN14 != E_TrackSVCondition.NAVIC_ALWAYS)
                        s += "\r\n\t" + "PRN 14: " + TrackSVConditionNAVICPRN14.ToName(false, true);
                }
                else
                {
                    // Reached when no counter is 14 and no counter strictly exceeds the other
                    // three, including any tie at the top. No majority is claimed, so the header
                    // omits "Except".
                    s = "Constellation NAVIC, Tracking Options:";
                    // All fourteen PRNs are appended unconditionally, in the same line format as
                    // the exception lists. This branch always produces a header plus exactly
                    // fourteen lines.
                    s += "\r\n\t" + "PRN 1: " + TrackSVConditionNAVICPRN1.ToName(false, true);
                    s += "\r\n\t" + "PRN 2: " + TrackSVConditionNAVICPRN2.ToName(false, true);
                    s += "\r\n\t" + "PRN 3: " + TrackSVConditionNAVICPRN3.ToName(false, true);
                    s += "\r\n\t" + "PRN 4: " + TrackSVConditionNAVICPRN4.ToName(false, true);
                    s += "\r\n\t" + "PRN 5: " + TrackSVConditionNAVICPRN5.ToName(false, true);
                    s += "\r\n\t" + "PRN 6: " + TrackSVConditionNAVICPRN6.ToName(false, true);
                    s += "\r\n\t" + "PRN 7: " + TrackSVConditionNAVICPRN7.ToName(false, true);
                    s += "\r\n\t" + "PRN 8: " + TrackSVConditionNAVICPRN8.ToName(false, true);
                    s += "\r\n\t" + "PRN 9: " + TrackSVConditionNAVICPRN9.ToName(false, true);
                    s += "\r\n\t" + "PRN 10: " + TrackSVConditionNAVICPRN10.ToName(false, true);
                    s += "\r\n\t" + "PRN 11: " + TrackSVConditionNAVICPRN11.ToName(false, true);
                    s += "\r\n\t" + "PRN 12: " + TrackSVConditionNAVICPRN12.ToName(false, true);
                    s += "\r\n\t" + "PRN 13: " + TrackSVConditionNAVICPRN13.ToName(false, true);
                    s += "\r\n\t" + "PRN 14: " + TrackSVConditionNAVICPRN14.ToName(false, true);
                }
            }
            // Returns the text built by whichever majority or fallback branch ran. The one-line
            // cases have already returned above.
            return s;
        }
    }
}
