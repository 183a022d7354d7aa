using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums {

	/// <summary>
	///   Types must stay in line with types on the tablet, in the same order
	/// </summary>
	public enum E_FalconuPExtCANDataSourceForSetup {
		/// <summary>
		///   NOT USED -- !! Tab treats NOT USED as the 250k 11 bit
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_FalconuP_NotUsed ) )]
		NotUsed = 0,

		/// <summary>
		/// TestFeedback500K is fixed at 0xFF (255). The explicit 1 on ElectricGate restarts the
		/// count, so FalconFlowValve is 5.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_FalconuP_LoopbackTest ) )]
		TestFeedback500K = 0xFF, // Do not move

		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandElectricGate ) )]
		ElectricGate = 1,

		[LocalizedDescription( nameof( Translations.Global_Text_AirRepairGate ) )]
		AirRepairGate,

		[LocalizedDescription( nameof( Translations.Global_Text_Capstan ) )]
		Capstan,

		[LocalizedDescription( nameof( Translations.Global_Text_DAAM ) )]
		DAAM,

		[Description( "Falcon Flow Control Valve" )]
		FalconFlowValve,



		// GENERIC
		// 250k
		GenericDevice250K11Bit = 128,
		GenericDevice250K29Bit,

		// 500k 
		GenericDevice500K11Bit,
		GenericDevice500K29Bit,

		// 800k
		GenericDevice800K11Bit,
		GenericDevice800K29Bit,

		// 1M 
		GenericDevice1M11Bit,		// Default setting
		GenericDevice1M29Bit,
		NMEA = 256,
		BothBuses,
	}
}
