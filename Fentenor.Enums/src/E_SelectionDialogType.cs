/*
 * Enumerates selection dialog kinds, with values assigned implicitly from 0 in declaration order:
 * AgLaserCOMPortSelection is 0, AutoZoomMin 1, AutoZoomMax 2, BackgroundMap 3, BoomControl 4, and
 * so on. Because the numbering is positional, inserting or reordering a member shifts the value of
 * every later member, which matters wherever a value is cast to or from int. The members at the
 * bottom are aliases that reuse the value of an earlier member, so several names can refer to one
 * dialog kind.
 */
namespace Fentenor.Enums
{
    /// <summary>
    /// Unassigned fields of this type read as AgLaserCOMPortSelection, the member whose value is 0.
    /// </summary>
    public enum E_SelectionDialogType
    {
        AgLaserCOMPortSelection,

        AutoZoomMin,
        AutoZoomMax,

        BackgroundMap,

        BoomControl,
        BoomValveCount,
        BoomValveMountingLocation,

        DevicesLiquidAccessoriesHopperMeterType,
        DevicesLiquidAccessoriesPrimaryBoomRelayNormalPosition,
        DevicesLiquidAccessoriesFlowSwitchRequirements,
        DevicesSpreaderType,
        DevicesCOMPortSelection,
        DevicesCOM3Type,
        DevivesCANSelection,
        DevicesOutputAutoDispersalOutput,
        DevicesOutputSmallRelayOutput,
        DevicesOutputIOOutput1,
        DevicesOutputCOMOutput1,
        DevicesOutputCOMIO1Out,
        DevicesEncoderFunction,
        DevicesInputDefaultFor,
        DevicesElectricGateSecurity,
        DevicesElectricGateType,
        DevicesElectricGate7_5GearRatio,
        DevicesElectricGateGateClosedPosition,
        DevicesElectricGateGateDryCleanoutLevel,
        DevicesElectricGateJamMode,
        DevicesElectricGateJamOpenLevel,

        DisplayDefaultFor,
        DisplayLanguage,
        DisplayMode,
        DisplayOrientation,
        DisplayMotion,
        DisplayUnitsLatLonFormat,
        DisplayUnitsOverridingSetting,
        DisplayUnitsArea,
        DisplayUnitsDryRate,
        DisplayUnitsDryWeight,
        DisplayUnitsDryDensity,
        DisplayUnitsLength,
        DisplayUnitsLiquidRate,
        DisplayUnitsLiquidVolume,
        DisplayUnitsSpeed,
        DisplayUnitsTemperature,
        DisplayUnitsTorque,
        DisplayMyPlaneColor,
        DisplayPaintColor,
        DisplayPartnerPlaneColor,
        DisplayGuidanceLineColor,
        DisplayADSBPlaneColor,
        DisplayADSBPlaneTextColor,
        DisplayABLineColor,
        DisplayCurrentSwathLineColor,
        DisplaySwathLinesColor,
        DisplayObstacleLinesColor,
        DisplayInclusionPolysColor,
        DisplayExclusionPolysColor,

        TranslandFireIICOMPortSelection,

        ExportDataSelection,
        ExportLogDataSelection,
        FalconContainerSelection,

        FlowControllerLiquid,
        FlowControllerFire,
        FlowControllerDryGate,
        FlowControllerDryMetered,
        FlowControlMode,
        FlowControlTypeLiquid,
        FlowControlTypeDryGate,
        FlowControlTypeDryMetered,
        FlowControlDryGateControlMode,
        FlowControlGateType,
        FlowControlUncontrolledGateType,
        FlowControlGateClosedPosition,
        FlowControlGateReverseEncoder,
        FlowControlGateToAMaxThirtySecond,

        GateSingleGateType,
        GateSingleSpreaderType,

        HotKeysDefaultFor,

        JobLogSelection,
        JobsPolyPatternSortBy,
        JobsPolyPatternType,

        LegacyIFCOMPortSelection,

        LightbarEdgeTriggerType,
        LightbarDefaultFor,
        LightbarLEDBarStyleXTrack,
        LightbarLEDBarStyleAOI,
        LightbarLEDBarStyleBearing,
        LightbarTopRGBMode,
        LightbarBottomRGBMode,
        LightbarSideDisplay,
        LightbarTimeFormat,
        LightbarSmileColorProfile,
        LightbarWarningColor,
        LightbarRGBCenterCenterStyle,
        LightbarDoubleSprayBlinkPattern,
        LiquidAdvanceFilterTolerance,
        LiquidAdvancedTrimSelection,

