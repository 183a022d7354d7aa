/*
 * Boom (0) or Gate (1), each labelled through a translation key.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_DispersalType {
		[LocalizedDescription(nameof(Translations.Global_Text_Boom))]
		Boom,
		[LocalizedDescription(nameof(Translations.FlowControl_Text_Gate))]
		Gate
	}
}
