namespace Fentenor.Enums
{
    /// <summary>
    /// Subtype byte of the RequestUserSettings frames to the GPS L-band module (CPS flash A and
    /// B). The firmware's numbers for these codes are not in the code; they are numbered from 0 in
    /// the order the code first uses them.
    /// </summary>
    public enum E_Gps_LBand_UserSettingsSubtypes
    {
        F2970RequestFlashAMemory = 0,
        F2970RespondFlashAMemory,
        F2970RequestFlashBMemory,
    }
}
