/*
 * Translates a one-letter vertical accuracy code, "A" through "I" or a single space, into an
 * E_OASVerticalAccuracy value.
 */
using System.Collections.Generic;

namespace Fentenor.Enums
{
	public static class OASverticalAccuracy
	{
		/// <summary>
		/// Both "I" and " " give Unknown, so an empty or trimmed blank code finds no entry.
		/// </summary>
		public static readonly Dictionary<string, E_OASVerticalAccuracy> DescriptionToEnumMap = new Dictionary<string, E_OASVerticalAccuracy>
		{
			{"A", E_OASVerticalAccuracy.A3},
			{"B", E_OASVerticalAccuracy.A10},
			{"C", E_OASVerticalAccuracy.A20},
			{"D", E_OASVerticalAccuracy.A50},
			{"E", E_OASVerticalAccuracy.A125},
			{"F", E_OASVerticalAccuracy.A250},
			{"G", E_OASVerticalAccuracy.A500},
			{"H", E_OASVerticalAccuracy.A1000},
			{"I", E_OASVerticalAccuracy.Unknown},
			{" ", E_OASVerticalAccuracy.Unknown}
		};
	}
}
