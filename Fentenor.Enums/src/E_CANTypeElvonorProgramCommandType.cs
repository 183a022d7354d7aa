/*
 * Gives four program command steps the codes 0 to 3 in declared order.
 */
namespace Fentenor.Enums
{
    public enum E_CANTypeElvonorProgramCommandType
    {
        GotoBootLoader,
        EraseProgramFlash,
        WriteProgramFlashWord,
        GoRunProgram
    }
}
