/*
 * Flow types with explicit values: None 0, four labelled types 1 to 4, undescribed types 5 to 56,
 * and three aliases of None.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	/// <summary>
	///   not to be confused with flow control device, we are saying here, what type of flow type are we doing.
	/// </summary>
	public enum E_FlowType {

		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		None = 0,

		[LocalizedDescription( nameof( Translations.Enum_Flow_ConstantRatePoly ) )]
		ConstantRatePoly = 1,

		[LocalizedDescription( nameof( Translations.Enum_Flow_MonitorOnly ) )]
		MonitorOnly = 2,

		[LocalizedDescription( nameof( Translations.Enum_Flow_VariableRatePolygon ) )]
		VariableRate = 3,

		[LocalizedDescription( nameof( Translations.Enum_Flow_ConstantRate ) )]
		ConstantRate = 4,
		/// <summary>
		/// ADM through eUSCOPacifcNorthwestAg carry explicit numbers, so their values do not depend
		/// on position; AirRepairGate is 8 and FDG 20 here, unlike 10 and 21 in E_FlowController.
		/// </summary>
		ADM = 5,
		AUTOMATIC = 6,
		AirPressure = 7,
		AirRepairGate = 8,
		Aircraft = 9,
		AutoDispersal = 10,
		AutoRate = 11,
		AutoTrim = 12,
		BlastGate = 13,
		CLUTCH = 14,
		ConstantMass = 15,
		ConstantOpening = 16,
		Direct = 17,
		ELECTRONIC = 18,
		ElectricCart = 19,
		FDG = 20,
		FlowBoth = 21,
		FlowConstantPerAcre = 22,
		FlowConstantVolume = 23,
		FlowDisabled = 24,
		FreeFlow = 25,
		GateRateReductionFixed = 26,
		HYDRAULIC = 27,
		Instructional = 28,
		Intelligate = 29,
		L16 = 30,
		LIQUID_METERED_SPEED = 31,
		MANUAL = 32,
		Meter = 33,
		MoreVariable = 34,
		NO_FLOW_CONTROLLER_LIQUID = 35,
		Normal = 36,
		/// <summary>
		/// Off is 37, not 0, so it is not None here, unlike Off in E_FlowController.
		/// </summary>
		Off = 37,
		OutputRate = 38,
		PrecisionMassFlow = 39,
		Prescription = 40,
		Production = 41,
		Rate = 42,
		RateControlBase = 43,
		RawValveSetting = 44,
		SpotMap = 45,
		Spreader = 46,
		/// <summary>
		/// Standard takes its key as the literal "Enum_Lightbar_Standard".
		/// </summary>
		[LocalizedDescription("Enum_Lightbar_Standard")]
		Standard = 47,
		Swath = 48,
		Targeting_Rate = 49,
		Targeting_Speed = 50,
		TimeMarked = 51,
		TrackSpeed = 52,
		/// <summary>
		/// Unknown is 53 and distinct from None, whereas E_FlowMode.Unknown aliases None (0).
		/// </summary>
		Unknown = 53,
		eMetricKilo = 54,
		eMetricTon = 55,
		eUSCOPacifcNorthwestAg = 56,
		/// <summary>
		/// FlowTypeNone, UnSet and Unspecified all equal None (0).
		/// </summary>
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		FlowTypeNone = None,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		UnSet = None,
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		Unspecified = None,
	}
}
