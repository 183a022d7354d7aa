/*
 * Loads, saves and migrates the stored settings for several application models: liquid dual,
 * liquid and fire flow control, application offset, gate dispersal, and the migration for metered
 * dispersal. Each Update method raises an older DBVersion one step at a time to the current one,
 * fills the fields each step introduced, and saves only when something changed. Load and Save both
 * branch on PCSimulatorMode: in the simulator they use a binary file named after the model type,
 * and otherwise a SetupProfile record keyed by profile type through SetupProfileRepository. Each
 * method catches its own exceptions and logs them with the offset-adjusted time and CODE_FILE
 * instead of rethrowing.
 */
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Repository;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {

        #region Update methods

        /// <summary>
        /// Migrates a loaded liquid dual model in place to DBVersion 2, then persists it through
        /// SaveFlowControlLiquidDual if any step changed it. The steps run in ascending order, so a
        /// record at version 0 passes through both: 0 becomes 1, then 1 becomes 2 with the height
        /// fields filled. A record already at 2 is left untouched and is not saved. LBdata supplies
        /// the lightbar values used as defaults for the heights.
        /// </summary>
        public void UpdateFlowControlLiquidDual(ApplicationFlowControlLiquidDualModel data, LightbarDisplaysModel LBdata)
        {
            try
            {
                // resave records whether any step below altered data, so one save at the end
                // covers every step that ran.
                bool  resave = false;

                // DBVERSION
                if (data.DBVersion < 1)
                {
                    // Version 1 adds no fields to this model; only the number moves forward, and
                    // the next block still runs because 1 is below 2.
                    data.DBVersion = 1;
                    resave = true;
                }

                // DBVERSION
                if (data.DBVersion < 2)
                {
                    // Version 2 introduced the application height settings, so they are rebuilt
                    // from the Copy() of a freshly constructed model's defaults rather than kept
                    // from the older record.
                    ApplicationFlowControlLiquidDualModel def = new ApplicationFlowControlLiquidDualModel ();
                    
                    data.ApplicationHeight = def.ApplicationHeight.Copy ();
                    data.ApplicationHeightTolerance = def.ApplicationHeightTolerance.Copy ();
                    // Asks the lightbar settings for the LiquidDual default display, and ok1
                    // reports whether one was found. Only the Value of each height is taken from
                    // it, so the units, limits and format of the default SLDouble stay as they
                    // are. When ok1 is false, the model defaults remain.
                    var(ok1, lbd) = LBdata.LightbarDisplayForDefault(E_FlightMode.LiquidDual);
                    if( ok1 )
                    {
                        data.ApplicationHeight.Value = lbd.ApplicationHeight.Value;
                        data.ApplicationHeightTolerance.Value = lbd.ApplicationHeightTolerance.Value;
                    }
                    // The version is set only after the fields are filled, so an exception above
                    // leaves DBVersion below 2.
                    data.DBVersion = 2;
                    resave = true;
                }

                // CHECKVERSION
                if (data.DBVersion != 2)
                {
                    // After the steps above, any version that was lower already equals 2, so only
                    // a higher stored value reaches here. For example, a stored 3 is rewritten as
                    // 2 and saved.
                    data.DBVersion = 2;
                    resave = true;
                }

                // One save for all migration steps. An untouched record at version 2 causes no
                // write.
                if (resave) SaveFlowControlLiquidDual(data);
            }
            catch (Exception except)
            {
                // A failure anywhere above is logged, not rethrown. data may already hold part of
                // the migration in memory without having been saved.
                _logMessage = string.Format("{0} : Failed  : UpdateFlowControlLiquidDual [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, except.ToString()));
            }
        }
        /// <summary>
        /// Builds the liquid dual model from storage. It starts from a default-constructed
        /// instance, which remains the model used when no profile of this type exists.
        /// </summary>
        public ApplicationFlowControlLiquidDualModel LoadFlowControlLiquidDual()
        {
            ApplicationFlowControlLiquidDualModel model = new ApplicationFlowControlLiquidDualModel();
            // These hold snapshots of the default heights for RestoreUponLoad.
            SLDouble L_ApplicationHeight, L_ApplicationHeightTolerance;
            List<SetupProfile> setupProfiles;

            try
            {
                // The snapshots are taken before model is reassigned. After deserialization the
                // variable refers to the loaded object, and the defaults would no longer be
                // reachable.
                L_ApplicationHeight = model.ApplicationHeight.Copy();
                L_ApplicationHeightTolerance = model.ApplicationHeightTolerance.Copy();

                // In simulator mode the model comes from a binary file named after the type.
                // Otherwise it comes from the database profile.
                if (_configManagerService.PCSimulatorMode)
                {
                    model  = model.FromPCSimBinaryFile<ApplicationFlowControlLiquidDualModel>( "ApplicationFlowControlLiquidDualModel");
                }
                else
                {
                    // Queries with Guid.Empty and the liquid dual profile type, then deserializes
                    // the stored string of the active entry. SaveFlowControlLiquidDual writes
                    // IsActive = true, which is what this filter matches. An empty list keeps the
                    // default model.
                    setupProfiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.ApplicationLiquidDual);
                    if (setupProfiles.Count > 0) model = setupProfiles.Where( a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<ApplicationFlowControlLiquidDualModel>();
                }

                // When deserialization yields null, the restore is skipped and null is returned.
                // Otherwise each height and its pre-load snapshot go to SLDouble.RestoreUponLoad,
                // and its result replaces the loaded value.
                if (model != null)
                {
                    model.ApplicationHeight               = SLDouble.RestoreUponLoad(model.ApplicationHeight             , L_ApplicationHeight);
                    model.ApplicationHeightTolerance      = SLDouble.RestoreUponLoad(model.ApplicationHeightTolerance    , L_ApplicationHeightTolerance);
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and model is still returned: whichever instance was last
                // assigned before the failure.
                _logMessage = string.Format("{0} : Failed  : LoadFlowControlLiquidDual [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return model;
        }
        /// <summary>
        /// Writes the model either to the simulator file or, outside simulator mode, inside an
        /// active SetupProfile of type ApplicationLiquidDual. The returned flag is what
        /// SaveSetupProfile reports, and false when an exception is caught.
        /// </summary>
        public bool SaveFlowControlLiquidDual(ApplicationFlowControlLiquidDualModel data)
        {
            bool b_result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<ApplicationFlowControlLiquidDualModel>("ApplicationFlowControlLiquidDualModel");
                }
                else
                {
                    // The profile Id is taken from data.Id, so repeated saves of one model carry
                    // the same Id. ProfileType is the key that LoadFlowControlLiquidDual queries,
                    // and JsonData holds the model's binary-string form.
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Application Liquid Dual Model",
                        ProfileType = E_ProfileType.ApplicationLiquidDual,
                        IsActive = true,
                        JsonData = data.ToBinaryString<ApplicationFlowControlLiquidDualModel>()
                    };

                    b_result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveFlowControlLiquidDual [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return b_result;
        }


        /// <summary>
        /// Same two-step migration as the liquid dual variant. Here the defaults come from
        /// ApplicationFlowControlLiquidModel, the lightbar entry requested is
        /// E_FlightMode.Application, and the result is stored through SaveFlowControlLiquid.
        /// </summary>
        public void UpdateFlowControlLiquid(ApplicationFlowControlLiquidModel data, LightbarDisplaysModel LBdata)
        {
            try
            {
                bool resave = false;

                // DBVERSION
                if (data.DBVersion < 1)
                {
                    // Nothing besides the version changes at step 1, and the version 2 block below
                    // still applies to the record.
                    data.DBVersion = 1;
                    resave = true;
                }

                // DBVERSION
                if (data.DBVersion < 2)
                {
                    // Fresh heights replace the record's, with the full SLDouble settings taken
                    // from a default model before the lightbar values are applied.
                    ApplicationFlowControlLiquidModel def = new ApplicationFlowControlLiquidModel ();
                    
                    data.ApplicationHeight = def.ApplicationHeight.Copy ();
                    data.ApplicationHeightTolerance = def.ApplicationHeightTolerance.Copy ();
                    // Uses the Application flight mode's default display. Only Value is copied,
                    // and only when ok1 is true.
                    var(ok1, lbd) = LBdata.LightbarDisplayForDefault(E_FlightMode.Application);
                    if( ok1 )
                    {
                        data.ApplicationHeight.Value = lbd.ApplicationHeight.Value;
                        data.ApplicationHeightTolerance.Value = lbd.ApplicationHeightTolerance.Value;
                    }
                    data.DBVersion = 2;
                    resave = true;
                }

                // CHECKVERSION
                if (data.DBVersion != 2)
                {
                    // Example: a stored DBVersion of 4 skips both steps, is rewritten as 2 here,
                    // and resave triggers a save.
                    data.DBVersion = 2;
                    resave = true;
                }

                // Saved once through SaveFlowControlLiquid when any of the three checks fired.
                if (resave) SaveFlowControlLiquid(data);
            }
            catch (Exception except)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateFlowControlLiquid [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, except.ToString()));
            }
        }
        /// <summary>
        /// Builds the liquid flow control model from storage. Besides the two heights, it also
        /// restores the target application rate and the estimated flow rate.
        /// </summary>
        public ApplicationFlowControlLiquidModel LoadFlowControlLiquid()
        {
            ApplicationFlowControlLiquidModel model = new ApplicationFlowControlLiquidModel();
            SLDouble L_ApplicationHeight, L_ApplicationHeightTolerance, L_TargetApplicationRateLiquid, L_EstimatedFlowRateLiquid;
            List<SetupProfile> setupProfiles;

            try
            {
                // All four snapshots come from the default instance before model is replaced by
                // the loaded one.
                L_ApplicationHeight = model.ApplicationHeight.Copy();
                L_ApplicationHeightTolerance = model.ApplicationHeightTolerance.Copy();
                L_TargetApplicationRateLiquid = model.TargetApplicationRateLiquid.Copy();
                L_EstimatedFlowRateLiquid = model.EstimatedFlowRateLiquid.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    model  = model.FromPCSimBinaryFile<ApplicationFlowControlLiquidModel>( "ApplicationFlowControlLiquidModel");
                }
                else
                {
                    // Reads profiles of type ApplicationLiquid, the type SaveFlowControlLiquid
                    // writes, and deserializes the active one.
                    setupProfiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.ApplicationLiquid);
                    if (setupProfiles.Count > 0) model = setupProfiles.Where( a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<ApplicationFlowControlLiquidModel>();
                }

                // Each of the four loaded values is paired with its matching default snapshot. A
                // null model skips this and is returned as null.
                if (model != null)
                {
                    model.ApplicationHeight               = SLDouble.RestoreUponLoad(model.ApplicationHeight             , L_ApplicationHeight);
                    model.ApplicationHeightTolerance      = SLDouble.RestoreUponLoad(model.ApplicationHeightTolerance    , L_ApplicationHeightTolerance);
                    model.TargetApplicationRateLiquid     = SLDouble.RestoreUponLoad(model.TargetApplicationRateLiquid   , L_TargetApplicationRateLiquid);
                    model.EstimatedFlowRateLiquid         = SLDouble.RestoreUponLoad(model.EstimatedFlowRateLiquid       , L_EstimatedFlowRateLiquid);
                }
            }
            catch (Exception ex)
            {
                // Logged without rethrowing. The caller receives whatever model held when the
                // exception occurred.
                _logMessage = string.Format("{0} : Failed  : LoadFlowControlLiquid [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return model;
        }
        /// <summary>
        /// Persists the liquid model the same way as the liquid dual save, under profile type
        /// ApplicationLiquid.
        /// </summary>
        public bool SaveFlowControlLiquid(ApplicationFlowControlLiquidModel data)
        {
            bool b_result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<ApplicationFlowControlLiquidModel>("ApplicationFlowControlLiquidModel");
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Flow Control Liquid Model",
                        ProfileType = E_ProfileType.ApplicationLiquid,
                        IsActive = true,
                        JsonData = data.ToBinaryString<ApplicationFlowControlLiquidModel>()
                    };

                    // The result reflects only the repository write. Exceptions leave it false.
                    b_result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveFlowControlLiquid [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return b_result;
        }

        /// <summary>
        /// Migrates a fire flow control model to DBVersion 1, the only version it has. A record at
        /// 0 gets default heights and a reset controller choice. Any other value but 1 is forced to
        /// 1, and the record is then saved through SaveFlowControlFire.
        /// </summary>
        public void UpdateFlowControlFire(ApplicationFlowControlFireModel data)
        {
            try
            {
                bool resave = false;

                // DBVERSION
                if (data.DBVersion < 1)
                {
                    // Version 1 introduced the heights and the controller selection, so all three
                    // are set from defaults.
                    ApplicationFlowControlFireModel def = new ApplicationFlowControlFireModel ();
                    
                    data.ApplicationHeight = def.ApplicationHeight.Copy ();
                    data.ApplicationHeightTolerance = def.ApplicationHeightTolerance.Copy ();
                    // default(E_FlowController) is the enum's zero value, whichever member that
                    // is.
                    data.FlowControllerFire = default(E_FlowController);
                    data.DBVersion = 1;
                    resave = true;
                }

                // CHECKVERSION
                if (data.DBVersion != 1)
                {
                    // Example: a stored version of 2 is rewritten as 1 and saved. A record at 1 is
                    // not saved.
                    data.DBVersion = 1;
                    resave = true;
                }

                if (resave) SaveFlowControlFire(data);
            }
            catch (Exception except)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateFlowControlFire [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, except.ToString()));
            }
        }
        /// <summary>
        /// Loads the fire model from file or profile. No snapshots or RestoreUponLoad are used
        /// here, so the deserialized object is returned as it is, including null.
        /// </summary>
        public ApplicationFlowControlFireModel LoadFlowControlFire()
        {
            ApplicationFlowControlFireModel model = new ApplicationFlowControlFireModel();
            List<SetupProfile> setupProfiles;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    model  = model.FromPCSimBinaryFile<ApplicationFlowControlFireModel>( "ApplicationFlowControlFireModel");
                }
                else
                {
                    // Reads profiles of type ApplicationFlowControlFire and deserializes the
                    // active entry. An empty list leaves the default instance.
                    setupProfiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.ApplicationFlowControlFire);
                    if (setupProfiles.Count > 0) model = setupProfiles.Where( a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<ApplicationFlowControlFireModel>();
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed. The return still yields model.
                _logMessage = string.Format("{0} : Failed  : LoadFlowControlFire [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return model;
        }
        /// <summary>
        /// Stores the fire model under ApplicationFlowControlFire, with IsActive set, so
        /// LoadFlowControlFire can find it.
        /// </summary>
        public bool SaveFlowControlFire(ApplicationFlowControlFireModel data)
        {
            bool b_result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<ApplicationFlowControlFireModel>("ApplicationFlowControlFireModel");
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Flow Control Fire Model",
                        ProfileType = E_ProfileType.ApplicationFlowControlFire,
                        IsActive = true,
                        JsonData = data.ToBinaryString<ApplicationFlowControlFireModel>()
                    };

                    b_result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveFlowControlFire [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return b_result;
        }

        /// <summary>
        /// Migrates an application offset model to DBVersion 2 and, on every call, fills missing
        /// converted heights in its offset lookup tables. Either change sets resave, and the result
        /// is stored through SaveApplicationOffset.
        /// </summary>
        public void UpdateApplicationOffset(ApplicationOffsetModel data)
        {
            try
            {
                bool resave = false;

                // DBVERSION
                if (data.DBVersion < 1)
                {
                    // Version 1 brings the wind settings: offset disabled, no offset type, manual
                    // wind input, and a zero manual wind speed and direction. Each SLDouble gets
                    // its display name from TranslationSource together with the units, limits,
                    // step and format passed here.
                    data.Enabled = false;
                    data.OffsetType = E_ApplicationOffsetType.None;
                    data.WindInputSource = E_WindInputSource.Manual;
                    data.ManualWindSpeed = new SLDouble(TranslationSource.Instance["Application_Name_WindSpeed"], 0d, E_ValueUnitTypes.VelocityMetersPerSecond, E_ValueLimitType.eLimited, E_ValueLimitType.eLimited, 0d, 100.0d, 1d, E_FormatSpecifiers.OneDigitAfterDecimal, 0d, 100.0d, 1d, E_FormatSpecifiers.OneDigitAfterDecimal);
                    data.ManualWindDirection = new SLDouble(TranslationSource.Instance["Application_Name_WindSource"], 0d, E_ValueUnitTypes.Angle, E_ValueLimitType.eLimited, E_ValueLimitType.eLimited, 0d, 6.283010774254387, 0.017453292519943295, E_FormatSpecifiers.OneDigitAfterDecimal);
                    data.DBVersion = 1;
                    resave = true;
                }

                // DBVERSION
                if (data.DBVersion < 2)
                {
                    // At version 2, the wind defaults are rebuilt only when either wind value is
                    // null, so a record that reached version 1 with both set keeps them. Enabled,
                    // OffsetType and WindInputSource are reset only in that same case.
                    if ((data.ManualWindSpeed == null) || (data.ManualWindDirection == null))
                    {
                        data.Enabled = false;
                        data.OffsetType = E_ApplicationOffsetType.None;
                        data.WindInputSource = E_WindInputSource.Manual;
                        data.ManualWindSpeed = new SLDouble(TranslationSource.Instance["Application_Name_WindSpeed"], 0d, E_ValueUnitTypes.VelocityMetersPerSecond, E_ValueLimitType.eLimited, E_ValueLimitType.eLimited, 0d, 100.0d, 1d, E_FormatSpecifiers.OneDigitAfterDecimal, 0d, 100.0d, 1d, E_FormatSpecifiers.OneDigitAfterDecimal);
                        data.ManualWindDirection = new SLDouble(TranslationSource.Instance["Application_Name_WindSource"], 0d, E_ValueUnitTypes.Angle, E_ValueLimitType.eLimited, E_ValueLimitType.eLimited, 0d, 6.283010774254387, 0.017453292519943295, E_FormatSpecifiers.OneDigitAfterDecimal);
                    }
                    // The version moves to 2 even when both wind values were present, and resave
                    // is set either way.
                    data.DBVersion = 2;
                    resave = true;
                }

                // CHECKVERSION
                if (data.DBVersion != 2)
                {
                    // Only a stored version above 2 can reach here, since lower ones were already
                    // raised to 2.
                    data.DBVersion = 2;
                    resave = true;
                }

                // This runs outside the version steps, so it is checked on every call. Tables with
                // null or empty Heights are skipped.
                if ((data.OffetLookupTableList != null) && (data.OffetLookupTableList.Count > 0))
                {
                    foreach (OffsetLookupTable offsettable in data.OffetLookupTableList)
                    {
                        if ((offsettable.Heights != null) && (offsettable.Heights.Length > 0))
                        {
                            // HeightsGood is rebuilt when it is null, empty, or its first element
                            // is null. Only element 0 is tested, so an array whose first entry is
                            // set is kept as it is.
                            if ((offsettable.HeightsGood == null) || (offsettable.HeightsGood.Length == 0) || (offsettable.HeightsGood[0] == null))
                            {
                                // The new array matches Heights in length. For example, three
                                // heights give three converted entries.
                                offsettable.HeightsGood = new SLDouble[offsettable.Heights.Length];
                                for(int i = 0; i  < offsettable.Heights.Length; i++)
                                {
                                    // Each entry starts as a Copy of its height, then has its
                                    // Value scaled. A height of 2.0 becomes 2.0 *
                                    // SLDouble.LengthMediumConversionToEnglish.
                                    offsettable.HeightsGood[i] = offsettable.Heights[i].Copy();
                                    offsettable.HeightsGood[i].Value = offsettable.Heights[i].Value * SLDouble.LengthMediumConversionToEnglish;
                                }
                                // A rebuilt table forces a save even when the version was current,
                                // so the filled array is stored and the check passes on later
                                // calls.
                                resave = true;
                            }
                        }
                    }
                }

                if (resave) SaveApplicationOffset(data);
            }
            catch (Exception except)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateApplicationOffset [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, except.ToString()));
            }
        }
        /// <summary>
        /// Builds the application offset model from storage, restoring the manual wind speed and
        /// direction against defaults taken before loading.
        /// </summary>
        public ApplicationOffsetModel LoadApplicationOffset()
        {
            ApplicationOffsetModel model = new ApplicationOffsetModel();
            SLDouble L_ManualWindSpeed, L_ManualWindDirection;
            List<SetupProfile> setupProfiles;

            try
            {
                // Snapshots of the default wind settings, taken while model still refers to the
                // freshly constructed instance.
                L_ManualWindSpeed = model.ManualWindSpeed.Copy();
                L_ManualWindDirection = model.ManualWindDirection.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    model  = model.FromPCSimBinaryFile<ApplicationOffsetModel>( "ApplicationOffsetModel");
                }
                else
                {
                    // Reads profiles of type ApplicationOffset and deserializes the active one. No
                    // profiles means the default model is kept.
                    setupProfiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.ApplicationOffset);
                    if (setupProfiles.Count > 0) model = setupProfiles.Where( a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<ApplicationOffsetModel>();
                }

                // A null model is returned as is. Otherwise both wind values pass through
                // RestoreUponLoad with their snapshots.
                if (model != null)
                {
                    model.ManualWindSpeed                   = SLDouble.RestoreUponLoad(model.ManualWindSpeed                  , L_ManualWindSpeed);
                    model.ManualWindDirection               = SLDouble.RestoreUponLoad(model.ManualWindDirection              , L_ManualWindDirection);

                }
            }
            catch (Exception ex)
            {
                // Logged without rethrowing. The caller gets model as last assigned.
                _logMessage = string.Format("{0} : Failed  : LoadApplicationOffset [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return model;
        }
        /// <summary>
        /// Stores the offset model under ApplicationOffset as an active profile, or in its
        /// simulator file. The flag comes from SaveSetupProfile and is false after an exception.
        /// </summary>
        public bool SaveApplicationOffset(ApplicationOffsetModel data)
        {
            bool b_result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<ApplicationOffsetModel>("ApplicationOffsetModel");
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Application Offset Model",
                        ProfileType = E_ProfileType.ApplicationOffset,
                        IsActive = true,
                        JsonData = data.ToBinaryString<ApplicationOffsetModel>()
                    };

                    b_result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveApplicationOffset [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return b_result;
        }


        /// <summary>
        /// Migrates a gate dispersal model to DBVersion 2 and stores it through SaveGateDispersal
        /// when anything changed. Version 1 only moves the number, and version 2 adds the swath and
        /// AOI deviation tolerances.
        /// </summary>
        public void UpdateGateDispersal(ApplicationGateDispersalModel data)
        {
            try
            {
                bool resave = false;

                // DBVERSION
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    resave = true;
                }

                // DBVERSION
                if (data.DBVersion < 2)
                {
                    // The defaults for the tolerance settings are read from a new
                    // ApplicationBoomDispersalModel instance.
                    ApplicationBoomDispersalModel def = new ApplicationBoomDispersalModel ();
                    
                    // Both enable flags and both tolerance values are replaced together, so any
                    // older values in the record are overwritten at this step.
                    data.SwathDeviationToleranceEnable = def.SwathDeviationToleranceEnable;
                    data.SwathDeviationTolerance = def.SwathDeviationTolerance.Copy ();
                    data.AOIDeviationToleranceEnable = def.AOIDeviationToleranceEnable;
                    data.AOIDeviationTolerance = def.AOIDeviationTolerance.Copy ();
                    data.DBVersion = 2;
                    resave = true;
                }

                // CHECKVERSION
                if (data.DBVersion != 2)
                {
                    // A version above 2 is rewritten as 2 and saved. A record at exactly 2 causes
                    // no write.
                    data.DBVersion = 2;
                    resave = true;
                }

                // One save covers every step that ran.
                if (resave) SaveGateDispersal(data);
            }
            catch (Exception except)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateGateDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, except.ToString()));
            }
        }
        /// <summary>
        /// Builds the gate dispersal model from storage, restoring the two gate-edge lead times
        /// against defaults snapshotted before loading.
        /// </summary>
        public ApplicationGateDispersalModel LoadGateDispersal()
        {
            ApplicationGateDispersalModel model = new ApplicationGateDispersalModel();
            SLDouble L_GateEdgeOffLeadTime, L_GateEdgeOnLeadTime;
            List<SetupProfile> setupProfiles;

            try
            {
                // Taken from the default instance before model is reassigned, for use in
                // RestoreUponLoad below.
                L_GateEdgeOffLeadTime = model.GateEdgeOffLeadTime.Copy();
                L_GateEdgeOnLeadTime = model.GateEdgeOnLeadTime.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    model  = model.FromPCSimBinaryFile<ApplicationGateDispersalModel>( "ApplicationGateDispersalModel");
                }
                else
                {
                    // Reads profiles of type ApplicationGateDispersal and deserializes the active
                    // entry. An empty list keeps the default.
                    setupProfiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.ApplicationGateDispersal);
                    if (setupProfiles.Count > 0) model = setupProfiles.Where( a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<ApplicationGateDispersalModel>();
                }

                // A null model skips the restore and is returned as null.
                if (model != null)
                {
                    model.GateEdgeOffLeadTime             = SLDouble.RestoreUponLoad(model.GateEdgeOffLeadTime, L_GateEdgeOffLeadTime);
                    model.GateEdgeOnLeadTime              = SLDouble.RestoreUponLoad(model.GateEdgeOnLeadTime, L_GateEdgeOnLeadTime);

                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadGateDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return model;
        }
        /// <summary>
        /// Stores the gate dispersal model under ApplicationGateDispersal, with IsActive set, so
        /// LoadGateDispersal's filter finds it.
        /// </summary>
        public bool SaveGateDispersal(ApplicationGateDispersalModel data)
        {
            bool b_result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<ApplicationGateDispersalModel>("ApplicationGateDispersalModel");
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Application Gate Dispersal Model",
                        ProfileType = E_ProfileType.ApplicationGateDispersal,
                        IsActive = true,
                        JsonData = data.ToBinaryString<ApplicationGateDispersalModel>()
                    };

                    b_result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveGateDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return b_result;
        }


        /// <summary>
        /// Migrates a metered dispersal model to DBVersion 2 with the same steps as the gate
        /// dispersal variant, then stores it through SaveMeteredDispersal when any step set resave.
        /// </summary>
        public void UpdateMeteredDispersal(ApplicationMeteredDispersalModel data)
        {
            try
            {
                bool resave = false;

                // DBVERSION
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    resave = true;
                }

                // DBVERSION
                if (data.DBVersion < 2)
                {
                    // Version 2 takes the swath and AOI deviation tolerance defaults from a new
                    // ApplicationBoomDispersalModel, copying both flags and both values.
                    ApplicationBoomDispersalModel def = new ApplicationBoomDispersalModel ();
                    
                    data.SwathDeviationToleranceEnable = def.SwathDeviationToleranceEnable;
                    data.SwathDeviationTolerance = def.SwathDeviationTolerance.Copy ();
                    data.AOIDeviationToleranceEnable = def.AOIDeviationToleranceEnable;
                    data.AOIDeviationTolerance = def.AOIDeviationTolerance.Copy ();
                    data.DBVersion = 2;
                    resave = true;
                }

                // CHECKVERSION
                if (data.DBVersion != 2)
                {
                    // Only a version above 2 reaches here. It is rewritten as 2, and the record is
                    // saved.
                    data.DBVersion = 2;
                    resave = true;
                }

                // A failure in the save or in any step is caught by the handler below and logged,
                // and the caller is not told.
                if (resave) SaveMeteredDispersal(data);
            }
            catch (Exception except)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateMeteredDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, except.ToString()));
            }
        }

        #endregion
    }
}
