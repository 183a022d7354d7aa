/*
 * Builds a multi-line text summary of the tracking setting held for each of the 24 GLONASS slots,
 * PRN 38 through 61, on this part of GIUStatus. The method zeroes four counter fields that belong
 * to the instance and passes each slot's setting to AddToCount, then uses those counts to choose
 * the shape of the text. A counter equal to 24 yields a single line. A counter strictly above the
 * other three yields a header naming that setting, followed only by the slots that differ from it.
 * Any tie for the highest count yields a header followed by all 24 slots, each shown as its PRN
 * number and the text ToName gives for its setting.
 */
using Fentenor.Enums;

namespace Fentenor.Model
{
    public partial class GIUStatus : BaseObjectNonActive
    {
        /// <summary>
        /// Returns the summary text built from the 24 TrackSVConditionGLONASSPRN properties, and
        /// overwrites the four counter fields as a side effect. The text never ends in a line
        /// break, because each slot line begins with its own CRLF rather than ending with one. A
        /// caller gets either one line or a header plus indented slot lines.
        /// </summary>
        public string GetTrackSVConditionGLONASSString()
        {
            // The counters are instance fields rather than locals, so they must be zeroed here
            // before tallying. Without this reset a second call would add onto the totals from the
            // first. For example, an all-Good set counted twice would leave countGood at 48, and
            // the test against 24 below would no longer match it.
            countNever = 0; countGood = 0; countAny = 0; countAlways = 0;
            // Every path below either returns a literal early or assigns a header to rv before
            // appending to it, so this empty starting value is never what the method returns.
            string rv = "";

            // One call per slot, PRN 38 through 61, gives 24 calls, and the tests below compare
            // the counts against 24. This list, the 24 tests in each headline branch and the 24
            // lines in the fallback all name the same slots. A slot added or removed here has to
            // change in every branch as well, or the counts and the listed lines would stop
            // agreeing.
            AddToCount(TrackSVConditionGLONASSPRN38);
            AddToCount(TrackSVConditionGLONASSPRN39);
            AddToCount(TrackSVConditionGLONASSPRN40);
            AddToCount(TrackSVConditionGLONASSPRN41);
            AddToCount(TrackSVConditionGLONASSPRN42);
            AddToCount(TrackSVConditionGLONASSPRN43);
            AddToCount(TrackSVConditionGLONASSPRN44);
            AddToCount(TrackSVConditionGLONASSPRN45);
            AddToCount(TrackSVConditionGLONASSPRN46);
            AddToCount(TrackSVConditionGLONASSPRN47);
            AddToCount(TrackSVConditionGLONASSPRN48);
            AddToCount(TrackSVConditionGLONASSPRN49);
            AddToCount(TrackSVConditionGLONASSPRN50);
            AddToCount(TrackSVConditionGLONASSPRN51);
            AddToCount(TrackSVConditionGLONASSPRN52);
            AddToCount(TrackSVConditionGLONASSPRN53);
            AddToCount(TrackSVConditionGLONASSPRN54);
            AddToCount(TrackSVConditionGLONASSPRN55);
            AddToCount(TrackSVConditionGLONASSPRN56);
            AddToCount(TrackSVConditionGLONASSPRN57);
            AddToCount(TrackSVConditionGLONASSPRN58);
            AddToCount(TrackSVConditionGLONASSPRN59);
            AddToCount(TrackSVConditionGLONASSPRN60);
            AddToCount(TrackSVConditionGLONASSPRN61);

            // A counter equal to 24 returns a single line with no slot list beneath it. Without
            // these early returns, a set where every slot holds the same setting would fall into
            // that setting's majority branch and produce a header ending in "Except:" with nothing
            // under it. These one-line results have no trailing colon.
            if (countGood == 24) { return "Constallation GLONASS, Tracking Option Good Health"; }
            if (countAny == 24) { return "Constallation GLONASS, Tracking Option Any Health"; }
            if (countNever == 24) { return "Constallation GLONASS, Tracking Option Disabled"; }
            // Checked last of the uniform cases; the order of these four returns only matters if
            // more than one counter equals 24, in which case the first match in this sequence is
            // returned.
            if (countAlways == 24) { return "Constallation GLONASS, Tracking Option Always"; }

            // A setting becomes the headline only if its count is strictly greater than each of
            // the other three. Example: 13 Good, 6 Any, 5 Disabled and 0 Always takes this branch.
            // With 12 Good and 12 Any, neither 12 > 12 test holds, and Disabled and Always at 0
            // fail as well, so control falls through to the final else. Because a strict maximum
            // is unique, at most one of these four branches can run, whatever the order of the
            // chain.
            if (countGood > countAny && countGood > countNever && countGood > countAlways)
            {
                rv = "Constellation GLONASS, Tracking Option Good Health Except:";
                // A slot is listed only when its setting differs from the headline setting. So in
                // this branch the number of lines after the header equals 24 minus countGood, and
                // the 13 Good case gives 11 lines. Each line starts with a CRLF and a tab, so the
                // header stays on the first line and every exception is indented under it. ToName
                // supplies the description text shown for each setting.
                if (TrackSVConditionGLONASSPRN38 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 38: " + TrackSVConditionGLONASSPRN38.ToName(); }
                if (TrackSVConditionGLONASSPRN39 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 39: " + TrackSVConditionGLONASSPRN39.ToName(); }
                if (TrackSVConditionGLONASSPRN40 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 40: " + TrackSVConditionGLONASSPRN40.ToName(); }
                if (TrackSVConditionGLONASSPRN41 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 41: " + TrackSVConditionGLONASSPRN41.ToName(); }
                if (TrackSVConditionGLONASSPRN42 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 42: " + TrackSVConditionGLONASSPRN42.ToName(); }
                if (TrackSVConditionGLONASSPRN43 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 43: " + TrackSVConditionGLONASSPRN43.ToName(); }
                if (TrackSVConditionGLONASSPRN44 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 44: " + TrackSVConditionGLONASSPRN44.ToName(); }
                if (TrackSVConditionGLONASSPRN45 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 45: " + TrackSVConditionGLONASSPRN45.ToName(); }
                if (TrackSVConditionGLONASSPRN46 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 46: " + TrackSVConditionGLONASSPRN46.ToName(); }
                if (TrackSVConditionGLONASSPRN47 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 47: " + TrackSVConditionGLONASSPRN47.ToName(); }
                if (TrackSVConditionGLONASSPRN48 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 48: " + TrackSVConditionGLONASSPRN48.ToName(); }
                if (TrackSVConditionGLONASSPRN49 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 49: " + TrackSVConditionGLONASSPRN49.ToName(); }
                if (TrackSVConditionGLONASSPRN50 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 50: " + TrackSVConditionGLONASSPRN50.ToName(); }
                if (TrackSVConditionGLONASSPRN51 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 51: " + TrackSVConditionGLONASSPRN51.ToName(); }
                if (TrackSVConditionGLONASSPRN52 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 52: " + TrackSVConditionGLONASSPRN52.ToName(); }
                if (TrackSVConditionGLONASSPRN53 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 53: " + TrackSVConditionGLONASSPRN53.ToName(); }
                if (TrackSVConditionGLONASSPRN54 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 54: " + TrackSVConditionGLONASSPRN54.ToName(); }
                if (TrackSVConditionGLONASSPRN55 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 55: " + TrackSVConditionGLONASSPRN55.ToName(); }
                if (TrackSVConditionGLONASSPRN56 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 56: " + TrackSVConditionGLONASSPRN56.ToName(); }
                if (TrackSVConditionGLONASSPRN57 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 57: " + TrackSVConditionGLONASSPRN57.ToName(); }
                if (TrackSVConditionGLONASSPRN58 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 58: " + TrackSVConditionGLONASSPRN58.ToName(); }
                if (TrackSVConditionGLONASSPRN59 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 59: " + TrackSVConditionGLONASSPRN59.ToName(); }
                if (TrackSVConditionGLONASSPRN60 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 60: " + TrackSVConditionGLONASSPRN60.ToName(); }
                if (TrackSVConditionGLONASSPRN61 != E_TrackSVCondition.GoodHealth) { rv += "\r\n\tPRN 61: " + TrackSVConditionGLONASSPRN61.ToName(); }
            }
            else if (countAny > countGood && countAny > countNever && countAny > countAlways)
            {
                // The same pattern as the Good branch, with AnyHealth as the headline. Example: 4
                // Good, 15 Any and 5 Disabled reach this branch, and the text is the header
                // followed by 9 lines, one for each slot set to Good or Disabled.
                rv = "Constellation GLONASS, Tracking Option Any Health Except:";
                // Each test here compares against AnyHealth, the setting named in the header
                // above. The header and the comparison value must stay paired, or slots would be
                // listed as exceptions to a setting they do not differ from.
                if (TrackSVConditionGLONASSPRN38 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 38: " + TrackSVConditionGLONASSPRN38.ToName(); }
                if (TrackSVConditionGLONASSPRN39 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 39: " + TrackSVConditionGLONASSPRN39.ToName(); }
                if (TrackSVConditionGLONASSPRN40 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 40: " + TrackSVConditionGLONASSPRN40.ToName(); }
                if (TrackSVConditionGLONASSPRN41 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 41: " + TrackSVConditionGLONASSPRN41.ToName(); }
                if (TrackSVConditionGLONASSPRN42 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 42: " + TrackSVConditionGLONASSPRN42.ToName(); }
                if (TrackSVConditionGLONASSPRN43 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 43: " + TrackSVConditionGLONASSPRN43.ToName(); }
                if (TrackSVConditionGLONASSPRN44 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 44: " + TrackSVConditionGLONASSPRN44.ToName(); }
                if (TrackSVConditionGLONASSPRN45 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 45: " + TrackSVConditionGLONASSPRN45.ToName(); }
                if (TrackSVConditionGLONASSPRN46 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 46: " + TrackSVConditionGLONASSPRN46.ToName(); }
                if (TrackSVConditionGLONASSPRN47 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 47: " + TrackSVConditionGLONASSPRN47.ToName(); }
                if (TrackSVConditionGLONASSPRN48 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 48: " + TrackSVConditionGLONASSPRN48.ToName(); }
                if (TrackSVConditionGLONASSPRN49 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 49: " + TrackSVConditionGLONASSPRN49.ToName(); }
                if (TrackSVConditionGLONASSPRN50 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 50: " + TrackSVConditionGLONASSPRN50.ToName(); }
                if (TrackSVConditionGLONASSPRN51 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 51: " + TrackSVConditionGLONASSPRN51.ToName(); }
                if (TrackSVConditionGLONASSPRN52 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 52: " + TrackSVConditionGLONASSPRN52.ToName(); }
                if (TrackSVConditionGLONASSPRN53 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 53: " + TrackSVConditionGLONASSPRN53.ToName(); }
                if (TrackSVConditionGLONASSPRN54 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 54: " + TrackSVConditionGLONASSPRN54.ToName(); }
                if (TrackSVConditionGLONASSPRN55 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 55: " + TrackSVConditionGLONASSPRN55.ToName(); }
                if (TrackSVConditionGLONASSPRN56 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 56: " + TrackSVConditionGLONASSPRN56.ToName(); }
                if (TrackSVConditionGLONASSPRN57 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 57: " + TrackSVConditionGLONASSPRN57.ToName(); }
                if (TrackSVConditionGLONASSPRN58 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 58: " + TrackSVConditionGLONASSPRN58.ToName(); }
                if (TrackSVConditionGLONASSPRN59 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 59: " + TrackSVConditionGLONASSPRN59.ToName(); }
                if (TrackSVConditionGLONASSPRN60 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 60: " + TrackSVConditionGLONASSPRN60.ToName(); }
                if (TrackSVConditionGLONASSPRN61 != E_TrackSVCondition.AnyHealth) { rv += "\r\n\tPRN 61: " + TrackSVConditionGLONASSPRN61.ToName(); }
            }
            else if (countNever > countGood && countNever > countAny && countNever > countAlways)
            {
                // Disabled is the headline here; any slot not set to Disabled is listed. With 20
                // Disabled and 4 Always, the text is this header plus 4 PRN lines, each showing
                // the name of its Always setting.
                rv = "Constellation GLONASS, Tracking Option Disabled Except:";
                if (TrackSVConditionGLONASSPRN38 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 38: " + TrackSVConditionGLONASSPRN38.ToName(); }
                if (TrackSVConditionGLONASSPRN39 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 39: " + TrackSVConditionGLONASSPRN39.ToName(); }
                if (TrackSVConditionGLONASSPRN40 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 40: " + TrackSVConditionGLONASSPRN40.ToName(); }
                if (TrackSVConditionGLONASSPRN41 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 41: " + TrackSVConditionGLONASSPRN41.ToName(); }
                if (TrackSVConditionGLONASSPRN42 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 42: " + TrackSVConditionGLONASSPRN42.ToName(); }
                if (TrackSVConditionGLONASSPRN43 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 43: " + TrackSVConditionGLONASSPRN43.ToName(); }
                if (TrackSVConditionGLONASSPRN44 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 44: " + TrackSVConditionGLONASSPRN44.ToName(); }
                if (TrackSVConditionGLONASSPRN45 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 45: " + TrackSVConditionGLONASSPRN45.ToName(); }
                if (TrackSVConditionGLONASSPRN46 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 46: " + TrackSVConditionGLONASSPRN46.ToName(); }
                if (TrackSVConditionGLONASSPRN47 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 47: " + TrackSVConditionGLONASSPRN47.ToName(); }
                if (TrackSVConditionGLONASSPRN48 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 48: " + TrackSVConditionGLONASSPRN48.ToName(); }
                if (TrackSVConditionGLONASSPRN49 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 49: " + TrackSVConditionGLONASSPRN49.ToName(); }
                if (TrackSVConditionGLONASSPRN50 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 50: " + TrackSVConditionGLONASSPRN50.ToName(); }
                if (TrackSVConditionGLONASSPRN51 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 51: " + TrackSVConditionGLONASSPRN51.ToName(); }
                if (TrackSVConditionGLONASSPRN52 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 52: " + TrackSVConditionGLONASSPRN52.ToName(); }
                if (TrackSVConditionGLONASSPRN53 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 53: " + TrackSVConditionGLONASSPRN53.ToName(); }
                if (TrackSVConditionGLONASSPRN54 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 54: " + TrackSVConditionGLONASSPRN54.ToName(); }
                if (TrackSVConditionGLONASSPRN55 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 55: " + TrackSVConditionGLONASSPRN55.ToName(); }
                if (TrackSVConditionGLONASSPRN56 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 56: " + TrackSVConditionGLONASSPRN56.ToName(); }
                if (TrackSVConditionGLONASSPRN57 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 57: " + TrackSVConditionGLONASSPRN57.ToName(); }
                if (TrackSVConditionGLONASSPRN58 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 58: " + TrackSVConditionGLONASSPRN58.ToName(); }
                if (TrackSVConditionGLONASSPRN59 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 59: " + TrackSVConditionGLONASSPRN59.ToName(); }
                if (TrackSVConditionGLONASSPRN60 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 60: " + TrackSVConditionGLONASSPRN60.ToName(); }
                if (TrackSVConditionGLONASSPRN61 != E_TrackSVCondition.Disabled) { rv += "\r\n\tPRN 61: " + TrackSVConditionGLONASSPRN61.ToName(); }
            }
            else if (countAlways > countGood && countAlways > countAny && countAlways > countNever)
            {
                // Always is the headline; this branch is reached only when countAlways beats each
                // of the other three counts. Example: 14 Always and 10 Good gives this header and
                // 10 lines naming the Good slots.
                rv = "Constellation GLONASS, Tracking Option Always Except:";
                if (TrackSVConditionGLONASSPRN38 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 38: " + TrackSVConditionGLONASSPRN38.ToName(); }
                if (TrackSVConditionGLONASSPRN39 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 39: " + TrackSVConditionGLONASSPRN39.ToName(); }
                if (TrackSVConditionGLONASSPRN40 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 40: " + TrackSVConditionGLONASSPRN40.ToName(); }
                if (TrackSVConditionGLONASSPRN41 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 41: " + TrackSVConditionGLONASSPRN41.ToName(); }
                if (TrackSVConditionGLONASSPRN42 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 42: " + TrackSVConditionGLONASSPRN42.ToName(); }
                if (TrackSVConditionGLONASSPRN43 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 43: " + TrackSVConditionGLONASSPRN43.ToName(); }
                if (TrackSVConditionGLONASSPRN44 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 44: " + TrackSVConditionGLONASSPRN44.ToName(); }
                if (TrackSVConditionGLONASSPRN45 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 45: " + TrackSVConditionGLONASSPRN45.ToName(); }
                if (TrackSVConditionGLONASSPRN46 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 46: " + TrackSVConditionGLONASSPRN46.ToName(); }
                if (TrackSVConditionGLONASSPRN47 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 47: " + TrackSVConditionGLONASSPRN47.ToName(); }
                if (TrackSVConditionGLONASSPRN48 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 48: " + TrackSVConditionGLONASSPRN48.ToName(); }
                if (TrackSVConditionGLONASSPRN49 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 49: " + TrackSVConditionGLONASSPRN49.ToName(); }
                if (TrackSVConditionGLONASSPRN50 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 50: " + TrackSVConditionGLONASSPRN50.ToName(); }
                if (TrackSVConditionGLONASSPRN51 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 51: " + TrackSVConditionGLONASSPRN51.ToName(); }
                if (TrackSVConditionGLONASSPRN52 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 52: " + TrackSVConditionGLONASSPRN52.ToName(); }
                if (TrackSVConditionGLONASSPRN53 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 53: " + TrackSVConditionGLONASSPRN53.ToName(); }
                if (TrackSVConditionGLONASSPRN54 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 54: " + TrackSVConditionGLONASSPRN54.ToName(); }
                if (TrackSVConditionGLONASSPRN55 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 55: " + TrackSVConditionGLONASSPRN55.ToName(); }
                if (TrackSVConditionGLONASSPRN56 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 56: " + TrackSVConditionGLONASSPRN56.ToName(); }
                if (TrackSVConditionGLONASSPRN57 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 57: " + TrackSVConditionGLONASSPRN57.ToName(); }
                if (TrackSVConditionGLONASSPRN58 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 58: " + TrackSVConditionGLONASSPRN58.ToName(); }
                if (TrackSVConditionGLONASSPRN59 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 59: " + TrackSVConditionGLONASSPRN59.ToName(); }
                if (TrackSVConditionGLONASSPRN60 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 60: " + TrackSVConditionGLONASSPRN60.ToName(); }
                if (TrackSVConditionGLONASSPRN61 != E_TrackSVCondition.Always) { rv += "\r\n\tPRN 61: " + TrackSVConditionGLONASSPRN61.ToName(); }
            }
            else
            {
                // The fallback when two or more settings tie for the highest count, such as 8
                // Good, 8 Any and 8 Disabled. No single headline applies, so the header omits
                // "Except" and every slot is listed with its own setting.
                rv = "Constellation GLONASS, Tracking Options:";
                // No line here is guarded by a test, so this branch always yields the header plus
                // exactly 24 lines, in PRN order from 38 to 61.
                rv += "\r\n\tPRN 38: " + TrackSVConditionGLONASSPRN38.ToName();
                rv += "\r\n\tPRN 39: " + TrackSVConditionGLONASSPRN39.ToName();
                rv += "\r\n\tPRN 40: " + TrackSVConditionGLONASSPRN40.ToName();
                rv += "\r\n\tPRN 41: " + TrackSVConditionGLONASSPRN41.ToName();
                rv += "\r\n\tPRN 42: " + TrackSVConditionGLONASSPRN42.ToName();
                rv += "\r\n\tPRN 43: " + TrackSVConditionGLONASSPRN43.ToName();
                rv += "\r\n\tPRN 44: " + TrackSVConditionGLONASSPRN44.ToName();
                rv += "\r\n\tPRN 45: " + TrackSVConditionGLONASSPRN45.ToName();
                rv += "\r\n\tPRN 46: " + TrackSVConditionGLONASSPRN46.ToName();
                rv += "\r\n\tPRN 47: " + TrackSVConditionGLONASSPRN47.ToName();
                rv += "\r\n\tPRN 48: " + TrackSVConditionGLONASSPRN48.ToName();
                rv += "\r\n\tPRN 49: " + TrackSVConditionGLONASSPRN49.ToName();
                rv += "\r\n\tPRN 50: " + TrackSVConditionGLONASSPRN50.ToName();
                rv += "\r\n\tPRN 51: " + TrackSVConditionGLONASSPRN51.ToName();
                rv += "\r\n\tPRN 52: " + TrackSVConditionGLONASSPRN52.ToName();
                rv += "\r\n\tPRN 53: " + TrackSVConditionGLONASSPRN53.ToName();
                rv += "\r\n\tPRN 54: " + TrackSVConditionGLONASSPRN54.ToName();
                rv += "\r\n\tPRN 55: " + TrackSVConditionGLONASSPRN55.ToName();
                rv += "\r\n\tPRN 56: " + TrackSVConditionGLONASSPRN56.ToName();
                rv += "\r\n\tPRN 57: " + TrackSVConditionGLONASSPRN57.ToName();
                rv += "\r\n\tPRN 58: " + TrackSVConditionGLONASSPRN58.ToName();
                rv += "\r\n\tPRN 59: " + TrackSVConditionGLONASSPRN59.ToName();
                rv += "\r\n\tPRN 60: " + TrackSVConditionGLONASSPRN60.ToName();
                // The last slot; the text ends straight after this slot's name, with no line break
                // following it.
                rv += "\r\n\tPRN 61: " + TrackSVConditionGLONASSPRN61.ToName();
            }
            // Reached after any of the five branches above. A uniform set has already left through
            // one of the single-line returns earlier, so rv here always starts with a header
            // ending in a colon.
            return rv;
        }
    }
}
