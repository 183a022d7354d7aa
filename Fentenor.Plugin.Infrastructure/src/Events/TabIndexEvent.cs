namespace Fentenor.Plugin.Infrastructure.Events
{
    /// <summary>
    /// The value carried by IterateTabIndex: 0 steps the focus forward, 1 steps it back
    /// (CustomDialogBase.SetFocusIndex reads the same numbers).
    /// </summary>
    public enum TabIndexEvent
    {
        Next = 0,
        Prev = 1
    }
}
