/*
 * Saves, loads and upgrades the device setup models: AIMMS, Micronair, booms, COM ports, aircraft
 * setup, last IF2_3 settings and Falcon advanced. Every Save and Load method shown here branches
 * on PCSimulatorMode. In simulator mode it uses a simulator binary file under a fixed name;
 * otherwise it serializes the model into an active SetupProfile of a fixed type, stored through a
 * new SetupProfileRepository. The Update methods raise DBVersion to the current level, fill in
 * defaults for older data, and call the matching Save only when something changed. Each method
 * catches every exception and logs it with a UtcNow-plus-UTCOffset timestamp. It then returns
 * whatever value it held when the failure happened.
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
        /// <summary>
        /// Returns only the repository's result. On the simulator path rc stays false even after
        /// the file has been written, so a false result does not prove nothing was saved.
        /// </summary>
        public bool SaveAIMMS(DevicesAIMMSModel data)
        {
            bool rc = false;
            try
            {
                // The file name used here is the key the simulator path reads back by, so any load
                // of AIMMS data must use the same "AIMMSModel" string.
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("AIMMSModel");
                }
                else
                {
                    // The profile reuses the model's own Id. It is always marked active, because
                    // the Load methods pick the active profile of a type. The model goes into
                    // JsonData through ToBinaryString, and FromBinaryString reverses that on load.
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "AIMMS Model",
                        ProfileType = E_ProfileType.DevicesAIMMS,
                        IsActive = true,
                        JsonData = data.ToBinaryString(),
                    };

                    // A new repository instance is created per call, so no repository state
                    // carries over between saves.
                    rc = new SetupProfileRepository().SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                // The tag inside the message is a fixed string, not taken from the method name.
                // When searching logs, look for the tag text exactly as written in each catch
                // block.
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveAIMMS [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return rc;
        }


        /// <summary>
        /// Update legacy data to our plugin setups.
        /// </summary>
        public void UpdateMicronair(DevicesMicronairModel data)
        {
            try
            {
                // The version steps run in order, and each one raises DBVersion. For example,
                // DBVersion 0 gets baud rate 9600 and a one-second update rate, becomes 1 and is
                // resaved. DBVersion 1 is left alone and not saved.
                bool bResave = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    data.BaudRate = E_SerialBaudRates.BR9600;
                    data.UpdateRate = E_MicronairUpdateRates.OneSecond;
                    bResave = true;
                }

                // Catches any version other than 1 that the first step did not handle, such as a
                // value above 1. It forces the version back to 1 and resaves without applying the
                // defaults. For example, DBVersion 3 becomes 1 with its baud and update rates
                // unchanged.
                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    bResave = true;
                }

                // The save happens only after a change, so loading current data does not rewrite
                // storage. The return value of the save is not checked here.
                if (bResave)
                {
                    SaveMicronair(data);
                }

            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateMicronair [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public DevicesMicronairModel LoadMicronair()
        {
            // Starts from a freshly constructed model. If the repository returns no profiles, or
            // an exception is caught, the caller gets this default rather than null.
            DevicesMicronairModel rc = new DevicesMicronairModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    rc = new DevicesMicronairModel().FromPCSimBinaryFile<DevicesMicronairModel>("MicronairModel");
                }
                else
                {
                    // Queries by profile type with Guid.Empty as the first argument. The lookup
                    // depends on the same E_ProfileType that SaveMicronair writes.
                    List<SetupProfile> profiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.DevicesMicronair);
                    // Only the first active profile is deserialized. Any other active profiles of
                    // the same type are ignored.
                    if (profiles.Count > 0)
                        rc = profiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesMicronairModel>();

                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadMicronair [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }

            return rc;
        }


        public bool SaveMicronair(DevicesMicronairModel data)
        {
            bool rc = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("MicronairModel");
                }
                else
                {
                    // Same shape as the AIMMS save, but with the Micronair profile type.
                    // LoadMicronair filters on this type, so the two must stay in step.
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Micronair Model",
                        ProfileType = E_ProfileType.DevicesMicronair,
                        IsActive = true,
                        JsonData = data.ToBinaryString(),
                    };

                    rc = new SetupProfileRepository().SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveMicronair [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return rc;
        }


        /// <summary>
        /// Update legacy data to our plugin setups.
        /// </summary>
        public void UpdateDeviceBoomSetup(DevicesBoomsModel data)
        {
            try
            {
                // Each version step runs in turn, so old data goes through every step. DBVersion 0
                // becomes 1, then has every boom device's atomizer type set to RVG100, and ends at
                // 2 with a single resave.
                bool bResave = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    bResave = true;
                }

                if (data.DBVersion < 2)
                {
                    // Every entry in BoomDeviceList is overwritten, including devices whose
                    // atomizer type was already set. This is why the step must run only for data
                    // below version 2.
                    foreach(BoomDevice bd in data.BoomDeviceList)
                        bd.MicronairAtomizerType = E_MicronairAtomizerType.RVG100;
                    
                    data.DBVersion = 2;
                    bResave = true;
                }

                // Normalizes any other version, such as one above 2, back to 2 without touching
                // the atomizer types.
                if (data.DBVersion != 2)
                {
                    data.DBVersion = 2;
                    bResave = true;
                }

                if (bResave)
                {
                    SaveDeviceBoomSetup(data);
                }

            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateDeviceBoomSetup [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public DevicesBoomsModel LoadDeviceBoomSetup()
        {
            // The default model is returned when nothing is stored or when loading fails partway.
            // The per-device adjustments below run on whichever model ends up in rc, on both the
            // simulator path and the database path.
            DevicesBoomsModel rc = new DevicesBoomsModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    rc = new DevicesBoomsModel().FromPCSimBinaryFile<DevicesBoomsModel>("DevicesBoomsModel");
                }
                else
                {
                    List<SetupProfile> profiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.DevicesBooms);
                    if (profiles.Count > 0)
                        rc = profiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesBoomsModel>();

                }


                // These adjustments change only the returned model. Nothing is written back here,
                // so they are reapplied on every load.
                foreach(BoomDevice bd in rc.BoomDeviceList)
                {
                    // With three valve profiles, the first cuts off to the left and the third to
                    // the right. The middle entry keeps its stored direction. Lists of any length
                    // other than three or four are left as stored.
                    if (bd.BoomValveProfileList.Count == 3)
                    {
                        bd.BoomValveProfileList[0].CutsOffDirection = E_BoomValveCutsOff.Left;
                        bd.BoomValveProfileList[2].CutsOffDirection = E_BoomValveCutsOff.Right;
                    }
                    else if (bd.BoomValveProfileList.Count == 4)
                    {
                        // With four valve profiles, the two outer-left entries are set to Left and
                        // the two right entries to Right.
                        bd.BoomValveProfileList[0].CutsOffDirection = E_BoomValveCutsOff.Left;
                        bd.BoomValveProfileList[1].CutsOffDirection = E_BoomValveCutsOff.Left;
                        bd.BoomValveProfileList[2].CutsOffDirection = E_BoomValveCutsOff.Right;
                        bd.BoomValveProfileList[3].CutsOffDirection = E_BoomValveCutsOff.Right;
                    }


                    // Restore missing valve values from a default valve profile.
                    if(bd.BoomValveProfileList.Count > 0)
                    {
                        // The default profile is built once per device and only when the device
                        // has valves. It serves solely as the source of fallback values for the
                        // two percentages below; its direction is not copied.
                        BoomValveProfile bvp = new BoomValveProfile(E_BoomValveCutsOff.Left, 1,1);
                        foreach(BoomValveProfile item in bd.BoomValveProfileList)
                        {
                            // RestoreUponLoad is given the loaded value and the default's value.
                            // Its result replaces the loaded field, so how a missing value is
                            // detected is decided inside SLDouble.
                            item.ShutsOffFlowPercent = SLDouble.RestoreUponLoad(item.ShutsOffFlowPercent, bvp.ShutsOffFlowPercent);
                            item.ReducesSwathbyPercent = SLDouble.RestoreUponLoad(item.ReducesSwathbyPercent, bvp.ReducesSwathbyPercent);
                        }

                    }
                }




            }
            catch (Exception ex)
            {
                // The logged tag reads "LoadDevicesBoomSetup", which differs from this method's
                // name.
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadDevicesBoomSetup [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }

            return rc;
        }
        

        public bool SaveDeviceBoomSetup(DevicesBoomsModel data)
        {
            bool rc = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("DevicesBoomsModel");
                }
                else
                {
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Boom Device Model",
                        ProfileType = E_ProfileType.DevicesBooms,
                        IsActive = true,
                        JsonData = data.ToBinaryString(),
                    };

                    rc = new SetupProfileRepository().SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveDevicesBoomSetup [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return rc;
        }


        /// <summary>
        /// Update legacy data to our plugin setups.
        /// </summary>
        public void UpdateDevicesCOMPort(COMPortDevicesModel data)
        {
            try
            {
                bool bResave = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    bResave = true;
                }

                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    bResave = true;
                }

                if (bResave)
                {
                    SaveDevicesCOMPort(data);
                }

            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateDevicesCOMPort [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public COMPortDevicesModel LoadDevicesCOMPort()
        {
            // The default model is returned when no profile exists or when loading throws.
            COMPortDevicesModel rc = new COMPortDevicesModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    rc = new COMPortDevicesModel().FromPCSimBinaryFile<COMPortDevicesModel>("COMPortDevicesModel");
                }
                else
                {
                    List<SetupProfile> profiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.DevicesCOMPorts);
                    // The CANPortDevice check runs after deserialization and only on the database
                    // path. A model read from the simulator file is returned without this fill-in.
                    if (profiles.Count > 0)
                        rc = profiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<COMPortDevicesModel>();

                    // just incase we have an old saved version, fix it up here. 
                    if (rc.CANPortDevice == null)
                        rc.CANPortDevice = new CANPortSetup();
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadDevicesCOMPort [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }

            return rc;
        }
        

        public bool SaveDevicesCOMPort(COMPortDevicesModel data)
        {
            bool rc = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("COMPortDevicesModel");
                }
                else
                {
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "COM Ports Model",
                        ProfileType = E_ProfileType.DevicesCOMPorts,
                        IsActive = true,
                        JsonData = data.ToBinaryString(),
                    };

                    rc = new SetupProfileRepository().SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                // The logged tag reads "SaveCOMPortDevices", not the method name.
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveCOMPortDevices [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return rc;
        }



        /// <summary>
        /// Update legacy data to our plugin setups.
        /// </summary>
        public void UpdateDevicesAircraftSetup(DevicesAircraftSetupModel data)
        {
            try
            {
                bool bResave = false;
                // Same two-step pattern as the other single-version updates. Anything below 1 is
                // raised to 1, any other non-1 version is forced to 1, and a save follows only if
                // one of these changed the data.
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    bResave = true;
                }

                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    bResave = true;
                }

                if (bResave)
                {
                    SaveDevicesAircraftSetup(data);
                }

            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateDevicesAircraftSetup [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public DevicesAircraftSetupModel LoadDevicesAircraftSetup()
        {
            // The defaults are read from this first instance. That must happen before rc is
            // replaced by the loaded model, because after the reassignment the default values are
            // no longer reachable.
            DevicesAircraftSetupModel rc = new DevicesAircraftSetupModel();
            try
            {
                // Keep the defaults to restore missing values after loading.
                SLDouble _hopperLiq = rc.TotalHopperVolumeLiquid.Copy();
                SLDouble _hopperDry = rc.TotalHopperWeightDry.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    rc = new DevicesAircraftSetupModel().FromPCSimBinaryFile<DevicesAircraftSetupModel>("DevicesAircraftSetupModel");
                }
                else
                {
                    List<SetupProfile> profiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.DevicesAircraftSetup);
                    if (profiles.Count > 0)
                        rc = profiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesAircraftSetupModel>();

                }

                // Guards against either reader producing null. In that case the method returns
                // null instead of the default model.
                if(rc != null)
                {
                    // Each hopper field is passed through RestoreUponLoad with the matching
                    // default captured before loading. This lets data saved before these fields
                    // existed receive usable values.
                    rc.TotalHopperVolumeLiquid = SLDouble.RestoreUponLoad(rc.TotalHopperVolumeLiquid, _hopperLiq);
                    rc.TotalHopperWeightDry = SLDouble.RestoreUponLoad(rc.TotalHopperWeightDry, _hopperDry);
                }
                
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadAircraftSetup [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }

            return rc;
        }


        /// <summary>
        /// Follows the same upgrade pattern as the other device models: anything other than version
        /// 1 is set to 1 and then resaved.
        /// </summary>
        public void UpdateDevicesLastIF2_3Settings(DevicesLastIF2_3SettingsModel data)
        {
            try
            {
                bool bResave = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    bResave = true;
                }

                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    bResave = true;
                }

                if (bResave)
                {
                    SaveDevicesLastIF2_3Settings(data);
                }

            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateDevicesLastIF2_3Settings [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
        }

        public DevicesLastIF2_3SettingsModel LoadDevicesLastIF2_3Settings()
        {
            DevicesLastIF2_3SettingsModel rc = new DevicesLastIF2_3SettingsModel();
            try
            {
                // Keep the defaults to restore missing values after loading.
                SLDouble opt1 = rc.FlowmeterZFactor.Copy();
                // The TAD default is kept as an SLInt and restored with SLInt.RestoreUponLoad,
                // while the flowmeter factor uses the SLDouble version.
                SLInt opt2 = rc.TAD.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    rc = new DevicesLastIF2_3SettingsModel().FromPCSimBinaryFile<DevicesLastIF2_3SettingsModel>("DevicesLastIF2_3SettingsModel");
                }
                else
                {
                    List<SetupProfile> profiles = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.DevicesLastIF2_3Settings);
                    if (profiles.Count > 0)
                        rc = profiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesLastIF2_3SettingsModel>();

                }

                // Restores the two captured defaults onto the loaded model. This is skipped when
                // the reader returned null, and in that case null is returned.
                if (rc != null)
                {
                    rc.FlowmeterZFactor = SLDouble.RestoreUponLoad(rc.FlowmeterZFactor, opt1);
                    rc.TAD = SLInt.RestoreUponLoad(rc.TAD, opt2);
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadDevicesLastIF2_3SettingsModel [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }

            return rc;
        }


        /// <summary>
        /// Writes the aircraft setup under the DevicesAircraftSetup profile type, which
        /// LoadDevicesAircraftSetup reads back. On the simulator path the result stays false.
        /// </summary>
        public bool SaveDevicesAircraftSetup(DevicesAircraftSetupModel data)
        {
            bool rc = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("DevicesAircraftSetupModel");
                }
                else
                {
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Devices Aircraft Setup Model",
                        ProfileType = E_ProfileType.DevicesAircraftSetup,
                        IsActive = true,
                        JsonData = data.ToBinaryString(),
                    };

                    rc = new SetupProfileRepository().SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveAircraftSetup [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return rc;
        }

        public bool SaveDevicesLastIF2_3Settings(DevicesLastIF2_3SettingsModel data)
        {
            bool rc = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile("DevicesLastIF2_3SettingsModel");
                }
                else
                {
                    // The profile name here repeats the model's type name instead of a readable
                    // label. Only ProfileType is used by the Load methods shown to find the
                    // record.
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "DevicesLastIF2_3SettingsModel",
                        ProfileType = E_ProfileType.DevicesLastIF2_3Settings,
                        IsActive = true,
                        JsonData = data.ToBinaryString(),
                    };

                    rc = new SetupProfileRepository().SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                // The logged tag is the model name, with no Save prefix.
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : DevicesLastIF2_3SettingsModel [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
            return rc;
        }



        /// <summary>
        /// Update legacy data to our plugin setups.
        /// </summary>
        public void UpdateDevicesFalconAdvanced(DevicesFalconAdvancedModel data)
        {
            try
            {
                // Forces DBVersion to 1 and resaves only when it differs. A model already at
                // version 1 is left untouched and is not written.
                bool bResave = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    bResave = true;
                }

                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    bResave = true;
                }

                if (bResave)
                {
                    SaveDevicesFalconAdvanced(data);
                }

            }
            catch (Exception ex)
            {
                _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateDevicesFalconAdvanced [{CODE_FILE}].";
                _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {ex.ToString()}.");
            }
        }

    }
}
