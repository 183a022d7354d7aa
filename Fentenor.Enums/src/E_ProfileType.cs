/*
 * Numbers the kinds of settings profile. Every member has an explicit value, so the declaration
 * order is grouping by name prefix, not numeric order. No two non-alias members share a value, and
 * the highest is MaxRecords at 77. A new kind needs a number not already taken.
 */
namespace Fentenor.Enums
{
    public enum E_ProfileType
    {
        /// <summary>
        /// Application profile values are scattered, for example 12, 13, 35, 14, so reading the
        /// list top to bottom does not give ascending numbers.
        /// </summary>
        ApplicationBoomDispersal = 12,
        ApplicationDryControl = 13,
        ApplicationDryGateSingleProfile = 35,
        ApplicationDryGate =  14,
        ApplicationDryMetered = 15,
        ApplicationFlowControl = 30,
        ApplicationLiquidDual = 16,
        ApplicationLiquid = 17,
        ApplicationFire = 50,
        ApplicationOffset = 46,
        ApplicationGateDispersal = 18,
        ApplicationMeteredDispersal = 39,
        ApplicationHopper =  19,
        ApplicationInitialGateSetup = 20,

        AdvancedSettings = 11,
        AdvancedUnlocks =  5,
        AdvancedVisibility = 40,

        DataSetup = 49,

        DevicesAgLaser =  6,
        DevicesAircraftSetup = 22,
        DevicesLastIF2_3Settings = 43,
        /// <summary>
        /// DevicesBooms is 0, so default(E_ProfileType) and any uninitialised field of this type
        /// read as DevicesBooms.
        /// </summary>
        DevicesBooms =  0,
        DevicesCOMPorts = 21,
        DevicesFalconAdvanced = 23, 
        DevicesLiquidAccessories = 10,
        DevicesLiquidAdvanced = 29,
        DevicesLiquidController = 1,
        DevicesInitialGateSetup = 31,
        DevicesElectricGateSetup = 44,
        DevicesMeterateSetup = 38,        
        DevicesSpreader = 36,
        DevicesInput = 32,
        DevicesOutput = 33,
        DevicesAIMMS = 47,
        DevicesMicronair = 48,

        DisplayLanguage = 24,
        DisplayUnitSystem = 8,

        DisplayHotKeys = 3,
        DisplayScreenControl = 25,
        DisplayScreenDisplay = 4,
        LightbarDisplay = 2,
        LightbarSetup = 7,

        MappingADSBControl = 9,

        MappingSetup = 26,
        GPSIMUSetup = 41,
        JobsSetup = 42,
        MappingGeneralPins = 34,
        MappingObstacles = 51,
        PatternSwathPattern = 27,
        PatternSwathSwath = 28,

        RetentionItems = 37,
        /// <summary>
        /// Members from ApplicationBCProductSetting (52) through MaxRecords (77) run consecutively
        /// in declaration order.
        /// </summary>
        ApplicationBCProductSetting = 52,
        ApplicationManifest = 53,
        ApplicationManifestDetail = 54,
        ApplicationFlowControlInletSetting = 55,
        ApplicationFlowControlTiger2Setting = 56,
        ApplicationFlowControlUltraBlockSetting = 57,
        ApplicationTaskItem = 58,
        ApplicationSetting = 59,
        LastService = 60,
        SprayManagerSetting = 61,
        ApplicationDataLogSetting = 62,
        AutoPilotOptionSetting = 63,
        Company = 64,
        CompanyUnlock = 65,
        DataLayer = 66,
        DateTimeSetting = 67,
        DepthMapping = 68,
        FieldBookSetting = 69,
        LanguageCodes = 70,
        LogSetting = 71,
        PatternStartPointUnLock = 72,
        FentenorCloudVariable = 73,
        UnlockSerial = 74,
        FentenorCloudFieldCompanyUser = 75,
        SVDeviceDataCard = 76,
        MaxRecords = 77,
        /// <summary>
        /// ScreenControl, LiquidController and ApplicationFlowControlFire are aliases sharing 25, 1
        /// and 50 with DisplayScreenControl, DevicesLiquidController and ApplicationFire.
        /// </summary>
        ScreenControl = DisplayScreenControl,
        LiquidController = DevicesLiquidController,
        ApplicationFlowControlFire = ApplicationFire

    }
}