        LogExportNameFormat,

        MainLoopJobStatusSelection,

        MappingTrackingSource,
        MappingFlightMode,
        MappingGuidanceFlightModeSummary,
        MappingLoggingIntervalNoSpray,
        MappingLoggingIntervalSpray,
        MappingLoggingRateNoSpray,
        MappingLoggingRateSpray,
        MappingPinType,
        NewWaypointPinType,

        MeterateSize,
        MeterateRatioSelection,
        MeterateChangeArmatureOrRotorRPM,
        MeterateCOMPortSelection,
        MeterateActiveState,
        MeterateControl,

        PatternB2BRotation,
        PatternDirection,
        PatternType,
        PatternTypeWithFlex,
        PatternTypeReuseSwathing,
        PatternTypeFlexSubPattern,
        PatternTypeFlexSubPatternFromMovingMap,
        PolygonPatternAnalysisPolySelection,
        GoToPolyPolySelection,

        // WizardScreen
        Wizard,
        WizardShortcut,

        CalculatorType,
        CalculatorUnitConversionType,
        ApplicationOffsetType,
        WindInputSource,
        AIMMS2030COMPortSelection,
        AIMMSType,
        MicronairCOMPortSelection,
        MicronairBaudRate,
        MicronairUpdateRate,
        MicronairAtomizerType,
        MicronairAtomizerName,
        CanadianLegalLandQuarter,
        CanadianLegalLandMeridian,

        CPSAnt_Orient,
        CPSProbe_Orient,

        IMUEditSection,
        AIMMS2030BaudRate,
        LightbarFractionFormat,
        SystemBrightnessMode,
        LightbarDayColorScheme,
        LightbarNightColorScheme,
        LightbarADSBZoopPattern,
        LightbarVirtualMode,
        LightbarVirtualTextMode,
        VRMode,
        uPToProgram,
        FalconFlowTurnMode,
        FalconFlowDegrees,
        FalconFlowTrimSelection,
        GPSUpdateCommand,
        GPSUpdateSBASSystem,
        GPSUpdateElevationConstellation,
        GPSUpdateTrackSVConstellation,
        GPSUpdateTrackSVCondition,

        FlexPatternDirection,
        FlexSubPatternInitialType,

        MPS_Tracking_Backup_Pole,

        MPS_Tracking_Edge_Reference,

        ConfigureSoftwareVersionForRollTo,

        DeviceInputCOMPortUsage,

        TTYDevicePort,

        TransferDevicePort,

        TiltSensorDevicePort,

        SBASDevicePort,

        FlowControllerDevicePort,

        MagnetometerDevicePort,

        FlexSubPatternCollectionRepeat,

        /// <summary>
        /// The three REUSE_ members are the last ones to receive a fresh implicit number. A new,
        /// distinct dialog kind placed right after REUSE_FERRY_SELECTION gets the next unused
        /// number and shifts no existing value.
        /// </summary>
        REUSE_NEW_JOB_SINGLE_SWATHING,

        REUSE_NEW_JOB_MULTIPLE_SWATHING,

        REUSE_FERRY_SELECTION,

        /// <summary>
        /// From here on, every member is an alias that takes the value of a named earlier member
        /// rather than the next number. For example, NewWaypointType and PointTypeSelect both equal
        /// NewWaypointPinType. A switch cannot list two aliases of one value as separate case
        /// labels, because they are the same constant, and ToString on such a value may return any
        /// of its names.
        /// </summary>
        NewWaypointType = NewWaypointPinType,

        /// <summary>
        /// MappingPattern has PatternType's value, and MappingFlexPattern below has
        /// PatternTypeFlexSubPattern's value, so each pair compares equal.
        /// </summary>
        MappingPattern = PatternType,
        FlexQuickTrack_SubPatternDirection = FlexPatternDirection,
        DeviceGIUTrackSVSet = GPSUpdateTrackSVCondition,
        PointTypeSelect = NewWaypointPinType,
        TouchListWithMessage = MainLoopJobStatusSelection,
        ChangeApplicationModeTLEGTimeout = FlowControlMode,
        /// <summary>
        /// A member added after this line without an initializer would take
        /// PatternTypeFlexSubPattern + 1. That is the value of
        /// PatternTypeFlexSubPatternFromMovingMap, so the new member would silently become another
        /// alias.
        /// </summary>
        MappingFlexPattern = PatternTypeFlexSubPattern,
    }
}
