/*
 * Two relay commands with translation keys: AutoDispersalRelayEngageTest 0 and
 * AutoDispersalRelayDisengage 1.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_FalconFlowEngineCommands {
        [LocalizedDescription(nameof(Translations.Enum_AD_ADEngagedForTest))]
        AutoDispersalRelayEngageTest = 0,
        [LocalizedDescription(nameof(Translations.Enum_AD_ADDisengaged))]
        AutoDispersalRelayDisengage
	}
}
