using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Other takes its text from a dialog tab resource key rather than an enum key.
    /// </summary>
    public enum E_PinType
    {
        [LocalizedDescription("Enum_PinType_Field")]
        Field = 0,
        [LocalizedDescription("Enum_PinType_Airport")]
        Airport = 1,
        [LocalizedDescription("Dialog_Tab_Other")]
        Other = 2
    }
}
