/*
 * Sources a profile can come from. User and LocalModified are aliases of Aircraft (1), and
 * LocalDatabase (2) has no Description.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_ProfileSource
    {
        [Description("Profile Maker")]
        ProfileMaker = 0,

        [Description("Aircraft")]
        Aircraft = 1,
        LocalDatabase = 2,
        [Description("Aircraft")]
        User = Aircraft,
        [Description("Aircraft")]
        LocalModified = Aircraft

    }
}
