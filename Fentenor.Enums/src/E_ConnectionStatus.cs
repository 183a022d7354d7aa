/*
 * Connection state with localized labels; Active is 0, so a zero-initialized value reads Active,
 * not NotActive.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_ConnectionStatus {

		[LocalizedDescription( nameof( Translations.DiagSoft_Text_Active ) )]
		Active = 0,

		[LocalizedDescription( nameof( Translations.DiagSoft_Text_NoConnection ) )]
		NotActive,

		[LocalizedDescription( nameof( Translations.Global_Text_Unknown ) )]
		UnKnown
	}
}
