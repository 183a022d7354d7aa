/*
 * Loads, saves and migrates the stored setup for three tractor-level devices: the electric gate,
 * the meterate and the spreader. Each device has a Load/Save pair that reads or writes either a
 * simulator binary file or an active setup profile in SetupProfileRepository, depending on
 * PCSimulatorMode. Each Update method steps the model's DBVersion forward through numbered
 * migrations on the object it is given and calls the matching Save only if something changed.
 * Every method catches and logs its own exceptions instead of throwing, so callers see defaults,
 * false or an unsaved model rather than an error.
 */
using System;
using System.Linq;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Repository;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Units;
using Fentenor.Languages;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {
        #region Tractor Level Device Setup

        /// <summary>
        /// Brings an electric gate setup up to DBVersion 7 in place. The if-blocks are not
        /// else-branches, so a record at version 0 passes through every step from 1 to 7 in order,
        /// while a record at version 5 runs only steps 6 and 7. Each block first sets the version
        /// it reaches, so later blocks see the new value.
        /// </summary>
        public void UpdateDevicesElectricGateSetup(DevicesElectricGateSetupModel data)
        {
            try
            {
                // Set by any step that changes the model; it is the only trigger for the final
                // Save, so a record already at version 7 is never rewritten.
                bool needsSave = false;

                // Step 1 changes nothing but the version number; it still marks the model dirty so
                // the bump gets persisted.
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    needsSave = true;
                }

                // Step 2 overwrites every listed field with fixed values, so user settings from
                // version 1 for these fields are lost on purpose, as the comment below states.
                if (data.DBVersion < 2)
                {
                    data.DBVersion = 2;
                    needsSave = true;

                    //Do not retain these from v1
                    data.RequireSecuritySwitch = E_SecuritySwitchUsage.NotUsed;
                    data.GateType = E_GateType.Normal;
                    data.GateMaxOpLevel_thirtysecond = 64;
                    data.GateMinOpLevel_thirtysecond = 2;
                    data.NoJamDeadband_thirtysecond = 6;
                    data.DryCleanoutLevel_thirtysecond = 48;
                    data.LiquidCleanoutLevel_thirtysecond = 48;
                    data.CleanoutHoldoffTime = new SLDouble(TranslationSource.Instance["Devices_Name_CleanoutHoldoffTime"], 200, E_ValueUnitTypes.Percent, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 50, 2500, 1d, E_FormatSpecifiers.ZeroPlaces);
                    data.GPSAdjustLevel_thirtysecond = 1;
                    data.TrimToggleStepsPer_thirtysecond = 1;
                    // The radian-valued fields here all pass 0 and 6.283185307179586 (2π) as their
                    // bounds and 2π/720 as the following argument, which works out to about 0.0087
                    // rad, half a degree.
                    data.LatchedEncoder = new SLDouble(TranslationSource.Instance["Devices_Name_LatchedEncoder"], 0.19198621771937624, E_ValueUnitTypes.Radian, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 0, 6.283185307179586, (6.283185307179586 / 720.0), E_FormatSpecifiers.FourPlaces);
                    data.SoftEncoder = new SLDouble(TranslationSource.Instance["Devices_Name_SoftEncoder"], 0.7853981633974483, E_ValueUnitTypes.Radian, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 0, 6.283185307179586, (6.283185307179586 / 720.0), E_FormatSpecifiers.FourPlaces);
                    data.Max_Cal_5Inch = new SLDouble(TranslationSource.Instance["Devices_Name_MaxCal5"], 2.96705972839036, E_ValueUnitTypes.Radian, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 0, 6.283185307179586, (6.283185307179586 / 720.0), E_FormatSpecifiers.FourPlaces);
                    data.Min_Cal_5Inch = new SLDouble(TranslationSource.Instance["Devices_Name_MinCal5"], 0.3490658503988659, E_ValueUnitTypes.Radian, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 0, 6.283185307179586, (6.283185307179586 / 720.0), E_FormatSpecifiers.FourPlaces);
                    data.Max_Cal_7_5Inch = new SLDouble(TranslationSource.Instance["Devices_Name_MaxCal75"], 5.585053606381854, E_ValueUnitTypes.Radian, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 0, 6.283185307179586, (6.283185307179586 / 720.0), E_FormatSpecifiers.FourPlaces);
                    data.Min_Cal_7_5Inch = new SLDouble(TranslationSource.Instance["Devices_Name_MinCal75"], 1.7453292519943295, E_ValueUnitTypes.Radian, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 0, 6.283185307179586, (6.283185307179586 / 720.0), E_FormatSpecifiers.FourPlaces);
                    data.GateClosedPosition = E_GateClosedPosition.Low;
                    data.ManualOverrideHoldoffTime = new SLDouble(TranslationSource.Instance["Devices_Name_ManualOverrideHoldoffTime"], 600, E_ValueUnitTypes.Percent, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 1, 2500, 1d, E_FormatSpecifiers.ZeroPlaces);
                    // The two torque fields take a second group of limit, step and format
                    // arguments after the first format specifier, unlike the single group used by
                    // the other SLDouble fields.
                    data.ManualDumpTorque = new SLDouble(TranslationSource.Instance["Devices_Name_ManualDumpTorque"], 8.473862199788083, E_ValueUnitTypes.Torque, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 5.649241466525389, 282.46207332626943, 1d, E_FormatSpecifiers.Decimal_1, 50, 2500, 1d, E_FormatSpecifiers.ZeroPlaces);
                    data.JammedGateTorque = new SLDouble(TranslationSource.Instance["Devices_Name_JammedGateTorque"], 22.596965866101556, E_ValueUnitTypes.Torque, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 0.11298482933050778, 59.881959545169124, 10d, E_FormatSpecifiers.Decimal_1, 1, 530, 10d, E_FormatSpecifiers.ZeroPlaces);
                    // GateSpeed is an SLUInt, with no unit type and no format specifier in its
                    // constructor.
                    data.GateSpeed = new SLUInt(TranslationSource.Instance["Devices_Name_GateDoorSpeed"], 30, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 1, 50, 1);
                    data.GateTimeoutClose = new SLDouble(TranslationSource.Instance["Devices_Name_GateTimeoutClose"], 2, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 0.05, 2.5, 0.1, E_FormatSpecifiers.FourPlaces);
                    data.GateTimeoutOpen = new SLDouble(TranslationSource.Instance["Devices_Name_GateTimeoutOpen"], 2, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 0.05, 2.5, 0.1, E_FormatSpecifiers.FourPlaces);
                    data.JamMode = E_TLElectricGateJamMode.CommandedClosed;
                    data.JamOpenLevel_thirtysecond = 64;
                    data.JamOpenTime = new SLDouble(TranslationSource.Instance["Devices_Name_JamRemainOpenTime"], 500, E_ValueUnitTypes.Percent, E_ValueLimitType.Enforce, E_ValueLimitType.Enforce, 1, 2500, 1d, E_FormatSpecifiers.ZeroPlaces);
                }

                // Step 3 keeps only the stored Value of the four calibration fields and takes
                // every other property from a freshly constructed model, so any change in the
                // model's constructor defaults reaches existing records.
                if (data.DBVersion < 3)
                {
                    data.DBVersion = 3;
                    needsSave = true;

                    var dummy = new DevicesElectricGateSetupModel();

                    //Copy from dummy - maintains current user value, but updates default, min, max, and decimals
                    dummy.Max_Cal_5Inch.Value = data.Max_Cal_5Inch.Value;
                    // The dummy's object itself is assigned, so data now owns the instance the
                    // dummy built; the dummy is discarded at the end of the block.
                    data.Max_Cal_5Inch = dummy.Max_Cal_5Inch;

                    dummy.Min_Cal_5Inch.Value = data.Min_Cal_5Inch.Value;
                    data.Min_Cal_5Inch = dummy.Min_Cal_5Inch;

                    dummy.Max_Cal_7_5Inch.Value = data.Max_Cal_7_5Inch.Value;
                    data.Max_Cal_7_5Inch = dummy.Max_Cal_7_5Inch;

                    dummy.Min_Cal_7_5Inch.Value = data.Min_Cal_7_5Inch.Value;
                    data.Min_Cal_7_5Inch = dummy.Min_Cal_7_5Inch;
                }

                // Step 4 raises Max_Cal_7_5Inch to at least the constructor default; a larger
                // stored value is kept unchanged.
                if (data.DBVersion < 4)
                {
                    data.DBVersion = 4;
                    needsSave = true;

                    var dummy = new DevicesElectricGateSetupModel();

                    //This is new recommended range, make sure user doesn't have wacky value
                    if(data.Max_Cal_7_5Inch.Value < dummy.Max_Cal_7_5Inch.Value)
                        data.Max_Cal_7_5Inch.Value = dummy.Max_Cal_7_5Inch.Value;
                }

                // Step 5 fills fields that the migrated data does not carry. It takes the
                // latch-variance objects straight from a new model and resets the gear ratio to
                // Unknown.
                if (data.DBVersion < 5)
                {
                    data.DBVersion = 5;
                    needsSave = true;

                    var dummy = new DevicesElectricGateSetupModel();

                    // The field GateGearRatio_7_5 is brand new and doesn't exist in the data being transitioned, so re-initialize to force it to pick up new defaults.
                    data.GateGearRatio_7_5 = E_7_5_GateGearRatio.Unknown;

                    // These fields also don't exist in the data being transitioned...
                    // probably this data should practically be the same layout as DevicesElectricGateSetupModel so we wouldn't need to worry about it...
                    data.MaxLatchVariance_5Inch = dummy.MaxLatchVariance_5Inch;
                    data.MaxLatchVariance_7_5Inch_1_5_to_1_Gearing = dummy.MaxLatchVariance_7_5Inch_1_5_to_1_Gearing;
                    data.MaxLatchVariance_7_5Inch_2_to_1_Gearing = dummy.MaxLatchVariance_7_5Inch_2_to_1_Gearing;

                    // This field has had its metric unit range changed from 50-2500 to 5-530
                    double value = data.ManualDumpTorque.Value;
                    // Replaces the ManualDumpTorque object with the new default one and puts the
                    // old Value back into it. The value is then capped at MaxValueMetric, so a
                    // stored value above the new maximum becomes that maximum, while a value
                    // already in range is kept as it was.
                    data.ManualDumpTorque = dummy.ManualDumpTorque;
                    data.ManualDumpTorque.Value = value;
                    if (data.ManualDumpTorque.Value > data.ManualDumpTorque.MaxValueMetric)
                        data.ManualDumpTorque.Value = data.ManualDumpTorque.MaxValueMetric;
                }

                // Step 6 only copies three new latch deadband fields from a default model, in the
                // same way step 5 handles the latch variance fields.
                if (data.DBVersion < 6)
                {
                    data.DBVersion = 6;
                    needsSave = true;

                    var dummy = new DevicesElectricGateSetupModel();

                    // These fields also don't exist in the data being transitioned...
                    // probably this data should practically be the same layout as DevicesElectricGateSetupModel so we wouldn't need to worry about it...
                    data.LatchDeadband_5Inch = dummy.LatchDeadband_5Inch;
                    data.LatchDeadband_7_5Inch_1_5_to_1_Gearing = dummy.LatchDeadband_7_5Inch_1_5_to_1_Gearing;
                    data.LatchDeadband_7_5Inch_2_to_1_Gearing = dummy.LatchDeadband_7_5Inch_2_to_1_Gearing;
                }

                // Step 7 pulls two calibration values toward the current defaults. Min_Cal_7_5Inch
                // is lowered to the default if it is above it, and Max_Cal_5Inch is raised to the
                // default if it is below it.
                if (data.DBVersion < 7)
                {
                    data.DBVersion = 7;
                    needsSave = true;

                    //Apply updated setup ranges
                    var dummy = new DevicesElectricGateSetupModel();

                    //This is new recommended range, make sure user doesn't have outside of min not more than default
                    if (data.Min_Cal_7_5Inch.Value > dummy.Min_Cal_7_5Inch.Value)
                        data.Min_Cal_7_5Inch.Value = dummy.Min_Cal_7_5Inch.Value;

                    //This is new recommended range, make sure user doesn't have less than default
                    if (data.Max_Cal_5Inch.Value < dummy.Max_Cal_5Inch.Value)
                        data.Max_Cal_5Inch.Value = dummy.Max_Cal_5Inch.Value;

                    //This value no longer has default value obtained by multiplying by 10 the cleanout hold off time value. Making it a separated config value
                    double val = data.ManualOverrideHoldoffTime.Value;
                    // The new default object replaces the old one, and the old value is put back
                    // only when it is smaller. The result is the lower of the two, so an old value
                    // below the default survives, and anything at or above the default ends up as
                    // the default.
                    data.ManualOverrideHoldoffTime = dummy.ManualOverrideHoldoffTime;
                    if (data.ManualOverrideHoldoffTime.Value > val)
                        data.ManualOverrideHoldoffTime.Value = val;
                }

                // Catches any version that the ladder above did not leave at 7, such as a number
                // higher than 7, and forces it back to 7 so the stored version always matches the
                // last step.
                if (data.DBVersion != 7)
                {
                    data.DBVersion = 7;
                    needsSave = true;
                }

                // Save's return value is ignored here; a failed save is only visible through the
                // log written inside SaveDevicesElectricGateSetup.
                if (needsSave)
                    SaveDevicesElectricGateSetup(data);
            }
            catch (Exception ex)
            {
                // The timestamp is UTC plus the configured offset. The exception is swallowed, so
                // a model that was partly migrated stays changed in memory but is not saved.
                _logMessage = String.Format("{0} : Failed  : UpdateDevicesElectricGateSetup [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Returns the stored electric gate setup, or a freshly constructed default model when
        /// nothing is stored or loading throws. It does not run the version migration; that is
        /// UpdateDevicesElectricGateSetup's job.
        /// </summary>
        public DevicesElectricGateSetupModel LoadDevicesElectricGateSetup()
        {
            DevicesElectricGateSetupModel deviceSettings = new DevicesElectricGateSetupModel();

            try
            {
                // These copies are taken from the default model before deviceSettings is replaced
                // by the loaded one, because the default instance is no longer reachable after
                // that.
                var manualOverrideHoldoffTime = deviceSettings.ManualOverrideHoldoffTime.Copy();
                var cleanoutHoldoffTime = deviceSettings.CleanoutHoldoffTime.Copy();
                var softEncoder = deviceSettings.SoftEncoder.Copy();
                var latchedEncoder = deviceSettings.LatchedEncoder.Copy();
                var manualDumpTorque = deviceSettings.ManualDumpTorque.Copy();
                var jammedGateTorque = deviceSettings.JammedGateTorque.Copy();
                var gateTimeoutClose = deviceSettings.GateTimeoutClose.Copy();
                var gateTimeoutOpen = deviceSettings.GateTimeoutOpen.Copy();
                var jamOpenTime = deviceSettings.JamOpenTime.Copy();
                var gateSpeed = (deviceSettings.GateSpeed).Copy();

                var max_Cal_5Inch = deviceSettings.Max_Cal_5Inch.Copy();
                var min_Cal_5Inch = deviceSettings.Min_Cal_5Inch.Copy();
                var max_Cal_7_5Inch = deviceSettings.Max_Cal_7_5Inch.Copy();
                var min_Cal_7_5Inch = deviceSettings.Min_Cal_7_5Inch.Copy();

                // In simulator mode the model comes from a binary file named after the model type;
                // otherwise it comes from the setup profile store.
                if (_configManagerService.PCSimulatorMode)
                {
                    deviceSettings = new DevicesElectricGateSetupModel().FromPCSimBinaryFile<DevicesElectricGateSetupModel>("DevicesElectricGateSetupModel");
                }
                else
                {
                    // An empty profile list leaves the constructed defaults in place. Otherwise
                    // the first profile flagged IsActive is deserialized from its JsonData.
                    var setupProfiles = new SetupProfileRepository().LoadProfile(System.Guid.Empty, E_ProfileType.DevicesElectricGateSetup);
                    if (setupProfiles.Count > 0)
                        deviceSettings = setupProfiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesElectricGateSetupModel>();
                }

                // The loaded model can be null here, and in that case it is returned as null
                // without any of the adjustments below.
                if (deviceSettings != null)
                {
                    //Since 1 is not meaningful minimum, force to 2
                    if (deviceSettings.GateMinOpLevel_thirtysecond < 2)
                        deviceSettings.GateMinOpLevel_thirtysecond = 2;

                    // Each SLDouble/SLUInt field is rebuilt by RestoreUponLoad from the loaded
                    // field and the matching default copy taken above, and the result replaces the
                    // loaded field.
                    deviceSettings.ManualOverrideHoldoffTime = SLDouble.RestoreUponLoad(deviceSettings.ManualOverrideHoldoffTime, manualOverrideHoldoffTime);
                    deviceSettings.CleanoutHoldoffTime = SLDouble.RestoreUponLoad(deviceSettings.CleanoutHoldoffTime, cleanoutHoldoffTime);
                    deviceSettings.SoftEncoder = SLDouble.RestoreUponLoad(deviceSettings.SoftEncoder, softEncoder);
                    deviceSettings.LatchedEncoder = SLDouble.RestoreUponLoad(deviceSettings.LatchedEncoder, latchedEncoder);
                    deviceSettings.ManualDumpTorque = SLDouble.RestoreUponLoad(deviceSettings.ManualDumpTorque, manualDumpTorque);
                    deviceSettings.JammedGateTorque = SLDouble.RestoreUponLoad(deviceSettings.JammedGateTorque, jammedGateTorque);
                    deviceSettings.GateTimeoutClose = SLDouble.RestoreUponLoad(deviceSettings.GateTimeoutClose, gateTimeoutClose);
                    deviceSettings.GateTimeoutOpen = SLDouble.RestoreUponLoad(deviceSettings.GateTimeoutOpen, gateTimeoutOpen);
                    deviceSettings.JamOpenTime = SLDouble.RestoreUponLoad(deviceSettings.JamOpenTime, jamOpenTime);
                    deviceSettings.GateSpeed = SLUInt.RestoreUponLoad(deviceSettings.GateSpeed, gateSpeed);

                    deviceSettings.Max_Cal_5Inch = SLDouble.RestoreUponLoad(deviceSettings.Max_Cal_5Inch, max_Cal_5Inch);
                    deviceSettings.Min_Cal_5Inch = SLDouble.RestoreUponLoad(deviceSettings.Min_Cal_5Inch, min_Cal_5Inch);
                    deviceSettings.Max_Cal_7_5Inch = SLDouble.RestoreUponLoad(deviceSettings.Max_Cal_7_5Inch, max_Cal_7_5Inch);
                    deviceSettings.Min_Cal_7_5Inch = SLDouble.RestoreUponLoad(deviceSettings.Min_Cal_7_5Inch, min_Cal_7_5Inch);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadDevicesElectricGateSetup [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }

            // If an exception occurs before the loaded model is assigned, the caller receives the
            // defaults built at the top of the method.
            return deviceSettings;
        }

        /// <summary>
        /// Persists the electric gate setup and returns the repository's success flag. It returns
        /// false if an exception is logged, and also whenever the simulator branch runs, because
        /// only the repository branch assigns result.
        /// </summary>
        public bool SaveDevicesElectricGateSetup(DevicesElectricGateSetupModel data)
        {
            bool result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<DevicesElectricGateSetupModel>("DevicesElectricGateSetupModel");
                }
                else
                {
                    // The profile reuses the model's Id, is always marked active and carries the
                    // model serialized by ToBinaryString in JsonData, the same field
                    // LoadDevicesElectricGateSetup reads back with FromBinaryString.
                    var setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Devices Electric Gate Setup",
                        ProfileType = E_ProfileType.DevicesElectricGateSetup,
                        IsActive = true,
                        JsonData = data.ToBinaryString<DevicesElectricGateSetupModel>()
                    };

                    result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveDevicesElectricGateSetup [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Meterate setup migration, following the same fall-through pattern as the electric gate:
        /// step 1 only bumps the version, and step 2 sets AllowRotorSelections to false. The target
        /// version is 2.
        /// </summary>
        public void UpdateDevicesMeterateSetup(DevicesMeterateSetupModel data)
        {
            try
            {
                bool needsSave = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    needsSave = true;
                }

                if (data.DBVersion < 2)
                {
                    data.DBVersion = 2;
                    data.AllowRotorSelections = false; //defaulting to false
                    needsSave = true;
                }

                // Any version other than 2 left after the steps, for example a higher one, is
                // forced back to 2 and marked for saving.
                if (data.DBVersion != 2)
                {
                    data.DBVersion = 2;
                    needsSave = true;
                }

                // The bool returned by SaveDevicesMeterateSetup is discarded, as in the gate
                // update.
                if (needsSave)
                    SaveDevicesMeterateSetup(data);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateDevicesMeterateSetup [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the meterate setup from the simulator file or the active profile. It then patches
        /// missing calibration arrays and rebuilds the ratio fields from defaults captured before
        /// the load.
        /// </summary>
        public DevicesMeterateSetupModel LoadDevicesMeterateSetup()
        {
            DevicesMeterateSetupModel DevicesMeterateSetup = new DevicesMeterateSetupModel();

            try
            {
                // Copied from the fresh default model so that they remain available after
                // DevicesMeterateSetup is reassigned to the loaded instance.
                var motorCalVoltageArray = DevicesMeterateSetup.MotorCalVoltageArray.Copy();
                var motorCalRPMArray = DevicesMeterateSetup.MotorCalRPMArray.Copy();

                var motorArmatureToShaftGearRatio = DevicesMeterateSetup.MotorArmatureToShaftGearRatio.Copy();
                var chainMotorToRotorSprocketRatio = DevicesMeterateSetup.ChainMotorToRotorSprocketRatio.Copy();
                var armatureToRotorRatio = DevicesMeterateSetup.ArmatureToRotorRatio.Copy();

                // The storage choice mirrors SaveDevicesMeterateSetup, so a model saved in one
                // mode is only found when loading in the same mode.
                if (_configManagerService.PCSimulatorMode)
                {
                    DevicesMeterateSetup = new DevicesMeterateSetupModel().FromPCSimBinaryFile<DevicesMeterateSetupModel>("DevicesMeterateSetupModel");
                }
                else
                {
                    var setupProfiles = new SetupProfileRepository().LoadProfile(System.Guid.Empty, E_ProfileType.DevicesMeterateSetup);
                    if (setupProfiles.Count > 0)
                        DevicesMeterateSetup = setupProfiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesMeterateSetupModel>();
                }

                if (DevicesMeterateSetup != null)
                {
                    // The two calibration arrays are only filled in when they are null; a non-null
                    // stored array, even an empty one, is kept as it was.
                    if (DevicesMeterateSetup.MotorCalVoltageArray == null)
                        DevicesMeterateSetup.MotorCalVoltageArray = motorCalVoltageArray;

                    if (DevicesMeterateSetup.MotorCalRPMArray == null)
                        DevicesMeterateSetup.MotorCalRPMArray = motorCalRPMArray;


                    // The three ratio fields go through RestoreUponLoad with their captured
                    // defaults, in the same way as the SLDouble fields of the gate setup.
                    DevicesMeterateSetup.MotorArmatureToShaftGearRatio = SLDouble.RestoreUponLoad(DevicesMeterateSetup.MotorArmatureToShaftGearRatio, motorArmatureToShaftGearRatio);
                    DevicesMeterateSetup.ChainMotorToRotorSprocketRatio = SLDouble.RestoreUponLoad(DevicesMeterateSetup.ChainMotorToRotorSprocketRatio, chainMotorToRotorSprocketRatio);
                    DevicesMeterateSetup.ArmatureToRotorRatio = SLDouble.RestoreUponLoad(DevicesMeterateSetup.ArmatureToRotorRatio, armatureToRotorRatio);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadDevicesMeterateSetup [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            // A logged exception before assignment returns the default model; a null
            // deserialization result is returned as null.
            return DevicesMeterateSetup;
        }

        /// <summary>
        /// Writes the meterate setup under its own profile type and fixed profile name; apart from
        /// those and the model type, the steps are the same as SaveDevicesElectricGateSetup.
        /// </summary>
        public bool SaveDevicesMeterateSetup(DevicesMeterateSetupModel data)
        {
            bool result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<DevicesMeterateSetupModel>("DevicesMeterateSetupModel");
                }
                else
                {
                    // Id comes from the model, so saving again under the same Id goes to the
                    // repository with an unchanged key.
                    var setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Devices Meterate Setup",
                        ProfileType = E_ProfileType.DevicesMeterateSetup,
                        IsActive = true,
                        JsonData = data.ToBinaryString<DevicesMeterateSetupModel>()
                    };

                    result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveDevicesMeterateSetup [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Spreader migration has a single version. A record at 0 becomes 1 through the first
        /// block, and any other value besides 1 is forced to 1 by the second; both cases trigger a
        /// save.
        /// </summary>
        public void UpdateDevicesSpreader(DevicesSpreaderModel data)
        {
            try
            {
                bool needsSave = false;

                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    needsSave = true;
                }

                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    needsSave = true;
                }

                // Save runs only when the version changed; a record already at version 1 is left
                // untouched.
                if (needsSave)
                    SaveDevicesSpreader(data);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateDevicesSpreader [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the spreader model from the simulator file or the first active profile, without
        /// any post-load field restoration, unlike the other two Load methods.
        /// </summary>
        public DevicesSpreaderModel LoadDevicesSpreader()
        {
            DevicesSpreaderModel DevicesSpreader = new DevicesSpreaderModel();

            try
            {
                // When the repository holds no profiles, the new default model constructed above
                // is returned.
                if (_configManagerService.PCSimulatorMode)
                {
                    DevicesSpreader = new DevicesSpreaderModel().FromPCSimBinaryFile<DevicesSpreaderModel>("DevicesSpreaderModel");
                }
                else
                {
                    var setupProfiles = new SetupProfileRepository().LoadProfile(System.Guid.Empty, E_ProfileType.DevicesSpreader);
                    if (setupProfiles.Count > 0)
                        DevicesSpreader = setupProfiles.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DevicesSpreaderModel>();
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadDevicesSpreader [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            // An exception is logged and the current value of DevicesSpreader is returned, which
            // is the default model if the failure came before assignment.
            return DevicesSpreader;
        }

        /// <summary>
        /// Persists the spreader model with the same simulator-file or active-profile logic as the
        /// other two Save methods, and returns the repository's result.
        /// </summary>
        public bool SaveDevicesSpreader(DevicesSpreaderModel data)
        {
            bool result = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<DevicesSpreaderModel>("DevicesSpreaderModel");
                }
                else
                {
                    var setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Devices Spreader",
                        ProfileType = E_ProfileType.DevicesSpreader,
                        IsActive = true,
                        JsonData = data.ToBinaryString<DevicesSpreaderModel>()
                    };

                    // SaveSetupProfile's bool is passed straight back to the caller; a thrown
                    // exception is logged and leaves result at false.
                    result = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveDevicesSpreader [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }

        #endregion

    }
}
