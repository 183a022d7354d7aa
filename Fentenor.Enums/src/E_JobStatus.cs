/*
 * Job status values, numbered 0 to 3, with no attributes.
 */
namespace Fentenor.Enums
{
    public enum E_JobStatus : int
    {
        Incomplete = 0,
        Completed = 1,
        FalconUploaded = 2,
        CombinedJob = 3,
    }
}
