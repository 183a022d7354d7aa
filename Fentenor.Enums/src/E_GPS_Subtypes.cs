namespace Fentenor.Enums
{
    /// <summary>
    /// Message types (5 bits) of the frames to the GPS and GPS L-band modules. The firmware's
    /// numbers for these codes are not in the code; they are numbered from 0 in the order the code
    /// first uses them.
    /// </summary>
    public enum E_GPS_Subtypes
    {
        Reset = 0,
        RelayComport,
        RelayLine,
        RelayCommand,
        RequestUserSettings,
    }
}
