namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Types for the AIMMS IMU/IRS
    /// </summary>
    public enum E_CANTypeAIMMSIRS
    {
        /// <summary>
        /// The three values are explicit: 0, 5 and 31.
        /// </summary>
        Commands, //0x000000
        Status = 5, //0x050000
        CommandResponse = 31 //0x140000 Once a Command is Received this is the Response it Sends out
    };
}
