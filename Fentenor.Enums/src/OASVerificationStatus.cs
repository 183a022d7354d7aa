/*
 * Maps "O" to Verified and "U" to Unverified; any other letter, including lowercase, finds no
 * entry.
 */
using System.Collections.Generic;

namespace Fentenor.Enums
{
	public static class OASVerificationStatus
	{
		public static readonly Dictionary<string, E_OASVerificationStatus> DescriptionToEnumMap = new Dictionary<string, E_OASVerificationStatus>
		{
			{"O", E_OASVerificationStatus.Verified},
			{"U", E_OASVerificationStatus.Unverified}
		};
	}
}
