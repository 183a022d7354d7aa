/*
 * Snooze states run 0 to 4; NotSnoozed and Snooze30Active are aliases of None and Snoozing.
 */
namespace Fentenor.Enums
{
    public enum E_ObstacleSnoozeState
    {
        None = 0,
        AwaitingSnooze30,
        AwaitingSnooze1min,
        AwaitingSnooze5min,
        Snoozing,
        NotSnoozed = None,
        Snooze30Active = Snoozing
    }
}
