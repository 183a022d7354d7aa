namespace Fentenor.Enums
{
    /// <summary>
    /// Tab-dialog kinds for editing gate levels; the first four take DAC counts, the two
    /// ThirtySecond entries take thirty-second-inch steps.
    /// </summary>
    public enum E_FractionalTabDialogType
    {
        ElectricGateTarget = 0, //dac counts Gate Level Tab
        ElectricGateMinOpLevel, //dac counts - Gate Level Tab
        ElectricGateMaxOpLevel, //dac counts - Gate Level Tab
        ElectricGateNoJamDeadband, //dac counts - Gate Level Tab
        GateMinOpLevelThirtySecond,  //Gate Screen
        GateMaxOpLevelThirtySecond,  //Gate Screen
        IF2_3GateTarget,
        AppFlowControlRateSensitivity,
        DevicesDryGateMin,
        DevicesDryGateMax,
        DevicesDryGateSensitivity,
        IntelliFlowDryGateMin,
        IntelliFlowDryGateMax,
        AppFlowControlMax,
    }
}
