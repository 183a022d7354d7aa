/*
 * Declares the data-access contract for jobs, log data, unit and unlock records, and every setup
 * model. Database state is exposed as read-only name, size and status properties. Job and log
 * operations take a Guid id or a name and mostly report success as a bool. Each setup area follows
 * an Update, Load, Save triple over one model type: Load returns the model, Update returns
 * nothing, and Save returns a bool. Only Save therefore reports failure to the caller.
 */
using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Fentenor.Plugin.Infrastructure.Interfaces
{
    public interface IFalconDataService
    {
        /// <summary>
        /// All database properties in this group are read-only, so callers observe creation, size
        /// and status but cannot set them through this interface.
        /// </summary>
        bool CreatingNewDB { get; }
        List<string> DatabaseNameList { get; }
        DatabaseObject ActiveLogDataDB { get; }
        /// <summary>
        /// Sizes are doubles and statuses are strings, so display formatting is left to callers.
        /// </summary>
        double MainDBSize { get; }
        string MainDBStatus { get; }
        double LogDataDBSize { get; }
        string LogDataDBStatus { get; }
        string UnitSerialNumber { get; }

        /// <summary>
        /// DataIndex and SaveLogReplayData are the only settable properties in this opening group.
        /// </summary>
        int DataIndex { get; set; }
        bool SaveLogReplayData { get; set; }

        List<ExternalAircraft> GetExternalAircraftList();
        /// <summary>
        /// Returns every LogData for the given data id as a plain List; the job queries further
        /// down use ObservableCollection.
        /// </summary>
        List<LogData> GetLogDataListById(Guid dataId);
        bool ResetLogDataDatabaseRecords();
        /// <summary>
        /// removeList is passed by ref, so the method may replace the caller's list object and not
        /// just add to it. The caller must pass an assignable variable.
        /// </summary>
        bool DeleteJobLogDataOnly(Guid jobId,Guid activeLogDataId, ref List<LogDataDatabase> removeList);
        ObservableCollection<AssignmentData> GetAllActiveJobList();
        /// <summary>
        /// Reports success as a bool and the restored job's name through an out parameter, which
        /// the language requires to be assigned before any normal return.
        /// </summary>
        bool ProcessRestoreJob(Guid id, out string newJobName);        
        ObservableCollection<AssignmentData> GetInactiveJobList();
        int GetDataCount(Guid logDataId);
        ObservableCollection<string> GetExportDataList();
        /// <summary>
        /// The caller picks both T and the E_LogSettingProfileType, and nothing in the signature
        /// links the two. A mismatch between them cannot be caught at compile time.
        /// </summary>
        List<T> GetDataListByLogDataId<T>(Guid logDataId, E_LogSettingProfileType logSettingProfileType) where T : class;
        AssignmentData LoadDataForExportByName(string dataName);
        /// <summary>
        /// Same generic pattern as above: the object, its profile type and the owning
        /// AssignmentData are passed together, with no return value to signal failure.
        /// </summary>
        void AddDataToQueue<T>(AssignmentData assignmentData,T objectType, E_LogSettingProfileType logSettingProfileType) where T : class;
        /// <summary>
        /// Takes a status list and returns a status list, so callers should use the returned list
        /// and not assume the argument was changed in place.
        /// </summary>
        List<LogDataUploadStatus> UpdateLogDataUploadStatusList(List<LogDataUploadStatus> dataList);
        string GetNewJobName();
        bool MarkExist(Mark mark);
        /// <summary>
        /// Ties a Swathing to both a job id and an application data id, with the activePolys id
        /// list passed alongside.
        /// </summary>
        bool AddSwathingToJob(Guid assignmentDataId, Guid applicationDataId, Swathing swathing, List<Guid> activePolys);
        /// <summary>
        /// Looked up by log data id plus an int index, the same type as DataIndex above.
        /// </summary>
        Swathing GetSwathingByLogDataId(Guid logDataId, int dataIndex);
        List<GPSData> GetApplyGPSDataListByLogDataId(Guid logDataId);
        bool UpdateSwathingData(Guid logDataId);
        bool SaveApplicationDataProfile(ApplicationDataProfile data);
        bool DeleteJobData(Guid dataId);        
        /// <summary>
        /// Both methods take the same flow mode and flow type filter; one returns job names only,
        /// the other full AssignmentData objects.
        /// </summary>
        ObservableCollection<string> GetJobList(E_FlowMode flowmode, E_FlowType flowtype);
        ObservableCollection<AssignmentData> GetJobDataList(E_FlowMode flowmode, E_FlowType flowtype);
        bool SaveJobData(AssignmentData data);
        bool SaveImportJobData(AssignmentData data);
        AssignmentData LoadJobByName(string jobName);
        AssignmentData LoadPresetAssignmentData();
        /// <summary>
        /// aircraftId is passed by ref, so the method reads the caller's value and may write a
        /// different id back.
        /// </summary>
        bool ResetSimulatedData(Guid logDataId, ref Guid aircraftId);
        bool DeactivateCurrentSaveLog();
        bool ShiftOffsetPaintOnly { get; set; }
        bool IsPresetJob { get; set; }
        /// <summary>
        /// Despite the Get prefix it returns nothing; LogDataDBSize is the size property this
        /// interface declares.
        /// </summary>
        void GetLogDataDBSize();
        Unit GetUnitDataInfo();
        bool FentenorCloudPINVerificationRequired();
        /// <summary>
        /// The timer is switched by this Deactivate/Activate pair, and the interface declares no
        /// way to ask whether it is running.
        /// </summary>
        void DeactivateSaveGPSDataTimer();
        void ActivateSaveGPSDataTimer();
        /// <summary>
        /// Both existence checks return only a bool; the first looks up by Guid, the second by job
        /// name.
        /// </summary>
        bool JobOnCloud(Guid dataId);
        bool JobExistByName(string jobName);
        void UpdateJobsSetup(JobsSetupModel data);
        JobsSetupModel LoadJobsSetup();
        bool SaveJobsSetup(JobsSetupModel data);
        /// <summary>
        /// Takes and returns the same type, so one object carries both the query and the result.
        /// </summary>
        CanadianLegalLandDescription GetCanadianLegalLandDescription(CanadianLegalLandDescription clld);
        void UpdateGPSIMUSetup(GPSIMUSetupModel data);
        GPSIMUSetupModel LoadGPSIMUSetup();
        bool SaveGPSIMUSetup(GPSIMUSetupModel data);
        /// <summary>
        /// Unlike most Update methods, this one also takes AdvancedSettingsModel alongside its own
        /// model.
        /// </summary>
        void UpdateMappingSetup(MappingSetupModel data, AdvancedSettingsModel advancedSettings);
        MappingSetupModel LoadMappingSetup();
        bool SaveMappingSetup(MappingSetupModel data);
        void UpdateADSBControl(MapppingADSBControlModel data);
        MapppingADSBControlModel LoadADSBControl();
        bool SaveADSBControl(MapppingADSBControlModel data);
        void UpdateGeneralPins(MappingGeneralPinsModel data);
        MappingGeneralPinsModel LoadGeneralPins();
        bool SaveGeneralPins(MappingGeneralPinsModel data);
        void UpdateObstacles(MappingObstaclesModel data);
        MappingObstaclesModel LoadObstacles();
        bool SaveObstacles(MappingObstaclesModel data);
        /// <summary>
        /// From here through SavePatternSwathSwath, each setup area repeats the Update, Load, Save
        /// triple over its own model type.
        /// </summary>
        void UpdateLightbarDisplays(LightbarDisplaysModel data);
        LightbarDisplaysModel LoadLightbarDisplays();
        bool SaveLightbarDisplays(LightbarDisplaysModel data);
        void UpdateLightbarSetup(LightbarSetupModel data);
        LightbarSetupModel LoadLightbarSetup();
        bool SaveLightbarSetup(LightbarSetupModel data);
        void UpdateDisplayLanguageModel(DisplayedLanguageModel data);
        DisplayedLanguageModel LoadDisplayLanguageModel();
        bool SaveDisplayLanguageModel(DisplayedLanguageModel data);
        void UpdateDisplayUnitSystem(DisplayUnitSystemModel data);
        DisplayUnitSystemModel LoadDisplayUnitSystem();
        bool SaveDisplayUnitSystem(DisplayUnitSystemModel data);
        void UpdateDisplayHotKeys(HotKeysModel data);
        HotKeysModel LoadDisplayHotKeys();
        bool SaveDisplayHotKeys(HotKeysModel data);
        void UpdateDisplayControl(ScreenControlModel data);
        ScreenControlModel LoadDisplayControl();
        bool SaveDisplayControl(ScreenControlModel data);
        void UpdateScreenDisplays(ScreenDisplaysModel data);
        ScreenDisplaysModel LoadScreenDisplays();
        bool SaveScreenDisplays(ScreenDisplaysModel data);
        void UpdateAgLaser(AgLaserModel data);
        AgLaserModel LoadAgLaser();
        bool SaveAgLaser(AgLaserModel data);
        void UpdateAIMMS(DevicesAIMMSModel data);
        DevicesAIMMSModel LoadAIMMS();
        bool SaveAIMMS(DevicesAIMMSModel data);
        void UpdateMicronair(DevicesMicronairModel data);
        DevicesMicronairModel LoadMicronair();
        bool SaveMicronair(DevicesMicronairModel data);
        void UpdateDeviceBoomSetup(DevicesBoomsModel data);
        DevicesBoomsModel LoadDeviceBoomSetup();
        bool SaveDeviceBoomSetup(DevicesBoomsModel data);
        void UpdateDevicesCOMPort(COMPortDevicesModel data);
        COMPortDevicesModel LoadDevicesCOMPort();
        bool SaveDevicesCOMPort(COMPortDevicesModel data);
        void UpdateDevicesAircraftSetup(DevicesAircraftSetupModel data);
        DevicesAircraftSetupModel LoadDevicesAircraftSetup();
        bool SaveDevicesAircraftSetup(DevicesAircraftSetupModel data);        
        /// <summary>
        /// Triple for the last-used settings model, named as it stands with IF2_3.
        /// </summary>
        void UpdateDevicesLastIF2_3Settings(DevicesLastIF2_3SettingsModel data);
        DevicesLastIF2_3SettingsModel LoadDevicesLastIF2_3Settings();
        bool SaveDevicesLastIF2_3Settings(DevicesLastIF2_3SettingsModel data);
        void UpdateDevicesFalconAdvanced(DevicesFalconAdvancedModel data);
        DevicesFalconAdvancedModel LoadDevicesFalconAdvanced();
        bool SaveDevicesFalconAdvanced(DevicesFalconAdvancedModel data);
        void UpdateDevicesLiquidAccessories(DevicesLiquidAccessoriesModel data);
        DevicesLiquidAccessoriesModel LoadDevicesLiquidAccessories();
        bool SaveDevicesLiquidAccessories(DevicesLiquidAccessoriesModel data);
        void UpdateDevicesLiquidController(LiquidControllerModel data);
        LiquidControllerModel LoadDevicesLiquidController();
        bool SaveDevicesLiquidController(LiquidControllerModel data);
        void UpdateLiquidAdvanced(DevicesLiquidAdvancedModel data);
        DevicesLiquidAdvancedModel LoadLiquidAdvanced();
        bool SaveLiquidAdvanced(DevicesLiquidAdvancedModel data);
        void UpdateDevicesInitialGateSetup(DevicesInitialGateSetupModel data);
        DevicesInitialGateSetupModel LoadDevicesInitialGateSetup();
        bool SaveDevicesInitialGateSetup(DevicesInitialGateSetupModel data);
        void UpdateDevicesElectricGateSetup(DevicesElectricGateSetupModel data);
        DevicesElectricGateSetupModel LoadDevicesElectricGateSetup();
        bool SaveDevicesElectricGateSetup(DevicesElectricGateSetupModel data);
        void UpdateDevicesMeterateSetup(DevicesMeterateSetupModel data);
        DevicesMeterateSetupModel LoadDevicesMeterateSetup();
        bool SaveDevicesMeterateSetup(DevicesMeterateSetupModel data);
        void UpdateDevicesSpreader(DevicesSpreaderModel data);
        DevicesSpreaderModel LoadDevicesSpreader();
        bool SaveDevicesSpreader(DevicesSpreaderModel data);
        void UpdateDevicesInput(DevicesInputModel data);
        DevicesInputModel LoadDevicesInput();
        bool SaveDevicesInput(DevicesInputModel data);
        void UpdateDevicesOutput(DevicesOutputModel data);
        DevicesOutputModel LoadDevicesOutput();
        bool SaveDevicesOutput(DevicesOutputModel data);
        void UpdateBoomDispersal(ApplicationBoomDispersalModel data);
        ApplicationBoomDispersalModel LoadBoomDispersal();
        bool SaveBoomDispersal(ApplicationBoomDispersalModel data);
        void UpdateDryGateSingleProfiles(ApplicationDryGateSingleProfileModel data);
        ApplicationDryGateSingleProfileModel LoadDryGateSingleProfiles();
        bool SaveDryGateSingleProfiles(ApplicationDryGateSingleProfileModel data);
        /// <summary>
        /// The dry gate, dry metered, liquid dual and liquid flow-control Update methods also take
        /// the lightbar displays model LD. The fire variant at UpdateFlowControlFire does not.
        /// </summary>
        void UpdateFlowControlDryGate(ApplicationFlowControlDryGateModel data, LightbarDisplaysModel LD);
        ApplicationFlowControlDryGateModel LoadFlowControlDryGate();
        bool SaveFlowControlDryGate(ApplicationFlowControlDryGateModel data);
        void UpdateFlowControlDryMetered(ApplicationFlowControlDryMeteredModel data, LightbarDisplaysModel LD);
        ApplicationFlowControlDryMeteredModel LoadFlowControlDryMetered();
        bool SaveFlowControlDryMetered(ApplicationFlowControlDryMeteredModel data);
        void UpdateFlowControlLiquidDual(ApplicationFlowControlLiquidDualModel data, LightbarDisplaysModel LD);
        ApplicationFlowControlLiquidDualModel LoadFlowControlLiquidDual();
        bool SaveFlowControlLiquidDual(ApplicationFlowControlLiquidDualModel data);
        void UpdateFlowControlLiquid(ApplicationFlowControlLiquidModel data, LightbarDisplaysModel LD);
        ApplicationFlowControlLiquidModel LoadFlowControlLiquid();
        bool SaveFlowControlLiquid(ApplicationFlowControlLiquidModel data);
        void UpdateFlowControlFire(ApplicationFlowControlFireModel data);
        ApplicationFlowControlFireModel LoadFlowControlFire();
        bool SaveFlowControlFire(ApplicationFlowControlFireModel data);
        void UpdateApplicationOffset(ApplicationOffsetModel data);
        ApplicationOffsetModel LoadApplicationOffset();
        bool SaveApplicationOffset(ApplicationOffsetModel data);
        void UpdateGateDispersal(ApplicationGateDispersalModel data);
        ApplicationGateDispersalModel LoadGateDispersal();
        bool SaveGateDispersal(ApplicationGateDispersalModel data);
        void UpdateMeteredDispersal(ApplicationMeteredDispersalModel data);
        ApplicationMeteredDispersalModel LoadMeteredDispersal();
        bool SaveMeteredDispersal(ApplicationMeteredDispersalModel data);
        void UpdateHopper(ApplicationHopperModel data);
        ApplicationHopperModel LoadHopper();
        bool SaveHopper(ApplicationHopperModel data);
        void UpdateFlowControlSetup(ApplicationFlowControlModel data);
        ApplicationFlowControlModel LoadFlowControlSetup();
        bool SaveFlowControlSetup(ApplicationFlowControlModel data);        
        void UpdatePatternSwathPattern(PatternSwathPatternModel data);
        PatternSwathPatternModel LoadPatternSwathPattern();
        bool SavePatternSwathPattern(PatternSwathPatternModel data);
        void UpdatePatternSwathSwath(PatternSwathSwathModel data);
        PatternSwathSwathModel LoadPatternSwathSwath();
        bool SavePatternSwathSwath(PatternSwathSwathModel data);
        /// <summary>
        /// Aircraft settings have only Load and Save, with no Update method, and use the Aircraft
        /// type, not a Model-suffixed one.
        /// </summary>
        Aircraft LoadAircraftSettings();
        bool SaveAircraftSettings(Aircraft data);
        /// <summary>
        /// Both take a database name string; DatabaseNameList above is the list of names this
        /// interface exposes.
        /// </summary>
        bool RepairDatabase(string databaseName);
        string GetDatabaseStatus(string databaseName);
        /// <summary>
        /// The rebuild calls take no arguments and report only success as a bool.
        /// </summary>
        bool RebuildJobEntries();
        bool RebuildSetupProfiles();
        /// <summary>
        /// Setup profiles are saved and read as whole lists, not one profile at a time.
        /// </summary>
        bool SaveSetupProfiles(List<SetupProfile> setupProfiles);
        List<SetupProfile> GetSetupProfileList();
        /// <summary>
        /// Unlock data is keyed by unit Guid; the cloud unlock update also takes a pin string.
        /// </summary>
        List<CompanyUnlock> GetUnitUnlockList(Guid unitId);
        bool UpdateFentenorCloudUnlock(Guid unitId, string pin);
        bool SaveFalconUnlock(FalconUnlockCode falconUnlockCode);
        
        /// <summary>
        /// Besides its model, this Update takes the current E_ScreenDisplayMode, an argument no
        /// other Update here takes.
        /// </summary>
        void UpdateAdvancedSettings(AdvancedSettingsModel data,E_ScreenDisplayMode currentMode);
        AdvancedSettingsModel LoadAdvancedSettings();
        bool SaveAdvancedSettings(AdvancedSettingsModel data);

        /// <summary>
        /// Advanced unlocks and advanced visibility return to the plain Update, Load, Save triple.
        /// </summary>
        void UpdateAdvancedUnlocks(AdvancedUnlocksModel data);
        AdvancedUnlocksModel LoadAdvancedUnlocks();
        bool SaveAdvancedUnlocks(AdvancedUnlocksModel data);

        void UpdateAdvancedVisibility(AdvancedVisibilityModel data);
        AdvancedVisibilityModel LoadAdvancedVisibility();
        bool SaveAdvancedVisibility(AdvancedVisibilityModel data);
        
        /// <summary>
        /// The data setup triple lists Save first, and its Load and Update names end in Model,
        /// unlike the other triples.
        /// </summary>
        bool SaveDataSetup(DataSetupModel data);
        DataSetupModel LoadDataSetupModel();
        void UpdateDataSetupModel(DataSetupModel data);
        /// <summary>
        /// Retention items close the list with the usual Update, Load, Save triple.
        /// </summary>
        void UpdateRetentionItems(RetentionItemsModel data);
        RetentionItemsModel LoadRetentionItems();
        bool SaveRetentionItems(RetentionItemsModel data);
    }
}
