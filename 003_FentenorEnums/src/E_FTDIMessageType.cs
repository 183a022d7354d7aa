namespace Fentenor.Enums {

	/// <summary>
	/// Values count from 0 in declared order.
	/// </summary>
	public enum E_FTDIMessageType {

		/// <summary>
		/// To request transfering information to windows
		/// </summary>
		CANFromWindows = 0,

		/// <summary>
		/// To answer a manual request
		/// </summary>
		CANToWindows,

		InfoFromWindows,

		InfoToWindows,
		PowerResetData,
	}
}
