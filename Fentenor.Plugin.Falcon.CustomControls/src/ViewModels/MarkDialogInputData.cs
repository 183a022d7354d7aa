using System.Collections.Generic;
using Fentenor.Model;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
	/// <summary>
	/// Inputs for MarkDialogViewModel. The constructor used decides the mode: with location and
	/// heading it sets a mark, with only the list it returns to one.
	/// </summary>
	public class MarkDialogInputData
	{
		public bool SettingMarks { get; set; }
		public List<Mark> MarkList { get; set; } // List of Marks to select from.
		public LocationPoint MarkLocation { get; set; } // Location of Mark to create
		public double FlightHeadingDeg { get; set; } // Flight heading of Mark to create
		public MarkDialogInputData()
		{

		}

		/// <summary>
		/// Set mode: the location and heading describe the mark about to be created.
		/// </summary>
		public MarkDialogInputData(List<Mark> pMarks, LocationPoint pMarkLocation, double pFlightHeadingDeg)
		{
			SettingMarks = true;
			MarkList = pMarks;
			MarkLocation = pMarkLocation;
			FlightHeadingDeg = pFlightHeadingDeg;
		}

		/// <summary>
		/// Return mode: only the stored marks are needed.
		/// </summary>
		public MarkDialogInputData(List<Mark> pMarks)
		{
			SettingMarks = false;
			MarkList = pMarks;
		}
	}
}
