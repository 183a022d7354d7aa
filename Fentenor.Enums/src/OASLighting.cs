/*
 * Translates a one-letter lighting code into an E_OASLighting value with a static table built
 * once, when the class is first used.
 */
using System.Collections.Generic;

namespace Fentenor.Enums
{
	public static class OASLighting
	{
		/// <summary>
		/// Keys are uppercase and matched case-sensitively, so "c" finds nothing, and "N" (None)
		/// and "U" (Unknown) stay distinct.
		/// </summary>
		public static readonly Dictionary<string, E_OASLighting> DescriptionToEnumMap = new Dictionary<string, E_OASLighting>
		{
			{"C", E_OASLighting.DualMediumCatenary},
			{"D", E_OASLighting.MediumIntensityWhiteStrobeAndRed},
			{"F", E_OASLighting.Flood},
			{"H", E_OASLighting.HighIntensityWhiteStrobeAndRed},
			{"L", E_OASLighting.LightedTypeUnknown},
			{"M", E_OASLighting.MediumIntensityWhiteStrobe},
			{"N", E_OASLighting.None},
			{"R", E_OASLighting.Red},
			{"S", E_OASLighting.HighIntensityWhiteStrobe},
			{"U", E_OASLighting.Unknown},
			{"W", E_OASLighting.SynchronizedRedLighting}
		};
	}
}
