/*
 * Names an Add (0) or Change (1) action, with Error at -1 below both.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_OASAction
    {
        [Description("Error")]
        Error = -1,
        [Description("Add")]
        Add,
        [Description("Change")]
        Change
    }

}
