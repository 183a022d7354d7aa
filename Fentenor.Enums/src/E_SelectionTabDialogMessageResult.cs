namespace Fentenor.Enums
{
    /// <summary>
    /// Result of the dropdown selection tabs dialog. Cancel is 0, so a dialog closed without a
    /// choice matches neither the Controller nor the Mute result.
    /// </summary>
    public enum E_SelectionTabDialogMessageResult
    {
        Cancel = 0,
        Controller_Text,
        Mute_Hotkeys
    }
}
