/*
 * Product kind: Blank is 0 with an empty Description, then Dry is 1 and Liquid is 2, with
 * localized keys.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_ProductType
    {
        [Description("")]
        Blank = 0,

        [LocalizedDescription("Enum_Product_Dry")]
        Dry,

        [LocalizedDescription("Enum_Product_Liquid")]
        Liquid,
    }
}
