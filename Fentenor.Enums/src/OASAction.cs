/*
 * Maps one-letter action codes to E_OASAction values; lookups are exact and case-sensitive.
 */
using System.Collections.Generic;


namespace Fentenor.Enums
{
	public static class OASAction
	{
		public static readonly Dictionary<string, E_OASAction> DescriptionToEnumMap = new Dictionary<string, E_OASAction>
		{
			{"A", E_OASAction.Add},
			{"C", E_OASAction.Change}
		};
	}
}
