/*
 * Stores and retrieves SetupProfile records through the DataContext's SetupProfiles set, where
 * each record holds one profile type's settings as text in JsonData. Every public method does its
 * work inside a try block. Any exception is passed to CaptureErrorLog with CODE_FILE, the current
 * user name and the machine name, and the method then returns its starting value: an empty list or
 * false. LoadProfile builds a default profile in memory when no stored row of the requested type
 * exists. The three save methods differ in how they find the row to update (by unit and type, by
 * type alone, or by Id and then type) and in when they overwrite it, and all of them write through
 * the base class's Save.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Model;
using FenteNor.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentenor.Repository
{
    /// <summary>
    /// Repository over FentenorDataContext; DataContext, Save, Delete and CaptureErrorLog come from
    /// BaseRepository.
    /// </summary>
    public class SetupProfileRepository : BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// Tag passed as the first argument of every CaptureErrorLog call, so log entries from this
        /// class all carry this value.
        /// </summary>
        const string CODE_FILE = "SetProfileRepository";

        /// <summary>
        /// Returns every row whose UnitId equals unitId, whatever its type. An empty result means
        /// either that nothing matched or that the query threw, so callers cannot tell failure from
        /// no data.
        /// </summary>
        public List<SetupProfile> GetAllProfilesByUnitId(Guid unitId)
        {
            // Starts as an empty list so that the catch path returns an empty list rather than
            // null.
            var Profiles = new List<SetupProfile>();

            try
            {
                // ToList runs the query inside the try, so database errors surface here and are
                // logged instead of escaping later during enumeration.
                Profiles = DataContext.SetupProfiles.Where(a => a.UnitId.Equals(unitId)).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return Profiles;
        }

        /// <summary>
        /// Returns all stored rows across every unit and profile type, or an empty list if the
        /// query throws.
        /// </summary>
        public List<SetupProfile> GetAllProfiles()
        {
            var Profiles = new List<SetupProfile>();

            try
            {
                Profiles = DataContext.SetupProfiles.ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return Profiles;
        }

        /// <summary>
        /// Rows are matched on profileType alone, so stored profiles of that type from every unit
        /// are returned. When none exist, the result is a single unsaved default profile built from
        /// the matching model type.
        /// </summary>
        public List<SetupProfile> LoadProfile(Guid unitId, E_ProfileType profileType)
        {
            var Profiles = new List<SetupProfile>();

            try
            {
                Profiles = DataContext.SetupProfiles.Where(a => a.ProfileType == profileType).ToList();
                // The fallback applies only to an empty query result. A query that throws skips it
                // and goes straight to the catch, which returns the empty list.
                if (Profiles.Count.Equals(0))
                {
                    // Both values start empty, so an enum value with no case below leaves them
                    // empty and the guard after the switch adds nothing.
                    Guid dataId = Guid.Empty;
                    string jsonData = string.Empty;

                    // Each case constructs the model for that profile type in its default state
                    // and takes its Id and its ToBinaryString text. For example, ApplicationHopper
                    // yields a new ApplicationHopperModel whose Id and string become the default
                    // row.
                    switch (profileType)
                    {
                        // Pattern for every case: construct the model, copy Id, serialize, break.
                        // A new profile type needs its own case here, or LoadProfile returns an
                        // empty list for it.
                        case E_ProfileType.ApplicationBoomDispersal:
                            ApplicationBoomDispersalModel rabs = new ApplicationBoomDispersalModel();
                            dataId = rabs.Id;
                            jsonData = rabs.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationDryGateSingleProfile:
                            ApplicationDryGateSingleProfileModel gatesSingle = new ApplicationDryGateSingleProfileModel();
                            dataId = gatesSingle.Id;
                            jsonData = gatesSingle.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationDryGate:
                            ApplicationFlowControlDryGateModel fcdg = new ApplicationFlowControlDryGateModel();
                            dataId = fcdg.Id;
                            jsonData = fcdg.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationDryMetered:
                            ApplicationFlowControlDryMeteredModel afcdm = new ApplicationFlowControlDryMeteredModel();
                            dataId = afcdm.Id;
                            jsonData = afcdm.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationLiquidDual:
                            ApplicationFlowControlLiquidDualModel fcld = new ApplicationFlowControlLiquidDualModel();
                            dataId = fcld.Id;
                            jsonData = fcld.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationLiquid:
                            ApplicationFlowControlLiquidModel afclm = new ApplicationFlowControlLiquidModel();
                            dataId = afclm.Id;
                            jsonData = afclm.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationFlowControlFire:
                            ApplicationFlowControlFireModel afcfm = new ApplicationFlowControlFireModel();
                            dataId = afcfm.Id;
                            jsonData = afcfm.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationOffset:
                            ApplicationOffsetModel offsets = new ApplicationOffsetModel();
                            dataId = offsets.Id;
                            jsonData = offsets.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationGateDispersal:
                            ApplicationGateDispersalModel agdm = new ApplicationGateDispersalModel();
                            dataId = agdm.Id;
                            jsonData = agdm.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationMeteredDispersal:
                            ApplicationMeteredDispersalModel agmm = new ApplicationMeteredDispersalModel();
                            dataId = agmm.Id;
                            jsonData = agmm.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationHopper:
                            ApplicationHopperModel ahm = new ApplicationHopperModel();
                            dataId = ahm.Id;
                            jsonData = ahm.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesInitialGateSetup:
                            DevicesInitialGateSetupModel dignsm = new DevicesInitialGateSetupModel();
                            dataId = dignsm.Id;
                            jsonData = dignsm.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesElectricGateSetup:
                            DevicesElectricGateSetupModel degatesm = new DevicesElectricGateSetupModel();
                            dataId = degatesm.Id;
                            jsonData = degatesm.ToBinaryString();
                            break;
                        case E_ProfileType.ApplicationFlowControl:
                            ApplicationFlowControlModel afcsm = new ApplicationFlowControlModel();
                            dataId = afcsm.Id;
                            jsonData = afcsm.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesLiquidAdvanced:
                            DevicesLiquidAdvancedModel dlam = new DevicesLiquidAdvancedModel();
                            dataId = dlam.Id;
                            jsonData = dlam.ToBinaryString();
                            break;
                        case E_ProfileType.AdvancedUnlocks:
                            AdvancedUnlocksModel aum = new AdvancedUnlocksModel();
                            dataId = aum.Id;
                            jsonData = aum.ToBinaryString();
                            break;
                        case E_ProfileType.AdvancedVisibility:
                            AdvancedVisibilityModel av = new AdvancedVisibilityModel();
                            dataId = av.Id;
                            jsonData = av.ToBinaryString();
                            break;
                        case E_ProfileType.AdvancedSettings:
                            AdvancedSettingsModel asm = new AdvancedSettingsModel();
                            dataId = asm.Id;
                            jsonData = asm.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesAgLaser:
                            AgLaserModel al = new AgLaserModel();
                            dataId = al.Id;
                            jsonData = al.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesAIMMS:
                            DevicesAIMMSModel aimmm = new DevicesAIMMSModel();
                            dataId = aimmm.Id;
                            jsonData = aimmm.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesMicronair:
                            DevicesMicronairModel dmc = new DevicesMicronairModel();
                            dataId = dmc.Id;
                            jsonData = dmc.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesAircraftSetup:
                            DevicesAircraftSetupModel dasm = new DevicesAircraftSetupModel();
                            dataId = dasm.Id;
                            jsonData = dasm.ToBinaryString();
                            break;
                        // The enum member name and the model class name match here, including the
                        // underscore.
                        case E_ProfileType.DevicesLastIF2_3Settings:
                            DevicesLastIF2_3SettingsModel dlis = new DevicesLastIF2_3SettingsModel();
                            dataId = dlis.Id;
                            jsonData = dlis.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesBooms:
                            DevicesBoomsModel dbm = new DevicesBoomsModel();
                            dataId = dbm.Id;
                            jsonData = dbm.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesCOMPorts:
                            COMPortDevicesModel cdpdm = new COMPortDevicesModel();
                            dataId = cdpdm.Id;
                            jsonData = cdpdm.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesFalconAdvanced:
                            DevicesFalconAdvancedModel dfam = new DevicesFalconAdvancedModel();
                            dataId = dfam.Id;
                            jsonData = dfam.ToBinaryString();
                            break;
                        case E_ProfileType.DevicesLiquidAccessories:
                            DevicesLiquidAccessoriesModel dlaxm = new DevicesLiquidAccessoriesModel();
                            dataId = dlaxm.Id;
                            jsonData = dlaxm.ToBinaryString();
                            break;
                        case E_ProfileType.LiquidController:
                            LiquidControllerModel lcm = new LiquidControllerModel();
                            dataId = lcm.Id;
                            jsonData = lcm.ToBinaryString();
                            break;
                        case E_ProfileType.DisplayLanguage:
                            DisplayedLanguageModel dlm = new DisplayedLanguageModel();
                            dataId = dlm.Id;
                            jsonData = dlm.ToBinaryString();
                            break;
                        case E_ProfileType.DisplayUnitSystem:
                            DisplayUnitSystemModel dusm = new DisplayUnitSystemModel();
                            dataId = dusm.Id;
                            jsonData = dusm.ToBinaryString();
                            break;
                        case E_ProfileType.DisplayHotKeys:
                            HotKeysModel hktm = new HotKeysModel();
                            dataId = hktm.Id;
                            jsonData = hktm.ToBinaryString();
                            break;
                        case E_ProfileType.ScreenControl:
                            ScreenControlModel scm = new ScreenControlModel();
                            dataId = scm.Id;
                            jsonData = scm.ToBinaryString();
                            break;
                        case E_ProfileType.DisplayScreenDisplay:
                            ScreenDisplaysModel sdm = new ScreenDisplaysModel();
                            dataId = sdm.Id;
                            jsonData = sdm.ToBinaryString();
                            break;
                        case E_ProfileType.LightbarDisplay:
                            LightbarDisplaysModel ldm = new LightbarDisplaysModel();
                            dataId = ldm.Id;
                            jsonData = ldm.ToBinaryString();
                            break;
                        case E_ProfileType.LightbarSetup:
                            LightbarSetupModel lssetup = new LightbarSetupModel();
                            dataId = lssetup.Id;
                            jsonData = lssetup.ToBinaryString();
                            break;
                        case E_ProfileType.MappingSetup:
                            MappingSetupModel msm = new MappingSetupModel();
                            dataId = msm.Id;
                            jsonData = msm.ToBinaryString();
                            break;
                        case E_ProfileType.GPSIMUSetup:
                            GPSIMUSetupModel gpsIMUsetupModel = new GPSIMUSetupModel();
                            dataId = gpsIMUsetupModel.Id;
                            jsonData = gpsIMUsetupModel.ToBinaryString();
                            break;
                        case E_ProfileType.JobsSetup:
                            JobsSetupModel jobsSetupModel = new JobsSetupModel();
                            dataId = jobsSetupModel.Id;
                            jsonData = jobsSetupModel.ToBinaryString();
                            break;
                        case E_ProfileType.MappingGeneralPins:
                            MappingGeneralPinsModel mplgp = new MappingGeneralPinsModel();
                            dataId = mplgp.Id;
                            jsonData = mplgp.ToBinaryString();
                            break;
                        case E_ProfileType.MappingObstacles:
                            MappingObstaclesModel mo = new MappingObstaclesModel();
                            dataId = mo.Id;
                            jsonData = mo.ToBinaryString();
                            break;
                        // The model class name is used exactly as declared, with its spelling.
                        case E_ProfileType.MappingADSBControl:
                            MapppingADSBControlModel adsbm = new MapppingADSBControlModel();
                            dataId = adsbm.Id;
                            jsonData = adsbm.ToBinaryString();
                            break;
                        case E_ProfileType.PatternSwathPattern:
                            PatternSwathPatternModel psp = new PatternSwathPatternModel();
                            dataId = psp.Id;
                            jsonData = psp.ToBinaryString();
                            break;
                        case E_ProfileType.PatternSwathSwath:
                            PatternSwathSwathModel pss = new PatternSwathSwathModel();
                            dataId = pss.Id;
                            jsonData = pss.ToBinaryString();
                            break;
                    }

                    // Both checks must pass. If the new model's Id is Guid.Empty, or if
                    // ToBinaryString returns null or an empty string, the method returns an empty
                    // list instead of a default row.
                    if (!dataId.Equals(Guid.Empty)
                        && !string.IsNullOrEmpty(jsonData))
                    {
                        // The default row is added to the returned list only, and nothing is saved
                        // to the DataContext here. UnitId, CompanyId, ProfileName and LastModified
                        // keep their SetupProfile defaults, and IsActive is set true.
                        Profiles.Add(new SetupProfile()
                        {
                            Id = dataId,
                            IsActive = true,
                            ProfileType = profileType,
                            JsonData = jsonData,
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return Profiles;
        }

        /// <summary>
        /// if overwriteData is true then it will save the incoming data fo the profiletype of ProfileType
        /// for the specific Unitid
        /// </summary>
        /// <param name="model">SetupProfile business object</param>
        /// <param name="overwriteData">when true will overwrite all data where has a active library object</param>
        /// <returns>success or failure</returns>
        public bool SaveSetupProfileToCloud(SetupProfile model, bool overwriteData)
        {
            // Stays false unless the try block finishes, so false always means an exception was
            // logged.
            var result = false;

            try
            {
                // Looks up the existing row by both unit and type and takes the first match. If
                // several rows share that pair, only that first one is considered.
                var obj = DataContext.SetupProfiles.Where(a => a.UnitId.Equals(model.UnitId)
                                                        && a.ProfileType == model.ProfileType).FirstOrDefault();

                if (obj != null)
                {
                    // The timestamp comparison is strict, so an incoming LastModified equal to the
                    // stored one leaves the row unchanged. When overwriteData is false, an
                    // existing row is never touched, but the method still returns true.
                    if (overwriteData && model.LastModified > obj.LastModified)
                    {
                        // Only these five fields are copied. The stored row keeps its own Id,
                        // UnitId and CompanyId.
                        obj.ProfileName = model.ProfileName;
                        obj.IsActive = true;
                        obj.JsonData = model.JsonData;
                        obj.LastModified = model.LastModified;
                        obj.LastModifiedBy = model.LastModifiedBy;
                        base.Save<SetupProfile>(obj);
                    }
                }
                else
                {
                    // No row exists for this unit and type, so the incoming model itself is saved
                    // as a new row with all of its own fields.
                    base.Save<SetupProfile>(model);
                }

                // Reached whether or not anything was written, so true means "no exception" rather
                // than "data changed".
                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// if newDataOnly is true then it will save the incoming data fo the profiletype of ProfileType
        /// for the specific Unitid with the correct companyid
        /// </summary>
        /// <param name="model">SetupProfile business object</param>
        /// <param name="newDataOnly">when false will overwrite all data where has a active library object, true will save only new data to the controller</param>
        /// <returns>success or failure</returns>
        public bool SaveSetupProfileByType(SetupProfile model, bool newDataOnly)
        {
            // As in the other save methods, false is returned only after a logged exception.
            var result = false;

            try
            {
                // Matches on ProfileType alone and takes the first row of that type, whatever its
                // unit or company.
                var obj = DataContext.SetupProfiles.Where(a => a.ProfileType == model.ProfileType).FirstOrDefault();

                if (obj != null)
                {
                    // The condition reduces to "not newDataOnly, or the incoming row is newer".
                    // For example, with newDataOnly true, a stored LastModified of 10:00 and an
                    // incoming one of 09:00, the update is skipped and true is still returned.
                    if (!newDataOnly
                        || (newDataOnly && model.LastModified > obj.LastModified))
                    {
                        // These two lines assign the row's own values back, so the stored
                        // CompanyId and UnitId stay as they were and the model's values for them
                        // are not copied.
                        obj.CompanyId = obj.CompanyId;
                        obj.UnitId = obj.UnitId;
                        obj.ProfileName = model.ProfileName;
                        obj.IsActive = true;
                        obj.JsonData = model.JsonData;
                        obj.LastModified = model.LastModified;
                        obj.LastModifiedBy = model.LastModifiedBy;
                        // Saves the tracked existing row rather than the incoming model, so the
                        // stored Id is kept.
                        base.Save<SetupProfile>(obj);
                    }
                }
                else
                {
                    // With no row of this type stored, the model is inserted as given, including
                    // its own UnitId and CompanyId.
                    base.Save<SetupProfile>(model);
                }

                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return result;
        }
        /// <summary>
        /// Always overwrites a matching row, with no timestamp check, and stamps it with the
        /// current time.
        /// </summary>
        public bool SaveSetupProfile(SetupProfile model)
        {
            var result = false;

            try
            {
                // Custom get UnitId
                Unit obj2 = new UnitRepository().Load<Unit>(a => a.UnitTypeId.Equals(2)).FirstOrDefault();
                // The model's UnitId is replaced by the Id of the first Unit whose UnitTypeId
                // equals 2. If there is no such unit, the caller's UnitId is kept.
                if (obj2 != null)
                {
                    model.UnitId = obj2.Id;
                }

                // First tries an exact match on the model's Id.
                var obj = DataContext.SetupProfiles
                                    .Where(a => a.Id.Equals(model.Id))
                                    .FirstOrDefault();
                // When the Id is not found, the method falls back to the first row of the same
                // ProfileType. A model with a new Id can therefore overwrite an existing row of
                // that type instead of adding a second one.
                if (obj == null)
                {
                    obj = DataContext.SetupProfiles.Where(a => a.ProfileType == model.ProfileType).FirstOrDefault();
                }

                if (obj != null)
                {
                    // ProfileName is not copied here, unlike in the other two save methods, so the
                    // stored name is kept.
                    obj.UnitId = model.UnitId;
                    obj.IsActive = true;
                    obj.JsonData = model.JsonData;
                    // LastModified comes from the current UTC time plus CurrentStatus.UTCOffset,
                    // not from the model. Later timestamp comparisons in SaveSetupProfileToCloud
                    // and SaveSetupProfileByType are made against this value.
                    obj.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    obj.LastModifiedBy = model.LastModifiedBy;
                    // Saves the tracked row, which keeps its stored Id and CompanyId.
                    base.Save<SetupProfile>(obj);
                }
                else
                {
                    // With no row matched by Id or by type, the model is inserted with the UnitId
                    // set above and its own LastModified left as supplied.
                    base.Save<SetupProfile>(model);
                }

                // True after either the update or the insert path; false only after a logged
                // exception.
                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Returns true only when a row with dataId existed and the delete call returned without
        /// throwing. A missing Id gives false with nothing logged.
        /// </summary>
        public bool Delete(Guid dataId)
        {
            var result = false;

            try
            {
                // The existence check runs first, so result distinguishes "nothing to delete" from
                // a completed delete.
                if (DataContext.SetupProfiles.Where(a => a.Id.Equals(dataId)).FirstOrDefault() != null)
                {
                    // Deletes by predicate through the base class, so any rows with this Id are
                    // passed to the base Delete.
                    base.Delete<SetupProfile>(a => a.Id.Equals(dataId));
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // A failure in either the existence check or the delete is logged here and leaves
                // result false.
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return result;
        }
    }
}
