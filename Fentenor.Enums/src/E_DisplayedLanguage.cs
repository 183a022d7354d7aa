/*
 * Languages where only English (0), Spanish and Portuguese carry translation keys, while Finnish,
 * French and Other (3 to 5) have none.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_DisplayedLanguage {
		[LocalizedDescription( nameof( Translations.Global_Language_English ) )]
		English = 0,

		[LocalizedDescription( nameof( Translations.Global_Language_Spanish ) )]
		Spanish,

		[LocalizedDescription( nameof( Translations.Global_Language_Portuguese ) )]
		Portuguese,
		Finnish,
		French,
		Other,
	}
}
