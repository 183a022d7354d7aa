/*
 * Queue priorities are High 0, Medium 1 and Low 2, so default(E_QueuePriority) is High.
 */
namespace Fentenor.Enums
{
    public enum E_QueuePriority
    {
        High = 0,
        Medium,
        Low

    }
}
