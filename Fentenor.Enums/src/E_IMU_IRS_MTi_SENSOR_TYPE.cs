namespace Fentenor.Enums
{
    /// <summary>
    /// Sensor-type word (word 1) of the MTi IRS flash section B, numbered as E_IMUSensorType so the
    /// two layouts differ.
    /// </summary>
    public enum E_IMU_IRS_MTi_SENSOR_TYPE
    {
        MTi1 = E_IMUSensorType.MTi  //1
    }
}
