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
		/// <summary>
		/// The receive filter in FTDIFunctions takes this type with a payload of at most 8 bytes and then
		/// decodes it as CANToWindows: the older name of the same wire value.
		/// </summary>
		PowerResetData = CANToWindows,
	}
}
