/*
 * Builds a readable summary of the tracking setting for QZSS satellites PRN 193 to 202. It resets
 * four shared counters, feeds each of the ten per-satellite settings through AddToCount, and then
 * picks a wording from those totals. If all ten agree, one short line is returned. If one setting
 * strictly outnumbers each of the others, that setting is named as the default and only the
 * satellites that differ are listed. Otherwise every satellite is listed with its own setting.
 */
using Fentenor.Enums;

namespace Fentenor.Model
{
    public partial class GIUStatus : BaseObjectNonActive    
    {
        /// <summary>
        /// Returns one header line, plus one line per listed satellite. Each added line starts with
        /// a CRLF and a tab, so every satellite appears indented on its own line beneath the
        /// header.
        /// </summary>
        public string GetTrackSVConditionQZSSString()
        {
            // The counters are instance fields rather than locals, so they keep their values
            // between calls. Zeroing all four here stops totals from an earlier call adding to
            // this one and breaking the comparisons with ten below.
            countNever = 0;
            countGood = 0;
            countAny = 0;
            countAlways = 0;
            string str = "";

            // AddToCount is called once per satellite, in PRN order, so ten calls in total. The
            // branches below assume the counters now reflect exactly these ten settings.
            AddToCount(TrackSVConditionQZSSPRN193);
            AddToCount(TrackSVConditionQZSSPRN194);
            AddToCount(TrackSVConditionQZSSPRN195);
            AddToCount(TrackSVConditionQZSSPRN196);
            AddToCount(TrackSVConditionQZSSPRN197);
            AddToCount(TrackSVConditionQZSSPRN198);
            AddToCount(TrackSVConditionQZSSPRN199);
            AddToCount(TrackSVConditionQZSSPRN200);
            AddToCount(TrackSVConditionQZSSPRN201);
            AddToCount(TrackSVConditionQZSSPRN202);

            // The equality-with-ten tests come first so that a fully uniform set gets a single
            // line with no "Except" list. A count of ten would also pass the strict-majority test
            // further down, but that branch would return a header with nothing under it.
            if (countGood == 10) str = "Constallation QZSS, Tracking Option Good Health";
            else if (countAny == 10) str = "Constallation QZSS, Tracking Option Any Health";
            else if (countNever == 10) str = "Constallation QZSS, Tracking Option Disabled";
            else if (countAlways == 10) str = "Constallation QZSS, Tracking Option Always";
            else if (countGood > countAny && countGood > countNever && countGood > countAlways)
            {
                // This branch runs only when countGood is strictly greater than each of the other
                // three counts. For example, with 6 GoodHealth, 2 AnyHealth, 1 Disabled and 1
                // Always, the header is followed by four lines, one for each satellite that is not
                // GoodHealth.
                str = "Constellation QZSS, Tracking Option Good Health Except:";
                // Each satellite is compared with the majority setting on its own. ToName renders
                // the differing setting for display, so the reader sees what each exception is set
                // to, not just which PRN differs.
                if (TrackSVConditionQZSSPRN193 != E_TrackSVCondition.GoodHealth) str += "\r\n\tPRN 193: " + TrackSVConditionQZSSPRN193.ToName(false, true);
                if (TrackSVConditionQZSSPRN194 != E_TrackSVCondition.GoodHealth) str += "\r\n\tPRN 194: " + TrackSVConditionQZSSPRN194.ToName(false, true);
                if (TrackSVConditionQZSSPRN195 != E_TrackSVCondition.GoodHealth) str += "\r\n\tPRN 195: " + TrackSVConditionQZSSPRN195.ToName(false, true);
                if (TrackSVConditionQZSSPRN196 != E_TrackSVCondition.GoodHealth) str += "\r\n\tPRN 196: " + TrackSVConditionQZSSPRN196.ToName(false, true);
                if (TrackSVConditionQZSSPRN197 != E_TrackSVCondition.GoodHealth) str += "\r\n\tPRN 197: " + TrackSVConditionQZSSPRN197.ToName(false, true);
                if (TrackSVConditionQZSSPRN198 != E_TrackSVCondition.GoodHealth) str += "\r\n\tPRN 198: " + TrackSVConditionQZSSPRN198.ToName(false, true);
                if (TrackSVConditionQZSSPRN199 != E_TrackSVCondition.GoodHealth) str += "\r\n\tPRN 199: " + TrackSVConditionQZSSPRN199.ToName(false, true);
                if (TrackSVConditionQZSSPRN200 != E_TrackSVCondition.GoodHealth) str += "\r\n\tPRN 200: " + TrackSVConditionQZSSPRN200.ToName(false, true);
                if (TrackSVConditionQZSSPRN201 != E_TrackSVCondition.GoodHealth) str += "\r\n\tPRN 201: " + TrackSVConditionQZSSPRN201.ToName(false, true);
                if (TrackSVConditionQZSSPRN202 != E_TrackSVCondition.GoodHealth) str += "\r\n\tPRN 202: " + TrackSVConditionQZSSPRN202.ToName(false, true);
            }
            else if (countAny > countGood && countAny > countNever && countAny > countAlways)
            {
                // Same pattern as the GoodHealth branch, with AnyHealth as the baseline. Reaching
                // this point needs countAny to beat every other count, so any tie for the top
                // falls through past this test.
                str = "Constellation QZSS, Tracking Option Any Health Except:";
                if (TrackSVConditionQZSSPRN193 != E_TrackSVCondition.AnyHealth) str += "\r\n\tPRN 193: " + TrackSVConditionQZSSPRN193.ToName(false, true);
                if (TrackSVConditionQZSSPRN194 != E_TrackSVCondition.AnyHealth) str += "\r\n\tPRN 194: " + TrackSVConditionQZSSPRN194.ToName(false, true);
                if (TrackSVConditionQZSSPRN195 != E_TrackSVCondition.AnyHealth) str += "\r\n\tPRN 195: " + TrackSVConditionQZSSPRN195.ToName(false, true);
                if (TrackSVConditionQZSSPRN196 != E_TrackSVCondition.AnyHealth) str += "\r\n\tPRN 196: " + TrackSVConditionQZSSPRN196.ToName(false, true);
                if (TrackSVConditionQZSSPRN197 != E_TrackSVCondition.AnyHealth) str += "\r\n\tPRN 197: " + TrackSVConditionQZSSPRN197.ToName(false, true);
                if (TrackSVConditionQZSSPRN198 != E_TrackSVCondition.AnyHealth) str += "\r\n\tPRN 198: " + TrackSVConditionQZSSPRN198.ToName(false, true);
                if (TrackSVConditionQZSSPRN199 != E_TrackSVCondition.AnyHealth) str += "\r\n\tPRN 199: " + TrackSVConditionQZSSPRN199.ToName(false, true);
                if (TrackSVConditionQZSSPRN200 != E_TrackSVCondition.AnyHealth) str += "\r\n\tPRN 200: " + TrackSVConditionQZSSPRN200.ToName(false, true);
                if (TrackSVConditionQZSSPRN201 != E_TrackSVCondition.AnyHealth) str += "\r\n\tPRN 201: " + TrackSVConditionQZSSPRN201.ToName(false, true);
                if (TrackSVConditionQZSSPRN202 != E_TrackSVCondition.AnyHealth) str += "\r\n\tPRN 202: " + TrackSVConditionQZSSPRN202.ToName(false, true);
            }
            else if (countNever > countGood && countNever > countAny && countNever > countAlways)
            {
                // The countNever total is tested here, but the satellites are compared against
                // E_TrackSVCondition.Disabled, and the header uses the word "Disabled". The
                // counter name and the enum value differ, so a change to one has to be matched by
                // a change to the other.
                str = "Constellation QZSS, Tracking Option Disabled Except:";
                if (TrackSVConditionQZSSPRN193 != E_TrackSVCondition.Disabled) str += "\r\n\tPRN 193: " + TrackSVConditionQZSSPRN193.ToName(false, true);
                if (TrackSVConditionQZSSPRN194 != E_TrackSVCondition.Disabled) str += "\r\n\tPRN 194: " + TrackSVConditionQZSSPRN194.ToName(false, true);
                if (TrackSVConditionQZSSPRN195 != E_TrackSVCondition.Disabled) str += "\r\n\tPRN 195: " + TrackSVConditionQZSSPRN195.ToName(false, true);
                if (TrackSVConditionQZSSPRN196 != E_TrackSVCondition.Disabled) str += "\r\n\tPRN 196: " + TrackSVConditionQZSSPRN196.ToName(false, true);
                if (TrackSVConditionQZSSPRN197 != E_TrackSVCondition.Disabled) str += "\r\n\tPRN 197: " + TrackSVConditionQZSSPRN197.ToName(false, true);
                if (TrackSVConditionQZSSPRN198 != E_TrackSVCondition.Disabled) str += "\r\n\tPRN 198: " + TrackSVConditionQZSSPRN198.ToName(false, true);
                if (TrackSVConditionQZSSPRN199 != E_TrackSVCondition.Disabled) str += "\r\n\tPRN 199: " + TrackSVConditionQZSSPRN199.ToName(false, true);
                if (TrackSVConditionQZSSPRN200 != E_TrackSVCondition.Disabled) str += "\r\n\tPRN 200: " + TrackSVConditionQZSSPRN200.ToName(false, true);
                if (TrackSVConditionQZSSPRN201 != E_TrackSVCondition.Disabled) str += "\r\n\tPRN 201: " + TrackSVConditionQZSSPRN201.ToName(false, true);
                if (TrackSVConditionQZSSPRN202 != E_TrackSVCondition.Disabled) str += "\r\n\tPRN 202: " + TrackSVConditionQZSSPRN202.ToName(false, true);
            }
            else if (countAlways > countGood && countAlways > countAny && countAlways > countNever)
            {
                // This is the last majority case. With Always as the baseline, every PRN whose
                // setting is anything other than Always is listed under the header.
                str = "Constellation QZSS, Tracking Option Always Except:";
                if (TrackSVConditionQZSSPRN193 != E_TrackSVCondition.Always) str += "\r\n\tPRN 193: " + TrackSVConditionQZSSPRN193.ToName(false, true);
                if (TrackSVConditionQZSSPRN194 != E_TrackSVCondition.Always) str += "\r\n\tPRN 194: " + TrackSVConditionQZSSPRN194.ToName(false, true);
                if (TrackSVConditionQZSSPRN195 != E_TrackSVCondition.Always) str += "\r\n\tPRN 195: " + TrackSVConditionQZSSPRN195.ToName(false, true);
                if (TrackSVConditionQZSSPRN196 != E_TrackSVCondition.Always) str += "\r\n\tPRN 196: " + TrackSVConditionQZSSPRN196.ToName(false, true);
                if (TrackSVConditionQZSSPRN197 != E_TrackSVCondition.Always) str += "\r\n\tPRN 197: " + TrackSVConditionQZSSPRN197.ToName(false, true);
                if (TrackSVConditionQZSSPRN198 != E_TrackSVCondition.Always) str += "\r\n\tPRN 198: " + TrackSVConditionQZSSPRN198.ToName(false, true);
                if (TrackSVConditionQZSSPRN199 != E_TrackSVCondition.Always) str += "\r\n\tPRN 199: " + TrackSVConditionQZSSPRN199.ToName(false, true);
                if (TrackSVConditionQZSSPRN200 != E_TrackSVCondition.Always) str += "\r\n\tPRN 200: " + TrackSVConditionQZSSPRN200.ToName(false, true);
                if (TrackSVConditionQZSSPRN201 != E_TrackSVCondition.Always) str += "\r\n\tPRN 201: " + TrackSVConditionQZSSPRN201.ToName(false, true);
                if (TrackSVConditionQZSSPRN202 != E_TrackSVCondition.Always) str += "\r\n\tPRN 202: " + TrackSVConditionQZSSPRN202.ToName(false, true);
            }
            else
            {
                // This is reached when no single setting strictly leads. With 5 GoodHealth and 5
                // AnyHealth, neither count is greater than the other, so all four majority tests
                // fail. A three-three-two-two split ends up here as well, and all ten satellites
                // are listed without naming a default.
                str = "Constellation QZSS, Tracking Options:";
                str += "\r\n\tPRN 193: " + TrackSVConditionQZSSPRN193.ToName(false, true);
                str += "\r\n\tPRN 194: " + TrackSVConditionQZSSPRN194.ToName(false, true);
                str += "\r\n\tPRN 195: " + TrackSVConditionQZSSPRN195.ToName(false, true);
                str += "\r\n\tPRN 196: " + TrackSVConditionQZSSPRN196.ToName(false, true);
                str += "\r\n\tPRN 197: " + TrackSVConditionQZSSPRN197.ToName(false, true);
                str += "\r\n\tPRN 198: " + TrackSVConditionQZSSPRN198.ToName(false, true);
                str += "\r\n\tPRN 199: " + TrackSVConditionQZSSPRN199.ToName(false, true);
                str += "\r\n\tPRN 200: " + TrackSVConditionQZSSPRN200.ToName(false, true);
                str += "\r\n\tPRN 201: " + TrackSVConditionQZSSPRN201.ToName(false, true);
                str += "\r\n\tPRN 202: " + TrackSVConditionQZSSPRN202.ToName(false, true);
            }
            // Every path assigns a header before this return, so a non-empty string comes back in
            // each case.
            return str;
        }
    }
}
