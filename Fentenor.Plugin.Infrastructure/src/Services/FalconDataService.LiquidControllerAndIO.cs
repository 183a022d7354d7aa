/*
 * Loads, saves and upgrades stored settings for the liquid controller, device inputs, device
 * outputs and boom dispersal, and upgrades single dry gate profiles. Each kind of settings uses
 * the same pattern. Load reads either a binary file named after the model type in PC simulator
 * mode, or the active SetupProfile of the matching profile type from SetupProfileRepository. Save
 * writes back to the same place. Update raises an older DBVersion step by step on a model already
 * in memory, such as one from Load, and calls Save once if any step ran. Every method catches all
 * exceptions, writes them through the shared _logMessage field to the logging service and does not
 * rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Model;
using Fentenor.Enums;
using Fentenor.Units;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Repository;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {
        #region Liquid Controller 

        /// <summary>
        /// Migrates a liquid controller model in place to DBVersion 3 and saves it only when a step
        /// ran. The steps are cumulative: a model at version 0 passes through the version 1, 2 and
        /// 3 blocks in one call and ends at 3 with a single save. A model at 3 runs no block and is
        /// not saved.
        /// </summary>
        public void UpdateDevicesLiquidController(LiquidControllerModel data)
        {
            try
            {
                // Any step that changes the model sets this flag, and it gates the single save at
                // the end, so a model that is already current is not rewritten.
                bool newFileNeeded = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    newFileNeeded = true;
                }

                if (data.DBVersion < 2)
                {
                    data.DBVersion = 2;

                    // A freshly constructed model supplies the defaults. The falcon flow control
                    // settings below are replaced wholesale by those defaults, so any stored
                    // values for them are discarded by this step.
                    LiquidControllerModel newObj = new LiquidControllerModel();

                    // Update data for DBVersion 2

                    data.FalconFlowTurnMode = newObj.FalconFlowTurnMode;
                    data.FalconFlowInitialValve = newObj.FalconFlowInitialValve;
                    data.FalconFlowStartupHoldoff = newObj.FalconFlowStartupHoldoff;
                    data.FalconFlowTolerance = newObj.FalconFlowTolerance;
                    data.FalconFlowP = newObj.FalconFlowP;
                    data.FalconFlowI = newObj.FalconFlowI;
                    data.FalconFlowD = newObj.FalconFlowD;
                    data.FalconFlowFlowmeterKFactor = newObj.FalconFlowFlowmeterKFactor;
                    data.FalconFlowDegrees = newObj.FalconFlowDegrees;
                    data.FalconFlowTrimUpDnPercent = newObj.FalconFlowTrimUpDnPercent;
                    data.FalconFlowTrimUpDnValue = newObj.FalconFlowTrimUpDnValue;
                    data.FalconFlowTrimUpDownType = newObj.FalconFlowTrimUpDownType;


                    newFileNeeded = true;
                }

                if (data.DBVersion < 3)
                {
                    data.DBVersion = 3;

                    // Only the numeric value of the flowmeter Z factor survives this step. It is
                    // written into the default object, and that default object then replaces the
                    // stored one, so every other property of the field comes from the current
                    // defaults.
                    LiquidControllerModel newObj = new LiquidControllerModel();

                    // Update data for DBVersion 3

                    newObj.LegacyIF_FlowmeterZFactor.Value = data.LegacyIF_FlowmeterZFactor.Value;
                    data.LegacyIF_FlowmeterZFactor = newObj.LegacyIF_FlowmeterZFactor;


                    newFileNeeded = true;
                }


                // NOTE - This must be the last statement to make sure that the "DBVersion != current" will save the file for us 
                if (data.DBVersion != 3)
                {
                    // A version that the steps above did not reach, such as a stored DBVersion of
                    // 5, matches none of the < checks. It is pinned to 3 here and the model is
                    // then saved.
                    data.DBVersion = 3;
                    newFileNeeded = true;
                }

                // The save result is not checked. If the save fails, the model in memory is
                // upgraded while storage still holds the old version.
                if (newFileNeeded) SaveDevicesLiquidController(data);
            }

            catch (Exception ex)
            {
                // The timestamp is UTC plus CurrentStatus.UTCOffset. Because the exception is
                // swallowed, callers see no failure, and changes made before the exception stay on
                // the model.
                _logMessage = string.Format("{0} : Failed  : UpdateDevicesLiquidController [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Returns the liquid controller settings from storage, or a default model when the
        /// repository holds no liquid controller profile. Defaults for the two legacy fields are
        /// taken from a fresh model before the load and passed with the loaded values to
        /// RestoreUponLoad afterwards.
        /// </summary>
        public LiquidControllerModel LoadDevicesLiquidController()
        {
            LiquidControllerModel liquidControllerModel = new LiquidControllerModel();
            SLDouble legacyIF_FlowmeterZFactor;
            SLInt legacyIF_TAD;

            try
            {
                // These defaults are captured before liquidControllerModel is reassigned, because
                // the load replaces the only reference to the default object.
                legacyIF_FlowmeterZFactor = liquidControllerModel.LegacyIF_FlowmeterZFactor.Copy();
                legacyIF_TAD = liquidControllerModel.LegacyIF_TAD.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    // In simulator mode the model comes from a binary file instead of the
                    // repository.
                    liquidControllerModel = new LiquidControllerModel().FromPCSimBinaryFile("LiquidControllerModel");
                }
                else
                {
                    // LoadProfile is called with Guid.Empty and the profile type. The first
                    // profile flagged IsActive is then deserialised from its JsonData with
                    // FromBinaryString.
                    List<SetupProfile> profiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.LiquidController);

                    // When the list is empty, the default model built at the start is returned
                    // unchanged.
                    if (profiles.Count > 0) liquidControllerModel = profiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<LiquidControllerModel>();
                }

                // Restore any default values from the scope of just this model 
                if (liquidControllerModel != null)
                {
                    // Each field is replaced by the result of RestoreUponLoad, given the loaded
                    // value and the default captured before the load. If the load yielded null,
                    // this block is skipped and null is returned.
                    liquidControllerModel.LegacyIF_FlowmeterZFactor = SLDouble.RestoreUponLoad(liquidControllerModel.LegacyIF_FlowmeterZFactor, legacyIF_FlowmeterZFactor);
                    liquidControllerModel.LegacyIF_TAD = SLInt.RestoreUponLoad(liquidControllerModel.LegacyIF_TAD, legacyIF_TAD);
                }
            }

            catch (Exception ex)
            {
                // On failure a model is still returned. It is the default built at the start if
                // the exception came before the load replaced it, otherwise whatever the load had
                // already assigned.
                _logMessage = string.Format("{0} : Failed  : LoadLiquidController [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return liquidControllerModel;
        }

        /// <summary>
        /// Persists the model and returns whether the repository accepted it. In simulator mode the
        /// binary file is written but result is never assigned, so the method returns false there.
        /// Any exception also yields false.
        /// </summary>
        public bool SaveDevicesLiquidController(LiquidControllerModel data)
        {
            bool result = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("LiquidControllerModel");
                }
                else
                {
                    // The profile keeps the model's Id, is always marked active and stores the
                    // serialised model in JsonData. The return value of SaveSetupProfile becomes
                    // the method's result.
                    SetupProfile profileFL = new SetupProfile { Id = data.Id, ProfileName = "Liquid Controller Model", ProfileType = E_ProfileType.LiquidController, IsActive = true, JsonData = data.ToBinaryString() };
                    result = new SetupProfileRepository().SaveSetupProfile(profileFL);
                }
            }

            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveLiquidController [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return result;
        }

        #endregion


        #region Devices Input

        /// <summary>
        /// Device inputs have only DBVersion 1. A model at version 0 or lower, or at any value
        /// other than 1, is stamped 1 and saved. A model already at 1 is left alone and not saved.
        /// </summary>
        public void UpdateDevicesInput(DevicesInputModel data)
        {
            try
            {
                bool newFileNeeded = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;

                    newFileNeeded = true;
                }


                // NOTE - This must be the last statement to make sure that the "DBVersion != current" will save the file for us 
                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    newFileNeeded = true;
                }

                // As in the other Update methods, the result of the save is ignored.
                if (newFileNeeded) SaveDevicesInput(data);
            }

            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateDevicesInput [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads device input settings and then normalises them. The list is guaranteed at least
        /// one entry, and at most one entry stays marked as a CFC default. These changes exist only
        /// in the returned model, because nothing here saves them.
        /// </summary>
        public DevicesInputModel LoadDevicesInput()
        {
            DevicesInputModel devicesInputModel = new DevicesInputModel();

            bool cfcAlreadySet;
            List<SetupProfile> profiles;
            DevicesInput devicesInput;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    devicesInputModel = new DevicesInputModel().FromPCSimBinaryFile("DevicesInputModel");
                }
                else
                {
                    // The repository lookup works as in the other Load methods: the active profile
                    // of type DevicesInput is deserialised, and the default model is kept when no
                    // profile exists.
                    profiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.DevicesInput);

                    if (profiles.Count > 0) devicesInputModel = profiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesInputModel>();
                }

                // Make sure we have at least one object in the list - see if the objects that are present in the Devices window should be for the default object
                if (devicesInputModel.DevicesInputList == null || devicesInputModel.DevicesInputList.Count == 0)
                {
                    // A missing or empty list is replaced by one entry described as Default. It is
                    // the default for no flight mode, and CurrentDevicesInputIndex points at it.
                    devicesInputModel.DevicesInputList = new List<DevicesInput> { };
                    devicesInputModel.CurrentDevicesInputIndex = 0;

                    devicesInput = new DevicesInput();

                    devicesInput.IsDefaultFor = E_FlightMode.None;
                    devicesInput.DevicesInputDescription = "Default";

                    // The new entry takes its button events, input up and down settings, knobs and
                    // button from the model's own top-level properties of the same names. Settings
                    // held at model level therefore become the first list entry.
                    devicesInput.IncButtonEvent = devicesInputModel.IncButtonEvent;
                    devicesInput.IncrementInputDown = devicesInputModel.IncrementInputDown;
                    devicesInput.IncrementInputUp = devicesInputModel.IncrementInputUp;

                    devicesInput.DecButtonEvent = devicesInputModel.DecButtonEvent;
                    devicesInput.DecrementInputDown = devicesInputModel.DecrementInputDown;
                    devicesInput.DecrementInputUp = devicesInputModel.DecrementInputUp;

                    devicesInput.TH_UpButtonEvent = devicesInputModel.TH_UpButtonEvent;
                    devicesInput.TopHatUpInputDown = devicesInputModel.TopHatUpInputDown;
                    devicesInput.TopHatUpInputUp = devicesInputModel.TopHatUpInputUp;

                    devicesInput.TH_DownButtonEvent = devicesInputModel.TH_DownButtonEvent;
                    devicesInput.TopHatDownInputDown = devicesInputModel.TopHatDownInputDown;
                    devicesInput.TopHatDownInputUp = devicesInputModel.TopHatDownInputUp;

                    devicesInput.TH_LeftButtonEvent = devicesInputModel.TH_LeftButtonEvent;
                    devicesInput.TopHatLeftInputDown = devicesInputModel.TopHatLeftInputDown;
                    devicesInput.TopHatLeftInputUp = devicesInputModel.TopHatLeftInputUp;

                    devicesInput.TH_RightButtonEvent = devicesInputModel.TH_RightButtonEvent;
                    devicesInput.TopHatRightInputDown = devicesInputModel.TopHatRightInputDown;
                    devicesInput.TopHatRightInputUp = devicesInputModel.TopHatRightInputUp;

                    devicesInput.TH_CenterButtonEvent = devicesInputModel.TH_CenterButtonEvent;
                    devicesInput.TopHatCenterInputDown = devicesInputModel.TopHatCenterInputDown;
                    devicesInput.TopHatCenterInputUp = devicesInputModel.TopHatCenterInputUp;

                    devicesInput.EncoderCenterButtonEvent = devicesInputModel.EncoderCenterButtonEvent;
                    devicesInput.EncoderCenterInputDown = devicesInputModel.EncoderCenterInputDown;
                    devicesInput.EncoderCenterInputUp = devicesInputModel.EncoderCenterInputUp;

                    devicesInput.COMIO1InputButtonEvent = devicesInputModel.COMIO1InputButtonEvent;
                    devicesInput.COMIO1InputDown = devicesInputModel.COMIO1InputDown;
                    devicesInput.COMIO1InputUp = devicesInputModel.COMIO1InputUp;

                    devicesInput.COMInput1ButtonEvent = devicesInputModel.COMInput1ButtonEvent;
                    devicesInput.COMInput1Down = devicesInputModel.COMInput1Down;
                    devicesInput.COMInput1Up = devicesInputModel.COMInput1Up;

                    devicesInput.FlowmeterButtonEvent = devicesInputModel.FlowmeterButtonEvent;
                    devicesInput.FlowmeterDown = devicesInputModel.FlowmeterDown;
                    devicesInput.FlowmeterUp = devicesInputModel.FlowmeterUp;

                    devicesInput.OuterKnob = devicesInputModel.OuterKnob;
                    devicesInput.ButtonOuterKnob = devicesInputModel.ButtonOuterKnob;
                    devicesInput.InnerKnob = devicesInputModel.InnerKnob;
                    devicesInput.ButtonInnerKnob = devicesInputModel.ButtonInnerKnob;
                    devicesInput.Button = devicesInputModel.Button;

                    devicesInputModel.DevicesInputList.Add(devicesInput);
                }

                // Make sure only one object is set as CFC Tabs or CFC Window
                cfcAlreadySet = false;

                // Walks the list in order. The first entry marked CfcTabs, CfcTabsMulti or
                // CfcWindow ends up as CfcTabs, and every later entry with one of those values is
                // reset to None. For example, [CfcWindow, CfcTabs, None, CfcTabsMulti] becomes
                // [CfcTabs, None, None, None]: index 0 is converted and claims the slot, then
                // index 1 and index 3 are cleared.
                for (int inx = 0; inx < devicesInputModel.DevicesInputList.Count; inx++)
                {
                    if (devicesInputModel.DevicesInputList[inx].IsDefaultFor == E_FlightMode.CfcTabs)
                    {
                        if (cfcAlreadySet)
                        {
                            devicesInputModel.DevicesInputList[inx].IsDefaultFor = E_FlightMode.None;
                        }
                        else
                        {
                            cfcAlreadySet = true;
                        }
                    }

                    else if (devicesInputModel.DevicesInputList[inx].IsDefaultFor == E_FlightMode.CfcTabsMulti || devicesInputModel.DevicesInputList[inx].IsDefaultFor == E_FlightMode.CfcWindow)
                    {
                        // CfcTabsMulti and CfcWindow are never kept as such. The first one found
                        // becomes CfcTabs when no earlier entry has claimed the slot, and later
                        // ones become None.
                        if (!cfcAlreadySet)
                        {
                            devicesInputModel.DevicesInputList[inx].IsDefaultFor = E_FlightMode.CfcTabs;
                            cfcAlreadySet = true;
                        }
                        else
                        {
                            devicesInputModel.DevicesInputList[inx].IsDefaultFor = E_FlightMode.None;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // An exception here also stops the CFC pass partway, so the returned model may be
                // only partly normalised.
                _logMessage = string.Format("{0} : Failed  : LoadDevicesInput [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return devicesInputModel;
        }

        /// <summary>
        /// Saves device inputs under the DevicesInput profile type. As with the other Save methods,
        /// it returns false in simulator mode and on any exception.
        /// </summary>
        public bool SaveDevicesInput(DevicesInputModel data)
        {
            bool result = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("DevicesInputModel");
                }
                else
                {
                    SetupProfile profile = new SetupProfile { Id = data.Id, ProfileName = "Devices Input Model", ProfileType = E_ProfileType.DevicesInput, IsActive = true, JsonData = data.ToBinaryString() };
                    result = new SetupProfileRepository().SaveSetupProfile(profile);
                }
            }

            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveDevicesInput [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return result;
        }

        #endregion

        #region Devices Output

        /// <summary>
        /// Uses the same single-version upgrade as device inputs: any DBVersion other than 1
        /// becomes 1, and the model is saved.
        /// </summary>
        public void UpdateDevicesOutput(DevicesOutputModel data)
        {
            try
            {
                bool newFileNeeded = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;

                    newFileNeeded = true;
                }


                // NOTE - This must be the last statement to make sure that the "DBVersion != current" will save the file for us 
                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    newFileNeeded = true;
                }

                if (newFileNeeded) SaveDevicesOutput(data);
            }

            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateDevicesOutput [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads device output settings with no post-processing. The result is the simulator file,
        /// the active repository profile, or the default model when the repository has no
        /// DevicesOutput profile.
        /// </summary>
        public DevicesOutputModel LoadDevicesOutput()
        {
            DevicesOutputModel devicesOutputModel = new DevicesOutputModel();
            List<SetupProfile> profiles;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    devicesOutputModel = new DevicesOutputModel().FromPCSimBinaryFile("DevicesOutputModel");
                }
                else
                {
                    profiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.DevicesOutput);

                    if (profiles.Count > 0) devicesOutputModel = profiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesOutputModel>();
                }
            }

            catch (Exception ex)
            {
                // On exception the default model created at the start is returned, unless the load
                // had already assigned another one.
                _logMessage = string.Format("{0} : Failed  : LoadDevicesOutput [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return devicesOutputModel;
        }

        /// <summary>
        /// Writes device outputs under the DevicesOutput profile type. It returns the repository's
        /// result, or false in simulator mode and on failure.
        /// </summary>
        public bool SaveDevicesOutput(DevicesOutputModel data)
        {
            bool result = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("DevicesOutputModel");
                }
                else
                {
                    SetupProfile profile = new SetupProfile { Id = data.Id, ProfileName = "Devices Output Model", ProfileType = E_ProfileType.DevicesOutput, IsActive = true, JsonData = data.ToBinaryString() };
                    result = new SetupProfileRepository().SaveSetupProfile(profile);
                }
            }

            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveDevicesOutput [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return result;
        }
        
        #endregion


        #region Application Boom Dispersal

        /// <summary>
        /// Upgrades boom dispersal settings to DBVersion 2. The version 2 step sets the swath and
        /// AOI deviation tolerance enables and values to the defaults of a new model and discards
        /// any stored ones. Unlike the liquid controller steps, DBVersion is raised at the end of
        /// the block, after the fields are filled.
        /// </summary>
        public void UpdateBoomDispersal(ApplicationBoomDispersalModel data)
        {
            try
            {
                bool newFileNeeded = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    newFileNeeded = true;
                }

                if (data.DBVersion < 2)
                {
                    ApplicationBoomDispersalModel newObj = new ApplicationBoomDispersalModel();

                    data.SwathDeviationToleranceEnable = newObj.SwathDeviationToleranceEnable;
                    // Each tolerance value is assigned from Copy() of the default's SLDouble,
                    // while each enable flag is assigned directly.
                    data.SwathDeviationTolerance = newObj.SwathDeviationTolerance.Copy();

                    data.AOIDeviationToleranceEnable = newObj.AOIDeviationToleranceEnable;
                    data.AOIDeviationTolerance = newObj.AOIDeviationTolerance.Copy();

                    data.DBVersion = 2;
                    newFileNeeded = true;
                }

                // NOTE - This must be the last statement to make sure that the "DBVersion != current" will save the file for us 
                if (data.DBVersion != 2)
                {
                    // A stored version above 2, such as 4, skips the upgrade step, is reset to 2
                    // here and is then saved.
                    data.DBVersion = 2;
                    newFileNeeded = true;
                }

                if (newFileNeeded) SaveBoomDispersal(data);
            }

            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateBoomDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads boom dispersal settings and applies RestoreUponLoad to the two boom edge lead
        /// times and the two deviation tolerances. Each one is paired with the value a fresh model
        /// held before the load.
        /// </summary>
        public ApplicationBoomDispersalModel LoadBoomDispersal()
        {
            ApplicationBoomDispersalModel applicationBoomDispersalModel = new ApplicationBoomDispersalModel();
            
            SLDouble boomEdgeOffLeadTime;
            SLDouble boomEdgeOnLeadTime;
            SLDouble swathDeviationTolerance;
            SLDouble aoiDeviationTolerance;

            try
            {
                // Cache some values before the load from the file to retain any SLUnit default values
                boomEdgeOffLeadTime = applicationBoomDispersalModel.BoomEdgeOffLeadTime.Copy();
                boomEdgeOnLeadTime = applicationBoomDispersalModel.BoomEdgeOnLeadTime.Copy();
                swathDeviationTolerance = applicationBoomDispersalModel.SwathDeviationTolerance.Copy();
                aoiDeviationTolerance = applicationBoomDispersalModel.AOIDeviationTolerance.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    applicationBoomDispersalModel = new ApplicationBoomDispersalModel().FromPCSimBinaryFile("ApplicationBoomDispersalModel");
                }
                else
                {
                    List<SetupProfile> profiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.ApplicationBoomDispersal);

                    if (profiles.Count > 0) applicationBoomDispersalModel = profiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<ApplicationBoomDispersalModel>();
                }

                // A null result from the load skips restoration and is returned as null.
                if (applicationBoomDispersalModel != null)
                {
                    applicationBoomDispersalModel.BoomEdgeOffLeadTime = SLDouble.RestoreUponLoad(applicationBoomDispersalModel.BoomEdgeOffLeadTime, boomEdgeOffLeadTime);
                    applicationBoomDispersalModel.BoomEdgeOnLeadTime = SLDouble.RestoreUponLoad(applicationBoomDispersalModel.BoomEdgeOnLeadTime, boomEdgeOnLeadTime);
                    applicationBoomDispersalModel.SwathDeviationTolerance = SLDouble.RestoreUponLoad(applicationBoomDispersalModel.SwathDeviationTolerance, swathDeviationTolerance);
                    applicationBoomDispersalModel.AOIDeviationTolerance = SLDouble.RestoreUponLoad(applicationBoomDispersalModel.AOIDeviationTolerance, aoiDeviationTolerance);
                }
            }

            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadBoomDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return applicationBoomDispersalModel;
        }

        /// <summary>
        /// Saves boom dispersal settings as the single active profile of its type. It returns false
        /// in simulator mode, where result is never set, and on any exception.
        /// </summary>
        public bool SaveBoomDispersal(ApplicationBoomDispersalModel data)
        {
            bool result = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("ApplicationBoomDispersalModel");
                }
                else
                {
                    // The profile name is fixed. The repository's answer to SaveSetupProfile
                    // decides the result.
                    SetupProfile profile = new SetupProfile { Id = data.Id, ProfileName = "Application Boom Dispersal Model", ProfileType = E_ProfileType.ApplicationBoomDispersal, IsActive = true, JsonData = data.ToBinaryString() };
                    result = new SetupProfileRepository().SaveSetupProfile(profile);
                }
            }

            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveBoomDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return result;
        }

        #endregion

        #region Application Dry Gate Single Profiles
        /// <summary>
        /// Upgrades a single dry gate profile model to DBVersion 2 and passes it to
        /// SaveDryGateSingleProfiles when a step ran. The version 2 step visits every profile in
        /// DryProductProfileList and every product in each of those profiles.
        /// </summary>
        public void UpdateDryGateSingleProfiles(ApplicationDryGateSingleProfileModel data)
        {
            try
            {
                bool newFileNeeded = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    newFileNeeded = true;
                }

                if (data.DBVersion < 2)
                {
                    data.DBVersion = 2;
                    // Version 2 adds a source to every dry product. Products in the profile named
                    // exactly "Default Dry Profile" are marked FenteNor, and all others are marked
                    // User. The match is case sensitive.
                    foreach (DryProductProfile p in data.DryProductProfileList)
                    {
                        // One source is chosen per profile and applied to all of its products:
                        // E_ProfileSource.ProfileMaker for a name that matches, User otherwise.
                        E_ProfileSource e = E_ProfileSource.User;
                        if (p.ProfileName.Equals("Default Dry Profile"))
                        {
                            e = E_ProfileSource.ProfileMaker;
                        }
                        foreach (DryProduct k in p.DryProductList)
                        {
                            k.Source = e;
                        }
                        // During the upgrade the profile's last edited year and day are set to -1,
                        // so upgraded profiles carry -1 in these fields rather than an edit date.
                        p.LastEditedYear = -1;
                        p.LastEditedYear = -1;
                        p.LastEditedDay = -1;
                    }
                    newFileNeeded = true;
                }


                // NOTE - This must be the last statement to make sure that the "DBVersion != current" will save the file for us 
                if (data.DBVersion != 2)
                {
                    // As in the other Update methods, a stored version above 2 is reset to 2 and
                    // saved.
                    data.DBVersion = 2;
                    newFileNeeded = true;
                }

                // The whole model is saved in one call, and the result is not checked.
                if (newFileNeeded) SaveDryGateSingleProfiles(data);
            }

            catch (Exception ex)
            {
                // An exception thrown mid-loop leaves the earlier profiles already converted in
                // memory. Because the save is skipped, storage keeps the old version.
                _logMessage = string.Format("{0} : Failed  : UpdateDryGateSingleProfiles [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        #endregion
    }
}
