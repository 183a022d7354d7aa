/*
 * Five dialog modes numbered 0 to 4; DeleteJobs, being 0, is the default.
 */
namespace Fentenor.Enums
{
    public enum E_SearchDialogType
    {
        DeleteJobs,
        RestoreJobs,
        PolygonSelection,
        POLYGONSDELETE,
        POLYGONSRESTORE,
    }
}
