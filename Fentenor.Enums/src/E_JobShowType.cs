/*
 * Choices for how many jobs to show. The values 0 to 4 are positions, not the counts in the names,
 * so Show50 is 2.
 */
namespace Fentenor.Enums
{
    public enum E_JobShowType : int
    {
        [LocalizedDescription("Enum_JobShow_Show10")]  Show10 = 0,
        [LocalizedDescription("Enum_JobShow_Show20")]  Show20 = 1,
        [LocalizedDescription("Enum_JobShow_Show50")]  Show50 = 2,
        [LocalizedDescription("Enum_JobShow_Show100")]  Show100 = 3,
        [LocalizedDescription("Enum_JobShow_ShowAll")]  ShowAll = 4,
    }
}
