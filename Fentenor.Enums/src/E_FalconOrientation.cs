/*
 * Mounting orientations with translation keys, NotSet at -1 and Custom at 24. Values 0 to 23 form
 * six blocks of four grouped by the word after Main: Ground 0 to 3, Nose 4 to 7, Port 8 to 11, Sky
 * 12 to 15, Starboard 16 to 19, Tail 20 to 23. Inside a block the word after GPS takes four of the
 * other five words and skips the pair partner (Ground with Sky, Nose with Tail, Port with
 * Starboard); the order inside blocks is not uniform, so a value cannot be computed as block times
 * four plus a fixed direction index.
 */
using Fentenor.Languages;

namespace Fentenor.Enums {
	public enum E_FalconOrientation {
		/// <summary>
		/// NotSet is -1 so that MainGroundGPSNose takes 0; a zero-initialized field therefore holds
		/// MainGroundGPSNose, not NotSet.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_State_NotSet ) )]
		NotSet = -1,

		//name is: Main, GPSAntennaPosition, HeadingVertexDirection
		[LocalizedDescription( nameof( Translations.Enum_Orient_MainGroundAntNose ) )]
		MainGroundGPSNose = 0,   //#0

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainGroundAntStarboard ) )]
		MainGroundGPSStarboard,    

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainGroundAntTail ) )]
		MainGroundGPSTail,         

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainGroundAntPort ) )]
		MainGroundGPSPort,         

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainNoseAntSky ) )]
		MainNoseGPSSky,            

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainNoseAntStarboard ) )]
		MainNoseGPSStarboard,      

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainNoseAntPort ) )]
		MainNoseGPSPort,           

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainNoseAntGround ) )]
		MainNoseGPSGround,         

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainPortAntSky ) )]
		MainPortGPSSky,            

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainPortAntNose ) )]
		MainPortGPSNose,           

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainPortAntTail ) )]
		MainPortGPSTail,           

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainPortAntGround ) )]
		MainPortGPSGround,         

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainSkyAntNose ) )]
		MainSkyGPSNose,            

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainSkyAntStarboard ) )]
		MainSkyGPSStarboard,       

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainSkyAntTail ) )]
		MainSkyGPSTail,            

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainSkyAntPort ) )]
		MainSkyGPSPort,            

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainStarboardAntSky ) )]
		MainStarboardGPSSky,       

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainStarboardAntNose ) )]
		MainStarboardGPSNose,      

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainStarboardAntTail ) )]
		MainStarboardGPSTail,      

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainStarboardAntGround ) )]
		MainStarboardGPSGround,    

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainTailAntSky ) )]
		MainTailGPSSky,            

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainTailAntStarboard ) )]
		MainTailGPSStarboard,      

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainTailAntPort ) )]
		MainTailGPSPort,           

		[LocalizedDescription( nameof( Translations.Enum_Orient_MainTailAntGround ) )]
		MainTailGPSGround,         

		/// <summary>
		/// Custom closes the labelled range at 24.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Orient_CustomOrientation ) )]
		Custom,                     //#24
		/// <summary>
		/// _Final and the undescribed members after it continue implicitly: _Final 25, BL0degrees
		/// to BR270degrees 26 to 33, the six BL/BR names ending in H 34 to 39, and
		/// LowerFrontUprightH to BottomRightUpsideDownH 40 to 49; inserting any member above shifts
		/// them all.
		/// </summary>
		_Final,
		BL0degrees,
		BL90degrees,
		BL180degrees,
		BL270degrees,
		BR0degrees,
		BR90degrees,
		BR180degrees,
		BR270degrees,
		BL0degreesH,
		BL180degreesH,
		BL270degreesH,
		BR0degreesH,
		BR180degreesH,
		BR270degreesH,
		LowerFrontUprightH,
		LowerFrontUpsideDownH,
		LowerSideUprightH,
		LowerSideUpsideDownH,
		UpperFrontUpsideDownH,
		UpperSideUprightH,
		UpperSideUpsideDownH,
		BottomLeftUprightH,
		BottomLeftUpsideDownH,
		BottomRightUpsideDownH,
		/// <summary>
		/// The six OrientationDeg270 aliases each reuse the last value of one block (3, 7, 11, 15,
		/// 19, 23) with the same key, so ToString on those values may return either name.
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_Orient_MainGroundAntPort ) )]
		OrientationDeg270 = MainGroundGPSPort,
		[LocalizedDescription( nameof( Translations.Enum_Orient_MainNoseAntGround ) )]
		OrientationDeg270_R = MainNoseGPSGround,
		[LocalizedDescription( nameof( Translations.Enum_Orient_MainPortAntGround ) )]
		OrientationDeg270_U = MainPortGPSGround,
		[LocalizedDescription( nameof( Translations.Enum_Orient_MainSkyAntPort ) )]
		OrientationDeg270_B = MainSkyGPSPort,
		[LocalizedDescription( nameof( Translations.Enum_Orient_MainStarboardAntGround ) )]
		OrientationDeg270_D = MainStarboardGPSGround,
		[LocalizedDescription( nameof( Translations.Enum_Orient_MainTailAntGround ) )]
		OrientationDeg270_L = MainTailGPSGround,
		/// <summary>
		/// _Unknown_ aliases NotSet (-1).
		/// </summary>
		[LocalizedDescription( nameof( Translations.Enum_State_NotSet ) )]
		_Unknown_ = NotSet,
	}
}
