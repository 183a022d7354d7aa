/*
 * Turns pending save requests held in CurrentStatus.DoActions into log records, and also maps
 * error states to display LED patterns and colours. Each Save…DoAction method does nothing unless
 * its flag is set. When it is set, the method clears the flag, either alone or while taking the
 * payload stored with it. It then builds a record from that payload or from live CurrentStatus and
 * model values, and hands it to _falconDataService, mostly through AddDataToQueue with
 * JobsAssignmentData. Most records take their DataIndex from _falconDataService.DataIndex, but
 * control-type and swath-setting records use counters kept on this class. Any exception is caught
 * and written through _loggingService, so one failed save never stops the others.
 */
using Fentenor.DataTransformManager;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Linq;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        #region Private Methods

        #region Actions

        /// <summary>
        /// Queues the AgLaser height reading taken from the request payload, but only once the data
        /// service's DataIndex is positive.
        /// </summary>
        private void SaveAgLaserDoAction()
        {
            // Each method tests its flag first, so it can be called on every pass and only does
            // work when a save has been requested.
            if (CurrentStatus.DoActions.SaveAgLaser.ActionNeeded)
            {
                try
                {
                    // Takes the payload and clears the flag in one call. A payload of any other
                    // type makes the cast throw InvalidCastException, which the catch below logs.
                    AgLaserData data = (AgLaserData)CurrentStatus.DoActions.SaveAgLaser.GetDataAndClearActionNeeded();

                    // With DataIndex at 0 or below, the reading is dropped. The flag is already
                    // cleared by this point, so this request queues nothing now or later.
                    if (_falconDataService.DataIndex > 0)
                    {
                        // The raw height is narrowed to float for the log record and tagged with
                        // the AgLaserData profile type.
                        _falconDataService.AddDataToQueue(JobsAssignmentData, new AgLaserLogData()
                            {
                                DataIndex = _falconDataService.DataIndex,
                                HeighAGL = (float)data.RawHeight.Value
                            }, E_LogSettingProfileType.AgLaserData);
                    }
                }
                catch (Exception ex)
                {
                    // The timestamp is UTC plus CurrentStatus.UTCOffset, so it matches the local
                    // times stamped elsewhere in this class. The short message names the action
                    // and CODE_FILE; the detailed one adds ex.ToString(), which carries the
                    // exception type, message and stack trace.
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : AgLaserDoAction [{CODE_FILE}].";
                    // The same catch and log pattern is repeated in every save method below, each
                    // with its own action name in the message.
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Takes the TranslandFireII payload and clears its flag. A payload of another type throws
        /// on the cast and is logged.
        /// </summary>
        private void SaveTranslandFireIIDoAction()
        {
            if (CurrentStatus.DoActions.SaveTranslandFireII.ActionNeeded)
            {
                try
                {
                    TranslandFireIIData data = (TranslandFireIIData)CurrentStatus.DoActions.SaveTranslandFireII.GetDataAndClearActionNeeded();
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveTranslandFireIIDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }

        /// <summary>
        /// The payload is not read; the record is built from the current CurrentStatus.AIMMSData at
        /// the time of the call. There is no DataIndex guard, so the record is queued even while
        /// DataIndex is 0.
        /// </summary>
        private void SaveAIMMSDataDoAction()
        {
            if (CurrentStatus.DoActions.SaveAIMMSData.ActionNeeded)
            {
                try
                {
                    // The flag is cleared before serialising and queuing. An exception from either
                    // step therefore leaves the request cleared and only logged.
                    CurrentStatus.DoActions.SaveAIMMSData.ClearActionNeeded();

                    _falconDataService.AddDataToQueue(JobsAssignmentData, new AIMMSLogData()
                        {
                            DataIndex = _falconDataService.DataIndex,
                            SerializedData = CurrentStatus.AIMMSData.ToBinaryString()
                        }, E_LogSettingProfileType.AIMMSData);
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveAIMMSMetInputDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// The payload is already a FlowAppliedData record and is queued as-is under the
        /// FlowAppliedData profile type, with no DataIndex check or adjustment.
        /// </summary>
        private void SaveAppliedRateDoAction()
        {
            if (CurrentStatus.DoActions.SaveAppliedRate.ActionNeeded)
            {
                try
                {
                    FlowAppliedData _FlowAppliedData = (FlowAppliedData)CurrentStatus.DoActions.SaveAppliedRate.GetDataAndClearActionNeeded();

                    _falconDataService.AddDataToQueue(JobsAssignmentData, _FlowAppliedData, E_LogSettingProfileType.FlowAppliedData);
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveAppliedRateDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Wraps the serialised boom sections in a LogSettingProfile. The outer queue type is
        /// LogSetting, and the inner ProfileType records that it holds boom-section data.
        /// </summary>
        private void SaveBoomSectionDoAction()
        {
            if (CurrentStatus.DoActions.SaveBoomSection.ActionNeeded)
            {
                try
                {
                    // The fully qualified type name fixes the cast to the DataTransformManager
                    // BoomSections type.
                    Fentenor.DataTransformManager.BoomSections _boomSections = (Fentenor.DataTransformManager.BoomSections)CurrentStatus.DoActions.SaveBoomSection.GetDataAndClearActionNeeded();

                    // DataIndex falls back to 1 while the service index is not positive. For
                    // example, 0 gives 1 and 5 stays 5. The same fallback is used by most of the
                    // setting saves below.
                    _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                        {
                            DataIndex = _falconDataService.DataIndex > 0 ? _falconDataService.DataIndex : 1,
                            IsLegacyData = false,
                            ProfileType = E_LogSettingProfileType.BoomSection,
                            SerializedData = _boomSections.ToBinaryString()
                        },
                        E_LogSettingProfileType.LogSetting);
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveBoomSectionDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Logs the name of the currently connected control type. Its DataIndex comes from
        /// ControlTypeDataIndex, a counter on this class, not from the data service.
        /// </summary>
        private void SaveControlTypeDoAction()
        {
            if (CurrentStatus.DoActions.SaveControlType.ActionNeeded)
            {
                try
                {
                    CurrentStatus.DoActions.SaveControlType.ClearActionNeeded();
                    // Connected is turned into its name string first, and that string is then
                    // serialised.
                    _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                        {
                            DataIndex = ControlTypeDataIndex,
                            IsLegacyData = false,
                            ProfileType = E_LogSettingProfileType.ControlType,
                            SerializedData = CurrentStatus.Connected.ToName().ToBinaryString()
                        },
                        E_LogSettingProfileType.LogSetting);

                    // The counter advances only after a successful queue call. If AddDataToQueue
                    // throws, the next control-type save reuses the same index.
                    ControlTypeDataIndex++;
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveControlTypeDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Logs a snapshot of CurrentStatus.FalconuPStatus under the CPUTemp profile type. The
        /// snapshot is skipped entirely while DataIndex is 0 or below.
        /// </summary>
        private void SaveCPUTempDoAction()
        {
            if (CurrentStatus.DoActions.SaveCPUTemp.ActionNeeded)
            {
                try
                {
                    CurrentStatus.DoActions.SaveCPUTemp.ClearActionNeeded();

                    if (_falconDataService.DataIndex > 0)
                    {
                        _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                            {
                                DataIndex = _falconDataService.DataIndex,
                                IsLegacyData = false,
                                ProfileType = E_LogSettingProfileType.CPUTemp,
                                SerializedData = CurrentStatus.FalconuPStatus.ToBinaryString()
                            },
                            E_LogSettingProfileType.LogSetting);
                    }
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveCPUTempDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Accepts a payload of either of two gate status types and picks both the serialiser and
        /// the profile type from the runtime type.
        /// </summary>
        private void SaveDryGateSettingDoAction()
        {
            if (CurrentStatus.DoActions.SaveDryGateSetting.ActionNeeded)
            {
                try
                {
                    // With these defaults, a payload of neither type, null included, still queues
                    // a DryGateSetting record whose SerializedData is empty.
                    string binaryData = string.Empty;

                    object unknownData = CurrentStatus.DoActions.SaveDryGateSetting.GetDataAndClearActionNeeded();

                    Fentenor.Enums.E_LogSettingProfileType type = E_LogSettingProfileType.DryGateSetting;

                    // The `is` test returns false for null, so a null payload falls through both
                    // branches to the defaults.
                    if (unknownData is DryGateStatus)
                    {
                        DryGateStatus _dryGateStatus = (DryGateStatus)unknownData;

                        binaryData = _dryGateStatus.ToBinaryString();
                        type = E_LogSettingProfileType.DryGateSetting;
                    }
                    else if (unknownData is TLElectricGateStatus)
                    {
                        TLElectricGateStatus _tlElectricGateStatus = (TLElectricGateStatus)unknownData;

                        binaryData = _tlElectricGateStatus.ToBinaryString();
                        // A TLElectricGateStatus payload is logged under its own
                        // TLElectricGateSetting type, so readers can tell the two gate kinds
                        // apart.
                        type = E_LogSettingProfileType.TLElectricGateSetting;
                    }

                    _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                        {
                            DataIndex = _falconDataService.DataIndex > 0 ? _falconDataService.DataIndex : 1,
                            IsLegacyData = false,
                            ProfileType = type,
                            SerializedData = binaryData
                        },
                        E_LogSettingProfileType.LogSetting);
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveDryGateSettingDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Logs the boom switch state carried in the payload as a bool.
        /// </summary>
        private void SaveFalconBoomSwitchDoAction()
        {
            if (CurrentStatus.DoActions.SaveFalconBoomSwitch.ActionNeeded)
            {
                try
                {
                    // The payload is unboxed to bool. A null payload throws NullReferenceException
                    // and a payload of another type throws InvalidCastException; both are caught
                    // below.
                    bool IsBoomSwitchOn = (bool)CurrentStatus.DoActions.SaveFalconBoomSwitch.GetDataAndClearActionNeeded();

                    _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                        {
                            DataIndex = _falconDataService.DataIndex > 0 ? _falconDataService.DataIndex : 1,
                            IsLegacyData = false,
                            ProfileType = E_LogSettingProfileType.FalconBoomSwitch,
                            SerializedData = IsBoomSwitchOn.ToBinaryString()
                        },
                        E_LogSettingProfileType.LogSetting);

                    // This advances ControlTypeDataIndex, the counter shared with
                    // SaveControlTypeDoAction. For example, if it stands at 3, a boom switch save
                    // moves it to 4, and the next control-type record is written with index 4.
                    ControlTypeDataIndex++;
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveFalconBoomSwitchDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Builds a FlowSetup from the payload's control status plus calibration values read from
        /// the live IntelliFlow status, then queues it as a FlowSetting record.
        /// </summary>
        private void SaveFlowSettingDoAction()
        {
            if (CurrentStatus.DoActions.SaveFlowSetting.ActionNeeded)
            {
                try
                {
                    // This action's getter yields a byte directly, so no cast is applied here.
                    byte ControlStatus = CurrentStatus.DoActions.SaveFlowSetting.GetDataAndClearActionNeeded();

                    // The raw control status is the default. The branches below may replace it,
                    // and the calibration values are added as each flow mode allows.
                    FlowSetup _flowSetup = new FlowSetup() { FlowControlStatus = ControlStatus };

                    // Live calibration values are read when no CAN flow controller type is set or
                    // when IntelliFlow reports itself connected. In any other case the fixed
                    // values in the else branch are used.
                    if (CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.None ||
                        CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.None ||
                        CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
                    {
                        // In liquid mode, the meter calibration comes from the primary flowmeter Z
                        // factor and the valve calibration from the current encoder value,
                        // narrowed to short.
                        if (ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            _flowSetup.MeterCalibration = (float)CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.Value;
                            _flowSetup.ValveCalibration = (short)CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.CurrentEncoder.Value;

                            if (ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.OutputRate ||
                                ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.RawValveSetting)
                            {
                                // For the OutputRate and RawValveSetting flow types the status is
                                // recoded: 0 becomes 3, and any other value, such as 1 or 2,
                                // becomes 4. For other flow types the raw payload byte is kept.
                                _flowSetup.FlowControlStatus = (ControlStatus == 0 ? (byte)3 : (byte)4);
                            }
                        }
                        else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.Dry)
                        {
                            // Dry mode sets only the valve calibration, from the dry gate encoder.
                            // MeterCalibration keeps whatever value FlowSetup gives it when
                            // constructed.
                            _flowSetup.ValveCalibration = (short)CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.Value;

                            if (ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.OutputRate ||
                                ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.RawValveSetting)
                            {
                                // This is the same recoding as in liquid mode, but it is tested
                                // against the dry gate's flow type.
                                _flowSetup.FlowControlStatus = (ControlStatus == 0 ? (byte)3 : (byte)4);
                            }
                        }
                    }
                    else
                    {
                        // With no usable controller, fixed values replace the payload entirely:
                        // status 0, meter calibration 86 and valve calibration 0.
                        _flowSetup.FlowControlStatus = 0;
                        _flowSetup.MeterCalibration = 86;
                        _flowSetup.ValveCalibration = 0;
                    }

                    _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                        {
                            DataIndex = _falconDataService.DataIndex > 0 ? _falconDataService.DataIndex : 1,
                            IsLegacyData = false,
                            ProfileType = E_LogSettingProfileType.FlowSetting,
                            SerializedData = _flowSetup.ToBinaryString()
                        },
                        E_LogSettingProfileType.LogSetting);
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveFlowSettingDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Logs the current primary and dual boom pressures, both narrowed to float. The record is
        /// skipped while DataIndex is 0 or below.
        /// </summary>
        private void SaveLiquidBoomPressureDoAction()
        {
            if (CurrentStatus.DoActions.SaveLiquidBoomPressure.ActionNeeded)
            {
                try
                {
                    CurrentStatus.DoActions.SaveLiquidBoomPressure.ClearActionNeeded();

                    if (_falconDataService.DataIndex > 0)
                    {
                        _falconDataService.AddDataToQueue(JobsAssignmentData, new BoomPressureData()
                            {
                                DataIndex = _falconDataService.DataIndex,
                                DualBoomPressure = (float)CurrentStatus.IntelliFlowStatus.DualLiquidStatus.DualPressure.Value,
                                PrimaryBoomPressure = (float)CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryPressure.Value
                            }, E_LogSettingProfileType.BoomPressure);
                    }
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveLiquidBoomDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Like the AIMMS save, this serialises the current CurrentStatus.MicronairData rather than
        /// a payload and queues it without a DataIndex guard.
        /// </summary>
        private void SaveMicronairDoAction()
        {
            if (CurrentStatus.DoActions.SaveMicronair.ActionNeeded)
            {
                try
                {
                    CurrentStatus.DoActions.SaveMicronair.ClearActionNeeded();

                    _falconDataService.AddDataToQueue(JobsAssignmentData, new MicronairLogData()
                        {
                            DataIndex = _falconDataService.DataIndex,
                            SerializedData = CurrentStatus.MicronairData.ToBinaryString()
                        }, E_LogSettingProfileType.MicronairData);
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveMicronairDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Writes to disk instead of the log queue. The whole SingleValueDataListAll list is
        /// serialised as JSON to Files/SingleValueDataList.json under _appPath.
        /// </summary>
        private void SaveSingleValueDataDoAction()
        {
            if (CurrentStatus.DoActions.SaveSingleValueData.ActionNeeded)
            {
                try
                {
                    // The payload is cast, so a payload of another type throws
                    // InvalidCastException before the file is written.
                    SingleValueData singleValueData = (SingleValueData)CurrentStatus.DoActions.SaveSingleValueData.GetDataAndClearActionNeeded();

                    SingleValueDataListAll.ToJsonFile(System.IO.Path.Combine(_appPath, "Files", "SingleValueDataList.json"));
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveSingleValueDataDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Saves the swathing state and the current swath number as two queued records, then
        /// refreshes the dependent key-features list and the view. All of this happens only while
        /// DataIndex is positive.
        /// </summary>
        private void SaveSwathingDoAction()
        {
            if (CurrentStatus.DoActions.SaveSwathing.ActionNeeded)
            {
                try
                {
                    CurrentStatus.DoActions.SaveSwathing.ClearActionNeeded();

                    if (_falconDataService.DataIndex > 0)
                    {
                        // The state is stamped with local time and a new Guid on each save, so
                        // every saved swathing state carries its own Id.
                        CurrentStatus.Swathing.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                        CurrentStatus.Swathing.Id = Guid.NewGuid();

                        // An index of 1 is moved to 2 for this record only, and any other value is
                        // kept; for example, 1 gives 2 and 7 stays 7.
                        _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                            {
                                DataIndex = _falconDataService.DataIndex == 1 ? 2 : _falconDataService.DataIndex,
                                IsLegacyData = false,
                                ProfileType = E_LogSettingProfileType.Swathing,
                                SerializedData = CurrentStatus.Swathing.ToBinaryString()
                            },
                            E_LogSettingProfileType.LogSetting);

                        // The SwathData record uses the unadjusted DataIndex. Its swath number is
                        // looked up by the current field number, so an out-of-range field number
                        // throws here after the swathing record has already been queued.
                        _falconDataService.AddDataToQueue(JobsAssignmentData, new SwathData()
                        {
                            DataIndex = _falconDataService.DataIndex,
                            SwathNumber = CurrentStatus.Swathing.FieldCurrentSwathNumber[CurrentStatus.Swathing.CurrentFieldNumber]
                        }, E_LogSettingProfileType.SwathData);
                        
                        // This runs only after both records are queued, and it gets the state
                        // object that now carries the new Id and timestamp.
                        UpdateSwathingKeyFeaturesList(CurrentStatus.Swathing);

                        // Flags the jobs and logs selection view for refresh so it picks up the
                        // new swathing entry.
                        CurrentStatus.ViewsNeedsUpdate.JobsLogsSelection.SetViewNeedsUpdate();
                    }
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveSwathingDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Logs CurrentStatus.ApplicationOffsetData under the Offset profile type. Note that this
        /// method reads the SaveApplicationOffset flag.
        /// </summary>
        private void SaveSwathOffsetDoAction()
        {
            if (CurrentStatus.DoActions.SaveApplicationOffset.ActionNeeded)
            {
                try
                {
                    CurrentStatus.DoActions.SaveApplicationOffset.ClearActionNeeded();

                    // Any index of 1 or less is logged as 1. For example, 0 gives 1 and 4 stays 4.
                    _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                        {
                            DataIndex = (_falconDataService.DataIndex <= 1 ? 1 : _falconDataService.DataIndex),
                            IsLegacyData = false,
                            ProfileType = E_LogSettingProfileType.Offset,
                            SerializedData = CurrentStatus.ApplicationOffsetData.ToBinaryString()
                        },
                        E_LogSettingProfileType.LogSetting);
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveSwathOffsetDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Logs the swathing setup from the payload, using SwathSettingDataIndex, a counter of its
        /// own, as the index.
        /// </summary>
        private void SaveSwathSettingDoAction()
        {
            if (CurrentStatus.DoActions.SaveSwathSetting.ActionNeeded)
            {
                try
                {
                    SwathingSetup _swathingSetup = (SwathingSetup)CurrentStatus.DoActions.SaveSwathSetting.GetDataAndClearActionNeeded();

                    _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                        {
                            DataIndex = SwathSettingDataIndex,
                            IsLegacyData = false,
                            ProfileType = E_LogSettingProfileType.SwathSetting,
                            SerializedData = _swathingSetup.ToBinaryString()
                        },
                        E_LogSettingProfileType.LogSetting);

                    // Advanced only after a successful queue call, so a failed save leaves the
                    // next swath-setting record on the same index.
                    SwathSettingDataIndex++;
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveSwathSettingDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Builds a SystemSetup from the aircraft and mapping models and queues it as a
        /// GeneralSetting record.
        /// </summary>
        private void SaveSystemSettingsDoAction()
        {
            if (CurrentStatus.DoActions.SaveSystemSettings.ActionNeeded)
            {
                try
                {
                    CurrentStatus.DoActions.SaveSystemSettings.ClearActionNeeded();

                    // LoggingMinSpeed is the mapping logging speed scaled by 1000/3600. For
                    // example, 36 becomes 36 × 1000 / 60 / 60 = 10.
                    SystemSetup _systemSetup = new SystemSetup()
                    {
                        AircraftId = AircraftModel.TailNumber,
                        PilotName = AircraftModel.Pilot,
                        LoggingMinSpeed = (float)MappingSetupModel.LoggingSpeed.Value * 1000f / 60f / 60f
                    };

                    _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                        {
                            DataIndex = _falconDataService.DataIndex > 0 ? _falconDataService.DataIndex : 1,
                            IsLegacyData = false,
                            ProfileType = E_LogSettingProfileType.GeneralSetting,
                            SerializedData = _systemSetup.ToBinaryString()
                        },
                        E_LogSettingProfileType.LogSetting);
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveSystemSettingsDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// The payload is already a FlowTargetData record and is queued unchanged under the
        /// FlowTargetData profile type.
        /// </summary>
        private void SaveTargetRateDoAction()
        {
            if (CurrentStatus.DoActions.SaveTargetRate.ActionNeeded)
            {
                try
                {
                    FlowTargetData _flowTargetData = (FlowTargetData)CurrentStatus.DoActions.SaveTargetRate.GetDataAndClearActionNeeded();

                    _falconDataService.AddDataToQueue(JobsAssignmentData, _flowTargetData, E_LogSettingProfileType.FlowTargetData);
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveTargetRateDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Unlike the other saves, the product goes straight to SaveApplicationDataProfile rather
        /// than through the queue, and it uses the unadjusted DataIndex.
        /// </summary>
        private void SaveProductDoAction()
        {
            if (CurrentStatus.DoActions.SaveProduct.ActionNeeded)
            {
                try
                {
                    CurrentStatus.DoActions.SaveProduct.ClearActionNeeded();

                    // The application id is the first application of the first task. First()
                    // throws InvalidOperationException if either list is empty, and the catch logs
                    // it.
                    _falconDataService.SaveApplicationDataProfile(new ApplicationDataProfile()
                    {
                        DataIndex = _falconDataService.DataIndex,
                        ApplicationDataId = JobsAssignmentData.TaskList.First().ApplicationList.First().Id,
                        ProfileType = E_ApplicationDataProfileType.Product,
                        SerializedData = CurrentStatus.Product.ToBinaryString()
                    });
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveProductDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }
        /// <summary>
        /// Logs the current active polygon list under the ActivePolygonList profile type, with the
        /// usual fallback to index 1.
        /// </summary>
        private void SaveActivePolyDoAction()
        {
            if (CurrentStatus.DoActions.SaveActivePoly.ActionNeeded)
            {
                try
                {
                    CurrentStatus.DoActions.SaveActivePoly.ClearActionNeeded();

                    _falconDataService.AddDataToQueue(JobsAssignmentData, new LogSettingProfile()
                        {
                            DataIndex = _falconDataService.DataIndex > 0 ? _falconDataService.DataIndex : 1,
                            IsLegacyData = false,
                            ProfileType = E_LogSettingProfileType.ActivePolygonList,
                            SerializedData = CurrentStatus.ActivePolyList.ToBinaryString()
                        },
                        E_LogSettingProfileType.LogSetting);
                }
                catch (Exception ex)
                {
                    string loggingMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveActivePolyDoAction [{CODE_FILE}].";
                    _loggingService.SaveLogFile(loggingMessage,
                        $"{loggingMessage} : Exception : {ex.ToString()}.");
                }
            }
        }

        /// <summary>
        /// Maps an error state to an LED pattern. NearAltitudeLimits flashes,
        /// OutOfOperatingParameters and FlowMeterFailure both blink, and every other state,
        /// including any added later, shows solid.
        /// </summary>
        private E_DisplayLEDPattern GetPatternFromErrorState(E_ErrorState errorstate)
        {
            switch (errorstate)
            {
                case E_ErrorState.NearAltitudeLimits:
                    return E_DisplayLEDPattern.Flashed;
                case E_ErrorState.OutOfOperatingParameters:
                case E_ErrorState.FlowMeterFailure:
                    return E_DisplayLEDPattern.Blink;
                default:
                    return E_DisplayLEDPattern.Solid;
            }
        }

        /// <summary>
        /// Gives each of the three error states handled here its own colour, with BlueishPurple for
        /// every other state. Together with the pattern helper, FlowMeterFailure shows a blinking
        /// red light, and an unlisted state shows solid BlueishPurple.
        /// </summary>
        private E_DisplayLEDColor GetColorFromErrorState(E_ErrorState errorstate)
        {
            switch (errorstate)
            {
                case E_ErrorState.NearAltitudeLimits:
                    return E_DisplayLEDColor.Yellow;
                case E_ErrorState.OutOfOperatingParameters:
                    return E_DisplayLEDColor.Orange;
                case E_ErrorState.FlowMeterFailure:
                    return E_DisplayLEDColor.Red;
                default:
                    return E_DisplayLEDColor.BlueishPurple;

            }
        }

        #endregion
      

        #endregion
    }
}
