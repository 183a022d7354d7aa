using Fentenor.Languages;
using System.ComponentModel;

//Name of device used for flow control on this job (i.e., this is mostly maintained to decide which information to send to the device)
namespace Fentenor.Enums {
	/// <summary>
	/// None is 0. The other members count up in declared order, so inserting one renumbers every
	/// member after it.
	/// </summary>
	public enum E_FlowController {
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		None = 0,

		[Description( "Transland Fire II Controller" )]
		TranslandFireII,

		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowDryIF2IF3 ) )]
		IntelliFlowDry,

		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowLiquidIF2IF3 ) )]
		IntelliFlowLiquid,

		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowLiquidDualIF3 ) )]
		IntelliFlowLiquidDual,

		[LocalizedDescription( nameof( Translations.Enum_Flow_CapstanController ) )]
		Capstan,

		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandMeterate ) )]
		Meterate,

		[LocalizedDescription( nameof( Translations.Enum_Flow_ReabeSmartGate ) )]
		ReabeSmartGate,

		[LocalizedDescription( nameof( Translations.Enum_Flow_LegacyIntelliFlowLiquid ) )]
		LegacyIntelliFlow,
		
		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandElectricGate ) )]
        ElectricGate,

		[LocalizedDescription( nameof(Translations.Enum_Flow_AirRepairGateController ) )]
		ARGate,

		[Description( "Falcon Liquid Controller" )]
		FalconLiquid
	}
}
