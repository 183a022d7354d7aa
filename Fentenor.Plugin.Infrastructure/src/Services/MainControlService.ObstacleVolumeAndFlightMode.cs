/*
 * Runs several periodic steps of the main control service against the shared CurrentStatus and the
 * model objects. It decides when to re-query nearby obstacles, and clears obstacle warnings when
 * the warning is off. It adds applied liquid volume or dry weight for the time since the last
 * pass, sets lightbar refresh flags on the FunctionsToRun object passed in, and saves hopper and
 * retention totals on a timer. It sets each electric gate error state from the gate status. It
 * maps the flow mode to a flight mode and switches displays, hotkeys, lightbar and device inputs
 * to the entries marked as defaults for that mode. It also packs gate and switch states into bit
 * fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Prism.Events;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        //==========================================================================================
        //     Checks for nearby obstacles
        //-----------------------------
        private async Task RunObstacleCheck()
        {
            // Stays 0 unless logging starts below, and the finally block uses that to decide
            // whether a stop entry is due.
            int startTime = 0;
            // The current value of callROC is captured before it is incremented, so the start and
            // stop log entries of one run share the same call number.
            int loopCall = callROC;
            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    // The counter only advances on runs that log, so call numbers count logged
                    // runs, not all runs.
                    callROC++;
                    LoggingService.StartThreadLog(out startTime, loopCall, "RunObstacleCheck", CODE_FILE, true);
                }

                //Only do the obstacle check if the warning is active
                if (MappingObstaclesModel.WarningActive)
                {
                    // The FAA DOF load happens only on the pass where FAADOFLoadOnStart is still
                    // true, and the call is not awaited, so the obstacle check below goes ahead
                    // while the load is under way.
                    if (MappingObstaclesModel.FAADOFActive && MappingObstaclesModel.FAADOFAutoActive && FAADOFLoadOnStart)
                    {
                        //Start off with reading in the DOF from the FAA for Obstacles
                        UpdateDOFAsync();
                    }

                    // An external request, through RedoObstacleCheck, forces a re-query whatever
                    // the position or time, and the two tests below are skipped.
                    bool reGet = CurrentStatus.RedoObstacleCheck;

                    if (!reGet) // Check to see if we have moved radiusOfCheck/10
                    {
                        // The movement threshold is a tenth of the display radius, converted to a
                        // latitude and a longitude delta at the current position. For example, if
                        // RadiusLatDeltaRad returns 0.002, the threshold is 0.0002 in the same
                        // units as Latitude.Value.
                        double LatRadiusRad = MappingObstaclesModel.RadiusLatDeltaRad(CurrentStatus.TrackingData.Latitude.Value, MappingObstaclesModel.DisplayRadius.Value) / 10;
                        double LonRadiusRad = MappingObstaclesModel.RadiusLonDeltaRad(CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value, MappingObstaclesModel.DisplayRadius.Value) / 10;

                        // Either axis alone is enough. Moving past the threshold in latitude or in
                        // longitude since the last stored check position triggers a re-query.
                        if (Math.Abs(CurrentStatus.TrackingData.Latitude.Value - CurrentStatus.LastObstacleCheckLatRad) > LatRadiusRad ||
                                Math.Abs(CurrentStatus.TrackingData.Longitude.Value - CurrentStatus.LastObstacleCheckLonRad) > LonRadiusRad)
                        {
                            reGet = true;
                        }
                    }

                    if (!reGet) // Check again if more than 20 seconds have passed since the last check
                    {
                        // NonMovingObstacleCheck is reset on every re-query, so a stationary
                        // aircraft still re-queries about every 20 seconds. Both sides of the
                        // subtraction add UTCOffset, so the offset cancels out of the interval.
                        if ((DateTime.UtcNow + CurrentStatus.UTCOffset - CurrentStatus.NonMovingObstacleCheck).TotalSeconds > 20)
                        {
                            reGet = true;
                        }
                    }

                    // A re-query always implies a recolor. The altitude test below can add a
                    // recolor without a re-query.
                    bool reColor = reGet;
                    if (reGet)
                    {
                        // The redo flag is cleared and the position stored before the search
                        // starts, so the next pass measures movement from this point.
                        CurrentStatus.RedoObstacleCheck = false;
                        CurrentStatus.LastObstacleCheckLatRad = CurrentStatus.TrackingData.Latitude.Value;
                        CurrentStatus.LastObstacleCheckLonRad = CurrentStatus.TrackingData.Longitude.Value;
                        // The search is called without await. ReloadObstaclesRequired is set
                        // straight after it, whether or not the search has finished.
                        FindNearbyObstaclesAsync();
                        ReloadObstaclesRequired = true;
                        CurrentStatus.NonMovingObstacleCheck = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                    if (!reGet) // If we have changed more than about 1.5 meters in altitude - recolor
                    {
                        // This is tested only when no re-query happened, because a re-query
                        // already set reColor. The reference altitude is the height stored at the
                        // last recolor, not the last re-query.
                        if (Math.Abs(CurrentStatus.TrackingData.Height.Value - CurrentStatus.LastObstacleCheckAltitude) > 1.5240000000060958) reColor = true;
                    }
                    // Every recolor, including one caused by a re-query, stores the current
                    // height, so altitude drift is always measured from the last redraw.
                    if (reColor)
                    {
                        CurrentStatus.LastObstacleCheckAltitude = CurrentStatus.TrackingData.Height.Value;
                        ReloadObstaclesRequired = true;
                    }
                }
                else
                {
                    if (CurrentStatus.NearbyObstacleList.Count > 0) //If we have not cleared the obstacle list that we already have - we need too - as there is nothing else doing this.
                    {
                        // The keys are copied to a list first because the loop removes entries
                        // from the same collection that it would otherwise be enumerating.
                        List<Guid> obstaclesToRemove = CurrentStatus.NearbyObstacleList.Keys.ToList();
                        foreach (Guid guid in obstaclesToRemove)
                        {
                            // Each contact is taken out of the warning manager before its entry is
                            // removed, while the indexer can still find it.
                            CurrentStatus.warningManager.RemoveWarningContact(CurrentStatus.NearbyObstacleList[guid]);
                            CurrentStatus.NearbyObstacleList.Remove(guid);
                        }
                    }
                }
                // This runs after either branch. If the warning is inactive on the first pass, the
                // automatic DOF load is skipped for the rest of the session. If an exception is
                // thrown before this line, the flag stays true.
                FAADOFLoadOnStart = false;  //Only load on start
            }
            finally
            {
                // The stop entry is written if logging is on now or if a start was recorded, so a
                // run that began logging is closed even if TemporaryLogAll was cleared meanwhile.
                if (CurrentStatus.TemporaryLogAll || startTime != 0)
                    LoggingService.StopThreadLog(startTime, loopCall, "RunObstacleCheck", CODE_FILE, true);
            }
        }
        //--------------------------------------------------------------------------------

        private void RunVolumeCalculation(FunctionsToRun functionsToRun)
        {
            // Flow modes other than the three handled here fall through, and no volume or weight
            // is added.
            switch (ApplicationFlowControlModel.FlowMode)
            {
                case Enums.E_FlowMode.Liquid:
                    // Nothing happens unless GPSTime has advanced since the last accumulation, so
                    // a repeated or earlier timestamp adds nothing and leaves
                    // LastPaintTimeForVolume unchanged.
                    if ((CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) > 0)
                    {
                        if (ApplicationFlowControlLiquidModel.FlowControllerLiquid == Enums.E_FlowController.IntelliFlowSerialP)
                        {
                            if (CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == Enums.E_FentenorFlowControllerAttachedToCAN.UniversalPeristalticP || 
                                CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == Enums.E_FentenorFlowControllerAttachedToCAN.UniversalPressurized)
                            {
                                // Volume is the flow rate divided by 60, times the GPSTime
                                // difference divided by 1000. For example, a rate of 12 over a
                                // difference of 500 gives 12/60 × 500/1000 = 0.1.
                                double fltTemp = CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryFlowRate.Value / 60.0 * ((double)CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) / 1000;
                                // The same amount is taken off the hopper load and added to the
                                // total, daily, pattern, job and swath counters, so they stay in
                                // step.
                                ApplicationHopperModel.CurrentHopperLoadLiquid.Value -= fltTemp;
                                RetentionItemsModel.TotalVolumeLiquid.Value += fltTemp;
                                RetentionItemsModel.DailyVolumeLiquid.Value += fltTemp;
                                CurrentStatus.Swathing.PatternLiquidVolume.Value += fltTemp;
                                CurrentStatus.JobLiquidVolume.Value += fltTemp;
                                CurrentStatus.SwathVolumeLiquid.Value += fltTemp;
                                functionsToRun.RunUpdateLightbarHopperVolumeLiquid = true;
                                functionsToRun.RunUpdateLightbarDailyVolumeLiquid = true;
                                functionsToRun.RunUpdateLightbarSwathVolumeLiquid = true;
                                functionsToRun.RunUpdateLightbarTotalVolumeLiquid = true;
                                functionsToRun.RunUpdateLightbarPatternVolumeLiquid = true;
                                functionsToRun.RunUpdateLightbarJobVolumeLiquid = true;

                                //wait until about 10 seconds after we have stopped applying - or once a Minute
                                if (!CurrentStatus.Applying && (DateTime.Now - CurrentStatus.LastHopperSave).TotalSeconds > 10 || (DateTime.Now - CurrentStatus.LastHopperSave).TotalSeconds > 60)
                                {
                                    // && binds tighter than ||, so the hopper is saved when not
                                    // applying and more than 10 seconds have passed since the last
                                    // save, or whenever more than 60 seconds have passed.
                                    CurrentStatus.LastHopperSave = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                    ApplicationHopperChange(ApplicationHopperModel, true);
                                }

                                // The retention totals have their own timestamp, so their saves
                                // are timed apart from the hopper saves by the same 10 and 60
                                // second rule.
                                if (!CurrentStatus.Applying && (DateTime.Now - CurrentStatus.LastRetentionSave).TotalSeconds > 10 || (DateTime.Now - CurrentStatus.LastRetentionSave).TotalSeconds > 60)
                                {
                                    CurrentStatus.LastRetentionSave = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                    RetentionItemsChange(RetentionItemsModel, true);
                                }

                            }
                        }
                        else if (ApplicationFlowControlLiquidModel.FlowControllerLiquid == Enums.E_FlowController.LegacyIntelliFlow)
                        {
                            if (CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
                            {
                                // The legacy controller adds volume only while it reports a
                                // heartbeat. Without one, the timestamp below still advances, so
                                // the time without a heartbeat is never counted.
                                double fltTemp = CurrentStatus.LegacyIntelliFlowStatus.FlowRate.Value / 60.0 * ((double)CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) / 1000;
                                ApplicationHopperModel.CurrentHopperLoadLiquid.Value -= fltTemp;
                                RetentionItemsModel.TotalVolumeLiquid.Value += fltTemp;
                                RetentionItemsModel.DailyVolumeLiquid.Value += fltTemp;
                                CurrentStatus.Swathing.PatternLiquidVolume.Value += fltTemp;
                                CurrentStatus.JobLiquidVolume.Value += fltTemp;
                                CurrentStatus.SwathVolumeLiquid.Value += fltTemp;
                                functionsToRun.RunUpdateLightbarHopperVolumeLiquid = true;
                                functionsToRun.RunUpdateLightbarDailyVolumeLiquid = true;
                                functionsToRun.RunUpdateLightbarSwathVolumeLiquid = true;
                                functionsToRun.RunUpdateLightbarTotalVolumeLiquid = true;
                                functionsToRun.RunUpdateLightbarPatternVolumeLiquid = true;
                                functionsToRun.RunUpdateLightbarJobVolumeLiquid = true;

                                //wait until about 10 seconds after we have stopped applying - or once a Minute
                                if (!CurrentStatus.Applying && (DateTime.Now - CurrentStatus.LastHopperSave).TotalSeconds > 10 || (DateTime.Now - CurrentStatus.LastHopperSave).TotalSeconds > 60)
                                {
                                    // This uses the same save rule as the serial controller
                                    // branch, applied to the legacy controller's accumulated
                                    // volume.
                                    CurrentStatus.LastHopperSave = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                    ApplicationHopperChange(ApplicationHopperModel, true);
                                }

                                // The retention totals are saved under the same rule, with their
                                // own timestamp.
                                if (!CurrentStatus.Applying && (DateTime.Now - CurrentStatus.LastRetentionSave).TotalSeconds > 10 || (DateTime.Now - CurrentStatus.LastRetentionSave).TotalSeconds > 60)
                                {
                                    CurrentStatus.LastRetentionSave = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                    RetentionItemsChange(RetentionItemsModel, true);
                                }
                            }
                        }
                        else if (ApplicationFlowControlLiquidModel.FlowControllerLiquid == Enums.E_FlowController.Estimated)
                        {
                            // The estimated mode always accumulates, using the configured flow
                            // rate in the same rate/60 × difference/1000 formula, with no device
                            // status needed.
                            double fltTemp = ApplicationFlowControlLiquidModel.EstimatedFlowRateLiquid.Value / 60.0 * ((double)CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) / 1000;
                            ApplicationHopperModel.CurrentHopperLoadLiquid.Value -= fltTemp;
                            RetentionItemsModel.TotalVolumeLiquid.Value += fltTemp;
                            RetentionItemsModel.DailyVolumeLiquid.Value += fltTemp;
                            CurrentStatus.Swathing.PatternLiquidVolume.Value += fltTemp;
                            CurrentStatus.JobLiquidVolume.Value += fltTemp;
                            CurrentStatus.SwathVolumeLiquid.Value += fltTemp;
                            functionsToRun.RunUpdateLightbarHopperVolumeLiquid = true;
                            functionsToRun.RunUpdateLightbarDailyVolumeLiquid = true;
                            functionsToRun.RunUpdateLightbarSwathVolumeLiquid = true;
                            functionsToRun.RunUpdateLightbarTotalVolumeLiquid = true;
                            functionsToRun.RunUpdateLightbarPatternVolumeLiquid = true;
                            functionsToRun.RunUpdateLightbarJobVolumeLiquid = true;

                            //wait until about 10 seconds after we have stopped applying - or once a Minute
                            if (!CurrentStatus.Applying && (DateTime.Now - CurrentStatus.LastHopperSave).TotalSeconds > 10 || (DateTime.Now - CurrentStatus.LastHopperSave).TotalSeconds > 60)
                            {
                                // The estimated branch saves the hopper and retention totals on
                                // the same schedule as the device branches.
                                CurrentStatus.LastHopperSave = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                ApplicationHopperChange(ApplicationHopperModel, true);
                            }

                            // The retention save here mirrors the hopper save, using
                            // LastRetentionSave.
                            if (!CurrentStatus.Applying && (DateTime.Now - CurrentStatus.LastRetentionSave).TotalSeconds > 10 || (DateTime.Now - CurrentStatus.LastRetentionSave).TotalSeconds > 60)
                            {
                                CurrentStatus.LastRetentionSave = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                RetentionItemsChange(RetentionItemsModel, true);
                            }
                        }
                        // The reference time moves forward even when no controller branch matched
                        // or the device status stopped accumulation, so that elapsed time is
                        // dropped rather than carried into a later pass.
                        CurrentStatus.LastPaintTimeForVolume = CurrentStatus.TrackingData.GPSTime;
                    }
                    break;
                case Enums.E_FlowMode.DryVariable:
                    // The dry variable mode uses the same positive-GPSTime-difference guard as the
                    // liquid mode.
                    if ((CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) > 0)
                    {
                        // The dry gate weight uses the estimated flow rate stored in
                        // LastDryGatePreparation, with the same rate/60 × difference/1000 formula
                        // as the liquid volume.
                        double fltTemp = CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value / 60.0 * ((double)CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) / 1000;
                        // The amount is taken off the dry hopper load and added to the dry gate
                        // total, daily, pattern, job and swath weights.
                        ApplicationHopperModel.CurrentHopperLoadDry.Value -= fltTemp;
                        RetentionItemsModel.TotalWeightDryGate.Value += fltTemp;
                        RetentionItemsModel.DailyWeightDryGate.Value += fltTemp;
                        CurrentStatus.Swathing.PatternDryGateWeight.Value += fltTemp;
                        CurrentStatus.JobDryGateWeight.Value += fltTemp;
                        CurrentStatus.SwathWeightDryGate.Value += fltTemp;
                        functionsToRun.RunUpdateLightbarHopperWeightDryGate = true;
                        functionsToRun.RunUpdateLightbarDailyWeightDryGate = true;
                        functionsToRun.RunUpdateLightbarSwathWeightDryGate = true;
                        functionsToRun.RunUpdateLightbarTotalWeightDryGate = true;
                        functionsToRun.RunUpdateLightbarPatternWeightDryGate = true;
                        functionsToRun.RunUpdateLightbarJobWeightDryGate = true;

                        //wait until about 10 seconds after we have stopped applying - or once a Minute
                        if (!CurrentStatus.Applying && (DateTime.Now - CurrentStatus.LastHopperSave).TotalSeconds > 10 || (DateTime.Now - CurrentStatus.LastHopperSave).TotalSeconds > 60)
                        {
                            // Only the hopper is saved on the timed rule here. This branch
                            // accumulates the retention weights but does not call
                            // RetentionItemsChange.
                            CurrentStatus.LastHopperSave = DateTime.UtcNow + CurrentStatus.UTCOffset;
                            ApplicationHopperChange(ApplicationHopperModel, true);
                        }
                        // The reference time advances so the next pass measures only new time.
                        CurrentStatus.LastPaintTimeForVolume = CurrentStatus.TrackingData.GPSTime;
                    }
                    break;
                case Enums.E_FlowMode.DryMetered:
                    // The metered mode also runs only when GPSTime has moved forward.
                    if ((CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) > 0)
                    {
                        // The amount starts at zero, so controller types or states not handled
                        // below still run the shared updates with nothing added.
                        double fltTemp = 0;
                        switch (ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered)
                        {
                            case Enums.E_FlowController.Estimated:
                                // The estimated metered flow rate is application rate × swath
                                // width × base speed / 600. For example, 100 × 10 × 6 / 600 gives
                                // 10, and over a GPSTime difference of 3000 that adds 10/60 × 3 =
                                // 0.5.
                                CurrentStatus.EstimatedFlowRateMeterate.Value = (ApplicationFlowControlDryMeteredModel.EstimatedApplicationRateMetered.Value * PatternSwathSwathModel.DryMeteredSwathWidth.Value * ApplicationFlowControlDryMeteredModel.EstimatedBaseSpeedMetered.Value) / 600;
                                fltTemp =
                                    CurrentStatus.EstimatedFlowRateMeterate.Value / 60d * ((double)CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) / 1000;
                                break;

                            case Enums.E_FlowController.FentenorM12Direct:
                                // The direct controller counts only when the port assigned to the
                                // meter user is in the range 0 to 2. Any other value, including a
                                // negative one, sets the rate to zero.
                                int M12COMPort = DevicesCOMPortModel.FindCOMPortFromUser(Enums.E_PortUsers.Meterate);
                                // In manual mode with a MeterateControl value other than the two
                                // cases below, the amount stays zero and the stored flow rate
                                // keeps its previous value.
                                if (M12COMPort >= 0 && M12COMPort <= 2)
                                {
                                    switch (ApplicationFlowControlDryMeteredModel.MeterateActiveState)
                                    {
                                        case Enums.E_MeterateActiveState.ManualMode:
                                            {
                                                switch (ApplicationFlowControlDryMeteredModel.MeterateControl)
                                                {
                                                    case Enums.E_MeterateControl.UserValues:
                                                        // User values use the same width × rate × speed /
                                                        // 600 formula as the estimated mode, with the user
                                                        // application rate and base speed.
                                                        CurrentStatus.EstimatedFlowRateMeterate.Value = (ApplicationFlowControlDryMeteredModel.UserApplicationRateDryMetered.Value * PatternSwathSwathModel.DryMeteredSwathWidth.Value * ApplicationFlowControlDryMeteredModel.UserBaseSpeed.Value) / 600;
                                                        fltTemp =
                                                            CurrentStatus.EstimatedFlowRateMeterate.Value / 60d * ((double)CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) / 1000;
                                                        break;
                                                    case Enums.E_MeterateControl.CalculatedRPM:
                                                        // Calculated RPM control uses the calculated
                                                        // application rate and base speed in the same
                                                        // formula.
                                                        CurrentStatus.EstimatedFlowRateMeterate.Value = (ApplicationFlowControlDryMeteredModel.CalculatedApplicationRateDryMetered.Value * PatternSwathSwathModel.DryMeteredSwathWidth.Value * ApplicationFlowControlDryMeteredModel.CalculatedBaseSpeed.Value) / 600;
                                                        fltTemp =
                                                            CurrentStatus.EstimatedFlowRateMeterate.Value / 60d * ((double)CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) / 1000;
                                                        break;
                                                }

                                                break;
                                            }
                                        case Enums.E_MeterateActiveState.FeatheringOrSlopingMode:
                                            {
                                                // for feathering or sloping we use the estimated
                                                CurrentStatus.EstimatedFlowRateMeterate.Value = (ApplicationFlowControlDryMeteredModel.EstimatedApplicationRateMetered.Value * PatternSwathSwathModel.DryMeteredSwathWidth.Value * ApplicationFlowControlDryMeteredModel.EstimatedBaseSpeedMetered.Value) / 600;
                                                fltTemp =
                                                    CurrentStatus.EstimatedFlowRateMeterate.Value / 60d * ((double)CurrentStatus.TrackingData.GPSTime - CurrentStatus.LastPaintTimeForVolume) / 1000;
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    // Only the displayed rate is zeroed here. The amount is
                                    // already zero, so the counters below receive nothing.
                                    CurrentStatus.EstimatedFlowRateMeterate.Value = 0;
                                }
                                break;
                        }

                        //********Results needed for all cases
                        ApplicationHopperModel.CurrentHopperLoadMetered.Value -= fltTemp;
                        // These counters and lightbar flags are updated even when the amount is
                        // zero, so the lightbar refreshes on every pass where GPSTime advanced.
                        RetentionItemsModel.TotalWeightDryMetered.Value += fltTemp;
                        RetentionItemsModel.DailyWeightDryMetered.Value += fltTemp;
                        CurrentStatus.Swathing.PatternDryMeteredWeight.Value += fltTemp;
                        CurrentStatus.JobDryMeteredWeight.Value += fltTemp;
                        CurrentStatus.SwathWeightDryMetered.Value += fltTemp;
                        functionsToRun.RunUpdateLightbarHopperWeightDryMetered = true;
                        functionsToRun.RunUpdateLightbarDailyWeightDryMetered = true;
                        functionsToRun.RunUpdateLightbarSwathWeightDryMetered = true;
                        functionsToRun.RunUpdateLightbarTotalWeightDryMetered = true;
                        functionsToRun.RunUpdateLightbarPatternWeightDryMetered = true;
                        functionsToRun.RunUpdateLightbarJobWeightDryMetered = true;
                        //wait until about 10 seconds after we have stopped applying - or once a Minute
                        if (!CurrentStatus.Applying && (DateTime.Now - CurrentStatus.LastHopperSave).TotalSeconds > 10 || (DateTime.Now - CurrentStatus.LastHopperSave).TotalSeconds > 60)
                        {
                            // As in the dry variable mode, only the hopper is saved on the timed
                            // rule. The metered retention weights are not saved here.
                            CurrentStatus.LastHopperSave = DateTime.UtcNow + CurrentStatus.UTCOffset;
                            ApplicationHopperChange(ApplicationHopperModel, true);
                        }

                        // The reference time advances whatever controller branch ran.
                        CurrentStatus.LastPaintTimeForVolume = CurrentStatus.TrackingData.GPSTime;
                    }
                    break;
            }
        }

        //--------------------------------------------------------------------------------
        private void ElectricGateErrors()
        {
            // Every error handled here is reassigned on each call, so a cleared condition returns
            // to OK. The two no-comm errors for the other controllers are forced to OK. For the
            // temperature error, OverTempMode gives a critical error even when derating is also
            // set.
            Errors.AirRepairGateNoComm.ErrorState = Enums.E_ErrorState.OK;
            Errors.IntelliFlowNoComm.ErrorState = Enums.E_ErrorState.OK;
            // Only the Heartbeating status counts as communicating. Any other heartbeat state is a
            // critical error.
            Errors.TLElectricGateNoComm.ErrorState = CurrentStatus.TLElectricGateStatus.HeartBeating == Enums.E_TLEGHeartbeatingStatus.Heartbeating ? Enums.E_ErrorState.OK : Enums.E_ErrorState.CritcalError;
            Errors.TLElectricGateMotorMinimumVersion.ErrorState = CurrentStatus.TLElectricGateStatus.TLEGFirmwareSufficient ? Enums.E_ErrorState.OK : Enums.E_ErrorState.CritcalError;
            // The LPC firmware must compare equal to or above the entry at index 5 of the stored
            // firmware version list.
            Errors.TLElectricGateLPCMinimumVersion.ErrorState = CurrentStatus.FalconuPStatus.FirmwareVersionInfo.Compare(VersionData.Falcon_uPFirmware.VersionInfoList[5]) >= 0 ? Enums.E_ErrorState.OK : Enums.E_ErrorState.CritcalError;
            // The result is stored in the gate status before it is used, so other readers of
            // InputsSetup see the same value as this error. The security switch is checked only
            // when its usage is Required.
            CurrentStatus.TLElectricGateStatus.InputsSetup = DevicesInputModel.ActiveDevicesInput().TLEGInputsSet(DevicesElectricGateSetupModel.RequireSecuritySwitch == Enums.E_SecuritySwitchUsage.Required);
            Errors.TLElectricGateInputsRequired.ErrorState = CurrentStatus.TLElectricGateStatus.InputsSetup ? Enums.E_ErrorState.OK : Enums.E_ErrorState.CritcalError;

            string fail = "";

            // The allowed latch variance defaults to the 5 inch setting and is replaced only for
            // the 7.5 inch gate.
            double allowLatchVariance = DevicesElectricGateSetupModel.MaxLatchVariance_5Inch.UserValue;
            if(DevicesElectricGateSetupModel.GateType == Enums.E_GateType.Gate_7_5)
            {
                // For the 7.5 inch gate the 2:1 gearing value is used, and any other gear ratio
                // setting gets the 1.5:1 value.
                allowLatchVariance = DevicesElectricGateSetupModel.GateGearRatio_7_5 == Enums.E_7_5_GateGearRatio.Ratio_2_to_1 ? DevicesElectricGateSetupModel.MaxLatchVariance_7_5Inch_2_to_1_Gearing.UserValue :
                                         DevicesElectricGateSetupModel.MaxLatchVariance_7_5Inch_1_5_to_1_Gearing.UserValue;
            }
            // GateCalGood gets both the 5 inch and the 7.5 inch calibration limits along with the
            // chosen latch variance, and it reports its failure reason through fail.
            Errors.TLElectricGateCalibration.ErrorState = CurrentStatus.TLElectricGateStatus.GateCalGood(DevicesElectricGateSetupModel.GateType, DevicesElectricGateSetupModel.GateGearRatio_7_5, 
                                                                                                         DevicesElectricGateSetupModel.GateClosedPosition,
                                                                                                         DevicesElectricGateSetupModel.LatchedEncoder.UserValue,
                                                                                                         DevicesElectricGateSetupModel.SoftEncoder.UserValue,
                                                                                                         DevicesElectricGateSetupModel.Min_Cal_5Inch.UserValue, DevicesElectricGateSetupModel.Max_Cal_5Inch.UserValue,
                                                                                                         DevicesElectricGateSetupModel.Min_Cal_7_5Inch.UserValue, DevicesElectricGateSetupModel.Max_Cal_7_5Inch.UserValue,
                                                                                                         allowLatchVariance, true,
                                                                                                         out fail) ? Enums.E_ErrorState.OK :
                                                                                                         Enums.E_ErrorState.CritcalError;
            // The description is written only on failure, so after recovery it keeps the last
            // failure text while the state reads OK.
            if (Errors.TLElectricGateCalibration.ErrorState == Enums.E_ErrorState.CritcalError) Errors.TLElectricGateCalibration.ErrorDescription = fail;
            // The initial state check is told whether the flow mode is dry variable. The result is
            // stored in the gate status and then mapped to the error.
            CurrentStatus.TLElectricGateStatus.InitialStatesGood = CurrentStatus.TLElectricGateStatus.SetInitialStatesGood(ApplicationFlowControlModel.FlowMode == Enums.E_FlowMode.DryVariable);
            Errors.TLElectricGateInitialState.ErrorState = CurrentStatus.TLElectricGateStatus.InitialStatesGood ? Enums.E_ErrorState.OK :
                                                         Enums.E_ErrorState.CritcalError;
            // The explanation is asked for with the same dry variable flag as the check, so the
            // text matches the rule that failed.
            if (Errors.TLElectricGateInitialState.ErrorState == Enums.E_ErrorState.CritcalError) Errors.TLElectricGateInitialState.ErrorDescription = CurrentStatus.TLElectricGateStatus.InitialStateFailExplanation(ApplicationFlowControlModel.FlowMode == Enums.E_FlowMode.DryVariable);

            //Over temperature / Derating 
            if (CurrentStatus.TLElectricGateStatus.OverTempMode) Errors.TLElectricGateTemperature.ErrorState = Enums.E_ErrorState.CritcalError;
            else if (CurrentStatus.TLElectricGateStatus.DeratingMode) Errors.TLElectricGateTemperature.ErrorState = Enums.E_ErrorState.Warning;
            else Errors.TLElectricGateTemperature.ErrorState = Enums.E_ErrorState.OK;

            //If the encoder is not good - don't allow anything...
            if (!CurrentStatus.TLElectricGateStatus.EncoderGood)
            {
                // A bad encoder makes this error critical whatever the warning list holds.
                Errors.TLElectricGeneralMotorError.ErrorState = Enums.E_ErrorState.CritcalError;
            }
            else if (CurrentStatus.TLElectricGateStatus.WarningList.Count > 0)
            {
                // Any entry in the gate's warning list is a critical motor error, not just a
                // warning.
                Errors.TLElectricGeneralMotorError.ErrorState = Enums.E_ErrorState.CritcalError;
            }
            else
            {
                // OK is set only when the encoder is good and the warning list is empty.
                Errors.TLElectricGeneralMotorError.ErrorState = Enums.E_ErrorState.OK;
            }
            //Set manual override state
            Errors.TLElectricGateManualOverride.ErrorState = CurrentStatus.TLElectricGateStatus.MachineState == Enums.E_TLElectricGateMachineState.ManualOverride ? Enums.E_ErrorState.CritcalError : Enums.E_ErrorState.OK;
        }

        //--------------------------------------------------------------------------------
        private Enums.E_FlightMode GetApplicationFlightMode()
        {
            // Each flow mode maps one to one onto a flight mode. The swath mode maps to the single
            // glider swath flight mode.
            switch (ApplicationFlowControlModel.FlowMode)
            {
                case Enums.E_FlowMode.Liquid:
                    return (Enums.E_FlightMode.Liquid);

                case Enums.E_FlowMode.DryVariable:
                    return (Enums.E_FlightMode.DryVariable);

                case Enums.E_FlowMode.DryMetered:
                    return (Enums.E_FlightMode.DryMetered);

                case Enums.E_FlowMode.Swath:
                    return (Enums.E_FlightMode.SwathSingeGlider);

                case Enums.E_FlowMode.Boundary:
                    return (Enums.E_FlightMode.Boundary);

                case Enums.E_FlowMode.NoApplyData:
                    // NoApplyData breaks out to the shared return below instead of returning
                    // directly.
                    break;
            }

            // Both NoApplyData and any flow mode not listed above end up as no apply data.
            return (Enums.E_FlightMode.NoAplyData);
        }

        //----------------------------------------------------------

        private void UpdateWithNewFlightMode(FunctionsToRun functionsToRun)
        {
            //Change the Display Screen Displays for the given Flight Mode (if there is a one for the given mode)
            if (CurrentStatus.CurrentFlightMode != Enums.E_FlightMode.NoAplyData)
            {
                // Each of the four blocks repeats the same guard, so no apply data changes nothing
                // at all. Within each block, -1 means no matching entry was found.
                int changeDisplayIndex = -1;
                // The first entry whose IsDefaultFor matches wins. If none matches, the current
                // display index is left as it was.
                for (int i = 0; i < DisplayDisplaysModel.ScreenDisplayList.Count; i++)
                {
                    if (DisplayDisplaysModel.ScreenDisplayList[i].IsDefaultFor == CurrentStatus.CurrentFlightMode)
                    {
                        changeDisplayIndex = i;
                        break;
                    }
                }
                // The view refresh is requested only when the index was actually set.
                if (changeDisplayIndex >= 0)
                {
                    DisplayDisplaysModel.CurrentDisplayIndex = changeDisplayIndex;
                    // This marks the view as needing a refresh and does not redraw it here.
                    CurrentStatus.ViewsNeedsUpdate.DisplayScreenDisplays.SetViewNeedsUpdate();
                }
            }

            if (CurrentStatus.CurrentFlightMode != Enums.E_FlightMode.NoAplyData)
            {
                // Hotkey sets follow the same rule as the displays, where the first default for
                // the flight mode is selected.
                int changeHotkeySetIndex = -1;
                for (int i = 0; i < DisplayHotKeysModel.HotKeyPagedSetList.Count; i++)
                {
                    if (DisplayHotKeysModel.HotKeyPagedSetList[i].IsDefaultFor == CurrentStatus.CurrentFlightMode)
                    {
                        changeHotkeySetIndex = i;
                        break;
                    }
                }
                if (changeHotkeySetIndex >= 0)
                {
                    DisplayHotKeysModel.CurrentHotKeySetIndex = changeHotkeySetIndex;
                    CurrentStatus.ViewsNeedsUpdate.DisplayHotkeys.SetViewNeedsUpdate();
                }
            }

            if (CurrentStatus.CurrentFlightMode != Enums.E_FlightMode.NoAplyData)
            {
                // Lightbar displays are chosen the same way, by the first entry whose IsDefaultFor
                // matches.
                int changeLightbarIndex = -1;
                for (int i = 0; i < LightbarDisplaysModel.LightbarDisplayList.Count; i++)
                {
                    if (LightbarDisplaysModel.LightbarDisplayList[i].IsDefaultFor == CurrentStatus.CurrentFlightMode)
                    {
                        changeLightbarIndex = i;
                        break;
                    }
                }
                if (changeLightbarIndex >= 0)
                {
                    LightbarDisplaysModel.CurrentDisplayIndex = changeLightbarIndex;
                    CurrentStatus.ViewsNeedsUpdate.LightbarDisplays.SetViewNeedsUpdate();
                    // Unlike the other views, a lightbar change also raises a flag so the lightbar
                    // settings are sent when the caller runs its pending functions.
                    functionsToRun.RunUpdateLightbarSettings = true;
                }
            }

            if (CurrentStatus.CurrentFlightMode != Enums.E_FlightMode.NoAplyData)
            {
                // With dry variable flow on the air repair gate controller, the device input is
                // chosen by the dry variable default rather than by CurrentFlightMode.
                if (ApplicationFlowControlModel.FlowMode == Enums.E_FlowMode.DryVariable && ApplicationFlowControlDryGateModel.FlowControllerDryGate == Enums.E_FlowController.FentenorA4AirRepair)
                {
                    int changeDeviceIndex = -1;
                    for (int i = 0; i < DevicesInputModel.DevicesInputList.Count; i++)
                    {
                        // The first device input marked as the dry variable default is taken.
                        if (DevicesInputModel.DevicesInputList[i].IsDefaultFor == Enums.E_FlightMode.DryVariable)
                        {
                            changeDeviceIndex = i;
                            break;
                        }
                    }
                    if (changeDeviceIndex >= 0)
                    {
                        DevicesInputModel.CurrentDevicesInputIndex = changeDeviceIndex;
                        // The change handler runs with false before the view is marked, so the
                        // model is updated when the refresh happens.
                        DevicesInputChange(DevicesInputModel, false);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInput.SetViewNeedsUpdate();
                    }
                }
                else
                {
                    // All other modes pick the first device input whose default matches the
                    // current flight mode.
                    int changeDeviceIndex = -1;
                    for (int i = 0; i < DevicesInputModel.DevicesInputList.Count; i++)
                    {
                        if (DevicesInputModel.DevicesInputList[i].IsDefaultFor == CurrentStatus.CurrentFlightMode)
                        {
                            changeDeviceIndex = i;
                            break;
                        }
                    }
                    if (changeDeviceIndex >= 0)
                    {
                        DevicesInputModel.CurrentDevicesInputIndex = changeDeviceIndex;
                        DevicesInputChange(DevicesInputModel, false);
                        CurrentStatus.ViewsNeedsUpdate.DevicesInput.SetViewNeedsUpdate();
                    }
                }
            }

        }

        private byte GetGateStatus()
        {
            // BitArray.CopyTo writes element 0 into the least significant bit of the first byte.
            BitArray registerBits = new BitArray(8);
            //set the fist 3 bits for bit movement
            registerBits[0] = (CurrentStatus.IntelliFlowStatus.DryGateStatus.GateSwitchState == Enums.E_OpenClose.Close);
            // Bits 1 and 2 come from the same GateStatus value, so at most one of them is set. For
            // example, a closed switch with a closing gate sets bits 0 and 2, which gives 5.
            registerBits[1] = (CurrentStatus.IntelliFlowStatus.DryGateStatus.GateStatus == Enums.E_GateOpenState.GateOppeningUp);
            // Bits 3 to 7 are never set, so the result is at most 7.
            registerBits[2] = (CurrentStatus.IntelliFlowStatus.DryGateStatus.GateStatus == Enums.E_GateOpenState.GateClosing);


            byte[] BTemp = new byte[1];
            // The 8 bits fill exactly one byte.
            registerBits.CopyTo(BTemp, 0);
            // Only the first byte is returned.
            return BTemp[0];
        }

        private int GetMiscStates()
        {
            // The 16 bits are copied into two bytes. Only bits 0 to 4 are ever set, so the high
            // byte is always zero.
            BitArray registerBits = new BitArray(16);

            // Bit 0 is set only for a positive encoder current, so a zero or negative current
            // leaves it clear.
            registerBits[0] = (CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.Value > 0);
            registerBits[1] = CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderError;
            registerBits[2] = (CurrentStatus.IntelliFlowStatus.DryGateStatus.PumpStatus == Enums.E_OnOff.On);
            registerBits[3] = (CurrentStatus.IntelliFlowStatus.DryGateStatus.OpenStatus == Enums.E_OnOff.On);
            registerBits[4] = (CurrentStatus.IntelliFlowStatus.DryGateStatus.CloseStatus == Enums.E_OnOff.On);
            // Two bytes hold the 16 bits of the array.
            byte[] BTemp = new byte[2];
            registerBits.CopyTo(BTemp, 0);
            // BitConverter reads the bytes in the machine's byte order. On little-endian hardware,
            // an encoder current above zero with the pump on sets bits 0 and 2 and gives 5.
            return BitConverter.ToUInt16(BTemp, 0);
        }

        private byte GetSwitchStates()
        {
            // The switch states are packed into one byte, with element 0 as the least significant
            // bit.
            BitArray registerBits = new BitArray(8);

            registerBits[0] = (CurrentStatus.IntelliFlowStatus.DryGateStatus.ArmSwitchState == Enums.E_OnOff.On);
            // Bit 1 is always cleared, so only bits 0 and 2 can carry state.
            registerBits[1] = false;
            registerBits[2] = (CurrentStatus.IntelliFlowStatus.DryGateStatus.TriggerSwitchState == Enums.E_OnOff.On);

            byte[] BTemp = new byte[1];
            // With both the arm switch and the trigger switch on, bits 0 and 2 are set, which
            // gives 5.
            registerBits.CopyTo(BTemp, 0);
            // The single packed byte is returned.
            return BTemp[0];
        }
    }
}
