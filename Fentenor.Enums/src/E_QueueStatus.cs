/*
 * Queue and send states with implicit values from Active at 0 to Completed at 13. Reordering or
 * inserting members changes every later value.
 */
namespace Fentenor.Enums
{
    public enum E_QueueStatus
    {
        Active,
        InActive,
        Error,
        Queue1,
        Queue2,
        Queue3,
        Queue4,
        Queue5,
        QueueLow,
        QueueNoTransaction,
        Debug,
        Unsent,
        Queued,
        Completed
    }

}
