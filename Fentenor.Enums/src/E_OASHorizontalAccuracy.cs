/*
 * Ranks horizontal accuracy bands from +/- 20 feet (0) up to +/- 1 NM (7), so a higher value means
 * a wider band. Unknown (8) is not a band, and Error and NA share -1.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_OASHorizontalAccuracy
    {
        [Description("Error")]
        Error = -1,

        [Description("+/- 20'")]
        A20 = 0,
        [Description("+/- 50'")]
        A50,
        [Description("+/- 100'")]
        A100,
        [Description("+/- 250'")]
        A250,
        [Description("+/- 500'")]
        A500,
        [Description("+/- 1000'")]
        A1000,
        [Description("+/- 1/2 NM")]
        A0_5NM,
        [Description("+/- 1 NM")]
        A1NM,

        [Description("Unknown")]
        Unknown,
        [Description("Error")]
        NA = Error
    }

}
