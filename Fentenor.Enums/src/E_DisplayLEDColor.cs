/*
 * LED colours with Off as 0; Green, Orange and Red carry translation keys, while Yellow (4) and
 * BlueishPurple (5) have none.
 */
using Fentenor.Languages;
namespace Fentenor.Enums
{
	public enum E_DisplayLEDColor
	{
		[LocalizedDescription(nameof(Translations.Global_Text_Off))]
		Off = 0,
		[LocalizedDescription(nameof(Translations.Global_Text_Green))]
		Green,
		[LocalizedDescription(nameof(Translations.Global_Text_Orange))]
		Orange,
		[LocalizedDescription(nameof(Translations.Global_Text_Red))]
		Red,
		Yellow,
		BlueishPurple,
	}
}
