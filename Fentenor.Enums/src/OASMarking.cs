/*
 * Translates a one-letter marking code into an E_OASMarking value; keys match exactly, so
 * lowercase or padded codes find no entry.
 */
using System.Collections.Generic;

namespace Fentenor.Enums
{
	public static class OASMarking
	{
		public static readonly Dictionary<string, E_OASMarking> DescriptionToEnumMap = new Dictionary<string, E_OASMarking>
		{
			{"F", E_OASMarking.FlagMarker},
			{"M", E_OASMarking.Marked},
			{"N", E_OASMarking.None},
			{"P", E_OASMarking.OrangeOrOrangeAndWhitePaint},
			{"S", E_OASMarking.SphericalMarker},
			{"U", E_OASMarking.Unknown},
			{"W", E_OASMarking.WhitePaintOnly}
		};
	}
}
