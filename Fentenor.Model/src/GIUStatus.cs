#pragma warning disable 1591

namespace Fentenor.Model {
    using Fentenor.Enums;
    
    
    public partial class GIUStatus : BaseObjectNonActive
    {
		#region User Defined Code (passthrough)

		/// <summary>
		/// Builds the summary from the PRN properties alone and returns it without changing them.
		/// The method does write the count fields, so they hold this call's tallies afterwards.
		/// Every branch returns a non-empty string: four early returns for uniform settings, and
		/// five branches that each assign returnStr before the final return.
		/// </summary>
		public string GetTrackSVConditionBeiDouString()
		{

			// The counters are instance fields rather than locals, so they would still hold totals
			// from any earlier call. Zeroing all four before the first AddToCount keeps the
			// comparisons below from adding old tallies to this call's 63 values. Without the
			// reset, a second call on an unchanged object would see countGood at 126 instead of
			// 63, fail every exact-63 test, and fall into a plurality branch.
			countNever = 0;
			countGood = 0;
			countAny = 0;
			countAlways = 0;
			// Starts empty but never returns empty. Each of the five branches inside the final
			// else overwrites it with a header, and the uniform cases return string literals
			// directly instead of using it.
			string returnStr = "";
			// These 63 calls are the only input to the four counts, and the branches below assume
			// all 63 PRNs were tallied. If one call were dropped, that PRN would still show up in
			// the listing branches but would be missing from every total. A fully uniform setup
			// would then reach only 62 and never get its one-line summary.
			AddToCount(this.TrackSVConditionBeiDouPRN1);
			AddToCount(this.TrackSVConditionBeiDouPRN2);
			AddToCount(this.TrackSVConditionBeiDouPRN3);
			AddToCount(this.TrackSVConditionBeiDouPRN4);
			AddToCount(this.TrackSVConditionBeiDouPRN5);
			AddToCount(this.TrackSVConditionBeiDouPRN6);
			AddToCount(this.TrackSVConditionBeiDouPRN7);
			AddToCount(this.TrackSVConditionBeiDouPRN8);
			AddToCount(this.TrackSVConditionBeiDouPRN9);
			AddToCount(this.TrackSVConditionBeiDouPRN10);
			AddToCount(this.TrackSVConditionBeiDouPRN11);
			AddToCount(this.TrackSVConditionBeiDouPRN12);
			AddToCount(this.TrackSVConditionBeiDouPRN13);
			AddToCount(this.TrackSVConditionBeiDouPRN14);
			AddToCount(this.TrackSVConditionBeiDouPRN15);
			AddToCount(this.TrackSVConditionBeiDouPRN16);
			AddToCount(this.TrackSVConditionBeiDouPRN17);
			AddToCount(this.TrackSVConditionBeiDouPRN18);
			AddToCount(this.TrackSVConditionBeiDouPRN19);
			AddToCount(this.TrackSVConditionBeiDouPRN20);
			AddToCount(this.TrackSVConditionBeiDouPRN21);
			AddToCount(this.TrackSVConditionBeiDouPRN22);
			AddToCount(this.TrackSVConditionBeiDouPRN23);
			AddToCount(this.TrackSVConditionBeiDouPRN24);
			AddToCount(this.TrackSVConditionBeiDouPRN25);
			AddToCount(this.TrackSVConditionBeiDouPRN26);
			AddToCount(this.TrackSVConditionBeiDouPRN27);
			AddToCount(this.TrackSVConditionBeiDouPRN28);
			AddToCount(this.TrackSVConditionBeiDouPRN29);
			AddToCount(this.TrackSVConditionBeiDouPRN30);
			AddToCount(this.TrackSVConditionBeiDouPRN31);
			AddToCount(this.TrackSVConditionBeiDouPRN32);
			AddToCount(this.TrackSVConditionBeiDouPRN33);
			AddToCount(this.TrackSVConditionBeiDouPRN34);
			AddToCount(this.TrackSVConditionBeiDouPRN35);
			AddToCount(this.TrackSVConditionBeiDouPRN36);
			AddToCount(this.TrackSVConditionBeiDouPRN37);
			AddToCount(this.TrackSVConditionBeiDouPRN38);
			AddToCount(this.TrackSVConditionBeiDouPRN39);
			AddToCount(this.TrackSVConditionBeiDouPRN40);
			AddToCount(this.TrackSVConditionBeiDouPRN41);
			AddToCount(this.TrackSVConditionBeiDouPRN42);
			AddToCount(this.TrackSVConditionBeiDouPRN43);
			AddToCount(this.TrackSVConditionBeiDouPRN44);
			AddToCount(this.TrackSVConditionBeiDouPRN45);
			AddToCount(this.TrackSVConditionBeiDouPRN46);
			AddToCount(this.TrackSVConditionBeiDouPRN47);
			AddToCount(this.TrackSVConditionBeiDouPRN48);
			AddToCount(this.TrackSVConditionBeiDouPRN49);
			AddToCount(this.TrackSVConditionBeiDouPRN50);
			AddToCount(this.TrackSVConditionBeiDouPRN51);
			AddToCount(this.TrackSVConditionBeiDouPRN52);
			AddToCount(this.TrackSVConditionBeiDouPRN53);
			AddToCount(this.TrackSVConditionBeiDouPRN54);
			AddToCount(this.TrackSVConditionBeiDouPRN55);
			AddToCount(this.TrackSVConditionBeiDouPRN56);
			AddToCount(this.TrackSVConditionBeiDouPRN57);
			AddToCount(this.TrackSVConditionBeiDouPRN58);
			AddToCount(this.TrackSVConditionBeiDouPRN59);
			AddToCount(this.TrackSVConditionBeiDouPRN60);
			AddToCount(this.TrackSVConditionBeiDouPRN61);
			AddToCount(this.TrackSVConditionBeiDouPRN62);
			// The last tally has to finish before any comparison. The exact-63 tests and the
			// plurality tests both read the finished totals.
			AddToCount(this.TrackSVConditionBeiDouPRN63);
			// The uniform cases are tested first, so a configuration where every PRN shares one
			// setting gets a single sentence and no Except header. Example: 62 PRNs at GoodHealth
			// and one at AnyHealth gives countGood 62. This test fails, none of the other three
			// counts reaches 63, and the plurality branch produces a Good Health header plus one
			// exception line.
			if (countGood == 63)
			{
				// An early return that bypasses returnStr entirely. No PRN numbers appear, because
				// all 63 share the named option.
				return "Constallation BeiDou, Tracking Option Good Health";
			}
			else if (countAny == 63)
			{
				// Reached only when countGood is below 63. For example, 63 PRNs set to AnyHealth
				// make countAny 63 and return this sentence.
				return "Constallation BeiDou, Tracking Option Any Health";
			}
			else if (countNever == 63)
			{
				// The word Disabled stands for the Never setting here. The Never plurality branch
				// further down uses the same word in its header, so both texts describe countNever
				// the same way.
				return "Constallation BeiDou, Tracking Option Disabled";
			}
			else if (countAlways == 63)
			{
				// The last uniform case, tested only after Good, Any and Never have each fallen
				// short of 63. If none of the four counts is exactly 63, control moves on to the
				// plurality branches.
				return "Constallation BeiDou, Tracking Option Always";
			}
			else
			{
				// Good wins only if countGood is strictly greater than each of the other three
				// counts. A tie for the lead fails here and in every later plurality test, which
				// sends it to the full listing. Example: 40 GoodHealth, 20 AnyHealth and 3 Never
				// give 40 > 20, 40 > 3 and 40 > 0. This branch is chosen and lists the 23 PRNs
				// whose value is not GoodHealth.
				if (countGood > countAny && countGood > countNever && countGood > countAlways) // Only add the exceptions.
				{
					// Assigning the header replaces the empty initial value. Each exception
					// appended below starts with CRLF and a tab, so the header stays on its own
					// line and every exception sits on an indented line beneath it.
					returnStr = "Constellation BeiDou, Tracking Option Good Health Except:";
					// A PRN whose value equals the dominant GoodHealth adds nothing. Any other
					// value adds one line with the PRN label and the ToName text of that value, so
					// the reader sees which PRN differs and what it is set to.
					if (this.TrackSVConditionBeiDouPRN1 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN1 : " + this.TrackSVConditionBeiDouPRN1.ToName();
					if (this.TrackSVConditionBeiDouPRN2 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN2 : " + this.TrackSVConditionBeiDouPRN2.ToName();
					if (this.TrackSVConditionBeiDouPRN3 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN3 : " + this.TrackSVConditionBeiDouPRN3.ToName();
					if (this.TrackSVConditionBeiDouPRN4 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN4 : " + this.TrackSVConditionBeiDouPRN4.ToName();
					if (this.TrackSVConditionBeiDouPRN5 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN5 : " + this.TrackSVConditionBeiDouPRN5.ToName();
					if (this.TrackSVConditionBeiDouPRN6 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN6 : " + this.TrackSVConditionBeiDouPRN6.ToName();
					if (this.TrackSVConditionBeiDouPRN7 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN7 : " + this.TrackSVConditionBeiDouPRN7.ToName();
					if (this.TrackSVConditionBeiDouPRN8 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN8 : " + this.TrackSVConditionBeiDouPRN8.ToName();
					if (this.TrackSVConditionBeiDouPRN9 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN9 : " + this.TrackSVConditionBeiDouPRN9.ToName();
					// The tests run in ascending PRN order, so exception lines come out sorted by
					// PRN number whatever values they hold.
					if (this.TrackSVConditionBeiDouPRN10 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 10: " + this.TrackSVConditionBeiDouPRN10.ToName();
					if (this.TrackSVConditionBeiDouPRN11 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 11: " + this.TrackSVConditionBeiDouPRN11.ToName();
					if (this.TrackSVConditionBeiDouPRN12 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 12: " + this.TrackSVConditionBeiDouPRN12.ToName();
					if (this.TrackSVConditionBeiDouPRN13 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 13: " + this.TrackSVConditionBeiDouPRN13.ToName();
					if (this.TrackSVConditionBeiDouPRN14 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 14: " + this.TrackSVConditionBeiDouPRN14.ToName();
					if (this.TrackSVConditionBeiDouPRN15 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 15: " + this.TrackSVConditionBeiDouPRN15.ToName();
					if (this.TrackSVConditionBeiDouPRN16 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 16: " + this.TrackSVConditionBeiDouPRN16.ToName();
					if (this.TrackSVConditionBeiDouPRN17 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 17: " + this.TrackSVConditionBeiDouPRN17.ToName();
					if (this.TrackSVConditionBeiDouPRN18 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 18: " + this.TrackSVConditionBeiDouPRN18.ToName();
					if (this.TrackSVConditionBeiDouPRN19 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 19: " + this.TrackSVConditionBeiDouPRN19.ToName();
					if (this.TrackSVConditionBeiDouPRN20 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 20: " + this.TrackSVConditionBeiDouPRN20.ToName();
					if (this.TrackSVConditionBeiDouPRN21 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 21: " + this.TrackSVConditionBeiDouPRN21.ToName();
					if (this.TrackSVConditionBeiDouPRN22 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 22: " + this.TrackSVConditionBeiDouPRN22.ToName();
					if (this.TrackSVConditionBeiDouPRN23 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 23: " + this.TrackSVConditionBeiDouPRN23.ToName();
					if (this.TrackSVConditionBeiDouPRN24 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 24: " + this.TrackSVConditionBeiDouPRN24.ToName();
					if (this.TrackSVConditionBeiDouPRN25 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 25: " + this.TrackSVConditionBeiDouPRN25.ToName();
					if (this.TrackSVConditionBeiDouPRN26 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 26: " + this.TrackSVConditionBeiDouPRN26.ToName();
					if (this.TrackSVConditionBeiDouPRN27 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 27: " + this.TrackSVConditionBeiDouPRN27.ToName();
					if (this.TrackSVConditionBeiDouPRN28 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 28: " + this.TrackSVConditionBeiDouPRN28.ToName();
					if (this.TrackSVConditionBeiDouPRN29 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 29: " + this.TrackSVConditionBeiDouPRN29.ToName();
					if (this.TrackSVConditionBeiDouPRN30 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 30: " + this.TrackSVConditionBeiDouPRN30.ToName();
					if (this.TrackSVConditionBeiDouPRN31 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 31: " + this.TrackSVConditionBeiDouPRN31.ToName();
					if (this.TrackSVConditionBeiDouPRN32 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 32: " + this.TrackSVConditionBeiDouPRN32.ToName();
					if (this.TrackSVConditionBeiDouPRN33 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 33: " + this.TrackSVConditionBeiDouPRN33.ToName();
					if (this.TrackSVConditionBeiDouPRN34 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 34: " + this.TrackSVConditionBeiDouPRN34.ToName();
					if (this.TrackSVConditionBeiDouPRN35 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 35: " + this.TrackSVConditionBeiDouPRN35.ToName();
					if (this.TrackSVConditionBeiDouPRN36 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 36: " + this.TrackSVConditionBeiDouPRN36.ToName();
					if (this.TrackSVConditionBeiDouPRN37 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 37: " + this.TrackSVConditionBeiDouPRN37.ToName();
					if (this.TrackSVConditionBeiDouPRN38 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 38: " + this.TrackSVConditionBeiDouPRN38.ToName();
					if (this.TrackSVConditionBeiDouPRN39 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 39: " + this.TrackSVConditionBeiDouPRN39.ToName();
					if (this.TrackSVConditionBeiDouPRN40 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 40: " + this.TrackSVConditionBeiDouPRN40.ToName();
					if (this.TrackSVConditionBeiDouPRN41 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 41: " + this.TrackSVConditionBeiDouPRN41.ToName();
					if (this.TrackSVConditionBeiDouPRN42 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 42: " + this.TrackSVConditionBeiDouPRN42.ToName();
					if (this.TrackSVConditionBeiDouPRN43 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 43: " + this.TrackSVConditionBeiDouPRN43.ToName();
					if (this.TrackSVConditionBeiDouPRN44 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 44: " + this.TrackSVConditionBeiDouPRN44.ToName();
					if (this.TrackSVConditionBeiDouPRN45 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 45: " + this.TrackSVConditionBeiDouPRN45.ToName();
					if (this.TrackSVConditionBeiDouPRN46 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 46: " + this.TrackSVConditionBeiDouPRN46.ToName();
					if (this.TrackSVConditionBeiDouPRN47 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 47: " + this.TrackSVConditionBeiDouPRN47.ToName();
					if (this.TrackSVConditionBeiDouPRN48 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 48: " + this.TrackSVConditionBeiDouPRN48.ToName();
					if (this.TrackSVConditionBeiDouPRN49 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 49: " + this.TrackSVConditionBeiDouPRN49.ToName();
					if (this.TrackSVConditionBeiDouPRN50 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 50: " + this.TrackSVConditionBeiDouPRN50.ToName();
					if (this.TrackSVConditionBeiDouPRN51 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 51: " + this.TrackSVConditionBeiDouPRN51.ToName();
					if (this.TrackSVConditionBeiDouPRN52 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 52: " + this.TrackSVConditionBeiDouPRN52.ToName();
					if (this.TrackSVConditionBeiDouPRN53 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 53: " + this.TrackSVConditionBeiDouPRN53.ToName();
					if (this.TrackSVConditionBeiDouPRN54 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 54: " + this.TrackSVConditionBeiDouPRN54.ToName();
					if (this.TrackSVConditionBeiDouPRN55 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 55: " + this.TrackSVConditionBeiDouPRN55.ToName();
					if (this.TrackSVConditionBeiDouPRN56 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 56: " + this.TrackSVConditionBeiDouPRN56.ToName();
					if (this.TrackSVConditionBeiDouPRN57 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 57: " + this.TrackSVConditionBeiDouPRN57.ToName();
					if (this.TrackSVConditionBeiDouPRN58 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 58: " + this.TrackSVConditionBeiDouPRN58.ToName();
					if (this.TrackSVConditionBeiDouPRN59 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 59: " + this.TrackSVConditionBeiDouPRN59.ToName();
					if (this.TrackSVConditionBeiDouPRN60 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 60: " + this.TrackSVConditionBeiDouPRN60.ToName();
					if (this.TrackSVConditionBeiDouPRN61 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 61: " + this.TrackSVConditionBeiDouPRN61.ToName();
					if (this.TrackSVConditionBeiDouPRN62 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 62: " + this.TrackSVConditionBeiDouPRN62.ToName();
					// The final exception test for this branch. The built text then leaves through
					// the single return at the end of the method, not through an early return.
					if (this.TrackSVConditionBeiDouPRN63 != E_TrackSVCondition.GoodHealth) returnStr += "\r\n\tPRN 63: " + this.TrackSVConditionBeiDouPRN63.ToName();
				}
				else if (countAny > countGood && countAny > countNever && countAny > countAlways) // Only add the exceptions.
				{
					// Reached only when GoodHealth does not strictly lead. This branch needs
					// countAny to strictly exceed each of the other three counts. Example: 10
					// GoodHealth, 50 AnyHealth and 3 Never give 50 > 10, 50 > 3 and 50 > 0, so the
					// header names Any Health and 13 exception lines follow. A 30 to 30 tie
					// between Good and Any fails both this branch and the Good branch.
					returnStr = "Constellation BeiDou, Tracking Option Any Health Except:";
					// Here the baseline is AnyHealth: PRNs holding it are skipped, and every other
					// PRN is listed with its ToName text.
					if (this.TrackSVConditionBeiDouPRN1 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN1 : " + this.TrackSVConditionBeiDouPRN1.ToName();
					if (this.TrackSVConditionBeiDouPRN2 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN2 : " + this.TrackSVConditionBeiDouPRN2.ToName();
					if (this.TrackSVConditionBeiDouPRN3 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN3 : " + this.TrackSVConditionBeiDouPRN3.ToName();
					if (this.TrackSVConditionBeiDouPRN4 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN4 : " + this.TrackSVConditionBeiDouPRN4.ToName();
					if (this.TrackSVConditionBeiDouPRN5 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN5 : " + this.TrackSVConditionBeiDouPRN5.ToName();
					if (this.TrackSVConditionBeiDouPRN6 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN6 : " + this.TrackSVConditionBeiDouPRN6.ToName();
					if (this.TrackSVConditionBeiDouPRN7 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN7 : " + this.TrackSVConditionBeiDouPRN7.ToName();
					if (this.TrackSVConditionBeiDouPRN8 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN8 : " + this.TrackSVConditionBeiDouPRN8.ToName();
					if (this.TrackSVConditionBeiDouPRN9 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN9 : " + this.TrackSVConditionBeiDouPRN9.ToName();
					if (this.TrackSVConditionBeiDouPRN10 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 10: " + this.TrackSVConditionBeiDouPRN10.ToName();
					if (this.TrackSVConditionBeiDouPRN11 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 11: " + this.TrackSVConditionBeiDouPRN11.ToName();
					if (this.TrackSVConditionBeiDouPRN12 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 12: " + this.TrackSVConditionBeiDouPRN12.ToName();
					if (this.TrackSVConditionBeiDouPRN13 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 13: " + this.TrackSVConditionBeiDouPRN13.ToName();
					if (this.TrackSVConditionBeiDouPRN14 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 14: " + this.TrackSVConditionBeiDouPRN14.ToName();
					if (this.TrackSVConditionBeiDouPRN15 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 15: " + this.TrackSVConditionBeiDouPRN15.ToName();
					if (this.TrackSVConditionBeiDouPRN16 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 16: " + this.TrackSVConditionBeiDouPRN16.ToName();
					if (this.TrackSVConditionBeiDouPRN17 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 17: " + this.TrackSVConditionBeiDouPRN17.ToName();
					if (this.TrackSVConditionBeiDouPRN18 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 18: " + this.TrackSVConditionBeiDouPRN18.ToName();
					if (this.TrackSVConditionBeiDouPRN19 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 19: " + this.TrackSVConditionBeiDouPRN19.ToName();
					if (this.TrackSVConditionBeiDouPRN20 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 20: " + this.TrackSVConditionBeiDouPRN20.ToName();
					if (this.TrackSVConditionBeiDouPRN21 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 21: " + this.TrackSVConditionBeiDouPRN21.ToName();
					if (this.TrackSVConditionBeiDouPRN22 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 22: " + this.TrackSVConditionBeiDouPRN22.ToName();
					if (this.TrackSVConditionBeiDouPRN23 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 23: " + this.TrackSVConditionBeiDouPRN23.ToName();
					if (this.TrackSVConditionBeiDouPRN24 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 24: " + this.TrackSVConditionBeiDouPRN24.ToName();
					if (this.TrackSVConditionBeiDouPRN25 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 25: " + this.TrackSVConditionBeiDouPRN25.ToName();
					if (this.TrackSVConditionBeiDouPRN26 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 26: " + this.TrackSVConditionBeiDouPRN26.ToName();
					if (this.TrackSVConditionBeiDouPRN27 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 27: " + this.TrackSVConditionBeiDouPRN27.ToName();
					if (this.TrackSVConditionBeiDouPRN28 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 28: " + this.TrackSVConditionBeiDouPRN28.ToName();
					if (this.TrackSVConditionBeiDouPRN29 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 29: " + this.TrackSVConditionBeiDouPRN29.ToName();
					if (this.TrackSVConditionBeiDouPRN30 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 30: " + this.TrackSVConditionBeiDouPRN30.ToName();
					if (this.TrackSVConditionBeiDouPRN31 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 31: " + this.TrackSVConditionBeiDouPRN31.ToName();
					if (this.TrackSVConditionBeiDouPRN32 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 32: " + this.TrackSVConditionBeiDouPRN32.ToName();
					if (this.TrackSVConditionBeiDouPRN33 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 33: " + this.TrackSVConditionBeiDouPRN33.ToName();
					if (this.TrackSVConditionBeiDouPRN34 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 34: " + this.TrackSVConditionBeiDouPRN34.ToName();
					if (this.TrackSVConditionBeiDouPRN35 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 35: " + this.TrackSVConditionBeiDouPRN35.ToName();
					if (this.TrackSVConditionBeiDouPRN36 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 36: " + this.TrackSVConditionBeiDouPRN36.ToName();
					if (this.TrackSVConditionBeiDouPRN37 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 37: " + this.TrackSVConditionBeiDouPRN37.ToName();
					if (this.TrackSVConditionBeiDouPRN38 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 38: " + this.TrackSVConditionBeiDouPRN38.ToName();
					if (this.TrackSVConditionBeiDouPRN39 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 39: " + this.TrackSVConditionBeiDouPRN39.ToName();
					if (this.TrackSVConditionBeiDouPRN40 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 40: " + this.TrackSVConditionBeiDouPRN40.ToName();
					if (this.TrackSVConditionBeiDouPRN41 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 41: " + this.TrackSVConditionBeiDouPRN41.ToName();
					if (this.TrackSVConditionBeiDouPRN42 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 42: " + this.TrackSVConditionBeiDouPRN42.ToName();
					if (this.TrackSVConditionBeiDouPRN43 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 43: " + this.TrackSVConditionBeiDouPRN43.ToName();
					if (this.TrackSVConditionBeiDouPRN44 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 44: " + this.TrackSVConditionBeiDouPRN44.ToName();
					if (this.TrackSVConditionBeiDouPRN45 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 45: " + this.TrackSVConditionBeiDouPRN45.ToName();
					if (this.TrackSVConditionBeiDouPRN46 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 46: " + this.TrackSVConditionBeiDouPRN46.ToName();
					if (this.TrackSVConditionBeiDouPRN47 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 47: " + this.TrackSVConditionBeiDouPRN47.ToName();
					if (this.TrackSVConditionBeiDouPRN48 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 48: " + this.TrackSVConditionBeiDouPRN48.ToName();
					if (this.TrackSVConditionBeiDouPRN49 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 49: " + this.TrackSVConditionBeiDouPRN49.ToName();
					if (this.TrackSVConditionBeiDouPRN50 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 50: " + this.TrackSVConditionBeiDouPRN50.ToName();
					if (this.TrackSVConditionBeiDouPRN51 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 51: " + this.TrackSVConditionBeiDouPRN51.ToName();
					if (this.TrackSVConditionBeiDouPRN52 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 52: " + this.TrackSVConditionBeiDouPRN52.ToName();
					if (this.TrackSVConditionBeiDouPRN53 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 53: " + this.TrackSVConditionBeiDouPRN53.ToName();
					if (this.TrackSVConditionBeiDouPRN54 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 54: " + this.TrackSVConditionBeiDouPRN54.ToName();
					if (this.TrackSVConditionBeiDouPRN55 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 55: " + this.TrackSVConditionBeiDouPRN55.ToName();
					if (this.TrackSVConditionBeiDouPRN56 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 56: " + this.TrackSVConditionBeiDouPRN56.ToName();
					if (this.TrackSVConditionBeiDouPRN57 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 57: " + this.TrackSVConditionBeiDouPRN57.ToName();
					if (this.TrackSVConditionBeiDouPRN58 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 58: " + this.TrackSVConditionBeiDouPRN58.ToName();
					if (this.TrackSVConditionBeiDouPRN59 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 59: " + this.TrackSVConditionBeiDouPRN59.ToName();
					if (this.TrackSVConditionBeiDouPRN60 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 60: " + this.TrackSVConditionBeiDouPRN60.ToName();
					if (this.TrackSVConditionBeiDouPRN61 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 61: " + this.TrackSVConditionBeiDouPRN61.ToName();
					if (this.TrackSVConditionBeiDouPRN62 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 62: " + this.TrackSVConditionBeiDouPRN62.ToName();
					// The last Any Health exception check. The text is returned unchanged at the
					// end of the method.
					if (this.TrackSVConditionBeiDouPRN63 != E_TrackSVCondition.AnyHealth) returnStr += "\r\n\tPRN 63: " + this.TrackSVConditionBeiDouPRN63.ToName();
				}
				else if (countNever > countGood && countNever > countAny && countNever > countAlways) // Only add the exceptions.
				{
					// Chosen when countNever strictly exceeds each of the other counts. Example:
					// 50 Never and 13 GoodHealth give a Disabled Except header, followed by the 13
					// GoodHealth PRNs with their ToName text. The header says Disabled for the
					// Never setting, matching the uniform Never sentence above.
					returnStr = "Constellation BeiDou, Tracking Option Disabled Except:";
					// Never is the baseline in this branch, so only PRNs whose value is not Never
					// become exception lines.
					if (this.TrackSVConditionBeiDouPRN1 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN1 : " + this.TrackSVConditionBeiDouPRN1.ToName();
					if (this.TrackSVConditionBeiDouPRN2 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN2 : " + this.TrackSVConditionBeiDouPRN2.ToName();
					if (this.TrackSVConditionBeiDouPRN3 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN3 : " + this.TrackSVConditionBeiDouPRN3.ToName();
					if (this.TrackSVConditionBeiDouPRN4 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN4 : " + this.TrackSVConditionBeiDouPRN4.ToName();
					if (this.TrackSVConditionBeiDouPRN5 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN5 : " + this.TrackSVConditionBeiDouPRN5.ToName();
					if (this.TrackSVConditionBeiDouPRN6 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN6 : " + this.TrackSVConditionBeiDouPRN6.ToName();
					if (this.TrackSVConditionBeiDouPRN7 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN7 : " + this.TrackSVConditionBeiDouPRN7.ToName();
					if (this.TrackSVConditionBeiDouPRN8 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN8 : " + this.TrackSVConditionBeiDouPRN8.ToName();
					if (this.TrackSVConditionBeiDouPRN9 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN9 : " + this.TrackSVConditionBeiDouPRN9.ToName();
					if (this.TrackSVConditionBeiDouPRN10 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 10: " + this.TrackSVConditionBeiDouPRN10.ToName();
					if (this.TrackSVConditionBeiDouPRN11 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 11: " + this.TrackSVConditionBeiDouPRN11.ToName();
					if (this.TrackSVConditionBeiDouPRN12 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 12: " + this.TrackSVConditionBeiDouPRN12.ToName();
					if (this.TrackSVConditionBeiDouPRN13 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 13: " + this.TrackSVConditionBeiDouPRN13.ToName();
					if (this.TrackSVConditionBeiDouPRN14 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 14: " + this.TrackSVConditionBeiDouPRN14.ToName();
					if (this.TrackSVConditionBeiDouPRN15 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 15: " + this.TrackSVConditionBeiDouPRN15.ToName();
					if (this.TrackSVConditionBeiDouPRN16 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 16: " + this.TrackSVConditionBeiDouPRN16.ToName();
					if (this.TrackSVConditionBeiDouPRN17 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 17: " + this.TrackSVConditionBeiDouPRN17.ToName();
					if (this.TrackSVConditionBeiDouPRN18 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 18: " + this.TrackSVConditionBeiDouPRN18.ToName();
					if (this.TrackSVConditionBeiDouPRN19 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 19: " + this.TrackSVConditionBeiDouPRN19.ToName();
					if (this.TrackSVConditionBeiDouPRN20 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 20: " + this.TrackSVConditionBeiDouPRN20.ToName();
					if (this.TrackSVConditionBeiDouPRN21 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 21: " + this.TrackSVConditionBeiDouPRN21.ToName();
					if (this.TrackSVConditionBeiDouPRN22 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 22: " + this.TrackSVConditionBeiDouPRN22.ToName();
					if (this.TrackSVConditionBeiDouPRN23 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 23: " + this.TrackSVConditionBeiDouPRN23.ToName();
					if (this.TrackSVConditionBeiDouPRN24 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 24: " + this.TrackSVConditionBeiDouPRN24.ToName();
					if (this.TrackSVConditionBeiDouPRN25 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 25: " + this.TrackSVConditionBeiDouPRN25.ToName();
					if (this.TrackSVConditionBeiDouPRN26 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 26: " + this.TrackSVConditionBeiDouPRN26.ToName();
					if (this.TrackSVConditionBeiDouPRN27 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 27: " + this.TrackSVConditionBeiDouPRN27.ToName();
					if (this.TrackSVConditionBeiDouPRN28 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 28: " + this.TrackSVConditionBeiDouPRN28.ToName();
					if (this.TrackSVConditionBeiDouPRN29 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 29: " + this.TrackSVConditionBeiDouPRN29.ToName();
					if (this.TrackSVConditionBeiDouPRN30 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 30: " + this.TrackSVConditionBeiDouPRN30.ToName();
					if (this.TrackSVConditionBeiDouPRN31 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 31: " + this.TrackSVConditionBeiDouPRN31.ToName();
					if (this.TrackSVConditionBeiDouPRN32 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 32: " + this.TrackSVConditionBeiDouPRN32.ToName();
					if (this.TrackSVConditionBeiDouPRN33 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 33: " + this.TrackSVConditionBeiDouPRN33.ToName();
					if (this.TrackSVConditionBeiDouPRN34 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 34: " + this.TrackSVConditionBeiDouPRN34.ToName();
					if (this.TrackSVConditionBeiDouPRN35 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 35: " + this.TrackSVConditionBeiDouPRN35.ToName();
					if (this.TrackSVConditionBeiDouPRN36 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 36: " + this.TrackSVConditionBeiDouPRN36.ToName();
					if (this.TrackSVConditionBeiDouPRN37 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 37: " + this.TrackSVConditionBeiDouPRN37.ToName();
					if (this.TrackSVConditionBeiDouPRN38 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 38: " + this.TrackSVConditionBeiDouPRN38.ToName();
					if (this.TrackSVConditionBeiDouPRN39 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 39: " + this.TrackSVConditionBeiDouPRN39.ToName();
					if (this.TrackSVConditionBeiDouPRN40 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 40: " + this.TrackSVConditionBeiDouPRN40.ToName();
					if (this.TrackSVConditionBeiDouPRN41 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 41: " + this.TrackSVConditionBeiDouPRN41.ToName();
					if (this.TrackSVConditionBeiDouPRN42 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 42: " + this.TrackSVConditionBeiDouPRN42.ToName();
					if (this.TrackSVConditionBeiDouPRN43 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 43: " + this.TrackSVConditionBeiDouPRN43.ToName();
					if (this.TrackSVConditionBeiDouPRN44 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 44: " + this.TrackSVConditionBeiDouPRN44.ToName();
					if (this.TrackSVConditionBeiDouPRN45 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 45: " + this.TrackSVConditionBeiDouPRN45.ToName();
					if (this.TrackSVConditionBeiDouPRN46 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 46: " + this.TrackSVConditionBeiDouPRN46.ToName();
					if (this.TrackSVConditionBeiDouPRN47 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 47: " + this.TrackSVConditionBeiDouPRN47.ToName();
					if (this.TrackSVConditionBeiDouPRN48 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 48: " + this.TrackSVConditionBeiDouPRN48.ToName();
					if (this.TrackSVConditionBeiDouPRN49 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 49: " + this.TrackSVConditionBeiDouPRN49.ToName();
					if (this.TrackSVConditionBeiDouPRN50 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 50: " + this.TrackSVConditionBeiDouPRN50.ToName();
					if (this.TrackSVConditionBeiDouPRN51 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 51: " + this.TrackSVConditionBeiDouPRN51.ToName();
					if (this.TrackSVConditionBeiDouPRN52 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 52: " + this.TrackSVConditionBeiDouPRN52.ToName();
					if (this.TrackSVConditionBeiDouPRN53 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 53: " + this.TrackSVConditionBeiDouPRN53.ToName();
					if (this.TrackSVConditionBeiDouPRN54 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 54: " + this.TrackSVConditionBeiDouPRN54.ToName();
					if (this.TrackSVConditionBeiDouPRN55 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 55: " + this.TrackSVConditionBeiDouPRN55.ToName();
					if (this.TrackSVConditionBeiDouPRN56 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 56: " + this.TrackSVConditionBeiDouPRN56.ToName();
					if (this.TrackSVConditionBeiDouPRN57 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 57: " + this.TrackSVConditionBeiDouPRN57.ToName();
					if (this.TrackSVConditionBeiDouPRN58 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 58: " + this.TrackSVConditionBeiDouPRN58.ToName();
					if (this.TrackSVConditionBeiDouPRN59 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 59: " + this.TrackSVConditionBeiDouPRN59.ToName();
					if (this.TrackSVConditionBeiDouPRN60 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 60: " + this.TrackSVConditionBeiDouPRN60.ToName();
					if (this.TrackSVConditionBeiDouPRN61 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 61: " + this.TrackSVConditionBeiDouPRN61.ToName();
					if (this.TrackSVConditionBeiDouPRN62 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 62: " + this.TrackSVConditionBeiDouPRN62.ToName();
					// This ends the Disabled exception list; no further text is added to it.
					if (this.TrackSVConditionBeiDouPRN63 != E_TrackSVCondition.Never) returnStr += "\r\n\tPRN 63: " + this.TrackSVConditionBeiDouPRN63.ToName();
				}
				else if (countAlways > countGood && countAlways > countAny && countAlways > countNever)// Only add the exceptions.
				{
					// The last plurality case. It is tried only after Good, Any and Never have
					// each failed to lead strictly. Example: 33 against 10, 10 and 10 makes
					// countAlways the strict leader and selects this header. If countAlways does
					// not strictly lead either, the fallback listing runs.
					returnStr = "Constellation BeiDou, Tracking Option Always Except:";
					// As in the other plurality branches, each PRN that passes the test adds a
					// CRLF, a tab, its label and its ToName text.
					if (this.TrackSVConditionBeiDouPRN1 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN1 : " + this.TrackSVConditionBeiDouPRN1.ToName();
					if (this.TrackSVConditionBeiDouPRN2 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN2 : " + this.TrackSVConditionBeiDouPRN2.ToName();
					if (this.TrackSVConditionBeiDouPRN3 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN3 : " + this.TrackSVConditionBeiDouPRN3.ToName();
					if (this.TrackSVConditionBeiDouPRN4 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN4 : " + this.TrackSVConditionBeiDouPRN4.ToName();
					if (this.TrackSVConditionBeiDouPRN5 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN5 : " + this.TrackSVConditionBeiDouPRN5.ToName();
					if (this.TrackSVConditionBeiDouPRN6 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN6 : " + this.TrackSVConditionBeiDouPRN6.ToName();
					if (this.TrackSVConditionBeiDouPRN7 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN7 : " + this.TrackSVConditionBeiDouPRN7.ToName();
					if (this.TrackSVConditionBeiDouPRN8 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN8 : " + this.TrackSVConditionBeiDouPRN8.ToName();
					if (this.TrackSVConditionBeiDouPRN9 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN9 : " + this.TrackSVConditionBeiDouPRN9.ToName();
					if (this.TrackSVConditionBeiDouPRN10 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 10: " + this.TrackSVConditionBeiDouPRN10.ToName();
					if (this.TrackSVConditionBeiDouPRN11 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 11: " + this.TrackSVConditionBeiDouPRN11.ToName();
					if (this.TrackSVConditionBeiDouPRN12 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 12: " + this.TrackSVConditionBeiDouPRN12.ToName();
					if (this.TrackSVConditionBeiDouPRN13 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 13: " + this.TrackSVConditionBeiDouPRN13.ToName();
					if (this.TrackSVConditionBeiDouPRN14 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 14: " + this.TrackSVConditionBeiDouPRN14.ToName();
					if (this.TrackSVConditionBeiDouPRN15 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 15: " + this.TrackSVConditionBeiDouPRN15.ToName();
					if (this.TrackSVConditionBeiDouPRN16 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 16: " + this.TrackSVConditionBeiDouPRN16.ToName();
					if (this.TrackSVConditionBeiDouPRN17 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 17: " + this.TrackSVConditionBeiDouPRN17.ToName();
					if (this.TrackSVConditionBeiDouPRN18 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 18: " + this.TrackSVConditionBeiDouPRN18.ToName();
					if (this.TrackSVConditionBeiDouPRN19 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 19: " + this.TrackSVConditionBeiDouPRN19.ToName();
					if (this.TrackSVConditionBeiDouPRN20 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 20: " + this.TrackSVConditionBeiDouPRN20.ToName();
					if (this.TrackSVConditionBeiDouPRN21 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 21: " + this.TrackSVConditionBeiDouPRN21.ToName();
					if (this.TrackSVConditionBeiDouPRN22 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 22: " + this.TrackSVConditionBeiDouPRN22.ToName();
					if (this.TrackSVConditionBeiDouPRN23 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 23: " + this.TrackSVConditionBeiDouPRN23.ToName();
					if (this.TrackSVConditionBeiDouPRN24 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 24: " + this.TrackSVConditionBeiDouPRN24.ToName();
					if (this.TrackSVConditionBeiDouPRN25 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 25: " + this.TrackSVConditionBeiDouPRN25.ToName();
					if (this.TrackSVConditionBeiDouPRN26 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 26: " + this.TrackSVConditionBeiDouPRN26.ToName();
					if (this.TrackSVConditionBeiDouPRN27 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 27: " + this.TrackSVConditionBeiDouPRN27.ToName();
					if (this.TrackSVConditionBeiDouPRN28 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 28: " + this.TrackSVConditionBeiDouPRN28.ToName();
					if (this.TrackSVConditionBeiDouPRN29 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 29: " + this.TrackSVConditionBeiDouPRN29.ToName();
					if (this.TrackSVConditionBeiDouPRN30 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 30: " + this.TrackSVConditionBeiDouPRN30.ToName();
					if (this.TrackSVConditionBeiDouPRN31 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 31: " + this.TrackSVConditionBeiDouPRN31.ToName();
					if (this.TrackSVConditionBeiDouPRN32 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 32: " + this.TrackSVConditionBeiDouPRN32.ToName();
					if (this.TrackSVConditionBeiDouPRN33 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 33: " + this.TrackSVConditionBeiDouPRN33.ToName();
					if (this.TrackSVConditionBeiDouPRN34 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 34: " + this.TrackSVConditionBeiDouPRN34.ToName();
					if (this.TrackSVConditionBeiDouPRN35 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 35: " + this.TrackSVConditionBeiDouPRN35.ToName();
					if (this.TrackSVConditionBeiDouPRN36 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 36: " + this.TrackSVConditionBeiDouPRN36.ToName();
					if (this.TrackSVConditionBeiDouPRN37 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 37: " + this.TrackSVConditionBeiDouPRN37.ToName();
					if (this.TrackSVConditionBeiDouPRN38 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 38: " + this.TrackSVConditionBeiDouPRN38.ToName();
					if (this.TrackSVConditionBeiDouPRN39 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 39: " + this.TrackSVConditionBeiDouPRN39.ToName();
					if (this.TrackSVConditionBeiDouPRN40 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 40: " + this.TrackSVConditionBeiDouPRN40.ToName();
					if (this.TrackSVConditionBeiDouPRN41 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 41: " + this.TrackSVConditionBeiDouPRN41.ToName();
					if (this.TrackSVConditionBeiDouPRN42 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 42: " + this.TrackSVConditionBeiDouPRN42.ToName();
					if (this.TrackSVConditionBeiDouPRN43 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 43: " + this.TrackSVConditionBeiDouPRN43.ToName();
					if (this.TrackSVConditionBeiDouPRN44 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 44: " + this.TrackSVConditionBeiDouPRN44.ToName();
					if (this.TrackSVConditionBeiDouPRN45 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 45: " + this.TrackSVConditionBeiDouPRN45.ToName();
					if (this.TrackSVConditionBeiDouPRN46 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 46: " + this.TrackSVConditionBeiDouPRN46.ToName();
					if (this.TrackSVConditionBeiDouPRN47 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 47: " + this.TrackSVConditionBeiDouPRN47.ToName();
					if (this.TrackSVConditionBeiDouPRN48 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 48: " + this.TrackSVConditionBeiDouPRN48.ToName();
					if (this.TrackSVConditionBeiDouPRN49 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 49: " + this.TrackSVConditionBeiDouPRN49.ToName();
					if (this.TrackSVConditionBeiDouPRN50 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 50: " + this.TrackSVConditionBeiDouPRN50.ToName();
					if (this.TrackSVConditionBeiDouPRN51 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 51: " + this.TrackSVConditionBeiDouPRN51.ToName();
					if (this.TrackSVConditionBeiDouPRN52 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 52: " + this.TrackSVConditionBeiDouPRN52.ToName();
					if (this.TrackSVConditionBeiDouPRN53 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 53: " + this.TrackSVConditionBeiDouPRN53.ToName();
					if (this.TrackSVConditionBeiDouPRN54 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 54: " + this.TrackSVConditionBeiDouPRN54.ToName();
					if (this.TrackSVConditionBeiDouPRN55 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 55: " + this.TrackSVConditionBeiDouPRN55.ToName();
					if (this.TrackSVConditionBeiDouPRN56 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 56: " + this.TrackSVConditionBeiDouPRN56.ToName();
					if (this.TrackSVConditionBeiDouPRN57 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 57: " + this.TrackSVConditionBeiDouPRN57.ToName();
					if (this.TrackSVConditionBeiDouPRN58 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 58: " + this.TrackSVConditionBeiDouPRN58.ToName();
					if (this.TrackSVConditionBeiDouPRN59 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 59: " + this.TrackSVConditionBeiDouPRN59.ToName();
					if (this.TrackSVConditionBeiDouPRN60 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 60: " + this.TrackSVConditionBeiDouPRN60.ToName();
					if (this.TrackSVConditionBeiDouPRN61 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 61: " + this.TrackSVConditionBeiDouPRN61.ToName();
					if (this.TrackSVConditionBeiDouPRN62 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 62: " + this.TrackSVConditionBeiDouPRN62.ToName();
					// The last check of the Always branch. After it the method returns the
					// accumulated text.
					if (this.TrackSVConditionBeiDouPRN63 != E_TrackSVCondition.Manual) returnStr += "\r\n\tPRN 63: " + this.TrackSVConditionBeiDouPRN63.ToName();
				}
				else // No single setting is used.  So list all the numbers by channel.
				{
					// The fallback covers any case with no strict leader, such as a two-way or
					// wider tie for the largest count. Example: 21 GoodHealth, 21 AnyHealth, 21
					// Never and 0 Always. Each 21 fails to beat another 21, so none of the four
					// plurality tests passes and every PRN is printed.
					returnStr = "Constellation BeiDou, Tracking Options:";
					// No condition guards these appends, so this branch always yields the header
					// followed by exactly 63 indented lines, one per PRN from 1 to 63 in order.
					// Labels here carry a space before the number for single-digit PRNs as well.
					returnStr += "\r\n\tPRN 1: " + this.TrackSVConditionBeiDouPRN1.ToName();
					returnStr += "\r\n\tPRN 2: " + this.TrackSVConditionBeiDouPRN2.ToName();
					returnStr += "\r\n\tPRN 3: " + this.TrackSVConditionBeiDouPRN3.ToName();
					returnStr += "\r\n\tPRN 4: " + this.TrackSVConditionBeiDouPRN4.ToName();
					returnStr += "\r\n\tPRN 5: " + this.TrackSVConditionBeiDouPRN5.ToName();
					returnStr += "\r\n\tPRN 6: " + this.TrackSVConditionBeiDouPRN6.ToName();
					returnStr += "\r\n\tPRN 7: " + this.TrackSVConditionBeiDouPRN7.ToName();
					returnStr += "\r\n\tPRN 8: " + this.TrackSVConditionBeiDouPRN8.ToName();
					returnStr += "\r\n\tPRN 9: " + this.TrackSVConditionBeiDouPRN9.ToName();
					returnStr += "\r\n\tPRN 10: " + this.TrackSVConditionBeiDouPRN10.ToName();
					returnStr += "\r\n\tPRN 11: " + this.TrackSVConditionBeiDouPRN11.ToName();
					returnStr += "\r\n\tPRN 12: " + this.TrackSVConditionBeiDouPRN12.ToName();
					returnStr += "\r\n\tPRN 13: " + this.TrackSVConditionBeiDouPRN13.ToName();
					returnStr += "\r\n\tPRN 14: " + this.TrackSVConditionBeiDouPRN14.ToName();
					returnStr += "\r\n\tPRN 15: " + this.TrackSVConditionBeiDouPRN15.ToName();
					returnStr += "\r\n\tPRN 16: " + this.TrackSVConditionBeiDouPRN16.ToName();
					returnStr += "\r\n\tPRN 17: " + this.TrackSVConditionBeiDouPRN17.ToName();
					returnStr += "\r\n\tPRN 18: " + this.TrackSVConditionBeiDouPRN18.ToName();
					returnStr += "\r\n\tPRN 19: " + this.TrackSVConditionBeiDouPRN19.ToName();
					returnStr += "\r\n\tPRN 20: " + this.TrackSVConditionBeiDouPRN20.ToName();
					returnStr += "\r\n\tPRN 21: " + this.TrackSVConditionBeiDouPRN21.ToName();
					returnStr += "\r\n\tPRN 22: " + this.TrackSVConditionBeiDouPRN22.ToName();
					returnStr += "\r\n\tPRN 23: " + this.TrackSVConditionBeiDouPRN23.ToName();
					returnStr += "\r\n\tPRN 24: " + this.TrackSVConditionBeiDouPRN24.ToName();
					returnStr += "\r\n\tPRN 25: " + this.TrackSVConditionBeiDouPRN25.ToName();
					returnStr += "\r\n\tPRN 26: " + this.TrackSVConditionBeiDouPRN26.ToName();
					returnStr += "\r\n\tPRN 27: " + this.TrackSVConditionBeiDouPRN27.ToName();
					returnStr += "\r\n\tPRN 28: " + this.TrackSVConditionBeiDouPRN28.ToName();
					returnStr += "\r\n\tPRN 29: " + this.TrackSVConditionBeiDouPRN29.ToName();
					returnStr += "\r\n\tPRN 30: " + this.TrackSVConditionBeiDouPRN30.ToName();
					returnStr += "\r\n\tPRN 31: " + this.TrackSVConditionBeiDouPRN31.ToName();
					returnStr += "\r\n\tPRN 32: " + this.TrackSVConditionBeiDouPRN32.ToName();
					returnStr += "\r\n\tPRN 33: " + this.TrackSVConditionBeiDouPRN33.ToName();
					returnStr += "\r\n\tPRN 34: " + this.TrackSVConditionBeiDouPRN34.ToName();
					returnStr += "\r\n\tPRN 35: " + this.TrackSVConditionBeiDouPRN35.ToName();
					returnStr += "\r\n\tPRN 36: " + this.TrackSVConditionBeiDouPRN36.ToName();
					returnStr += "\r\n\tPRN 37: " + this.TrackSVConditionBeiDouPRN37.ToName();
					returnStr += "\r\n\tPRN 38: " + this.TrackSVConditionBeiDouPRN38.ToName();
					returnStr += "\r\n\tPRN 39: " + this.TrackSVConditionBeiDouPRN39.ToName();
					returnStr += "\r\n\tPRN 40: " + this.TrackSVConditionBeiDouPRN40.ToName();
					returnStr += "\r\n\tPRN 41: " + this.TrackSVConditionBeiDouPRN41.ToName();
					returnStr += "\r\n\tPRN 42: " + this.TrackSVConditionBeiDouPRN42.ToName();
					returnStr += "\r\n\tPRN 43: " + this.TrackSVConditionBeiDouPRN43.ToName();
					returnStr += "\r\n\tPRN 44: " + this.TrackSVConditionBeiDouPRN44.ToName();
					returnStr += "\r\n\tPRN 45: " + this.TrackSVConditionBeiDouPRN45.ToName();
					returnStr += "\r\n\tPRN 46: " + this.TrackSVConditionBeiDouPRN46.ToName();
					returnStr += "\r\n\tPRN 47: " + this.TrackSVConditionBeiDouPRN47.ToName();
					returnStr += "\r\n\tPRN 48: " + this.TrackSVConditionBeiDouPRN48.ToName();
					returnStr += "\r\n\tPRN 49: " + this.TrackSVConditionBeiDouPRN49.ToName();
					returnStr += "\r\n\tPRN 50: " + this.TrackSVConditionBeiDouPRN50.ToName();
					returnStr += "\r\n\tPRN 51: " + this.TrackSVConditionBeiDouPRN51.ToName();
					returnStr += "\r\n\tPRN 52: " + this.TrackSVConditionBeiDouPRN52.ToName();
					returnStr += "\r\n\tPRN 53: " + this.TrackSVConditionBeiDouPRN53.ToName();
					returnStr += "\r\n\tPRN 54: " + this.TrackSVConditionBeiDouPRN54.ToName();
					returnStr += "\r\n\tPRN 55: " + this.TrackSVConditionBeiDouPRN55.ToName();
					returnStr += "\r\n\tPRN 56: " + this.TrackSVConditionBeiDouPRN56.ToName();
					returnStr += "\r\n\tPRN 57: " + this.TrackSVConditionBeiDouPRN57.ToName();
					returnStr += "\r\n\tPRN 58: " + this.TrackSVConditionBeiDouPRN58.ToName();
					returnStr += "\r\n\tPRN 59: " + this.TrackSVConditionBeiDouPRN59.ToName();
					returnStr += "\r\n\tPRN 60: " + this.TrackSVConditionBeiDouPRN60.ToName();
					returnStr += "\r\n\tPRN 61: " + this.TrackSVConditionBeiDouPRN61.ToName();
					returnStr += "\r\n\tPRN 62: " + this.TrackSVConditionBeiDouPRN62.ToName();
					// The 63rd unconditional line completes the listing. Nothing is appended after
					// this branch.
					returnStr += "\r\n\tPRN 63: " + this.TrackSVConditionBeiDouPRN63.ToName();
				}

			}
			// Only the five listing branches reach this return, because the uniform cases returned
			// earlier. Each of the five assigned a header to returnStr, so the string returned
			// here always begins with a header line.
			return returnStr;
		}
		#endregion
	}
}
#pragma warning restore 1591
