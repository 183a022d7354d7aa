/*
 * Identifies the connected lightbar, with None 0 and Unknown 1 ahead of L7, L8 and H8 (2 to 4),
 * each labelled through a translation key.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_ConnectedLightbar {

		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		None = 0,

		[LocalizedDescription( nameof( Translations.Global_Text_Unknown ) )]
		Unknown,

		[LocalizedDescription( nameof( Translations.Global_Text_L7 ) )]
		L7,

		[LocalizedDescription( nameof( Translations.Global_Text_L8 ) )]
		L8,

		[LocalizedDescription( nameof( Translations.Global_Text_H8 ) )]
		H8
	}
}
