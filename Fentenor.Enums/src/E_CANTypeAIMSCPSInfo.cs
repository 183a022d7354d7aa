namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the possible CAN Types within the Elvonor Software under Get Info
    /// </summary>
    public enum E_CANTypeAIMSCPSInfo
    {
        /// <summary>
        /// Implicit values 0 and 1.
        /// </summary>
        AngularRate,    //0
        Acceleration,   //1
    };
}
