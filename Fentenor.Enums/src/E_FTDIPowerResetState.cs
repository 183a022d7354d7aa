using Fentenor.Languages;

namespace Fentenor.Enums {

	// used for MessageType = 1015

	public enum E_FTDIPowerResetState {

		/// <summary>
		/// None is -1, so PowerResetStartup takes 0 and is what a default field holds.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_FTDI_NotInitialized ) )]
		None = -1,				//used for our initial state

		[LocalizedDescription( nameof( Translations.Enum_FTDI_PowerOnStartup ) )]
		PowerResetStartup,		//used if we get a power  restart on startup (likely unpowered but could be 0x82 hard reset button and then a job is being loaded)

		[LocalizedDescription( nameof( Translations.Enum_FTDI_FirmwareRestart ) )]
		PowerResetSoftReset,	//used if our firmware soft reset with 0x20 (i.e., this value should not be seen without a CLI input to the firmware)

		[LocalizedDescription( nameof( Translations.Enum_FTDI_HardwareRestart ) )]
		PowerResetHardReset,	//User request from front panel (!) button

		[LocalizedDescription( nameof( Translations.Enum_FTDI_WatchdogRestart ) )]
		PowerResetWatchdog

	}

}
