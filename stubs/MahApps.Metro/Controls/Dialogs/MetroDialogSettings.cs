// Stand-in for MahApps.Metro 1.x MahApps.Metro.Controls.Dialogs.MetroDialogSettings,
// MessageDialogStyle and MessageDialogResult (not served here). The callers pass the settings as
// null or name them only as types, so the settings class carries nothing.
namespace MahApps.Metro.Controls.Dialogs
{
    public class MetroDialogSettings
    {
    }

    /// <summary>Which buttons a message dialog shows.</summary>
    public enum MessageDialogStyle
    {
        Affirmative = 0,
        AffirmativeAndNegative = 1
    }

    /// <summary>The button a message dialog was closed with.</summary>
    public enum MessageDialogResult
    {
        Negative = 0,
        Affirmative = 1
    }
}
