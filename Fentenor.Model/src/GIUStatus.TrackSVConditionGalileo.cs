/*
 * Builds a readable summary of the tracking settings for the 36 Galileo PRNs on a GIUStatus. The
 * method first tallies the 36 settings into four shared counters through AddToCount. It then picks
 * one of three wordings. When all 36 agree, it returns one line naming that setting. When one
 * setting strictly outnumbers each of the other three, it returns a header naming that setting
 * followed by only the PRNs that differ. Otherwise it lists all 36. Each listed PRN is written as
 * a CRLF, a tab, "PRN n: " and the name ToName gives for its setting.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    public partial class GIUStatus : BaseObjectNonActive
    {
        /// <summary>
        /// Returns the summary text. The method itself assigns only the four counters and its local
        /// string; the PRN properties are only read here. No caching is done, so each call
        /// recomputes the whole summary from the current PRN values.
        /// </summary>
        public string GetTrackSVConditionGalileoString()
        {
            // The counters are instance members, not locals, so they must be zeroed here before
            // the tally. Without this reset a second call would add to the first call's totals,
            // and none of the "== 36" tests could pass. Because the counters are shared on the
            // object, calls on the same instance must not overlap, or their tallies would mix.
            countNever = countGood = countAny = countAlways = 0;
            // Only the mixed-settings branch uses s. The four uniform cases return literals and
            // never touch it, and every inner branch below reassigns it before it is returned.
            string s = "";
            // The tests below read the counters as per-setting totals over these 36 PRNs, so with
            // one count per PRN they sum to 36. Call order does not change the totals, but all 36
            // calls must finish before any test runs, since the tests compare against the full
            // count.
            AddToCount(TrackSVConditionGalileoPRN1);
            AddToCount(TrackSVConditionGalileoPRN2);
            AddToCount(TrackSVConditionGalileoPRN3);
            AddToCount(TrackSVConditionGalileoPRN4);
            AddToCount(TrackSVConditionGalileoPRN5);
            AddToCount(TrackSVConditionGalileoPRN6);
            AddToCount(TrackSVConditionGalileoPRN7);
            AddToCount(TrackSVConditionGalileoPRN8);
            AddToCount(TrackSVConditionGalileoPRN9);
            AddToCount(TrackSVConditionGalileoPRN10);
            AddToCount(TrackSVConditionGalileoPRN11);
            AddToCount(TrackSVConditionGalileoPRN12);
            AddToCount(TrackSVConditionGalileoPRN13);
            AddToCount(TrackSVConditionGalileoPRN14);
            AddToCount(TrackSVConditionGalileoPRN15);
            AddToCount(TrackSVConditionGalileoPRN16);
            AddToCount(TrackSVConditionGalileoPRN17);
            AddToCount(TrackSVConditionGalileoPRN18);
            AddToCount(TrackSVConditionGalileoPRN19);
            AddToCount(TrackSVConditionGalileoPRN20);
            AddToCount(TrackSVConditionGalileoPRN21);
            AddToCount(TrackSVConditionGalileoPRN22);
            AddToCount(TrackSVConditionGalileoPRN23);
            AddToCount(TrackSVConditionGalileoPRN24);
            AddToCount(TrackSVConditionGalileoPRN25);
            AddToCount(TrackSVConditionGalileoPRN26);
            AddToCount(TrackSVConditionGalileoPRN27);
            AddToCount(TrackSVConditionGalileoPRN28);
            AddToCount(TrackSVConditionGalileoPRN29);
            AddToCount(TrackSVConditionGalileoPRN30);
            AddToCount(TrackSVConditionGalileoPRN31);
            AddToCount(TrackSVConditionGalileoPRN32);
            AddToCount(TrackSVConditionGalileoPRN33);
            AddToCount(TrackSVConditionGalileoPRN34);
            AddToCount(TrackSVConditionGalileoPRN35);
            // Adding or removing a PRN property means changing several places by hand: this call
            // list, the literal 36 in the four uniform tests, and the matching line in each of the
            // five listing branches. Nothing in the code ties them together.
            AddToCount(TrackSVConditionGalileoPRN36);
            // The uniform checks come first, so when all 36 PRNs share one setting the result is a
            // single line with no PRN list. Example: 36 Good_health settings give countGood == 36,
            // and the method returns here at once. With counts summing to 36, at most one of these
            // four tests can hold, so their order does not change the result.
            if (countGood == 36)
            {
                // Single-line result: no CRLF or tab appears, unlike every mixed-settings result
                // below.
                return "Constallation Galileo, Tracking Option Good Health";
            } else if (countAny == 36)
            {
                // All 36 were counted under countAny. The branch compares those PRNs against
                // Any_health, and the result has the same one-line shape as above.
                return "Constallation Galileo, Tracking Option Any Health";
            } else if (countNever == 36)
            {
                // An all-Never configuration is reported with the word "Disabled" rather than
                // "Never". The Never-majority header below uses the same word.
                return "Constallation Galileo, Tracking Option Disabled";
            } else if (countAlways == 36)
            {
                // Last uniform case. If none of the four counters reaches 36, control falls into
                // the mixed handling below, which always ends in the single return of s.
                return "Constallation Galileo, Tracking Option Always";
            } else
            {
                // Strict majority test: countGood must be greater than each of the other three
                // counts. Being tied for largest is not enough. Example: 20 Good, 10 Any, 6 Never
                // and 0 Always passes and lists the 16 non-Good PRNs. 15 Good, 15 Never and 6 Any
                // fails here and fails the Never test too, so it falls to the full listing.
                if (countGood > countAny && countGood > countNever && countGood > countAlways)
                {
                    // The header names the majority setting, and the lines appended after it list
                    // only the exceptions. Each line is prefixed by CRLF and a tab, so the header
                    // stays alone on the first line. The all-Good case has already returned, so
                    // fewer than 36 PRNs are Good here and at least one exception line follows.
                    s = "Constellation Galileo, Tracking Option Good Health Except:";
                    // Each PRN is compared with Good_health directly rather than through the
                    // counters. That way the list shows the actual setting name of every PRN that
                    // differs, in PRN order. Example: if PRN 5 holds Never, the text gains a CRLF,
                    // a tab, "PRN 5: " and the name ToName returns for Never.
                    if (TrackSVConditionGalileoPRN1 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 1: " + TrackSVConditionGalileoPRN1.ToName(false, true);
                    if (TrackSVConditionGalileoPRN2 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 2: " + TrackSVConditionGalileoPRN2.ToName(false, true);
                    if (TrackSVConditionGalileoPRN3 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 3: " + TrackSVConditionGalileoPRN3.ToName(false, true);
                    if (TrackSVConditionGalileoPRN4 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 4: " + TrackSVConditionGalileoPRN4.ToName(false, true);
                    if (TrackSVConditionGalileoPRN5 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 5: " + TrackSVConditionGalileoPRN5.ToName(false, true);
                    if (TrackSVConditionGalileoPRN6 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 6: " + TrackSVConditionGalileoPRN6.ToName(false, true);
                    if (TrackSVConditionGalileoPRN7 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 7: " + TrackSVConditionGalileoPRN7.ToName(false, true);
                    if (TrackSVConditionGalileoPRN8 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 8: " + TrackSVConditionGalileoPRN8.ToName(false, true);
                    if (TrackSVConditionGalileoPRN9 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 9: " + TrackSVConditionGalileoPRN9.ToName(false, true);
                    if (TrackSVConditionGalileoPRN10 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 10: " + TrackSVConditionGalileoPRN10.ToName(false, true);
                    if (TrackSVConditionGalileoPRN11 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 11: " + TrackSVConditionGalileoPRN11.ToName(false, true);
                    if (TrackSVConditionGalileoPRN12 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 12: " + TrackSVConditionGalileoPRN12.ToName(false, true);
                    if (TrackSVConditionGalileoPRN13 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 13: " + TrackSVConditionGalileoPRN13.ToName(false, true);
                    if (TrackSVConditionGalileoPRN14 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 14: " + TrackSVConditionGalileoPRN14.ToName(false, true);
                    if (TrackSVConditionGalileoPRN15 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 15: " + TrackSVConditionGalileoPRN15.ToName(false, true);
                    if (TrackSVConditionGalileoPRN16 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 16: " + TrackSVConditionGalileoPRN16.ToName(false, true);
                    if (TrackSVConditionGalileoPRN17 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 17: " + TrackSVConditionGalileoPRN17.ToName(false, true);
                    // Every line repeats one pattern with its own PRN number in the label. The
                    // number typed into the text and the property it reads must match, because
                    // nothing else links them.
                    if (TrackSVConditionGalileoPRN18 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 18: " + TrackSVConditionGalileoPRN18.ToName(false, true);
                    if (TrackSVConditionGalileoPRN19 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 19: " + TrackSVConditionGalileoPRN19.ToName(false, true);
                    if (TrackSVConditionGalileoPRN20 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 20: " + TrackSVConditionGalileoPRN20.ToName(false, true);
                    if (TrackSVConditionGalileoPRN21 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 21: " + TrackSVConditionGalileoPRN21.ToName(false, true);
                    if (TrackSVConditionGalileoPRN22 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 22: " + TrackSVConditionGalileoPRN22.ToName(false, true);
                    if (TrackSVConditionGalileoPRN23 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 23: " + TrackSVConditionGalileoPRN23.ToName(false, true);
                    // A PRN equal to Good_health is skipped silently, so no blank line or
                    // placeholder is left in its place; the next differing PRN follows directly.
                    if (TrackSVConditionGalileoPRN24 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 24: " + TrackSVConditionGalileoPRN24.ToName(false, true);
                    if (TrackSVConditionGalileoPRN25 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 25: " + TrackSVConditionGalileoPRN25.ToName(false, true);
                    if (TrackSVConditionGalileoPRN26 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 26: " + TrackSVConditionGalileoPRN26.ToName(false, true);
                    if (TrackSVConditionGalileoPRN27 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 27: " + TrackSVConditionGalileoPRN27.ToName(false, true);
                    if (TrackSVConditionGalileoPRN28 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 28: " + TrackSVConditionGalileoPRN28.ToName(false, true);
                    if (TrackSVConditionGalileoPRN29 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 29: " + TrackSVConditionGalileoPRN29.ToName(false, true);
                    if (TrackSVConditionGalileoPRN30 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 30: " + TrackSVConditionGalileoPRN30.ToName(false, true);
                    if (TrackSVConditionGalileoPRN31 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 31: " + TrackSVConditionGalileoPRN31.ToName(false, true);
                    if (TrackSVConditionGalileoPRN32 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 32: " + TrackSVConditionGalileoPRN32.ToName(false, true);
                    if (TrackSVConditionGalileoPRN33 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 33: " + TrackSVConditionGalileoPRN33.ToName(false, true);
                    if (TrackSVConditionGalileoPRN34 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 34: " + TrackSVConditionGalileoPRN34.ToName(false, true);
                    if (TrackSVConditionGalileoPRN35 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 35: " + TrackSVConditionGalileoPRN35.ToName(false, true);
                    // PRN 36 closes the Good_health exception list. No trailing line break is
                    // added, so the string ends with the last differing PRN's name.
                    if (TrackSVConditionGalileoPRN36 != E_TrackSVCondition.Good_health) s += "\r\n\tPRN 36: " + TrackSVConditionGalileoPRN36.ToName(false, true);
                }
                else if (countAny > countGood && countAny > countNever && countAny > countAlways)
                {
                    // Any_health-majority case, reached only when Good did not strictly lead. Each
                    // count must beat the other three strictly, so at most one of the four
                    // majority branches can match. Example: 30 Any and 6 Always puts those 6 PRNs
                    // under this header.
                    s = "Constellation Galileo, Tracking Option Any Health Except:";
                    // Here only Any_health is skipped. A PRN set to Good_health counts as an
                    // exception and is listed with its own name.
                    if (TrackSVConditionGalileoPRN1 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 1: " + TrackSVConditionGalileoPRN1.ToName(false, true);
                    if (TrackSVConditionGalileoPRN2 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 2: " + TrackSVConditionGalileoPRN2.ToName(false, true);
                    if (TrackSVConditionGalileoPRN3 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 3: " + TrackSVConditionGalileoPRN3.ToName(false, true);
                    if (TrackSVConditionGalileoPRN4 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 4: " + TrackSVConditionGalileoPRN4.ToName(false, true);
                    if (TrackSVConditionGalileoPRN5 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 5: " + TrackSVConditionGalileoPRN5.ToName(false, true);
                    if (TrackSVConditionGalileoPRN6 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 6: " + TrackSVConditionGalileoPRN6.ToName(false, true);
                    if (TrackSVConditionGalileoPRN7 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 7: " + TrackSVConditionGalileoPRN7.ToName(false, true);
                    if (TrackSVConditionGalileoPRN8 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 8: " + TrackSVConditionGalileoPRN8.ToName(false, true);
                    if (TrackSVConditionGalileoPRN9 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 9: " + TrackSVConditionGalileoPRN9.ToName(false, true);
                    if (TrackSVConditionGalileoPRN10 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 10: " + TrackSVConditionGalileoPRN10.ToName(false, true);
                    if (TrackSVConditionGalileoPRN11 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 11: " + TrackSVConditionGalileoPRN11.ToName(false, true);
                    if (TrackSVConditionGalileoPRN12 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 12: " + TrackSVConditionGalileoPRN12.ToName(false, true);
                    if (TrackSVConditionGalileoPRN13 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 13: " + TrackSVConditionGalileoPRN13.ToName(false, true);
                    if (TrackSVConditionGalileoPRN14 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 14: " + TrackSVConditionGalileoPRN14.ToName(false, true);
                    if (TrackSVConditionGalileoPRN15 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 15: " + TrackSVConditionGalileoPRN15.ToName(false, true);
                    if (TrackSVConditionGalileoPRN16 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 16: " + TrackSVConditionGalileoPRN16.ToName(false, true);
                    if (TrackSVConditionGalileoPRN17 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 17: " + TrackSVConditionGalileoPRN17.ToName(false, true);
                    // In this branch a PRN holding Never, Good_health or Always produces a line;
                    // only Any_health is suppressed.
                    if (TrackSVConditionGalileoPRN18 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 18: " + TrackSVConditionGalileoPRN18.ToName(false, true);
                    if (TrackSVConditionGalileoPRN19 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 19: " + TrackSVConditionGalileoPRN19.ToName(false, true);
                    if (TrackSVConditionGalileoPRN20 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 20: " + TrackSVConditionGalileoPRN20.ToName(false, true);
                    if (TrackSVConditionGalileoPRN21 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 21: " + TrackSVConditionGalileoPRN21.ToName(false, true);
                    if (TrackSVConditionGalileoPRN22 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 22: " + TrackSVConditionGalileoPRN22.ToName(false, true);
                    if (TrackSVConditionGalileoPRN23 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 23: " + TrackSVConditionGalileoPRN23.ToName(false, true);
                    if (TrackSVConditionGalileoPRN24 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 24: " + TrackSVConditionGalileoPRN24.ToName(false, true);
                    if (TrackSVConditionGalileoPRN25 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 25: " + TrackSVConditionGalileoPRN25.ToName(false, true);
                    if (TrackSVConditionGalileoPRN26 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 26: " + TrackSVConditionGalileoPRN26.ToName(false, true);
                    if (TrackSVConditionGalileoPRN27 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 27: " + TrackSVConditionGalileoPRN27.ToName(false, true);
                    if (TrackSVConditionGalileoPRN28 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 28: " + TrackSVConditionGalileoPRN28.ToName(false, true);
                    if (TrackSVConditionGalileoPRN29 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 29: " + TrackSVConditionGalileoPRN29.ToName(false, true);
                    if (TrackSVConditionGalileoPRN30 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 30: " + TrackSVConditionGalileoPRN30.ToName(false, true);
                    if (TrackSVConditionGalileoPRN31 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 31: " + TrackSVConditionGalileoPRN31.ToName(false, true);
                    if (TrackSVConditionGalileoPRN32 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 32: " + TrackSVConditionGalileoPRN32.ToName(false, true);
                    if (TrackSVConditionGalileoPRN33 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 33: " + TrackSVConditionGalileoPRN33.ToName(false, true);
                    if (TrackSVConditionGalileoPRN34 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 34: " + TrackSVConditionGalileoPRN34.ToName(false, true);
                    if (TrackSVConditionGalileoPRN35 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 35: " + TrackSVConditionGalileoPRN35.ToName(false, true);
                    // Last Any_health exception line. As in the Good branch, the text ends without
                    // a trailing CRLF.
                    if (TrackSVConditionGalileoPRN36 != E_TrackSVCondition.Any_health) s += "\r\n\tPRN 36: " + TrackSVConditionGalileoPRN36.ToName(false, true);
                }
                else if (countNever > countGood && countNever > countAny && countNever > countAlways)
                {
                    // Never-majority case. Its header says "Disabled", the same word the all-Never
                    // return uses. Example: 34 Never, 1 Good and 1 Always gives this header and
                    // two lines, one for each PRN not set to Never.
                    s = "Constellation Galileo, Tracking Option Disabled Except:";
                    // The list shows every PRN whose setting is something other than Never, with
                    // that setting's name. The Never PRNs themselves are covered by the header.
                    if (TrackSVConditionGalileoPRN1 != E_TrackSVCondition.Never) s += "\r\n\tPRN 1: " + TrackSVConditionGalileoPRN1.ToName(false, true);
                    if (TrackSVConditionGalileoPRN2 != E_TrackSVCondition.Never) s += "\r\n\tPRN 2: " + TrackSVConditionGalileoPRN2.ToName(false, true);
                    if (TrackSVConditionGalileoPRN3 != E_TrackSVCondition.Never) s += "\r\n\tPRN 3: " + TrackSVConditionGalileoPRN3.ToName(false, true);
                    if (TrackSVConditionGalileoPRN4 != E_TrackSVCondition.Never) s += "\r\n\tPRN 4: " + TrackSVConditionGalileoPRN4.ToName(false, true);
                    if (TrackSVConditionGalileoPRN5 != E_TrackSVCondition.Never) s += "\r\n\tPRN 5: " + TrackSVConditionGalileoPRN5.ToName(false, true);
                    if (TrackSVConditionGalileoPRN6 != E_TrackSVCondition.Never) s += "\r\n\tPRN 6: " + TrackSVConditionGalileoPRN6.ToName(false, true);
                    if (TrackSVConditionGalileoPRN7 != E_TrackSVCondition.Never) s += "\r\n\tPRN 7: " + TrackSVConditionGalileoPRN7.ToName(false, true);
                    if (TrackSVConditionGalileoPRN8 != E_TrackSVCondition.Never) s += "\r\n\tPRN 8: " + TrackSVConditionGalileoPRN8.ToName(false, true);
                    if (TrackSVConditionGalileoPRN9 != E_TrackSVCondition.Never) s += "\r\n\tPRN 9: " + TrackSVConditionGalileoPRN9.ToName(false, true);
                    if (TrackSVConditionGalileoPRN10 != E_TrackSVCondition.Never) s += "\r\n\tPRN 10: " + TrackSVConditionGalileoPRN10.ToName(false, true);
                    if (TrackSVConditionGalileoPRN11 != E_TrackSVCondition.Never) s += "\r\n\tPRN 11: " + TrackSVConditionGalileoPRN11.ToName(false, true);
                    if (TrackSVConditionGalileoPRN12 != E_TrackSVCondition.Never) s += "\r\n\tPRN 12: " + TrackSVConditionGalileoPRN12.ToName(false, true);
                    if (TrackSVConditionGalileoPRN13 != E_TrackSVCondition.Never) s += "\r\n\tPRN 13: " + TrackSVConditionGalileoPRN13.ToName(false, true);
                    // The PRN number in the text must match the property read on the same line,
                    // the same rule as in the other listing branches.
                    if (TrackSVConditionGalileoPRN14 != E_TrackSVCondition.Never) s += "\r\n\tPRN 14: " + TrackSVConditionGalileoPRN14.ToName(false, true);
                    if (TrackSVConditionGalileoPRN15 != E_TrackSVCondition.Never) s += "\r\n\tPRN 15: " + TrackSVConditionGalileoPRN15.ToName(false, true);
                    if (TrackSVConditionGalileoPRN16 != E_TrackSVCondition.Never) s += "\r\n\tPRN 16: " + TrackSVConditionGalileoPRN16.ToName(false, true);
                    if (TrackSVConditionGalileoPRN17 != E_TrackSVCondition.Never) s += "\r\n\tPRN 17: " + TrackSVConditionGalileoPRN17.ToName(false, true);
                    if (TrackSVConditionGalileoPRN18 != E_TrackSVCondition.Never) s += "\r\n\tPRN 18: " + TrackSVConditionGalileoPRN18.ToName(false, true);
                    if (TrackSVConditionGalileoPRN19 != E_TrackSVCondition.Never) s += "\r\n\tPRN 19: " + TrackSVConditionGalileoPRN19.ToName(false, true);
                    if (TrackSVConditionGalileoPRN20 != E_TrackSVCondition.Never) s += "\r\n\tPRN 20: " + TrackSVConditionGalileoPRN20.ToName(false, true);
                    if (TrackSVConditionGalileoPRN21 != E_TrackSVCondition.Never) s += "\r\n\tPRN 21: " + TrackSVConditionGalileoPRN21.ToName(false, true);
                    if (TrackSVConditionGalileoPRN22 != E_TrackSVCondition.Never) s += "\r\n\tPRN 22: " + TrackSVConditionGalileoPRN22.ToName(false, true);
                    if (TrackSVConditionGalileoPRN23 != E_TrackSVCondition.Never) s += "\r\n\tPRN 23: " + TrackSVConditionGalileoPRN23.ToName(false, true);
                    if (TrackSVConditionGalileoPRN24 != E_TrackSVCondition.Never) s += "\r\n\tPRN 24: " + TrackSVConditionGalileoPRN24.ToName(false, true);
                    if (TrackSVConditionGalileoPRN25 != E_TrackSVCondition.Never) s += "\r\n\tPRN 25: " + TrackSVConditionGalileoPRN25.ToName(false, true);
                    if (TrackSVConditionGalileoPRN26 != E_TrackSVCondition.Never) s += "\r\n\tPRN 26: " + TrackSVConditionGalileoPRN26.ToName(false, true);
                    if (TrackSVConditionGalileoPRN27 != E_TrackSVCondition.Never) s += "\r\n\tPRN 27: " + TrackSVConditionGalileoPRN27.ToName(false, true);
                    if (TrackSVConditionGalileoPRN28 != E_TrackSVCondition.Never) s += "\r\n\tPRN 28: " + TrackSVConditionGalileoPRN28.ToName(false, true);
                    if (TrackSVConditionGalileoPRN29 != E_TrackSVCondition.Never) s += "\r\n\tPRN 29: " + TrackSVConditionGalileoPRN29.ToName(false, true);
                    if (TrackSVConditionGalileoPRN30 != E_TrackSVCondition.Never) s += "\r\n\tPRN 30: " + TrackSVConditionGalileoPRN30.ToName(false, true);
                    if (TrackSVConditionGalileoPRN31 != E_TrackSVCondition.Never) s += "\r\n\tPRN 31: " + TrackSVConditionGalileoPRN31.ToName(false, true);
                    if (TrackSVConditionGalileoPRN32 != E_TrackSVCondition.Never) s += "\r\n\tPRN 32: " + TrackSVConditionGalileoPRN32.ToName(false, true);
                    if (TrackSVConditionGalileoPRN33 != E_TrackSVCondition.Never) s += "\r\n\tPRN 33: " + TrackSVConditionGalileoPRN33.ToName(false, true);
                    if (TrackSVConditionGalileoPRN34 != E_TrackSVCondition.Never) s += "\r\n\tPRN 34: " + TrackSVConditionGalileoPRN34.ToName(false, true);
                    if (TrackSVConditionGalileoPRN35 != E_TrackSVCondition.Never) s += "\r\n\tPRN 35: " + TrackSVConditionGalileoPRN35.ToName(false, true);
                    if (TrackSVConditionGalileoPRN36 != E_TrackSVCondition.Never) s += "\r\n\tPRN 36: " + TrackSVConditionGalileoPRN36.ToName(false, true);
                }
                else if (countAlways > countGood && countAlways > countAny && countAlways > countNever)
                {
                    // Always-majority case, the last strict-majority test. Example: 19 Always and
                    // 17 Good gives this header and 17 lines, one per Good PRN.
                    s = "Constellation Galileo, Tracking Option Always Except:";
                    // Only PRNs not equal to Always are appended. A PRN set to Never, Good_health
                    // or Any_health shows its own name after its label.
                    if (TrackSVConditionGalileoPRN1 != E_TrackSVCondition.Always) s += "\r\n\tPRN 1: " + TrackSVConditionGalileoPRN1.ToName(false, true);
                    if (TrackSVConditionGalileoPRN2 != E_TrackSVCondition.Always) s += "\r\n\tPRN 2: " + TrackSVConditionGalileoPRN2.ToName(false, true);
                    if (TrackSVConditionGalileoPRN3 != E_TrackSVCondition.Always) s += "\r\n\tPRN 3: " + TrackSVConditionGalileoPRN3.ToName(false, true);
                    if (TrackSVConditionGalileoPRN4 != E_TrackSVCondition.Always) s += "\r\n\tPRN 4: " + TrackSVConditionGalileoPRN4.ToName(false, true);
                    if (TrackSVConditionGalileoPRN5 != E_TrackSVCondition.Always) s += "\r\n\tPRN 5: " + TrackSVConditionGalileoPRN5.ToName(false, true);
                    if (TrackSVConditionGalileoPRN6 != E_TrackSVCondition.Always) s += "\r\n\tPRN 6: " + TrackSVConditionGalileoPRN6.ToName(false, true);
                    if (TrackSVConditionGalileoPRN7 != E_TrackSVCondition.Always) s += "\r\n\tPRN 7: " + TrackSVConditionGalileoPRN7.ToName(false, true);
                    if (TrackSVConditionGalileoPRN8 != E_TrackSVCondition.Always) s += "\r\n\tPRN 8: " + TrackSVConditionGalileoPRN8.ToName(false, true);
                    if (TrackSVConditionGalileoPRN9 != E_TrackSVCondition.Always) s += "\r\n\tPRN 9: " + TrackSVConditionGalileoPRN9.ToName(false, true);
                    if (TrackSVConditionGalileoPRN10 != E_TrackSVCondition.Always) s += "\r\n\tPRN 10: " + TrackSVConditionGalileoPRN10.ToName(false, true);
                    if (TrackSVConditionGalileoPRN11 != E_TrackSVCondition.Always) s += "\r\n\tPRN 11: " + TrackSVConditionGalileoPRN11.ToName(false, true);
                    if (TrackSVConditionGalileoPRN12 != E_TrackSVCondition.Always) s += "\r\n\tPRN 12: " + TrackSVConditionGalileoPRN12.ToName(false, true);
                    if (TrackSVConditionGalileoPRN13 != E_TrackSVCondition.Always) s += "\r\n\tPRN 13: " + TrackSVConditionGalileoPRN13.ToName(false, true);
                    // Lines keep ascending PRN order, so a reader can match exceptions to
                    // satellites without sorting.
                    if (TrackSVConditionGalileoPRN14 != E_TrackSVCondition.Always) s += "\r\n\tPRN 14: " + TrackSVConditionGalileoPRN14.ToName(false, true);
                    if (TrackSVConditionGalileoPRN15 != E_TrackSVCondition.Always) s += "\r\n\tPRN 15: " + TrackSVConditionGalileoPRN15.ToName(false, true);
                    if (TrackSVConditionGalileoPRN16 != E_TrackSVCondition.Always) s += "\r\n\tPRN 16: " + TrackSVConditionGalileoPRN16.ToName(false, true);
                    if (TrackSVConditionGalileoPRN17 != E_TrackSVCondition.Always) s += "\r\n\tPRN 17: " + TrackSVConditionGalileoPRN17.ToName(false, true);
                    if (TrackSVConditionGalileoPRN18 != E_TrackSVCondition.Always) s += "\r\n\tPRN 18: " + TrackSVConditionGalileoPRN18.ToName(false, true);
                    if (TrackSVConditionGalileoPRN19 != E_TrackSVCondition.Always) s += "\r\n\tPRN 19: " + TrackSVConditionGalileoPRN19.ToName(false, true);
                    if (TrackSVConditionGalileoPRN20 != E_TrackSVCondition.Always) s += "\r\n\tPRN 20: " + TrackSVConditionGalileoPRN20.ToName(false, true);
                    if (TrackSVConditionGalileoPRN21 != E_TrackSVCondition.Always) s += "\r\n\tPRN 21: " + TrackSVConditionGalileoPRN21.ToName(false, true);
                    if (TrackSVConditionGalileoPRN22 != E_TrackSVCondition.Always) s += "\r\n\tPRN 22: " + TrackSVConditionGalileoPRN22.ToName(false, true);
                    if (TrackSVConditionGalileoPRN23 != E_TrackSVCondition.Always) s += "\r\n\tPRN 23: " + TrackSVConditionGalileoPRN23.ToName(false, true);
                    if (TrackSVConditionGalileoPRN24 != E_TrackSVCondition.Always) s += "\r\n\tPRN 24: " + TrackSVConditionGalileoPRN24.ToName(false, true);
                    if (TrackSVConditionGalileoPRN25 != E_TrackSVCondition.Always) s += "\r\n\tPRN 25: " + TrackSVConditionGalileoPRN25.ToName(false, true);
                    if (TrackSVConditionGalileoPRN26 != E_TrackSVCondition.Always) s += "\r\n\tPRN 26: " + TrackSVConditionGalileoPRN26.ToName(false, true);
                    if (TrackSVConditionGalileoPRN27 != E_TrackSVCondition.Always) s += "\r\n\tPRN 27: " + TrackSVConditionGalileoPRN27.ToName(false, true);
                    if (TrackSVConditionGalileoPRN28 != E_TrackSVCondition.Always) s += "\r\n\tPRN 28: " + TrackSVConditionGalileoPRN28.ToName(false, true);
                    if (TrackSVConditionGalileoPRN29 != E_TrackSVCondition.Always) s += "\r\n\tPRN 29: " + TrackSVConditionGalileoPRN29.ToName(false, true);
                    if (TrackSVConditionGalileoPRN30 != E_TrackSVCondition.Always) s += "\r\n\tPRN 30: " + TrackSVConditionGalileoPRN30.ToName(false, true);
                    if (TrackSVConditionGalileoPRN31 != E_TrackSVCondition.Always) s += "\r\n\tPRN 31: " + TrackSVConditionGalileoPRN31.ToName(false, true);
                    if (TrackSVConditionGalileoPRN32 != E_TrackSVCondition.Always) s += "\r\n\tPRN 32: " + TrackSVConditionGalileoPRN32.ToName(false, true);
                    if (TrackSVConditionGalileoPRN33 != E_TrackSVCondition.Always) s += "\r\n\tPRN 33: " + TrackSVConditionGalileoPRN33.ToName(false, true);
                    if (TrackSVConditionGalileoPRN34 != E_TrackSVCondition.Always) s += "\r\n\tPRN 34: " + TrackSVConditionGalileoPRN34.ToName(false, true);
                    if (TrackSVConditionGalileoPRN35 != E_TrackSVCondition.Always) s += "\r\n\tPRN 35: " + TrackSVConditionGalileoPRN35.ToName(false, true);
                    if (TrackSVConditionGalileoPRN36 != E_TrackSVCondition.Always) s += "\r\n\tPRN 36: " + TrackSVConditionGalileoPRN36.ToName(false, true);
                }
                else
                {
                    // Reached when no setting strictly outnumbers every other one, such as 18 Good
                    // and 18 Never, or 12 Good, 12 Any and 12 Always. With no single setting to
                    // name, the header says only "Tracking Options:" and every PRN is listed.
                    s = "Constellation Galileo, Tracking Options:";
                    // No comparison is made here: all 36 lines are appended unconditionally, so
                    // this output always has 37 lines including the header.
                    s += "\r\n\tPRN 1: " + TrackSVConditionGalileoPRN1.ToName(false, true);
                    s += "\r\n\tPRN 2: " + TrackSVConditionGalileoPRN2.ToName(false, true);
                    s += "\r\n\tPRN 3: " + TrackSVConditionGalileoPRN3.ToName(false, true);
                    s += "\r\n\tPRN 4: " + TrackSVConditionGalileoPRN4.ToName(false, true);
                    s += "\r\n\tPRN 5: " + TrackSVConditionGalileoPRN5.ToName(false, true);
                    s += "\r\n\tPRN 6: " + TrackSVConditionGalileoPRN6.ToName(false, true);
                    s += "\r\n\tPRN 7: " + TrackSVConditionGalileoPRN7.ToName(false, true);
                    s += "\r\n\tPRN 8: " + TrackSVConditionGalileoPRN8.ToName(false, true);
                    s += "\r\n\tPRN 9: " + TrackSVConditionGalileoPRN9.ToName(false, true);
                    s += "\r\n\tPRN 10: " + TrackSVConditionGalileoPRN10.ToName(false, true);
                    s += "\r\n\tPRN 11: " + TrackSVConditionGalileoPRN11.ToName(false, true);
                    s += "\r\n\tPRN 12: " + TrackSVConditionGalileoPRN12.ToName(false, true);
                    s += "\r\n\tPRN 13: " + TrackSVConditionGalileoPRN13.ToName(false, true);
                    // The full listing keeps PRN order, so the nth line after the header belongs
                    // to PRN n.
                    s += "\r\n\tPRN 14: " + TrackSVConditionGalileoPRN14.ToName(false, true);
                    s += "\r\n\tPRN 15: " + TrackSVConditionGalileoPRN15.ToName(false, true);
                    s += "\r\n\tPRN 16: " + TrackSVConditionGalileoPRN16.ToName(false, true);
                    s += "\r\n\tPRN 17: " + TrackSVConditionGalileoPRN17.ToName(false, true);
                    s += "\r\n\tPRN 18: " + TrackSVConditionGalileoPRN18.ToName(false, true);
                    s += "\r\n\tPRN 19: " + TrackSVConditionGalileoPRN19.ToName(false, true);
                    s += "\r\n\tPRN 20: " + TrackSVConditionGalileoPRN20.ToName(false, true);
                    s += "\r\n\tPRN 21: " + TrackSVConditionGalileoPRN21.ToName(false, true);
                    s += "\r\n\tPRN 22: " + TrackSVConditionGalileoPRN22.ToName(false, true);
                    s += "\r\n\tPRN 23: " + TrackSVConditionGalileoPRN23.ToName(false, true);
                    s += "\r\n\tPRN 24: " + TrackSVConditionGalileoPRN24.ToName(false, true);
                    s += "\r\n\tPRN 25: " + TrackSVConditionGalileoPRN25.ToName(false, true);
                    s += "\r\n\tPRN 26: " + TrackSVConditionGalileoPRN26.ToName(false, true);
                    s += "\r\n\tPRN 27: " + TrackSVConditionGalileoPRN27.ToName(false, true);
                    s += "\r\n\tPRN 28: " + TrackSVConditionGalileoPRN28.ToName(false, true);
                    s += "\r\n\tPRN 29: " + TrackSVConditionGalileoPRN29.ToName(false, true);
                    s += "\r\n\tPRN 30: " + TrackSVConditionGalileoPRN30.ToName(false, true);
                    s += "\r\n\tPRN 31: " + TrackSVConditionGalileoPRN31.ToName(false, true);
                    s += "\r\n\tPRN 32: " + TrackSVConditionGalileoPRN32.ToName(false, true);
                    s += "\r\n\tPRN 33: " + TrackSVConditionGalileoPRN33.ToName(false, true);
                    s += "\r\n\tPRN 34: " + TrackSVConditionGalileoPRN34.ToName(false, true);
                    s += "\r\n\tPRN 35: " + TrackSVConditionGalileoPRN35.ToName(false, true);
                    // Last of the 36 lines. As in the other branches, the string ends on a setting
                    // name, not on a line break.
                    s += "\r\n\tPRN 36: " + TrackSVConditionGalileoPRN36.ToName(false, true);
                }
                // Single exit for all five mixed-setting forms. By this point s has been
                // reassigned by one of the five branches, so the initial empty string is never
                // returned.
                return s;
            }
        }
    }
}
