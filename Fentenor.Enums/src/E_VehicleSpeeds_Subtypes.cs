namespace Fentenor.Enums
{
    /// <summary>
    /// Message type of the frames to the VehicleSpeeds nodes; CAN_Configure is the CAN_Enable
    /// message to the global nodes.
    /// </summary>
    public enum E_VehicleSpeeds_Subtypes
    {
        CAN_Configure = E_CANTypeFromFalconSoftwareToGlobalSLNodes.CAN_Enable   //0
    }
}
