using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums {
	/// <summary>
	/// NotSet is -1, so an unset field (0) reads as SingleProfile rather than NotSet.
	/// </summary>
	public enum E_DryGateControl {
		[LocalizedDescription( nameof( Translations.Enum_State_NotSet ) )]
		NotSet = -1, // happens when we are configuring from a "fresh" configure from which we have not yet chosen a mode, since it can only be one of the others
		[LocalizedDescription( nameof( Translations.Enum_Gate_SingleProfile ) )]
		SingleProfile = 0,  // F = M
		[LocalizedDescription( nameof( Translations.Enum_Gate_LevelsOnly ) )]
		LevelsOnly = 1,      // F = M with closure percnetage having additional impact to flow rate
		[LocalizedDescription( nameof( Translations.Enum_Gate_BackupTimeout ) )]
		BackupTimeout = 2,   // F = M,  if GPS does not update within "x" time interval use backup transition timeout as if we were at levels only gate
		/// <summary>
		/// FDG uses a fixed English description instead of a translation.
		/// </summary>
		[Description( "FDG Data" )]
		FDG = 3,              // V = F/M.... implies F = M but with FDG Data
		Manual = 4,
		SystemDefaults = 5,
		Product = 6,
		TaskData = 7,
		S_Flow = 8,
		VrMotor = 9,
		BasicTask = 10,
		Encode = 11,
		Ready = 12,
		NonAutoLTSpeed = 13,
		Regular = 14,
		On = 15,
		Remote = 16,
		SLOW = 17,
		FAST = 18,
		ANALOG = 19,
		DIGITAL = 20,
	}
}
