/*
 * Input/output direction with upper-case aliases. Enum.ToString on 0 or 1 may return either of its
 * names.
 */
namespace Fentenor.Enums
{
    public enum E_IO1_Direction : int
    {
        [LocalizedDescription("Global_Text_Input")]  Input = 0,
        [LocalizedDescription("Global_Text_Output")]  Output = 1,
        [LocalizedDescription("Global_Text_Input")] INPUT = Input,
        [LocalizedDescription("Global_Text_Output")] OUTPUT = Output,
    }
}
