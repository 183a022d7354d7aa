/*
 * Recomputes the flow target for the active flow mode and controller, and queues outgoing CAN
 * sends or follow-up update functions only when the new target differs from the last one stored.
 * Liquid mode builds a cumulative target rate from either the spot-map polygon rate or the fixed
 * configured rate. Dry-gate mode copies values already computed into LastDryGatePreparation or
 * compares polygon targets. The `_last…` and `Last…` fields in CurrentStatus act as change
 * detectors, so repeated calls with an unchanged target queue nothing. The method only sets flags
 * in functionsToRun and runs none of those functions itself.
 */
using Fentenor.CloudAPIEngine;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.ShapefileReader;
using System.Diagnostics.Eventing.Reader;
using System.Linq;

namespace Fentenor.Plugin.Infrastructure . Services
{
    /// <summary>
    /// Used to perform tasks from the main flow controller event
    /// </summary>
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Update the target rate
        /// </summary>
        private void UpdateTargetRate(FunctionsToRun functionsToRun)
        {
            // Flow mode picks the branch; a mode that is neither Liquid nor DryGate updates no
            // target and only reaches the final tracking-data step.
            if (ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
            {
                if (ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.FalconLiquid)
                {
                    // A spot map takes its rate from the polygon under the current position; any
                    // other flow type uses the fixed configured rate.
                    if (ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.SpotMap)
                    {
                        CurrentStatus.FalconLiquidStatus.TargetRateCumulative.Value = CurrentStatus.Polygons.PMapLiquidTargetRate.Value;
                    }
                    else
                    {
                        CurrentStatus.FalconLiquidStatus.TargetRateCumulative.Value = ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value;
                    }
                    // The trim is applied on top of the base rate just assigned, so the trim never
                    // accumulates across calls. With base 100, trim value 2 and 3 steps, the
                    // target becomes 100 + 2 × 3 = 106; negative steps lower it.
                    if (DevicesLiquidControllerModel.FalconFlowTrimUpDownType == E_TrimUpDownType.FlowRateUnits)
                    {
                        CurrentStatus.FalconLiquidStatus.TargetRateCumulative.Value += DevicesLiquidControllerModel.FalconFlowTrimUpDnValue.Value * CurrentStatus.FalconLiquidStatus.ManualTrimSteps;
                    }
                    else
                    {
                        // Percentage trim scales the base rate. With base 100, 5 % per step and 2
                        // steps, the target becomes 100 × (1 + 0.05 × 2) = 110.
                        CurrentStatus.FalconLiquidStatus.TargetRateCumulative.Value *= 1d + (DevicesLiquidControllerModel.FalconFlowTrimUpDnPercent.Value / 100d) * CurrentStatus.FalconLiquidStatus.ManualTrimSteps;
                    }
                    // The comparison uses the trimmed value, so a change in trim steps alone also
                    // triggers a send.
                    if (CurrentStatus.FalconLiquidStatus._lastTargetRate != CurrentStatus.FalconLiquidStatus.TargetRateCumulative.Value)
                    {
                        CurrentStatus.DoActions.CAN_GeneralSendPrimaryTargetApplicationRate.SetActionNeeded();
                        // The stored value is updated after the send is flagged, so the next call
                        // flags again only on a further change.
                        CurrentStatus.FalconLiquidStatus._lastTargetRate = CurrentStatus.FalconLiquidStatus.TargetRateCumulative.Value;
                    }
                }
                else
                {
                    // Other liquid controllers get the untrimmed base rate.
                    if (ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.SpotMap)
                    {
                        CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Value = CurrentStatus.Polygons.PMapLiquidTargetRate.Value;
                    }
                    else
                    {
                        CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Value = ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value;
                    }
                    if (CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus._lastPrimaryTargetRate != CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Value)
                    {
                        CurrentStatus.DoActions.CAN_GeneralSendPrimaryTargetApplicationRate.SetActionNeeded();
                        CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus._lastPrimaryTargetRate = CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Value;
                    }
                }
            }
            else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
            {
                if (ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.PenMach)
                {
                    // The level prepared for the next thirty seconds becomes the current target.
                    CurrentStatus.IntelliFlowStatus.DryGateStatus.CurrentTargetLevel = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                    if (CurrentStatus.IntelliFlowStatus.DryGateStatus._lastTargetLevel != CurrentStatus.IntelliFlowStatus.DryGateStatus.CurrentTargetLevel)
                    {
                        CurrentStatus.IntelliFlowStatus.DryGateStatus._lastTargetLevel = CurrentStatus.IntelliFlowStatus.DryGateStatus.CurrentTargetLevel;
                        // The level is passed to the send action as a uint, and only when it
                        // differs from the last level sent.
                        CurrentStatus.DoActions.CAN_GeneralSendDryGateOpening.SetActionNeeded((uint)CurrentStatus.IntelliFlowStatus.DryGateStatus.CurrentTargetLevel);
                    }
                    // Only a flag is raised here; the stored base speed is not updated in this
                    // method.
                    if (CurrentStatus.LightbarStatus.LastBaseSpeed != CurrentStatus.LastDryGatePreparation.BaseSpeed.Value)
                    {
                        functionsToRun.RunUpdateLightbarDryGateBaseSpeed = true;
                    }
                }
                else if (ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.AirRepairGate)
                {
                    if (ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.SpotMap)
                    {
                        // A gate update is queued when the rate or the level differs from the last
                        // applied values. The level compared is half of PMapDryTargetLevel32; for
                        // example, 20 gives 10.
                        if (CurrentStatus.AirRepairGateStatus.LastRate != (float)CurrentStatus.Polygons.PMapDryTargetRate.Value || CurrentStatus.AirRepairGateStatus.LastLevel != CurrentStatus.Polygons.PMapDryTargetLevel32 / 2)
                        {
                            functionsToRun.RunUpdateARGate = true;
                            functionsToRun.RunUpdateLightbarTargetDryGateApplicationRate = true;
                            functionsToRun.RunUpdateLightbarDryFlowRate = true;
                        }
                    }
                    else
                    {
                        // Without a spot map the target is treated as zero, so an update is queued
                        // only while the last applied rate or level is nonzero.
                        if (CurrentStatus.AirRepairGateStatus.LastRate != 0 || CurrentStatus.AirRepairGateStatus.LastLevel != 0)
                        {
                            functionsToRun.RunUpdateARGate = true;
                            functionsToRun.RunUpdateLightbarTargetDryGateApplicationRate = true;
                            functionsToRun.RunUpdateLightbarDryFlowRate = true;
                        }
                    }
                }
                else if (ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.ElectricGate)
                {
                    // The pending calibration disarm is cleared on every pass through this branch.
                    CurrentStatus.TLElectricGateStatus.WaitingCalDisarm = false;
                    CurrentStatus.TLElectricGateStatus.TargetGateLevel = (byte)CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                    CurrentStatus.TLElectricGateStatus.GPSTrimSteps = CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                    CurrentStatus.TLElectricGateStatus.OpMode = CurrentStatus.LastDryGatePreparation.TLEGOpMode;
                    CurrentStatus.TLElectricGateStatus.TargetLatchedState = CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState;
                    // A change in target level, operating mode or latched state queues the gate
                    // update together with both lightbar updates.
                    if (CurrentStatus.TLElectricGateStatus.LastTargetGateLevel != CurrentStatus.TLElectricGateStatus.TargetGateLevel || CurrentStatus.TLElectricGateStatus.LastOpMode != CurrentStatus.TLElectricGateStatus.OpMode || CurrentStatus.TLElectricGateStatus.LastTargetLatchedState != CurrentStatus.TLElectricGateStatus.TargetLatchedState)
                    {
                        functionsToRun.RunUpdateTLElectricGate = true;
                        functionsToRun.RunUpdateLightbarTargetDryGateApplicationRate = true;
                        functionsToRun.RunUpdateLightbarDryFlowRate = true;
                    }
                    // The every-speed and base-speed lightbar checks are independent of each other
                    // and of the gate check above, so any combination of them can be flagged in
                    // one call.
                    if (CurrentStatus.LightbarStatus.LastEverySpeed != CurrentStatus.LastDryGatePreparation.EverySpeed.Value)
                    {
                        functionsToRun.RunUpdateLightbarDryGateEverySpeed = true;
                    }
                    if (CurrentStatus.LightbarStatus.LastBaseSpeed != CurrentStatus.LastDryGatePreparation.BaseSpeed.Value)
                    {
                        functionsToRun.RunUpdateLightbarDryGateBaseSpeed = true;
                    }
                }
            }
            // Flow target data is refreshed only when tracking data holds at least one entry.
            if (CurrentStatus.TrackingData.DataIndex > 0) SetFlowTargetData(false);
        }
    }
}
