/*
 * Lists dialog button sets numbered 0 to 16. OK and OkOnly are aliases of Ok (0), and NONE is an
 * alias of None (10).
 */
namespace Fentenor.Enums
{
    public enum E_MessageDialogButtons
    {
        Ok,
        OkCancel,
        AbortRetryIgnore,
        YesNoCancel,
        YesNo,
        RetryCancel,
        YesNoBackCancel,
        YesNoMinimize,
        ReplaceReplaceAllSkipSkipAll,
        RenameOverwriteCancel,
        None,
        Yes,
        OK_TwoButtons,
        Default,
        SaveCancel,
        Close,
        ContinueCancel,
        OK = Ok,
        NONE = None,
        OkOnly = Ok,
    }
}
