/*
 * Loads, saves and version-upgrades a set of setup models: metered dispersal, hopper, liquid
 * advanced, flow control, pattern swath pattern, pattern swath swath and the aircraft. Each Load
 * builds a default model, reads a stored copy and puts back selected numeric fields from the
 * defaults via RestoreUponLoad. It reads from a simulator binary file when
 * `_configManagerService.PCSimulatorMode` is set, and otherwise from the active `SetupProfile` of
 * the matching profile type. Each Save writes to the same file name or profile type that its Load
 * reads. Each Update raises an older `DBVersion` step by step and saves only if something changed.
 * Every failure is caught, written through `_loggingService` and stored in the shared
 * `_logMessage` field.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Repository;
using Fentenor.Units;
using FenteNor.Repository;
using System;
using System.Linq;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {
        #region Public methods

        /// <summary>
        /// Loads MeteredDispersal from EMP
        /// </summary>
        public ApplicationMeteredDispersalModel LoadMeteredDispersal()
        {
            // The default model does two jobs: it supplies the default values copied below, and it
            // is what the caller gets back if loading throws before `retval` is replaced.
            ApplicationMeteredDispersalModel retval = new ApplicationMeteredDispersalModel();

            try
            {
                // The copies must be taken before `retval` is reassigned. After the load, `retval`
                // holds stored values, so taking the copies later would capture those instead of
                // the model's defaults.
                SLDouble meteredEdgeOffLeadTime = retval.MeteredEdgeOffLeadTime.Copy();
                SLDouble meteredEdgeOnLeadTime = retval.MeteredEdgeOnLeadTime.Copy();

                // Simulator mode reads from a local binary file and never touches the profile
                // repository.
                if (_configManagerService.PCSimulatorMode)
                {
                    retval = new ApplicationMeteredDispersalModel().FromPCSimBinaryFile<ApplicationMeteredDispersalModel>("ApplicationMeteredDispersalModel");
                }
                else
                {
                    // `Guid.Empty` and `ApplicationMeteredDispersal` select the profiles to read.
                    // The profile type must match the one `SaveMeteredDispersal` writes, or a
                    // saved model will never be found here.
                    System.Collections.Generic.List<SetupProfile> list = new SetupProfileRepository().LoadProfile(System.Guid.Empty, E_ProfileType.ApplicationMeteredDispersal);
                    // An empty list leaves `retval` as the fresh default model. Otherwise the
                    // first profile marked active is deserialized from its `JsonData` string with
                    // `FromBinaryString`.
                    if (list.Count > 0)
                        retval = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<ApplicationMeteredDispersalModel>();
                }

                // The guard means that if the deserializer hands back null, no field is restored
                // and the caller receives null rather than the default model.
                if (retval != null)
                {
                    // `RestoreUponLoad` gets the stored value first and the default copy second,
                    // and its result replaces the field. Only these two lead times go through this
                    // step; the model's other fields stay exactly as loaded.
                    retval.MeteredEdgeOffLeadTime = SLDouble.RestoreUponLoad(retval.MeteredEdgeOffLeadTime, meteredEdgeOffLeadTime);
                    retval.MeteredEdgeOnLeadTime = SLDouble.RestoreUponLoad(retval.MeteredEdgeOnLeadTime, meteredEdgeOnLeadTime);
                }
            }
            catch (Exception ex)
            {
                // The timestamp is UTC shifted by `CurrentStatus.UTCOffset`. The short message
                // names the method and `CODE_FILE`, and the second argument adds the full
                // exception text.
                _logMessage = string.Format("{0} : Failed  : LoadMeteredDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            // Returns the loaded model, the default model when nothing was loaded or an exception
            // occurred, or null as described above.
            return retval;
        }

        /// <summary>
        /// Saves new MeteredDispersal in PC Simulator mode or to EMP
        /// </summary>
        public bool SaveMeteredDispersal(ApplicationMeteredDispersalModel data)
        {
            // Only the repository branch assigns the result. A simulator file write therefore
            // still returns false, and callers cannot use the flag to confirm a simulator save.
            bool retval = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    // The file name must equal the one `LoadMeteredDispersal` passes to
                    // `FromPCSimBinaryFile`.
                    data.ToPCSimBinaryFile<ApplicationMeteredDispersalModel>("ApplicationMeteredDispersalModel");
                }
                else
                {
                    // The profile reuses the model's `Id`. It is marked active, which is what the
                    // Load side filters on. The whole model is serialized into `JsonData` by
                    // `ToBinaryString`.
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Application Metered Dispersal Model",
                        ProfileType = E_ProfileType.ApplicationMeteredDispersal,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    // The repository's return value becomes this method's result. An exception
                    // here is logged and leaves the result false.
                    retval = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveMeteredDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Upgrades a hopper model in place; the caller's object is the one changed and then saved.
        /// The steps run in ascending version order so an old record passes through every step. For
        /// example, `DBVersion` 0 becomes 1, then gets the metered loads reset and becomes 2, and
        /// is saved once.
        /// </summary>
        public void UpdateHopper(ApplicationHopperModel data)
        {
            try
            {
                bool isDirty = false;

                // A model with no version yet is stamped as version 1 before any later step runs.
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    // Added new setting DBVersion
                    isDirty = true;
                }

                // Version 2 replaces the current, default and last metered hopper loads with
                // copies taken from a freshly constructed model. Any stored values for those three
                // fields are discarded.
                if (data.DBVersion < 2)
                {
                    ApplicationHopperModel temp = new ApplicationHopperModel();
                    data.CurrentHopperLoadMetered = temp.CurrentHopperLoadMetered.Copy();
                    data.DefaultHopperLoadMetered = temp.DefaultHopperLoadMetered.Copy();
                    data.LastHopperLoadMetered = temp.LastHopperLoadMetered.Copy();
                    data.DBVersion = 2;
                    isDirty = true;
                }

                // Latest Version
                if (data.DBVersion != 2)
                {
                    // Any version above 2, for example 3, is forced back to 2 and saved, so the
                    // stored record always ends at the newest version this code knows.
                    data.DBVersion = 2;
                    isDirty = true;
                }

                // A model already at version 2 is not saved again. The save result is ignored, and
                // a failed save is only logged inside `SaveHopper`.
                if (isDirty)
                    SaveHopper(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateHopper [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the Hopper from EMP
        /// </summary>
        public ApplicationHopperModel LoadHopper()
        {
            // The default hopper model provides the six load values copied below and is also the
            // fallback result.
            ApplicationHopperModel retval = new ApplicationHopperModel();

            try
            {
                // The current, last and default loads are captured for both liquid and dry, before
                // `retval` can be replaced by the stored model.
                SLDouble currentHopperLoadLiquid = retval.CurrentHopperLoadLiquid.Copy();
                SLDouble currentHopperLastLoadLiquid = retval.LastHopperLoadLiquid.Copy();
                SLDouble currentHopperDefaultLoadLiquid = retval.DefaultHopperLoadLiquid.Copy();
                SLDouble currentHopperLoadDry = retval.CurrentHopperLoadDry.Copy();
                SLDouble currentHopperLastLoadDry = retval.LastHopperLoadDry.Copy();
                SLDouble currentHopperDefaultLoadDry = retval.DefaultHopperLoadDry.Copy();

                // Simulator mode reads the `ApplicationHopperModel` file instead of the
                // repository.
                if (_configManagerService.PCSimulatorMode)
                {
                    retval = new ApplicationHopperModel().FromPCSimBinaryFile<ApplicationHopperModel>("ApplicationHopperModel");
                }
                else
                {
                    // Reads profiles of type `ApplicationHopper`. An empty list keeps the default
                    // model; otherwise the first active profile is deserialized.
                    System.Collections.Generic.List<SetupProfile> list = new SetupProfileRepository().LoadProfile(System.Guid.Empty, E_ProfileType.ApplicationHopper);
                    if (list.Count > 0)
                        retval = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<ApplicationHopperModel>();
                }

                // Only the six liquid and dry loads are passed through `RestoreUponLoad`. The
                // metered loads that `UpdateHopper` resets are taken as stored.
                if (retval != null)
                {
                    // Each call pairs a stored field with the copy of the same field from the
                    // default model. For example, `LastHopperLoadLiquid` is paired with
                    // `currentHopperLastLoadLiquid`.
                    retval.CurrentHopperLoadLiquid = SLDouble.RestoreUponLoad(retval.CurrentHopperLoadLiquid, currentHopperLoadLiquid);
                    retval.LastHopperLoadLiquid = SLDouble.RestoreUponLoad(retval.LastHopperLoadLiquid, currentHopperLastLoadLiquid);
                    retval.DefaultHopperLoadLiquid = SLDouble.RestoreUponLoad(retval.DefaultHopperLoadLiquid, currentHopperDefaultLoadLiquid);
                    retval.CurrentHopperLoadDry = SLDouble.RestoreUponLoad(retval.CurrentHopperLoadDry, currentHopperLoadDry);
                    retval.LastHopperLoadDry = SLDouble.RestoreUponLoad(retval.LastHopperLoadDry, currentHopperLastLoadDry);
                    retval.DefaultHopperLoadDry = SLDouble.RestoreUponLoad(retval.DefaultHopperLoadDry, currentHopperDefaultLoadDry);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadHopper [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Saves new Hopper in PC Simulator mode or to EMP
        /// </summary>
        public bool SaveHopper(ApplicationHopperModel data)
        {
            // As with the other saves, the simulator branch does not change this false result.
            bool retval = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    // Uses the same file name that `LoadHopper` reads in simulator mode.
                    data.ToPCSimBinaryFile<ApplicationHopperModel>("ApplicationHopperModel");
                }
                else
                {
                    // `IsActive` is set to true so that `LoadHopper`'s active filter can select
                    // this profile.
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Application Hopper Model",
                        ProfileType = E_ProfileType.ApplicationHopper,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    retval = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveHopper [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Upgrades a liquid advanced model in place through versions 1 and 2, saving only when a
        /// step changed it.
        /// </summary>
        public void UpdateLiquidAdvanced(DevicesLiquidAdvancedModel data)
        {
            try
            {
                bool isDirty = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    // Added new setting DBVersion
                    isDirty = true;
                }

                if (data.DBVersion < 2)
                {
                    // Version 2 resets the filter tolerance holdoff, the trim up/down value and
                    // its warned flag to the values a new model starts with. The values are
                    // assigned directly rather than copied.
                    DevicesLiquidAdvancedModel temp = new DevicesLiquidAdvancedModel();
                    data.FilterToleranceHoldoff = temp.FilterToleranceHoldoff;
                    data.TrimUpDnValue = temp.TrimUpDnValue;
                    data.TrimUpDnValueWarned = temp.TrimUpDnValueWarned;
                    data.DBVersion = 2;
                    isDirty = true;
                }

                // Latest Version
                if (data.DBVersion != 2)
                {
                    // Versions above 2 are pulled back to 2 and saved.
                    data.DBVersion = 2;
                    isDirty = true;
                }

                // Saving goes through `SaveLiquidAdvanced`, so simulator mode writes the file and
                // otherwise a `DevicesLiquidAdvanced` profile is written.
                if (isDirty)
                    SaveLiquidAdvanced(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateLiquidAdvanced [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the LiquidAdvanced from EMP
        /// </summary>
        public DevicesLiquidAdvancedModel LoadLiquidAdvanced()
        {
            // The fresh model supplies five default values below and is the fallback result.
            DevicesLiquidAdvancedModel retval = new DevicesLiquidAdvancedModel();

            try
            {
                // Two percentages, a valve time and two values are copied from the defaults before
                // the stored model can replace `retval`.
                SLDouble percent1 = retval.TrimUpDnPercent.Copy();
                SLDouble percent2 = retval.MoveIntelliFlowValveOnTurnsPercent.Copy();
                SLDouble time = retval.TestValveOpenCloseTime.Copy();
                SLDouble value1 = retval.FilterToleranceHoldoff.Copy();
                SLDouble value2 = retval.TrimUpDnValue.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    retval = new DevicesLiquidAdvancedModel().FromPCSimBinaryFile<DevicesLiquidAdvancedModel>("DevicesLiquidAdvancedModel");
                }
                else
                {
                    System.Collections.Generic.List<SetupProfile> list = new SetupProfileRepository().LoadProfile(System.Guid.Empty, E_ProfileType.DevicesLiquidAdvanced);
                    if (list.Count > 0)
                        retval = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesLiquidAdvancedModel>();
                }

                // After a non-null load, each of the five fields is run through `RestoreUponLoad`
                // with its matching default copy.
                if (retval != null)
                {
                    retval.TrimUpDnPercent = SLDouble.RestoreUponLoad(retval.TrimUpDnPercent, percent1);
                    retval.MoveIntelliFlowValveOnTurnsPercent = SLDouble.RestoreUponLoad(retval.MoveIntelliFlowValveOnTurnsPercent, percent2);
                    retval.TestValveOpenCloseTime = SLDouble.RestoreUponLoad(retval.TestValveOpenCloseTime, time);
                    retval.FilterToleranceHoldoff = SLDouble.RestoreUponLoad(retval.FilterToleranceHoldoff, value1);
                    retval.TrimUpDnValue = SLDouble.RestoreUponLoad(retval.TrimUpDnValue, value2);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadLiquidAdvanced [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Saves new LiquidAdvanced in PC Simulator mode or to EMP
        /// </summary>
        public bool SaveLiquidAdvanced(DevicesLiquidAdvancedModel data)
        {
            // The result is true only when the repository reports a successful save.
            bool retval = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<DevicesLiquidAdvancedModel>("DevicesLiquidAdvancedModel");
                }
                else
                {
                    // The profile type here must stay the same as the one `LoadLiquidAdvanced`
                    // queries.
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Liquid Advanced Model",
                        ProfileType = E_ProfileType.DevicesLiquidAdvanced,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    retval = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveLiquidAdvanced [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Flow control has a single version. A missing version becomes 1, and any other value is
        /// forced to 1; either change triggers a save.
        /// </summary>
        public void UpdateFlowControlSetup(ApplicationFlowControlModel data)
        {
            try
            {
                bool isDirty = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    // Added new setting DBVersion
                    isDirty = true;
                }

                // Latest Version
                if (data.DBVersion != 1)
                {
                    // For example, a stored version of 4 becomes 1 and the model is saved.
                    data.DBVersion = 1;
                    isDirty = true;
                }

                // A model already at version 1 is left alone and not written.
                if (isDirty)
                    SaveFlowControlSetup(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateFlowControlSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the FlowControlSetup from EMP
        /// </summary>
        public ApplicationFlowControlModel LoadFlowControlSetup()
        {
            // Unlike the other loads, no fields are captured or restored, so the stored flow
            // control model is returned exactly as deserialized.
            ApplicationFlowControlModel retval = new ApplicationFlowControlModel();

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    retval = new ApplicationFlowControlModel().FromPCSimBinaryFile<ApplicationFlowControlModel>("ApplicationFlowControlModel");
                }
                else
                {
                    // Reads `ApplicationFlowControl` profiles and deserializes the first active
                    // one when the list is not empty.
                    System.Collections.Generic.List<SetupProfile> list = new SetupProfileRepository().LoadProfile(System.Guid.Empty, E_ProfileType.ApplicationFlowControl);
                    if (list.Count > 0)
                        retval = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<ApplicationFlowControlModel>();
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadFlowControlSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Saves new FlowControlSetup in PC Simulator mode or to EMP
        /// </summary>
        public bool SaveFlowControlSetup(ApplicationFlowControlModel data)
        {
            // The simulator branch leaves the result false.
            bool retval = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<ApplicationFlowControlModel>("ApplicationFlowControlModel");
                }
                else
                {
                    // The profile type and `IsActive` flag match what `LoadFlowControlSetup` looks
                    // for.
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Flow Control Setup Model",
                        ProfileType = E_ProfileType.ApplicationFlowControl,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    retval = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveFlowControlSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Upgrades a pattern model in place through three versions, each step only touching the
        /// fields that version introduced. For example, a version 1 record gets
        /// `FlexSubPatternType` None and `BoomTrack` true, ends at 3 and is saved.
        /// </summary>
        public void UpdatePatternSwathPattern(PatternSwathPatternModel data)
        {
            try
            {
                bool isDirty = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    // Added new setting DBVersion
                    isDirty = true;
                }

                if (data.DBVersion < 2)
                {
                    // Version 2 sets the flex sub-pattern to `None`, whatever the record held
                    // before.
                    data.DBVersion = 2;
                    data.FlexSubPatternType = E_PatternType.None;
                    isDirty = true;
                }

                if (data.DBVersion < 3)
                {
                    // Version 3 turns `BoomTrack` on for every record upgraded from an earlier
                    // version.
                    data.DBVersion = 3;
                    data.BoomTrack = true;
                    isDirty = true;
                }

                // Latest Version
                if (data.DBVersion != 3)
                {
                    // Versions above 3 are reset to 3 and saved.
                    data.DBVersion = 3;
                    isDirty = true;
                }

                // Writes through `SavePatternSwathPattern` only when a step above changed the
                // model.
                if (isDirty)
                    SavePatternSwathPattern(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdatePatternSwathPattern [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the PatternSwathPattern from EMP
        /// </summary>
        public PatternSwathPatternModel LoadPatternSwathPattern()
        {
            // The default pattern model supplies two integer values below and is the fallback
            // result.
            PatternSwathPatternModel retval = new PatternSwathPatternModel();

            try
            {
                // The total field count and the swath count are `SLInt` values, copied from the
                // defaults before the load replaces `retval`.
                SLInt int1 = retval.BackToBackMultiTotalFields.Copy();
                SLInt int2 = retval.QuickTrackXSwaths.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    retval = new PatternSwathPatternModel().FromPCSimBinaryFile<PatternSwathPatternModel>("PatternSwathPatternModel");
                }
                else
                {
                    System.Collections.Generic.List<SetupProfile> list = new SetupProfileRepository().LoadProfile(System.Guid.Empty, E_ProfileType.PatternSwathPattern);
                    if (list.Count > 0)
                        retval = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<PatternSwathPatternModel>();
                }

                if (retval != null)
                {
                    // The two integers are restored with `SLInt.RestoreUponLoad`, using the same
                    // stored-then-default argument order as the double fields elsewhere.
                    retval.BackToBackMultiTotalFields = SLInt.RestoreUponLoad(retval.BackToBackMultiTotalFields, int1);
                    retval.QuickTrackXSwaths = SLInt.RestoreUponLoad(retval.QuickTrackXSwaths, int2);
                    // The quick "once" pattern type is mapped to `QuickRacetrack` with repeat
                    // turned off. The change exists only in the returned object until a later save
                    // writes it back.
                    if(retval.PatternType == E_PatternType.QuickRacetrackOnce_DONOTUSE)
                    {
                        retval.PatternType = E_PatternType.QuickRacetrack;
                        retval.QuickRaceTrackRepeat = false; // For backwards compatible
                    }

                    // The plain "once" racetrack maps to `Racetrack`, and likewise clears
                    // `QuickRaceTrackRepeat`.
                    if (retval.PatternType == E_PatternType.RacetrackOnce_DONOTUSE)
                    {
                        retval.PatternType = E_PatternType.Racetrack;
                        retval.QuickRaceTrackRepeat = false; // For backwards compatible
                    }
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadPatternSwathPattern [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Saves new PatternSwathPattern in PC Simulator mode or to EMP
        /// </summary>
        public bool SavePatternSwathPattern(PatternSwathPatternModel data)
        {
            // The simulator file write leaves the result false.
            bool retval = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<PatternSwathPatternModel>("PatternSwathPatternModel");
                }
                else
                {
                    // The profile is stored active under `PatternSwathPattern`, the type
                    // `LoadPatternSwathPattern` reads.
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Pattern Swath Pattern Model",
                        ProfileType = E_ProfileType.PatternSwathPattern,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    retval = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SavePatternSwathPattern [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Upgrades a swath model in place. Version 2 resets the fire swath width to a fresh
        /// model's value, and any version above 2 is pulled back to 2.
        /// </summary>
        public void UpdatePatternSwathSwath(PatternSwathSwathModel data)
        {
            try
            {
                bool isDirty = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    // Added new setting DBVersion
                    isDirty = true;
                }

                if (data.DBVersion < 2)
                {
                    // `Copy` gives the model its own width object instead of one shared with the
                    // discarded `temp` model.
                    PatternSwathSwathModel temp = new PatternSwathSwathModel();
                    data.FireSwathWidth = temp.FireSwathWidth.Copy();
                    data.DBVersion = 2;
                    isDirty = true;
                }

                // Latest Version
                if (data.DBVersion != 2)
                {
                    // For example, a stored version 7 is set to 2 and the model is saved.
                    data.DBVersion = 2;
                    isDirty = true;
                }

                if (isDirty)
                    SavePatternSwathSwath(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdatePatternSwathSwath [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the PatternSwathSwath from EMP
        /// </summary>
        public PatternSwathSwathModel LoadPatternSwathSwath()
        {
            // The default swath model supplies three widths below and is the fallback result.
            PatternSwathSwathModel retval = new PatternSwathSwathModel();

            try
            {
                // The liquid, dry gate and dry metered widths are copied before the load can
                // replace `retval`.
                SLDouble liquid = retval.LiquidSwathWidth.Copy();
                SLDouble dryGate = retval.DryGateSwathWidth.Copy();
                SLDouble dryMetered = retval.DryMeteredSwathWidth.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    retval = new PatternSwathSwathModel().FromPCSimBinaryFile<PatternSwathSwathModel>("PatternSwathSwathModel");
                }
                else
                {
                    System.Collections.Generic.List<SetupProfile> list = new SetupProfileRepository().LoadProfile(System.Guid.Empty, E_ProfileType.PatternSwathSwath);
                    if (list.Count > 0)
                        retval = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<PatternSwathSwathModel>();
                }

                // After a non-null load, only these three widths go through `RestoreUponLoad`. The
                // fire swath width is kept as stored.
                if (retval != null)
                {
                    retval.LiquidSwathWidth = SLDouble.RestoreUponLoad(retval.LiquidSwathWidth, liquid);
                    retval.DryGateSwathWidth = SLDouble.RestoreUponLoad(retval.DryGateSwathWidth, dryGate);
                    retval.DryMeteredSwathWidth = SLDouble.RestoreUponLoad(retval.DryMeteredSwathWidth, dryMetered);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadPatternSwathSwath [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Saves new PatternSwathSwath in PC Simulator mode or to EMP
        /// </summary>
        public bool SavePatternSwathSwath(PatternSwathSwathModel data)
        {
            // The simulator branch leaves the result false.
            bool retval = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<PatternSwathSwathModel>("PatternSwathSwathModel");
                }
                else
                {
                    // Stored active under `PatternSwathSwath`, matching the type
                    // `LoadPatternSwathSwath` queries.
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Pattern Swath Swath Model",
                        ProfileType = E_ProfileType.PatternSwathSwath,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    retval = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SavePatternSwathSwath [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Loads an Aircraft from Local Storage
        /// </summary>
        public Aircraft LoadAircraftSettings()
        {
            // In simulator mode there is no file fallback, so the caller always gets this newly
            // constructed aircraft. The same default is returned if the repository throws.
            Aircraft retval = new Aircraft();

            try
            {
                if(!_configManagerService.PCSimulatorMode)
                {
                    // Outside simulator mode, the result is whatever `LoadLocalAircraft` returns.
                    retval = new AircraftRepository().LoadLocalAircraft();
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadAircraftSettings [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }

        /// <summary>
        /// Saves an Aircraft to Local Storage
        /// </summary>
        public bool SaveAircraftSettings(Aircraft data)
        {
            // In simulator mode nothing is written and false is returned. Otherwise the result
            // comes from `SaveLocal`, or stays false if it throws.
            bool retval = false;

            try
            {
                if (!_configManagerService.PCSimulatorMode)
                {
                    retval = new AircraftRepository().SaveLocal(data);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveAircraftSettings [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            return retval;
        }


        #endregion
    }
}
