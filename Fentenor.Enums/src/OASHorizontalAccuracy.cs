/*
 * Translates a one-character horizontal accuracy code into an E_OASHorizontalAccuracy value
 * through a static lookup table.
 */
using System.Collections.Generic;

namespace Fentenor.Enums
{
	public static class OASHorizontalAccuracy
	{
		/// <summary>
		/// Both "9" and a single space give Unknown, so the map cannot be inverted uniquely, and a
		/// padded or empty code finds no entry.
		/// </summary>
		public static readonly Dictionary<string, E_OASHorizontalAccuracy> DescriptionToEnumMap = new Dictionary<string, E_OASHorizontalAccuracy>
		{
			{"1", E_OASHorizontalAccuracy.A20},
			{"2", E_OASHorizontalAccuracy.A50},
			{"3", E_OASHorizontalAccuracy.A100},
			{"4", E_OASHorizontalAccuracy.A250},
			{"5", E_OASHorizontalAccuracy.A500},
			{"6", E_OASHorizontalAccuracy.A1000},
			{"7", E_OASHorizontalAccuracy.A0_5NM},
			{"8", E_OASHorizontalAccuracy.A1NM},
			{"9", E_OASHorizontalAccuracy.Unknown},
			{" ", E_OASHorizontalAccuracy.Unknown}
		};
	}
}
