/*
 * Severity levels Off 0, Warn 1 and Error 2 with translation keys, Unknown at -1, and undescribed
 * GPS_Error, Link_Error and OutOfOperatingParameters at 3 to 5.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_ErrorState {

		[LocalizedDescription( nameof( Translations.Global_Text_NoError ) )]
		Off = 0,

		[LocalizedDescription( nameof( Translations.Global_Text_Warning ) )]
		Warn,  //amber on front panel in 100/110

		[LocalizedDescription( nameof( Translations.Global_Text_Error ) )]
		Error,	//red on front panel

		[LocalizedDescription( nameof( Translations.Global_Text_Unknown ) )]
		Unknown = -1,
		/// <summary>
		/// Without the explicit 3, GPS_Error would follow Unknown (-1) as 0 and equal Off.
		/// </summary>
		GPS_Error = 3,
		Link_Error,
		OutOfOperatingParameters,
		/// <summary>
		/// Every member from here aliases Off, Warn or Error and repeats its key; FlowMeterFailure
		/// and Locked equal Error (2), so a test against Error also matches them.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Global_Text_NoError ) )]
		None = Off,
		[LocalizedDescription( nameof( Translations.Global_Text_NoError ) )]
		OK = Off,
		[LocalizedDescription( nameof( Translations.Global_Text_NoError ) )]
		Normal = Off,
		[LocalizedDescription( nameof( Translations.Global_Text_Error ) )]
		Active = Error,
		[LocalizedDescription( nameof( Translations.Global_Text_Error ) )]
		CritcalError = Error,
		[LocalizedDescription( nameof( Translations.Global_Text_Warning ) )]
		Warning = Warn,
		[LocalizedDescription( nameof( Translations.Global_Text_Warning ) )]
		NearAltitudeLimits = Warn,
		[LocalizedDescription( nameof( Translations.Global_Text_Error ) )]
		FlowMeterFailure = Error,
		[LocalizedDescription( nameof( Translations.Global_Text_Error ) )]
		Locked = Error,
	}
}
