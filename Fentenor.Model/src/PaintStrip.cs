/*
 * Serializable record of one strip between end points A and B. It keeps both an on-swath and an
 * actual latitude and longitude for each end, and a swath direction that starts as NotSet.
 */
using System;
using Fentenor.Enums;

namespace Fentenor.Model
{
	[Serializable]
	public class PaintStrip : BaseObjectNonActive
	{
		public double OnSwath_A_Latitude = 0;
		public double OnSwath_A_Longitude = 0;
		public double OnSwath_B_Latitude = 0;
		public double OnSwath_B_Longitude = 0;
		public double Actual_A_Latitude = 0;
		public double Actual_A_Longitude = 0;
		public double Actual_B_Latitude = 0;
		public double Actual_B_Longitude = 0;

		public E_SwathDirection Dir = E_SwathDirection.NotSet;
	}
}
