using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
	/// <summary>
	/// Stores swathing data.
	/// </summary>
	[Serializable]
	public class Swathing : BaseObjectNonActive
	{
		/// <summary>
		/// Excluded from serialization by [NonSerialized], so CopyLimited copies it explicitly when
		/// present.
		/// </summary>
		[NonSerialized]
		public PolyPatternBasis PolyPatternBasis;
		public MarkerPoint EndPoint;
		[NotMapped]
		public DateTime GotoCausedOddEvenSwapStartTime;

		/// <summary>
		/// UpdateSwathing migrates any object whose version is below 1; new objects start at 1.
		/// </summary>
		public int DBVersion = 1;

		public Guid SwathingGroupId { get; set; } = Guid.Empty;
		public bool IncReverse = false;
		public int CurrentFieldNumber = 0;
		public int TotalFields = 1;
		public E_BackToBackMultiRotation MultiRotation = E_BackToBackMultiRotation.Single;
		public E_SwathState SwathState = E_SwathState.Closed;

		public List<MarkerPoint> SwathMarkers = new List<MarkerPoint>();
		public int CurrentMarker = -1;

		public List<SwathLine> SwathLines = new List<SwathLine>();

		public E_PatternDirection CurrentPatternDirection = E_PatternDirection.Right;
		public bool LeftRightSet = false;
		public int CurrentSwathNumber = 0;
		public int CurrentSwathNumberRelative = 0;
		/// <summary>
		/// Beyond numbers are the furthest swath numbers started on each side. LastPlanned numbers
		/// are the furthest numbers for which lines have been planned. These single fields are the
		/// older form that UpdateSwathing wraps into the Field lists.
		/// </summary>
		public int BeyondPositiveNumber = 0;
		public int BeyondNegativeNumber = 0;
		public int LastPositivePlanned = 0;
		public int LastNegativePlanned = 0;

		/// <summary>
		/// Every Field list holds one entry per field and is indexed by the same field number, so
		/// the lists must stay the same length; a Field argument past their end throws.
		/// </summary>
		public List<E_SwathState> FieldSwathState = new List<E_SwathState>();
		public List<List<MarkerPoint>> FieldSwathMarkers = new List<List<MarkerPoint>>();
		public List<int> FieldCurrentMarker = new List<int>();
		public List<List<SwathLine>> FieldSwathLines = new List<List<SwathLine>>();
		public List<E_PatternDirection> FieldCurrentPatternDirection = new List<E_PatternDirection>();
		public List<bool> FieldLeftRightSet = new List<bool>();
		public List<int> FieldCurrentSwathNumber = new List<int>();
		public List<int> FieldCurrentSwathNumberRelative = new List<int>();
		public List<int> FieldBeyondPositiveNumber = new List<int>();
		public List<int> FieldBeyondNegativeNumber = new List<int>();
		public List<int> FieldLastPositivePlanned = new List<int>();
		public List<int> FieldLastNegativePlanned = new List<int>();

		public E_SwathState AfterAIMMSSwathState = E_SwathState.Closed;
		/// <summary>
		/// [NotMapped] excludes this and the next flag from the database mapping.
		/// </summary>
		[NotMapped]
		public bool GotoCausedOddEvenSwap = false;
		[NotMapped]
		public bool SwathLinesUpdated = true; // Used to inform external entities that a change has been made without copying list


		// Pattern Data
		public E_PatternType CurrentPattern = E_PatternType.None;
		public bool CurrentPatternRepeat = false;
		public bool CurrentPatternStartBackToBack = false;
		public bool CurrentPatternEndBackToBack = false;
		public E_PatternOddsEvens OddsEvens = E_PatternOddsEvens.Odds;
		public bool PostB2B_InPattern = false;
		public bool PostPattern_InB2B = false;
		public int NextPatternMiddleIndex = 0;
		public int NextPatternNearIndex = 0;
		public int NextPatternFarIndex = 0;
		public int CFieldMiddleInitialIndex = 0;
		public int CFieldFinalSwathIndex = 0;
		public int FinalCFieldFinalSwath = 0;
		public int PatternDecReEnterIndex = 0;
		public int RepeatFieldIndex = 0;
		public bool RepeatPatternOdd = false;
		public int NextExpandLeftIndex = 0;
		public int NextExpandRightIndex = 0;
		public int ReverseRTInitialCSwath = 0;
		/// <summary>
		/// Labels for these values are looked up through TranslationSource when the object is
		/// constructed.
		/// </summary>
		public SLDouble PatternLiquidVolume { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_PatternLiquidVolume"], 0, E_ValueUnitTypes.Volume, E_ValueLimitType.ExclusiveNegative, E_ValueLimitType.ExclusiveNegative, 0.0, double.MaxValue, 5.0, E_FormatSpecifiers.TwoDecimalPlaces);
		public SLDouble PatternDryGateWeight { get; set; } = new SLDouble("Pattern Dry Gate Weight", 0, E_ValueUnitTypes.Weight, E_ValueLimitType.ExclusiveNegative, E_ValueLimitType.ExclusiveNegative, 0.0, double.MaxValue, 5.0, E_FormatSpecifiers.OneDecimalPlace);
		public SLDouble PatternDryMeteredWeight { get; set; } = new SLDouble("Pattern Dry Metered Weight", 0, E_ValueUnitTypes.Weight, E_ValueLimitType.ExclusiveNegative, E_ValueLimitType.ExclusiveNegative, 0.0, double.MaxValue, 5.0, E_FormatSpecifiers.TwoDecimalPlaces);
        public SLDouble PatternArea { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_PatternArea"], 0, E_ValueUnitTypes.Area, E_ValueLimitType.ExclusiveNegative, E_ValueLimitType.ExclusiveNegative, 0.0, double.MaxValue, 5.0, E_FormatSpecifiers.TwoDecimalPlaces);
		public SLDouble PatternTime { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_PatternTime"], 0, E_ValueUnitTypes.Time, E_ValueLimitType.ExclusiveNegative, E_ValueLimitType.ExclusiveNegative, 0.0, double.MaxValue, 5.0, E_FormatSpecifiers.TwoDecimalPlaces);
		public SLDouble SwathWidth { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_SwathWidth"], -1, E_ValueUnitTypes.Distance, E_ValueLimitType.Inclusive, E_ValueLimitType.ExclusiveNegative, 0.0, 10000.0, 10.0, E_FormatSpecifiers.LatitudeLongitude, 0, 330000.0, 10.0, E_FormatSpecifiers.TwoDecimalPlaces);
		public int EstimatedCSwathNumberRelative = 0;

		public int PolyPatternSwathCount = 0;
		public SLDouble PolyPatternLastSwathWidth { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_LastSwathWidth"], -1, E_ValueUnitTypes.Distance, E_ValueLimitType.Inclusive, E_ValueLimitType.ExclusiveNegative, 0.0, 10000.0, 10.0, E_FormatSpecifiers.LatitudeLongitude, 0, 330000.0, 10.0, E_FormatSpecifiers.TwoDecimalPlaces);

		// Pattern Data - Flex
		public E_PatternType FlexPattern = E_PatternType.None;
		public E_PatternType NextFlexPattern = E_PatternType.None;
		public E_PatternDirection NextFlexPatternDirection = E_PatternDirection.Right;
		public int FlexQTXNextNearIndex = 0;
		public int FlexQTXNextMiddleIndex = 0;
		public int FlexQTXFirstSwath = 0;
		public bool FlexSwathWidthSet = false;
		public bool LastSwath = false;
		public int CurrentQuickTrackXSwaths = 0;
		public bool CurrentQuickTrackXPostPatternB2B = false;
		public int CurrentQuickTrackXPostPatternFirstB2B = 0;
		public int CurrentQuickTrackXReEnterPatternSwath = 0;
		public int CurrentQuickTrackXFinalSwath = 0;
		public int PrePatternB2BNewABIndex = 0;
		public int LastSwathIndexFlown = 0;
		public bool NegativeSelected = false;

		/// <summary>
		/// Constructs an instance of this class.
		/// </summary>
		public Swathing()
		{
			FieldSwathState.Add(SwathState);
			FieldSwathMarkers.Add(new List<MarkerPoint>());
			FieldCurrentMarker.Add(-1);
			FieldSwathLines.Add(new List<SwathLine>());
			FieldCurrentPatternDirection.Add(CurrentPatternDirection);
			FieldLeftRightSet.Add(false);
			FieldCurrentSwathNumber.Add(0);
			FieldCurrentSwathNumberRelative.Add(0);
			FieldBeyondPositiveNumber.Add(0);
			FieldBeyondNegativeNumber.Add(0);
			FieldLastPositivePlanned.Add(0);
			FieldLastNegativePlanned.Add(0);
		}

		/// <summary>
		/// Adds to the single-field SwathLines list only, not to any field's list.
		/// </summary>
		public void SwathLinesAdd(SwathLine SL)
		{
			SwathLines.Add(SL);
			SwathLinesUpdated = true;
		}

		/// <summary>
		/// Replaces all field line lists by reference, so the caller's list is shared. The other
		/// Field lists are not resized, so the count given must match them.
		/// </summary>
		public void InitializeAllFieldSwathLines(List<List<SwathLine>> SLlist)
		{
			FieldSwathLines = SLlist;
			SwathLinesUpdated = true;
		}

		/// <summary>
		/// Field must already be an index of FieldSwathLines; the given list is stored by
		/// reference.
		/// </summary>
		public void InitializeOneFieldSwathLines(List<SwathLine> SLlist, int Field)
		{
			FieldSwathLines[Field] = SLlist;
			SwathLinesUpdated = true;
		}

		public void FieldSwathLinesAdd(SwathLine SL, int Field)
		{
			FieldSwathLines[Field].Add(SL);
			SwathLinesUpdated = true;
		}

		/// <summary>
		/// Returns a new object with only a subset of state carried over: a few counters and flags,
		/// the pattern basis, the field markers, field lines and field states. The other Field
		/// lists keep the single entry the constructor gave them, and every other field keeps its
		/// default.
		/// </summary>
		public static Swathing CopyLimited(Swathing Source)
		{
			Swathing newSource = new Swathing();
			newSource.NegativeSelected = Source.NegativeSelected;
			newSource.RepeatFieldIndex = Source.RepeatFieldIndex;
			newSource.NextExpandLeftIndex = Source.NextExpandLeftIndex;
			newSource.NextExpandRightIndex = Source.NextExpandRightIndex;
			newSource.OddsEvens = Source.OddsEvens;
			newSource.PolyPatternSwathCount = Source.PolyPatternSwathCount;

			if (Source.PolyPatternBasis != null)
			{
				newSource.PolyPatternBasis = PolyPatternBasis.Copy(Source.PolyPatternBasis);
			}

			newSource.FieldSwathMarkers = new List<List<MarkerPoint>>();
			foreach (var list in Source.FieldSwathMarkers)
			{
				newSource.FieldSwathMarkers.Add(new List<MarkerPoint>());
				foreach (var marker in list)
				{
					// Each marker is rebuilt from its name and the Copy() of each coordinate.
					newSource.FieldSwathMarkers[newSource.FieldSwathMarkers.Count - 1].Add(new MarkerPoint(marker.Name, marker.Latitude.Copy(), marker.Longitude.Copy()));
				}
			}

			newSource.FieldSwathLines = new List<List<SwathLine>>();
			foreach (var list in Source.FieldSwathLines)
			{
				newSource.FieldSwathLines.Add(new List<SwathLine>());
				foreach (var line in list)
				{
					// Each line is rebuilt from its number, a Copy() of its width, its raw
					// coordinate values and its state.
					newSource.FieldSwathLines[newSource.FieldSwathLines.Count - 1].Add(new SwathLine(line.Number, line.Width.Copy(), line.A_Latitude.Value, line.A_Longitude.Value, line.B_Latitude.Value, line.B_Longitude.Value, line.State));
				}
			}

			newSource.FieldSwathState = new List<E_SwathState>();
			foreach (var ss in Source.FieldSwathState)
			{
				newSource.FieldSwathState.Add(ss);
			}

			// Only the number is copied; the new object keeps the label and limits its own
			// SLDouble was built with.
			newSource.PolyPatternLastSwathWidth.Value = Source.PolyPatternLastSwathWidth.Value;

			return newSource;
		}

		public void RemoveAllFieldPlanned()
		{
			for (int f = 0; f < FieldSwathLines.Count; f++)
			{
				List<SwathLine> planned = new List<SwathLine>();
				foreach (var z in FieldSwathLines[f])
				{
					if (z.State != E_SwathLineState.Planned)
					{
						planned.Add(z);
					}
				}

				FieldLastPositivePlanned[f] = FieldBeyondPositiveNumber[f];
				FieldLastNegativePlanned[f] = FieldBeyondNegativeNumber[f];

				FieldSwathLines[f] = planned;
			}
		}

		public void StartFieldLine(double CurrentSwathWidth, int Field)
		{
			SwathLinesUpdated = true;
			// Swath number 0 takes this positive branch.
			if (FieldCurrentSwathNumber[Field] >= 0)
			{
				// Fetching lines here can plan new ones on the way, so the loop also fills any gap
				// between zero and the current swath. New lines are planned from the old beyond
				// line, so the bound widens only after the loop.
				for (int i = 0; i <= FieldCurrentSwathNumber[Field]; i++)
				{
					SwathLine sl = GetFieldLineAtSwathNumberWithLimit(i, CurrentSwathWidth, Field);
					if (sl.State == E_SwathLineState.Planned) sl.State = E_SwathLineState.Flown;
					if (i == FieldCurrentSwathNumber[Field])
					{
						sl.State = E_SwathLineState.Starting;
					}
				}
				if (FieldCurrentSwathNumber[Field] > FieldBeyondPositiveNumber[Field]) FieldBeyondPositiveNumber[Field] = FieldCurrentSwathNumber[Field];
			}
			else if (FieldCurrentSwathNumber[Field] < 0)
			{
				// Mirrors the positive branch, counting down from 0 to the negative current swath
				// number and widening the negative beyond bound afterwards.
				for (int i = 0; i >= FieldCurrentSwathNumber[Field]; i--)
				{
					SwathLine sl = GetFieldLineAtSwathNumberWithLimit(i, CurrentSwathWidth, Field);
					if (sl.State == E_SwathLineState.Planned)
					{
						sl.State = E_SwathLineState.Flown;
					}
					if (i == FieldCurrentSwathNumber[Field]) sl.State = E_SwathLineState.Starting;
				}
				if (FieldCurrentSwathNumber[Field] < FieldBeyondNegativeNumber[Field]) FieldBeyondNegativeNumber[Field] = FieldCurrentSwathNumber[Field];
			}
		}

		public SwathLine GetFieldLineAtSwathNumberWithLimit(int Number, double CurrentSwathWidth, int Field, int SwathNumberLimit = int.MaxValue)
		{
			if (Math.Abs(Number) > SwathNumberLimit)
			{
				return null;
			}

			/*
			 * 1. see if it is in between last planned - for that just return the line
			 * 2. see if it is beyond the last positive planned - for that extend positively and return it
			 * 3. else it is below the last negative planned - for that extend negatively and return it
			 */

			if ((Number >= FieldLastNegativePlanned[Field]) && (Number <= FieldLastPositivePlanned[Field]))
			{
				foreach (SwathLine line in FieldSwathLines[Field])
				{
					if (line.Number == Number)
					{
						return line;
					}
				}
			}
			else if ((Number > 0) && (Number > FieldLastPositivePlanned[Field]))
			{
				// New positive lines are offset from the furthest started line, not from the last
				// planned one.
				SwathLine next = GetFieldLineAtSwathNumberWithLimit(FieldBeyondPositiveNumber[Field], CurrentSwathWidth, Field, SwathNumberLimit);
				if (next == null) return null;
				SwathLine sl = null;

				for (int i = (FieldLastPositivePlanned[Field] + 1); i <= Number; i++)
				{
					sl = TrackingData.GenerateParallelLineHaversineVincenty(next, (0.5 * next.Width.Value) + (((i - FieldBeyondPositiveNumber[Field]) - 0.5) * CurrentSwathWidth), true);
					sl.Number = i;
					sl.State = E_SwathLineState.Planned;
					sl.Width.Value = CurrentSwathWidth; // + eliminates possible rounding errors 
					FieldSwathLinesAdd(sl, Field);
					FieldLastPositivePlanned[Field] = i;
				}

				return sl;
			}
			else
			{
				SwathLine previous = GetFieldLineAtSwathNumberWithLimit(FieldBeyondNegativeNumber[Field], CurrentSwathWidth, Field, SwathNumberLimit);
				if (previous == null) return null;
				SwathLine sl = null;

				for (int i = (FieldLastNegativePlanned[Field] - 1); i >= Number; i--)
				{
					// Mirror of the positive offset. Example: beyond -2 of width 10, current width
					// 12; line -3 lies at -5 - 6 = -11 and line -4 at -5 - 18 = -23.
					sl = TrackingData.GenerateParallelLineHaversineVincenty(previous, (-0.5 * previous.Width.Value) + (((i - FieldBeyondNegativeNumber[Field]) + 0.5) * CurrentSwathWidth), true);
					sl.Number = i;
					sl.State = E_SwathLineState.Planned;
					sl.Width.Value = CurrentSwathWidth; // + eliminates possible rounding errors 
					FieldSwathLinesAdd(sl, Field);
					FieldLastNegativePlanned[Field] = i;
				}

				return sl;
			}
			// Reached only when the number lies inside the planned range but no line in the field
			// carries it.
			return null;
		}

		/// <summary>
		/// Migrates in place and returns the same object; objects already at version 1 or later are
		/// returned unchanged. SwathMarkers and SwathLines are wrapped by reference as field 0, so
		/// afterwards they share list objects with FieldSwathMarkers[0] and FieldSwathLines[0].
		/// Every other single-field value is copied into a new one-entry list, and the current
		/// field resets to 0.
		/// </summary>
		public static Swathing UpdateSwathing(Swathing SW)
		{
			if (SW.DBVersion < 1)
			{
				SW.DBVersion = 1;

				SW.FieldSwathState = new List<E_SwathState>();
				SW.FieldSwathState.Add(SW.SwathState);

				SW.FieldSwathMarkers = new List<List<MarkerPoint>>();
				SW.FieldSwathMarkers.Add(SW.SwathMarkers);

				SW.FieldCurrentMarker = new List<int>();
				SW.FieldCurrentMarker.Add(SW.CurrentMarker);

				SW.FieldSwathLines = new List<List<SwathLine>>();
				SW.FieldSwathLines.Add(SW.SwathLines);

				SW.FieldCurrentPatternDirection = new List<E_PatternDirection>();
				SW.FieldCurrentPatternDirection.Add(SW.CurrentPatternDirection);

				SW.FieldLeftRightSet = new List<bool>();
				SW.FieldLeftRightSet.Add(SW.LeftRightSet);

				SW.FieldCurrentSwathNumber = new List<int>();
				SW.FieldCurrentSwathNumber.Add(SW.CurrentSwathNumber);

				SW.FieldCurrentSwathNumberRelative = new List<int>();
				SW.FieldCurrentSwathNumberRelative.Add(SW.CurrentSwathNumberRelative);

				SW.FieldBeyondPositiveNumber = new List<int>();
				SW.FieldBeyondPositiveNumber.Add(SW.BeyondPositiveNumber);

				SW.FieldBeyondNegativeNumber = new List<int>();
				SW.FieldBeyondNegativeNumber.Add(SW.BeyondNegativeNumber);

				SW.FieldLastPositivePlanned = new List<int>();
				SW.FieldLastPositivePlanned.Add(SW.LastPositivePlanned);

				SW.FieldLastNegativePlanned = new List<int>();
				SW.FieldLastNegativePlanned.Add(SW.LastNegativePlanned);

				SW.CurrentFieldNumber = 0;
			}

			return SW;
		}
	}
}
