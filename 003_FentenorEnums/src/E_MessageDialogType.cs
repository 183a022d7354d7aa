namespace Fentenor.Enums
{
    /// <summary>
    /// No values are given, so each member's number is its position, and adding one in the middle
    /// renumbers everything after it.
    /// </summary>
    public enum E_MessageDialogType
    {
        ClearAllJobsAndLogs,
        ClearAllJobsAndLogsSuccess,
        CompleteJob,
        ConfirmFTDIUpdate,
        ConfirmFTDIUpdateResult,
        ConfirmRollToSoftware,
        ConfirmUpdateSoftware,
        ConfirmStaleSwitchSoftware,
        ConfirmDOFUpdate,
        InputConfirmDelete,
        DeviceBoomConfirmDelete,
        DevicesInputConfirmReplaceDefault,
        DisplayConfirmReplaceDefault,
        DisplaySetConfirmDelete,
        HotKeySetConfirmDelete,
        HotKeyPageConfirmDelete,
        HotKeySetConfirmReplacedefault,
        JobConfirmDelete,
        JobConfirmDeleteMulti,
        LightbarSetConfirmDelete,
        LightbarSetConfirmReplaceDefault,
        MarkNotExist,
        Messagebox,
        MessageboxAction,
        PGTSetConfirmDelete,
        RestoreJobConfirm,
        Wizard,
        OfflineSoftwareUpdates,
        OverwriteCloudData,
        /// <summary>
        /// The reset entries cover each total (area, time, loads, volume or weight) for each
        /// product path.
        /// </summary>
        TotalLiquidAreaReset,
        TotalDryGateAreaReset,
        TotalDryMeteredAreaReset,
        TotalLiquidTimeReset,
        TotalDryGateTimeReset,
        TotalDryMeteredTimeReset,
        TotalDryGateLoadsReset,
        TotalDryMeteredLoadsReset,
        TotalLiquidLoadsReset,
        /// <summary>
        /// Fire loads have only this reset entry, with no area, time or weight reset.
        /// </summary>
        TotalFireLoadsReset,
        TotalLiquidVolumeReset,
        TotalDryGateWeightReset,
        TotalDryMeteredWeightReset,
        PinConfirmDelete,
        DryProductProfileSetConfirmDelete,
        DryProductSetConfirmDelete,
        RestoreNormalCOMPortUse,
        RestoreNormalExtCANUse,
        ShutdownToWindows,
        ShutdownFalcon,
        CurrentPatternEndRepeat,
        HomePinConfirmReplace,
        VariableRateProfileConfirmDelete,
        ConfirmResetTLEGWhileGateOpen,
        ConfirmTLEGCalSave,
        ConfirmTLEGCalCancel,
        ShowIMUSetup,
        ShowPCSimMessage,
        ShowLegaleseMessage,
        ShowIgnorePartnerADSBMessage,
        ShowAdditionalMessage,
        ConfirmLeaveDryModeWhileTLEGGateOpen,
        ImportDuplicateOffsetTableChoice,
        OffsetTableConfirmDelete,
        CaptureWindConfirmation,
        ReUseCapturedWindForNewPattern,
        DryProfileNameConflict,
        ConfirmSkipMultiB2BField,
        PointObstacleConfirmDelete,
        LineObstacleConfirmDelete,
        NonDryTLEGConfirmLeaveUnlatched,
        ShowLogDatabaseMaxMessage,
        /// <summary>
        /// The two numbered delete messages are separate entries, each with its own member.
        /// </summary>
        ShowDeleteJobLogdataMessage1,
        ShowDeleteJobLogdataMessage2,
        DeleteJobLogdataSuccess,
        ShowCreateLogDataDBMessage,
        CreateLogDataDBSuccess
    }
}
