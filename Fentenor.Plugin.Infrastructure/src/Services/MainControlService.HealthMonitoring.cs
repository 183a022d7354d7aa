/*
 * Handles pending status-change flags in CurrentStatus.StatusChanges for the aircraft sensors, the
 * fire gate, the electric gate and the dry gate. It also steps and clamps brightness and dimming
 * levels. Each handler runs only while its flag is set. It takes the pending data, copies the
 * wanted fields into the matching CurrentStatus object, and then asks for follow-up work by
 * setting DoActions, ViewsNeedsUpdate or FunctionsToRun flags rather than doing that work itself.
 * The _previous… fields remember the last value saved, so a save is requested only on change;
 * _previousManualTrim and _previousGPSTrim are shared by the electric-gate and dry-gate handlers.
 * Exceptions are caught in each handler and logged with a local timestamp, so one bad message
 * doesn't stop the caller's sequence of checks.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        #region Health Monitoring checks and responses

        /// <summary>
        /// Runs only when the aircraft-status input has a pending change. It clears that flag
        /// before asking for the AIMMS data save and the AIMMS devices view refresh, so the clear
        /// has already happened if either request throws.
        /// </summary>
        private void AIMMSAircraftStatusChanged()
        {
            if (CurrentStatus.StatusChanges.FalconAIMMSAircraftStatusInput.StatusChanged)
            {
                try
                {
                    // Clearing comes first, so a second call in the same pass sees no pending
                    // change and does nothing.
                    CurrentStatus.StatusChanges.FalconAIMMSAircraftStatusInput.ClearStatusChanged();
                    CurrentStatus.DoActions.SaveAIMMSData.SetActionNeeded();
                    CurrentStatus.ViewsNeedsUpdate.DevicesAIMMS.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    // The timestamp is UtcNow plus CurrentStatus.UTCOffset, the same local clock
                    // used for LastCANStats below. The short line and a second line carrying the
                    // full exception text both go to SaveLogFile, and the exception is swallowed
                    // so the caller carries on with its other checks.
                    string logMessage = string.Format("{0} : Failed  : AIMMSAircraftStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Same pattern as the aircraft-status handler. A met input change also affects the wind
        /// display, so the CurrentWind view is flagged along with the AIMMS devices view.
        /// </summary>
        private void AIMMSMetInputStatusChanged()
        {
            if (CurrentStatus.StatusChanges.FalconAIMMSMetInput.StatusChanged)
            {
                try
                {
                    CurrentStatus.StatusChanges.FalconAIMMSMetInput.ClearStatusChanged();
                    CurrentStatus.DoActions.SaveAIMMSData.SetActionNeeded();
                    CurrentStatus.ViewsNeedsUpdate.DevicesAIMMS.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.CurrentWind.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : AIMMSMetInputStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Steps the RGB lightbar brightness by change, which may be negative, and clamps it to
        /// 1..100. For example, 98 with change 5 gives 103, which is stored as 100, and 2 with
        /// change -3 gives -1, which is stored as 1. The floor is 1, so this path can never set the
        /// value to 0.
        /// </summary>
        private void LightbarDimmingRGBFromInputs(int change)
        {
            LightbarSetupModel.LightbarRGBBrightnessPercent.UserValue
                    = LightbarSetupModel.LightbarRGBBrightnessPercent.UserValue + change;
            if (LightbarSetupModel.LightbarRGBBrightnessPercent.UserValue < 1)
                LightbarSetupModel.LightbarRGBBrightnessPercent.UserValue = 1;
            if (LightbarSetupModel.LightbarRGBBrightnessPercent.UserValue > 100)
                LightbarSetupModel.LightbarRGBBrightnessPercent.UserValue = 100;
            // The new level is applied through LightbarSetupChange with reset and saveData both
            // false, so this step doesn't ask for the setup to be saved.
            LightbarSetupChange(LightbarSetupModel, reset: false, saveData: false);
        }

        /// <summary>
        /// Same stepping and 1..100 clamp as the RGB helper, but on the matrix brightness of the
        /// same LightbarSetupModel. For example, 1 with change -10 gives -9, which is stored as 1.
        /// </summary>
        private void LightbarDimmingMatrixFromInputs(int change)
        {
            LightbarSetupModel.LightbarMatrixBrightnessPercent.UserValue
                    = LightbarSetupModel.LightbarMatrixBrightnessPercent.UserValue + change;
            if (LightbarSetupModel.LightbarMatrixBrightnessPercent.UserValue < 1)
                LightbarSetupModel.LightbarMatrixBrightnessPercent.UserValue = 1;
            if (LightbarSetupModel.LightbarMatrixBrightnessPercent.UserValue > 100)
                LightbarSetupModel.LightbarMatrixBrightnessPercent.UserValue = 100;
            LightbarSetupChange(LightbarSetupModel, reset: false, saveData: false);
        }

        /// <summary>
        /// Unlike the lightbar helpers, display dimming clamps to 0..100, so 0 is reachable. For
        /// example, 5 with change -8 gives -3, which is stored as 0.
        /// </summary>
        private void DisplayDimmingFromInputs(int change)
        {
            CurrentStatus.DisplayDimming.Value = CurrentStatus.DisplayDimming.Value + change;
            if (CurrentStatus.DisplayDimming.Value < 0)
                CurrentStatus.DisplayDimming.Value = 0;
            if (CurrentStatus.DisplayDimming.Value > 100)
                CurrentStatus.DisplayDimming.Value = 100;
            // This method doesn't apply the dimming itself. It raises the SetDisplayDimming status
            // change, and whichever handler checks that flag applies the value.
            CurrentStatus.StatusChanges.SetDisplayDimming.SetStatusChange();
        }

        /// <summary>
        /// Copies a fire-gate update into CurrentStatus.TranslandFireIIData, then asks for it to be
        /// saved and flags four views to refresh.
        /// </summary>
        private void FalconTranslandFireIIChanged()
        {
            if (CurrentStatus.StatusChanges.FalconTranslandFireIIInput.StatusChanged)
            {
                try
                {
                    // The pending data is cast to TranslandFireIIData. Data of any other type
                    // throws InvalidCastException, which the catch below logs, and no fields are
                    // copied.
                    TranslandFireIIData oTranslandFireIIData = (TranslandFireIIData)CurrentStatus.StatusChanges.FalconTranslandFireIIInput.GetDataAndClearStatusChanged();

                    //set current tranfire data to values from new input
                    CurrentStatus.TranslandFireIIData.HeartBeating = oTranslandFireIIData.HeartBeating;
                    // Fields are copied one by one rather than replacing the object. This keeps
                    // the existing CurrentStatus.TranslandFireIIData instance, which is the one
                    // handed to the save request below.
                    CurrentStatus.TranslandFireIIData.LastHeartbeat = oTranslandFireIIData.LastHeartbeat;
                    CurrentStatus.TranslandFireIIData.GateOpen = oTranslandFireIIData.GateOpen;
                    CurrentStatus.TranslandFireIIData.GateLevel = oTranslandFireIIData.GateLevel;
                    CurrentStatus.TranslandFireIIData.AutoMode = oTranslandFireIIData.AutoMode;
                    CurrentStatus.TranslandFireIIData.GPSSpeed = oTranslandFireIIData.GPSSpeed;
                    CurrentStatus.TranslandFireIIData.ReflectedGPSSpeed = oTranslandFireIIData.ReflectedGPSSpeed;

                    //save tranfire data

                    CurrentStatus.DoActions.SaveTranslandFireII.SetActionNeeded(CurrentStatus.TranslandFireIIData);

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlFire.SetViewNeedsUpdate();
                    // Views are only flagged here. Each flagged view decides for itself whether
                    // its display needs redrawing.
                    CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : StatusChanges.FalconTranslandFireIIInput [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Handles one electric-gate status message. In order, it copies the live fields, logs
        /// op-mode changes, keeps the rolling warning lists, requests static info, CAN stats and a
        /// calibration encoder reading when needed, and sets the caller's run flags. It then
        /// requests a settings save only if the encoder, a trim or the op mode changed since the
        /// last save.
        /// </summary>
        private void TLElectricGateStatusStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.TLElectricGateStatus.StatusChanged)
            {
                try
                {
                    // Only the fields listed below are taken from the message. LastWarning is
                    // handled separately through the warning comparison.
                    TLElectricGateStatus oTLElectricGateStatus = (TLElectricGateStatus)CurrentStatus.StatusChanges.TLElectricGateStatus.GetDataAndClearStatusChanged();

                    CurrentStatus.TLElectricGateStatus.LastHeartbeat = oTLElectricGateStatus.LastHeartbeat;
                    CurrentStatus.TLElectricGateStatus.HeartBeating = oTLElectricGateStatus.HeartBeating;
                    CurrentStatus.TLElectricGateStatus.GateType = oTLElectricGateStatus.GateType;
                    CurrentStatus.TLElectricGateStatus.ReceivedOpMode = oTLElectricGateStatus.ReceivedOpMode;
                    CurrentStatus.TLElectricGateStatus.CurrentGateLevel = oTLElectricGateStatus.CurrentGateLevel;
                    // Only the Value inside DryEncoderCurrent is copied, so the existing
                    // DryEncoderCurrent object on CurrentStatus is kept.
                    CurrentStatus.TLElectricGateStatus.DryEncoderCurrent.Value = oTLElectricGateStatus.DryEncoderCurrent.Value;
                    CurrentStatus.TLElectricGateStatus.GateMoved = oTLElectricGateStatus.GateMoved;
                    CurrentStatus.TLElectricGateStatus.EncoderGood = oTLElectricGateStatus.EncoderGood;
                    CurrentStatus.TLElectricGateStatus.GateOpen = oTLElectricGateStatus.GateOpen;
                    CurrentStatus.TLElectricGateStatus.Jam = oTLElectricGateStatus.Jam;
                    // Captured before LastWarning is overwritten further down, so the comparison
                    // sees the previous message's warning.
                    E_TLElectricGateWarnings currentWarning = oTLElectricGateStatus.LastWarning;

                    //track mode changes for bounce debugging
                    if (LastRxOpMode != oTLElectricGateStatus.ReceivedOpMode)
                    {
                        // Writes a status-log line with the encoder value and op mode only when
                        // the received op mode differs from LastRxOpMode. A run of messages in the
                        // same mode therefore logs once.
                        _loggingService.SaveStatusLog("TLEG", "Status",
                            oTLElectricGateStatus.DryEncoderCurrent.Value.ToString(),
                            oTLElectricGateStatus.ReceivedOpMode.ToString());
                        // LastRxOpMode is a field, so it persists across calls and is only updated
                        // when the mode changes.
                        LastRxOpMode = oTLElectricGateStatus.ReceivedOpMode;
                    }

                    // A higher enum value counts as worse. If the new warning is no worse than the
                    // last, the collected holding list becomes WarningList and a new holding list
                    // starts with the current warning, if there is one. If it is worse, the
                    // warning is only appended. For example, with last=5 and current=7, 7 is
                    // appended; on the next message, current=7 <= 7, so WarningList becomes the
                    // held list and holding restarts as [7].
                    if (currentWarning <= CurrentStatus.TLElectricGateStatus.LastWarning)
                    {
                        //current level is better so just keep track of this and use the worst warnings until this warning is no longer present
                        CurrentStatus.TLElectricGateStatus.WarningList = CurrentStatus.TLElectricGateStatus.HoldingWarningList;
                        // A new list is assigned rather than cleared. WarningList keeps the old
                        // list instance, so later additions to the holding list don't change what
                        // WarningList shows.
                        CurrentStatus.TLElectricGateStatus.HoldingWarningList = new List<E_TLElectricGateWarnings>();
                        //is there a warning to track?
                        if (currentWarning != E_TLElectricGateWarnings.None) CurrentStatus.TLElectricGateStatus.HoldingWarningList.Add(currentWarning);
                    }
                    else
                    {
                        //this one is worse so use it.
                        //is there a warning to track?
                        if (currentWarning != E_TLElectricGateWarnings.None) CurrentStatus.TLElectricGateStatus.HoldingWarningList.Add(currentWarning);
                    }

                    // Stored after the comparison so that the next message is compared against
                    // this one.
                    CurrentStatus.TLElectricGateStatus.LastWarning = currentWarning;

                    // This is asked again on every status message until StaticInfoReceived reports
                    // true, so a missed reply is retried on the next message.
                    if (!CurrentStatus.TLElectricGateStatus.StaticInfoReceived())
                    {
                        CurrentStatus.DoActions.CAN_TLElectricGateRequestStaticInfo.SetActionNeeded();
                    }

                    // Requests CAN stats when the last stats reply is more than 60 seconds old, or
                    // when CANMessages is negative. For example, with last stats at 10:00:00 and
                    // now 10:01:05, 65 s is more than 60, so a request is made. The reply handler
                    // stamps LastCANStats on the same local clock, which resets the window.
                    if ((((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.LastCANStats).TotalSeconds > 60) || CurrentStatus.TLElectricGateStatus.CANMessages < 0)
                    {
                        CurrentStatus.DoActions.CAN_TLElectricGateRequestCanStats.SetActionNeeded();
                    }

                    // NeedCalIndex is asked with the gate type from the setup model, not the type
                    // reported in this message.
                    int calIndex = CurrentStatus.TLElectricGateStatus.NeedCalIndex(DevicesElectricGateSetupModel.GateType);
                    // The request is made when a calibration index is needed (>= 0), or when
                    // WaitingForMessageWait is false. The index is cast to byte for the request,
                    // and RequestedCalIndex records the int value that was sent.
                    if ((calIndex >= 0) || (!CurrentStatus.TLElectricGateStatus.WaitingForMessageWait))
                    { //if no need wait for timeout
                        CurrentStatus.DoActions.CAN_TLElectricGateRequestEncoderAtIndex.SetActionNeeded((byte)calIndex);
                        CurrentStatus.TLElectricGateStatus.RequestedCalIndex = calIndex;
                    }

                    //set soft and latched from user settings (as these may be changed on the device)
                    CurrentStatus.TLElectricGateStatus.SoftEncoder = DevicesElectricGateSetupModel.SoftEncoder.UserValue;
                    // Soft and latched encoder values are overwritten from the user setup on every
                    // status message. The setup values take precedence over whatever this status
                    // object held before.
                    CurrentStatus.TLElectricGateStatus.LatchedEncoder = DevicesElectricGateSetupModel.LatchedEncoder.UserValue;

                    // These flags are handed back to the caller, which runs the flow-control error
                    // calculation, the flow-control update and the electric-gate update after this
                    // handler returns.
                    functionsToRun.RunFLowControlErrorCalculation = true;
                    functionsToRun.RunUpdateFlowControl = true;
                    functionsToRun.RunUpdateTLElectricGate = true;

                    #region Save TLEG info

                    // Gathers every reason to save, so at most one save request is made per
                    // message even when several values changed.
                    bool saveTLEGstatus = false;

                    double dryEncoderCurrent = CurrentStatus.TLElectricGateStatus.DryEncoderCurrent.Value;
                    // Only positive encoder readings that differ from the last saved one are
                    // saved, and only while the stored previous value isn't 65535. The stored
                    // value is updated only when a save is triggered.
                    if (!_previousTLEGEncoderPosition.Equals(dryEncoderCurrent) && !_previousTLEGEncoderPosition.Equals(65535) && dryEncoderCurrent > 0)
                    {
                        _previousTLEGEncoderPosition = dryEncoderCurrent;
                        saveTLEGstatus = true;
                    }

                    // Trim arrives as a byte-sized count. Values above 128 are shifted into
                    // negatives, so 250 becomes -6 and 129 becomes -127.
                    int current = CurrentStatus.TLElectricGateStatus.ManualTrimSteps;
                    if (current > 128) current = current - 256; //handle 2's complement
                    if (!_previousManualTrim.Equals(current))
                    {
                        _previousManualTrim = current;
                        saveTLEGstatus = true;
                    }

                    // Same conversion for GPS trim. For example, 255 becomes -1, which is then
                    // compared with the last saved GPS trim.
                    current = CurrentStatus.TLElectricGateStatus.GPSTrimSteps;
                    if (current > 128) current = current - 256; //handle 2's complement
                    if (!_previousGPSTrim.Equals(current))
                    {
                        _previousGPSTrim = current;
                        saveTLEGstatus = true;
                    }

                    // The op mode is compared as its int value against _previousOPMode, which is
                    // stored the same way.
                    int currentOpMode = (int)CurrentStatus.TLElectricGateStatus.OpMode;
                    if (!_previousOPMode.Equals(currentOpMode))
                    {
                        _previousOPMode = currentOpMode;
                        saveTLEGstatus = true;
                    }

                    // Asks for the whole status object to be saved once if any of the four checks
                    // above found a change.
                    if (saveTLEGstatus) SetTLEGStatus(CurrentStatus.TLElectricGateStatus);
                    #endregion Save TLEG info

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                    // Quick settings and the electric-gate setup view also show live gate status,
                    // so they are flagged along with diagnostics.
                    CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : TLElectricGateStatusStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Takes only HardwareVersion from the pending status object. All other fields of
        /// CurrentStatus.TLElectricGateStatus are left untouched.
        /// </summary>
        private void TLElectricGateInfoHardwareVersionStatusChanged()
        {
            if (CurrentStatus.StatusChanges.TLElectricGateInfoHardwareVersion.StatusChanged)
            {
                try
                {
                    TLElectricGateStatus oTLElectricGateStatus = (TLElectricGateStatus)CurrentStatus.StatusChanges.TLElectricGateInfoHardwareVersion.GetDataAndClearStatusChanged();
                    CurrentStatus.TLElectricGateStatus.HardwareVersion = oTLElectricGateStatus.HardwareVersion;

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : TLElectricGateInfoHardwareVersionStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Copies the manufacture year, month and day plus the controller type from the pending
        /// object. Only diagnostics is flagged, since these fields are shown there.
        /// </summary>
        private void TLElectricGateInfoHardwareDateStatusChanged()
        {
            if (CurrentStatus.StatusChanges.TLElectricGateInfoHardwareDate.StatusChanged)
            {
                try
                {
                    TLElectricGateStatus oTLElectricGateStatus = (TLElectricGateStatus)CurrentStatus.StatusChanges.TLElectricGateInfoHardwareDate.GetDataAndClearStatusChanged();
                    CurrentStatus.TLElectricGateStatus.MfgYear = oTLElectricGateStatus.MfgYear;
                    CurrentStatus.TLElectricGateStatus.MfgMonth = oTLElectricGateStatus.MfgMonth;
                    CurrentStatus.TLElectricGateStatus.MfgDay = oTLElectricGateStatus.MfgDay;
                    CurrentStatus.TLElectricGateStatus.ControllerType = oTLElectricGateStatus.ControllerType;

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : TLElectricGateInfoHardwareDateStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Takes only the cumulative up-hours value and leaves the rest of the gate status as it
        /// is.
        /// </summary>
        private void TLElectricGateInfoCumUpTimeStatusChanged()
        {
            if (CurrentStatus.StatusChanges.TLElectricGateInfoCumUpTime.StatusChanged)
            {
                try
                {
                    TLElectricGateStatus oTLElectricGateStatus = (TLElectricGateStatus)CurrentStatus.StatusChanges.TLElectricGateInfoCumUpTime.GetDataAndClearStatusChanged();
                    CurrentStatus.TLElectricGateStatus.UpHours = oTLElectricGateStatus.UpHours;

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : TLElectricGateInfoCumUpTimeStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Takes only the serial number. Diagnostics is the one view flagged.
        /// </summary>
        private void TLElectricGateInfoHardwareSNStatusChanged()
        {
            if (CurrentStatus.StatusChanges.TLElectricGateInfoHardwareSN.StatusChanged)
            {
                try
                {
                    TLElectricGateStatus oTLElectricGateStatus = (TLElectricGateStatus)CurrentStatus.StatusChanges.TLElectricGateInfoHardwareSN.GetDataAndClearStatusChanged();
                    CurrentStatus.TLElectricGateStatus.SerialNumber = oTLElectricGateStatus.SerialNumber;
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : TLElectricGateInfoHardwareSNStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Stores the reported firmware version and derives TLEGFirmwareSufficient from it.
        /// </summary>
        private void TLElectricGateInfoFirmwareVersionStatusChanged()
        {
            if (CurrentStatus.StatusChanges.TLElectricGateInfoFirmwareVersion.StatusChanged)
            {
                try
                {
                    TLElectricGateStatus oTLElectricGateStatus = (TLElectricGateStatus)CurrentStatus.StatusChanges.TLElectricGateInfoFirmwareVersion.GetDataAndClearStatusChanged();
                    CurrentStatus.TLElectricGateStatus.FirmwwareVersionInfo = oTLElectricGateStatus.FirmwwareVersionInfo;
                    // Sufficient is true when Compare against the first entry of
                    // VersionData.TLEGFirmware.VersionInfoList returns zero or more. The flag is
                    // recomputed each time a firmware reply arrives.
                    CurrentStatus.TLElectricGateStatus.TLEGFirmwareSufficient = CurrentStatus.TLElectricGateStatus.FirmwwareVersionInfo.Compare(VersionData.TLEGFirmware.VersionInfoList[0]) >= 0;

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : TLElectricGateInfoFirmwareVersionStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Stores the CAN error and message counts and stamps when they arrived. The status handler
        /// reads that stamp to decide when to ask again.
        /// </summary>
        private void TLElectricGateInfoCANStatsStatusChanged()
        {
            if (CurrentStatus.StatusChanges.TLElectricGateInfoCANStats.StatusChanged)
            {
                try
                {
                    TLElectricGateStatus oTLElectricGateStatus = (TLElectricGateStatus)CurrentStatus.StatusChanges.TLElectricGateInfoCANStats.GetDataAndClearStatusChanged();
                    CurrentStatus.TLElectricGateStatus.CANErrors = oTLElectricGateStatus.CANErrors;
                    CurrentStatus.TLElectricGateStatus.CANMessages = oTLElectricGateStatus.CANMessages;
                    // Stamped with UtcNow plus UTCOffset, the same clock the 60-second check uses.
                    // Each reply restarts that window, and a negative CANMessages still forces a
                    // new request regardless of age.
                    CurrentStatus.TLElectricGateStatus.LastCANStats = (DateTime.UtcNow + CurrentStatus.UTCOffset);

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : TLElectricGateInfoCANStatsStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Applies a pending trim step to the electric gate's manual trim, keeps it within limits,
        /// then flags the gate update and saves the status.
        /// </summary>
        private void TLElectricGateTrimStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.TLElectricGateTrim.StatusChanged)
            {
                try
                {
                    // The pending data is a delta added to the current trim, not an absolute
                    // value. For example, a trim of 3 with a delta of -2 becomes 1.
                    CurrentStatus.TLElectricGateStatus.ManualTrimSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.StatusChanges.TLElectricGateTrim.GetDataAndClearStatusChanged();

                    //limits
                    if (CurrentStatus.TLElectricGateStatus.ManualTrimSteps > 16) CurrentStatus.TLElectricGateStatus.ManualTrimSteps = 16;
                    // After the ±16 clamp, the trim plus PreGPS_PolyLevelsOpeningThirtySeconds
                    // must stay above zero. If the sum is 0 or less, the trim is set so the sum is
                    // exactly 1. For example, with a level of 10 and a trim of -16 the sum is -6,
                    // so the trim becomes -9 and the sum 1. This last rule runs after the clamp
                    // and so overrides the -16 floor.
                    if (CurrentStatus.TLElectricGateStatus.ManualTrimSteps < -16) CurrentStatus.TLElectricGateStatus.ManualTrimSteps = -16;
                    if ((CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds) <= 0) CurrentStatus.TLElectricGateStatus.ManualTrimSteps = (-CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds) + 1;

                    //send command to hardware
                    functionsToRun.RunUpdateTLElectricGate = true;

                    //save to settings
                    SetTLEGStatus(CurrentStatus.TLElectricGateStatus);

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : TLElectricGateTrimStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Wraps the save request in its own try so that a failure is logged under this method's
        /// name. Both the trim handler and the status handler call it, and it requests the save
        /// with whatever status it is given, without comparing values first.
        /// </summary>
        private void SetTLEGStatus(TLElectricGateStatus dryGateStatus)
        {
            //save settings that will go into the csv files with flight logs
            //will save the status even if nothing interesting was first changed
            try
            {
                // The status object itself is passed to the save request, not a separate snapshot
                // of it.
                CurrentStatus.DoActions.SaveDryGateSetting.SetActionNeeded(dryGateStatus);
            }
            catch (Exception ex)
            {
                string logMessage = string.Format("{0} : Failed  : SetTLEGStatus [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Stores a new dry-gate encoder reading and asks for the flow control to update. It
        /// requests a dry-gate save only for good readings that changed.
        /// </summary>
        private void IntelliFlowDryEncoderStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.IntelliFlowDryEncoder.StatusChanged)
            {
                try
                {
                    // The reading replaces only the Value of the existing DryEncoderCurrent
                    // object.
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.Value = CurrentStatus.StatusChanges.IntelliFlowDryEncoder.GetDataAndClearStatusChanged();

                    functionsToRun.RunUpdateFlowControl = true;

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                    // Views are flagged for every reading, including 65535 and non-positive ones
                    // that the save check below skips.
                    CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();

                    //only save a new data record to the log when there is a change and the gate position is good
                    if ((!_previousDryEncoder.Equals(CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.Value))
                        && (!CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.Value.Equals(65535))
                        && (CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.Value > 0))
                    {
                        // _previousDryEncoder moves only on accepted readings. A skipped 65535 or
                        // zero reading doesn't reset it, so the next good reading is compared with
                        // the last good one.
                        _previousDryEncoder = CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.Value;
                        SetDryGateStatus(CurrentStatus.IntelliFlowStatus.DryGateStatus);
                    }
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : IntelliFlowDryEncoderStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Converts the dry-gate manual trim from its byte form, stores it, and saves the dry-gate
        /// status when it differs from _previousManualTrim.
        /// </summary>
        private void IntelliFlowDryTrimUpdateStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.IntelliFlowDryTrimUpdate.StatusChanged)
            {
                try
                {
                    //have to convert the byte received into a c# sbyte just to see if it is -ve
                    int current = CurrentStatus.StatusChanges.IntelliFlowDryTrimUpdate.GetDataAndClearStatusChanged();
                    // For example, 255 becomes -1 and 200 becomes -56, while values up to 128 are
                    // left as they are.
                    if (current > 128) current = current - 256; //handle 2's complement
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps = current;

                    functionsToRun.RunUpdateFlowControl = true;

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();

                    // _previousManualTrim is the same field the electric-gate status handler
                    // compares against. A value saved by either path suppresses an equal value
                    // from the other.
                    if (!_previousManualTrim.Equals(current))
                    {
                        _previousManualTrim = current;
                        SetDryGateStatus(CurrentStatus.IntelliFlowStatus.DryGateStatus);
                    }
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : IntelliFlowDryTrimUpdateStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Same conversion and save-on-change as the manual trim, applied to the dry gate's GPS
        /// trim steps.
        /// </summary>
        private void IntelliFlowDryGPSGateUpdateStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.IntelliFlowDryGPSGateUpdate.StatusChanged)
            {
                try
                {
                    //have to convert the byte received into a c# sbyte just to see if it is -ve
                    int current = CurrentStatus.StatusChanges.IntelliFlowDryGPSGateUpdate.GetDataAndClearStatusChanged();
                    // For example, 250 becomes -6, which is then stored in GPSTrimSteps.
                    if (current > 128) current = current - 256; //handle 2's complement
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps = current;

                    functionsToRun.RunUpdateFlowControl = true;

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();

                    // _previousGPSTrim is also shared with the electric-gate status handler, so a
                    // change is judged against whichever path saved last.
                    if (!_previousGPSTrim.Equals(current))
                    {
                        _previousGPSTrim = current;
                        SetDryGateStatus(CurrentStatus.IntelliFlowStatus.DryGateStatus);
                    }
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : IntelliFlowDryGPSGateUpdateStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Copies a full dry-gate switch and state report into the live dry-gate status. Unlike the
        /// encoder and trim handlers, it saves on every message without a change check.
        /// </summary>
        private void IntelliFlowDryGateStatusStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.IntelliFlowDryGateStatus.StatusChanged)
            {
                try
                {
                    // The pending data must be a DryGateStatus. Any other type throws into the
                    // catch below before any field is copied.
                    DryGateStatus oDryGateStatus = (DryGateStatus)CurrentStatus.StatusChanges.IntelliFlowDryGateStatus.GetDataAndClearStatusChanged();

                    //set current dry gate status to values from new input
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.CurrentGateLevel = oDryGateStatus.CurrentGateLevel;
                    // The encoder value and the trim fields are not in this list. They are set
                    // only by their own handlers, so this report doesn't overwrite them.
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.GateSwitchState = oDryGateStatus.GateSwitchState;
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.GateStatus = oDryGateStatus.GateStatus; //status to switch for calculations
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.ArmSwitchState = oDryGateStatus.ArmSwitchState;
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.SecuritySwitchState = oDryGateStatus.SecuritySwitchState;
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.TriggerSwitchState = oDryGateStatus.TriggerSwitchState;
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.PumpStatus = oDryGateStatus.PumpStatus;
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.OpenStatus = oDryGateStatus.OpenStatus;
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.CloseStatus = oDryGateStatus.CloseStatus;
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.GateLevelChange = oDryGateStatus.GateLevelChange;
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.GateEncoderOperative = oDryGateStatus.GateEncoderOperative;
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.GateOperationalState = oDryGateStatus.GateOperationalState;

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    // The initial gate setup view is flagged too, since it shows the gate and
                    // switch states.
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();

                    // The flow control is updated on every report, because GateStatus feeds the
                    // calculations.
                    functionsToRun.RunUpdateFlowControl = true;

                    //save dry gate status
                    SetDryGateStatus(CurrentStatus.IntelliFlowStatus.DryGateStatus);
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : IntelliFlowDryGateStatusStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Handles the primary liquid settings reply. It uses a nested try with a finally that
        /// calls SaveLogFile with no arguments every time the flag was set, not only on failure.
        /// </summary>
        private void IntelliFlowPrimaryLiquidStatusSettingsChanged()
        {
            if (CurrentStatus.StatusChanges.IntelliFlowPrimaryLiquidSettings.StatusChanged)
            {
                try
                {
                    // The inner catch only fills the LogMessage and ErrorMessage properties.
                    // Writing them is left to the finally block.
                    try
                    {
                        // Cleared before the reply is checked, so a failed reply is not looked at
                        // again on the next pass.
                        CurrentStatus.StatusChanges.IntelliFlowPrimaryLiquidSettings.ClearStatusChanged();

                        // Received is set to true only when the request on _canMessageService
                        // reports Success. This handler never sets it back to false.
                        if (_canMessageService.FlowControlRequestPrimaryLiquidSettingsProfile.Success)
                        {
                            CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.Received = true;
                        }

                        // The setup view is flagged whether or not the reply succeeded.
                        CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                    }
                    catch (Exception ex)
                    {
                        _loggingService.LogMessage = string.Format("{0} : Failed  : StatusChanges.IntelliFlowPrimaryLiquidSettings [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                        _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", _loggingService.LogMessage, ex.ToString());
                    }
                }
                finally
                {
                    // This runs after the inner block either way, including on the success path
                    // when no message was set here.
                    _loggingService.SaveLogFile();
                }
            }
        }

        /// <summary>
        /// Copies the primary and dual boom pressure and bypass states, asks the caller to update
        /// flow control and the general status, and saves the primary pressure switch state when it
        /// changes.
        /// </summary>
        private void IntelliFlowBoomStateStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.IntelliFlowBoomState.StatusChanged)
            {
                try
                {
                    IntelliFlowStatus oIntelliFlowStatus = (IntelliFlowStatus)CurrentStatus.StatusChanges.IntelliFlowBoomState.GetDataAndClearStatusChanged();

                    //set current IntelliFlowStatus values from new input
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomPressureSwitch = oIntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomPressureSwitch;
                    // Only these four boom fields are taken from the pending IntelliFlowStatus.
                    // The rest of the live status is kept.
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomBypassDuringApplicationDetected = oIntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomBypassDuringApplicationDetected;
                    CurrentStatus.IntelliFlowStatus.DualLiquidStatus.DualBoomPressureSwitch = oIntelliFlowStatus.DualLiquidStatus.DualBoomPressureSwitch;
                    CurrentStatus.IntelliFlowStatus.DualLiquidStatus.DualBoomBypass = oIntelliFlowStatus.DualLiquidStatus.DualBoomBypass;

                    //tell views to check if update is needed
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquid.SetViewNeedsUpdate();

                    functionsToRun.RunUpdateFlowControl = true; //tells the data mgmt to write the new settings to the flow control device
                    // The general status update runs too, because boom state is part of what it
                    // shows.
                    functionsToRun.RunUpdateGeneralStatus = true;

                    //save boom state if it has changed
                    if (CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomPressureSwitch != _previousBoomPressureSwitch)
                    {
                        _previousBoomPressureSwitch = CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomPressureSwitch;
                        // The switch is saved as a byte, 1 for true and 0 for false.
                        // _previousBoomPressureSwitch is set first, so repeated reports of the
                        // same state save only once.
                        CurrentStatus.DoActions.SaveFlowSetting.SetActionNeeded((CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomPressureSwitch ? (byte)1 : (byte)0));
                    }
                }
                catch (Exception ex)
                {
                    string logMessage = string.Format("{0} : Failed  : IntelliFlowBoomStateStatusChanged [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
                }
            }
        }
        #endregion Health Monitoring checks and responses

    }
}
