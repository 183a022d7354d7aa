namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Falcon Flow Control Data Types"
    /// </summary>
    public enum E_CANFlowControlData
    {
        /// <summary>
        /// These members alias E_CANDataToFlowController values. Changing a value there changes it
        /// here too.
        /// </summary>
        SetGateCalInfo = E_CANDataToFlowController.CalibrationSet,                  //4
        SetGateSettings = E_CANDataToFlowController.GateSettingsSet,                //7
        PrimarySettings = E_CANDataToFlowController.PrimarySettingsSet,             //8
    }
}
