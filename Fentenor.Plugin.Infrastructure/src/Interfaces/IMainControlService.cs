/*
 * Declares the contract callers use to read and change a large shared application state, grouped
 * into regions for maintenance, application offset and rate control, device configuration,
 * display, jobs, lightbar, mapping and a simulator and swathing section. Most configuration models
 * are get-only properties paired with a Change method that takes a new model and a saveData flag,
 * so a caller reads a model, builds a changed one and passes it back. A few values, such as Unit,
 * CurrentLogName, ActiveJobId and the reload flags, have setters instead. The remaining members
 * are operations returning bool, strings, tuples or out values.
 */
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Fentenor.Plugin.Infrastructure.Interfaces
{
    /// <summary>
    /// Callers holding only this interface cannot assign a get-only property, so they can replace
    /// such a model only through its Change method or another operation; properties with setters
    /// can be assigned by any caller.
    /// </summary>
    public interface IMainControlService
    {
        ErrorEngineModel ErrorEngineModel { get; }
        CurrentStatus CurrentStatus { get; }

        /// <summary>
        /// The other EngineResult properties here are get-only, but this one has a setter, so
        /// callers can overwrite the stored result directly.
        /// </summary>
        EngineResult BoomControlInputCalculationResult { get; set; }
        void ShutdownApplication();
        
        void ShutdownFalcon();
        VersionData VersionData { get; set; }

        int UnitIdCode { get; set; }
        Unit Unit { get; set; }
        bool PINVerifyRequired { get; set; }
        String PreviousFTDIVesion { get; }
        /// <summary>
        /// Neither this method nor the completion call below returns a value, so the signatures
        /// give callers no success flag; PreviousFTDIVesion is the only related value here, and it
        /// is read-only.
        /// </summary>
        void UpdateFTDIFirmware();

        void UpdateFTDIFirmwareComplete();

        /// <summary>
        /// Despite the name, this returns void rather than a Task, so callers cannot await it or
        /// observe its completion or exceptions through a return value.
        /// </summary>
        void UpdateDOFAsync();
        void ZoomLevelChange(double data);
        (int, int, int) ZoomLevelChangeValue(double data);
        void WizardResponse(E_MessageDialogResult result);
        /// <summary>
        /// This and the selection response take object rather than a typed result, so the compiler
        /// does not check the runtime type a caller passes, unlike the E_MessageDialogResult taken
        /// by WizardResponse.
        /// </summary>
        void WizardShortcutResponse(object result);
        void WizardSelectionResponse(object result);
        void ClearMap();
        void ImportDuplicateOffsetTableResponse(E_ApplicationOffsetImportState result);

        #region Maintenance Service Interface
        /// <summary>
        /// AircraftModel has a setter, and AircraftSettingsChange also takes an Aircraft, so this
        /// model can be replaced in two ways; only the Change method carries the saveData flag.
        /// </summary>
        Aircraft AircraftModel { get; set; }
        AdvancedSettingsModel AdvancedSettingsModel { get; }
        AdvancedUnlocksModel AdvancedUnlocksModel { get; }
        AdvancedVisibilityModel AdvancedVisibilityModel { get; }
        String OfflineUpdateVersion { get; }
        bool SyncSetupProfiles { get; }
        /// <summary>
        /// Takes no path and returns void, while the export of the other setup profiles below takes
        /// a path and returns a bool.
        /// </summary>
        void ExportPCSimSetupProfiles();

        bool CreateLogDataDatabase();
        bool ClearAllJobsAndLogData();
        void AircraftSettingsChange(Aircraft data, bool saveData = true);
        /// <summary>
        /// Takes a list of CompanyUnlock entries rather than a whole model, and has no saveData
        /// parameter, unlike AdvancedUnlocksChange.
        /// </summary>
        void UpdateAdvancedUnlocksModel(List<CompanyUnlock> unlockList);
        void AdvancedSettingsChange(AdvancedSettingsModel data, bool saveData = true);
        /// <summary>
        /// Unlike the two Change methods above, this one and the visibility change give saveData no
        /// default, so every call must pass it explicitly.
        /// </summary>
        void AdvancedUnlocksChange(AdvancedUnlocksModel data, bool saveData);
        void AdvancedVisibilityChange(AdvancedVisibilityModel data, bool saveData);
        /// <summary>
        /// The PIN arrives as an int, so any leading zeros are gone before the check: an entry of
        /// 0123 reaches the implementation as 123. The bool result is the only outcome, and
        /// PINVerifyRequired is a separate settable flag.
        /// </summary>
        bool VerifyPIN(int pin);
        /// <summary>
        /// Only extraction takes a file path. The execute and clean-up members take no arguments.
        /// Extraction and execution each report their outcome as a bool, while clean-up returns
        /// nothing.
        /// </summary>
        bool ExtractSoftwareUpdates(String filePath);
        bool ExecuteSoftwareUpdates();
        void CleanUpExtractSoftwareUpdates();

        bool ExportFalconSetupProfiles(string exportPath);
        bool ImportFalconSetupProfiles(string importPath);
        void SetSetupProfilesSyncValue(bool value);
        /// <summary>
        /// Returns void despite its name, so whatever it obtains is not handed back to the caller;
        /// SyncSetupProfiles is the get-only bool that callers can read.
        /// </summary>
        void GetSetupProfilesSyncValue();
        void SetOverwriteCloudDataValue(bool value);
        bool BackupSetupProfilesToCloud();
        bool RestoreSetupProfilesFromCloud();
        #endregion

        #region Application Offset Service Interface
        void SetOffset();
        void OffsetConfirmed(bool confirmed);
        void StartAIMMSLegRecording();

        void WindOffsetRepeated();

        #endregion

        #region Liquid Application Service Interface
        
        ApplicationHopperModel ApplicationHopperModel { get; }
        ApplicationDryGateSingleProfileModel ApplicationDryGateSingleProfileModel { get; }
        void UpdateDryGatePreparation();

        (SLDouble EveryMappingSpeed, int DryGateLevel32nd) GetDryGateEverySpeed(SLDouble BaseSpeed, int GateLevel, bool ThirtySeconds, double MinESpeedKPH);

        SLDouble GetDryMeteredBaseSpeed();

        SLDouble GetDryMeteredEverySpeed();

        int GetDryGateLevelSixteenthFromEncoder();

        int GetElectricDryGateLevelThirtySecondFromEncoder();

        /// <summary>
        /// The hopper and dry gate Change methods default saveData to true, so a call that passes
        /// only the model runs with saveData true.
        /// </summary>
        void ApplicationHopperChange(ApplicationHopperModel data, bool saveData = true);
        void ApplicationDryGateSingleProfilesChange(ApplicationDryGateSingleProfileModel data, bool saveData = true);
        #endregion

        #region Application Boom Dispersal Service Interface


        ApplicationBoomDispersalModel ApplicationBoomDispersalModel { get; }

        void ApplicationBoomDispersalChange(ApplicationBoomDispersalModel data, bool saveData = true);

        /// <summary>
        /// IgnoreBoomValves defaults to false, so calling GetActualSwathWidth() with no argument is
        /// the same as passing false.
        /// </summary>
        SLDouble GetActualSwathWidth(bool IgnoreBoomValves = false);

        SLDouble GetActualPercentFlowReduction();

        SLDouble GetSwathCenterlineShiftCorrectedText();

        SLDouble GetSwathCenterlineShift();
        #endregion

        #region Application Flow Control Service Interface

        ApplicationFlowControlLiquidModel ApplicationFlowControlLiquidModel { get; }

        ApplicationFlowControlFireModel ApplicationFlowControlFireModel { get; }

        ApplicationOffsetModel ApplicationOffsetModel { get; }

        ApplicationFlowControlModel ApplicationFlowControlModel { get; }

        ApplicationFlowControlDryGateModel ApplicationFlowControlDryGateModel { get; }

        ApplicationFlowControlDryMeteredModel ApplicationFlowControlDryMeteredModel { get; }

        ApplicationFlowControlLiquidDualModel ApplicationFlowControlLiquidDualModel { get; }

        ApplicationGateDispersalModel ApplicationGateDispersalModel { get; }

        ApplicationMeteredDispersalModel ApplicationMeteredDispersalModel { get; }

        /// <summary>
        /// These two Last models share their types with DevicesLiquidAdvancedModel and
        /// ApplicationFlowControlDryGateModel. Neither has a Change method, so through this
        /// interface they can only be read.
        /// </summary>
        DevicesLiquidAdvancedModel LastDevicesLiquidAdvancedModel { get; }

        ApplicationFlowControlDryGateModel LastFlowControlDryModel { get; }

        /// <summary>
        /// Unlike the other flow control Change methods, this one gives saveData no default, so it
        /// must be passed.
        /// </summary>
        void ApplicationFlowControlChange(ApplicationFlowControlModel data, bool saveData);

        void ApplicationFlowControlLiquidChange(ApplicationFlowControlLiquidModel data, bool saveData = true);

        void ApplicationFlowControlFireChange(ApplicationFlowControlFireModel data, bool saveData = true);

        void ApplicationOffsetChange(ApplicationOffsetModel data, bool saveData = true);

        /// <summary>
        /// UpdateCOMPort comes before saveData, and both are optional. A positional call
        /// ApplicationFlowControlDryGateChange(model, false) therefore sets UpdateCOMPort to false
        /// and leaves saveData true; name the argument, as in saveData: false, to set saveData
        /// instead.
        /// </summary>
        void ApplicationFlowControlDryGateChange(ApplicationFlowControlDryGateModel data, bool UpdateCOMPort = false, bool saveData = true);

        void ApplicationFlowControlDryMeteredChange(ApplicationFlowControlDryMeteredModel data, bool saveData = true);

        void ApplicationFlowControlLiquidDualChange(ApplicationFlowControlLiquidDualModel data, bool saveData = true);

        void ApplicationGateDispersalChange(ApplicationGateDispersalModel data, bool saveData = true);

        void ApplicationMeteredDispersalChange(ApplicationMeteredDispersalModel data, bool saveData = true);

        void ResetTLEGManualTrim();

        bool Applying();

        String GetDisplayTargetApplicationRate(bool extras = true);

        /// <summary>
        /// Trimmed has no default, so each caller must pass it explicitly.
        /// </summary>
        SLDouble LiquidApplicationRate(bool Trimmed);
        int GetSingleProfileGateOpening();
        #endregion        
        /// <summary>
        /// These log data lists are get-only properties of type List. Callers cannot replace the
        /// reference through the interface, but anyone holding it can still add, remove or reorder
        /// the items.
        /// </summary>
        DataSetupModel DataSetupModel { get; }
        List<LogDataExportInfo> LogDataLoadList { get; }
        List<LogDataExportQueue> LogDataExportCompleteList { get; }
        List<LogDataExportQueue> LogDataExportQueueList { get; }
        List<LogDataUploadStatus> LogDataUploadStatusList { get; }
        
        /// <summary>
        /// List of all log files that are available to be exported.
        /// </summary>
        ObservableCollection<string> ExportDataList { get; }
        /// <summary>
        /// ExportData and ExportLogDataName are get-only. The members here that take an
        /// AssignmentData and a string for export are ExportDataChange and ExportLogDataNameChange,
        /// further down.
        /// </summary>
        AssignmentData ExportData { get; }
        String ExportLogDataName { get; }
        /// <summary>
        /// List of log data which can be exported.
        /// </summary>
        List<LogDataExportInfo> LogDataExportList { get; }
        
        /// <summary>
        /// The currently selected LogDataInfo which will be exported.
        /// </summary>
        LogDataExportInfo SelectedLogDataInfo { get; }
        
        /// <summary>
        /// List of strings indicating log data which can be exported.
        /// </summary>
        ObservableCollection<string> LogDataExportNameList { get; }

        

        /// <summary>
        /// Each of the three reload flags has a setter, so any caller can raise or clear it.
        /// </summary>
        bool ReloadLogDataRequired { get; set; }
        bool ReloadPushPinsRequired { get; set; }
        bool ReloadObstaclesRequired { get; set; }
        List<HistoricalAppliedData> HistoricalAppliedDataList { get; }

        Swathing ReloadedSwathing { get; }
        
        /// <summary>
        ///     Name of the log currently being recorded
        /// </summary>
        String CurrentLogName { get; set; }
        
        String CurrentJobName { get; set; }
        List<SwathingKeyFeatures> SwathingKeyFeaturesList { get; set; }
        List<ExternalAircraft> ExternalAircraftList { get; set; }
        bool AddExternalAircraftData { get; set; }
        bool ClearXData { get; set; }

        /// <summary>
        /// saveData has no default here, so callers must always pass it.
        /// </summary>
        void DataSetupModelChange(DataSetupModel data, bool saveData);
        bool ExportCombinedLogs(string exportPath);
        bool ExportMultipleJobs(string exportPath);
        
        void RefreshLogDataUploadStatus();
        
        /// <summary>
        /// Changes the name of the file to be exported chosen by the user
        /// </summary>
        void ExportLogDataNameChange(String data);

        /// <summary>
        /// changes the list of found logs individually displayed on the export page
        /// </summary>
        void ExportDataListChange(ObservableCollection<string> data);


        /// <summary>
        /// changes the log data that will be exported
        /// </summary>
        void ExportDataChange(AssignmentData data);
        /// <summary>
        /// Takes the assignment data and returns nothing, so no name is handed back; CurrentLogName
        /// has a setter and can also be assigned directly.
        /// </summary>
        void CurrentLogNameGenerator(AssignmentData data);
        #region Device Config Control Service Interface


        DevicesLiquidAccessoriesModel DevicesLiquidAccessoriesModel { get; }
        DevicesInitialGateSetupModel DevicesInitialGateSetupModel { get; }
        DevicesElectricGateSetupModel DevicesElectricGateSetupModel { get; }
        DevicesMeterateSetupModel DevicesMeterateSetupModel { get; }
        DevicesSpreaderModel DevicesSpreaderModel { get; }
        /// <summary>
        /// Property names and type names differ in this block: DevicesLiquidControllerModel is a
        /// LiquidControllerModel, DevicesCOMPortModel is a COMPortDevicesModel and
        /// DevicesAgLaserModel is an AgLaserModel, so search by type when tracing them.
        /// </summary>
        LiquidControllerModel DevicesLiquidControllerModel { get; }
        DevicesAircraftSetupModel DevicesAircraftSetupModel { get; }
        DevicesLastIF2_3SettingsModel DevicesLastIF2_3SettingsModel { get; }
        DevicesFalconAdvancedModel DevicesFalconAdvancedModel { get; }
        COMPortDevicesModel DevicesCOMPortModel { get; }
        AgLaserModel DevicesAgLaserModel { get; }
        DevicesAIMMSModel DevicesAIMMSModel { get; }

        DevicesMicronairModel DevicesMicronairModel { get; }
        DevicesLiquidAdvancedModel DevicesLiquidAdvancedModel { get; }

        DevicesInputModel DevicesInputModel { get; }

        DevicesOutputModel DevicesOutputModel { get; }



        /// <summary>
        /// This result is get-only, like DevicesBoomCalculationResult and
        /// SwathBoomValveLengthErrorCalculationResult, so callers cannot overwrite it, unlike
        /// BoomControlInputCalculationResult.
        /// </summary>
        EngineResult MeterateCalculationErrorCalculationResult { get; }

        /// <summary>
        /// Some device Change methods, including this one, require saveData, while others default
        /// it to true; check each signature before relying on the default.
        /// </summary>
        void DevicesLiquidAccessoriesChange(DevicesLiquidAccessoriesModel data, bool saveData);

        void DevicesInitialGateSetupChange(DevicesInitialGateSetupModel data, bool saveData = true);

        void DevicesElectricGateSetupChange(DevicesElectricGateSetupModel data, bool saveData = true);

        void DevicesMeterateSetupChange(DevicesMeterateSetupModel data, bool saveData = true);

        void DevicesSpreaderChange(DevicesSpreaderModel data, bool saveData);

        void DevicesLiquidControllerChange(LiquidControllerModel data, bool saveData = true);

        void DevicesAircraftSetupChange(DevicesAircraftSetupModel data, bool saveData = true);

        void DevicesLastIF2_3SettingsChange(DevicesLastIF2_3SettingsModel data, bool saveData);

        void DevicesFalconAdvancedChange(DevicesFalconAdvancedModel data, bool saveData = true);

        /// <summary>
        /// All three parameters are required. silent and saveData are both bool, so swapping them
        /// positionally still compiles. DevicesBoomChange has the same shape.
        /// </summary>
        void DevicesCOMPortChange(COMPortDevicesModel data, bool saveData, bool silent);
        void DevicesAgLaserChange(AgLaserModel data, bool saveData = true);

        void DevicesAIMMSChange(DevicesAIMMSModel data, bool saveData = true);

        void DevicesMicronairChange(DevicesMicronairModel data, bool saveData);

        void DevicesLiquidAdvancedChange(DevicesLiquidAdvancedModel data, bool saveData = true);

        void DevicesInputChange(DevicesInputModel data, bool saveData = true);

        void DevicesOutputChange(DevicesOutputModel data, bool saveData);
        /// <summary>
        /// Returns ag laser height with metric units for metric/imperial AND gets rounding for percent/diameter flow type.
        /// Second return value is when the function is supposed to return a string, first value is whether it is a string or not, and second is the string value
        /// </summary>
        (bool, string) GetDisplayAgLaserHeight(bool ForSideButton, bool extras = true);

        /// <summary>
        /// Used when a Device config calls to update its currently assigned COMPort
        /// </summary>
        /// <param name="IndexOfChangingCOMPort"> uses Enum E_DeviceConfigControlIndex, indicates the index of the form element that is changing </param>
        /// <param name="PortUser"> The COMPort that needs to be updated </param>
        void SelectCOMPortForDevice(int IndexOfChangingCOMPort, E_PortUsers PortUser);

        /// <summary>
        /// Used when a user change which device connects to a furnished COMPort
        /// </summary>
        void SelectDeviceForCOMPort(E_PortUsers Device, E_COMPorts Port);

        (bool,string,SLDouble,bool) MicronairMaximum();
        void DevicesBoomChange(DevicesBoomsModel data, bool saveData, bool silent);
        /// <summary>
        /// Takes the corrected count as an int next to the model, and saveData is required.
        /// </summary>
        void DevicesBoomUpdateCountAndChange(DevicesBoomsModel data, int correctCount, bool saveData);
        /// <summary>
        /// Identifies the changed value by an E_NumericDialogType and a raw double, and the target
        /// by ValveIndex; there is no saveData parameter.
        /// </summary>
        void UserValueParameterChangeUpdateAndCorrection(DevicesBoomsModel data, E_NumericDialogType inputType, double InputData, int ValveIndex);
        DevicesBoomsModel DevicesBoomsModel { get; }

        #endregion Device Config Control Service Interface
        #region Display Service Interface

        EngineResult DevicesBoomCalculationResult { get; }
        void FTDIReset();
        void InitializeDirection();

        HotKeysModel DisplayHotKeysModel { get; }
        ScreenDisplaysModel DisplayDisplaysModel { get; }
        DisplayedLanguageModel DisplayLanguageModel { get; }
        ScreenControlModel DisplayControlModel { get; }
        /// <summary>
        /// This value has a setter, so any caller can change it directly, unlike the get-only
        /// display models.
        /// </summary>
        E_ScreenMotion CurrentScreenMotionState { get; set; }

        void DisplayHotKeysChange(HotKeysModel data, bool saveData = true);
        void DisplayScreenDisplaysChange(ScreenDisplaysModel data, bool saveData = true);
        /// <summary>
        /// The language and unit system changes require saveData, while the hot key, screen display
        /// and control changes default it to true.
        /// </summary>
        void DisplayLanguageChange(DisplayedLanguageModel data, bool saveData);
        void DisplayControlChange(ScreenControlModel data, bool saveData = true);

        DisplayUnitSystemModel DisplayUnitSystemModel { get; }
        void DisplayUnitSystemChange(DisplayUnitSystemModel data, bool saveData);
        /// <summary>
        /// The import is split into two calls: only the first takes the profile path, and
        /// ImportDryProfileContinuation takes no arguments. Neither returns a result.
        /// </summary>
        void ImportDryProfile(string profilePath);
        void ImportDryProfileContinuation();
        /// <summary>
        /// Returns void, so the caller gets no success flag, unlike the bool-returning profile
        /// exports elsewhere.
        /// </summary>
        void ExportDryProfile(DryProductProfile DPP, String filePath);
        Errors Errors { get; }
        void MinimizeApplication();
        #endregion Display Service Interface

        #region Job Service Interface

        List<Guid> RestoreJobIdList { get; set; }
        /// <summary>
        /// InactiveJobList holds strings while LoadInactiveJobList returns AssignmentData items, so
        /// the two collections have different element types.
        /// </summary>
        ObservableCollection<string> InactiveJobList { get; }

        AssignmentData JobsAssignmentData { get; }
        ObservableCollection<string> JobList { get; }
        List<Guid> HoldList { get; }
        JobsSetupModel JobsSetupModel { get; }
        Boolean  ShowHistoryPaintData { get; set; }
        Boolean CachePaintDynamically { get; set; }
        int SelectedSwathingKeyFeatureIdx { get; set; }
        String SelectedSwathingName { get; set; }
        LogData ActiveLogData { get; }
        Guid ActiveJobId { get; set; }

        /// <summary>
        /// Deletes the active job's log data channels and history data from cache and database.
        /// </summary>
        bool DeleteJobLogData();
        void RestoreJobs();
        ObservableCollection<AssignmentData> LoadInactiveJobList();
        void CreateNewJobPattern(AssignmentData data, bool saveData = true);
        
        bool AddSinglePatternToJob(Swathing swathing);
        bool AddPatternToJob(Swathing swathing);
        bool ReuseSwathingAddPatternToJob(E_PatternType Pattern);

        bool UpdateHistoricalCache();

        void JobsAssignmentDataChange(AssignmentData data, bool saveData = true);
        /// <summary>
        /// Unlike JobsAssignmentDataChange, this variant returns a bool and requires saveData.
        /// </summary>
        bool JobsWithLogsAssignmentDataChange(AssignmentData data, bool saveData);
        void JobListChange(ObservableCollection<string> data);
        void HoldListChange(List<Guid> data);
        void SetMark(int MarkNumber, LocationPoint Location, Double Heading);
        /// <summary>
        /// Mark 0 has its own method alongside ReturnMark(int), and both return bool. SetMark takes
        /// the mark number, a LocationPoint and a Double heading.
        /// </summary>
        bool ReturnMark0();
        bool ReturnMark(int MarkNumber);
        void PolygonSelectionChange(IList<Polygon> data);
        void LoadSwathingFromLog(SwathingKeyFeatures keyFeatures);
        void LoadActivePolysFromLogUsingKeyFeaturesList(SwathingKeyFeatures keyFeatures);
        void SaveAssignmentDataNow();
        void JobsSetupChange(JobsSetupModel data, bool saveData);
        /// <summary>
        /// The three out values are always assigned when the method returns normally, even when it
        /// returns false, so callers can read swathingCW, swathingCCW and passes in either case.
        /// Whether they hold meaningful values after a false result is up to the implementation.
        /// </summary>
        bool RunOnePolyPattern(Polygon P, SLDouble SwathWidth, int Index, E_PatternType pattern, out Swathing swathingCW, out Swathing swathingCCW, out int passes);
        /// <summary>
        /// Produces the same outputs as RunOnePolyPattern, and also takes the full polygon list
        /// AllPolys alongside the polygon P.
        /// </summary>
        bool RunAllPolyForOnePattern(Polygon P, List<Polygon> AllPolys, SLDouble SwathWidth, int Index, E_PatternType pattern, out Swathing swathingCW, out Swathing swathingCCW, out int passes);
        #endregion Job Service Interface

        #region Lightbar Service Interface

        /// <summary>
        /// Gets the current LightbarDisplaysModel.
        /// </summary>
        LightbarDisplaysModel LightbarDisplaysModel { get; }
        LightbarSetupModel LightbarSetupModel { get; }
        
        /// <summary>
        /// Sets a new value for the LightbarDisplaysModel.
        /// </summary>
        /// <param name="saveData"> whether or not the data should be saved to the application database</param>
        void LightbarDisplaysChange(LightbarDisplaysModel data, bool saveData = true);
        /// <summary>
        /// Sets a new value for the LightbarSetupModel.
        /// </summary>
        /// <param name="reset"> flag indicating that text should be reset, due to the difference between TextDecimalPlace and LightBarDecimalPlace.</param>
        /// <param name="saveData"> whether or not the data should be saved to the application database</param>
        void LightbarSetupChange(LightbarSetupModel data, bool reset = false, bool saveData = true);

        #endregion Lightbar Service Interface

        #region Mapping Service Interface

        MappingSetupModel MappingSetupModel { get; }
        GPSIMUSetupModel GPSIMUSetupModel { get; }
        MappingGeneralPinsModel MappingGeneralPinsModel { get; }
        MappingObstaclesModel MappingObstaclesModel { get; }
        MapppingADSBControlModel MappingADSBControlModel { get; }
        /// <summary>
        /// Every mapping Change method defaults saveData to true.
        /// </summary>
        void GPSIMUSetupChange(GPSIMUSetupModel data, bool saveData = true);
        /// <summary>
        /// Sets a new value for the MappingSetupModel.
        /// </summary>
        void MappingSetupChange(MappingSetupModel data, bool saveData = true);
        void MappingGeneralPinsChange(MappingGeneralPinsModel data, bool saveData = true);
        void MappingObstaclesChange(MappingObstaclesModel data, bool saveData = true);
        void MappingADSBControlChange(MapppingADSBControlModel data, bool saveData = true);
        #endregion Mapping Service Interface
        #region Falcon Main Service Interface in Progress
        /// <summary>
        /// The three parameters are all doubles, so passing groundspeed, headingChangeRate and
        /// altitude in the wrong order still compiles; naming the arguments avoids that.
        /// </summary>
        void InternalSimValueUpdate(double groundspeed, double headingChangeRate, double altitude);
        void InternalSimSpeedChangeUpdate(double speedChangeDirection);
        void InternalSimTurnChangeUpdate(double turnChange);
        void InternalSimElevationChangeUpdate(double elevationChange);
        void InternalSimShift(double shift);
        /// <summary>
        /// InternalSimNewHeading and InternalSimShiftHeading both take a single double heading, so
        /// only the method name tells which one a call reaches.
        /// </summary>
        void InternalSimNewHeading(double heading);
        void InternalSimShiftHeading(Double heading);
        void InternalSimPaintUpdate(bool Paint);
        bool GetInternalSimPaint();
        /// <summary>
        /// The Goto setters take Double while the matching getters return SLDouble, so writing and
        /// reading a position use different types.
        /// </summary>
        void InternalSimGotoLat(Double Lat);
        void InternalSimGotoLon(Double Lon);
        SLDouble GetInternalSimLat();
        SLDouble GetInternalSimLon();
        PatternSwathPatternModel PatternSwathPatternModel { get; }
        PatternSwathSwathModel PatternSwathSwathModel { get; }
        EngineResult SwathBoomValveLengthErrorCalculationResult { get; }

        void PatternSwathPatternChange(PatternSwathPatternModel data, bool saveData = true);
        void PatternSwathSwathChange(PatternSwathSwathModel data, bool saveData = true);
        void ElvonorProgramMemoryStateMachine();
        /// <summary>
        /// Increment and decrement return nothing, and no member here returns the count.
        /// </summary>
        void IncrementLoadCount();
        void DecrementLoadCount();
        RetentionItemsModel RetentionItemsModel { get; }

        /// <summary>
        /// saveData has no default, so callers must always pass it.
        /// </summary>
        void RetentionItemsChange(RetentionItemsModel data, bool saveData);

        void SetSwathMarkMethod();

        void UndoSwathMarkMethod();

        void GotoPatternMethod();

        void InitializeSwathing();

        /// <summary>
        /// Takes the swath width as a plain double, whereas RunOnePolyPattern takes it as an
        /// SLDouble.
        /// </summary>
        SwathLine GetNearestLine(double swathwidth);

        /// <summary>
        /// Returns the text and three out values. Absolute is optional and comes after the out
        /// parameters, so a call supplies all three outs and may omit Absolute, which then defaults
        /// to true.
        /// </summary>
        String FieldCurrentSwathNumberText(bool HasPaint, int Field, out E_LightBarSwathNumberHeader header, out int tmpNonZeroCurrentSwathNumber, out int tmpNonZeroCurrentSwathNumberRelative, bool Absolute = true);

        String CurrentPatternForDisplay(bool Left);
        List<String> GenerateUnappliedSwaths();

        bool AddGPSDataToQueue { get; set; }
        void GPSDataChange(TrackingData data);
        int GetOrientationFromEnum(E_FalconOrientation Falcon, E_OrientationAxis Axis);
        /// <summary>
        /// latLongList is typed object, so the compiler does not check the collection type a caller
        /// passes.
        /// </summary>
        void LogReplayTimer(bool start, object latLongList);

        bool GetLogReplayPaint();
        /// <summary>
        /// The bounds run max before min, first for latitude and then for longitude, and all four
        /// are double. A box from latitude 10 to 11 passes 11 and then 10; passing them the other
        /// way still compiles.
        /// </summary>
        List<Obstacle> GetNearbyObstacleList(double maxlat, double minlat, double maxlon, double minlon);
        #endregion Falcon Main Service Interface in Progress
    }
}
