namespace Fentenor.Enums
{
    /// <summary>
    /// States that end in Dialog pair with the same state without the suffix, and None is the zero
    /// default.
    /// </summary>
    public enum E_MainJobStatus
    {
        None,
        JobLoaded,
        LoadingJob,
        LoadingJobDialog,
        ImportingJob,
        ReturningMark,
        ReturningMarkDialog,
        ReturningMark0,
        ReturningMark0Dialog,
        NewDefaultJob,
        NewDefaultJobDialog,
        NewCustomJob,
        NewCustomJobDialog,
        SelectingOption,
        OpeningMenu,
        MarkNotExist
    }
}
