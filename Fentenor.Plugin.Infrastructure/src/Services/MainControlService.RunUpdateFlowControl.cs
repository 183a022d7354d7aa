/*
 * Turns the current flow-control settings into queued CAN actions, picking a branch from the flow
 * mode and the configured controller. In liquid and dry gate modes, a controller's branch runs
 * only while its status shows a heartbeat or, for IntelliFlow, a key. Most settings are compared
 * with "last sent" copies held in instance fields and CurrentStatus. When a setting differs, the
 * method marks a DoActions entry as needed or calls a _canMessageService method directly, then
 * updates the copy, so each change is sent once rather than on every pass. Profiles that belong to
 * other modes or controllers are disabled along the way. The FunctionsToRun argument is only ever
 * raised, never cleared, to ask for a target rate update and lightbar refreshes.
 */
#region Using directives
using System;
using System.Collections.Generic;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Units;

#endregion

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        #region Private methods
        /// <summary>
        /// Runs once per call with no return value; all output goes through
        /// CurrentStatus.DoActions, _canMessageService and the functionsToRun flags. A flow mode
        /// outside Liquid, DryGate, DryMetered and Fire touches nothing.
        /// </summary>
        private void RunUpdateFlowControl(FunctionsToRun functionsToRun)
        {
            // Runs before any of the DryGate branches below, which read
            // CurrentStatus.LastDryGatePreparation.
            if (ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                UpdateDryGatePreparation();


            // Controller branches below are exclusive: the first whose mode, controller and
            // heartbeat or key test passes runs. If none passes, only the TLEG disabling just
            // below can happen.
            if (ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid ||
                ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
            {
                // Inside this block the mode is Liquid or DryGate, so this test means Liquid. The
                // two TLEG profiles are disabled only while the TLEG state is ByGPS; in any other
                // state they are left running.
                if(ApplicationFlowControlModel.FlowMode != E_FlowMode.DryGate)
                {
                    if (CurrentStatus.TLElectricGateStatus.NonDryTLEGState == E_NonDryTLEGState.ByGPS) _canMessageService.TLEGSetOpModeProfile.Disable();
                    if (CurrentStatus.TLElectricGateStatus.NonDryTLEGState == E_NonDryTLEGState.ByGPS) _canMessageService.TLEGSetSoftLatchedPositionsProfile.Disable();
                }
                // Legacy Capella path. It needs a live heartbeat and sends at most one message per
                // pass: turns on/off first, then the PDNT parameter string.
                if (ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid && ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.LegacyCapella && CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
                {
                    // Throttles the legacy controller to one outgoing message each 200 ms,
                    // measured from LastOutGoingMessage. The target-rate check further down sits
                    // inside this block too, so a rate change is also only queued on a throttled
                    // pass.
                    if ((DateTime.Now - CurrentStatus.LegacyIntelliFlowStatus.LastOutGoingMessage).TotalMilliseconds >= 200)
                    {
                        // Turns on/off takes priority. While TurnsOnOffSet() is false, no
                        // parameter string is built.
                        if (!CurrentStatus.LegacyIntelliFlowStatus.TurnsOnOffSet())
                        { //turns on/off
                            // Restarts the 200 ms window before queuing, so the next pass waits
                            // again even if the action hasn't gone out yet.
                            CurrentStatus.LegacyIntelliFlowStatus.LastOutGoingMessage = DateTime.UtcNow + CurrentStatus.UTCOffset;
                            // A state of 1 sends turns-on with SetTurnsOnValue; any other state
                            // value sends turns-off.
                            if (CurrentStatus.LegacyIntelliFlowStatus.SetTurnsOnOffState == 1)
                            {
                                CurrentStatus.DoActions.CAN_LegacySendTurnsOn.SetActionNeeded(CurrentStatus.LegacyIntelliFlowStatus.SetTurnsOnValue);
                            }
                            else
                            {
                                CurrentStatus.DoActions.CAN_LegacySendTurnsOff.SetActionNeeded();
                            }
                        }
                        else if (!CurrentStatus.LegacyIntelliFlowStatus.InValveTest)
                        {
                            // Skipped while a valve test is running. The timestamp is left
                            // unchanged then, so the next pass after the test ends can send at
                            // once.
                            CurrentStatus.LegacyIntelliFlowStatus.LastOutGoingMessage = DateTime.UtcNow + CurrentStatus.UTCOffset;
                            string ParameterString = ""; //"S,80.0,R,5.0,W,12.8,C,1.617500,D,500"
                            ParameterString += "S,";
                            // The averaged ground speed is scaled by 1000/3600 and formatted to
                            // one decimal. For example, 288 gives 288000 / 3600 = 80.0, so the
                            // string begins "S,80.0".
                            ParameterString += ((double)CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).Value * 1000 / 60 / 60).ToString("#0.0");
                            ParameterString += ",R,";
                            // Target rate with two decimals. For example, 5 becomes "R,5.00".
                            ParameterString += ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value.ToString("#0.00");
                            // Lets at most one of W, C and D into a message, in that priority
                            // order. A later item waits for a pass where the earlier ones report
                            // as set.
                            bool AlreadySentAnItem = false;
                            if (!CurrentStatus.LegacyIntelliFlowStatus.SwathSet())
                            {
                                ParameterString += ",W,";
                                // Swath width with two decimals. For example, 12.8 gives
                                // ",W,12.80", and the string then reads
                                // "S,80.0,R,5.00,W,12.80,E,1".
                                ParameterString += GetActualSwathWidth(false).Value.ToString("#0.00");
                                AlreadySentAnItem = true;
                            }

                            if (!CurrentStatus.LegacyIntelliFlowStatus.MeterCalSet() && !AlreadySentAnItem)
                            {
                                ParameterString += ",C,";
                                // The flowmeter Z factor is multiplied by
                                // SLDouble.LiquidVolumeConversionToEnglish and formatted to three
                                // decimals.
                                ParameterString += (DevicesLiquidControllerModel.LegacyIF_FlowmeterZFactor.Value * SLDouble.LiquidVolumeConversionToEnglish).ToString("#0.000");
                                AlreadySentAnItem = true;
                            }
                            if (!CurrentStatus.LegacyIntelliFlowStatus.TADSet() && !AlreadySentAnItem)
                            {
                                ParameterString += ",D,";
                                // TAD uses default ToString formatting, unlike the fixed-decimal
                                // items above.
                                ParameterString += DevicesLiquidControllerModel.LegacyIF_TAD.Value.ToString();
                                AlreadySentAnItem = true;
                            }
                            // ",E,1" is appended only when a W, C or D item went out in this
                            // message. Once swath, meter cal and TAD all report as set, the string
                            // is just speed and rate.
                            if (AlreadySentAnItem)
                            {
                                ParameterString += ",E,1";//Start a valvetest
                            }
                            CurrentStatus.DoActions.CAN_LegacySendPDNT.SetActionNeeded(ParameterString);
                        }
                        else
                        {//wait until valve test is done
                        }
                        // Resends the rate when it differs from the last copy, then stores it so
                        // it isn't resent. UpdateTargetRate asks the caller to refresh
                        // rate-dependent work.
                        if (_lastFlowControlLiquidModel.TargetApplicationRateLiquid.Value != ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value)
                        {
                            CurrentStatus.DoActions.CAN_GeneralSendPrimaryTargetApplicationRate.SetActionNeeded();
                            _lastFlowControlLiquidModel.TargetApplicationRateLiquid.Value = ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value;
                            functionsToRun.UpdateTargetRate = true;
                        }
                    }
                }
                else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid && ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.INTELLIFLOW11 && CurrentStatus.FalconLiquidStatus.HeartBeating)
                {
                    // Same rate change check for the INTELLIFLOW11 controller, but with no 200 ms
                    // throttle, so a change is queued on the first pass that sees it.
                    if (_lastFlowControlLiquidModel.TargetApplicationRateLiquid.Value != ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value)
                    {
                        CurrentStatus.DoActions.CAN_GeneralSendPrimaryTargetApplicationRate.SetActionNeeded();
                        _lastFlowControlLiquidModel.TargetApplicationRateLiquid.Value = ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value;
                        functionsToRun.UpdateTargetRate = true;
                    }
                }
                else if ((ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate && (ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.IntelliFlowDry || ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.IntelliFlow) || ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid && ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlowExpress) && CurrentStatus.IntelliFlowStatus.HasKey)
                {
                    // Set when the op mode is (re)sent in this pass. It then forces every later
                    // setting in the same branch to be resent, whether or not its last copy
                    // changed.
                    bool SentFlowControlModeAndSwath = false;
                    if (ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                    {
                        // Dry gate target and AR gate data profiles are stopped in liquid mode.
                        _canMessageService.GeneralSetDryTargetGateLevelProfile.Disable();
                        _canMessageService.ARGateDataProfile.Disable();
                        if (CurrentStatus.TLElectricGateStatus.NonDryTLEGState == E_NonDryTLEGState.ByGPS) _canMessageService.TLEGSetOpModeProfile.Disable();
                        if (CurrentStatus.TLElectricGateStatus.NonDryTLEGState == E_NonDryTLEGState.ByGPS) _canMessageService.TLEGSetSoftLatchedPositionsProfile.Disable();
                        if (_canMessageService.FlowControlSetOpModeProfile.Status == E_UpdatingStatus.Waiting)
                        {//dont send until previous confirmed
                        }
                        //only send if there is a change to dry wet or liquid

                        if (_lastFlowControlModel.FlowMode != ApplicationFlowControlModel.FlowMode)
                        {
                            SentFlowControlModeAndSwath = true;
                            CurrentStatus.DoActions.CAN_FlowControlLiquidSetOpMode.SetActionNeeded(new byte[] { 0 });
                            _lastFlowControlModel.FlowMode = ApplicationFlowControlModel.FlowMode;
                        }
                        // After an op mode send the rate is always resent, even if unchanged.
                        if (SentFlowControlModeAndSwath || _lastFlowControlLiquidModel.TargetApplicationRateLiquid.Value != ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value)
                        {
                            CurrentStatus.DoActions.CAN_GeneralSendPrimaryTargetApplicationRate.SetActionNeeded();
                            _lastFlowControlLiquidModel.TargetApplicationRateLiquid.Value = ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value;
                            functionsToRun.UpdateTargetRate = true;
                        }

                        // The negated clause equals "op mode just sent, or trim type changed", so
                        // the trim is queued on that or on a change of percent.
                        if (DevicesLiquidAdvancedModel.TrimUpDownType == E_TrimUpDownType.Percent
                            && (!(!SentFlowControlModeAndSwath && LastDevicesLiquidAdvancedModel.TrimUpDownType == DevicesLiquidAdvancedModel.TrimUpDownType)
                               || LastDevicesLiquidAdvancedModel.TrimUpDnPercent.Value != DevicesLiquidAdvancedModel.TrimUpDnPercent.Value)
                            )
                        {
                            // While the trim percent profile is still started, nothing is queued
                            // and the last copies stay old, so the send is retried on a later
                            // pass.
                            if (!_canMessageService.GeneralSetTrimPercentPrimaryProfile.Started)
                            {
                                // The percent is scaled by 1000 and truncated to int, keeping its
                                // sign. For example, 2.5 gives 2500 and -1.25 gives -1250.
                                CurrentStatus.DoActions.CAN_GeneralTrimUpDnPercent.SetActionNeeded((int)(DevicesLiquidAdvancedModel.TrimUpDnPercent.Value * 1000)); //signed
                                LastDevicesLiquidAdvancedModel.TrimUpDnPercent.Value = DevicesLiquidAdvancedModel.TrimUpDnPercent.Value;
                                LastDevicesLiquidAdvancedModel.TrimUpDownType = DevicesLiquidAdvancedModel.TrimUpDownType;
                            }
                        }
                        // ML/min trim type. The trim is expressed as a percent of the target rate
                        // before sending.
                        if (DevicesLiquidAdvancedModel.TrimUpDownType == E_TrimUpDownType.Also_ML_Min
                            && (!(!SentFlowControlModeAndSwath && LastDevicesLiquidAdvancedModel.TrimUpDownType == DevicesLiquidAdvancedModel.TrimUpDownType)
                               || LastDevicesLiquidAdvancedModel.TrimUpDnPercent.Value != ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value / DevicesLiquidAdvancedModel.TrimUpDnValue.Value * 100)
                            )
                        {
                            if (!_canMessageService.GeneralSetTrimPercentPrimaryProfile.Started)
                            {
                                // TrimUpDnValue / target × 100 × 1000. For example, a trim of 0.5
                                // with a target of 5 gives 0.5 / 5 × 100 × 1000 = 10000.
                                CurrentStatus.DoActions.CAN_GeneralTrimUpDnPercent.SetActionNeeded((int)(DevicesLiquidAdvancedModel.TrimUpDnValue.Value / ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value * 100 * 1000)); //signed
                                LastDevicesLiquidAdvancedModel.TrimUpDnPercent.Value = ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value / DevicesLiquidAdvancedModel.TrimUpDnValue.Value * 100;
                                LastDevicesLiquidAdvancedModel.TrimUpDownType = DevicesLiquidAdvancedModel.TrimUpDownType;
                            }
                        }

                        //0.0 - 255.99   AppModule handles the ML/s to swath characteristics, equipment/tank models, etc.
                        if (SentFlowControlModeAndSwath || _lastPatternSwathSwathModel.LiquidSwathWidth.Value != GetActualSwathWidth(false).Value)
                        {
                            CurrentStatus.DoActions.CAN_FlowControlSetSwathWidth.SetActionNeeded((uint)(GetActualSwathWidth(false).Value * 100));
                            _lastPatternSwathSwathModel.LiquidSwathWidth.Value = GetActualSwathWidth(false).Value;
                        }
                        // Sent when the op mode was just sent, the flow switch input changed,
                        // SetRunStatus is raised, or MoveValueOnTurns changed.
                        if ((!(!SentFlowControlModeAndSwath && _lastDevicesLiquidAccessoriesModel.FlowSwitchInput == DevicesLiquidAccessoriesModel.FlowSwitchInput && !CurrentStatus.IntelliFlowStatus.SetRunStatus)
                            || (LastDevicesLiquidAdvancedModel.MoveValueOnTurns != DevicesLiquidAdvancedModel.MoveValueOnTurns)))
                        {
                            // SetRunStatus works as a one-shot request. It is cleared here so a
                            // raised flag triggers exactly one direct command.
                            CurrentStatus.IntelliFlowStatus.SetRunStatus = false;
                            // This goes straight to _canMessageService rather than through
                            // DoActions. The third argument is whether the flow switch is attached
                            // to liquid, and the fourth is 4 or 5 depending on MoveValueOnTurns.
                            _canMessageService.FlowControlSetPrimaryDirectLiquidCommands(true, false, DevicesLiquidAccessoriesModel.FlowSwitchInput == E_FlowSwitchRequirements.AttachedToLiquid, (DevicesLiquidAdvancedModel.MoveValueOnTurns ? (byte)4 : (byte)5), -1);
                            LastDevicesLiquidAdvancedModel.MoveValueOnTurns = DevicesLiquidAdvancedModel.MoveValueOnTurns;
                            _lastDevicesLiquidAccessoriesModel.FlowSwitchInput = DevicesLiquidAccessoriesModel.FlowSwitchInput;
                        }
                        SentFlowControlModeAndSwath = false;
                    }
                    else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                    {
                        // In dry gate mode the primary target rate and AR gate data profiles are
                        // stopped.
                        _canMessageService.GeneralSetPrimaryTargetApplicationRateProfile.Disable();
                        _canMessageService.ARGateDataProfile.Disable();
                        if (CurrentStatus.TLElectricGateStatus.NonDryTLEGState == E_NonDryTLEGState.ByGPS) _canMessageService.TLEGSetOpModeProfile.Disable();
                        if (CurrentStatus.TLElectricGateStatus.NonDryTLEGState == E_NonDryTLEGState.ByGPS) _canMessageService.TLEGSetSoftLatchedPositionsProfile.Disable();
                        if (!CurrentStatus.IntelliFlowStatus.DryCalMode)
                        {
                            // Normal op mode (byte 2) is resent when the flow mode or the
                            // calibration step changes. The step is sent as the second byte.
                            if (_lastFlowControlModel.FlowMode != ApplicationFlowControlModel.FlowMode || _lastCalStep != CurrentStatus.IntelliFlowStatus.CalStep)
                            {
                                SentFlowControlModeAndSwath = true;
                                CurrentStatus.DoActions.CAN_FlowControlDrySetOpModeAndDevices.SetActionNeeded(new byte[] { 2, (byte)CurrentStatus.IntelliFlowStatus.CalStep });  //Normal Mode of flow control, no cal
                                _lastFlowControlModel.FlowMode = ApplicationFlowControlModel.FlowMode;
                                _lastCalStep = CurrentStatus.IntelliFlowStatus.CalStep;
                            }
                            // For Targeting_Rate or Targeting_Speed this stays 0. The half-rate
                            // formula gives Math.Round(0.25) = 0.
                            int targetGateLevelToLightbar = 0; //set -2 ARIC off, 0 fully closed, or open, which ever is less
                            if (ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Targeting_Rate
                                || ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Targeting_Speed)
                            { //wet or speed
                                if (CurrentStatus.DryHalfRate)
                                {
                                    // (x + 0.5) / 2 always has a fraction of .25 or .75 for an
                                    // integer x, so Math.Round never meets a midpoint tie here.
                                    targetGateLevelToLightbar = (int)Math.Round((targetGateLevelToLightbar + 0.5) / 2, 0);
                                }
                            }
                            else if (ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AirRepairGate)
                            { //gate area
                                // Integer division drops the odd remainder. For example, a VR
                                // target level of 13 gives 6, and half rate then gives
                                // Math.Round(3.25) = 3. A level of 14 gives 7, then
                                // Math.Round(3.75) = 4.
                                targetGateLevelToLightbar = CurrentStatus.CurrentVRTargetLevel / 2;
                                if (CurrentStatus.DryHalfRate)
                                {
                                    targetGateLevelToLightbar = (int)Math.Round((targetGateLevelToLightbar + 0.5) / 2, 0);
                                }
                            }

                            //Send the values to the lightbar.  New status to compare
                            if (CurrentStatus.LastCurrentGateLevelToLightbar != GetDryGateLevelSixteenthFromEncoder()
                                || CurrentStatus.LastTargetGateLevelToLightbar != targetGateLevelToLightbar
                                || CurrentStatus.LastManualTrimToLightbar != CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps
                                )
                            {
                                CurrentStatus.LastCurrentGateLevelToLightbar = GetDryGateLevelSixteenthFromEncoder();
                                CurrentStatus.LastTargetGateLevelToLightbar = targetGateLevelToLightbar;
                                // The stored manual trim is half of ManualTrimSteps (integer
                                // division), and that halved value is what gets added to the
                                // target below.
                                CurrentStatus.LastManualTrimToLightbar = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2;
                                byte targetGateLevel, currentGateLevel;
                                // -1 and -2 map to the reserved bytes 255 and 254; any other level
                                // is cast directly to a byte.
                                switch (CurrentStatus.LastCurrentGateLevelToLightbar)
                                {
                                    case -1: currentGateLevel = 255; break;
                                    case -2: currentGateLevel = 254; break;
                                    default: currentGateLevel = (byte)CurrentStatus.LastCurrentGateLevelToLightbar; break;
                                }
                                switch (CurrentStatus.LastTargetGateLevelToLightbar)
                                {
                                    case -1: targetGateLevel = 255; break;
                                    case -2: targetGateLevel = 254; break;
                                    // For a normal level the halved manual trim is added. For
                                    // example, a target of 3 with 4 trim steps sends 3 + 2 = 5.
                                    default: targetGateLevel = (byte)(CurrentStatus.LastTargetGateLevelToLightbar + CurrentStatus.LastManualTrimToLightbar); break;
                                }
                                _canMessageService.LightbarSetDryGateLevels(targetGateLevel, currentGateLevel, true);
                            }

                            // Equivalent to: op mode just sent, or the levels opening, half rate,
                            // manual trim or GPS trim changed. Nothing is queued here; the change
                            // is passed on through the two functionsToRun flags.
                            if (!(!SentFlowControlModeAndSwath
                                && LastFlowControlDryModel.LevelsOpeningThirtySeconds == CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds
                                && CurrentStatus.LastDryHalfRate == CurrentStatus.DryHalfRate
                                && CurrentStatus.IntelliFlowStatus.DryGateStatus.Last_ManualTrimSteps == CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps)
                                || CurrentStatus.IntelliFlowStatus.DryGateStatus.Last_GPSTrimSteps != CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps //sent often on GPS, no not important
                                )
                            {
                                CurrentStatus.IntelliFlowStatus.DryGateStatus.Last_GPSTrimSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                CurrentStatus.IntelliFlowStatus.DryGateStatus.Last_ManualTrimSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps;
                                CurrentStatus.LastDryHalfRate = CurrentStatus.DryHalfRate;
                                // UpdateTargetRate and the dry flow rate lightbar refresh are left
                                // for the caller to act on.
                                functionsToRun.UpdateTargetRate = true;
                                functionsToRun.RunUpdateLightbarDryFlowRate = true;
                                LastFlowControlDryModel.LevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                            }
                            if (SentFlowControlModeAndSwath
                                || _lastPatternSwathSwathModel.DryGateSwathWidth.Value != CurrentStatus.LastDryGatePreparation.SwathWidth.Value)
                            {
                                // Dry swath comes from the prepared values, not
                                // GetActualSwathWidth, and is sent in hundredths. For example,
                                // 15.25 gives 1525.
                                CurrentStatus.DoActions.CAN_FlowControlSetSwathWidth.SetActionNeeded((uint)(CurrentStatus.LastDryGatePreparation.SwathWidth.Value * 100));
                                _lastPatternSwathSwathModel.DryGateSwathWidth.Value = CurrentStatus.LastDryGatePreparation.SwathWidth.Value;
                            }

                            // Resent when the op mode was just sent, or when base speed,
                            // every-speed, steps per GPS or max GPS steps changed.
                            if (!(!SentFlowControlModeAndSwath
                                && LastFlowControlDryModel.BaseSpeed.Value == CurrentStatus.LastDryGatePreparation.BaseSpeed.Value
                                && (int)LastFlowControlDryModel.AdjustLevel == CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds
                                && (int)LastFlowControlDryModel.MaxLevel == CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds)
                                || LastFlowControlDryModel.EverySpeed.Value != CurrentStatus.LastDryGatePreparation.EverySpeed.Value
                                )
                            {
                                // Skipped while the GPS speeds profile is still started; the last
                                // copies stay old, so a later pass retries.
                                if (!_canMessageService.FlowControlSetDryGPSSpeedsMaxGateLevelsProfile.Started)
                                {
                                    // Items go in a fixed order: base speed, every-speed, steps
                                    // per GPS and max steps. The two step counts are cast to
                                    // E_FractionalsThirtySeconds.
                                    List<dynamic> Speeds = new List<dynamic>();
                                    Speeds.Add(CurrentStatus.LastDryGatePreparation.BaseSpeed.Value);
                                    Speeds.Add(CurrentStatus.LastDryGatePreparation.EverySpeed.Value);
                                    Speeds.Add((E_FractionalsThirtySeconds)(CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds));
                                    Speeds.Add((E_FractionalsThirtySeconds)(CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds));
                                    CurrentStatus.DoActions.CAN_FlowControlSetDryGPSSpeedsMaxGateLevels.SetActionNeeded(Speeds);
                                    LastFlowControlDryModel.BaseSpeed.Value = CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                    LastFlowControlDryModel.EverySpeed.Value = CurrentStatus.LastDryGatePreparation.EverySpeed.Value;
                                    LastFlowControlDryModel.AdjustLevel = (E_FractionalsThirtySeconds)CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                    LastFlowControlDryModel.MaxLevel = (E_FractionalsThirtySeconds)CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                }
                            }
                            if (SentFlowControlModeAndSwath
                                || LastFlowControlDryModel.GateTrimUpDnStepsPerSwitch != ApplicationFlowControlDryGateModel.GateTrimUpDnStepsPerSwitch)
                            {
                                CurrentStatus.DoActions.CAN_FlowControlSetDryGateTrim.SetActionNeeded(ApplicationFlowControlDryGateModel.GateTrimUpDnStepsPerSwitch);
                                LastFlowControlDryModel.GateTrimUpDnStepsPerSwitch = ApplicationFlowControlDryGateModel.GateTrimUpDnStepsPerSwitch;
                            }
                            if (SentFlowControlModeAndSwath
                                || LastFlowControlDryModel.DryOPMode != ApplicationFlowControlDryGateModel.DryOPMode
                                || LastFlowControlDryModel.DryGateControl != ApplicationFlowControlDryGateModel.DryGateControl)
                            {
                                // The whole dry gate model is passed, and only DryOPMode and
                                // DryGateControl are tracked for change detection.
                                CurrentStatus.DoActions.CAN_FlowControlSetDryGateOperationalAndTaskModes.SetActionNeeded(ApplicationFlowControlDryGateModel);
                                LastFlowControlDryModel.DryOPMode = ApplicationFlowControlDryGateModel.DryOPMode;
                                LastFlowControlDryModel.DryGateControl = ApplicationFlowControlDryGateModel.DryGateControl;
                            }
                            if (SentFlowControlModeAndSwath
                                || LastFlowControlDryModel.ReverseEncoderReading != ApplicationFlowControlDryGateModel.ReverseEncoderReading)
                            {
                                // The reverse encoder flag is tracked on its own, so toggling it
                                // sends only this action.
                                CurrentStatus.DoActions.CAN_FlowControlSetDryGateReverseEncoder.SetActionNeeded(ApplicationFlowControlDryGateModel);
                                LastFlowControlDryModel.ReverseEncoderReading = ApplicationFlowControlDryGateModel.ReverseEncoderReading;
                            }
                            if (SentFlowControlModeAndSwath
                                || LastFlowControlDryModel.DryCalState != ApplicationFlowControlDryGateModel.DryCalState)
                            {
                                // Dry calibration state changes are sent while still in normal op
                                // mode.
                                CurrentStatus.DoActions.CAN_FlowControlSetDryCalState.SetActionNeeded(ApplicationFlowControlDryGateModel);
                                LastFlowControlDryModel.DryCalState = ApplicationFlowControlDryGateModel.DryCalState;
                            }
                        }
                        else //dry cal
                        {
                            // In dry calibration mode only the ARCAL op mode (byte 3 plus cal
                            // step) is sent, and only when the mode or step changes. Swath, trim,
                            // speeds and lightbar updates are all held back.
                            if (_lastFlowControlModel.FlowMode != ApplicationFlowControlModel.FlowMode || _lastCalStep != CurrentStatus.IntelliFlowStatus.CalStep)
                            {
                                SentFlowControlModeAndSwath = true;
                                CurrentStatus.DoActions.CAN_FlowControlDrySetOpModeAndDevices.SetActionNeeded(new byte[] { 3, (byte)CurrentStatus.IntelliFlowStatus.CalStep });  //start ARCAL mode
                                _lastFlowControlModel.FlowMode = ApplicationFlowControlModel.FlowMode;
                                _lastCalStep = CurrentStatus.IntelliFlowStatus.CalStep;
                            }
                        }
                    }
                }
                else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate && ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.AirRepairGate && CurrentStatus.AirRepairGateStatus.HeartBeating)
                {
                    // The Air Repair Gate needs none of these profiles, so all four are disabled
                    // on every pass, and UpdateTargetRate is raised on every pass too.
                    _canMessageService.GeneralSetDryTargetGateLevelProfile.Disable();
                    _canMessageService.GeneralSetPrimaryTargetApplicationRateProfile.Disable();
                    _canMessageService.TLEGSetOpModeProfile.Disable();
                    _canMessageService.TLEGSetSoftLatchedPositionsProfile.Disable();
                    functionsToRun.UpdateTargetRate = true;
                }
                else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate && ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectric && CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.TaskmaticGateGPSed)
                {
                    // Only the levels opening and half rate copies are refreshed here.
                    // UpdateTargetRate is raised unconditionally again below.
                    if (LastFlowControlDryModel.LevelsOpeningThirtySeconds != CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds
                        || CurrentStatus.LastDryHalfRate != CurrentStatus.DryHalfRate)
                    {
                        functionsToRun.UpdateTargetRate = true;
                        LastFlowControlDryModel.LevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                        CurrentStatus.LastDryHalfRate = CurrentStatus.DryHalfRate;
                    }

                    //Send the values to the lightbar.  New status to compare
                    if (CurrentStatus.LastCurrentGateLevelToLightbar != GetElectricDryGateLevelThirtySecondFromEncoder()
                        || CurrentStatus.LastTargetGateLevelToLightbar != CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds + CurrentStatus.TLElectricGateStatus.ManualTrimSteps
                        || CurrentStatus.LastManualTrimToLightbar != CurrentStatus.TLElectricGateStatus.ManualTrimSteps
                        )
                    {
                        CurrentStatus.LastCurrentGateLevelToLightbar = GetElectricDryGateLevelThirtySecondFromEncoder();
                        // The stored target excludes the manual trim, and the stored trim is
                        // ManualTrimSteps added to itself.
                        CurrentStatus.LastTargetGateLevelToLightbar = CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds;
                        CurrentStatus.LastManualTrimToLightbar = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.TLElectricGateStatus.ManualTrimSteps;
                        byte targetGateLevel, currentGateLevel;
                        switch (CurrentStatus.LastCurrentGateLevelToLightbar)
                        {
                            case -1: currentGateLevel = 255; break;
                            case -2: currentGateLevel = 254; break;
                            default: currentGateLevel = (byte)CurrentStatus.LastCurrentGateLevelToLightbar; break;
                        }
                        switch (CurrentStatus.LastTargetGateLevelToLightbar)
                        {
                            case -1: targetGateLevel = 255; break;
                            case -2: targetGateLevel = 254; break;
                            // A zero target stays 0, so a closed target is never shifted open by
                            // trim. For example, a pre-GPS level of 10 with 2 trim steps sends 12,
                            // but a level of 0 with 2 steps sends 0.
                            case 0: targetGateLevel = 0; break;
                            default: targetGateLevel = (byte)(CurrentStatus.LastTargetGateLevelToLightbar + CurrentStatus.TLElectricGateStatus.ManualTrimSteps); break;
                        }
                        _canMessageService.LightbarSetDryGateLevels(targetGateLevel, currentGateLevel, true);
                    }

                    // Rate, dry target and AR data profiles are disabled on every pass while this
                    // branch runs.
                    _canMessageService.GeneralSetPrimaryTargetApplicationRateProfile.Disable();
                    _canMessageService.GeneralSetDryTargetGateLevelProfile.Disable();
                    _canMessageService.ARGateDataProfile.Disable();
                    functionsToRun.UpdateTargetRate = true;
                }
            }
            else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
            {
                // Dry metered mode applies the same ByGPS-only TLEG disabling as liquid.
                if (CurrentStatus.TLElectricGateStatus.NonDryTLEGState == E_NonDryTLEGState.ByGPS) _canMessageService.TLEGSetOpModeProfile.Disable();
                if (CurrentStatus.TLElectricGateStatus.NonDryTLEGState == E_NonDryTLEGState.ByGPS) _canMessageService.TLEGSetSoftLatchedPositionsProfile.Disable();
                if (ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered == E_FlowController.Meterate)
                {
                    // Only a port number from 0 to 2 leads to a voltage update and a Meterate
                    // send.
                    int port = DevicesCOMPortModel.FindCOMPortFromUser(E_PortUsers.Meterate);
                    if (port >= 0 && port <= 2)
                    { //CAN Direct port only works for Falcon now
                        if (ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered == E_FlowType.Targeting_Rate
                            || ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered == E_FlowType.Targeting_Speed)
                        { //wet or speed
                            // The voltage is recalculated or zeroed only in the On state. In any
                            // other state it keeps its last value and is still sent below.
                            if (ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.On)
                            {
                                if (CurrentStatus.FalconGateBoomFlowing)
                                {
                                    // With auto dispersal unlocked and enabled, metering follows
                                    // the polygon: inside it the voltage is calculated, outside it
                                    // is forced to 0.
                                    if (AdvancedUnlocksModel.AutoDispersalUnlocked() && ApplicationMeteredDispersalModel.AutoDispersal)
                                    {
                                        if (CurrentStatus.Polygons.InsidePoly)
                                        {
                                            CalculateMeterateVoltage();
                                        }
                                        else
                                        {
                                            CurrentStatus.CurrentMeterateVoltage.Value = 0;
                                        }
                                    }
                                    else
                                    {
                                        CalculateMeterateVoltage();
                                    }
                                }
                                else
                                {
                                    // When the Falcon gate boom isn't flowing, the voltage is
                                    // forced to 0 whatever the dispersal settings are.
                                    CurrentStatus.CurrentMeterateVoltage.Value = 0;
                                }
                            }
                            else
                            {

                            }
                        }
                        else
                        { //dry metered air repair gate and host control
                        }
                        // Queued on every pass with a port from 0 to 2, whatever the flow type or
                        // active state, so the current voltage is resent continually.
                        CurrentStatus.DoActions.CAN_SendMeterate.SetActionNeeded();
                    }
                    else
                    { //client on Meterate active state will send voltage only.
                    }
                }
                else
                { //client on Meterate active state will send voltage only.
                }
                // In dry metered mode every lightbar refresh flag below is raised on every pass,
                // including the liquid and dry gate totals.
                functionsToRun.RunUpdateLightbarDryMeteredTargetTach = true;
                functionsToRun.RunUpdateLightbarDryMeteredTargetRotor = true;
                functionsToRun.RunUpdateLightbarDryMeteredMotorVoltage = true;
                functionsToRun.RunUpdateLightbarDryMeteredActiveState = true;
                functionsToRun.RunUpdateLightbarDryFlowRate = true;
                functionsToRun.RunUpdateLightbarTargetDryGateApplicationRate = true;

                // The daily, swath, total, pattern and job counters for all three product types
                // are refreshed together.
                functionsToRun.RunUpdateLightbarDailyVolumeLiquid = true;
                functionsToRun.RunUpdateLightbarDailyWeightDryGate = true;
                functionsToRun.RunUpdateLightbarDailyWeightDryMetered = true;
                functionsToRun.RunUpdateLightbarSwathVolumeLiquid = true;
                functionsToRun.RunUpdateLightbarSwathWeightDryGate = true;
                functionsToRun.RunUpdateLightbarSwathWeightDryMetered = true;
                functionsToRun.RunUpdateLightbarTotalVolumeLiquid = true;
                functionsToRun.RunUpdateLightbarTotalWeightDryGate = true;
                functionsToRun.RunUpdateLightbarTotalWeightDryMetered = true;
                functionsToRun.RunUpdateLightbarPatternVolumeLiquid = true;
                functionsToRun.RunUpdateLightbarPatternWeightDryGate = true;
                functionsToRun.RunUpdateLightbarPatternWeightDryMetered = true;
                functionsToRun.RunUpdateLightbarJobVolumeLiquid = true;
                functionsToRun.RunUpdateLightbarJobWeightDryGate = true;
                functionsToRun.RunUpdateLightbarJobWeightDryMetered = true;
            }
            else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.Fire)
            {
                if (ApplicationFlowControlFireModel.FlowControllerFire == E_FlowController.SI_Fire_Engine_16)
                {
                    int port = DevicesCOMPortModel.FindCOMPortFromUser(E_PortUsers.FentenorFireEngineUse);
                    if (port >= 0 && port <= 2)
                    {

                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
        }
        #endregion
    }



}
