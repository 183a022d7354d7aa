/*
 * Off 0, Solid 1 and Blink 2 carry translation keys; Flashed (3) has no description attribute.
 */
using Fentenor.Languages;
namespace Fentenor.Enums
{
	public enum E_DisplayLEDPattern
	{
		[LocalizedDescription(nameof(Translations.Global_Text_Off))]
		Off = 0,
		[LocalizedDescription(nameof(Translations.Enum_Lightbar_Solid))]
		Solid,
		[LocalizedDescription(nameof(Translations.Enum_Lightbar_Blink))]
		Blink,
		Flashed,
		
	}
}
