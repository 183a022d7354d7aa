/*
 * Builds a readable summary of the SBAS tracking condition set on each of the 39 PRN properties,
 * numbered 120 through 158, of a GIUStatus object. One method first zeroes four counters that live
 * outside it and passes every PRN's condition to AddToCount, then reads those counters to choose
 * among three shapes of text. When one counter reaches 39, it gives a single line. When one
 * counter is strictly greater than the other three, it gives a heading plus only the PRNs that
 * differ from that setting. Otherwise it gives a full list of every PRN. Listed PRNs each get
 * their own line, starting with CRLF and a tab and ending in the name that ToName(false, true)
 * gives for the condition.
 */
using Fentenor.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
	public partial class GIUStatus : BaseObjectNonActive
	{
		/// <summary>
		/// Returns the SBAS summary for this object and changes no PRN property. The counters it
		/// zeroes and fills are members outside the method, so they keep this call's tallies after
		/// it returns. Every final branch below assigns Retval a non-empty heading, so the result
		/// is never empty. The outcome depends on how AddToCount distributes the 39 conditions
		/// among the four counters, together with the direct enum comparisons made in the exception
		/// lists.
		/// </summary>
		public string GetTrackSVConditionSBASString()
		{
			// The counters are zeroed before any AddToCount call so that tallies left on this
			// object by an earlier call cannot leak into the comparisons below. Without this
			// reset, the tests against 39 and the strict-majority tests would be working on totals
			// from more than one call.
			countNever = 0;
			// Paired with the countGood checks below and with the E_TrackSVCondition.GoodHealth
			// comparisons in the first exception list.
			countGood = 0;
			// Paired with the countAny checks and with the E_TrackSVCondition.UseAnyHealth
			// comparisons, the value that the Any Health wording refers to.
			countAny = 0;
			// Paired with the countAlways checks and with the E_TrackSVCondition.Always
			// comparisons in the fourth exception list.
			countAlways = 0;
			// Starts as an empty string, but every path through the if/else chain below overwrites
			// it before the return.
			string Retval = "";

			// Makes one call per PRN, from 120 through 158, for 39 calls in all, which is the
			// number the equality tests below rely on. If a PRN property is added or removed, this
			// block, every list below and the four literal 39s must all change together. Otherwise
			// the totals and the listed exceptions will stop describing the same set.
			AddToCount(TrackSVConditionSBASPRN120);
			AddToCount(TrackSVConditionSBASPRN121);
			AddToCount(TrackSVConditionSBASPRN122);
			AddToCount(TrackSVConditionSBASPRN123);
			AddToCount(TrackSVConditionSBASPRN124);
			AddToCount(TrackSVConditionSBASPRN125);
			AddToCount(TrackSVConditionSBASPRN126);
			AddToCount(TrackSVConditionSBASPRN127);
			AddToCount(TrackSVConditionSBASPRN128);
			AddToCount(TrackSVConditionSBASPRN129);
			AddToCount(TrackSVConditionSBASPRN130);
			AddToCount(TrackSVConditionSBASPRN131);
			AddToCount(TrackSVConditionSBASPRN132);
			AddToCount(TrackSVConditionSBASPRN133);
			AddToCount(TrackSVConditionSBASPRN134);
			AddToCount(TrackSVConditionSBASPRN135);
			AddToCount(TrackSVConditionSBASPRN136);
			AddToCount(TrackSVConditionSBASPRN137);
			AddToCount(TrackSVConditionSBASPRN138);
			// The calls continue with PRN 139, the midpoint of the range; none of them is skipped
			// or repeated, so each PRN is counted once.
			AddToCount(TrackSVConditionSBASPRN139);
			AddToCount(TrackSVConditionSBASPRN140);
			AddToCount(TrackSVConditionSBASPRN141);
			AddToCount(TrackSVConditionSBASPRN142);
			AddToCount(TrackSVConditionSBASPRN143);
			AddToCount(TrackSVConditionSBASPRN144);
			AddToCount(TrackSVConditionSBASPRN145);
			AddToCount(TrackSVConditionSBASPRN146);
			AddToCount(TrackSVConditionSBASPRN147);
			AddToCount(TrackSVConditionSBASPRN148);
			AddToCount(TrackSVConditionSBASPRN149);
			AddToCount(TrackSVConditionSBASPRN150);
			AddToCount(TrackSVConditionSBASPRN151);
			AddToCount(TrackSVConditionSBASPRN152);
			AddToCount(TrackSVConditionSBASPRN153);
			AddToCount(TrackSVConditionSBASPRN154);
			AddToCount(TrackSVConditionSBASPRN155);
			AddToCount(TrackSVConditionSBASPRN156);
			AddToCount(TrackSVConditionSBASPRN157);
			// This is the last of the 39 calls, so from here on the four counters hold this call's
			// final totals.
			AddToCount(TrackSVConditionSBASPRN158);


			// 39 is the count of AddToCount calls above (158 − 120 + 1). Each test in this chain
			// is therefore meant to catch the case where the whole constellation shares one
			// condition, which gives a single line with no PRN detail. The tests run in the order
			// Good, Any, Never, Always, and the first match wins.
			if (countGood == 39)
			{
				// Example: if all 39 PRNs are at GoodHealth, countGood ends at 39, and this line
				// is the whole result, with no CRLF appended.
				Retval = "Constallation SBAS, Tracking Option Good Health";
			}
			else if (countAny == 39)
			{
				// Reached only when countGood is below 39. This is the uniform case for the
				// counter that is paired with UseAnyHealth.
				Retval = "Constallation SBAS, Tracking Option Any Health";
			}
			else if (countNever == 39)
			{
				// The Never tally is reported with the word Disabled, both here and in the
				// Disabled Except heading further down.
				Retval = "Constallation SBAS, Tracking Option Disabled";
			}
			else if (countAlways == 39)
			{
				// This is the last uniform case. If none of the four counters equals 39, control
				// moves on to the majority tests in the else block.
				Retval = "Constallation SBAS, Tracking Option Always";
			}
			else
			{
				// With no counter at 39, a heading is chosen only when one counter is strictly
				// greater than each of the other three. Example: 30 GoodHealth and 9 Never takes
				// this branch. A tie for the top count, such as 13 GoodHealth, 13 Never and 13
				// Always, fails all four strict tests and falls through to the full listing at the
				// end.
				if (countGood > countAny && countGood > countNever && countGood > countAlways)
				{
					// The heading names the dominant setting, and each PRN that is not at
					// GoodHealth adds one line after it. With 30 GoodHealth and 9 Never, the
					// result is this heading followed by 9 indented lines, in ascending PRN order.
					Retval = "Constellation SBAS, Tracking Option Good Health Except:";
					// Every line in this block has the same shape: compare one PRN property with
					// the dominant value and, only if it differs, append CRLF, a tab, the literal
					// PRN number and the ToName text. The number in the text is typed by hand, so
					// it must stay in step with the property named on the same line.
					if (TrackSVConditionSBASPRN120 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 120: " + TrackSVConditionSBASPRN120.ToName(false, true);
					if (TrackSVConditionSBASPRN121 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 121: " + TrackSVConditionSBASPRN121.ToName(false, true);
					if (TrackSVConditionSBASPRN122 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 122: " + TrackSVConditionSBASPRN122.ToName(false, true);
					if (TrackSVConditionSBASPRN123 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 123: " + TrackSVConditionSBASPRN123.ToName(false, true);
					if (TrackSVConditionSBASPRN124 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 124: " + TrackSVConditionSBASPRN124.ToName(false, true);
					if (TrackSVConditionSBASPRN125 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 125: " + TrackSVConditionSBASPRN125.ToName(false, true);
					if (TrackSVConditionSBASPRN126 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 126: " + TrackSVConditionSBASPRN126.ToName(false, true);
					if (TrackSVConditionSBASPRN127 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 127: " + TrackSVConditionSBASPRN127.ToName(false, true);
					if (TrackSVConditionSBASPRN128 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 128: " + TrackSVConditionSBASPRN128.ToName(false, true);
					if (TrackSVConditionSBASPRN129 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 129: " + TrackSVConditionSBASPRN129.ToName(false, true);
					if (TrackSVConditionSBASPRN130 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 130: " + TrackSVConditionSBASPRN130.ToName(false, true);
					if (TrackSVConditionSBASPRN131 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 131: " + TrackSVConditionSBASPRN131.ToName(false, true);
					if (TrackSVConditionSBASPRN132 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 132: " + TrackSVConditionSBASPRN132.ToName(false, true);
					if (TrackSVConditionSBASPRN133 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 133: " + TrackSVConditionSBASPRN133.ToName(false, true);
					if (TrackSVConditionSBASPRN134 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 134: " + TrackSVConditionSBASPRN134.ToName(false, true);
					if (TrackSVConditionSBASPRN135 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 135: " + TrackSVConditionSBASPRN135.ToName(false, true);
					if (TrackSVConditionSBASPRN136 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 136: " + TrackSVConditionSBASPRN136.ToName(false, true);
					if (TrackSVConditionSBASPRN137 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 137: " + TrackSVConditionSBASPRN137.ToName(false, true);
					if (TrackSVConditionSBASPRN138 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 138: " + TrackSVConditionSBASPRN138.ToName(false, true);
					// The test is !=, so any value other than GoodHealth is listed here, whatever
					// it is, not only the other three that have counters.
					if (TrackSVConditionSBASPRN139 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 139: " + TrackSVConditionSBASPRN139.ToName(false, true);
					if (TrackSVConditionSBASPRN140 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 140: " + TrackSVConditionSBASPRN140.ToName(false, true);
					if (TrackSVConditionSBASPRN141 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 141: " + TrackSVConditionSBASPRN141.ToName(false, true);
					if (TrackSVConditionSBASPRN142 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 142: " + TrackSVConditionSBASPRN142.ToName(false, true);
					if (TrackSVConditionSBASPRN143 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 143: " + TrackSVConditionSBASPRN143.ToName(false, true);
					if (TrackSVConditionSBASPRN144 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 144: " + TrackSVConditionSBASPRN144.ToName(false, true);
					if (TrackSVConditionSBASPRN145 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 145: " + TrackSVConditionSBASPRN145.ToName(false, true);
					if (TrackSVConditionSBASPRN146 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 146: " + TrackSVConditionSBASPRN146.ToName(false, true);
					if (TrackSVConditionSBASPRN147 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 147: " + TrackSVConditionSBASPRN147.ToName(false, true);
					if (TrackSVConditionSBASPRN148 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 148: " + TrackSVConditionSBASPRN148.ToName(false, true);
					if (TrackSVConditionSBASPRN149 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 149: " + TrackSVConditionSBASPRN149.ToName(false, true);
					if (TrackSVConditionSBASPRN150 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 150: " + TrackSVConditionSBASPRN150.ToName(false, true);
					if (TrackSVConditionSBASPRN151 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 151: " + TrackSVConditionSBASPRN151.ToName(false, true);
					if (TrackSVConditionSBASPRN152 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 152: " + TrackSVConditionSBASPRN152.ToName(false, true);
					if (TrackSVConditionSBASPRN153 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 153: " + TrackSVConditionSBASPRN153.ToName(false, true);
					if (TrackSVConditionSBASPRN154 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 154: " + TrackSVConditionSBASPRN154.ToName(false, true);
					if (TrackSVConditionSBASPRN155 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 155: " + TrackSVConditionSBASPRN155.ToName(false, true);
					if (TrackSVConditionSBASPRN156 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 156: " + TrackSVConditionSBASPRN156.ToName(false, true);
					if (TrackSVConditionSBASPRN157 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 157: " + TrackSVConditionSBASPRN157.ToName(false, true);
					// This is the final check for this heading. A PRN that matches the dominant
					// value contributes nothing, so the number of lines equals the number of
					// differing PRNs.
					if (TrackSVConditionSBASPRN158 != E_TrackSVCondition.GoodHealth) Retval += "\r\n\tPRN 158: " + TrackSVConditionSBASPRN158.ToName(false, true);
				}
				else if (countAny > countGood && countAny > countNever && countAny > countAlways)
				{
					// This block works the same way as the GoodHealth block, but it is reached
					// only when countAny beats the other three outright, and its reference value
					// is E_TrackSVCondition.UseAnyHealth.
					Retval = "Constellation SBAS, Tracking Option Any Health Except:";
					// A PRN is listed here only when its condition is something other than
					// UseAnyHealth. Example: 36 UseAnyHealth and 3 Always would give this heading
					// followed by those 3 PRNs, each shown with its own name.
					if (TrackSVConditionSBASPRN120 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 120: " + TrackSVConditionSBASPRN120.ToName(false, true);
					if (TrackSVConditionSBASPRN121 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 121: " + TrackSVConditionSBASPRN121.ToName(false, true);
					if (TrackSVConditionSBASPRN122 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 122: " + TrackSVConditionSBASPRN122.ToName(false, true);
					if (TrackSVConditionSBASPRN123 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 123: " + TrackSVConditionSBASPRN123.ToName(false, true);
					if (TrackSVConditionSBASPRN124 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 124: " + TrackSVConditionSBASPRN124.ToName(false, true);
					if (TrackSVConditionSBASPRN125 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 125: " + TrackSVConditionSBASPRN125.ToName(false, true);
					if (TrackSVConditionSBASPRN126 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 126: " + TrackSVConditionSBASPRN126.ToName(false, true);
					if (TrackSVConditionSBASPRN127 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 127: " + TrackSVConditionSBASPRN127.ToName(false, true);
					if (TrackSVConditionSBASPRN128 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 128: " + TrackSVConditionSBASPRN128.ToName(false, true);
					if (TrackSVConditionSBASPRN129 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 129: " + TrackSVConditionSBASPRN129.ToName(false, true);
					if (TrackSVConditionSBASPRN130 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 130: " + TrackSVConditionSBASPRN130.ToName(false, true);
					if (TrackSVConditionSBASPRN131 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 131: " + TrackSVConditionSBASPRN131.ToName(false, true);
					if (TrackSVConditionSBASPRN132 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 132: " + TrackSVConditionSBASPRN132.ToName(false, true);
					if (TrackSVConditionSBASPRN133 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 133: " + TrackSVConditionSBASPRN133.ToName(false, true);
					if (TrackSVConditionSBASPRN134 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 134: " + TrackSVConditionSBASPRN134.ToName(false, true);
					if (TrackSVConditionSBASPRN135 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 135: " + TrackSVConditionSBASPRN135.ToName(false, true);
					if (TrackSVConditionSBASPRN136 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 136: " + TrackSVConditionSBASPRN136.ToName(false, true);
					if (TrackSVConditionSBASPRN137 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 137: " + TrackSVConditionSBASPRN137.ToName(false, true);
					if (TrackSVConditionSBASPRN138 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 138: " + TrackSVConditionSBASPRN138.ToName(false, true);
					// The lines continue in ascending order, so the PRNs listed under the heading
					// appear sorted by number.
					if (TrackSVConditionSBASPRN139 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 139: " + TrackSVConditionSBASPRN139.ToName(false, true);
					if (TrackSVConditionSBASPRN140 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 140: " + TrackSVConditionSBASPRN140.ToName(false, true);
					if (TrackSVConditionSBASPRN141 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 141: " + TrackSVConditionSBASPRN141.ToName(false, true);
					if (TrackSVConditionSBASPRN142 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 142: " + TrackSVConditionSBASPRN142.ToName(false, true);
					if (TrackSVConditionSBASPRN143 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 143: " + TrackSVConditionSBASPRN143.ToName(false, true);
					if (TrackSVConditionSBASPRN144 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 144: " + TrackSVConditionSBASPRN144.ToName(false, true);
					if (TrackSVConditionSBASPRN145 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 145: " + TrackSVConditionSBASPRN145.ToName(false, true);
					if (TrackSVConditionSBASPRN146 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 146: " + TrackSVConditionSBASPRN146.ToName(false, true);
					if (TrackSVConditionSBASPRN147 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 147: " + TrackSVConditionSBASPRN147.ToName(false, true);
					if (TrackSVConditionSBASPRN148 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 148: " + TrackSVConditionSBASPRN148.ToName(false, true);
					if (TrackSVConditionSBASPRN149 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 149: " + TrackSVConditionSBASPRN149.ToName(false, true);
					if (TrackSVConditionSBASPRN150 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 150: " + TrackSVConditionSBASPRN150.ToName(false, true);
					if (TrackSVConditionSBASPRN151 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 151: " + TrackSVConditionSBASPRN151.ToName(false, true);
					if (TrackSVConditionSBASPRN152 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 152: " + TrackSVConditionSBASPRN152.ToName(false, true);
					if (TrackSVConditionSBASPRN153 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 153: " + TrackSVConditionSBASPRN153.ToName(false, true);
					if (TrackSVConditionSBASPRN154 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 154: " + TrackSVConditionSBASPRN154.ToName(false, true);
					if (TrackSVConditionSBASPRN155 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 155: " + TrackSVConditionSBASPRN155.ToName(false, true);
					if (TrackSVConditionSBASPRN156 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 156: " + TrackSVConditionSBASPRN156.ToName(false, true);
					if (TrackSVConditionSBASPRN157 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 157: " + TrackSVConditionSBASPRN157.ToName(false, true);
					// This is the last comparison for the Any Health heading. After it, control
					// skips the remaining else-if branches and goes straight to the return.
					if (TrackSVConditionSBASPRN158 != E_TrackSVCondition.UseAnyHealth) Retval += "\r\n\tPRN 158: " + TrackSVConditionSBASPRN158.ToName(false, true);
				}
				else if (countNever > countGood && countNever > countAny && countNever > countAlways)
				{
					// The Disabled Except heading goes with countNever, and each line below is
					// compared with E_TrackSVCondition.Never.
					Retval = "Constellation SBAS, Tracking Option Disabled Except:";
					// Example: 35 Never and 4 GoodHealth makes countNever strictly greatest, so
					// the text lists exactly those 4 PRNs with their GoodHealth names.
					if (TrackSVConditionSBASPRN120 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 120: " + TrackSVConditionSBASPRN120.ToName(false, true);
					if (TrackSVConditionSBASPRN121 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 121: " + TrackSVConditionSBASPRN121.ToName(false, true);
					if (TrackSVConditionSBASPRN122 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 122: " + TrackSVConditionSBASPRN122.ToName(false, true);
					if (TrackSVConditionSBASPRN123 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 123: " + TrackSVConditionSBASPRN123.ToName(false, true);
					if (TrackSVConditionSBASPRN124 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 124: " + TrackSVConditionSBASPRN124.ToName(false, true);
					if (TrackSVConditionSBASPRN125 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 125: " + TrackSVConditionSBASPRN125.ToName(false, true);
					if (TrackSVConditionSBASPRN126 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 126: " + TrackSVConditionSBASPRN126.ToName(false, true);
					if (TrackSVConditionSBASPRN127 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 127: " + TrackSVConditionSBASPRN127.ToName(false, true);
					if (TrackSVConditionSBASPRN128 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 128: " + TrackSVConditionSBASPRN128.ToName(false, true);
					if (TrackSVConditionSBASPRN129 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 129: " + TrackSVConditionSBASPRN129.ToName(false, true);
					if (TrackSVConditionSBASPRN130 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 130: " + TrackSVConditionSBASPRN130.ToName(false, true);
					if (TrackSVConditionSBASPRN131 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 131: " + TrackSVConditionSBASPRN131.ToName(false, true);
					if (TrackSVConditionSBASPRN132 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 132: " + TrackSVConditionSBASPRN132.ToName(false, true);
					if (TrackSVConditionSBASPRN133 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 133: " + TrackSVConditionSBASPRN133.ToName(false, true);
					if (TrackSVConditionSBASPRN134 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 134: " + TrackSVConditionSBASPRN134.ToName(false, true);
					if (TrackSVConditionSBASPRN135 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 135: " + TrackSVConditionSBASPRN135.ToName(false, true);
					if (TrackSVConditionSBASPRN136 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 136: " + TrackSVConditionSBASPRN136.ToName(false, true);
					if (TrackSVConditionSBASPRN137 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 137: " + TrackSVConditionSBASPRN137.ToName(false, true);
					if (TrackSVConditionSBASPRN138 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 138: " + TrackSVConditionSBASPRN138.ToName(false, true);
					// As in the other exception lists, a PRN already at the dominant Never value
					// is left out rather than written as Never.
					if (TrackSVConditionSBASPRN139 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 139: " + TrackSVConditionSBASPRN139.ToName(false, true);
					if (TrackSVConditionSBASPRN140 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 140: " + TrackSVConditionSBASPRN140.ToName(false, true);
					if (TrackSVConditionSBASPRN141 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 141: " + TrackSVConditionSBASPRN141.ToName(false, true);
					if (TrackSVConditionSBASPRN142 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 142: " + TrackSVConditionSBASPRN142.ToName(false, true);
					if (TrackSVConditionSBASPRN143 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 143: " + TrackSVConditionSBASPRN143.ToName(false, true);
					if (TrackSVConditionSBASPRN144 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 144: " + TrackSVConditionSBASPRN144.ToName(false, true);
					if (TrackSVConditionSBASPRN145 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 145: " + TrackSVConditionSBASPRN145.ToName(false, true);
					if (TrackSVConditionSBASPRN146 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 146: " + TrackSVConditionSBASPRN146.ToName(false, true);
					if (TrackSVConditionSBASPRN147 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 147: " + TrackSVConditionSBASPRN147.ToName(false, true);
					if (TrackSVConditionSBASPRN148 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 148: " + TrackSVConditionSBASPRN148.ToName(false, true);
					if (TrackSVConditionSBASPRN149 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 149: " + TrackSVConditionSBASPRN149.ToName(false, true);
					if (TrackSVConditionSBASPRN150 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 150: " + TrackSVConditionSBASPRN150.ToName(false, true);
					if (TrackSVConditionSBASPRN151 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 151: " + TrackSVConditionSBASPRN151.ToName(false, true);
					if (TrackSVConditionSBASPRN152 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 152: " + TrackSVConditionSBASPRN152.ToName(false, true);
					if (TrackSVConditionSBASPRN153 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 153: " + TrackSVConditionSBASPRN153.ToName(false, true);
					if (TrackSVConditionSBASPRN154 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 154: " + TrackSVConditionSBASPRN154.ToName(false, true);
					if (TrackSVConditionSBASPRN155 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 155: " + TrackSVConditionSBASPRN155.ToName(false, true);
					if (TrackSVConditionSBASPRN156 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 156: " + TrackSVConditionSBASPRN156.ToName(false, true);
					if (TrackSVConditionSBASPRN157 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 157: " + TrackSVConditionSBASPRN157.ToName(false, true);
					// This closes the Disabled exception list. Its line count equals the number of
					// PRNs not set to Never.
					if (TrackSVConditionSBASPRN158 != E_TrackSVCondition.Never) Retval += "\r\n\tPRN 158: " + TrackSVConditionSBASPRN158.ToName(false, true);
				}
				else if (countAlways > countGood && countAlways > countAny && countAlways > countNever)
				{
					// This branch is reached only when countAlways is strictly greater than each
					// of the other three counters. Its exceptions are the PRNs whose condition
					// differs from E_TrackSVCondition.Always.
					Retval = "Constellation SBAS, Tracking Option Always Except:";
					// Example: 38 Always and 1 UseAnyHealth gives this heading followed by a
					// single indented line for the one PRN that differs.
					if (TrackSVConditionSBASPRN120 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 120: " + TrackSVConditionSBASPRN120.ToName(false, true);
					if (TrackSVConditionSBASPRN121 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 121: " + TrackSVConditionSBASPRN121.ToName(false, true);
					if (TrackSVConditionSBASPRN122 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 122: " + TrackSVConditionSBASPRN122.ToName(false, true);
					if (TrackSVConditionSBASPRN123 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 123: " + TrackSVConditionSBASPRN123.ToName(false, true);
					if (TrackSVConditionSBASPRN124 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 124: " + TrackSVConditionSBASPRN124.ToName(false, true);
					if (TrackSVConditionSBASPRN125 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 125: " + TrackSVConditionSBASPRN125.ToName(false, true);
					if (TrackSVConditionSBASPRN126 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 126: " + TrackSVConditionSBASPRN126.ToName(false, true);
					if (TrackSVConditionSBASPRN127 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 127: " + TrackSVConditionSBASPRN127.ToName(false, true);
					if (TrackSVConditionSBASPRN128 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 128: " + TrackSVConditionSBASPRN128.ToName(false, true);
					if (TrackSVConditionSBASPRN129 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 129: " + TrackSVConditionSBASPRN129.ToName(false, true);
					if (TrackSVConditionSBASPRN130 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 130: " + TrackSVConditionSBASPRN130.ToName(false, true);
					if (TrackSVConditionSBASPRN131 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 131: " + TrackSVConditionSBASPRN131.ToName(false, true);
					if (TrackSVConditionSBASPRN132 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 132: " + TrackSVConditionSBASPRN132.ToName(false, true);
					if (TrackSVConditionSBASPRN133 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 133: " + TrackSVConditionSBASPRN133.ToName(false, true);
					if (TrackSVConditionSBASPRN134 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 134: " + TrackSVConditionSBASPRN134.ToName(false, true);
					if (TrackSVConditionSBASPRN135 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 135: " + TrackSVConditionSBASPRN135.ToName(false, true);
					if (TrackSVConditionSBASPRN136 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 136: " + TrackSVConditionSBASPRN136.ToName(false, true);
					if (TrackSVConditionSBASPRN137 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 137: " + TrackSVConditionSBASPRN137.ToName(false, true);
					if (TrackSVConditionSBASPRN138 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 138: " + TrackSVConditionSBASPRN138.ToName(false, true);
					// The comparisons here mirror those in the other three blocks, changing only
					// the reference value. A change to the line format has to be made in all four
					// blocks and in the full listing.
					if (TrackSVConditionSBASPRN139 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 139: " + TrackSVConditionSBASPRN139.ToName(false, true);
					if (TrackSVConditionSBASPRN140 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 140: " + TrackSVConditionSBASPRN140.ToName(false, true);
					if (TrackSVConditionSBASPRN141 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 141: " + TrackSVConditionSBASPRN141.ToName(false, true);
					if (TrackSVConditionSBASPRN142 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 142: " + TrackSVConditionSBASPRN142.ToName(false, true);
					if (TrackSVConditionSBASPRN143 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 143: " + TrackSVConditionSBASPRN143.ToName(false, true);
					if (TrackSVConditionSBASPRN144 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 144: " + TrackSVConditionSBASPRN144.ToName(false, true);
					if (TrackSVConditionSBASPRN145 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 145: " + TrackSVConditionSBASPRN145.ToName(false, true);
					if (TrackSVConditionSBASPRN146 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 146: " + TrackSVConditionSBASPRN146.ToName(false, true);
					if (TrackSVConditionSBASPRN147 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 147: " + TrackSVConditionSBASPRN147.ToName(false, true);
					if (TrackSVConditionSBASPRN148 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 148: " + TrackSVConditionSBASPRN148.ToName(false, true);
					if (TrackSVConditionSBASPRN149 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 149: " + TrackSVConditionSBASPRN149.ToName(false, true);
					if (TrackSVConditionSBASPRN150 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 150: " + TrackSVConditionSBASPRN150.ToName(false, true);
					if (TrackSVConditionSBASPRN151 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 151: " + TrackSVConditionSBASPRN151.ToName(false, true);
					if (TrackSVConditionSBASPRN152 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 152: " + TrackSVConditionSBASPRN152.ToName(false, true);
					if (TrackSVConditionSBASPRN153 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 153: " + TrackSVConditionSBASPRN153.ToName(false, true);
					if (TrackSVConditionSBASPRN154 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 154: " + TrackSVConditionSBASPRN154.ToName(false, true);
					if (TrackSVConditionSBASPRN155 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 155: " + TrackSVConditionSBASPRN155.ToName(false, true);
					if (TrackSVConditionSBASPRN156 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 156: " + TrackSVConditionSBASPRN156.ToName(false, true);
					if (TrackSVConditionSBASPRN157 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 157: " + TrackSVConditionSBASPRN157.ToName(false, true);
					// This is the last Always comparison. As with the other exception branches,
					// the result ends without a trailing line break.
					if (TrackSVConditionSBASPRN158 != E_TrackSVCondition.Always) Retval += "\r\n\tPRN 158: " + TrackSVConditionSBASPRN158.ToName(false, true);
				}
				else
				{
					// This is the fallback when no counter is strictly greatest, for instance a
					// tie for the top count. With no dominant value to leave out, every PRN is
					// written in full under a heading that has no Except.
					Retval = "Constellation SBAS, Tracking Options:";
					// These appends are unconditional, so in this branch the heading is always
					// followed by exactly 39 lines, one for each PRN from 120 to 158.
					Retval += "\r\n\tPRN 120: " + TrackSVConditionSBASPRN120.ToName(false, true);
					Retval += "\r\n\tPRN 121: " + TrackSVConditionSBASPRN121.ToName(false, true);
					Retval += "\r\n\tPRN 122: " + TrackSVConditionSBASPRN122.ToName(false, true);
					Retval += "\r\n\tPRN 123: " + TrackSVConditionSBASPRN123.ToName(false, true);
					Retval += "\r\n\tPRN 124: " + TrackSVConditionSBASPRN124.ToName(false, true);
					Retval += "\r\n\tPRN 125: " + TrackSVConditionSBASPRN125.ToName(false, true);
					Retval += "\r\n\tPRN 126: " + TrackSVConditionSBASPRN126.ToName(false, true);
					Retval += "\r\n\tPRN 127: " + TrackSVConditionSBASPRN127.ToName(false, true);
					Retval += "\r\n\tPRN 128: " + TrackSVConditionSBASPRN128.ToName(false, true);
					Retval += "\r\n\tPRN 129: " + TrackSVConditionSBASPRN129.ToName(false, true);
					Retval += "\r\n\tPRN 130: " + TrackSVConditionSBASPRN130.ToName(false, true);
					Retval += "\r\n\tPRN 131: " + TrackSVConditionSBASPRN131.ToName(false, true);
					Retval += "\r\n\tPRN 132: " + TrackSVConditionSBASPRN132.ToName(false, true);
					Retval += "\r\n\tPRN 133: " + TrackSVConditionSBASPRN133.ToName(false, true);
					Retval += "\r\n\tPRN 134: " + TrackSVConditionSBASPRN134.ToName(false, true);
					Retval += "\r\n\tPRN 135: " + TrackSVConditionSBASPRN135.ToName(false, true);
					Retval += "\r\n\tPRN 136: " + TrackSVConditionSBASPRN136.ToName(false, true);
					Retval += "\r\n\tPRN 137: " + TrackSVConditionSBASPRN137.ToName(false, true);
					Retval += "\r\n\tPRN 138: " + TrackSVConditionSBASPRN138.ToName(false, true);
					// The line format matches the exception lists: CRLF, a tab, PRN and the
					// literal number, then a colon and the ToName text.
					Retval += "\r\n\tPRN 139: " + TrackSVConditionSBASPRN139.ToName(false, true);
					Retval += "\r\n\tPRN 140: " + TrackSVConditionSBASPRN140.ToName(false, true);
					Retval += "\r\n\tPRN 141: " + TrackSVConditionSBASPRN141.ToName(false, true);
					Retval += "\r\n\tPRN 142: " + TrackSVConditionSBASPRN142.ToName(false, true);
					Retval += "\r\n\tPRN 143: " + TrackSVConditionSBASPRN143.ToName(false, true);
					Retval += "\r\n\tPRN 144: " + TrackSVConditionSBASPRN144.ToName(false, true);
					Retval += "\r\n\tPRN 145: " + TrackSVConditionSBASPRN145.ToName(false, true);
					Retval += "\r\n\tPRN 146: " + TrackSVConditionSBASPRN146.ToName(false, true);
					Retval += "\r\n\tPRN 147: " + TrackSVConditionSBASPRN147.ToName(false, true);
					Retval += "\r\n\tPRN 148: " + TrackSVConditionSBASPRN148.ToName(false, true);
					Retval += "\r\n\tPRN 149: " + TrackSVConditionSBASPRN149.ToName(false, true);
					Retval += "\r\n\tPRN 150: " + TrackSVConditionSBASPRN150.ToName(false, true);
					Retval += "\r\n\tPRN 151: " + TrackSVConditionSBASPRN151.ToName(false, true);
					Retval += "\r\n\tPRN 152: " + TrackSVConditionSBASPRN152.ToName(false, true);
					Retval += "\r\n\tPRN 153: " + TrackSVConditionSBASPRN153.ToName(false, true);
					Retval += "\r\n\tPRN 154: " + TrackSVConditionSBASPRN154.ToName(false, true);
					Retval += "\r\n\tPRN 155: " + TrackSVConditionSBASPRN155.ToName(false, true);
					Retval += "\r\n\tPRN 156: " + TrackSVConditionSBASPRN156.ToName(false, true);
					Retval += "\r\n\tPRN 157: " + TrackSVConditionSBASPRN157.ToName(false, true);
					// This is the final PRN line. No line break is appended after it, so the text
					// ends right after the last condition name.
					Retval += "\r\n\tPRN 158: " + TrackSVConditionSBASPRN158.ToName(false, true);
				}
			}
			// The result uses CRLF line breaks and tab indents, so whatever displays it must keep
			// those characters for the per-PRN layout to line up.
			return Retval;
		}
	}
}
