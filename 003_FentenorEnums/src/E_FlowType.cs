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
		ConstantRate = 4
	}
}
