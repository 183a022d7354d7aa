/*
 * Gives Verified 0 and Unverified 1; Error and its alias NA are both -1.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_OASVerificationStatus
    {
        [Description("Error")]
        Error = -1,

        [Description("Verified")]
        Verified,
        [Description("Unverified")]
        Unverified,
        [Description("Error")]
        NA = Error
    }

}
