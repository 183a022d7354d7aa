/*
 * Picks the foreground brush key for one item of the flight display's top text strip. It returns
 * an error or warning brush when the live value for that item is out of range, and the default
 * foreground otherwise. A single private method switches on the item type and, for each handled
 * type, reads current device status and configured limits through MainControlService, returning
 * early as soon as a check fails. Unhandled items, and checks whose preconditions (heartbeat, flow
 * mode, controller type) are not met, fall through to the default brush. Any exception is logged
 * and also yields the default brush, and the log file is saved on every call.
 */
using System;
using System.Windows;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Private methods
        /// <summary>
        /// Returns Default_Foreground_Error, Default_Foreground_Warning or Default_Foreground; only
        /// the TLEGTemp item can produce the warning brush. Every check reads status and limits at
        /// the moment of the call, so the colour reflects the values current when it is called, and
        /// calling it again re-evaluates from fresh values.
        /// </summary>
        private E_GlobalBrush GetTopTextForegroundColor(E_ScreenInfoTopDisplay type)
        {
            // Never reassigned; it is the fallback returned when no check fires or when an
            // exception is caught.
            var brushKey = E_GlobalBrush.Default_Foreground;
            // The try wraps the whole switch so that a failing property chain or service call is
            // logged rather than propagated to the display; the caller then sees the default
            // brush.
            try
            {
                // Each case either returns an alarm brush directly or breaks, and a break means
                // the value is treated as in range.
                switch (type)
                {
                    // The gate level check runs only when all three nested conditions hold, and
                    // each guard must pass before the next is read.
                    case E_ScreenInfoTopDisplay.DryGateLevel:

                        // Any flow mode other than DRY_GATE leaves this item at the default
                        // colour.
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DRY_GATE)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.ElectricGate)
                            {
                                // Without a gate heartbeat, no encoder comparison is made and the
                                // default colour stays.
                                if (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
                                {
                                    // Encoder-derived level, read once and reused by both op-mode
                                    // branches, then compared against what the last gate
                                    // preparation expected.
                                    var result = MainControlService.GetElectricDryGateLevelThirtySecondFromEncoder();

                                    // Op modes other than Calibration and LevelOpening perform no
                                    // comparison.
                                    if (MainControlService.CurrentStatus.LastDryGatePreparation.TLEGOpMode == E_TLElectricGateOpMode.Calibration)
                                    {
                                        // During calibration the expected encoder result depends
                                        // on the latched target: -1 when the target is CLOSED, 0
                                        // otherwise. Any other value marks the item as an error.
                                        if (MainControlService.CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState == E_GateClosedPosition.CLOSED)
                                        {
                                            if (result != -1)
                                            {
                                                return E_GlobalBrush.Default_Foreground_Error;
                                            }
                                        }
                                        else
                                        {
                                            // For example, a non-closed target with a result of 3
                                            // gives the error brush, while a result of 0 keeps the
                                            // default.
                                            if (result != 0)
                                            {
                                                return E_GlobalBrush.Default_Foreground_Error;
                                            }
                                        }
                                    }
                                    else if (MainControlService.CurrentStatus.LastDryGatePreparation.TLEGOpMode == E_TLElectricGateOpMode.LevelOpening)
                                    {
                                        // The encoder result must be exactly one above the
                                        // prepared opening level. With LevelsOpeningThirtySeconds
                                        // = 6, a result of 7 is in range, while 6 or 8 gives the
                                        // error brush.
                                        if (result - 1 != MainControlService.CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds)
                                        {
                                            return E_GlobalBrush.Default_Foreground_Error;
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    // Flow-rate deviation is judged only under the conditions below; other
                    // controllers never colour this item.
                    case E_ScreenInfoTopDisplay.FlowRateLiquid:
                        // Both conditions are required: the system must be applying, and the
                        // liquid controller must be INTELLIFLOW.
                        if (MainControlService.CurrentStatus.Applying && MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.INTELLIFLOW)
                        {
                            // Only IF2 and CANIF_2G attachments are checked; other connected types
                            // keep the default colour.
                            if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF2 || MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.CANIF_2G)
                            {
                                // The currently measured primary applied rate, compared against
                                // the target rate below.
                                double previous = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryAppliedRate.Value;

                                // Fractional tolerance band taken from the configured filter
                                // tolerance; a value of 0 disables the check.
                                double val = 0;

                                // Maps each Percent_NN member to NN/100, so Percent_15 gives 0.15
                                // and Off gives 0.
                                switch (MainControlService.DevicesLiquidAdvancedModel.FilterTolerance)
                                {
                                    case E_IFLiquidFilterTolerance.Off:
                                        {
                                            val = 0;
                                            break;
                                        }
                                    case E_IFLiquidFilterTolerance.Percent_05:
                                        {
                                            val = .05;
                                            break;
                                        }
                                    case E_IFLiquidFilterTolerance.Percent_10:
                                        {
                                            val = .10;
                                            break;
                                        }
                                    case E_IFLiquidFilterTolerance.Percent_15:
                                        {
                                            val = .15;
                                            break;
                                        }
                                    case E_IFLiquidFilterTolerance.Percent_20:
                                        {
                                            val = .20;
                                            break;
                                        }
                                    case E_IFLiquidFilterTolerance.Percent_25:
                                        {
                                            val = .25;
                                            break;
                                        }
                                    case E_IFLiquidFilterTolerance.Percent_30:
                                        {
                                            val = .30;
                                            break;
                                        }
                                    case E_IFLiquidFilterTolerance.Percent_35:
                                        {
                                            val = .35;
                                            break;
                                        }
                                    case E_IFLiquidFilterTolerance.Percent_40:
                                        {
                                            val = .40;
                                            break;
                                        }
                                    case E_IFLiquidFilterTolerance.Percent_45:
                                        {
                                            val = .45;
                                            break;
                                        }
                                    case E_IFLiquidFilterTolerance.Percent_50:
                                        {
                                            val = .50;
                                            break;
                                        }
                                    default:
                                        {
                                            // An unmapped tolerance asserts in debug builds. In
                                            // release builds val stays 0, so the rate check below
                                            // is skipped.
                                            System.Diagnostics.Debug.Assert(false);
                                            break;
                                        }
                                }

                                // Seconds since StartPaintTime, with UtcNow shifted by UTCOffset
                                // into the same time base. For example, painting that started 12 s
                                // ago gives elapsed = 12.
                                var elapsed = (DateTime.UtcNow + CurrentStatus.UTCOffset - this.MainControlService.CurrentStatus.StartPaintTime).TotalSeconds;

                                // No deviation is reported until the configured holdoff has
                                // passed, so rate swings right after painting starts keep the
                                // default colour.
                                if (elapsed > MainControlService.DevicesLiquidAdvancedModel.FilterToleranceHoldoff.Value && val > 0)
                                {
                                    // Out of range means outside target × (1 ± val). A target of
                                    // 10 with val 0.10 gives a band of 9 to 11, so a measured 11.5
                                    // or 8.9 is an error, while exactly 11 or 9 is not. The target
                                    // rate is requested once for each bound.
                                    if (previous > MainControlService.LiquidApplicationRate(true).Value * (1 + val) || previous < MainControlService.LiquidApplicationRate(true).Value * (1 - val))
                                    {
                                        return E_GlobalBrush.Default_Foreground_Error;
                                    }
                                }
                            }
                        }
                        break;

                    // Compares the laser height against the active flow mode's configured
                    // application height ± tolerance.
                    case E_ScreenInfoTopDisplay.TargetApplicationHeight:

                        // Both limits start unbounded. They stay unbounded when the mode's
                        // tolerance is 0 or less, or when the flow mode is none of the five
                        // listed, which leaves only the reading-validity test below.
                        double upperLimit = double.MaxValue;

                        double lowerLimit = double.MinValue;

                        // Only the model matching the current flow mode supplies limits; the other
                        // models' settings are ignored.
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.LIQUID:

                                // For example, ApplicationHeight 30 with tolerance 5 gives limits
                                // 25 and 35.
                                if (MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeightTolerance.Value > 0)
                                {
                                    upperLimit = MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeight.Value + MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeightTolerance.Value;

                                    lowerLimit = MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeight.Value - MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeightTolerance.Value;
                                }

                                break;

                            // Same limit rule, using the LiquidDual model's height and tolerance.
                            case E_FlowMode.LiquidDual:

                                if (MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeightTolerance.Value > 0)
                                {
                                    upperLimit = MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeight.Value + MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeightTolerance.Value;

                                    lowerLimit = MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeight.Value - MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeightTolerance.Value;
                                }

                                break;
                            // Same limit rule, using the dry gate model.
                            case E_FlowMode.DRY_GATE:

                                if (MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeightTolerance.Value > 0)
                                {
                                    upperLimit = MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeight.Value + MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeightTolerance.Value;

                                    lowerLimit = MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeight.Value - MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeightTolerance.Value;
                                }

                                break;
                            // Same limit rule, using the dry metered model.
                            case E_FlowMode.DryMetered:

                                if (MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeightTolerance.Value > 0)
                                {
                                    upperLimit = MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeight.Value + MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeightTolerance.Value;

                                    lowerLimit = MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeight.Value - MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeightTolerance.Value;
                                }

                                break;
                            // Same limit rule, using the fire activation model.
                            case E_FlowMode.FIRE_ACTIVATION:

                                if (MainControlService.ApplicationFlowControlFireModel.ApplicationHeightTolerance.Value > 0)
                                {
                                    upperLimit = MainControlService.ApplicationFlowControlFireModel.ApplicationHeight.Value + MainControlService.ApplicationFlowControlFireModel.ApplicationHeightTolerance.Value;

                                    lowerLimit = MainControlService.ApplicationFlowControlFireModel.ApplicationHeight.Value - MainControlService.ApplicationFlowControlFireModel.ApplicationHeightTolerance.Value;
                                }

                                break;
                        }

                        // Only Item1 of the returned tuple is used here, as the flag that decides
                        // whether a height can be compared. The compared value is read directly
                        // from AgLaserData.
                        var agL = MainControlService.GetDisplayAgLaserHeight(false, true);

                        if (agL.Item1)
                        {
                            // The limits are exclusive: with limits 25 to 35, readings of exactly
                            // 25 or 35 keep the default colour.
                            if (MainControlService.CurrentStatus.AgLaserData.AgLaserResult.Value > upperLimit ||
                                MainControlService.CurrentStatus.AgLaserData.AgLaserResult.Value < lowerLimit)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }
                        else
                        {
                            // When the flag is false, the item is shown as an error whatever the
                            // limits, including when no tolerance is configured.
                            return E_GlobalBrush.Default_Foreground_Error;
                        }

                        break;

                    // Applies only while the AIMMS data reports a heartbeat; without one, the
                    // default colour stays.
                    case E_ScreenInfoTopDisplay.AIMMSAOAPressureDifferential:

                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            // The magnitude is compared, so -4 and 4 both exceed a maximum of 3,
                            // while exactly 3 does not.
                            if (Math.Abs(MainControlService.CurrentStatus.AIMMSData.AOAPressureDifferential.Value) > MainControlService.DevicesAIMMSModel.MaxAOAPressureDifferential.Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    // Same rule as the angle-of-attack item, applied to the sideslip differential
                    // and its own maximum.
                    case E_ScreenInfoTopDisplay.AIMMSSideslipDifferential:

                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            if (Math.Abs(MainControlService.CurrentStatus.AIMMSData.SideSlipDifferential.Value) > MainControlService.DevicesAIMMSModel.MaxSideSlipDifferential.Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;

                    // Micronair_1 to Micronair_10 share one rule and differ only in the atomizer
                    // index: Micronair_n reads AtomizerData[n - 1].
                    case E_ScreenInfoTopDisplay.Micronair_1:

                        // Atomizer RPM is judged only in a liquid flow mode.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            // The && order matters, because ActiveBoom() is called only after
                            // HasBoom() returns true. The RPM is checked only for an OPT_ATOMIZER
                            // boom, and a value strictly above the boom's MaxRPM gives the error
                            // brush.
                            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.OPT_ATOMIZER &&
                                MainControlService.CurrentStatus.MicronairData.AtomizerData[0].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    // Same check as Micronair_1, on AtomizerData[1].
                    case E_ScreenInfoTopDisplay.Micronair_2:

                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.OPT_ATOMIZER &&
                                MainControlService.CurrentStatus.MicronairData.AtomizerData[1].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    case E_ScreenInfoTopDisplay.Micronair_3:

                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.OPT_ATOMIZER &&
                                MainControlService.CurrentStatus.MicronairData.AtomizerData[2].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    case E_ScreenInfoTopDisplay.Micronair_4:

                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.OPT_ATOMIZER &&
                                MainControlService.CurrentStatus.MicronairData.AtomizerData[3].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    case E_ScreenInfoTopDisplay.Micronair_5:

                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.OPT_ATOMIZER &&
                                MainControlService.CurrentStatus.MicronairData.AtomizerData[4].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    case E_ScreenInfoTopDisplay.Micronair_6:

                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.OPT_ATOMIZER &&
                                MainControlService.CurrentStatus.MicronairData.AtomizerData[5].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    case E_ScreenInfoTopDisplay.Micronair_7:

                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.OPT_ATOMIZER &&
                                MainControlService.CurrentStatus.MicronairData.AtomizerData[6].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    case E_ScreenInfoTopDisplay.Micronair_8:

                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.OPT_ATOMIZER &&
                                MainControlService.CurrentStatus.MicronairData.AtomizerData[7].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    case E_ScreenInfoTopDisplay.Micronair_9:

                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.OPT_ATOMIZER &&
                                MainControlService.CurrentStatus.MicronairData.AtomizerData[8].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    case E_ScreenInfoTopDisplay.Micronair_10:

                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.OPT_ATOMIZER &&
                                MainControlService.CurrentStatus.MicronairData.AtomizerData[9].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                        }

                        break;
                    // The temperature thresholds apply only while the gate heartbeat is present.
                    case E_ScreenInfoTopDisplay.TLEGTemp:
                        if (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
                        {
                            // The higher threshold must be tested first, or a value above 65 would
                            // match the > 55 test and show only a warning. So 70 gives the error
                            // brush, 65 or 60 give the warning brush, and 55 or below keep the
                            // default.
                            if (MainControlService.CurrentStatus.TLElectricGateStatus.Temperature.Value > 65)
                            {
                                return E_GlobalBrush.Default_Foreground_Error;
                            }
                            else if (MainControlService.CurrentStatus.TLElectricGateStatus.Temperature.Value > 55)
                            {
                                return E_GlobalBrush.Default_Foreground_Warning;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log line carries the current time, in the same UTCOffset-adjusted base, and
                // CODE_FILE. The error message embeds that line followed by the full exception
                // text.
                LoggingService.LogMessage = string.Format("{0} : Failed  : GetButtonForegroundColor [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", LoggingService.LogMessage, ex.ToString());
            }
            finally
            {
                // Runs on every call, including successful ones and early returns from inside the
                // switch.
                LoggingService.SaveLogFile();
            }

            // Reached after any break or after a caught exception, and here always returns the
            // default foreground.
            return brushKey;
        }
        #endregion
    }
}
