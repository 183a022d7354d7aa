/*
 * Holds guidance results measured against swath lines: the nearest and selected lines,
 * cross-track, AOI and swath heading values, and the last raw cross-track and AOI numbers, which
 * start at negative infinity. The selected line can only be replaced through SetSelectedSwathLine,
 * which raises SelectedSwathLineUpdated when the new line differs. This class only ever sets that
 * flag true and never clears it.
 */
using System;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
	[Serializable]
	public class SwathingResults : BaseObjectNonActive
	{
		public double LastCrossTrackErrorValue = double.NegativeInfinity;
		public double LastAOIValue = double.NegativeInfinity;

		public SwathLine NearestSwathLine = new SwathLine();
		public SwathLine SelectedSwathLine { get; private set; } = new SwathLine();

		/// <summary>
		/// A change is detected by swath number and A-point latitude and longitude only; the B
		/// point and width are not compared. A null on either side always counts as a change, and
		/// the new line is stored in every case.
		/// </summary>
		public void SetSelectedSwathLine(SwathLine sl)
		{
			if (!((sl != null) && (SelectedSwathLine != null) &&
				(SelectedSwathLine.Number == sl.Number) && (SelectedSwathLine.A_Latitude.Value == sl.A_Latitude.Value) && (SelectedSwathLine.A_Longitude.Value == sl.A_Longitude.Value)))
			{
				SelectedSwathLineUpdated = true;
			}
			SelectedSwathLine = sl;
		}

		public bool SelectedSwathLineUpdated = false;

		public SLDouble CrossTrackError = new SLDouble(TranslationSource.Instance["Application_Name_XTrack"], 0, E_ValueUnitTypes.Distance, E_ValueLimitType.ExclusiveNegative, E_ValueLimitType.ExclusiveNegative, 0.0, 100000.0, 1.0, E_FormatSpecifiers.OneDecimalPlace);
		public SLDouble AOIError = new SLDouble(TranslationSource.Instance["Application_Name_AOI"], 0, E_ValueUnitTypes.None, E_ValueLimitType.ExclusiveNegative, E_ValueLimitType.ExclusiveNegative, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.TwoDecimalPlaces);
		public SLDouble SwathHeading = new SLDouble("Swath Heading", 0, E_ValueUnitTypes.None, E_ValueLimitType.ExclusiveNegative, E_ValueLimitType.ExclusiveNegative, double.MinValue, double.MaxValue, 1.0, E_FormatSpecifiers.TwoDecimalPlaces);
	}
}
