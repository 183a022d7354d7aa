using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Parity for a Serial Port, this applies to the Ports within the Falcon Software
    /// </summary>
    public enum E_COMParity
    {
        /// <summary>
        /// Implicit values 0-2. The labels come from localized resource keys.
        /// </summary>
        [LocalizedDescription("Global_Text_None")]
        None,
        [LocalizedDescription("Enum_COM_Odd")]
        Odd,
        [LocalizedDescription("Enum_COM_Even")]
        Even
    }
}
