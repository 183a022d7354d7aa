/*
 * Chooses the foreground brush for the flight display's left-side info buttons by checking live
 * readings from MainControlService against configured limits. A single private method switches on
 * the button type and runs that button's check. It returns red when a reading is out of bounds,
 * orange for the warm band of the gate temperature, and the dark text brush otherwise. It only
 * reads the shared service state. Its only side effect is logging: an exception during a check is
 * logged and the default brush is returned, and the log file is saved on every call.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Enums;
using Fentenor.Model;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        private const Int32 CAPTURE_INT_COUNT = 10;

        /// <summary>
        /// Name written into the failure log entry so the message shows which source file raised
        /// it.
        /// </summary>
        private const String CODE_FILE = "FlightDisplayViewModel.cs";

        /// <summary>
        /// Returns the brush for one button type. Most cases end in a return of an alert brush or
        /// fall through to break, which leads to the DarkText default. Every check sits inside one
        /// try, so any exception thrown while reading service state skips the rest of the check and
        /// yields the default brush. Because of the finally block, the log file is saved on every
        /// call, including early alert returns.
        /// </summary>
        private Brush GetLeftButtonForegroundColor(E_ScreenInfoLeftButtons type)
        {
            //Default
            var foreground = GlobalBrushes.DarkText;

            // One try covers the whole switch so any failure in any case falls back to the default
            // brush after logging.
            try
            {
                switch (type)
                {
                    case E_ScreenInfoLeftButtons.TargetApplicationHeightBtn:
                        // The gate-height check only applies in dry-gate flow mode with the TLC
                        // controller and a heartbeating gate. In every other state this case
                        // breaks to the default brush.
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DRY_GATE)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLC)
                            {
                                if (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
                                {
                                    // Encoder level read once and reused by both operating-mode
                                    // checks below.
                                    var levels = MainControlService.GetElectricDryGateLevelThirtySecondFromEncoder();

                                    // In calibration mode the expected encoder level depends on
                                    // the latched state set by the last preparation. Latched
                                    // expects -1 and anything else expects 0. Any other level
                                    // turns the button red.
                                    if (MainControlService.CurrentStatus.LastDryGatePreparation.TLEGOpMode == E_TLElectricGateOpMode.Calibration)
                                    {
                                        if (MainControlService.CurrentStatus.LastDryGatePreparation.TLEGTargetLatchedState == E_GateClosedPosition.Latched)
                                        {
                                            if (levels != -1)
                                            {
                                                return GlobalBrushes.Red;
                                            }
                                        }
                                        else
                                        {
                                            if (levels != 0)
                                            {
                                                return GlobalBrushes.Red;
                                            }
                                        }
                                    }
                                    else if (MainControlService.CurrentStatus.LastDryGatePreparation.TLEGOpMode == E_TLElectricGateOpMode.STATIC)
                                    {
                                        // In static mode the encoder level minus one must match
                                        // the prepared opening. Example: with
                                        // LevelsOpeningThirtySeconds 12, an encoder level of 13
                                        // gives 12, which matches, so the default brush is kept.
                                        // An encoder level of 12 gives 11, which does not match,
                                        // so the button is red.
                                        if (levels - 1 != MainControlService.CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds)
                                        {
                                            return GlobalBrushes.Red;
                                        }
                                    }
                                }
                            }
                            else if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.MD4200)
                            {
                                if (MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
                                {
                                }
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.ApplicationRateLiquid:

                        // The rate check runs only while applying, with the MD4400 liquid
                        // controller and one of the two listed CAN flow-controller types attached.
                        if (MainControlService.CurrentStatus.Applying == true)
                        {
                            if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.MD4400)
                            {
                                if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.INTELLI_FLOW_ONE ||
                                    MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF2)
                                {
                                    // The elapsed time since StartPaintTime is computed on the
                                    // same offset-adjusted clock used for log timestamps. No alert
                                    // is raised until it exceeds the configured holdoff in
                                    // seconds, which keeps the rate from flagging right after
                                    // application starts.
                                    if ((DateTime.UtcNow + CurrentStatus.UTCOffset - MainControlService.CurrentStatus.StartPaintTime).TotalSeconds > MainControlService.DevicesLiquidAdvancedModel.FilterToleranceHoldoff.Value)
                                    {
                                        //Alert rate is not within tolerance - if current application rate is outside the tolerance level.
                                        Double tolerance = 0.0;

                                        // Maps the tolerance setting to a fraction. Off, and any
                                        // value not listed here, leave the fraction at 0.0, which
                                        // disables the rate check below.
                                        switch (MainControlService.DevicesLiquidAdvancedModel.FilterTolerance)
                                        {
                                            case E_IFLiquidFilterTolerance.Off: tolerance = 0.0; break;
                                            case E_IFLiquidFilterTolerance.Percent_05: tolerance = 0.05; break;
                                            case E_IFLiquidFilterTolerance.Percent_10: tolerance = 0.1; break;
                                            case E_IFLiquidFilterTolerance.Percent_15: tolerance = 0.15; break;
                                            case E_IFLiquidFilterTolerance.Percent_20: tolerance = 0.2; break;
                                            case E_IFLiquidFilterTolerance.Percent_25: tolerance = 0.25; break;
                                            case E_IFLiquidFilterTolerance.Percent_30: tolerance = 0.3; break;
                                            case E_IFLiquidFilterTolerance.Percent_35: tolerance = 0.35; break;
                                            case E_IFLiquidFilterTolerance.Percent_40: tolerance = 0.4; break;
                                            case E_IFLiquidFilterTolerance.Percent_45: tolerance = 0.45; break;
                                            case E_IFLiquidFilterTolerance.Percent_50: tolerance = 0.5; break;
                                        };
                                        if (tolerance > 0.0)
                                        {
                                            // Both bounds are tested against the same applied
                                            // rate. The check therefore asks whether that one
                                            // reading lies outside the target times (1 ±
                                            // tolerance).
                                            Double currentToleranceMax = (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryAppliedRate.Value);
                                            Double currentToleranceMin = (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryAppliedRate.Value);

                                            // Example: a target of 10.0 with Percent_10 gives a
                                            // band from 9.0 to 11.0. An applied rate of 11.5 or
                                            // 8.5 is red, while 10.8 keeps the default brush.
                                            if (currentToleranceMax > MainControlService.LiquidApplicationRate(true).Value * (1.0 + tolerance) ||
                                                currentToleranceMin < MainControlService.LiquidApplicationRate(true).Value * (1.0 - tolerance))
                                            {
                                                return GlobalBrushes.Red;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.GPSMSLAltitude:
                        // With the extreme double values as bounds, no real reading can fall
                        // outside. Every flow mode without a positive height tolerance, and the
                        // default case, therefore cannot trigger the range alert.
                        Double maxHeight = Double.MaxValue;
                        Double minHeight = Double.MinValue;

                        // Each flow mode reads its own model's ApplicationHeight and
                        // ApplicationHeightTolerance. The band is height ± tolerance, for example
                        // 3.0 ± 1.0 gives 2.0 to 4.0.
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.LIQUID_METERED:
                                if (MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeightTolerance.Value > 0)
                                {
                                    maxHeight = MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeight.Value + MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeightTolerance.Value;
                                    minHeight = MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeight.Value - MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeightTolerance.Value;
                                }

                                break;

                            case E_FlowMode.LiquidDual:
                                if (MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeightTolerance.Value > 0)
                                {
                                    maxHeight = MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeight.Value + MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeightTolerance.Value;
                                    minHeight = MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeight.Value - MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeightTolerance.Value;
                                }
                                break;

                            case E_FlowMode.DRY_GATE:
                                if (MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeightTolerance.Value > 0)
                                {
                                    maxHeight = MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeight.Value + MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeightTolerance.Value;
                                    minHeight = MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeight.Value - MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeightTolerance.Value;
                                }
                                break;

                            case E_FlowMode.DryMetered:
                                if (MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeightTolerance.Value > 0)
                                {
                                    maxHeight = MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeight.Value + MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeightTolerance.Value;
                                    minHeight = MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeight.Value - MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeightTolerance.Value;
                                }
                                break;

                            case E_FlowMode.Fire:
                                if (MainControlService.ApplicationFlowControlFireModel.ApplicationHeightTolerance.Value > 0)
                                {
                                    maxHeight = MainControlService.ApplicationFlowControlFireModel.ApplicationHeight.Value + MainControlService.ApplicationFlowControlFireModel.ApplicationHeightTolerance.Value;
                                    minHeight = MainControlService.ApplicationFlowControlFireModel.ApplicationHeight.Value - MainControlService.ApplicationFlowControlFireModel.ApplicationHeightTolerance.Value;
                                }
                                break;

                            default:
                                break;
                        }

                        //Check the gauge.
                        var value = MainControlService.GetDisplayAgLaserHeight(false, true);

                        // With && binding before ||, this test together with the else-if below
                        // turns the button red whenever the first item of the returned tuple is
                        // false, or when AgLaserResult lies above maxHeight or below minHeight.
                        // Only a true flag with an in-band reading keeps the default brush. The
                        // value tested is AgLaserResult from CurrentStatus, not the tuple's other
                        // item.
                        if (value.Item1 && MainControlService.CurrentStatus.AgLaserData.AgLaserResult.Value > maxHeight || MainControlService.CurrentStatus.AgLaserData.AgLaserResult.Value < minHeight)
                        {
                            //Flash red
                            return GlobalBrushes.Red;
                        }
                        else if (!value.Item1)
                        {
                            //Flash red
                            return GlobalBrushes.Red;
                        }
                        break;

                    case E_ScreenInfoLeftButtons.Micronair_1:
                        // Each Micronair case uses the same three-part gate: a liquid flow mode, a
                        // boom present, and dynamic control on the active boom. The && chain
                        // short-circuits, so ActiveBoom is only called after HasBoom returns true.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() == true && MainControlService.DevicesBoomsModel.HasBoom() == true && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.DYNAMIC)
                        {
                            // Micronair_1 reads atomizer index 0, and each later button reads the
                            // next index, up to Micronair_10 at index 9. A reading strictly above
                            // the active boom's MaxRPM is red, and a reading equal to it is not.
                            if (MainControlService.CurrentStatus.MicronairData.AtomizerData[0].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return GlobalBrushes.Red;
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.Micronair_2:
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() == true && MainControlService.DevicesBoomsModel.HasBoom() == true && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.DYNAMIC)
                        {
                            // Index 1, otherwise identical to the first atomizer check. If the
                            // atomizer data holds fewer entries than the index, the resulting
                            // exception is caught, logged, and the default brush is returned.
                            if (MainControlService.CurrentStatus.MicronairData.AtomizerData[1].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return GlobalBrushes.Red;
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.Micronair_3:
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() == true && MainControlService.DevicesBoomsModel.HasBoom() == true && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.DYNAMIC)
                        {
                            if (MainControlService.CurrentStatus.MicronairData.AtomizerData[2].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return GlobalBrushes.Red;
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.Micronair_4:
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() == true && MainControlService.DevicesBoomsModel.HasBoom() == true && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.DYNAMIC)
                        {
                            if (MainControlService.CurrentStatus.MicronairData.AtomizerData[3].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return GlobalBrushes.Red;
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.Micronair_5:
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() == true && MainControlService.DevicesBoomsModel.HasBoom() == true && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.DYNAMIC)
                        {
                            if (MainControlService.CurrentStatus.MicronairData.AtomizerData[4].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return GlobalBrushes.Red;
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.Micronair_6:
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() == true && MainControlService.DevicesBoomsModel.HasBoom() == true && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.DYNAMIC)
                        {

                            if (MainControlService.CurrentStatus.MicronairData.AtomizerData[5].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return GlobalBrushes.Red;
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.Micronair_7:
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() == true && MainControlService.DevicesBoomsModel.HasBoom() == true && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.DYNAMIC)
                        {
                            if (MainControlService.CurrentStatus.MicronairData.AtomizerData[6].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return GlobalBrushes.Red;
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.Micronair_8:
                        {
                            // The braces around this case only scope the block. The check itself
                            // matches the other atomizer cases, here at index 7.
                            if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() == true && MainControlService.DevicesBoomsModel.HasBoom() == true && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.DYNAMIC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.AtomizerData[7].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                                {
                                    return GlobalBrushes.Red;
                                }
                            }
                            break;
                        }

                    case E_ScreenInfoLeftButtons.Micronair_9:
                        {
                            // Same atomizer check at index 8, wrapped in a scoping block like the
                            // case above.
                            if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() == true && MainControlService.DevicesBoomsModel.HasBoom() == true && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.DYNAMIC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.AtomizerData[8].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                                {
                                    return GlobalBrushes.Red;
                                }
                            }
                            break;
                        }

                    case E_ScreenInfoLeftButtons.Micronair_10:
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() == true && MainControlService.DevicesBoomsModel.HasBoom() == true && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.DYNAMIC)
                        {
                            // Last atomizer check, at index 9.
                            if (MainControlService.CurrentStatus.MicronairData.AtomizerData[9].Value > MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().Value)
                            {
                                return GlobalBrushes.Red;
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.AIMMSTrueAirSpeed:
                        // AIMMS limits are checked only while AIMMS is heartbeating. Without a
                        // heartbeat this case returns the default brush rather than an alert.
                        if(MainControlService.CurrentStatus.AIMMSData.HeartBeating() == true)
                        {
                            // The absolute value makes the limit symmetric. Example: with a
                            // maximum of 5, a differential of -6 has magnitude 6, which exceeds 5,
                            // so the button is red. A differential of 4.9 keeps the default brush.
                            if (Math.Abs(MainControlService.CurrentStatus.AIMMSData.AOAPressureDifferential.Value) > MainControlService.DevicesAIMMSModel.MaxAOAPressureDifferential.Value)
                            {
                                return GlobalBrushes.Red;
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.AIMMSSideslipDifferential:
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating() == true)
                        {
                            // Same symmetric test as the airspeed case, applied to the sideslip
                            // differential and its own configured maximum.
                            if (Math.Abs(MainControlService.CurrentStatus.AIMMSData.SideSlipDifferential.Value) > MainControlService.DevicesAIMMSModel.MaxSideSlipDifferential.Value)
                            {
                                return GlobalBrushes.Red;
                            }
                        }
                        break;

                    case E_ScreenInfoLeftButtons.TLEGTemp:
                        // Temperature is only judged while the gate is heartbeating. Otherwise
                        // this case falls through to the default brush.
                        if (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
                        {
                            // The higher threshold must be tested first, or every reading above 65
                            // would also satisfy the 55 test and show orange. Both tests are
                            // strict. Examples: 70 is red, 65 and 60 are orange, and 55 keeps the
                            // default brush.
                            if (MainControlService.CurrentStatus.TLElectricGateStatus.Temperature.Value > 65)
                            {
                                return GlobalBrushes.Red;
                            }
                            else if (MainControlService.CurrentStatus.TLElectricGateStatus.Temperature.Value > 55)
                            {
                                return GlobalBrushes.Orange;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            catch(Exception ex)
            {
                // LogMessage is set first because ErrorMessage below is built from it. The entry
                // carries the offset-adjusted time and the CODE_FILE name.
                LoggingService.LogMessage = String.Format("{0} : Failed  : GetButtonForegroundColor [{1}].",
                                                            DateTime.UtcNow + CurrentStatus.UTCOffset,
                                                            CODE_FILE);

                // Appends the full exception text, including its stack trace, to the failure line
                // just recorded.
                LoggingService.ErrorMessage = String.Format("{0} : Exception : {1}.", LoggingService.LogMessage, ex.ToString());
            }
            finally
            {
                // Runs on every exit from the try, including early returns of an alert brush, so
                // the log file is saved once per call even when nothing was logged.
                LoggingService.SaveLogFile();
            }

            // Reached when no check raised an alert, when the button type has no check, or after
            // an exception was logged. In all three cases the result is the DarkText default.
            return foreground;
        }
    }
}
