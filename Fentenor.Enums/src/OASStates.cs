/*
 * Translates two-letter uppercase codes into E_OASCodes values with a static table of 51 entries,
 * one per state plus "DC".
 */
using System.Collections.Generic;

namespace Fentenor.Enums
{
	/// <summary>
	/// The class holds only this table, and each value appears under exactly one key, so the map
	/// can be inverted without collisions.
	/// </summary>
	public static class OASStates
	{
		/// <summary>
		/// Lookups use the default ordinal comparer, so "tx" or " TX" do not match "TX". The
		/// indexer throws KeyNotFoundException for any code not listed, and TryGetValue returns
		/// false. Adding a code that is already present throws when the class is first touched.
		/// </summary>
		public static readonly Dictionary<string, E_OASCodes> DescriptionToEnumMap = new Dictionary<string, E_OASCodes>
		{
			{"AL", E_OASCodes.Alabama},
			{"AK", E_OASCodes.Alaska},
			{"AZ", E_OASCodes.Arizona},
			{"AR", E_OASCodes.Arkansas},
			{"CA", E_OASCodes.California},
			{"CO", E_OASCodes.Colorado},
			{"CT", E_OASCodes.Connecticut},
			{"DE", E_OASCodes.Delaware},
			{"DC", E_OASCodes.DC},
			{"FL", E_OASCodes.Florida},
			{"GA", E_OASCodes.Georgia},
			{"HI", E_OASCodes.Hawaii},
			{"ID", E_OASCodes.Idaho},
			{"IL", E_OASCodes.Illinois},
			{"IN", E_OASCodes.Indiana},
			{"IA", E_OASCodes.Iowa},
			{"KS", E_OASCodes.Kansas},
			{"KY", E_OASCodes.Kentucky},
			{"LA", E_OASCodes.Louisiana},
			{"ME", E_OASCodes.Maine},
			{"MD", E_OASCodes.Maryland},
			{"MA", E_OASCodes.Massachusetts},
			{"MI", E_OASCodes.Michigan},
			{"MN", E_OASCodes.Minnesota},
			{"MS", E_OASCodes.Mississippi},
			{"MO", E_OASCodes.Missouri},
			{"MT", E_OASCodes.Montana},
			{"NE", E_OASCodes.Nebraska},
			{"NV", E_OASCodes.Nevada},
			{"NH", E_OASCodes.NewHampshire},
			{"NJ", E_OASCodes.NewJersey},
			{"NM", E_OASCodes.NewMexico},
			{"NY", E_OASCodes.NewYork},
			{"NC", E_OASCodes.NorthCarolina},
			{"ND", E_OASCodes.NorthDakota},
			{"OH", E_OASCodes.Ohio},
			{"OK", E_OASCodes.Oklahoma},
			{"OR", E_OASCodes.Oregon},
			{"PA", E_OASCodes.Pennsylvania},
			{"RI", E_OASCodes.RhodeIsland},
			{"SC", E_OASCodes.SouthCarolina},
			{"SD", E_OASCodes.SouthDakota},
			{"TN", E_OASCodes.Tennessee},
			{"TX", E_OASCodes.Texas},
			{"UT", E_OASCodes.Utah},
			{"VT", E_OASCodes.Vermont},
			{"VA", E_OASCodes.Virginia},
			{"WA", E_OASCodes.Washington},
			{"WV", E_OASCodes.WestVirginia},
			{"WI", E_OASCodes.Wisconsin},
			{"WY", E_OASCodes.Wyoming}
		};
	}
}
