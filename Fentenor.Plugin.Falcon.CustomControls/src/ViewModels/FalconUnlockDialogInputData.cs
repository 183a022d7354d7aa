namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Setup data for the unlock code dialog: only the prompt text.
    /// </summary>
    public class FalconUnlockDialogInputData
    {
        public FalconUnlockDialogInputData(string displayText)
        {
            TextLabel = displayText;
        }

        public string TextLabel { get; set; }
    }
}
