/*
 * Loads, migrates and saves three dry application setups: a list of dry gate product profiles, the
 * dry gate flow-control model and the dry metered flow-control model. Each Load method reads
 * either a PC simulator binary file or the active SetupProfile record of its profile type from
 * SetupProfileRepository. It deserializes that record's JsonData and then repairs the result
 * against the defaults of a freshly constructed model. Each Save method writes to the same file
 * name or profile type, so the keys used by the load and save of one model must stay in step. The
 * Update methods raise an older stored DBVersion step by step and call the matching Save only when
 * a step ran. Every method catches all exceptions, logs them and returns what it holds, so callers
 * see failures only as default objects or a false result.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Repository;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {
        /// <summary>
        /// Returns the stored dry gate product profiles. When no exception occurs, a profile named
        /// "Default Dry Profile" is present and every profile has a non-null variable-rate list.
        /// With no stored record the fresh empty model is used, so a first run yields a model
        /// holding only the seeded default profile.
        /// </summary>
        public ApplicationDryGateSingleProfileModel LoadDryGateSingleProfiles()
        {
            // Starts as a new model so the method still has something to return when no record
            // exists or loading throws.
            ApplicationDryGateSingleProfileModel storedProfile = new ApplicationDryGateSingleProfileModel();
            // Holds the index of the profile named "Default Dry Profile", or -1; it is only tested
            // against -1 to decide whether the default profile must be appended.
            int num;
            try
            {
                // Simulator mode reads a local binary file keyed by the model name; the key must
                // match the one SaveDryGateSingleProfiles writes, or saved changes are not found
                // again.
                if (_configManagerService.PCSimulatorMode)
                {
                    storedProfile = new ApplicationDryGateSingleProfileModel().FromPCSimBinaryFile<ApplicationDryGateSingleProfileModel>("ApplicationDryGateSingleProfileModel");
                }
                else
                {
                    // All records of this profile type are loaded and the first one flagged
                    // IsActive is deserialized; an empty list leaves the fresh model from above in
                    // place.
                    List<SetupProfile> loadedProfile = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.ApplicationDryGateSingleProfile);
                    if (loadedProfile.Count > 0)
                        storedProfile = loadedProfile.Where<SetupProfile>(a => a.IsActive).FirstOrDefault<SetupProfile>().JsonData.FromBinaryString<ApplicationDryGateSingleProfileModel>();
                }

                num = -1;
                // The default-profile search and the EverySpeed repair run only when
                // HasProductProfileOnly returns true; otherwise num stays -1 and the default
                // profile is appended below.
                if (storedProfile.HasProductProfileOnly())
                {
                    // Linear search by exact, case-sensitive string equality; the first match wins
                    // and the loop stops there.
                    for (int index = 0; index < storedProfile.DryProductProfileList.Count; ++index)
                    {
                        if (storedProfile.DryProductProfileList[index].ProfileName == "Default Dry Profile")
                        {
                            num = index;
                            break;
                        }
                    }
                    // Every product of every profile, not only the default one, has its EverySpeed
                    // passed through SLDouble.RestoreUponLoad together with the value a new
                    // DryProduct starts with, and the result replaces the stored field.
                    foreach (DryProductProfile dryProductProfile in storedProfile.DryProductProfileList)
                    {
                        foreach (DryProduct dryProduct in dryProductProfile.DryProductList)
                        {
                            // A new DryProduct is built for each product only to obtain the
                            // constructor's EverySpeed, so each call gets its own default instance
                            // rather than one shared across products.
                            SLDouble everySpeed = new DryProduct().EverySpeed;
                            dryProduct.EverySpeed = SLDouble.RestoreUponLoad(dryProduct.EverySpeed, everySpeed);
                        }
                    }
                }

                // Seeds the default profile when none was found. Example: with two stored profiles
                // and no default, the new one lands at index 2 and CurrentProductProfileIndex
                // becomes 2, so the default profile becomes the selected one; with an empty list
                // both values are 0.
                if (num == -1)
                {
                    storedProfile.DryProductProfileList.Add(new DryProductProfile("Default Dry Profile"));
                    storedProfile.CurrentProductProfileIndex = storedProfile.DryProductProfileList.Count - 1;
                    // The product list is replaced with a new empty one before seeding, so only
                    // the entries added below end up in it; the profile is marked not editable and
                    // its first product is selected.
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList = new List<DryProduct>();
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].Editable = false;
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].CurrentProductIndex = 0;
                    // Adds 26 seed products in this fixed order: fifteen Product_Name_Urea, three
                    // UreaSulfate8020, one Sulfate, two DryRice, one each of the three DryRice
                    // bush variants and two WheatSeed. Names are looked up in
                    // TranslationSource.Instance when this runs and stored as strings. The four
                    // numeric arguments go unchanged to the DryProduct constructor, and because
                    // CurrentProductIndex is 0 the first Urea entry is selected, so reordering
                    // these lines changes the default selection.
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 28.346400000113384, 72.85532515420276, 233.35487999899877, 28));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 28.346400000113384, 112.0851156218504, 233.35487999899877, 38));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 27.432000000109728, 134.50213874622048, 233.35487999899877, 46));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 27.432000000109728, 145.71065030840552, 233.35487999899877, 48));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 26.517600000106068, 160.2817153392461, 233.35487999899877, 52));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 25.298400000101193, 184.94044077605318, 233.35487999899877, 56));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 24.688800000098755, 207.35746390042326, 233.35487999899877, 58));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 23.469600000093877, 224.1702312437008, 233.35487999899877, 60));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 15.24000000006096, 224.1702312437008, 233.35487999899877, 38));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 22.86000000009144, 246.5872543680709, 233.35487999899877, 64));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 22.250400000089, 280.212789054626, 233.35487999899877, 70));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 15.24000000006096, 280.212789054626, 233.35487999899877, 44));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 15.24000000006096, 246.5872543680709, 233.35487999899877, 40));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 21.945600000087783, 291.42130061681104, 233.35487999899877, 72));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Urea"], 15.24000000006096, 291.42130061681104, 233.35487999899877, 40));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_UreaSulfate8020"], 28.346400000113384, 67.25106937311024, 233.35487999899877, 26));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_UreaSulfate8020"], 28.346400000113384, 112.0851156218504, 233.35487999899877, 36));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_UreaSulfate8020"], 28.346400000113384, 140.106394527313, 233.35487999899877, 44));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_Sulfate"], 28.346400000113384, 112.0851156218504, 233.35487999899877, 32));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_DryRice"], 14.63040000005852, 78.45958093529528, 233.35487999899877, 18));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_DryRice"], 14.63040000005852, 89.66809249748033, 233.35487999899877, 20));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_DryRice2Bush"], 14.63040000005852, 100.87660405966537, 233.35487999899877, 24));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_DryRice2_5Bush"], 14.63040000005852, 126.0957550745817, 233.35487999899877, 28));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_DryRice3Bush"], 14.63040000005852, 151.31490608949804, 233.35487999899877, 36));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_WheatSeed"], 24.384000000097533, 151.31490608949804, 233.35487999899877, 46));
                    storedProfile.DryProductProfileList[storedProfile.CurrentProductProfileIndex].DryProductList.Add(new DryProduct(TranslationSource.Instance["Product_Name_WheatSeed"], 24.384000000097533, 168.1276734327756, 233.35487999899877, 50));
                }
                // Checked again after seeding, so an appended default profile also receives an
                // empty variable-rate list whenever HasProductProfileOnly holds.
                if (storedProfile.HasProductProfileOnly())
                {
                    for (int index = 0; index < storedProfile.DryProductProfileList.Count; ++index)
                    {
                        // A profile with no variable-rate list gets an empty one. A profile that
                        // already has a list keeps it, and only entries with a null
                        // ProductGuidList receive an empty list, so later code can iterate both
                        // levels without null checks.
                        if (storedProfile.DryProductProfileList[index].DryProductVariableRateProfileList == null)
                        {
                            storedProfile.DryProductProfileList[index].DryProductVariableRateProfileList = new List<VariableRateProfile>();
                        }
                        else
                        {
                            foreach (VariableRateProfile vrp in storedProfile.DryProductProfileList[index].DryProductVariableRateProfileList)
                            {
                                if (vrp.ProductGuidList == null)
                                    vrp.ProductGuidList = new List<Guid>();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The timestamp is UTC shifted by CurrentStatus.UTCOffset. The short message names
                // the method and CODE_FILE, and the second argument appends the full exception
                // text; the exception is not rethrown.
                _logMessage = string.Format("{0} : Failed  : LoadDryGateSingleProfiles [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            // Returns the profile in whatever state it reached; after an early exception this may
            // be the empty model, or one still lacking the default profile or the empty lists.
            return storedProfile;
        }

        /// <summary>
        /// Saves the dry gate product profiles to the simulator file or as the single active
        /// repository record of this profile type. Returns false on an exception, and also in
        /// simulator mode, because returnValue is set only by the repository call.
        /// </summary>
        public bool SaveDryGateSingleProfiles(ApplicationDryGateSingleProfileModel data)
        {
            bool returnValue = false;
            try
            {
                // Uses the same simulator file name as LoadDryGateSingleProfiles so the next load
                // reads back this data.
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<ApplicationDryGateSingleProfileModel>("ApplicationDryGateSingleProfileModel");
                }
                else
                {
                    // The record always has IsActive true, the ApplicationDryGateSingleProfile
                    // type that the load filters on, and a fixed name; data.Id becomes the record
                    // Id, and the whole model travels serialized in JsonData.
                    SetupProfile selectedProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Application Dry Gate Single Profiles Model",
                        ProfileType = E_ProfileType.ApplicationDryGateSingleProfile,
                        IsActive = true,
                        JsonData = data.ToBinaryString<ApplicationDryGateSingleProfileModel>()
                    };
                    returnValue = new SetupProfileRepository().SaveSetupProfile(selectedProfile);
                }
            }
            catch (Exception ex)
            {
                // Logged in the same format as the load; the caller sees only the false return.
                _logMessage = string.Format("{0} : Failed  : SaveDryGateSingleProfiles [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return returnValue;
        }

        /// <summary>
        /// Brings a stored dry gate model up to DBVersion 5. Each block runs when the version is
        /// below its number and then raises it, so an older record passes through every later block
        /// in order. For example, a record at version 3 runs the steps to 4 and 5 and is then
        /// saved. The model is changed in place, so the caller's object keeps the migrated values
        /// even when the save returns false.
        /// </summary>
        public void UpdateFlowControlDryGate(ApplicationFlowControlDryGateModel data, LightbarDisplaysModel LBdata)
        {
            try
            {
                bool updateData = false;
                // Version 0 or a negative version needs no field changes; it is only marked as
                // version 1 and flagged for saving.
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    updateData = true;
                }

                if (data.DBVersion < 2)
                {
                    // A fresh model supplies the default height and tolerance, which replace the
                    // stored ones outright before any lightbar value is applied.
                    ApplicationFlowControlDryGateModel fGate = new ApplicationFlowControlDryGateModel();

                    data.ApplicationHeight = fGate.ApplicationHeight.Copy();
                    data.ApplicationHeightTolerance = fGate.ApplicationHeightTolerance.Copy();

                    (bool, LightbarDisplay) res = LBdata.LightbarDisplayForDefault(E_FlightMode.DryGate);
                    // LightbarDisplayForDefault yields a found flag and a display for DryGate
                    // mode. Only when found is true are the height and tolerance Values copied
                    // across, and the rest of each SLDouble stays as copied from the default.
                    bool found = res.Item1;
                    LightbarDisplay LBds = res.Item2;
                    if (found)
                    {
                        data.ApplicationHeight.Value = LBds.ApplicationHeight.Value;
                        data.ApplicationHeightTolerance.Value = LBds.ApplicationHeightTolerance.Value;
                    }

                    data.DBVersion = 2;
                    updateData = true;
                }

                if (data.DBVersion < 3)
                {
                    ApplicationFlowControlDryGateModel fGate = new ApplicationFlowControlDryGateModel();

                    // The stored value is carried into a fresh default and capped at
                    // MaxValueMetric, so the field keeps its number but takes the default's other
                    // settings. Example: with a MaxValueMetric of 40, a stored 55 becomes 40 and a
                    // stored 30 stays 30. Only the upper bound is checked.
                    fGate.TLEGEverySpeed.Value = data.TLEGEverySpeed.Value;
                    if (fGate.TLEGEverySpeed.Value > fGate.TLEGEverySpeed.MaxValueMetric)
                        fGate.TLEGEverySpeed.Value = fGate.TLEGEverySpeed.MaxValueMetric;

                    data.TLEGEverySpeed = fGate.TLEGEverySpeed.Copy();

                    data.DBVersion = 3;
                    updateData = true;
                }

                if (data.DBVersion < 4)
                {
                    ApplicationFlowControlDryGateModel fGate = new ApplicationFlowControlDryGateModel();

                    // Version 4 resets MinEverySpeed to its default, turns variable-rate mode off
                    // and sets UseFDGParameters, whatever the stored values were.
                    data.MinEverySpeed = fGate.MinEverySpeed.Copy();
                    data.VRMode = E_DryGateVRMode.DryGateVRMode_Disabled;
                    data.UseFDGParameters = true;

                    data.DBVersion = 4;
                    updateData = true;
                }

                if (data.DBVersion < 5)
                {
                    ApplicationFlowControlDryGateModel fGate = new ApplicationFlowControlDryGateModel();

                    // Version 5 replaces both estimate fields with the defaults of a fresh model.
                    data.EstimatedApplicationRateDry = fGate.EstimatedApplicationRateDry.Copy();
                    data.EstimatedBaseSpeedDry = fGate.EstimatedBaseSpeedDry.Copy();

                    data.DBVersion = 5;
                    updateData = true;
                }

                // After the blocks above, only a stored version above 5 can differ from 5; such a
                // record is set back to 5 and saved.
                if (data.DBVersion != 5)
                {
                    data.DBVersion = 5;
                    updateData = true;
                }

                // Saves only when some step changed the model; the result of
                // SaveFlowControlDryGate is discarded.
                if (updateData)
                    SaveFlowControlDryGate(data);
            }
            catch (Exception ex)
            {
                // A failure part way leaves data partly migrated in memory, with no save, and the
                // caller gets no signal beyond the log entry.
                _logMessage = string.Format("{0} : Failed  : UpdateFlowControlDryGate [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the dry gate flow-control model and repairs its SLDouble fields against the
        /// defaults of a freshly constructed model. With no stored record, the defaults themselves
        /// are returned.
        /// </summary>
        public ApplicationFlowControlDryGateModel LoadFlowControlDryGate()
        {
            ApplicationFlowControlDryGateModel storedProfile = new ApplicationFlowControlDryGateModel();

            try
            {
                // The defaults are taken from the fresh model before storedProfile is reassigned
                // below, after which that model is no longer reachable. Adding a field to this
                // repair needs both a line here and a matching RestoreUponLoad line below.
                SLDouble applicationHeight = storedProfile.ApplicationHeight.Copy();
                SLDouble applicationHeightTolerance = storedProfile.ApplicationHeightTolerance.Copy();
                SLDouble targetApplicationRateDryGate = storedProfile.TargetApplicationRateDryGate.Copy();
                SLDouble estimatedFlowRateDry = storedProfile.EstimatedFlowRateDry.Copy();
                SLDouble baseSpeed = storedProfile.BaseSpeed.Copy();
                SLDouble everySpeed = storedProfile.EverySpeed.Copy();
                SLDouble tLEGBaseSpeed = storedProfile.TLEGBaseSpeed.Copy();
                SLDouble tLEGEverySpeed = storedProfile.TLEGEverySpeed.Copy();
                SLDouble gateOpenTimeout = storedProfile.GateOpenTimeout.Copy();
                SLDouble gateCloseTimeout = storedProfile.GateCloseTimeout.Copy();
                SLDouble gateOverCloseTimeout = storedProfile.GateOverCloseTimeout.Copy();
                SLDouble gateMaxAutoRuntime = storedProfile.GateMaxAutoRuntime.Copy();
                SLDouble gateOpenTimeDurationForBackup = storedProfile.GateOpenTimeDurationForBackup.Copy();

                // The nameof key has the same text as the class name and must match the one
                // SaveFlowControlDryGate writes.
                if (_configManagerService.PCSimulatorMode)
                {
                    storedProfile = new ApplicationFlowControlDryGateModel().FromPCSimBinaryFile<ApplicationFlowControlDryGateModel>(nameof(ApplicationFlowControlDryGateModel));
                }
                else
                {
                    // The first record of type ApplicationDryGate that is flagged IsActive is
                    // deserialized; an empty result keeps the defaults.
                    List<SetupProfile> loadedProfile = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.ApplicationDryGate);
                    if (loadedProfile.Count > 0)
                        storedProfile = loadedProfile.Where<SetupProfile>(a => a.IsActive).FirstOrDefault<SetupProfile>().JsonData.FromBinaryString<ApplicationFlowControlDryGateModel>();
                }

                // The repairs run only when deserialization produced an object.
                if (storedProfile is object)
                {
                    // Forced to 2 on every load, whatever value was stored.
                    storedProfile.GateTrimUpDnStepsPerSwitch = 2;

                    // Each loaded SLDouble is passed, together with its default copy, to
                    // SLDouble.RestoreUponLoad, and the returned value replaces the field.
                    storedProfile.ApplicationHeight = SLDouble.RestoreUponLoad(storedProfile.ApplicationHeight, applicationHeight);
                    storedProfile.ApplicationHeightTolerance = SLDouble.RestoreUponLoad(storedProfile.ApplicationHeightTolerance, applicationHeightTolerance);
                    storedProfile.TargetApplicationRateDryGate = SLDouble.RestoreUponLoad(storedProfile.TargetApplicationRateDryGate, targetApplicationRateDryGate);
                    storedProfile.EstimatedFlowRateDry = SLDouble.RestoreUponLoad(storedProfile.EstimatedFlowRateDry, estimatedFlowRateDry);
                    storedProfile.BaseSpeed = SLDouble.RestoreUponLoad(storedProfile.BaseSpeed, baseSpeed);
                    storedProfile.EverySpeed = SLDouble.RestoreUponLoad(storedProfile.EverySpeed, everySpeed);
                    storedProfile.TLEGBaseSpeed = SLDouble.RestoreUponLoad(storedProfile.TLEGBaseSpeed, tLEGBaseSpeed);
                    storedProfile.TLEGEverySpeed = SLDouble.RestoreUponLoad(storedProfile.TLEGEverySpeed, tLEGEverySpeed);
                    storedProfile.GateOpenTimeout = SLDouble.RestoreUponLoad(storedProfile.GateOpenTimeout, gateOpenTimeout);
                    storedProfile.GateCloseTimeout = SLDouble.RestoreUponLoad(storedProfile.GateCloseTimeout, gateCloseTimeout);
                    storedProfile.GateOverCloseTimeout = SLDouble.RestoreUponLoad(storedProfile.GateOverCloseTimeout, gateOverCloseTimeout);
                    storedProfile.GateMaxAutoRuntime = SLDouble.RestoreUponLoad(storedProfile.GateMaxAutoRuntime, gateMaxAutoRuntime);
                    storedProfile.GateOpenTimeDurationForBackup = SLDouble.RestoreUponLoad(storedProfile.GateOpenTimeDurationForBackup, gateOpenTimeDurationForBackup);

                    // The remap changes only the returned object; this method writes nothing back,
                    // so the stored record keeps the old controller until the model is saved.
                    if (storedProfile.FlowControllerDryGate == E_FlowController.Deprecated_Quantum)
                    {
                        // This type is no longer supported!
                        storedProfile.FlowControllerDryGate = E_FlowController.Alfa;
                    }

                }
            }
            catch (Exception ex)
            {
                // On failure the method still returns storedProfile as it stood when the exception
                // was thrown.
                _logMessage = string.Format("{0} : Failed  : LoadFlowControlDryGate [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return storedProfile;
        }

        /// <summary>
        /// Saves the flow control dry gate model. Returns false on an exception and in simulator
        /// mode, because returnValue is set only by the repository call.
        /// </summary>
        public bool SaveFlowControlDryGate(ApplicationFlowControlDryGateModel data)
        {
            bool returnValue = false;
            try
            {
                // Uses the same nameof key as LoadFlowControlDryGate.
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<ApplicationFlowControlDryGateModel>(nameof(ApplicationFlowControlDryGateModel));
                }
                else
                {
                    // Type ApplicationDryGate together with IsActive true is what
                    // LoadFlowControlDryGate selects on, so a record saved here is the one read
                    // back.
                    SetupProfile selectedProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Application Dry Gate Model",
                        ProfileType = E_ProfileType.ApplicationDryGate,
                        IsActive = true,
                        JsonData = data.ToBinaryString<ApplicationFlowControlDryGateModel>()
                    };
                    returnValue = new SetupProfileRepository().SaveSetupProfile(selectedProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveFlowControlDryGate [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return returnValue;
        }

        /// <summary>
        /// Brings a stored dry metered model up to DBVersion 3 with the same step pattern as
        /// UpdateFlowControlDryGate. Example: a record at version 1 runs the height step to 2 and
        /// the estimate step to 3 and is saved, while a record already at 3 is left alone and not
        /// saved.
        /// </summary>
        public void UpdateFlowControlDryMetered(ApplicationFlowControlDryMeteredModel data, LightbarDisplaysModel LBdata)
        {
            try
            {
                bool updateData = false;
                // Version 0 or below is only relabelled as 1 and flagged for saving.
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    updateData = true;
                }

                if (data.DBVersion < 2)
                {
                    ApplicationFlowControlDryMeteredModel fMetered = new ApplicationFlowControlDryMeteredModel();

                    // Heights are reset to defaults, then take their Values from the lightbar
                    // default display for DryMetered mode when one is found.
                    data.ApplicationHeight = fMetered.ApplicationHeight.Copy();
                    data.ApplicationHeightTolerance = fMetered.ApplicationHeightTolerance.Copy();

                    (bool, LightbarDisplay) res = LBdata.LightbarDisplayForDefault(E_FlightMode.DryMetered);
                    bool found = res.Item1;
                    LightbarDisplay LBds = res.Item2;
                    if (found)
                    {
                        data.ApplicationHeight.Value = LBds.ApplicationHeight.Value;
                        data.ApplicationHeightTolerance.Value = LBds.ApplicationHeightTolerance.Value;
                    }

                    data.DBVersion = 2;
                    updateData = true;
                }

                if (data.DBVersion < 3)
                {
                    ApplicationFlowControlDryMeteredModel fMetered = new ApplicationFlowControlDryMeteredModel();

                    // Version 3 replaces both estimated metered values with the defaults of a
                    // fresh model.
                    data.EstimatedApplicationRateMetered = fMetered.EstimatedApplicationRateMetered.Copy();
                    data.EstimatedBaseSpeedMetered = fMetered.EstimatedBaseSpeedMetered.Copy();

                    data.DBVersion = 3;
                    updateData = true;
                }

                // Reached only by a stored version above 3, which is set back to 3 and saved.
                if (data.DBVersion != 3)
                {
                    data.DBVersion = 3;
                    updateData = true;
                }

                // Saves only when some step changed the model; the returned flag is discarded.
                if (updateData)
                    SaveFlowControlDryMetered(data);
            }
            catch (Exception ex)
            {
                // Errors end the migration at the failing step, leaving data partly updated in
                // memory and unsaved.
                _logMessage = string.Format("{0} : Failed  : UpdateFlowControlDryMetered [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the dry metered model and passes each of its nineteen listed SLDouble fields
        /// through SLDouble.RestoreUponLoad against the defaults of a fresh model. Unlike the dry
        /// gate load, it forces no field values and remaps no enums.
        /// </summary>
        public ApplicationFlowControlDryMeteredModel LoadFlowControlDryMetered()
        {
            ApplicationFlowControlDryMeteredModel storedProfile = new ApplicationFlowControlDryMeteredModel();

            try
            {
                // Defaults are captured before storedProfile is reassigned; each captured field
                // needs a matching restore line further down.
                SLDouble applicationHeight = storedProfile.ApplicationHeight.Copy();
                SLDouble applicationHeightTolerance = storedProfile.ApplicationHeightTolerance.Copy();
                SLDouble userApplicationRateDryMetered = storedProfile.UserApplicationRateDryMetered.Copy();
                SLDouble manualApplicationRateDryMetered = storedProfile.ManualApplicationRateDryMetered.Copy();
                SLDouble userBaseTachRPM = storedProfile.UserBaseTachRPM.Copy();
                SLDouble userBaseSpeed = storedProfile.UserBaseSpeed.Copy();
                SLDouble userEverySpeed = storedProfile.UserEverySpeed.Copy();
                SLDouble userTachRPMperESpeed = storedProfile.UserTachRPMperESpeed.Copy();
                SLDouble userBaseRotorRPM = storedProfile.UserBaseRotorRPM.Copy();
                SLDouble userRotorRPMPerESpeed = storedProfile.UserRotorRPMPerESpeed.Copy();
                SLDouble calculatedProductDensity = storedProfile.CalculatedProductDensity.Copy();
                SLDouble calculatedBaseSpeed = storedProfile.CalculatedBaseSpeed.Copy();
                SLDouble calculatedCorrectionFactor = storedProfile.CalculatedCorrectionFactor.Copy();
                SLDouble calculatedBaseTachRPM = storedProfile.CalculatedBaseTachRPM.Copy();
                SLDouble calculatedBaseRotorRPM = storedProfile.CalculatedBaseRotorRPM.Copy();
                SLDouble calculatedTachRPMperESpeed = storedProfile.CalculatedTachRPMperESpeed.Copy();
                SLDouble calculatedRotorRPMperESpeed = storedProfile.CalculatedRotorRPMperESpeed.Copy();
                SLDouble calculatedApplicationRateDryMetered = storedProfile.CalculatedApplicationRateDryMetered.Copy();
                SLDouble calculatedEverySpeed = storedProfile.CalculatedEverySpeed.Copy();

                // The file name literal must match the one SaveFlowControlDryMetered writes.
                if (_configManagerService.PCSimulatorMode)
                {
                    storedProfile = new ApplicationFlowControlDryMeteredModel().FromPCSimBinaryFile<ApplicationFlowControlDryMeteredModel>("ApplicationFlowControlDryMeteredModel");
                }
                else
                {
                    // The first active record of type ApplicationDryMetered is deserialized; with
                    // no records the fresh defaults are returned.
                    List<SetupProfile> loadedProfile = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.ApplicationDryMetered);
                    if (loadedProfile.Count > 0)
                        storedProfile = loadedProfile.Where<SetupProfile>(a => a.IsActive).FirstOrDefault<SetupProfile>().JsonData.FromBinaryString<ApplicationFlowControlDryMeteredModel>();
                }
                // Skips the repairs when deserialization produced null.
                if (storedProfile is object)
                {

                    // Each field is replaced by the value SLDouble.RestoreUponLoad returns for the
                    // loaded value and its default copy.
                    storedProfile.ApplicationHeight = SLDouble.RestoreUponLoad(storedProfile.ApplicationHeight, applicationHeight);
                    storedProfile.ApplicationHeightTolerance = SLDouble.RestoreUponLoad(storedProfile.ApplicationHeightTolerance, applicationHeightTolerance);
                    storedProfile.UserApplicationRateDryMetered = SLDouble.RestoreUponLoad(storedProfile.UserApplicationRateDryMetered, userApplicationRateDryMetered);
                    storedProfile.ManualApplicationRateDryMetered = SLDouble.RestoreUponLoad(storedProfile.ManualApplicationRateDryMetered, manualApplicationRateDryMetered);
                    storedProfile.UserBaseTachRPM = SLDouble.RestoreUponLoad(storedProfile.UserBaseTachRPM, userBaseTachRPM);
                    storedProfile.UserBaseSpeed = SLDouble.RestoreUponLoad(storedProfile.UserBaseSpeed, userBaseSpeed);
                    storedProfile.UserEverySpeed = SLDouble.RestoreUponLoad(storedProfile.UserEverySpeed, userEverySpeed);
                    storedProfile.UserTachRPMperESpeed = SLDouble.RestoreUponLoad(storedProfile.UserTachRPMperESpeed, userTachRPMperESpeed);
                    storedProfile.UserBaseRotorRPM = SLDouble.RestoreUponLoad(storedProfile.UserBaseRotorRPM, userBaseRotorRPM);
                    storedProfile.UserRotorRPMPerESpeed = SLDouble.RestoreUponLoad(storedProfile.UserRotorRPMPerESpeed, userRotorRPMPerESpeed);
                    storedProfile.CalculatedProductDensity = SLDouble.RestoreUponLoad(storedProfile.CalculatedProductDensity, calculatedProductDensity);
                    storedProfile.CalculatedBaseSpeed = SLDouble.RestoreUponLoad(storedProfile.CalculatedBaseSpeed, calculatedBaseSpeed);
                    storedProfile.CalculatedCorrectionFactor = SLDouble.RestoreUponLoad(storedProfile.CalculatedCorrectionFactor, calculatedCorrectionFactor);
                    storedProfile.CalculatedBaseTachRPM = SLDouble.RestoreUponLoad(storedProfile.CalculatedBaseTachRPM, calculatedBaseTachRPM);
                    storedProfile.CalculatedBaseRotorRPM = SLDouble.RestoreUponLoad(storedProfile.CalculatedBaseRotorRPM, calculatedBaseRotorRPM);
                    storedProfile.CalculatedTachRPMperESpeed = SLDouble.RestoreUponLoad(storedProfile.CalculatedTachRPMperESpeed, calculatedTachRPMperESpeed);
                    storedProfile.CalculatedRotorRPMperESpeed = SLDouble.RestoreUponLoad(storedProfile.CalculatedRotorRPMperESpeed, calculatedRotorRPMperESpeed);
                    storedProfile.CalculatedApplicationRateDryMetered = SLDouble.RestoreUponLoad(storedProfile.CalculatedApplicationRateDryMetered, calculatedApplicationRateDryMetered);
                    storedProfile.CalculatedEverySpeed = SLDouble.RestoreUponLoad(storedProfile.CalculatedEverySpeed, calculatedEverySpeed);
                }
            }
            catch (Exception ex)
            {
                // The returned model is whatever storedProfile held when the exception occurred.
                _logMessage = string.Format("{0} : Failed  : LoadFlowControlDryMetered [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return storedProfile;
        }

        /// <summary>
        /// Writes the dry metered model to the simulator file or as the active
        /// ApplicationDryMetered record. Returns false on an exception and also in simulator mode,
        /// where the repository call that sets returnValue does not run.
        /// </summary>
        public bool SaveFlowControlDryMetered(ApplicationFlowControlDryMeteredModel data)
        {
            bool returnValue = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<ApplicationFlowControlDryMeteredModel>("ApplicationFlowControlDryMeteredModel");
                }
                else
                {
                    // The record shape mirrors what LoadFlowControlDryMetered selects: type
                    // ApplicationDryMetered, IsActive true, and the serialized model in JsonData.
                    SetupProfile selectedProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Application Dry Metered Model",
                        ProfileType = E_ProfileType.ApplicationDryMetered,
                        IsActive = true,
                        JsonData = data.ToBinaryString<ApplicationFlowControlDryMeteredModel>()
                    };
                    returnValue = new SetupProfileRepository().SaveSetupProfile(selectedProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveFlowControlDryMetered [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return returnValue;
        }
    }
}
