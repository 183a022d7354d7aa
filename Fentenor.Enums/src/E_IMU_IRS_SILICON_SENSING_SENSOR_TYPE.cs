namespace Fentenor.Enums
{
    /// <summary>
    /// Sensor-type word (word 1) of the silicon-sensing IRS flash section B, numbered as
    /// E_IMUSensorType so the two layouts differ.
    /// </summary>
    public enum E_IMU_IRS_SILICON_SENSING_SENSOR_TYPE
    {
        SILICON_SENSING = E_IMUSensorType.SiliconSensing    //0
    }
}
