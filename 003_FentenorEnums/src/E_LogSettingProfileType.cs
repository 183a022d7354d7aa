namespace Fentenor.Enums
{
    /// <summary>
    /// Members are listed alphabetically but numbered by hand, so a new entry needs the next free
    /// number (27), not its place in the list.
    /// </summary>
    public enum E_LogSettingProfileType
    {
        /// <summary>
        /// The numbers are explicit so that stored values keep their meaning whatever order the
        /// members are listed in.
        /// </summary>
        ActivePolys = 20,
        AgLaserLogData = 0,
        AIMMSData = 26,
        AppliedData = 1,
        BoomPressure = 17,
        BoomSetting = 2,
        ControllerType = 18,
        CPUTemp = 19,
        DryGateSetting = 3,
        DryFlowData = 13,
        FalconBoomSwitch = 22,
        FireDrySetting = 4,
        GPSSetting = 5,
        GPSData = 6,
        GPSStatusData = 7,
        FlowSetting = 8,
        LiquidFlowData = 14,
        LogSettingProfile = 15,
        MicronairData = 25,
        Product = 21,
        Swathing = 16,
        SwathSetting = 9,
        SwathData = 10,
        SystemSetting = 11,
        TargetData = 12,
        TLEG = 23,
        ApplicationOffset = 24
    }
}
