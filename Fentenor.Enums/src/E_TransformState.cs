namespace Fentenor.Enums
{
    /// <summary>
    /// Warning is 4; values are positional from 0.
    /// </summary>
    public enum E_TransformState
    {
        ActivePending = 0,
        ReadyForTransform,
        Transforming,
        Completed,
        Warning,
        Export,
        Queued = ReadyForTransform,
        Pending = ActivePending,
    }
}
