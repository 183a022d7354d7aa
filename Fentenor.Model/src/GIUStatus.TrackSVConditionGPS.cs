/*
 * Builds a readable summary of the tracking option set for each of 32 GPS PRNs held on the status
 * object. It first zeroes four shared counters and passes each PRN setting to AddToCount, then
 * reads those counters to choose one of three shapes of text. If a counter reaches 32, a single
 * fixed sentence is returned. If one counter is strictly larger than each of the other three, the
 * text names that option and lists only the PRNs whose setting differs from it. Otherwise all 32
 * PRNs are listed. The counters are fields of the partial class, so the reset must come before the
 * AddToCount calls on every run.
 */
namespace Fentenor.Model
{
    using Fentenor.Enums;

    public partial class GIUStatus : BaseObjectNonActive
    {
        /// <summary>
        /// Returns text built from the current PRN1 to PRN32 settings. Each line after the heading
        /// begins with "\r\n\t", so a caller that displays the string gets one indented line per
        /// PRN under the heading. Because the checks run from PRN 1 to PRN 32, listed PRNs always
        /// appear in ascending order. Example: if PRN 3 and PRN 17 differ from a clear majority,
        /// the result is the heading followed by a "PRN 3: ..." line and then a "PRN 17: ..." line.
        /// </summary>
        public string GetTrackSVConditionGPSString()
        {
            // countNever, countGood, countAny and countAlways are class members rather than
            // locals, so their values outlive a single call. Zeroing all four here keeps totals
            // left over from an earlier call out of the comparisons below. Moving this reset after
            // the AddToCount calls, or dropping it, would make the results depend on how often the
            // method had already run.
            countNever = 0;
            countGood = 0;
            countAny = 0;
            countAlways = 0;
            // Each of the five text-building branches below replaces rtn with a heading, so this
            // starting value is never what gets returned. The four uniform cases return their own
            // literal strings directly and never touch rtn.
            string rtn = "";

            // The 32 PRN settings are handed to AddToCount in order from 1 to 32. The tests below
            // compare the counters against the constant 32, which matches this number of calls.
            // Adding or removing a PRN therefore means changing those constants and every listing
            // branch together.
            AddToCount(TrackSVConditionGPSPRN1);
            AddToCount(TrackSVConditionGPSPRN2);
            AddToCount(TrackSVConditionGPSPRN3);
            AddToCount(TrackSVConditionGPSPRN4);
            AddToCount(TrackSVConditionGPSPRN5);
            AddToCount(TrackSVConditionGPSPRN6);
            AddToCount(TrackSVConditionGPSPRN7);
            AddToCount(TrackSVConditionGPSPRN8);
            AddToCount(TrackSVConditionGPSPRN9);
            AddToCount(TrackSVConditionGPSPRN10);
            AddToCount(TrackSVConditionGPSPRN11);
            AddToCount(TrackSVConditionGPSPRN12);
            AddToCount(TrackSVConditionGPSPRN13);
            AddToCount(TrackSVConditionGPSPRN14);
            AddToCount(TrackSVConditionGPSPRN15);
            AddToCount(TrackSVConditionGPSPRN16);
            AddToCount(TrackSVConditionGPSPRN17);
            AddToCount(TrackSVConditionGPSPRN18);
            AddToCount(TrackSVConditionGPSPRN19);
            AddToCount(TrackSVConditionGPSPRN20);
            AddToCount(TrackSVConditionGPSPRN21);
            AddToCount(TrackSVConditionGPSPRN22);
            AddToCount(TrackSVConditionGPSPRN23);
            AddToCount(TrackSVConditionGPSPRN24);
            AddToCount(TrackSVConditionGPSPRN25);
            AddToCount(TrackSVConditionGPSPRN26);
            AddToCount(TrackSVConditionGPSPRN27);
            AddToCount(TrackSVConditionGPSPRN28);
            AddToCount(TrackSVConditionGPSPRN29);
            AddToCount(TrackSVConditionGPSPRN30);
            AddToCount(TrackSVConditionGPSPRN31);
            // PRN32 is the last setting counted, and the counters are complete only after this
            // call. Every comparison that follows depends on all 32 calls having run first, so
            // none of them can be moved above this line.
            AddToCount(TrackSVConditionGPSPRN32);
            // The uniform cases are checked first, in the fixed order Good, Any, Never, Always.
            // When one counter equals 32, the method returns a one-line description with no PRN
            // list and skips the majority logic entirely. Example: if all 32 settings were counted
            // as good, countGood is 32, so this test passes and the good health sentence is
            // returned at once.
            if (countGood == 32)
            {
                // Returned as is, with no PRN lines after it. Unlike the listing branches, this
                // text does not call ToName and does not depend on any single PRN value.
                return "Constallation GPS, Tracking Option Good Health";
            }
            else if (countAny == 32)
            {
                // Checked only after countGood failed to reach 32. The sentence has the same shape
                // as the good health one and also returns immediately, bypassing rtn.
                return "Constallation GPS, Tracking Option Any Health";
            }
            else if (countNever == 32)
            {
                // The Never counter is reported with the word Disabled rather than Never. The
                // Never majority heading further down uses the same wording, so the two texts stay
                // consistent.
                return "Constallation GPS, Tracking Option Disabled";
            }
            else if (countAlways == 32)
            {
                // This is the last uniform check. If none of the four counters reached 32, control
                // moves on to the strict-majority tests below.
                return "Constallation GPS, Tracking Option Always";
            }
            // if someone isn't equal to the highest option start appending text to the rtn
            else if (countGood > countAny && countGood > countNever && countGood > countAlways)
            {
                // Reached only when countGood is strictly greater than each of the other three
                // counters, so a tie with any of them skips this branch. Example: counts of 29
                // good, 2 never, 1 always and 0 any pass, because 29 exceeds 0, 2 and 1. The
                // heading names good health as the common option, and each test below appends a
                // line only for a PRN whose setting is not GoodHealth.
                rtn = "Constellation GPS, Tracking Option Good Health Except:";
                // Each appended line is a CRLF, a tab, the text "PRN n: " and the name ToName
                // gives for that PRN's value. The PRN number is typed into the literal, so it must
                // match the property used on the same line, or the text will label a value with
                // the wrong PRN.
                if (TrackSVConditionGPSPRN1 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 1: " + TrackSVConditionGPSPRN1.ToName(false, true);
                if (TrackSVConditionGPSPRN2 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 2: " + TrackSVConditionGPSPRN2.ToName(false, true);
                if (TrackSVConditionGPSPRN3 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 3: " + TrackSVConditionGPSPRN3.ToName(false, true);
                if (TrackSVConditionGPSPRN4 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 4: " + TrackSVConditionGPSPRN4.ToName(false, true);
                if (TrackSVConditionGPSPRN5 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 5: " + TrackSVConditionGPSPRN5.ToName(false, true);
                if (TrackSVConditionGPSPRN6 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 6: " + TrackSVConditionGPSPRN6.ToName(false, true);
                if (TrackSVConditionGPSPRN7 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 7: " + TrackSVConditionGPSPRN7.ToName(false, true);
                if (TrackSVConditionGPSPRN8 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 8: " + TrackSVConditionGPSPRN8.ToName(false, true);
                if (TrackSVConditionGPSPRN9 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 9: " + TrackSVConditionGPSPRN9.ToName(false, true);
                if (TrackSVConditionGPSPRN10 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 10: " + TrackSVConditionGPSPRN10.ToName(false, true);
                if (TrackSVConditionGPSPRN11 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 11: " + TrackSVConditionGPSPRN11.ToName(false, true);
                if (TrackSVConditionGPSPRN12 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 12: " + TrackSVConditionGPSPRN12.ToName(false, true);
                if (TrackSVConditionGPSPRN13 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 13: " + TrackSVConditionGPSPRN13.ToName(false, true);
                if (TrackSVConditionGPSPRN14 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 14: " + TrackSVConditionGPSPRN14.ToName(false, true);
                if (TrackSVConditionGPSPRN15 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 15: " + TrackSVConditionGPSPRN15.ToName(false, true);
                if (TrackSVConditionGPSPRN16 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 16: " + TrackSVConditionGPSPRN16.ToName(false, true);
                if (TrackSVConditionGPSPRN17 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 17: " + TrackSVConditionGPSPRN17.ToName(false, true);
                if (TrackSVConditionGPSPRN18 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 18: " + TrackSVConditionGPSPRN18.ToName(false, true);
                if (TrackSVConditionGPSPRN19 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 19: " + TrackSVConditionGPSPRN19.ToName(false, true);
                if (TrackSVConditionGPSPRN20 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 20: " + TrackSVConditionGPSPRN20.ToName(false, true);
                if (TrackSVConditionGPSPRN21 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 21: " + TrackSVConditionGPSPRN21.ToName(false, true);
                if (TrackSVConditionGPSPRN22 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 22: " + TrackSVConditionGPSPRN22.ToName(false, true);
                if (TrackSVConditionGPSPRN23 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 23: " + TrackSVConditionGPSPRN23.ToName(false, true);
                if (TrackSVConditionGPSPRN24 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 24: " + TrackSVConditionGPSPRN24.ToName(false, true);
                if (TrackSVConditionGPSPRN25 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 25: " + TrackSVConditionGPSPRN25.ToName(false, true);
                if (TrackSVConditionGPSPRN26 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 26: " + TrackSVConditionGPSPRN26.ToName(false, true);
                if (TrackSVConditionGPSPRN27 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 27: " + TrackSVConditionGPSPRN27.ToName(false, true);
                if (TrackSVConditionGPSPRN28 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 28: " + TrackSVConditionGPSPRN28.ToName(false, true);
                if (TrackSVConditionGPSPRN29 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 29: " + TrackSVConditionGPSPRN29.ToName(false, true);
                if (TrackSVConditionGPSPRN30 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 30: " + TrackSVConditionGPSPRN30.ToName(false, true);
                if (TrackSVConditionGPSPRN31 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 31: " + TrackSVConditionGPSPRN31.ToName(false, true);
                // This is the last comparison in the good health branch. The 32 tests do not
                // depend on one another, so any subset of PRNs may be appended. rtn then falls
                // through to the single return at the end of the method.
                if (TrackSVConditionGPSPRN32 != E_TrackSVCondition.GoodHealth)
                    rtn += "\r\n\tPRN 32: " + TrackSVConditionGPSPRN32.ToName(false, true);
            }
            else if (countAny > countGood && countAny > countNever && countAny > countAlways)
            {
                // This branch runs when countAny is strictly larger than each of the other three
                // counters; ties again fall through. Example: 20 any and 12 good beat 12, 0 and 0,
                // so this branch is chosen. Each PRN is compared against AnyHealthMask, and only
                // PRNs holding some other value get a line.
                rtn = "Constellation GPS, Tracking Option Any Health Except:";
                // The comparison value here is AnyHealthMask. The line written for a PRN still
                // shows that PRN's own value through ToName, not the masked option named in the
                // heading.
                if (TrackSVConditionGPSPRN1 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 1: " + TrackSVConditionGPSPRN1.ToName(false, true);
                if (TrackSVConditionGPSPRN2 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 2: " + TrackSVConditionGPSPRN2.ToName(false, true);
                if (TrackSVConditionGPSPRN3 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 3: " + TrackSVConditionGPSPRN3.ToName(false, true);
                if (TrackSVConditionGPSPRN4 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 4: " + TrackSVConditionGPSPRN4.ToName(false, true);
                if (TrackSVConditionGPSPRN5 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 5: " + TrackSVConditionGPSPRN5.ToName(false, true);
                if (TrackSVConditionGPSPRN6 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 6: " + TrackSVConditionGPSPRN6.ToName(false, true);
                if (TrackSVConditionGPSPRN7 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 7: " + TrackSVConditionGPSPRN7.ToName(false, true);
                if (TrackSVConditionGPSPRN8 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 8: " + TrackSVConditionGPSPRN8.ToName(false, true);
                if (TrackSVConditionGPSPRN9 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 9: " + TrackSVConditionGPSPRN9.ToName(false, true);
                if (TrackSVConditionGPSPRN10 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 10: " + TrackSVConditionGPSPRN10.ToName(false, true);
                if (TrackSVConditionGPSPRN11 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 11: " + TrackSVConditionGPSPRN11.ToName(false, true);
                if (TrackSVConditionGPSPRN12 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 12: " + TrackSVConditionGPSPRN12.ToName(false, true);
                if (TrackSVConditionGPSPRN13 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 13: " + TrackSVConditionGPSPRN13.ToName(false, true);
                if (TrackSVConditionGPSPRN14 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 14: " + TrackSVConditionGPSPRN14.ToName(false, true);
                if (TrackSVConditionGPSPRN15 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 15: " + TrackSVConditionGPSPRN15.ToName(false, true);
                if (TrackSVConditionGPSPRN16 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 16: " + TrackSVConditionGPSPRN16.ToName(false, true);
                if (TrackSVConditionGPSPRN17 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 17: " + TrackSVConditionGPSPRN17.ToName(false, true);
                if (TrackSVConditionGPSPRN18 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 18: " + TrackSVConditionGPSPRN18.ToName(false, true);
                if (TrackSVConditionGPSPRN19 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 19: " + TrackSVConditionGPSPRN19.ToName(false, true);
                if (TrackSVConditionGPSPRN20 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 20: " + TrackSVConditionGPSPRN20.ToName(false, true);
                if (TrackSVConditionGPSPRN21 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 21: " + TrackSVConditionGPSPRN21.ToName(false, true);
                if (TrackSVConditionGPSPRN22 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 22: " + TrackSVConditionGPSPRN22.ToName(false, true);
                if (TrackSVConditionGPSPRN23 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 23: " + TrackSVConditionGPSPRN23.ToName(false, true);
                if (TrackSVConditionGPSPRN24 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 24: " + TrackSVConditionGPSPRN24.ToName(false, true);
                if (TrackSVConditionGPSPRN25 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 25: " + TrackSVConditionGPSPRN25.ToName(false, true);
                if (TrackSVConditionGPSPRN26 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 26: " + TrackSVConditionGPSPRN26.ToName(false, true);
                if (TrackSVConditionGPSPRN27 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 27: " + TrackSVConditionGPSPRN27.ToName(false, true);
                if (TrackSVConditionGPSPRN28 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 28: " + TrackSVConditionGPSPRN28.ToName(false, true);
                if (TrackSVConditionGPSPRN29 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 29: " + TrackSVConditionGPSPRN29.ToName(false, true);
                if (TrackSVConditionGPSPRN30 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 30: " + TrackSVConditionGPSPRN30.ToName(false, true);
                if (TrackSVConditionGPSPRN31 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 31: " + TrackSVConditionGPSPRN31.ToName(false, true);
                // This is the last comparison in the any health branch. Like the others, it
                // appends independently of earlier PRNs and leaves rtn for the final return.
                if (TrackSVConditionGPSPRN32 != E_TrackSVCondition.AnyHealthMask)
                    rtn += "\r\n\tPRN 32: " + TrackSVConditionGPSPRN32.ToName(false, true);
            }
            else if (countNever > countGood && countNever > countAny && countNever > countAlways)
            {
                // This branch runs when countNever is strictly larger than each of the other three
                // counters. The heading uses the word Disabled, matching the uniform Never
                // sentence. The tests below list every PRN whose setting is not Never. Example: 24
                // never and 8 good pass, because 24 exceeds 8, 0 and 0.
                rtn = "Constellation GPS, Tracking Option Disabled Except:";
                // The comparison is against Never itself, so any other value for this PRN is
                // reported, including the values named in the other headings.
                if (TrackSVConditionGPSPRN1 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 1: " + TrackSVConditionGPSPRN1.ToName(false, true);
                if (TrackSVConditionGPSPRN2 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 2: " + TrackSVConditionGPSPRN2.ToName(false, true);
                if (TrackSVConditionGPSPRN3 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 3: " + TrackSVConditionGPSPRN3.ToName(false, true);
                if (TrackSVConditionGPSPRN4 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 4: " + TrackSVConditionGPSPRN4.ToName(false, true);
                if (TrackSVConditionGPSPRN5 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 5: " + TrackSVConditionGPSPRN5.ToName(false, true);
                if (TrackSVConditionGPSPRN6 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 6: " + TrackSVConditionGPSPRN6.ToName(false, true);
                if (TrackSVConditionGPSPRN7 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 7: " + TrackSVConditionGPSPRN7.ToName(false, true);
                if (TrackSVConditionGPSPRN8 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 8: " + TrackSVConditionGPSPRN8.ToName(false, true);
                if (TrackSVConditionGPSPRN9 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 9: " + TrackSVConditionGPSPRN9.ToName(false, true);
                if (TrackSVConditionGPSPRN10 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 10: " + TrackSVConditionGPSPRN10.ToName(false, true);
                if (TrackSVConditionGPSPRN11 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 11: " + TrackSVConditionGPSPRN11.ToName(false, true);
                if (TrackSVConditionGPSPRN12 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 12: " + TrackSVConditionGPSPRN12.ToName(false, true);
                if (TrackSVConditionGPSPRN13 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 13: " + TrackSVConditionGPSPRN13.ToName(false, true);
                if (TrackSVConditionGPSPRN14 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 14: " + TrackSVConditionGPSPRN14.ToName(false, true);
                if (TrackSVConditionGPSPRN15 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 15: " + TrackSVConditionGPSPRN15.ToName(false, true);
                if (TrackSVConditionGPSPRN16 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 16: " + TrackSVConditionGPSPRN16.ToName(false, true);
                if (TrackSVConditionGPSPRN17 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 17: " + TrackSVConditionGPSPRN17.ToName(false, true);
                if (TrackSVConditionGPSPRN18 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 18: " + TrackSVConditionGPSPRN18.ToName(false, true);
                if (TrackSVConditionGPSPRN19 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 19: " + TrackSVConditionGPSPRN19.ToName(false, true);
                if (TrackSVConditionGPSPRN20 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 20: " + TrackSVConditionGPSPRN20.ToName(false, true);
                if (TrackSVConditionGPSPRN21 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 21: " + TrackSVConditionGPSPRN21.ToName(false, true);
                if (TrackSVConditionGPSPRN22 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 22: " + TrackSVConditionGPSPRN22.ToName(false, true);
                if (TrackSVConditionGPSPRN23 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 23: " + TrackSVConditionGPSPRN23.ToName(false, true);
                if (TrackSVConditionGPSPRN24 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 24: " + TrackSVConditionGPSPRN24.ToName(false, true);
                if (TrackSVConditionGPSPRN25 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 25: " + TrackSVConditionGPSPRN25.ToName(false, true);
                if (TrackSVConditionGPSPRN26 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 26: " + TrackSVConditionGPSPRN26.ToName(false, true);
                if (TrackSVConditionGPSPRN27 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 27: " + TrackSVConditionGPSPRN27.ToName(false, true);
                if (TrackSVConditionGPSPRN28 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 28: " + TrackSVConditionGPSPRN28.ToName(false, true);
                if (TrackSVConditionGPSPRN29 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 29: " + TrackSVConditionGPSPRN29.ToName(false, true);
                if (TrackSVConditionGPSPRN30 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 30: " + TrackSVConditionGPSPRN30.ToName(false, true);
                if (TrackSVConditionGPSPRN31 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 31: " + TrackSVConditionGPSPRN31.ToName(false, true);
                // This is the last comparison in the disabled branch. After it, rtn holds the
                // heading plus one line for each PRN not equal to Never.
                if (TrackSVConditionGPSPRN32 != E_TrackSVCondition.Never)
                    rtn += "\r\n\tPRN 32: " + TrackSVConditionGPSPRN32.ToName(false, true);
            }
            else if (countAlways > countGood && countAlways > countAny && countAlways > countNever)
            {
                // This is the last strict-majority test: countAlways must exceed each of the other
                // three counters. PRNs are compared against AlwaysMask. If this test also fails,
                // no counter leads on its own, and control falls into the long version below.
                rtn = "Constellation GPS, Tracking Option Always Except:";
                // As in the any health branch, the comparison uses a mask member, AlwaysMask. Each
                // written line shows the PRN's actual value as named by ToName.
                if (TrackSVConditionGPSPRN1 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 1: " + TrackSVConditionGPSPRN1.ToName(false, true);
                if (TrackSVConditionGPSPRN2 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 2: " + TrackSVConditionGPSPRN2.ToName(false, true);
                if (TrackSVConditionGPSPRN3 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 3: " + TrackSVConditionGPSPRN3.ToName(false, true);
                if (TrackSVConditionGPSPRN4 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 4: " + TrackSVConditionGPSPRN4.ToName(false, true);
                if (TrackSVConditionGPSPRN5 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 5: " + TrackSVConditionGPSPRN5.ToName(false, true);
                if (TrackSVConditionGPSPRN6 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 6: " + TrackSVConditionGPSPRN6.ToName(false, true);
                if (TrackSVConditionGPSPRN7 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 7: " + TrackSVConditionGPSPRN7.ToName(false, true);
                if (TrackSVConditionGPSPRN8 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 8: " + TrackSVConditionGPSPRN8.ToName(false, true);
                if (TrackSVConditionGPSPRN9 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 9: " + TrackSVConditionGPSPRN9.ToName(false, true);
                if (TrackSVConditionGPSPRN10 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 10: " + TrackSVConditionGPSPRN10.ToName(false, true);
                if (TrackSVConditionGPSPRN11 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 11: " + TrackSVConditionGPSPRN11.ToName(false, true);
                if (TrackSVConditionGPSPRN12 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 12: " + TrackSVConditionGPSPRN12.ToName(false, true);
                if (TrackSVConditionGPSPRN13 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 13: " + TrackSVConditionGPSPRN13.ToName(false, true);
                if (TrackSVConditionGPSPRN14 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 14: " + TrackSVConditionGPSPRN14.ToName(false, true);
                if (TrackSVConditionGPSPRN15 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 15: " + TrackSVConditionGPSPRN15.ToName(false, true);
                if (TrackSVConditionGPSPRN16 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 16: " + TrackSVConditionGPSPRN16.ToName(false, true);
                if (TrackSVConditionGPSPRN17 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 17: " + TrackSVConditionGPSPRN17.ToName(false, true);
                if (TrackSVConditionGPSPRN18 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 18: " + TrackSVConditionGPSPRN18.ToName(false, true);
                if (TrackSVConditionGPSPRN19 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 19: " + TrackSVConditionGPSPRN19.ToName(false, true);
                if (TrackSVConditionGPSPRN20 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 20: " + TrackSVConditionGPSPRN20.ToName(false, true);
                if (TrackSVConditionGPSPRN21 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 21: " + TrackSVConditionGPSPRN21.ToName(false, true);
                if (TrackSVConditionGPSPRN22 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 22: " + TrackSVConditionGPSPRN22.ToName(false, true);
                if (TrackSVConditionGPSPRN23 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 23: " + TrackSVConditionGPSPRN23.ToName(false, true);
                if (TrackSVConditionGPSPRN24 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 24: " + TrackSVConditionGPSPRN24.ToName(false, true);
                if (TrackSVConditionGPSPRN25 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 25: " + TrackSVConditionGPSPRN25.ToName(false, true);
                if (TrackSVConditionGPSPRN26 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 26: " + TrackSVConditionGPSPRN26.ToName(false, true);
                if (TrackSVConditionGPSPRN27 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 27: " + TrackSVConditionGPSPRN27.ToName(false, true);
                if (TrackSVConditionGPSPRN28 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 28: " + TrackSVConditionGPSPRN28.ToName(false, true);
                if (TrackSVConditionGPSPRN29 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 29: " + TrackSVConditionGPSPRN29.ToName(false, true);
                if (TrackSVConditionGPSPRN30 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 30: " + TrackSVConditionGPSPRN30.ToName(false, true);
                if (TrackSVConditionGPSPRN31 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 31: " + TrackSVConditionGPSPRN31.ToName(false, true);
                // This is the last comparison in the always branch, which then leaves rtn for the
                // shared return.
                if (TrackSVConditionGPSPRN32 != E_TrackSVCondition.AlwaysMask)
                    rtn += "\r\n\tPRN 32: " + TrackSVConditionGPSPRN32.ToName(false, true);
            }
            else
            {
                // the long version
                rtn = "Constellation GPS, Tracking Options:";
                // Reached when no counter hit 32 and no counter is strictly larger than all the
                // others. That covers ties and the case where all four counters stayed zero.
                // Example: 16 good and 16 never tie, so every majority test fails and all 32 PRNs
                // are listed. No comparison is made here: each line is appended unconditionally,
                // under a heading without "Except:".
                rtn += "\r\n\tPRN 1: " + TrackSVConditionGPSPRN1.ToName(false, true);
                // Same line format as the listing branches: CRLF, tab, the PRN number written in
                // the literal, then ToName of that PRN's value.
                rtn += "\r\n\tPRN 2: " + TrackSVConditionGPSPRN2.ToName(false, true);
                rtn += "\r\n\tPRN 3: " + TrackSVConditionGPSPRN3.ToName(false, true);
                rtn += "\r\n\tPRN 4: " + TrackSVConditionGPSPRN4.ToName(false, true);
                rtn += "\r\n\tPRN 5: " + TrackSVConditionGPSPRN5.ToName(false, true);
                rtn += "\r\n\tPRN 6: " + TrackSVConditionGPSPRN6.ToName(false, true);
                rtn += "\r\n\tPRN 7: " + TrackSVConditionGPSPRN7.ToName(false, true);
                rtn += "\r\n\tPRN 8: " + TrackSVConditionGPSPRN8.ToName(false, true);
                rtn += "\r\n\tPRN 9: " + TrackSVConditionGPSPRN9.ToName(false, true);
                rtn += "\r\n\tPRN 10: " + TrackSVConditionGPSPRN10.ToName(false, true);
                rtn += "\r\n\tPRN 11: " + TrackSVConditionGPSPRN11.ToName(false, true);
                rtn += "\r\n\tPRN 12: " + TrackSVConditionGPSPRN12.ToName(false, true);
                rtn += "\r\n\tPRN 13: " + TrackSVConditionGPSPRN13.ToName(false, true);
                rtn += "\r\n\tPRN 14: " + TrackSVConditionGPSPRN14.ToName(false, true);
                rtn += "\r\n\tPRN 15: " + TrackSVConditionGPSPRN15.ToName(false, true);
                rtn += "\r\n\tPRN 16: " + TrackSVConditionGPSPRN16.ToName(false, true);
                rtn += "\r\n\tPRN 17: " + TrackSVConditionGPSPRN17.ToName(false, true);
                rtn += "\r\n\tPRN 18: " + TrackSVConditionGPSPRN18.ToName(false, true);
                rtn += "\r\n\tPRN 19: " + TrackSVConditionGPSPRN19.ToName(false, true);
                rtn += "\r\n\tPRN 20: " + TrackSVConditionGPSPRN20.ToName(false, true);
                rtn += "\r\n\tPRN 21: " + TrackSVConditionGPSPRN21.ToName(false, true);
                rtn += "\r\n\tPRN 22: " + TrackSVConditionGPSPRN22.ToName(false, true);
                rtn += "\r\n\tPRN 23: " + TrackSVConditionGPSPRN23.ToName(false, true);
                rtn += "\r\n\tPRN 24: " + TrackSVConditionGPSPRN24.ToName(false, true);
                rtn += "\r\n\tPRN 25: " + TrackSVConditionGPSPRN25.ToName(false, true);
                rtn += "\r\n\tPRN 26: " + TrackSVConditionGPSPRN26.ToName(false, true);
                rtn += "\r\n\tPRN 27: " + TrackSVConditionGPSPRN27.ToName(false, true);
                rtn += "\r\n\tPRN 28: " + TrackSVConditionGPSPRN28.ToName(false, true);
                rtn += "\r\n\tPRN 29: " + TrackSVConditionGPSPRN29.ToName(false, true);
                rtn += "\r\n\tPRN 30: " + TrackSVConditionGPSPRN30.ToName(false, true);
                rtn += "\r\n\tPRN 31: " + TrackSVConditionGPSPRN31.ToName(false, true);
                // After PRN32, rtn holds the heading plus exactly 32 lines in PRN order, each
                // starting with "\r\n\t".
                rtn += "\r\n\tPRN 32: " + TrackSVConditionGPSPRN32.ToName(false, true);
            }
            // This is the single exit for the five text-building branches; only the four uniform
            // cases leave earlier. The result has no trailing newline, because each line break is
            // placed before its PRN entry rather than after it.
            return rtn;
        }
    }
}
