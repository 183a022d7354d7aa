/*
 * Identifies the flow-control device, with None at 0. Members 1 to 11 carry a translation key or a
 * fixed English Description; ANALOG_PRO through xrClave continue implicitly from 12 to 56 without
 * attributes; every later member aliases an earlier value and repeats that member's label, so
 * ToString on a shared value may return any of its names.
 */
using Fentenor.Languages;
using System.ComponentModel;

//Name of device used for flow control on this job (i.e., this is mostly maintained to decide which information to send to the device)
namespace Fentenor.Enums {
	public enum E_FlowController {
		/// <summary>
		/// Seven aliases below equal None, so a test against None also catches Off, Null and
		/// FlowControllerDisabled.
		/// </summary>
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
		FalconLiquid,
		/// <summary>
		/// Implicit from here: ANALOG_PRO 12, FDG 21, IntelliFlow 31, Metered 40, Zero 52, xrClave
		/// 56; adding or reordering a member in this run shifts every later number.
		/// </summary>
		ANALOG_PRO,
		Alfa,
		ArdCorvus,
		Capture,
		CaptureUSB,
		Deprecated_Quantum,
		ElectricValve,
		Estimated,
		FALCON_PRO,
		FDG,
		FLOW_TYPE_LIQUID_METERED,
		FentenorA4AirRepair,
		FentenorFlowController2platform,
		FentenorM12Direct,
		FlowMeter,
		GADner,
		IF22_Head,
		IF23_100,
		INTELLIFLOW11,
		/// <summary>
		/// IntelliFlow is 31, a value distinct from IntelliFlowLiquid (3); IntelliFlowExpress,
		/// INTELLIFLOW and IntelliFlow_3 alias 31, while IntelliFlow3 and eIntelliFlow alias 3.
		/// </summary>
		[Description( "IntelliFlow" )]
		IntelliFlow,
		IntelliFlow2023,
		IntelliFlowSerialP,
		LKHT,
		LegacyCapella,
		Legacy_SoftQuip,
		MD4200,
		MD4400,
		Magnetic,
		Metered,
		Path_Innovations,
		PenMach,
		SI_Fire_Engine_16,
		TLC,
		TLEG,
		TLEG_AFC,
		TLElectricGateAuto,
		TL_AFC,
		TargetLevel,
		TrippLiteHopperBoxEGGate,
		WhiffDriveDrive,
		/// <summary>
		/// Zero is 52, not 0, so it never equals None.
		/// </summary>
		Zero,
		eAgLaserServo,
		eDirectChannelController,
		ffTLElectric,
		xrClave,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		NONE = None,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		NO_FLOW_CONTROLLER = None,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		FlowControllerNone = None,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		Null = None,
		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowDryIF2IF3 ) )]
		IntelliFlowDryGate = IntelliFlowDry,
		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowDryIF2IF3 ) )]
		eIntelliFlowDryGate = IntelliFlowDry,
		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandMeterate ) )]
		MeteratePro = Meterate,
		[LocalizedDescription( nameof( Translations.Enum_Flow_LegacyIntelliFlowLiquid ) )]
		LegacyIF = LegacyIntelliFlow,
		[LocalizedDescription( nameof( Translations.Enum_Flow_LegacyIntelliFlowLiquid ) )]
		IntelliFlowLegacy = LegacyIntelliFlow,
		[LocalizedDescription( nameof( Translations.Enum_Flow_LegacyIntelliFlowLiquid ) )]
		eLegacyIntelliFlowV1 = LegacyIntelliFlow,
		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandElectricGate ) )]
		eTLElectricGate = ElectricGate,
		[LocalizedDescription( nameof(Translations.Enum_Flow_AirRepairGateController ) )]
		AirRepairGate = ARGate,
		[Description( "Falcon Liquid Controller" )]
		eFalconLiquid = FalconLiquid,
		/// <summary>
		/// Each FC alias equals its digit (FC1 = 1, FC2 = 2, FC3 = 3, FC5 = 5, FC6 = 6, FC8 = 8,
		/// FC9 = 9, FC10 = 10, FC11 = 11); there is no FC4 or FC7, so IntelliFlowLiquidDual (4) and
		/// ReabeSmartGate (7) have no FC name.
		/// </summary>
		[Description( "Transland Fire II Controller" )]
		FC1 = TranslandFireII,
		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowDryIF2IF3 ) )]
		FC2 = IntelliFlowDry,
		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowLiquidIF2IF3 ) )]
		FC3 = IntelliFlowLiquid,
		[LocalizedDescription( nameof( Translations.Enum_Flow_CapstanController ) )]
		FC5 = Capstan,
		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandMeterate ) )]
		FC6 = Meterate,
		[LocalizedDescription( nameof( Translations.Enum_Flow_LegacyIntelliFlowLiquid ) )]
		FC8 = LegacyIntelliFlow,
		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandElectricGate ) )]
		FC9 = ElectricGate,
		[LocalizedDescription( nameof(Translations.Enum_Flow_AirRepairGateController ) )]
		FC10 = ARGate,
		[Description( "Falcon Liquid Controller" )]
		FC11 = FalconLiquid,
		[Description( "Falcon Liquid Controller" )]
		Falcon = FalconLiquid,
		[Description( "Falcon Liquid Controller" )]
		IntelliFlowFalcon = FalconLiquid,
		[LocalizedDescription( nameof( Translations.Enum_Flow_LegacyIntelliFlowLiquid ) )]
		Legacy = LegacyIntelliFlow,
		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowLiquidIF2IF3 ) )]
		IntelliFlow3 = IntelliFlowLiquid,
		/// <summary>
		/// CaptureUSBNoV204 equals IntelliFlowLiquid (3), not CaptureUSB (16).
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowLiquidIF2IF3 ) )]
		CaptureUSBNoV204 = IntelliFlowLiquid,
		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowLiquidIF2IF3 ) )]
		eIntelliFlow = IntelliFlowLiquid,
		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandElectricGate ) )]
		TLElectric = ElectricGate,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		NoControllerFalcon = None,
		/// <summary>
		/// DryGate here is 2 (IntelliFlowDry), whereas E_FlowMode.DryGate is 1, so integer casts
		/// between the two enums do not pair these names.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Flow_IntelliFlowDryIF2IF3 ) )]
		DryGate = IntelliFlowDry,
		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandElectricGate ) )]
		DryEncoder = ElectricGate,
		[Description( "Falcon Liquid Controller" )]
		LiquidEncoder = FalconLiquid,
		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandElectricGate ) )]
		TLElectricGateManualTrim = ElectricGate,
		[Description( "IntelliFlow" )]
		IntelliFlowExpress = IntelliFlow,
		[Description( "IntelliFlow" )]
		INTELLIFLOW = IntelliFlow,
		[Description( "IntelliFlow" )]
		IntelliFlow_3 = IntelliFlow,
		/// <summary>
		/// TachometerBased equals Meterate (6), and Off and FlowControllerDisabled below equal None
		/// (0).
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Flow_TranslandMeterate ) )]
		TachometerBased = Meterate,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		Off = None,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		FlowControllerDisabled = None,
	}
}
