namespace Fentenor.Enums
{
    /// <summary>
    /// Subtype of the general Data frame (message type 4) to the display; the target rate goes
    /// under the E_DataFromFalcon code for the primary liquid target rate.
    /// </summary>
    public enum E_GeneralSubMsg
    {
        eSetPrimaryTargetApplicationRate = E_DataFromFalcon.TargetApplicationRateLiquidPrimary,   //0
    }
}
