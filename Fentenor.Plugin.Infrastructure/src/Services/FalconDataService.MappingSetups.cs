/*
 * Stores six groups of mapping and device settings as versioned models. Each group has an update
 * method that migrates an older stored model to the current layout, and five of the groups also
 * have a load and a save. Storage takes one of two paths, chosen by
 * _configManagerService.PCSimulatorMode: a binary file named after the model type, or a
 * SetupProfile record read and written through SetupProfileRepository, with the model serialized
 * into JsonData by ToBinaryString. A load starts from a freshly constructed default model and
 * replaces it only when a stored one is found; some loads then reconcile selected unit values with
 * those defaults through RestoreUponLoad. Every method catches all exceptions and logs them
 * through _loggingService, so a caller sees defaults, a false result or an unfinished update
 * rather than an exception.
 */
using Fentenor.Enums;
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
        #region Mapping General Pins
        /// <summary>
        /// Brings a general-pins model up to version 3 in place. Every step numbered above the
        /// stored DBVersion runs, in ascending order: a model at version 0 passes through steps 1,
        /// 2 and 3, while one at version 2 only takes the step-3 default for RecentCanadianList.
        /// The model is saved only when at least one step changed it.
        /// </summary>
        public void UpdateGeneralPins(MappingGeneralPinsModel data)
        {
            try
            {
                bool saveModel = false;

                // Version 1 changes no fields; it only stamps the number, so a model that was
                // never versioned is still written back once.
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    saveModel = true;
                }
                if (data.DBVersion < 2)
                {
                    // Apply Version 2 changes ONLY...
                    data.DBVersion = 2;
                    // A newly constructed model supplies the constructor defaults, and the three
                    // Show flags of the stored model are overwritten with them, so whatever the
                    // user had stored for these flags is discarded.
                    var modelCompare = new MappingGeneralPinsModel();
                    data.ShowAirports = modelCompare.ShowAirports;
                    data.ShowFields = modelCompare.ShowFields;
                    data.ShowOther = modelCompare.ShowOther;
                    saveModel = true;
                }
                if (data.DBVersion < 3)
                {
                    // Apply Version 3 changes ONLY...
                    data.DBVersion = 3;
                    var modelCompare = new MappingGeneralPinsModel();
                    // Step 3 replaces the stored RecentCanadianList with the default list from a
                    // fresh model rather than merging the two.
                    data.RecentCanadianList = modelCompare.RecentCanadianList;
                    saveModel = true;
                }


                // NOTE: DO NOT DELETE VERSION CHECKING.
                //       NEW VERSION CODE ADDITIONS GO ABOVE THIS STATEMENT.
                if (data.DBVersion != 3)
                {
                    // This is reached only when the stored version is above the latest one handled
                    // here, for example 5. The number is forced back to 3 and the model is saved,
                    // but no field is changed.
                    data.DBVersion = 3;
                    saveModel = true;
                }
                // The bool returned by SaveGeneralPins is ignored, so the caller gets no sign of
                // whether the migrated model was persisted.
                if (saveModel == true) SaveGeneralPins(data);
            }
            catch (Exception ex)
            {
                // The log line carries the UTC time shifted by CurrentStatus.UTCOffset and the
                // CODE_FILE value, and the second argument adds the full exception text. If the
                // exception came before the save, the passed model may already be partly migrated
                // in memory while nothing was stored.
                _logMessage = String.Format("{0} : Failed  : UpdateGeneralPins [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }
        /// <summary>
        /// Reads the general-pins model from whichever store the simulator flag selects, then
        /// rebuilds every pin in its GeneralPinList before returning the model.
        /// </summary>
        public MappingGeneralPinsModel LoadGeneralPins()
        {
            // Because the variable starts as a default model, an empty profile list, or an
            // exception thrown before the assignment, still returns usable defaults.
            MappingGeneralPinsModel mappingGeneralPinsModel = new MappingGeneralPinsModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    mappingGeneralPinsModel = new MappingGeneralPinsModel().FromPCSimBinaryFile(nameof(MappingGeneralPinsModel));
                }
                else
                {

                    // The repository is queried with Guid.Empty and the profile type. From the
                    // returned list, the first profile marked IsActive is taken, and its JsonData
                    // is decoded from the binary-string form that SaveGeneralPins writes.
                    List<SetupProfile> setupProfileList = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.MappingGeneralPins);
                    if (setupProfileList.Count > 0)
                        mappingGeneralPinsModel = setupProfileList.Where(profile => profile.IsActive).FirstOrDefault().JsonData.FromBinaryString<MappingGeneralPinsModel>();
                }


                // The null check guards the pin loop in case deserialization produced no model.
                if (mappingGeneralPinsModel != null)
                {
                    // Need to do this to remove reference...
                    for (int ii = 0; ii < mappingGeneralPinsModel.GeneralPinList.Count; ii++)
                    {
                        // Each stored pin is replaced by a new GeneralPin built from its
                        // description, the raw Value of its latitude and longitude, its type and
                        // its home flag. No other state of the stored pin is passed to the new
                        // instance.
                        mappingGeneralPinsModel.GeneralPinList[ii] = new GeneralPin(mappingGeneralPinsModel.GeneralPinList[ii].PinDescription
                                                                                  , mappingGeneralPinsModel.GeneralPinList[ii].Latitude.Value
                                                                                  , mappingGeneralPinsModel.GeneralPinList[ii].Longitude.Value
                                                                                  , mappingGeneralPinsModel.GeneralPinList[ii].PinType
                                                                                  , mappingGeneralPinsModel.GeneralPinList[ii].HomePin);
                    }
                }

            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadMappingGeneralPinsModel [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            // On failure this returns whatever the variable held when the exception was thrown,
            // which is the default model if the load had not yet assigned it.
            return mappingGeneralPinsModel;
        }
        /// <summary>
        /// Writes the model to the store chosen by the simulator flag. In simulator mode the file
        /// is written and the result stays false, because only the repository branch assigns it;
        /// otherwise the return value of SaveSetupProfile is passed back.
        /// </summary>
        public Boolean SaveGeneralPins(MappingGeneralPinsModel data)
        {
            Boolean result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile(nameof(MappingGeneralPinsModel));
                }
                else
                {
                    // The profile reuses the model's Id and is always marked active, which is the
                    // flag the load side filters on, and JsonData holds the binary-string form
                    // rather than JSON text.
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Mapping General Pins Model",
                        ProfileType = E_ProfileType.MappingGeneralPins,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveMappingGeneralPins [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }
        #endregion


        #region Mapping Obstacles
        /// <summary>
        /// Brings an obstacles model up to version 7 using the same ascending, run-if-below
        /// pattern. Steps 4 through 7 each pass WarningRadius through SLDouble.RestoreUponLoad with
        /// a fresh default, so a version 3 model has it reconciled four times, with an upper clamp
        /// after step 6 and a lower clamp after step 7.
        /// </summary>
        public void UpdateObstacles(MappingObstaclesModel data)
        {
            try
            {
                bool saveModel = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    saveModel = true;
                }
                if (data.DBVersion < 2)
                {
                    // Apply Version 2 changes ONLY...
                    data.DBVersion = 2;
                    var modelCompare = new MappingObstaclesModel();
                    // Version 2 replaces the altitude buffer, minimum height, warning radius and
                    // warning time with constructor defaults, discarding the stored values.
                    data.AltitudeBufferAMSL = modelCompare.AltitudeBufferAMSL;
                    data.MinHeightAGL = modelCompare.MinHeightAGL;
                    data.WarningRadius = modelCompare.WarningRadius;
                    data.WarningTime = modelCompare.WarningTime;
                    saveModel = true;
                }
                if (data.DBVersion < 3)
                {
                    data.DBVersion = 3;
                    var modelCompare = new MappingObstaclesModel();
                    // Version 3 resets the active flag and both Falcon obstacle lists to the
                    // defaults of a new model, so any stored obstacles are dropped.
                    data.FalconLineObstacleListActive = modelCompare.FalconLineObstacleListActive;
                    data.FalconObstacleList = modelCompare.FalconObstacleList;
                    data.FalconLineObstacleList = modelCompare.FalconLineObstacleList;
                    saveModel = true;
                }
                if (data.DBVersion < 4)
                {
                    data.DBVersion = 4;
                    var modelCompare = new MappingObstaclesModel();
                    // DisplayRadius is taken straight from the default, while WarningRadius keeps
                    // its stored value, routed through RestoreUponLoad with the default as the
                    // second argument.
                    data.DisplayRadius = modelCompare.DisplayRadius;
                    data.WarningRadius = SLDouble.RestoreUponLoad(data.WarningRadius, modelCompare.WarningRadius);
                    saveModel = true;
                }
                if (data.DBVersion < 5)
                {
                    data.DBVersion = 5;
                    var modelCompare = new MappingObstaclesModel();
                    // Version 5 repeats only the WarningRadius reconciliation from step 4.
                    data.WarningRadius = SLDouble.RestoreUponLoad(data.WarningRadius, modelCompare.WarningRadius);
                    saveModel = true;
                }
                if (data.DBVersion < 6)
                {
                    // METRIC SAVED, FORCE PROPER RESTORE...
                    data.DBVersion = 6;
                    var modelCompare = new MappingObstaclesModel();
                    data.WarningRadius = SLDouble.RestoreUponLoad(data.WarningRadius, modelCompare.WarningRadius);
                    // This is the upper clamp: a restored value above MaxValueMetric is set to
                    // that maximum. With a maximum of 1000 and a stored 1200, the radius becomes
                    // 1000; with 800 it is left unchanged.
                    if (data.WarningRadius.Value > data.WarningRadius.MaxValueMetric) data.WarningRadius.Value = data.WarningRadius.MaxValueMetric;
                    // DisplayRadius gets the same restore-then-clamp treatment as WarningRadius,
                    // using its own default and its own MaxValueMetric.
                    data.DisplayRadius = SLDouble.RestoreUponLoad(data.DisplayRadius, modelCompare.DisplayRadius);
                    if (data.DisplayRadius.Value > data.DisplayRadius.MaxValueMetric) data.DisplayRadius.Value = data.DisplayRadius.MaxValueMetric;
                    saveModel = true;
                }
                if (data.DBVersion < 7)
                {
                    // METRIC SAVED, FORCE PROPER RESTORE...
                    data.DBVersion = 7;
                    var modelCompare = new MappingObstaclesModel();
                    data.WarningRadius = SLDouble.RestoreUponLoad(data.WarningRadius, modelCompare.WarningRadius);
                    // This is the lower clamp matching step 6. A model below version 6 gets both
                    // clamps, so each radius ends between MinValueMetric and MaxValueMetric
                    // whenever the minimum is not above the maximum.
                    if (data.WarningRadius.Value < data.WarningRadius.MinValueMetric) data.WarningRadius.Value = data.WarningRadius.MinValueMetric;
                    data.DisplayRadius = SLDouble.RestoreUponLoad(data.DisplayRadius, modelCompare.DisplayRadius);
                    if (data.DisplayRadius.Value < data.DisplayRadius.MinValueMetric) data.DisplayRadius.Value = data.DisplayRadius.MinValueMetric;
                    saveModel = true;
                }
                // NOTE: DO NOT DELETE VERSION CHECKING.
                //       NEW VERSION CODE ADDITIONS GO ABOVE THIS STATEMENT.
                if (data.DBVersion != 7)
                {
                    // A stored version above 7 is forced back to 7 and saved, with no field
                    // changes.
                    data.DBVersion = 7;
                    saveModel = true;
                }
                // The model is saved through SaveObstacles only when a step or the version
                // correction changed it.
                if (saveModel == true) SaveObstacles(data);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateObstacles [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }
        /// <summary>
        /// Uses the same two-path load as the general pins and returns the deserialized model
        /// without reconciling or rebuilding any of its values.
        /// </summary>
        public MappingObstaclesModel LoadObstacles()
        {
            MappingObstaclesModel mappingObstaclesModel = new MappingObstaclesModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    mappingObstaclesModel = new MappingObstaclesModel().FromPCSimBinaryFile(nameof(MappingObstaclesModel));
                }
                else
                {
                    // As with the other loads, the first profile marked IsActive is decoded.
                    List<SetupProfile> setupProfileList = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.MappingObstacles);
                    if (setupProfileList.Count > 0)
                        mappingObstaclesModel = setupProfileList.Where(profile => profile.IsActive).FirstOrDefault().JsonData.FromBinaryString<MappingObstaclesModel>();
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadMappingObstaclesModel [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return mappingObstaclesModel;
        }
        /// <summary>
        /// Mirrors SaveGeneralPins under the obstacles profile type and name, so the true/false
        /// meaning of the result is the same.
        /// </summary>
        public Boolean SaveObstacles(MappingObstaclesModel data)
        {
            Boolean result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile(nameof(MappingObstaclesModel));
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Mapping Obstacles Model",
                        ProfileType = E_ProfileType.MappingObstacles,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveMappingObstacles [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }
        #endregion


        #region GPS/IMU Setup
        /// <summary>
        /// Only version 1 exists for this model. An unversioned model gets DBVersion 1, any other
        /// value is reset to 1, and both cases trigger a save.
        /// </summary>
        public void UpdateGPSIMUSetup(GPSIMUSetupModel data)
        {
            try
            {
                bool saveModel = false;

                if (data.DBVersion < 1)
                {
                    // Apply Version 1 changes ONLY...
                    data.DBVersion = 1;
                    saveModel = true;
                }
                // NOTE: DO NOT DELETE VERSION CHECKING.
                //       NEW VERSION CODE ADDITIONS GO ABOVE THIS STATEMENT.
                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    saveModel = true;
                }
                if (saveModel == true) SaveGPSIMUSetup(data);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateGPSIMUSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }
        /// <summary>
        /// Loads the GPS/IMU setup, then reconciles the three GPS1 antenna offsets against their
        /// constructor defaults.
        /// </summary>
        public GPSIMUSetupModel LoadGPSIMUSetup()
        {
            GPSIMUSetupModel gpsIMUSetupModel = new GPSIMUSetupModel();
            SLDouble x_gps1_Antenna_Relative_to_CPU;
            SLDouble y_gps1_Antenna_Relative_to_CPU;
            SLDouble z_gps1_Antenna_Relative_to_CPU;
            try
            {
                // The three offset defaults are captured from the freshly constructed model before
                // the variable is replaced by the loaded one, so they hold constructor values, not
                // stored ones.
                x_gps1_Antenna_Relative_to_CPU = gpsIMUSetupModel.X_GPS1_Antenna_Relative_to_CPU.Copy();
                y_gps1_Antenna_Relative_to_CPU = gpsIMUSetupModel.Y_GPS1_Antenna_Relative_to_CPU.Copy();
                z_gps1_Antenna_Relative_to_CPU = gpsIMUSetupModel.Z_GPS1_Antenna_Relative_to_CPU.Copy();
                // The simulator flag picks the file path or the repository path, exactly as in the
                // other loads.
                if (_configManagerService.PCSimulatorMode)
                {
                    gpsIMUSetupModel = new GPSIMUSetupModel().FromPCSimBinaryFile(nameof(GPSIMUSetupModel));
                }
                else
                {
                    List<SetupProfile> setupProfileList = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.GPSIMUSetup);
                    if (setupProfileList.Count > 0)
                        gpsIMUSetupModel = setupProfileList.Where(profile => profile.IsActive).FirstOrDefault().JsonData.FromBinaryString<GPSIMUSetupModel>();
                }
                if (gpsIMUSetupModel != null)
                {
                    // Each loaded offset is passed together with its captured default to
                    // SLDouble.RestoreUponLoad and replaced by the result. This runs after either
                    // storage path and is skipped only when the model is null.
                    gpsIMUSetupModel.X_GPS1_Antenna_Relative_to_CPU =
                                    SLDouble.RestoreUponLoad(gpsIMUSetupModel.X_GPS1_Antenna_Relative_to_CPU, x_gps1_Antenna_Relative_to_CPU);
                    gpsIMUSetupModel.Y_GPS1_Antenna_Relative_to_CPU =
                                    SLDouble.RestoreUponLoad(gpsIMUSetupModel.Y_GPS1_Antenna_Relative_to_CPU, y_gps1_Antenna_Relative_to_CPU);
                    gpsIMUSetupModel.Z_GPS1_Antenna_Relative_to_CPU =
                                    SLDouble.RestoreUponLoad(gpsIMUSetupModel.Z_GPS1_Antenna_Relative_to_CPU, z_gps1_Antenna_Relative_to_CPU);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadGPSIMUSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return gpsIMUSetupModel;
        }
        /// <summary>
        /// Writes the GPS/IMU model with the same file-or-profile split and result rules as the
        /// other saves.
        /// </summary>
        public Boolean SaveGPSIMUSetup(GPSIMUSetupModel data)
        {
            Boolean result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile(nameof(GPSIMUSetupModel));
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "GPSIMU Setup Model",
                        ProfileType = E_ProfileType.GPSIMUSetup,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveGPSIMUSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }
        #endregion


        #region Mapping Setup
        /// <summary>
        /// Brings a mapping setup model up to version 3. The advancedSettings argument is read only
        /// when the stored version is below 2, where its FlyingSpeedThreshold seeds the logging
        /// speed.
        /// </summary>
        public void UpdateMappingSetup(MappingSetupModel data, AdvancedSettingsModel advancedSettings)
        {
            try
            {
                bool saveModel = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    saveModel = true;
                }
                if (data.DBVersion < 2)
                {
                    data.DBVersion = 2;
                    // Logging Speed to Logging and Field Speed...
                    var compareData = new MappingSetupModel();
                    // The threshold value is written into a fresh model's LoggingSpeed, and that
                    // object is then assigned to data. The migrated speed is therefore the default
                    // object with only its Value replaced, while both logging intervals take plain
                    // defaults.
                    compareData.LoggingSpeed.Value = advancedSettings.FlyingSpeedThreshold.Value;
                    data.LoggingSpeed = compareData.LoggingSpeed;
                    data.LoggingIntervalNoSpray = compareData.LoggingIntervalNoSpray;
                    data.LoggingIntervalSpray = compareData.LoggingIntervalSpray;
                    saveModel = true;
                }
                if (data.DBVersion < 3)
                {
                    // Version 3 carries no field changes of its own and only advances the number.
                    data.DBVersion = 3;
                    saveModel = true;
                }
                // This check runs regardless of version. A false LoggingSpeedInitialized resets
                // LoggingSpeed to the constructor default and sets the flag, so it fires at most
                // once per saved model. For a version 1 model with the flag false, the threshold
                // copied in step 2 is replaced by the default in this same call.
                if (data.LoggingSpeedInitialized == false)
                {
                    var compareData = new MappingSetupModel();
                    data.LoggingSpeed = compareData.LoggingSpeed;
                    data.LoggingSpeedInitialized = true;
                    saveModel = true;
                }

                // NOTE: DO NOT DELETE VERSION CHECKING.
                //       NEW VERSION CODE ADDITIONS GO ABOVE THIS STATEMENT.
                if (data.DBVersion != 3)
                {
                    // A stored version above 3 is forced back to 3 and saved, with no field
                    // changes.
                    data.DBVersion = 3;
                    saveModel = true;
                }
                if (saveModel == true) SaveMappingSetup(data);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateMappingSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }
        /// <summary>
        /// Loads the mapping setup, then reconciles eleven unit-bearing fields against their
        /// constructor defaults.
        /// </summary>
        public MappingSetupModel LoadMappingSetup()
        {
            MappingSetupModel mappingSetupModel = new MappingSetupModel();
            SLDouble visualOverlap;
            SLDouble forwardPrediction;
            SLInt smoothingFactor;
            SLDouble toPolySwitchDistance;
            SLDouble homeSwitchDistance;
            SLDouble pinEnterDistance;
            SLDouble pinExitDistance;
            SLDouble swathLineExtension;
            SLDouble loggingSpeed;
            SLDouble loggingIntervalSpray;
            SLDouble loggingIntervalNoSpray;
            try
            {
                // All eleven defaults are taken from the freshly constructed model before that
                // variable is overwritten by the loaded one, so they reflect constructor values.
                visualOverlap             = mappingSetupModel.VisualOverlap.Copy();
                forwardPrediction         = mappingSetupModel.ForwardPrediction.Copy();
                smoothingFactor           = mappingSetupModel.SmoothingFactor.Copy();
                toPolySwitchDistance      = mappingSetupModel.ToPolySwitchDistance.Copy();
                homeSwitchDistance        = mappingSetupModel.HomeSwitchDistance.Copy();
                pinEnterDistance          = mappingSetupModel.PinEnterDistance.Copy();
                pinExitDistance           = mappingSetupModel.PinExitDistance.Copy();
                swathLineExtension        = mappingSetupModel.SwathLineExtension.Copy();
                loggingSpeed              = mappingSetupModel.LoggingSpeed.Copy();
                loggingIntervalSpray      = mappingSetupModel.LoggingIntervalSpray.Copy();
                loggingIntervalNoSpray    = mappingSetupModel.LoggingIntervalNoSpray.Copy();
                // The storage path is chosen here, after the defaults are captured, which is the
                // order the reconciliation below depends on.
                if (_configManagerService.PCSimulatorMode)
                {
                    mappingSetupModel = new MappingSetupModel().FromPCSimBinaryFile(nameof(MappingSetupModel));
                }
                else
                {
                    List<SetupProfile> setupProfileList = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.MappingSetup);
                    if (setupProfileList.Count > 0)
                        mappingSetupModel = setupProfileList.Where(profile => profile.IsActive).FirstOrDefault().JsonData.FromBinaryString<MappingSetupModel>();
                }

                if (mappingSetupModel != null)
                {
                    // Each field is replaced by the result of RestoreUponLoad, called with the
                    // loaded value and its captured default. SmoothingFactor uses
                    // SLInt.RestoreUponLoad; the other ten use SLDouble.
                    mappingSetupModel.VisualOverlap  = SLDouble.RestoreUponLoad(mappingSetupModel.VisualOverlap, visualOverlap);
                    mappingSetupModel.ForwardPrediction  = SLDouble.RestoreUponLoad(mappingSetupModel.ForwardPrediction, forwardPrediction);
                    mappingSetupModel.SmoothingFactor            = SLInt.RestoreUponLoad(mappingSetupModel.SmoothingFactor, smoothingFactor);
                    mappingSetupModel.ToPolySwitchDistance   = SLDouble.RestoreUponLoad(mappingSetupModel.ToPolySwitchDistance, toPolySwitchDistance);
                    mappingSetupModel.HomeSwitchDistance     = SLDouble.RestoreUponLoad(mappingSetupModel.HomeSwitchDistance, homeSwitchDistance);
                    mappingSetupModel.PinEnterDistance       = SLDouble.RestoreUponLoad(mappingSetupModel.PinEnterDistance, pinEnterDistance);
                    mappingSetupModel.PinExitDistance        = SLDouble.RestoreUponLoad(mappingSetupModel.PinExitDistance, pinExitDistance);
                    mappingSetupModel.SwathLineExtension     = SLDouble.RestoreUponLoad(mappingSetupModel.SwathLineExtension, swathLineExtension);
                    mappingSetupModel.LoggingSpeed           = SLDouble.RestoreUponLoad(mappingSetupModel.LoggingSpeed, loggingSpeed);
                    mappingSetupModel.LoggingIntervalSpray   = SLDouble.RestoreUponLoad(mappingSetupModel.LoggingIntervalSpray, loggingIntervalSpray);
                    mappingSetupModel.LoggingIntervalNoSpray = SLDouble.RestoreUponLoad(mappingSetupModel.LoggingIntervalNoSpray, loggingIntervalNoSpray);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadMappingSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return mappingSetupModel;
        }
        /// <summary>
        /// Writes the mapping setup with the same file-or-profile split; only the repository branch
        /// sets the returned bool.
        /// </summary>
        public Boolean SaveMappingSetup(MappingSetupModel data)
        {
            Boolean result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile(nameof(MappingSetupModel));
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Mapping Setup Model",
                        ProfileType = E_ProfileType.MappingSetup,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveMappingSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }
        #endregion


        #region ADSB Contol 
        /// <summary>
        /// Brings an ADS-B control model up to version 4, in place, saving only when something
        /// changed.
        /// </summary>
        public void UpdateADSBControl(MapppingADSBControlModel data)
        {
            try
            {
                bool saveModel = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    saveModel = true;
                }
                if (data.DBVersion < 2)
                {
                    // The zoop pattern is derived from the stored color profile: FourColor maps to
                    // SixZoop, and any other profile maps to FourZoop.
                    data.DBVersion = 2;
                    // Adopt Previous ZOOP Setting...
                    if (data.ZoopColorProfile == E_LightbarADSBZoopsColorProfile.FourColor)
                        data.ZoopPattern = E_LightbarADSBZoopPattern.SixZoop;
                    else
                        data.ZoopPattern = E_LightbarADSBZoopPattern.FourZoop;
                    saveModel = true;
                }
                if (data.DBVersion < 3)
                {
                    // IgnoreCallSignList is reset to the default list from a fresh model, dropping
                    // any stored call signs.
                    var compareData = new MapppingADSBControlModel();
                    data.IgnoreCallSignList = compareData.IgnoreCallSignList;
                    data.DBVersion = 3;
                    saveModel = true;
                }

                if (data.DBVersion < 4)
                {
                    var compareData = new MapppingADSBControlModel();
                    // The XY filter, radius and altitude keep their stored values, reconciled with
                    // the defaults through RestoreUponLoad, while DisplayAltitude takes the
                    // default outright.
                    data.FTDIFilterXY = SLDouble.RestoreUponLoad(data.FTDIFilterXY, compareData.FTDIFilterXY);
                    data.DisplayAltitude = compareData.DisplayAltitude;
                    data.ADSBRadius =SLDouble.RestoreUponLoad(data.ADSBRadius, compareData.ADSBRadius);
                    data.ADSBAltitude = SLDouble.RestoreUponLoad(data.ADSBAltitude, compareData.ADSBAltitude);

                    data.DBVersion = 4;
                    saveModel = true;
                }


                // NOTE: DO NOT DELETE VERSION CHECKING.
                //       NEW VERSION CODE ADDITIONS GO ABOVE THIS STATEMENT.
                if (data.DBVersion != 4)
                {
                    // A stored version above 4 is forced back to 4 and saved, with no field
                    // changes.
                    data.DBVersion = 4;
                    saveModel = true;
                }
                if (saveModel == true) SaveADSBControl(data);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateADSBControl [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }
        /// <summary>
        /// Loads the ADS-B control model from the selected store and overrides two flags on every
        /// load.
        /// </summary>
        public MapppingADSBControlModel LoadADSBControl()
        {
            MapppingADSBControlModel mapppingADSBControlModel = new MapppingADSBControlModel();
            SLDouble altitude;
            SLDouble range;
            SLDouble xyFilter;
            try
            {
                altitude = mapppingADSBControlModel.ADSBAltitude.Copy();
                range = mapppingADSBControlModel.ADSBRadius.Copy();
                xyFilter = mapppingADSBControlModel.FTDIFilterXY.Copy();
                if (_configManagerService.PCSimulatorMode)
                {
                    mapppingADSBControlModel = new MapppingADSBControlModel().FromPCSimBinaryFile(nameof(MapppingADSBControlModel));
                }
                else
                {
                    List<SetupProfile> setupProfileList = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.MappingADSBControl);
                    if (setupProfileList.Count > 0)
                        mapppingADSBControlModel = setupProfileList.Where(profile => profile.IsActive).FirstOrDefault().JsonData.FromBinaryString<MapppingADSBControlModel>();
                }

                if (mapppingADSBControlModel != null)
                {
                    // LogData and FilterUplink are forced on each load regardless of the stored
                    // values, so neither stored setting survives a reload.
                    mapppingADSBControlModel.LogData = false;   // ALWAYS CLEAR...
                    mapppingADSBControlModel.FilterUplink = true;   // ALWAYS SET...
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadADSBControl [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return mapppingADSBControlModel;
        }
        /// <summary>
        /// Writes the ADS-B control model under its own profile type, with the same result rules as
        /// the other saves.
        /// </summary>
        public Boolean SaveADSBControl(MapppingADSBControlModel data)
        {
            Boolean result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile(nameof(MapppingADSBControlModel));
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Mapping ADSB Control Model",
                        ProfileType = E_ProfileType.MappingADSBControl,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveADSBControl [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }
        #endregion


        #region Light Bar Displays
        /// <summary>
        /// Migrates every entry in LightbarDisplayList up to version 4. Only the items in the list
        /// are changed, never the list itself, and the model is saved through SaveLightbarDisplays
        /// when any step ran.
        /// </summary>
        public void UpdateLightbarDisplays(LightbarDisplaysModel data)
        {
            try
            {
                bool saveModel = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    saveModel = true;
                }
                if (data.DBVersion < 2)
                {
                    // Update Fraction Format...
                    foreach (LightbarDisplay lightbar in data.LightbarDisplayList)
                        lightbar.FractionFormat = E_LightbarFractionFormat.Span53;
                    data.DBVersion = 2;
                    saveModel = true;
                }
                if (data.DBVersion < 3)
                {
                    // Update AOIFlip ..
                    foreach (LightbarDisplay lightbar in data.LightbarDisplayList)
                        lightbar.AOIFlip = false;
                    data.DBVersion = 3;
                    saveModel = true;
                }
                if (data.DBVersion < 4)
                {
                    foreach (LightbarDisplay lightbar in data.LightbarDisplayList)
                    {
                        // A new LightbarDisplay is constructed for each entry and used only to
                        // read the default ReactionOffsetTime for that entry.
                        var compareData = new LightbarDisplay();
                        lightbar.ReactionOffsetTime = compareData.ReactionOffsetTime;
                    }
                    data.DBVersion = 4;
                    saveModel = true;
                }


                // NOTE: DO NOT DELETE VERSION CHECKING.
                //       NEW VERSION CODE ADDITIONS GO ABOVE THIS STATEMENT.
                if (data.DBVersion != 4)
                {
                    // A stored version above 4 is forced back to 4 and saved, with no field
                    // changes.
                    data.DBVersion = 4;
                    saveModel = true;
                }
                if (saveModel == true) SaveLightbarDisplays(data);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateLightbarDisplays [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }
        #endregion

    }
}
