/*
 * Single localized member, BoomDevice, valued 0.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {

	public enum E_DynamicObjectType {

		[LocalizedDescription( nameof( Translations.Enum_Dynamic_BoomDevice ) )]
		BoomDevice = 0
	}
}
