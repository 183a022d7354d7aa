namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    /// <summary>
    /// The direction value an encoder turn carries in IncDecDataEvent and IterateTabIndex: 0 steps
    /// forward, 1 steps back (as CustomDialogBase.SetFocusIndex counts them).
    /// </summary>
    public enum EncoderRotation
    {
        Left_Turn = 0,
        Right_Turn = 1
    }
}
