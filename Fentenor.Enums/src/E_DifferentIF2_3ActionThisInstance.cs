using Fentenor.Languages;

/// <summary>
///   Handles choices user can select for different firmware in IF2/3 compared to what was last seen on IF2/3 (i.e., ID result is usually "I don't Know."
/// </summary>
namespace Fentenor.Enums {
	/// <summary>
	/// Ignore is 0 but shows the remind-me text, so an unset field means the user is reminded
	/// later.
	/// </summary>
	public enum E_DifferentIF2_3ActionThisInstance {
		[LocalizedDescription( nameof( Translations.Enum_IF_RemindMe ) )]
		Ignore = 0,

		[LocalizedDescription( nameof( Translations.Enum_IF_AcceptSettings ) )]
		Accept, //set last seen w/ currently selected job id

		[LocalizedDescription( nameof( Translations.Enum_IF_VerifySettings ) )]
		Verify
	}
}
