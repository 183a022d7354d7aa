using Fentenor.Languages;

namespace Fentenor.Enums {

	//This is a copy of ftd2xx.h file comment, this contains Lsit of Status codes in FTDI
	//The following is the list of status codes associated with all of the supported FT types.  There is a five-digit reference number for each device that indicates:
	//		- A1   -> The Device Identification Number (i.e., is it a 232B, etc)
	//      - A2-A4 -> FT_STATUS(incremented) successive value of the failure type
	public enum E_FTDIStatus {

		/// <summary>
		/// FT_OK through FT_OTHER_ERROR count 0 to 17 in order, so a status number maps to a member
		/// only while that order is kept.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUConnectionOK ) )]
		FT_OK = 0,				//OK with comms to CPU

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUInvalidHandle ) )]
		FT_INVALID_HANDLE,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUDeviceNotFound ) )]
		FT_DEVICE_NOT_FOUND,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUDeviceNotOpened )) ]
		FT_DEVICE_NOT_OPENED,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUIOError ) )]
		FT_IO_ERROR,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUInsuffResources ) )]
		FT_INSUFFICIENT_RESOURCES,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUInvalidParameter ) )]
		FT_INVALID_PARAMETER,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUInvalidBaudRate ) )]
		FT_INVALID_BAUD_RATE,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUDeviceNotErase ) )]
		FT_DEVICE_NOT_OPENED_FOR_ERASE,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUDeviceNotWrite ) )]
		FT_DEVICE_NOT_OPENED_FOR_WRITE,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUFailedtoWrite ) )]
		FT_FAILED_TO_WRITE_DEVICE,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUEEPROMReadFail ) )]
		FT_EEPROM_READ_FAILED,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUEEPROMWriteFail ) )]
		FT_EEPROM_WRITE_FAILED,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUEEPROMEraseFail ) )]
		FT_EEPROM_ERASE_FAILED,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUEEPROMNotPresent ) )]
		FT_EEPROM_NOT_PRESENT,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUEEPROMNotProgram ) )]
		FT_EEPROM_NOT_PROGRAMMED,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUInvalidArgs ) )]
		FT_INVALID_ARGS,

		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUOtherError ) )]
		FT_OTHER_ERROR,

		/// <summary>
		/// FT_INITIAL_VALUE is -1, outside that range, so it never matches a returned status.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUNotInitialized ) )]
		FT_INITIAL_VALUE = -1,  //ensure we stay initialized as this value
		None = 18,
		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUNotInitialized ) )]
		NoStatus = FT_INITIAL_VALUE,
		[LocalizedDescription( nameof( Translations.Enum_FTDI_CPUConnectionOK ) )]
		Ok = FT_OK,

	}
}
