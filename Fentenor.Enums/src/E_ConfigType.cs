using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums {
	/// <summary>
	/// Blank is 0 and is the value of an unset field.
	/// </summary>
	public enum E_ConfigType {

		/// <summary>
		///   to be used in drop downs where we need a blank entry
		/// </summary>
		[Description( "" )]
		Blank = 0,

		/// <summary>
		/// Dry and Liquid take display text from the translation table, while Blank uses a fixed
		/// empty description.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Product_Dry ) )]
		Dry = 1,

		[LocalizedDescription( nameof( Translations.Enum_Product_Liquid ) )]
		Liquid = 2
	}
}
