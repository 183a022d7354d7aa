/*
 * Trigger choices None 0, Time 1, Distance 2, FlashEdge 3 and BlowWarningHorn 4.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_EdgeTrigger {

		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		None = 0,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_Time ) )]
		Time = 1,

		[LocalizedDescription( nameof( Translations.Enum_ValueUnit_Distance ) )]
		Distance = 2,
		FlashEdge = 3,
		BlowWarningHorn = 4,
		/// <summary>
		/// Disabled aliases None (0) with the same key, so at run time it cannot be told apart from
		/// None.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Global_Text_None ) )]
		Disabled = None,
	}
}
