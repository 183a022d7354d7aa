using Fentenor.Enums;

namespace Fentenor.Model
{
    public class FlightModeSwitchStatusChangeInfo
    {
		#region Constructors

		/// <summary>
		/// Leaves GoToCorrectApplication at its initializer value of true; both other constructors
		/// set it to false.
		/// </summary>
		public FlightModeSwitchStatusChangeInfo()
		{

		}

		public FlightModeSwitchStatusChangeInfo(E_FlightMode FlightMode)
		{
			GoToCorrectApplication = false;
			NewFlightMode = FlightMode;
		}

        /// <summary>
        /// This constructor always pairs the ferrying type with Ferrying mode.
        /// </summary>
        public FlightModeSwitchStatusChangeInfo(E_FerryingType ft)
		{
            GoToCorrectApplication = false;
            NewFlightMode = E_FlightMode.Ferrying;
            FerryingType = ft;
        }
		#endregion

		/// <summary>
		/// Mostly used during INIT type flight mode switches
		/// </summary>
		public E_FlightMode NewFlightMode { get; set; }
		public E_FerryingType FerryingType { get; set; }
		public E_AutoFlightMode AutoFlightMode { get; set; }
		/// <summary>
		/// indicates whether we should move to the first screen of the application associated with the flight mode
		/// </summary>
		public bool GoToCorrectApplication = true;
    }
}
