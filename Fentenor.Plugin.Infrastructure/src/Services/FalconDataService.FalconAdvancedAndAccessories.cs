/*
 * Loads, saves and upgrades three device setup models: the advanced power-rail limits, the liquid
 * accessories and the initial gate setup. Each load starts from a freshly built default model and
 * copies its unit-bearing values before the stored data replaces it. It then reads from a named
 * local file in simulator mode, or from the active setup profile of the matching type in the
 * repository, and passes each loaded unit value to RestoreUponLoad together with its default copy.
 * Each save writes to the same store in the same mode, and the Update methods raise a model's
 * DBVersion and save it only if something changed. Every method catches and logs its own
 * exceptions rather than throwing.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Repository;
using System;
using System.Linq;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {
        /// <summary>
        /// Returns the stored advanced model, or the default model when nothing is stored or
        /// loading fails, so callers always get a non-null result.
        /// </summary>
        public DevicesFalconAdvancedModel LoadDevicesFalconAdvanced()
        {
            // This default instance has two roles: it is the fallback result, and it is the source
            // of the default values copied below.
            DevicesFalconAdvancedModel data = new DevicesFalconAdvancedModel();
            try
            {
                // These copies must be taken before the loaded object replaces data, because after
                // that the defaults are gone; each copy is later passed with its loaded
                // counterpart to RestoreUponLoad.
                var temp12VOverVoltage = data._12VOverVoltage.Copy();
                var temp12VUnderVoltage = data._12VUnderVoltage.Copy();
                var temp12VOverCurrent = data._12VOverCurrent.Copy();
                var temp5VOverVoltage = data._5VOverVoltage.Copy();
                var temp5VUnderVoltage = data._5VUnderVoltage.Copy();
                var temp5VOverCurrent = data._5VOverCurrent.Copy();
                var temp3_3VOverVoltage = data._3_3VOverVoltage.Copy();
                var temp3_3VUnderVoltage = data._3_3VUnderVoltage.Copy();
                var temp3_3VOverCurrent = data._3_3VOverCurrent.Copy();
                var tempGPSOverVoltage = data.GPSOverVoltage.Copy();
                var tempGPSUnderVoltage = data.GPSUnderVoltage.Copy();
                var tempGPSOverCurrent = data.GPSOverCurrent.Copy();
                var tempSBCOverVoltage = data.SBCOverVoltage.Copy();
                var tempSBCUnderVoltage = data.SBCUnderVoltage.Copy();
                var tempSBCOverCurrent = data.SBCOverCurrent.Copy();
                var tempDisplayOverVoltage = data.DisplayOverVoltage.Copy();
                var tempDisplayUnderVoltage = data.DisplayUnderVoltage.Copy();
                var tempDisplayOverCurrent = data.DisplayOverCurrent.Copy();
                var tempExt1OverVoltage = data.Ext1OverVoltage.Copy();
                var tempExt1UnderVoltage = data.Ext1UnderVoltage.Copy();
                var tempExt1OverCurrent = data.Ext1OverCurrent.Copy();
                var tempExt2OverVoltage = data.Ext2OverVoltage.Copy();
                var tempExt2UnderVoltage = data.Ext2UnderVoltage.Copy();
                var tempExt2OverCurrent = data.Ext2OverCurrent.Copy();
                var tempCOMMOverVoltage = data.COMMOverVoltage.Copy();
                var tempCOMMUnderVoltage = data.COMMUnderVoltage.Copy();
                var tempCOMMOverCurrent = data.COMMOverCurrent.Copy();

                // The mode flag chooses the backing store, and SaveDevicesFalconAdvanced uses the
                // same file name and profile type, so a model saved in one mode is only found
                // again in that mode.
                if (_configManagerService.PCSimulatorMode)
                {
                    // The file name here has to match the name used by SaveDevicesFalconAdvanced.
                    data = new DevicesFalconAdvancedModel().FromPCSimBinaryFile<DevicesFalconAdvancedModel>("DevicesFalconAdvancedModel");
                }
                else
                {
                    SetupProfileRepository rep = new SetupProfileRepository();
                    //Retrieve all entries in the specified collection
                    var list = rep.LoadProfile(Guid.Empty, E_ProfileType.DevicesFalconAdvanced);
                    // With an empty list, data stays the default model and the restore step still
                    // runs on it. If entries exist but none is active, FirstOrDefault gives null,
                    // the dereference throws, and the catch leaves data as the default model.
                    if (list.Count > 0)
                        data = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesFalconAdvancedModel>();
                }
                // This guard keeps the restore step off a null deserialization result, in which
                // case null is what the method returns.
                if (data != null)
                {
                    // Each call takes the loaded value and the default copy of the same field, and
                    // the field is replaced with whatever RestoreUponLoad returns; the rails are
                    // handled in groups of over-voltage, under-voltage and over-current.
                    data._12VOverVoltage = Units.SLDouble.RestoreUponLoad(data._12VOverVoltage, temp12VOverVoltage);
                    data._12VUnderVoltage = Units.SLDouble.RestoreUponLoad(data._12VUnderVoltage, temp12VUnderVoltage);
                    data._12VOverCurrent = Units.SLDouble.RestoreUponLoad(data._12VOverCurrent, temp12VOverCurrent);

                    data._5VOverVoltage = Units.SLDouble.RestoreUponLoad(data._5VOverVoltage, temp5VOverVoltage);
                    data._5VUnderVoltage = Units.SLDouble.RestoreUponLoad(data._5VUnderVoltage, temp5VUnderVoltage);
                    data._5VOverCurrent = Units.SLDouble.RestoreUponLoad(data._5VOverCurrent, temp5VOverCurrent);

                    data._3_3VOverVoltage = Units.SLDouble.RestoreUponLoad(data._3_3VOverVoltage, temp3_3VOverVoltage);
                    data._3_3VUnderVoltage = Units.SLDouble.RestoreUponLoad(data._3_3VUnderVoltage, temp3_3VUnderVoltage);
                    data._3_3VOverCurrent = Units.SLDouble.RestoreUponLoad(data._3_3VOverCurrent, temp3_3VOverCurrent);

                    data.GPSOverVoltage = Units.SLDouble.RestoreUponLoad(data.GPSOverVoltage, tempGPSOverVoltage);
                    data.GPSUnderVoltage = Units.SLDouble.RestoreUponLoad(data.GPSUnderVoltage, tempGPSUnderVoltage);
                    data.GPSOverCurrent = Units.SLDouble.RestoreUponLoad(data.GPSOverCurrent, tempGPSOverCurrent);

                    data.SBCOverVoltage = Units.SLDouble.RestoreUponLoad(data.SBCOverVoltage, tempSBCOverVoltage);
                    data.SBCUnderVoltage = Units.SLDouble.RestoreUponLoad(data.SBCUnderVoltage, tempSBCUnderVoltage);
                    data.SBCOverCurrent = Units.SLDouble.RestoreUponLoad(data.SBCOverCurrent, tempSBCOverCurrent);

                    data.DisplayOverVoltage = Units.SLDouble.RestoreUponLoad(data.DisplayOverVoltage, tempDisplayOverVoltage);
                    data.DisplayUnderVoltage = Units.SLDouble.RestoreUponLoad(data.DisplayUnderVoltage, tempDisplayUnderVoltage);
                    data.DisplayOverCurrent = Units.SLDouble.RestoreUponLoad(data.DisplayOverCurrent, tempDisplayOverCurrent);

                    data.Ext1OverVoltage = Units.SLDouble.RestoreUponLoad(data.Ext1OverVoltage, tempExt1OverVoltage);
                    data.Ext1UnderVoltage = Units.SLDouble.RestoreUponLoad(data.Ext1UnderVoltage, tempExt1UnderVoltage);
                    data.Ext1OverCurrent = Units.SLDouble.RestoreUponLoad(data.Ext1OverCurrent, tempExt1OverCurrent);

                    data.Ext2OverVoltage = Units.SLDouble.RestoreUponLoad(data.Ext2OverVoltage, tempExt2OverVoltage);
                    data.Ext2UnderVoltage = Units.SLDouble.RestoreUponLoad(data.Ext2UnderVoltage, tempExt2UnderVoltage);
                    data.Ext2OverCurrent = Units.SLDouble.RestoreUponLoad(data.Ext2OverCurrent, tempExt2OverCurrent);

                    data.COMMOverVoltage = Units.SLDouble.RestoreUponLoad(data.COMMOverVoltage, tempCOMMOverVoltage);
                    data.COMMUnderVoltage = Units.SLDouble.RestoreUponLoad(data.COMMUnderVoltage, tempCOMMUnderVoltage);
                    data.COMMOverCurrent = Units.SLDouble.RestoreUponLoad(data.COMMOverCurrent, tempCOMMOverCurrent);

                }
            }
            catch (Exception ex)
            {
                // The timestamp is UTC shifted by CurrentStatus.UTCOffset, and CODE_FILE
                // identifies the source of the message. The second argument adds the full
                // exception text to the same message.
                _logMessage = string.Format("{0} : Failed  : LoadFalconAdvanced [{1}].",
                                                                     (DateTime.UtcNow + CurrentStatus.UTCOffset),
                                                                     CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            // After a caught exception this is whatever data held at that point, which is the
            // default model unless the failure came after a successful load.
            return data;
        }

        /// <summary>
        /// Returns true only when the repository reports a successful save; in simulator mode the
        /// file is written but the result stays false.
        /// </summary>
        public bool SaveDevicesFalconAdvanced(DevicesFalconAdvancedModel data)
        {
            bool returnValue = false;

            try
            {
                // Must take the same branch as the load method so that the saved model can be
                // found again.
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<DevicesFalconAdvancedModel>("DevicesFalconAdvancedModel");
                }
                else
                {
                    // The profile keeps the model's own Id and is always marked active, which
                    // makes it a candidate for the IsActive lookup in the load method; its type is
                    // the one that method queries.
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Devices Falcon Advanced Model",
                        ProfileType = E_ProfileType.DevicesFalconAdvanced,
                        IsActive = true,
                        JsonData = data.ToBinaryString<DevicesFalconAdvancedModel>()
                    };
                    SetupProfileRepository rep = new SetupProfileRepository();
                    returnValue = rep.SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveFalconAdvanced [{1}].",
                                                                     (DateTime.UtcNow + CurrentStatus.UTCOffset),
                                                                     CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            // False if the save threw, if the repository reported failure, or if simulator mode
            // was taken.
            return returnValue;
        }


        /// <summary>
        /// Steps the model's schema version up to 2 and saves only if a step changed it. Example:
        /// DBVersion 0 runs the first two steps, ends at 2 with a rebuilt hopper K-factor, and is
        /// saved; DBVersion 2 changes nothing and is not saved. A null data throws inside the try
        /// and is only logged.
        /// </summary>
        public void UpdateDevicesLiquidAccessories(DevicesLiquidAccessoriesModel data)
        {
            try
            {
                bool save = false;

                // The steps run in order and each one raises the version, so an old model passes
                // through every later step as well.
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    save = true;
                }
                // The version-2 step replaces the hopper meter K-factor object with the one from a
                // fresh default model and carries over only its Value, so its other settings come
                // from the current defaults.
                if (data.DBVersion < 2)
                {
                    data.DBVersion = 2;
                    DevicesLiquidAccessoriesModel dm = new DevicesLiquidAccessoriesModel();
                    dm.FalconHopperMeterKFactor.Value = data.FalconHopperMeterKFactor.Value;
                    data.FalconHopperMeterKFactor = dm.FalconHopperMeterKFactor;
                    save = true;
                }

                // Catches any version that is not 2 after the steps above, for example 5, which is
                // set back to 2 and saved.
                if (data.DBVersion != 2)
                {
                    data.DBVersion = 2;
                    save = true;
                }

                // The save result is ignored; a failed save is only logged by
                // SaveDevicesLiquidAccessories itself.
                if (save)
                    SaveDevicesLiquidAccessories(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateDevicesLiquidAccessories [{1}].",
                                                                     (DateTime.UtcNow + CurrentStatus.UTCOffset),
                                                                     CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Follows the same default, load and restore sequence as LoadDevicesFalconAdvanced, but
        /// for the two flowmeter K-factors of the liquid accessories model.
        /// </summary>
        public DevicesLiquidAccessoriesModel LoadDevicesLiquidAccessories()
        {
            DevicesLiquidAccessoriesModel data = new DevicesLiquidAccessoriesModel();
            try
            {
                // Both copies are taken from the default instance before data is replaced, for the
                // same reason as in the advanced load.
                var tempPFlowKFactor = data.PrimaryFlowmeterKFactor.Copy();
                var tempHMKFactor = data.FalconHopperMeterKFactor.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    data = new DevicesLiquidAccessoriesModel().FromPCSimBinaryFile<DevicesLiquidAccessoriesModel>("DevicesLiquidAccessoriesModel");
                }
                else
                {
                    SetupProfileRepository rep = new SetupProfileRepository();
                    //Retrieve all entries in the specified collection
                    var list = rep.LoadProfile(Guid.Empty, E_ProfileType.DevicesLiquidAccessories);
                    // An empty list keeps the default model. If no entry is active, the
                    // dereference throws and the catch returns the default model.
                    if (list.Count > 0)
                        data = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesLiquidAccessoriesModel>();
                }
                if (data != null)
                {
                    // This overwrite runs on every successful non-null load, so whatever flow
                    // switch input was stored is never returned to callers.
                    data.FlowSwitchInput = E_FlowSwitchRequirements.NotSetup;// Force to none
                    // The two K-factors go through the same restore step as the advanced limits,
                    // each paired with its own default copy.
                    data.PrimaryFlowmeterKFactor = Units.SLDouble.RestoreUponLoad(data.PrimaryFlowmeterKFactor, tempPFlowKFactor);
                    data.FalconHopperMeterKFactor = Units.SLDouble.RestoreUponLoad(data.FalconHopperMeterKFactor, tempHMKFactor);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadDevicesLiquidAccessoriesModel [{1}].",
                                                                     (DateTime.UtcNow + CurrentStatus.UTCOffset),
                                                                     CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            // This is the default model when nothing was stored or the load threw.
            return data;
        }

        /// <summary>
        /// Persists the liquid accessories model to the store chosen by the mode flag.
        /// UpdateDevicesLiquidAccessories also calls this after a version change.
        /// </summary>
        public bool SaveDevicesLiquidAccessories(DevicesLiquidAccessoriesModel data)
        {
            // Stays false in simulator mode and on any exception; only the repository result can
            // make it true.
            bool returnValue = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<DevicesLiquidAccessoriesModel>("DevicesLiquidAccessoriesModel");
                }
                else
                {
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Devices Liquid Accessories Model",
                        ProfileType = E_ProfileType.DevicesLiquidAccessories,
                        IsActive = true,
                        JsonData = data.ToBinaryString<DevicesLiquidAccessoriesModel>()
                    };
                    SetupProfileRepository rep = new SetupProfileRepository();
                    returnValue = rep.SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveDevicesLiquidAccessoriesModel [{1}].",
                                                                     (DateTime.UtcNow + CurrentStatus.UTCOffset),
                                                                     CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return returnValue;
        }


        /// <summary>
        /// Holds the gate setup at schema version 1 and saves only when the version changed.
        /// Example: DBVersion 0 or 3 is set to 1 and saved, while 1 is left alone.
        /// </summary>
        public void UpdateDevicesInitialGateSetup(DevicesInitialGateSetupModel data)
        {
            try
            {
                bool save = false;

                // Any version below 1 is brought up to 1 here; the check after this one then sees
                // 1 and does nothing.
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    save = true;
                }

                // Catches versions above 1, which are set back to 1.
                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    save = true;
                }

                // As with the liquid accessories, the boolean result of the save is discarded.
                if (save)
                    SaveDevicesInitialGateSetup(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateDevicesInitialGateSetup [{1}].",
                                                                     (DateTime.UtcNow + CurrentStatus.UTCOffset),
                                                                     CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Follows the same default, load and restore sequence as the other load methods, with
        /// GateActuatePulseTime as its only unit value.
        /// </summary>
        public DevicesInitialGateSetupModel LoadDevicesInitialGateSetup()
        {
            DevicesInitialGateSetupModel data = new DevicesInitialGateSetupModel();
            try
            {
                // The default pulse time is copied before data is replaced by the loaded object,
                // so it is still available for the restore step.
                var tempGateActuatePulseTime = data.GateActuatePulseTime.Copy();


                if (_configManagerService.PCSimulatorMode)
                {
                    data = new DevicesInitialGateSetupModel().FromPCSimBinaryFile<DevicesInitialGateSetupModel>("DevicesInitialGateSetupModel");
                }
                else
                {
                    SetupProfileRepository rep = new SetupProfileRepository();
                    //Retrieve all entries in the specified collection
                    var list = rep.LoadProfile(Guid.Empty, E_ProfileType.DevicesInitialGateSetup);
                    // If no entry is active, the exception is caught and the default model is
                    // returned.
                    if (list.Count > 0)
                        data = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesInitialGateSetupModel>();
                }
                if (data != null)
                {
                    // Runs only when a non-null model is available, and pairs the loaded pulse
                    // time with the default copy taken above.
                    data.GateActuatePulseTime = Units.SLDouble.RestoreUponLoad(data.GateActuatePulseTime, tempGateActuatePulseTime);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadDevicesInitialGateSetup [{1}].",
                                                                     (DateTime.UtcNow + CurrentStatus.UTCOffset),
                                                                     CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return data;
        }

        /// <summary>
        /// Writes the gate setup to the same store that LoadDevicesInitialGateSetup reads, under
        /// the profile type that method queries.
        /// </summary>
        public bool SaveDevicesInitialGateSetup(DevicesInitialGateSetupModel data)
        {
            // Only the repository branch assigns this, so simulator mode and exceptions both
            // return false.
            bool returnValue = false;

            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<DevicesInitialGateSetupModel>("DevicesInitialGateSetupModel");
                }
                else
                {
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Devices Initial Gate Setup",
                        ProfileType = E_ProfileType.DevicesInitialGateSetup,
                        IsActive = true,
                        JsonData = data.ToBinaryString<DevicesInitialGateSetupModel>()
                    };
                    SetupProfileRepository rep = new SetupProfileRepository();
                    returnValue = rep.SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveDevicesInitialGateSetup [{1}].",
                                                                     (DateTime.UtcNow + CurrentStatus.UTCOffset),
                                                                     CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return returnValue;
        }
    }
}
