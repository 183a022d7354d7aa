/*
 * Lists dialog results numbered 0 to 14, followed by aliases. For example, ImportUnique equals
 * SkipAll (12) and CancelImport equals Cancel (2).
 */
namespace Fentenor.Enums
{
    public enum E_MessageDialogResult
    {
        None,
        Ok,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No,
        Back,
        Replace,
        ReplaceAll,
        Skip,
        SkipAll,
        Rename,
        Overwrite,
        OK = Ok,
        ReplaceDuplicate = Replace,
        ImportAll = ReplaceAll,
        ImportUnique = SkipAll,
        CancelImport = Cancel,
    }
}
