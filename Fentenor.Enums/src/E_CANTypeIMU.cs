namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Proprietary Can Types for the AIMMS IMU/IRS These are mostly for Development Purposes for AIMMS
    /// </summary>
    public enum E_CANTypeIMU
    {
        //Note: In Development 17e000 and 17e100 combined FOR AIMMS is the Cal Rates Command
        //Note in Development 17e200 and 17e100 combined FOR AIMMS IS THE IRS RAW DATA
        Status = 5, //0x050000 Broadcasting 0x050000
    };
}
