/*
 * Both (0) is the default; only the first three members carry translation keys.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_FlowSwitchRequirements {
		[LocalizedDescription( nameof( Translations.Enum_Flow_RequireFalconAndFC ) )]
		Both = 0,
		[LocalizedDescription( nameof( Translations.Enum_Flow_RequireFalcon ) )]
		OnlyFalcon,
		[LocalizedDescription( nameof( Translations.Enum_Flow_OnlyForIFSetup ) )]
		NotSetup,
		/// <summary>
		/// The undescribed members continue implicitly from AttachedToLiquid 3 to Toggle 14.
		/// </summary>
		AttachedToLiquid,
		Clear,
		Closed_When_Flowing,
		HighlyControlled,
		ModeratelyFlexible,
		NotRequired,
		Open_When_Flowing,
		POWERAPP_SETUP_BoomOnly,
		POWERAPP_SETUP_Disabled,
		POWERAPP_SETUP_UseFlowSwitch,
		SwitchRequired,
		Toggle,
	}
}
