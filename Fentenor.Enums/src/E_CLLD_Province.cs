using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// 3 values, 0 is Alberta, 1 is Manitoba and 2 is Saskatchewan. 
    /// </summary>
    public enum E_CLLD_Province
    {
        /// <summary>
        /// Values 0-2 in alphabetical order. The Description text is the display name.
        /// </summary>
        [Description("Alberta")]
        Alberta,
        [Description("Manitoba")]
        Manitoba,
        [Description("Saskatchewan")]
        Saskatchewan
    }
}
