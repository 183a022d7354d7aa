/*
 * Builds the text for one top info slot of the flight display from a chosen E_ScreenInfoTopDisplay
 * item. It reads live status and settings through MainControlService and looks up key-based text
 * in TranslationSource.Instance. One switch selects the item. Most cases then branch on the active
 * flow mode, on the flow controller set for that mode, and on whether the device reports a
 * heartbeat or connection. When the value does not apply, the case falls back to a dash, N/A or
 * error text. Units and precision come from the value objects' FormattedValueText, FormattedText,
 * TextLabel and ShortUnit members. An item with no case, or any exception, ends in an empty
 * string, and the log file is saved on every call.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Services;
using Fentenor.Plugin.Infrastructure.Events;
using System.Device.Location;
using System.Windows.Media;
using Prism.Events;
using Prism.Regions;
using System;
using System.Windows;
using Prism.Mvvm;
using System.Windows.Controls;
using Fentenor.Units;
using Unity;
using MapControl;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.VisualStyles;
using Fentenor.Plugin.Falcon.FlightDisplay.Views;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Returns the text of the case that matches type. Every case returns directly, so after a
        /// handled item only the finally block runs. The result is string.Empty in three
        /// situations: type has no case, reading the status throws, or the item is Logname, whose
        /// case returns an empty string. A blank label on screen can therefore mean any of the
        /// three.
        /// </summary>
        private string GetTopLabelText(E_ScreenInfoTopDisplay type)
        {
            // These receive the out arguments of FieldCurrentSwathNumberText. The plain set is
            // filled by the absolute swath-number case and the _N set by the relative case. All
            // six start at their type defaults on each call.
            E_LightBarSwathNumberHeader swathNumberHeader = default;
            int pattern = default;
            int hmn = default;
            E_LightBarSwathNumberHeader swathNumberHeader_N = default;
            int pattern_N = default;
            int hmn_N = default;

            // The whole switch sits in one try. An exception from any case is caught below, logged
            // and turned into an empty label instead of reaching the caller. Examples are an index
            // outside AtomizerData or FieldSwathLines, or a format error in string.Format.
            try
            {
                switch (type)
                {
                    // GetDisplayAgLaserHeight returns a tuple, and only its second element is
                    // shown. The two flags passed are false, then true.
                    case E_ScreenInfoTopDisplay.AgLaserHeight:
                        return MainControlService.GetDisplayAgLaserHeight(false, true).Item2;
                    case E_ScreenInfoTopDisplay.ApplicationRateTargetDry:
                        // A gate target can only come from this block in DryGate mode. The gate
                        // controller must pass FlowControllerDryGateIsTL, or no controller must be
                        // set (E_FlowController.Null) with a VariableRate flow type. Any other
                        // gate controller skips to the metered check and the fallback below.
                        if (
                            (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate) &&
                            (
                                (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL()) ||
                                (
                                    (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.Null) &&
                                    (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.VariableRate)
                                )
                            )
                        )
                        {
                            // A target of zero or less does not return here. Control drops to the
                            // metered check, which cannot match in DryGate mode, and ends at the
                            // fallback with a dash and unit. So a zero target shows the same as an
                            // unsupported controller.
                            if (MainControlService.CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value > 0.0d)
                            {
                                return "Target App: " + MainControlService.CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.FormattedValueText();
                            }
                        }

                        // The metered target needs all three conditions: DryMetered mode, the
                        // CaptureUSB controller and a meterate active state of On. Any other
                        // metered setup, for example meterate Off, ends at the generic fallback.
                        if (
                            (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered) &&
                            (MainControlService.ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered == E_FlowController.CaptureUSB) &&
                            (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.On)
                            )
                        {
                            // With meterate control On, the computed rate
                            // CalculatedApplicationRateDryMetered is shown. Otherwise the rate the
                            // user entered, UserApplicationRateDryMetered, is shown. Both use the
                            // same "Target App: " prefix.
                            if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateControl == E_MeterateControl.On)
                            {
                                return "Target App: " + MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedApplicationRateDryMetered.FormattedValueText();
                            }
                            else
                            {
                                return "Target App: " + MainControlService.ApplicationFlowControlDryMeteredModel.UserApplicationRateDryMetered.FormattedValueText();
                            }
                        }

                        // The fallback always takes its unit from the gate preparation's target,
                        // even in DryMetered or liquid modes. The unit beside the dash therefore
                        // follows the gate target's unit setting, not the active product's.
                        return TranslationSource.Instance["FlightDisplay_Text_Target"] +
                            " - " +
                            MainControlService.CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.ShortUnit;
                    // Estimated flow depends on the mode. In DryGate mode it comes from the last
                    // gate preparation; in DryMetered mode it comes from EstimatedFlowRateMeterate
                    // in CurrentStatus. While not applying, only a dash and the short unit appear,
                    // so no number is shown while product is off.
                    case E_ScreenInfoTopDisplay.DryFlowRate:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                        {
                            if (MainControlService.CurrentStatus.Applying)
                            {
                                return "Est Flow: " +
                                    MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.FormattedValueText();
                            }
                            else
                            {
                                return "Est Flow: -" +
                                    MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.ShortUnit;
                            }
                        }

                        // The metered branch mirrors the gate branch. In both, the dash directly
                        // follows "Est Flow: " and the short unit follows the dash with no space
                        // between them.
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if (MainControlService.CurrentStatus.Applying)
                            {
                                return "Est Flow: " +
                                    MainControlService.CurrentStatus.EstimatedFlowRateMeterate.FormattedValueText();
                            }
                            else
                            {
                                return "Est Flow: -" +
                                    MainControlService.CurrentStatus.EstimatedFlowRateMeterate.ShortUnit;
                            }
                        }

                        // Any other mode, such as Liquid, LiquidDual or MeteredFire, falls here.
                        // It shows the gate estimate's own TextLabel rather than "Est Flow:",
                        // followed by a spaced dash and the gate estimate's unit.
                        return MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.TextLabel +
                            " - " +
                            MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.ShortUnit;

                    // Liquid mode shows the target from GetDisplayTargetApplicationRate(true)
                    // after the translated target word. Every other mode, including LiquidDual,
                    // shows a dash and the liquid model's target unit, so the slot keeps a liquid
                    // unit even in dry modes.
                    case E_ScreenInfoTopDisplay.ApplicationRateTargetLiquid:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            return TranslationSource.Instance["FlightDisplay_Text_Target"] +
                                " " +
                                MainControlService.GetDisplayTargetApplicationRate(true);
                        }
                        else
                        {
                            return TranslationSource.Instance["FlightDisplay_Text_Target"] +
                                " - " +
                                MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.ShortUnit;
                        }
                    // The applied rate is chosen by the configured liquid controller, not by flow
                    // mode, so a liquid reading can appear while a dry mode is active. IntelliFlow
                    // and CaptureUSBNoV204 share the IntelliFlow primary status. Each formatter
                    // gets the current Applying flag and true.
                    case E_ScreenInfoTopDisplay.ApplicationRateLiquid:
                        switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                        {
                            case E_FlowController.IntelliFlow:
                            case E_FlowController.CaptureUSBNoV204:
                                return TranslationSource.Instance["FlightDisplay_Text_Applied"] +
                                    " " +
                                    MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.GetDisplayPrimaryAppliedRate(MainControlService.CurrentStatus.Applying, true);
                            case E_FlowController.LegacyIF:
                                return TranslationSource.Instance["FlightDisplay_Text_Applied"] + " " +
                                    MainControlService.CurrentStatus.LegacyIntelliFlowStatus.GetDisplayAppliedRate(MainControlService.CurrentStatus.Applying, true);
                            case E_FlowController.Falcon:
                                return TranslationSource.Instance["FlightDisplay_Text_Applied"] + " " +
                                    MainControlService.CurrentStatus.FalconLiquidStatus.GetDisplayAppliedRate(MainControlService.CurrentStatus.Applying, true);
                            // Any controller not listed, Null included, gives an empty label
                            // rather than a dash.
                            default:
                                return "";
                        }
                    // Base speed applies only to DryGate with a controller that passes
                    // FlowControllerDryGateIsTL. The value, label included, comes from
                    // FormattedText with a space separator. The fallback builds its own translated
                    // base-speed word followed by N/A.
                    case E_ScreenInfoTopDisplay.ApplicationRateDryBaseSpeed:
                        if ((MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate) &&
                            (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL()))
                        {
                            return MainControlService.CurrentStatus.LastDryGatePreparation.BaseSpeed.FormattedText(E_FormattedTextSeparators.space);
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"] + " " + TranslationSource.Instance["Global_Text_NA"];
                    // This uses the same gate and controller test as base speed. The every-speed
                    // value is printed without its label after a fixed "E-Speed: " prefix, and the
                    // fallback keeps that prefix with translated N/A.
                    case E_ScreenInfoTopDisplay.ApplicationRateDryEverySpeed:
                        if ((MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate) &&
                            (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL()))
                        {
                            return "E-Speed: " + MainControlService.CurrentStatus.LastDryGatePreparation.EverySpeed.FormattedValueText();
                        }

                        return "E-Speed: " + TranslationSource.Instance["Global_Text_NA"];
                    // Target tach RPM needs DryMetered mode, an active meterate and product
                    // applying. Both fallbacks produce the same dash-and-unit text, so a
                    // non-metered mode and a paused metered run look identical in this slot.
                    case E_ScreenInfoTopDisplay.ApplicationMeteredTargetTachRPM:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if ((MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.On) &&
                                (MainControlService.CurrentStatus.Applying))
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_TargetTach"] + " " + MainControlService.CurrentStatus.CurrentMeterateTachRPMTarget.FormattedValueText();
                            }
                            else
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_TargetTach"] + " - " + MainControlService.CurrentStatus.CurrentMeterateTachRPMTarget.ShortUnit;
                            }
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_TargetTach"] + " - " + MainControlService.CurrentStatus.CurrentMeterateTachRPMTarget.ShortUnit;
                    // The rotor RPM target follows the same three conditions and the same two
                    // fallbacks as the tach target. It reads CurrentMeterateRotorRPMTarget
                    // instead.
                    case E_ScreenInfoTopDisplay.ApplicationMeteredTargetRotorRPM:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if ((MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.On) &&
                                (MainControlService.CurrentStatus.Applying))
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_TargetRotor"] + " " + MainControlService.CurrentStatus.CurrentMeterateRotorRPMTarget.FormattedValueText();
                            }
                            else
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_TargetRotor"] + " - " + MainControlService.CurrentStatus.CurrentMeterateRotorRPMTarget.ShortUnit;
                            }
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_TargetRotor"] + " - " + MainControlService.CurrentStatus.CurrentMeterateRotorRPMTarget.ShortUnit;
                    // In metered mode with meterate active, base speed comes from
                    // GetDryMeteredBaseSpeed. When meterate is inactive, or in another mode, the
                    // dash takes its unit from the user-entered base speed. Unlike the target RPM
                    // cases, Applying is not checked, so the value shows even while product is
                    // off.
                    case E_ScreenInfoTopDisplay.ApplicationMeteredBaseSpeed:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.On)
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"] + " " + MainControlService.GetDryMeteredBaseSpeed().FormattedValueText();
                            }
                            else
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"] + " - " + MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseSpeed.ShortUnit;
                            }
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"] + " - " + MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseSpeed.ShortUnit;
                    // Every-speed follows the base-speed rules. With meterate active it uses
                    // GetDryMeteredEverySpeed; otherwise it shows a dash with the unit from
                    // UserEverySpeed.
                    case E_ScreenInfoTopDisplay.ApplicationMeteredEverySpeed:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.On)
                            {
                                return "E-Speed: " + MainControlService.GetDryMeteredEverySpeed().FormattedValueText();
                            }
                            else
                            {
                                return "E-Speed: - " + MainControlService.ApplicationFlowControlDryMeteredModel.UserEverySpeed.ShortUnit;
                            }
                        }
                        return "E-Speed: - " + MainControlService.ApplicationFlowControlDryMeteredModel.UserEverySpeed.ShortUnit;
                    // This reports only the meterate active state. On shows Automatic, any other
                    // state in DryMetered mode shows Manual, and every other mode shows N/A.
                    case E_ScreenInfoTopDisplay.ApplicationMeteredActive:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.On)
                            {
                                return TranslationSource.Instance["Global_Text_Meterate"] + " " + TranslationSource.Instance["Global_Text_Automatic"];
                            }
                            else
                            {
                                return TranslationSource.Instance["Global_Text_Meterate"] + " " + TranslationSource.Instance["Global_Text_Manual"];
                            }
                        }
                        return TranslationSource.Instance["Global_Text_Meterate"] + " " + TranslationSource.Instance["Global_Text_NA"];
                    // Motor control voltage is shown only in DryMetered mode with an active
                    // meterate. An inactive meterate shows a dash with the voltage unit, while
                    // other modes show N/A, so the two situations read differently.
                    case E_ScreenInfoTopDisplay.ApplicationMeteredMotorControlVoltage:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.On)
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_MotorControl"] + " " + MainControlService.CurrentStatus.CurrentMeterateVoltage.FormattedValueText();
                            }
                            else
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_MotorControl"] + " - " + MainControlService.CurrentStatus.CurrentMeterateVoltage.ShortUnit;
                            }
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_MotorControl"] + " " + TranslationSource.Instance["Global_Text_NA"];
                    // Totals come from RetentionItemsModel, picked by flow mode. Liquid is
                    // labelled volume, and both dry modes are labelled weight. The inner switch
                    // has no default, so LiquidDual, MeteredFire and any other mode fall out of it
                    // to the N/A line.
                    case E_ScreenInfoTopDisplay.VolumeWeightTotal:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Total Volume: " + MainControlService.RetentionItemsModel.TotalVolumeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Total Weight: " + MainControlService.RetentionItemsModel.TotalWeightDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Total Weight: " + MainControlService.RetentionItemsModel.TotalWeightDryMetered.FormattedValueText();
                        }
                        return "Total Volume/Weight: N/A";
                    // Daily totals use the same mode mapping, the same volume or weight wording
                    // and the same N/A fallthrough as the total case.
                    case E_ScreenInfoTopDisplay.VolumeWeightDaily:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Daily Volume: " + MainControlService.RetentionItemsModel.DailyVolumeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Daily Weight: " + MainControlService.RetentionItemsModel.DailyWeightDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Daily Weight: " + MainControlService.RetentionItemsModel.DailyWeightDryMetered.FormattedValueText();
                        }
                        return "Daily Volume/Weight: N/A";
                    // Pattern figures are read from CurrentStatus.Swathing rather than
                    // RetentionItemsModel. They use the same three-mode mapping and N/A
                    // fallthrough.
                    case E_ScreenInfoTopDisplay.VolumeWeightPattern:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Pattern Volume: " + MainControlService.CurrentStatus.Swathing.PatternLiquidVolume.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Pattern Weight: " + MainControlService.CurrentStatus.Swathing.PatternDryGateWeight.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Pattern Weight: " + MainControlService.CurrentStatus.Swathing.PatternDryMeteredWeight.FormattedValueText();
                        }
                        return "Pattern Volume/Weight: N/A";
                    // Job figures are read from CurrentStatus, one property per mode. LiquidDual
                    // and MeteredFire show N/A.
                    case E_ScreenInfoTopDisplay.VolumeWeightJob:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Job Volume: " + MainControlService.CurrentStatus.JobLiquidVolume.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Job Weight: " + MainControlService.CurrentStatus.JobDryGateWeight.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Job Weight: " + MainControlService.CurrentStatus.JobDryMeteredWeight.FormattedValueText();
                        }
                        return "Job Volume/Weight: N/A";
                    // Swath values cover only the current swath; the next case adds the two swaths
                    // before it.
                    case E_ScreenInfoTopDisplay.SwathVolumeWeight:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Swath Volume: " + MainControlService.CurrentStatus.SwathVolumeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Swath Weight: " + MainControlService.CurrentStatus.SwathWeightDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Swath Weight: " + MainControlService.CurrentStatus.SwathWeightDryMetered.FormattedValueText();
                        }
                        return "Swath Volume/Weight: N/A";
                    // This lists the current swath, then Minus1, then Minus2. The first two use
                    // FormattedValueOnlyText and only the last uses FormattedValueText, so the
                    // unit is printed once at the end of the row. The values are separated by
                    // single spaces.
                    case E_ScreenInfoTopDisplay.ThreeSwathVolumeWeight:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Sw Vols: " +
                                    MainControlService.CurrentStatus.SwathVolumeLiquid.FormattedValueOnlyText() + " " +
                                    MainControlService.CurrentStatus.SwathMinus1VolumeLiquid.FormattedValueOnlyText() + " " +
                                    MainControlService.CurrentStatus.SwathMinus2VolumeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Sw Wts: " +
                                    MainControlService.CurrentStatus.SwathWeightDryGate.FormattedValueOnlyText() + " " +
                                    MainControlService.CurrentStatus.SwathMinus1WeightDryGate.FormattedValueOnlyText() + " " +
                                    MainControlService.CurrentStatus.SwathMinus2WeightDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Sw Wts: " +
                                    MainControlService.CurrentStatus.SwathWeightDryMetered.FormattedValueOnlyText() + " " +
                                    MainControlService.CurrentStatus.SwathMinus1WeightDryMetered.FormattedValueOnlyText() + " " +
                                    MainControlService.CurrentStatus.SwathMinus2WeightDryMetered.FormattedValueText();
                        }
                        return "3 Swath Volume/Weight: N/A";
                    // Total area is read per mode from RetentionItemsModel. The matched modes use
                    // a fixed English prefix, while the N/A fallback builds its label from a
                    // translation key.
                    case E_ScreenInfoTopDisplay.AreaTotal:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Total Area: " + MainControlService.RetentionItemsModel.TotalAreaLiquid.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Total Area: " + MainControlService.RetentionItemsModel.TotalAreaDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Total Area: " + MainControlService.RetentionItemsModel.TotalAreaDryMetered.FormattedValueText();
                        }
                        return TranslationSource.Instance["Enum_Info_TotalArea"] + ": " + TranslationSource.Instance["Global_Text_NA"];
                    // Load area follows the same per-mode mapping. Its fallback keeps the English
                    // prefix and translates only N/A.
                    case E_ScreenInfoTopDisplay.AreaLoad:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Load Area: " + MainControlService.RetentionItemsModel.LoadAreaLiquid.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Load Area: " + MainControlService.RetentionItemsModel.LoadAreaDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Load Area: " + MainControlService.RetentionItemsModel.LoadAreaDryMetered.FormattedValueText();
                        }
                        return "Load Area: " + TranslationSource.Instance["Global_Text_NA"];
                    // Daily area is read per mode and has a translated fallback label, like total
                    // area.
                    case E_ScreenInfoTopDisplay.AreaDaily:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Daily Area: " + MainControlService.RetentionItemsModel.DailyAreaLiquid.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Daily Area: " + MainControlService.RetentionItemsModel.DailyAreaDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Daily Area: " + MainControlService.RetentionItemsModel.DailyAreaDryMetered.FormattedValueText();
                        }
                        return TranslationSource.Instance["Enum_Info_DailyArea"] + ": " + TranslationSource.Instance["Global_Text_NA"];
                    // Pattern area and job area do not depend on flow mode, so these two cases
                    // always show a value, even in MeteredFire or LiquidDual.
                    case E_ScreenInfoTopDisplay.AreaPattern:
                        return "Pattern Area: " + MainControlService.CurrentStatus.Swathing.PatternArea.FormattedValueText();
                    case E_ScreenInfoTopDisplay.AreaJob:
                        return "Job Area: " + MainControlService.CurrentStatus.JobArea.FormattedValueText();
                    // Total time is read per mode from RetentionItemsModel. It uses the same
                    // unmatched-mode fallback as total area, with a translated label and N/A.
                    case E_ScreenInfoTopDisplay.TimeTotal:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Total Time: " + MainControlService.RetentionItemsModel.TotalTimeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Total Time: " + MainControlService.RetentionItemsModel.TotalTimeDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Total Time: " + MainControlService.RetentionItemsModel.TotalTimeDryMetered.FormattedValueText();
                        }
                        return TranslationSource.Instance["Enum_Info_TotalTime"] + ": " + TranslationSource.Instance["Global_Text_NA"];
                    // Daily time follows the total-time rules, with per-mode values and a
                    // translated fallback.
                    case E_ScreenInfoTopDisplay.TimeDaily:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return "Daily Time: " + MainControlService.RetentionItemsModel.DailyTimeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return "Daily Time: " + MainControlService.RetentionItemsModel.DailyTimeDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return "Daily Time: " + MainControlService.RetentionItemsModel.DailyTimeDryMetered.FormattedValueText();
                        }
                        return TranslationSource.Instance["Enum_Info_DailyTime"] + ": " + TranslationSource.Instance["Global_Text_NA"];
                    // Pattern time and job time ignore flow mode, like the matching area cases.
                    case E_ScreenInfoTopDisplay.TimePattern:
                        return "Pattern Time: " + MainControlService.CurrentStatus.Swathing.PatternTime.FormattedValueText();
                    case E_ScreenInfoTopDisplay.TimeJob:
                        return "Job Time: " + MainControlService.CurrentStatus.JobTime.FormattedValueText();
                    // This builds the gate base level with trim and GPS segments. Outside DryGate
                    // mode nothing applies, so it returns at once with a dash and a double quote.
                    // Inside DryGate mode, the controller decides where the trim and GPS counts
                    // are read and how they are scaled. The three handled controllers are
                    // IntelliFlow, TLElectricGateAuto and Null.
                    case E_ScreenInfoTopDisplay.DryGateTargetLevel:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode != E_FlowMode.DryGate)
                        {
                            return "Base Lvl -\"";
                        }

                        // In the IntelliFlow path, trim and GPS steps come from the IntelliFlow
                        // dry-gate status and are halved by integer division before printing. The
                        // base is always the last gate preparation's
                        // PreGPS_PolyLevelsOpeningThirtySeconds, formatted by
                        // ThirtySecondValueToString.
                        if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.IntelliFlow)
                        {
                            if ((MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Direct) ||
                                 (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AutoTrim))
                            {
                                string trimString;
                                string gpsString;

                                // Zero trim prints two spaces, a 0 and the translated trim word in
                                // parentheses. The segment keeps its shape instead of
                                // disappearing.
                                if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps == 0)
                                {
                                    trimString = string.Format("  0 ({0})", TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                }
                                else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps > 0)
                                {
                                    // Positive trim is halved with integer division. For example,
                                    // 5 steps give 5 / 2 = 2 and print " + 2 (" followed by the
                                    // trim word and ")". A single step gives 1 / 2 = 0 and prints
                                    // " + 0".
                                    trimString = string.Format(" + {0} ({1})", (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2).ToString(), TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                }
                                else
                                {
                                    // Negative trim is halved first and then made positive. In C#,
                                    // -3 / 2 is -1 because division truncates toward zero, and
                                    // Math.Abs gives 1. The text then reads " -1 (" with no space
                                    // after the minus, unlike the GPS segment below.
                                    trimString = string.Format(" -{0} ({1})", Math.Abs(MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2).ToString(), TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                }

                                // A GPS step count of exactly 128 leaves the GPS segment empty, so
                                // the label ends after the trim part. Every other value, zero
                                // included, prints a GPS segment.
                                if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps == 128)
                                {
                                    gpsString = "";
                                }
                                else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps == 0)
                                {
                                    gpsString = string.Format("  0 ({0})", TranslationSource.Instance["Global_Text_GPS"]);
                                }
                                else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps > 0)
                                {
                                    // Positive GPS steps are halved like trim. For example, 6
                                    // becomes " + 3" followed by the translated GPS word in
                                    // parentheses.
                                    gpsString = string.Format(" + {0} ({1})", (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps / 2).ToString(), TranslationSource.Instance["Global_Text_GPS"]);
                                }
                                else
                                {
                                    // Negative GPS steps are halved, made positive, and keep a
                                    // space after the minus. For example, -7 / 2 = -3 is shown as
                                    // " - 3".
                                    gpsString = string.Format(" - {0} ({1})", Math.Abs(MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps / 2).ToString(), TranslationSource.Instance["Global_Text_GPS"]);
                                }

                                // The three parts are joined with no extra separators because each
                                // segment carries its own leading spaces. For example, trim 4 and
                                // GPS 128 give "Base: ", then the base text, then " + 2 (" with
                                // the trim word and ")", and nothing for GPS.
                                return string.Format("Base: {0}{1}{2}",
                                    FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds),
                                    trimString,
                                    gpsString);
                            }
                            else if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.VariableRate)
                            {
                                // Variable rate needs the IntelliFlow status to report a
                                // CurrentTargetLevel above zero. The printed base still comes from
                                // the gate preparation, not from CurrentTargetLevel. A level of
                                // zero or below shows the dash further down.
                                if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.CurrentTargetLevel > 0)
                                {
                                    string trimString;
                                    string gpsString;

                                    // These trim and GPS segments repeat the halving and 128 rules
                                    // of the Direct and AutoTrim branch above. A change to one
                                    // copy has to be matched in the other to keep both labels
                                    // alike.
                                    if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps == 0)
                                    {
                                        trimString = string.Format("  0 ({0})", TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                    }
                                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps > 0)
                                    {
                                        trimString = string.Format(" + {0} ({1})", (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2).ToString(), TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                    }
                                    else
                                    {
                                        trimString = string.Format(" -{0} ({1})", Math.Abs(MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2).ToString(), TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                    }

                                    if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps == 128)
                                    {
                                        gpsString = "";
                                    }
                                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps == 0)
                                    {
                                        gpsString = string.Format("  0 ({0})", TranslationSource.Instance["Global_Text_GPS"]);
                                    }
                                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps > 0)
                                    {
                                        gpsString = string.Format(" + {0} ({1})", (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps / 2).ToString(), TranslationSource.Instance["Global_Text_GPS"]);
                                    }
                                    else
                                    {
                                        gpsString = string.Format(" - {0} ({1})", Math.Abs(MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps / 2).ToString(), TranslationSource.Instance["Global_Text_GPS"]);
                                    }

                                    // This assembles the label the same way as the Direct and
                                    // AutoTrim branch, with a "VR: " prefix instead of "Base: ".
                                    return string.Format("VR: {0}{1}{2}",
                                        FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds),
                                        trimString,
                                        gpsString);
                                }

                                return "Base Lvl -\"";
                            }
                        }
                        else if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectricGateAuto)
                        {
                            // In the TLElectricGateAuto path, trim comes from TLElectricGateStatus
                            // and GPS steps from the last gate preparation's
                            // GPSStepsThirtySeconds. Neither count is halved, so the same raw
                            // count prints differently here than in the IntelliFlow branch.
                            if ((MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Direct) ||
                                (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AutoTrim))
                            {
                                string trimString;
                                string gpsString;
                                if (MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps == 0)
                                {
                                    trimString = string.Format("  0 ({0})", TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                }
                                else if (MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps > 0)
                                {
                                    // For example, trim 5 prints " + 5" here, where the
                                    // IntelliFlow branch would print " + 2".
                                    trimString = string.Format(" + {0} ({1})", MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps.ToString(), TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                }
                                else
                                {
                                    // Negative trim prints unhalved and with no space after the
                                    // minus. For example, -3 prints " -3".
                                    trimString = string.Format(" -{0} ({1})", Math.Abs(MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps).ToString(), TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                }

                                // The same 128 rule removes the GPS segment, but here it is tested
                                // against the gate preparation's GPS count rather than a
                                // controller status.
                                if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds == 128)
                                {
                                    gpsString = "";
                                }
                                else if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds == 0)
                                {
                                    gpsString = string.Format("  0 ({0})", TranslationSource.Instance["Global_Text_GPS"]);
                                }
                                else if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > 0)
                                {
                                    gpsString = string.Format(" + {0} ({1})", MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds.ToString(), TranslationSource.Instance["Global_Text_GPS"]);
                                }
                                else
                                {
                                    // Negative GPS counts print unhalved with a spaced minus. For
                                    // example, -7 prints " - 7".
                                    gpsString = string.Format(" - {0} ({1})", Math.Abs(MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds).ToString(), TranslationSource.Instance["Global_Text_GPS"]);
                                }


                                // The label is assembled as in the IntelliFlow base branch, with
                                // the same base source and formatter.
                                return string.Format("Base: {0}{1}{2}",
                                    FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds),
                                    trimString,
                                    gpsString);
                            }
                            else if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.VariableRate)
                            {
                                // Variable rate here is gated by the prepared opening itself being
                                // above zero, not by a controller-reported target as in the
                                // IntelliFlow branch.
                                if (MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds > 0)
                                {
                                    string trimString;
                                    string gpsString;

                                    // The trim and GPS segments repeat the unhalved rules of the
                                    // Direct and AutoTrim branch above, including the 128 check on
                                    // the gate preparation's count.
                                    if (MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps == 0)
                                    {
                                        trimString = string.Format("  0 ({0})", TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                    }
                                    else if (MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps > 0)
                                    {
                                        trimString = string.Format(" + {0} ({1})", MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps.ToString(), TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                    }
                                    else
                                    {
                                        trimString = string.Format(" -{0} ({1})", Math.Abs(MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps).ToString(), TranslationSource.Instance["FlightDisplay_Text_Trim"]);
                                    }

                                    if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds == 128)
                                    {
                                        gpsString = "";
                                    }
                                    else if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds == 0)
                                    {
                                        gpsString = string.Format("  0 ({0})", TranslationSource.Instance["Global_Text_GPS"]);
                                    }
                                    else if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > 0)
                                    {
                                        gpsString = string.Format(" + {0} ({1})", MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds.ToString(), TranslationSource.Instance["Global_Text_GPS"]);
                                    }
                                    else
                                    {
                                        gpsString = string.Format(" - {0} ({1})", Math.Abs(MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds).ToString(), TranslationSource.Instance["Global_Text_GPS"]);
                                    }

                                    return string.Format("VR: {0}{1}{2}",
                                        FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds),
                                        trimString,
                                        gpsString);
                                }

                                // An opening of zero or less shows the plain dash instead of a
                                // zero level.
                                return "Base Lvl -\"";
                            }
                        }
                        else if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.Null)
                        {
                            // With no controller, Direct and AutoTrim show a translated controller
                            // message after "Base: ". Variable rate shows the polygon map's dry
                            // target level, PMapDryTargetLevel32, with no trim or GPS segments.
                            if ((MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Direct) ||
                                (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AutoTrim))
                            {
                                return "Base: " + TranslationSource.Instance["FlightDisplay_Text_ARController"];
                            }
                            else if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.VariableRate)
                            {
                                return "Base: " + FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.Polygons.PMapDryTargetLevel32);
                            }

                            // Any other flow type returns this variant, which has a colon after
                            // "Lvl", unlike the other dash results of this case.
                            return "Base Lvl: -\"";

                        }

                        // Controllers other than the three handled ones end here. So do
                        // IntelliFlow and TLElectricGateAuto with a flow type other than Direct,
                        // AutoTrim or VariableRate, because those inner if chains have no final
                        // else.
                        return "Base Lvl -\"";
                    // This shows the gate opening with manual trim folded into a single number,
                    // without GPS steps. Outside DryGate mode it returns the "Target Lvl" dash.
                    case E_ScreenInfoTopDisplay.DryGateTargetLevelWithManualTrim:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode != E_FlowMode.DryGate)
                        {
                            return "Target Lvl -\"";
                        }

                        if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.IntelliFlow)
                        {
                            if ((MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Direct) ||
                                (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AutoTrim))
                            {
                                // Raw trim steps are added to the PreGPS base without halving, in
                                // the IntelliFlow branch as well as the TLElectricGateAuto one.
                                // For example, a base of 40 and trim of -4 send 36 to
                                // ThirtySecondValueToString.
                                return string.Format("Target: {0}", FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds + MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps));
                            }
                            else if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.VariableRate)
                            {
                                // The base is tested above zero before trim is added. A small base
                                // with a larger negative trim can still reach the formatter as
                                // zero or less; for example, 3 + (-5) sends -2.
                                if (MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds > 0)
                                {
                                    return string.Format("VR: {0}", FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds + MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps));
                                }

                                return "Target Lvl -\"";
                            }
                        }
                        else if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectricGateAuto)
                        {
                            if ((MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Direct) ||
                                (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AutoTrim))
                            {
                                // In the TLElectricGateAuto branch the sum uses
                                // TLElectricGateStatus.ManualTrimSteps, added raw like the
                                // IntelliFlow trim.
                                return string.Format("Target: {0}", FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds + MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps));
                            }
                            else if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.VariableRate)
                            {
                                // This has the same positive-base test as the IntelliFlow
                                // variable-rate branch, with the TLElectricGateAuto trim added
                                // afterwards.
                                if (MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds > 0)
                                {
                                    return string.Format("VR: {0}", FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds + MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps));
                                }

                                return "Target Lvl -\"";
                            }


                        }
                        else if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.Null)
                        {
                            // With no controller, Direct and AutoTrim show "Base Lvl: " and the
                            // translated controller message. Variable rate prints the PreGPS base
                            // alone with no trim added. This differs from the base-level case,
                            // which reads the polygon map level instead.
                            if ((MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Direct) ||
                                (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AutoTrim))
                            {
                                return "Base Lvl: " + TranslationSource.Instance["FlightDisplay_Text_ARController"];
                            }
                            else if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.VariableRate)
                            {
                                return "VR: " + FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds);
                            }

                            return "Base Lvl: -\"";

                        }

                        // Unlisted controllers, and handled controllers with another flow type,
                        // end here.
                        return "Target Lvl -\"";

                    // The encoder position is shown only when the configured gate controller is
                    // also the one reporting. IntelliFlow must be connected, and
                    // TLElectricGateAuto must report a Good heartbeat. The value's FormattedText
                    // supplies its own label, and every failure path shows the translated encoder
                    // word with a dash.
                    case E_ScreenInfoTopDisplay.DryGateEncoderPosition:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                        {
                            if ((MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.IntelliFlow) &&
                                (MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected()))
                            {
                                return MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.FormattedText(E_FormattedTextSeparators.space);
                            }
                            else if ((MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectricGateAuto) &&
                                     (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Good))
                            {
                                return MainControlService.CurrentStatus.TLElectricGateStatus.DryEncoderCurrent.FormattedText(E_FormattedTextSeparators.space);
                            }
                            else
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_DryEncoder"] + " -";
                            }
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_DryEncoder"] + " -";
                    // This shows the gate level decoded from an encoder reading. In DryGate mode,
                    // TLElectricGateAuto with a Good heartbeat uses the thirty-seconds reading.
                    // Any other configured controller uses the sixteenths reading whenever
                    // IntelliFlow reports a connection. Outside DryGate mode only the
                    // TLElectricGateAuto path is tried.
                    case E_ScreenInfoTopDisplay.DryGateLevel:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectricGateAuto)
                            {
                                if (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Good)
                                {
                                    // A TLElectricGateAuto gate whose heartbeat is not Good skips
                                    // this block and falls to the final dash line. It does not try
                                    // the IntelliFlow reading.
                                    int encoder = MainControlService.GetElectricDryGateLevelThirtySecondFromEncoder();
                                    // The reading is split by range. Below -1 prints Unknown,
                                    // exactly -1 prints Latched, 0 prints SoftClose, and only 1
                                    // and above are formatted as a level.
                                    if (encoder < -1)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + TranslationSource.Instance["Global_Text_Unknown"];
                                    }
                                    if (encoder < 0)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + TranslationSource.Instance["Global_Text_Latched"];
                                    }
                                    if (encoder == 0)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + TranslationSource.Instance["Global_Text_SoftClose"];
                                    }
                                    // Positive readings are shifted down by one before formatting.
                                    // For example, a reading of 1 formats as 0 and a reading of 9
                                    // formats as 8.
                                    return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + FractionalConversionClass.ThirtySecondValueToString(encoder - 1);
                                }
                            }
                            else if (MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
                            {
                                // The same ranges and the same shift by one apply, but the value
                                // is formatted with SixteenthValueToString.
                                int encoder = MainControlService.GetDryGateLevelSixteenthFromEncoder();
                                if (encoder < -1)
                                {
                                    return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + TranslationSource.Instance["Global_Text_Unknown"];
                                }
                                if (encoder < 0)
                                {
                                    return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + TranslationSource.Instance["Global_Text_Latched"];
                                }
                                if (encoder == 0)
                                {
                                    return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + TranslationSource.Instance["Global_Text_SoftClose"];
                                }
                                return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + FractionalConversionClass.SixteenthValueToString(encoder - 1);
                            }
                        }
                        else
                        {
                            // Outside DryGate mode, a configured TLElectricGateAuto with a Good
                            // heartbeat still shows its level, for example while Liquid mode is
                            // active. No IntelliFlow reading is used here.
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectricGateAuto)
                            {
                                if (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Good)
                                {
                                    int encoder = MainControlService.GetElectricDryGateLevelThirtySecondFromEncoder();
                                    if (encoder < -1)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + TranslationSource.Instance["Global_Text_Unknown"];
                                    }
                                    if (encoder < 0)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + TranslationSource.Instance["Global_Text_Latched"];
                                    }
                                    if (encoder == 0)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + TranslationSource.Instance["Global_Text_SoftClose"];
                                    }
                                    return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " " + FractionalConversionClass.ThirtySecondValueToString(encoder - 1);
                                }
                            }
                        }
                        // Every unmatched path ends with a spaced dash and a double quote. This
                        // includes a TLElectricGateAuto gate without a Good heartbeat and an
                        // IntelliFlow link that is down.
                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + " - \"";
                    // The liquid valve position is shown only in Liquid mode, so LiquidDual gets
                    // the dash. IntelliFlow and CaptureUSBNoV204 need a connection, and LegacyIF
                    // needs a heartbeat.
                    case E_ScreenInfoTopDisplay.EncoderPositionLiquidValve:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                            {
                                case E_FlowController.IntelliFlow:
                                case E_FlowController.CaptureUSBNoV204:
                                    if (MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
                                    {
                                        return MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.CurrentEncoder.FormattedText(E_FormattedTextSeparators.space);
                                    }
                                    else
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_LiquidEncoder"] + " -";
                                    }

                                case E_FlowController.LegacyIF:
                                    if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
                                    {
                                        return MainControlService.CurrentStatus.LegacyIntelliFlowStatus.CurrentEncoder.FormattedText(E_FormattedTextSeparators.space);
                                    }
                                    else
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_LiquidEncoder"] + " -";
                                    }

                                case E_FlowController.Falcon:
                                    // Falcon has no heartbeat check here. A current valve position
                                    // of 254.0 or more shows the dash. Below that,
                                    // FalconFlowDegrees chooses between the degrees value and the
                                    // raw position, both with their own labels.
                                    if (MainControlService.CurrentStatus.FalconLiquidStatus.ValvePositionCurrent.UserValue < 254.0)
                                    {
                                        if (MainControlService.DevicesLiquidControllerModel.FalconFlowDegrees)
                                        {
                                            return MainControlService.CurrentStatus.FalconLiquidStatus.ValvePositionCurrentDegrees.FormattedText(E_FormattedTextSeparators.space);
                                        }
                                        else
                                        {
                                            return MainControlService.CurrentStatus.FalconLiquidStatus.ValvePositionCurrent.FormattedText(E_FormattedTextSeparators.space);
                                        }
                                    }
                                    else
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_LiquidEncoder"] + " -";
                                    }

                                default:
                                    return TranslationSource.Instance["FlightDisplay_Text_LiquidEncoder"] + " -";
                            }
                        }
                        else
                        {

                            return TranslationSource.Instance["FlightDisplay_Text_LiquidEncoder"] + " -";
                        }
                    // The flowmeter deviation has two routes, both in Liquid mode. One is
                    // IntelliFlow or CaptureUSBNoV204 with a connection; the other is Falcon with
                    // a heartbeat. A lost link in either route falls through without returning, to
                    // the same dash line as every other mode.
                    case E_ScreenInfoTopDisplay.FlowmeterStandardDeviation:
                        if ((MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid) &&
                            (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.CaptureUSBNoV204 || MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow)
                            )
                        {
                            if (MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_FlowmeterSD"] + ": " +
                                    MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryStandardDeviation.FormattedValueText();
                            }
                        }
                        else if ((MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid) &&
                            (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.Falcon)
                            )
                        {
                            if ((MainControlService.CurrentStatus.FalconLiquidStatus.HeartBeating))
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_FlowmeterSD"] + ": " +
                                    MainControlService.CurrentStatus.FalconLiquidStatus.StandardDeviation.FormattedValueText();
                            }
                        }

                        return TranslationSource.Instance["FlightDisplay_Text_FlowmeterSD"] + " -";
                    // This names the active flow mode. MeteredFire uses the fixed English "Fire
                    // Gate", and LiquidDual or any unlisted mode gets the default dash.
                    case E_ScreenInfoTopDisplay.FlowControl:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.DryGate:
                                return TranslationSource.Instance["Global_Text_FlowControl"] + " " + TranslationSource.Instance["FlightDisplay_Text_DryGate"];
                            case E_FlowMode.Liquid:
                                return TranslationSource.Instance["Global_Text_FlowControl"] + " " + TranslationSource.Instance["FlightDisplay_Text_Liquid"];
                            case E_FlowMode.DryMetered:
                                return TranslationSource.Instance["Global_Text_FlowControl"] + " " + TranslationSource.Instance["FlightDisplay_Text_DryMetered"];
                            case E_FlowMode.MeteredFire:
                                return TranslationSource.Instance["Global_Text_FlowControl"] + " Fire Gate";
                            default:
                                return TranslationSource.Instance["Global_Text_FlowControl"] + " -";
                        }
                    // Flow rate is chosen by the configured liquid controller regardless of flow
                    // mode, like the applied-rate case. The Applying flag is forwarded to each
                    // formatter, and unlisted controllers give an empty label.
                    case E_ScreenInfoTopDisplay.FlowRateLiquid:
                        switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                        {
                            case E_FlowController.IntelliFlow:
                            case E_FlowController.CaptureUSBNoV204:
                                return TranslationSource.Instance["FlightDisplay_Text_Flow"] + " " + MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.GetDisplayPrimaryFlowRate(MainControlService.CurrentStatus.Applying, true);
                            case E_FlowController.LegacyIF:
                                return TranslationSource.Instance["FlightDisplay_Text_Flow"] + " " + MainControlService.CurrentStatus.LegacyIntelliFlowStatus.GetDisplayFlowRate(MainControlService.CurrentStatus.Applying, true);
                            case E_FlowController.Falcon:
                                return TranslationSource.Instance["FlightDisplay_Text_Flow"] + " " + MainControlService.CurrentStatus.FalconLiquidStatus.GetDisplayFlowRate(MainControlService.CurrentStatus.Applying, true);
                            default:
                                return "";
                        }
                    // Heading and ground speed come from the tracking data's recent-average
                    // methods. Both are given ConfigManagerService.TrackingInput and print after a
                    // translated word.
                    case E_ScreenInfoTopDisplay.GPSHeading:
                        return TranslationSource.Instance["FlightDisplay_Text_Heading"] + " " + MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).FormattedValueText();
                    case E_ScreenInfoTopDisplay.GPSGroundSpeed:
                        return TranslationSource.Instance["FlightDisplay_Text_Speed"] + " " + MainControlService.CurrentStatus.TrackingData.RecentGroundSpeedAverage(ConfigManagerService.TrackingInput).FormattedValueText();
                    case E_ScreenInfoTopDisplay.GPSMSLAltitude:
                        // MSL altitude and satellite count use FormattedText with a space
                        // separator, so their labels come from the value objects themselves.
                        return MainControlService.CurrentStatus.TrackingData.Height.FormattedText(E_FormattedTextSeparators.space);
                    case E_ScreenInfoTopDisplay.GPSSatelliteCount:
                        return MainControlService.CurrentStatus.TrackingData.NumSats.FormattedText(E_FormattedTextSeparators.space);
                    // Off shows Good and Warning shows Warning. Every other GPS error state,
                    // including values added to the enum later, shows Error.
                    case E_ScreenInfoTopDisplay.GPSStatus:
                        switch (MainControlService.Errors.GPSErrorSummary)
                        {
                            case E_ErrorState.Off:
                                return TranslationSource.Instance["FlightDisplay_Text_GPSStatus"] + ": " + TranslationSource.Instance["Global_Text_Good"];
                            case E_ErrorState.Warning:
                                return TranslationSource.Instance["FlightDisplay_Text_GPSStatus"] + ": " + TranslationSource.Instance["Global_Text_Warning"];
                            default:
                                return TranslationSource.Instance["FlightDisplay_Text_GPSStatus"] + ": " + TranslationSource.Instance["Global_Text_Error"];
                        }
                    // Pressure is read from the IntelliFlow primary status regardless of flow mode
                    // or configured controller. A lost IntelliFlow heartbeat or a transducer error
                    // shows the value's label with the translated Error word instead of a reading.
                    case E_ScreenInfoTopDisplay.LiquidPressurePrimaryBoom:
                        if ((!MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating) ||
                            (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryPressureTransducerError))
                        {
                            return MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryPressure.TextLabel + ": " + TranslationSource.Instance["Global_Text_Error"];
                        }

                        return MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryPressure.FormattedText(E_FormattedTextSeparators.space);
                    // Logname always yields an empty label. The log name itself is shown by the
                    // CurrentLog case.
                    case E_ScreenInfoTopDisplay.Logname:
                        return "";
                    // Every mode except MeteredFire gets the pattern text from
                    // CurrentPatternForDisplay(false); MeteredFire gets a fixed N/A.
                    case E_ScreenInfoTopDisplay.Pattern:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode != E_FlowMode.MeteredFire)
                        {
                            return MainControlService.CurrentPatternForDisplay(false);
                        }
                        else
                        {
                            return "Pattern: N/A";
                        }
                    // CurrentFieldNumber must index an existing entry of FieldSwathLines, or the
                    // indexer throws and the catch returns an empty label. A heading shows only
                    // when the current field has swath lines and one is selected. It prints as the
                    // AB heading and its opposite, separated by a slash.
                    case E_ScreenInfoTopDisplay.SwathHeading:
                        if ((MainControlService.CurrentStatus.Swathing.FieldSwathLines[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].Count > 0) &&
                            (MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine is not null))
                        {
                            return TranslationSource.Instance["Enum_Info_SwathHeading"] + " " +
                                MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine.GetABHeadingDegreeString() + "/" +
                                MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine.GetOppositeABHeadingDegreeString();
                        }

                        return TranslationSource.Instance["Enum_Info_SwathHeading"] + " " + TranslationSource.Instance["Global_Text_NA"];
                    // With no selected line, the label reads the translated swath word then "# -".
                    // string.Format is given no arguments there, but the text still passes through
                    // format parsing.
                    case E_ScreenInfoTopDisplay.SwathNumberAbsolute:
                        if (MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine is null)
                        {
                            return string.Format(TranslationSource.Instance["FlightDisplay_Text_Swath"] + "# -");
                        }
                        else
                        {
                            // The absolute number is requested by passing true as the last
                            // argument; the relative case passes false. The translated swath word
                            // becomes part of the format string. A translation with braces would
                            // make string.Format throw, and the catch would return an empty label.
                            return string.Format(TranslationSource.Instance["FlightDisplay_Text_Swath"] + "# {0}", MainControlService.FieldCurrentSwathNumberText(MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine.HasPaint(), MainControlService.CurrentStatus.Swathing.CurrentFieldNumber, out swathNumberHeader, out pattern, out hmn, true));
                        }
                    case E_ScreenInfoTopDisplay.SwathNumberRelative:
                        if (MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine is null)
                        {
                            return string.Format(TranslationSource.Instance["FlightDisplay_Text_Swath"] + "# -");
                        }
                        else
                        {
                            // The relative case writes its out values into the _N set, so the
                            // absolute and relative results stay in separate variables.
                            return string.Format(TranslationSource.Instance["FlightDisplay_Text_Swath"] + "# {0}", MainControlService.FieldCurrentSwathNumberText(MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine.HasPaint(), MainControlService.CurrentStatus.Swathing.CurrentFieldNumber, out swathNumberHeader_N, out pattern_N, out hmn_N, false));
                        }
                    // The swath width is the actual width from GetActualSwathWidth(false), printed
                    // after the translated swath word.
                    case E_ScreenInfoTopDisplay.SwathWidth:
                        return TranslationSource.Instance["FlightDisplay_Text_Swath"] + " " + MainControlService.GetActualSwathWidth(false).FormattedValueText();
                    // Only a positive time is shown as a value, with no separator. Zero or a
                    // negative time shows the label alone.
                    case E_ScreenInfoTopDisplay.TimeToEdge:
                        if (MainControlService.CurrentStatus.TimeToEdge.Value > 0.0)
                        {
                            return MainControlService.CurrentStatus.TimeToEdge.FormattedText(E_FormattedTextSeparators.none);
                        }
                        else
                        {
                            return MainControlService.CurrentStatus.TimeToEdge.TextLabel;
                        }
                    // Distance to edge follows the same rule: a positive distance is formatted,
                    // and zero or less shows just the label.
                    case E_ScreenInfoTopDisplay.DistanceToEdge:
                        if (MainControlService.CurrentStatus.DistanceToEdge.Value > 0.0)
                        {
                            return MainControlService.CurrentStatus.DistanceToEdge.FormattedText(E_FormattedTextSeparators.none);
                        }
                        else
                        {
                            return MainControlService.CurrentStatus.DistanceToEdge.TextLabel;
                        }
                    // The sign of the cross-track error becomes an arrow. Positive prints the
                    // value followed by ">", negative prints "<" before the magnitude, and zero
                    // prints the plain value. For example, -2.5 gives the label, " <" and the
                    // formatted 2.5.
                    case E_ScreenInfoTopDisplay.CrossTrack:
                        if (MainControlService.CurrentStatus.SwathingResults.CrossTrackError.Value > 0.0)
                        {
                            return MainControlService.CurrentStatus.SwathingResults.CrossTrackError.TextLabel + " " + MainControlService.CurrentStatus.SwathingResults.CrossTrackError.FormattedValueText() + ">";
                        }
                        else if (MainControlService.CurrentStatus.SwathingResults.CrossTrackError.Value < 0.0)
                        {
                            // The negation is applied to the result of Copy(), and the number is
                            // formatted from that result, so the text carries no minus sign. The
                            // label is still read from CrossTrackError.
                            SLDouble fixAbsZero = MainControlService.CurrentStatus.SwathingResults.CrossTrackError.Copy();
                            fixAbsZero.Value = MainControlService.CurrentStatus.SwathingResults.CrossTrackError.Value * -1.0;
                            return MainControlService.CurrentStatus.SwathingResults.CrossTrackError.TextLabel + " <" + fixAbsZero.FormattedValueText();
                        }
                        else
                        {
                            return MainControlService.CurrentStatus.SwathingResults.CrossTrackError.TextLabel + " " + MainControlService.CurrentStatus.SwathingResults.CrossTrackError.FormattedValueText();
                        }
                    // The AOI error uses the same arrow rules as cross-track. The magnitude of a
                    // negative value is formatted from its own Copy() result.
                    case E_ScreenInfoTopDisplay.AOI:
                        if (MainControlService.CurrentStatus.SwathingResults.AOIError.Value > 0.0)
                        {
                            return MainControlService.CurrentStatus.SwathingResults.AOIError.TextLabel + " " + MainControlService.CurrentStatus.SwathingResults.AOIError.FormattedValueText() + ">";
                        }
                        else if (MainControlService.CurrentStatus.SwathingResults.AOIError.Value < 0.0)
                        {
                            SLDouble fixAbsZero = MainControlService.CurrentStatus.SwathingResults.AOIError.Copy();
                            fixAbsZero.Value = MainControlService.CurrentStatus.SwathingResults.AOIError.Value * -1.0;
                            return MainControlService.CurrentStatus.SwathingResults.AOIError.TextLabel + " <" + fixAbsZero.FormattedValueText();
                        }
                        else
                        {
                            return MainControlService.CurrentStatus.SwathingResults.AOIError.TextLabel + " " + MainControlService.CurrentStatus.SwathingResults.AOIError.FormattedValueText();
                        }
                    // Inside or outside follows AutoDispersalInsidePoly, with no check of flow
                    // mode or polygon presence.
                    case E_ScreenInfoTopDisplay.PolyInsideOutside:
                        return MainControlService.CurrentStatus.Polygons.AutoDispersalInsidePoly ?
                            TranslationSource.Instance["FlightDisplay_Text_Inside"] :
                            TranslationSource.Instance["FlightDisplay_Text_Outside"];
                    // Double spray shows a translated yes or no after a spaced dash, driven by the
                    // tracking data flag.
                    case E_ScreenInfoTopDisplay.DoubleSpray:
                        return MainControlService.CurrentStatus.TrackingData.DoubleSpray ?
                            TranslationSource.Instance["Global_Text_DoubleSpray"] + " - " + TranslationSource.Instance["FlightDisplay_Text_YES"] :
                            TranslationSource.Instance["Global_Text_DoubleSpray"] + " - " + TranslationSource.Instance["FlightDisplay_Text_no"];
                    // While applying, this shows the live applied rate from the configured liquid
                    // controller. IntelliFlow and CaptureUSBNoV204 also need the CAN-attached type
                    // to be CaptureBasic or CaptureV201orUp, while LegacyIF and Falcon need a
                    // heartbeat. When not applying, the slot shows pattern area instead.
                    case E_ScreenInfoTopDisplay.AreaLogApplicationRateLiquid:
                        if (MainControlService.CurrentStatus.Applying)
                        {
                            if ((MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.CaptureUSBNoV204 || MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow) &&
                                ((MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.CaptureBasic) ||
                                 (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.CaptureV201orUp)))
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_Actual"] + " " + MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.GetDisplayPrimaryAppliedRate(MainControlService.CurrentStatus.Applying, true);

                            }
                            else if ((MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.LegacyIF) &&
                                     (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating))
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_Actual"] + " " + MainControlService.CurrentStatus.LegacyIntelliFlowStatus.GetDisplayAppliedRate(MainControlService.CurrentStatus.Applying, true);

                            }
                            else if ((MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.Falcon) &&
                                     (MainControlService.CurrentStatus.FalconLiquidStatus.HeartBeating))
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_Actual"] + " " + MainControlService.CurrentStatus.FalconLiquidStatus.GetDisplayAppliedRate(MainControlService.CurrentStatus.Applying, true);
                            }
                            else
                            {
                                // While applying, any other controller or a missing link shows the
                                // translated actual-rate word with N/A.
                                return TranslationSource.Instance["FlightDisplay_Text_ActualRate"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }
                        }
                        else
                        {
                            return MainControlService.CurrentStatus.Swathing.PatternArea.TextLabel + " " + MainControlService.CurrentStatus.Swathing.PatternArea.FormattedValueText();
                        }
                    // Hopper load is read per mode. Liquid and LiquidDual share the liquid load,
                    // and MeteredFire and other modes show N/A.
                    case E_ScreenInfoTopDisplay.Hopper:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                            case E_FlowMode.LiquidDual:
                                return TranslationSource.Instance["Global_Text_Hopper"] + " " + MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.FormattedValueText();
                            case E_FlowMode.DryGate:
                                return TranslationSource.Instance["Global_Text_Hopper"] + " " + MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.FormattedValueText();
                            case E_FlowMode.DryMetered:
                                return TranslationSource.Instance["Global_Text_Hopper"] + " " + MainControlService.ApplicationHopperModel.CurrentHopperLoadMetered.FormattedValueText();
                            default:
                                return TranslationSource.Instance["Global_Text_Hopper"] + " N/A";
                        }
                    // The three guidance values come from CurrentStatus.Direction, each after a
                    // translated word and printed with its unit.
                    case E_ScreenInfoTopDisplay.GuidanceDistance:
                        return TranslationSource.Instance["Enum_ValueUnit_Distance"] + " " + MainControlService.CurrentStatus.Direction.GuidanceDistance.FormattedValueText();
                    case E_ScreenInfoTopDisplay.GuidanceTime:
                        return TranslationSource.Instance["Enum_ValueUnit_Time"] + " " + MainControlService.CurrentStatus.Direction.GuidanceTime.FormattedValueText();
                    case E_ScreenInfoTopDisplay.GuidanceBearing:
                        return TranslationSource.Instance["FlightDisplay_Text_Bearing"] + " " + MainControlService.CurrentStatus.Direction.GuidanceBearing.FormattedValueText();
                    // CurrentLog returns the log name bare, with no prefix. CurrentJob adds the
                    // translated job word and a colon.
                    case E_ScreenInfoTopDisplay.CurrentLog:
                        return MainControlService.CurrentLogName;
                    case E_ScreenInfoTopDisplay.CurrentJob:
                        return TranslationSource.Instance["FlightDisplay_Text_Job"] + ": " + MainControlService.CurrentJobName;
                    // Load counts carry their own label through FormattedText with no separator.
                    // All four named modes, MeteredFire included, have counts, and only unlisted
                    // modes get the translated N/A.
                    case E_ScreenInfoTopDisplay.DailyLoadCount:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                            case E_FlowMode.LiquidDual:
                                return MainControlService.RetentionItemsModel.DailyLoadsLiquid.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.DryGate:
                                return MainControlService.RetentionItemsModel.DailyLoadsDryGate.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.DryMetered:
                                return MainControlService.RetentionItemsModel.DailyLoadsDryMetered.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.MeteredFire:
                                return MainControlService.RetentionItemsModel.DailyLoadsFire.FormattedText(E_FormattedTextSeparators.none);
                            default:
                                return TranslationSource.Instance["Global_Text_Loads"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // Total loads use the same mode mapping and fallback as daily loads.
                    case E_ScreenInfoTopDisplay.TotalLoadCount:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                            case E_FlowMode.LiquidDual:
                                return MainControlService.RetentionItemsModel.TotalLoadsLiquid.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.DryGate:
                                return MainControlService.RetentionItemsModel.TotalLoadsDryGate.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.DryMetered:
                                return MainControlService.RetentionItemsModel.TotalLoadsDryMetered.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.MeteredFire:
                                return MainControlService.RetentionItemsModel.TotalLoadsFire.FormattedText(E_FormattedTextSeparators.none);
                            default:
                                return TranslationSource.Instance["Global_Text_Loads"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // The product name appears only in Liquid or LiquidDual, with offset enabled
                    // and a lookup table present. The && evaluates HasLookupTable before
                    // ActiveLookupTable is reached. The translated word sits inside the format
                    // string, as in the swath-number cases.
                    case E_ScreenInfoTopDisplay.ApplicationOffsetLookupTableProduct:
                        if ((MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid) ||
                            (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.LiquidDual))
                        {
                            if (MainControlService.ApplicationOffsetModel.Enabled && MainControlService.ApplicationOffsetModel.HasLookupTable())
                            {
                                return string.Format(TranslationSource.Instance["FlightDisplay_Text_OffsetProduct"] + " {0}", MainControlService.ApplicationOffsetModel.ActiveLookupTable().ProductName);
                            }
                            return TranslationSource.Instance["FlightDisplay_Text_OffsetProduct"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_OffsetProduct"] + " " + TranslationSource.Instance["Global_Text_NA"];
                    // Each flow mode keeps its own target height in its own model, so switching
                    // mode changes which stored value is shown. Unlisted modes show N/A.
                    case E_ScreenInfoTopDisplay.TargetApplicationHeight:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeight.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.LiquidDual:
                                return MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeight.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.DryGate:
                                return MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeight.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.DryMetered:
                                return MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeight.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.MeteredFire:
                                return MainControlService.ApplicationFlowControlFireModel.ApplicationHeight.FormattedText(E_FormattedTextSeparators.none);
                            default:
                                return TranslationSource.Instance["Global_Text_NA"];
                        }
                    // Height tolerance uses the same per-mode models and the same N/A fallback as
                    // target height.
                    case E_ScreenInfoTopDisplay.TargetApplicationHeightTolerance:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeightTolerance.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.LiquidDual:
                                return MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeightTolerance.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.DryGate:
                                return MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeightTolerance.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.DryMetered:
                                return MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeightTolerance.FormattedText(E_FormattedTextSeparators.none);
                            case E_FlowMode.MeteredFire:
                                return MainControlService.ApplicationFlowControlFireModel.ApplicationHeightTolerance.FormattedText(E_FormattedTextSeparators.none);
                            default:
                                return TranslationSource.Instance["Global_Text_NA"];
                        }
                    // Wind shows only when three conditions hold: offset is enabled, the flow mode
                    // passes IsLiquidFlowMode, and the current offset data has been applied. The
                    // source sets the label: Capture gives the captured-wind word, and any other
                    // source gives the manual-wind word.
                    case E_ScreenInfoTopDisplay.CapturedWind:
                        if (MainControlService.ApplicationOffsetModel.Enabled && MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.CurrentStatus.ApplicationOffsetData.Applied)
                            {
                                if (MainControlService.CurrentStatus.ApplicationOffsetData.WindInputSource == E_WindInputSource.Capture)
                                {
                                    // Speed is formatted with "F1" and includes its unit. The
                                    // direction uses "F0" value-only text followed by a degree
                                    // sign.
                                    return string.Format(TranslationSource.Instance["FlightDisplay_Text_CapWind"] + ": {0} @ {1}°",
                                        MainControlService.CurrentStatus.ApplicationOffsetData.WindSpeed.FormattedValueText("F1"),
                                        MainControlService.CurrentStatus.ApplicationOffsetData.OffsetDirection.FormattedValueOnlyText("F0"));
                                }
                                return string.Format(TranslationSource.Instance["FlightDisplay_Text_ManualWind"] + ": {0} @ {1}°",
                                    MainControlService.CurrentStatus.ApplicationOffsetData.WindSpeed.FormattedValueText("F1"),
                                    MainControlService.CurrentStatus.ApplicationOffsetData.OffsetDirection.FormattedValueOnlyText("F0"));
                            }
                            // When offset data is not applied, the captured-wind label is used
                            // with N/A whatever the source. The outer fallback for a disabled
                            // offset or a non-liquid mode gives the same text.
                            return TranslationSource.Instance["FlightDisplay_Text_CapWind"] + ": N/A";
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_CapWind"] + ": N/A";
                    // AIMMS wind needs both a heartbeat and a good wind status. It prints the
                    // instantaneous speed and source values, and any failure shows the AIMMS word
                    // with Error.
                    case E_ScreenInfoTopDisplay.AIMMSCurrentWind:
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating() && MainControlService.CurrentStatus.AIMMSData.WindStatusGood)
                        {
                            return string.Format(TranslationSource.Instance["Global_Text_AIMMS"] + ": {0} @ {1}",
                                MainControlService.CurrentStatus.AIMMSData.AIMMSWindInstantaneousSpeed().FormattedValueText(),
                                MainControlService.CurrentStatus.AIMMSData.AIMMSWindInstantaneousSource().FormattedValueText());
                        }
                        return TranslationSource.Instance["Global_Text_AIMMS"] + " " + TranslationSource.Instance["Global_Text_Error"];
                    // The AIMMS scalar cases share one rule. With a heartbeat they show the
                    // value's FormattedText with no separator; without one they show the value's
                    // label, a colon and Error. Temperature, AOA differential, barometric
                    // pressure, humidity, both sideslip values and true airspeed all follow it.
                    case E_ScreenInfoTopDisplay.AIMMSOutsideAirTemperature:
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.Temperature.FormattedText(E_FormattedTextSeparators.none);
                        }
                        return MainControlService.CurrentStatus.AIMMSData.Temperature.TextLabel + ": " + TranslationSource.Instance["Global_Text_Error"];
                    case E_ScreenInfoTopDisplay.AIMMSAOAPressureDifferential:
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.AOAPressureDifferential.FormattedText(E_FormattedTextSeparators.none);
                        }
                        return MainControlService.CurrentStatus.AIMMSData.AOAPressureDifferential.TextLabel + ": " + TranslationSource.Instance["Global_Text_Error"];
                    case E_ScreenInfoTopDisplay.AIMMSBarometricPressure:
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.BarometricPressure.FormattedText(E_FormattedTextSeparators.none);
                        }
                        return MainControlService.CurrentStatus.AIMMSData.BarometricPressure.TextLabel + ": " + TranslationSource.Instance["Global_Text_Error"];
                    case E_ScreenInfoTopDisplay.AIMMSRelativeHumidity:
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.RelativeHumidity.FormattedText(E_FormattedTextSeparators.none);
                        }
                        return MainControlService.CurrentStatus.AIMMSData.RelativeHumidity.TextLabel + ": " + TranslationSource.Instance["Global_Text_Error"];
                    case E_ScreenInfoTopDisplay.AIMMSSideslipAngle:
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.SideSlipAngle.FormattedText(E_FormattedTextSeparators.none);
                        }
                        return MainControlService.CurrentStatus.AIMMSData.SideSlipAngle.TextLabel + ": " + TranslationSource.Instance["Global_Text_Error"];
                    case E_ScreenInfoTopDisplay.AIMMSSideslipDifferential:
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.SideSlipDifferential.FormattedText(E_FormattedTextSeparators.none);
                        }
                        return MainControlService.CurrentStatus.AIMMSData.SideSlipDifferential.TextLabel + ": " + TranslationSource.Instance["Global_Text_Error"];
                    case E_ScreenInfoTopDisplay.AIMMSTrueAirSpeed:
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.TrueAirspeed.FormattedText(E_FormattedTextSeparators.none);
                        }
                        return MainControlService.CurrentStatus.AIMMSData.TrueAirspeed.TextLabel + ": " + TranslationSource.Instance["Global_Text_Error"];
                    // The checks run in order: MeteredFire mode, then the fire controller
                    // heartbeat, then auto mode. In auto mode the gate level is named by
                    // ToName(false, true), and otherwise a fixed Manual text is shown.
                    case E_ScreenInfoTopDisplay.FireGateLevel:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.MeteredFire)
                        {
                            if (MainControlService.CurrentStatus.TranslandFireIIData.HeartBeating)
                            {
                                if (MainControlService.CurrentStatus.TranslandFireIIData.AutoMode)
                                {
                                    return "Fire Lvl: " + MainControlService.CurrentStatus.TranslandFireIIData.GateLevel.ToName(false, true);
                                }
                                return "Fire Lvl: Manual";
                            }
                            return "Fire Lvl: Error";
                        }
                        return "Fire Lvl: N/A";
                    // Fire mode uses the same three checks in the same order, with fixed English
                    // text for each outcome.
                    case E_ScreenInfoTopDisplay.FireGateMode:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.MeteredFire)
                        {
                            if (MainControlService.CurrentStatus.TranslandFireIIData.HeartBeating)
                            {
                                if (MainControlService.CurrentStatus.TranslandFireIIData.AutoMode)
                                {
                                    return "Fire Mode: Auto";
                                }
                                return "Fire Mode: Manual";
                            }
                            return "Fire Mode: Error";
                        }
                        return "Fire Mode: N/A";
                    // Poly area is the current polygon's area, printed with its own label and no
                    // separator.
                    case E_ScreenInfoTopDisplay.PolyArea:
                        return MainControlService.CurrentStatus.Polygons.CurrentPolyArea.FormattedText(E_FormattedTextSeparators.none);
                    // The calibration factor applies only in Liquid mode. IntelliFlow and
                    // CaptureUSBNoV204 need a heartbeat and received primary settings before
                    // FlowmeterZFactor is shown. LegacyIF and Falcon read from
                    // DevicesLiquidControllerModel rather than CurrentStatus, so they show without
                    // a heartbeat check. Falcon's K factor appears under the same label.
                    case E_ScreenInfoTopDisplay.PrimaryCalFactor:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                                {
                                    case E_FlowController.IntelliFlow:
                                    case E_FlowController.CaptureUSBNoV204:
                                        if (MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating && MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.Received)
                                        {
                                            return TranslationSource.Instance["Enum_Hotkey_CalFactor"] + " " + MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.FormattedValueText();
                                        }
                                        else
                                        {
                                            return TranslationSource.Instance["Enum_Hotkey_CalFactor"] + " Error";
                                        }
                                    case E_FlowController.LegacyIF:
                                        return TranslationSource.Instance["Enum_Hotkey_CalFactor"] + " " + MainControlService.DevicesLiquidControllerModel.LegacyIF_FlowmeterZFactor.FormattedValueText();
                                    case E_FlowController.Falcon:
                                        return TranslationSource.Instance["Enum_Hotkey_CalFactor"] + " " + MainControlService.DevicesLiquidControllerModel.FalconFlowFlowmeterKFactor.FormattedValueText();
                                    default:
                                        return TranslationSource.Instance["Enum_Hotkey_CalFactor"] + " N/A";
                                }
                            default:
                                return TranslationSource.Instance["Enum_Hotkey_CalFactor"] + " N/A";
                        }
                    // The ten atomizer cases share one pattern: Micronair_n reads AtomizerData[n -
                    // 1]. The checks run in order: Liquid mode, a boom exists, the active boom
                    // uses Micronair control, and the Micronair heartbeat. A missing heartbeat
                    // shows ERR, and any earlier failure shows N/A.
                    case E_ScreenInfoTopDisplay.Micronair_1:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            // In each atomizer case, HasBoom is evaluated before ActiveBoom
                            // because of short-circuit &&, so ActiveBoom is not reached when no
                            // boom exists.
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    // The reading carries its own label. An index beyond the
                                    // length of AtomizerData would throw and end in an empty label
                                    // through the catch.
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[0].FormattedText(E_FormattedTextSeparators.none);
                                }
                                else
                                {
                                    return TranslationSource.Instance["Enum_Info_Atomizer1"] + " " + TranslationSource.Instance["Global_Text_ERR"];
                                }
                            }
                            else
                            {
                                return TranslationSource.Instance["Enum_Info_Atomizer1"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }

                        }
                        else
                        {
                            return TranslationSource.Instance["Enum_Info_Atomizer1"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // The second atomizer reads AtomizerData[1] under the same checks as
                    // Micronair_1.
                    case E_ScreenInfoTopDisplay.Micronair_2:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[1].FormattedText(E_FormattedTextSeparators.none);
                                }
                                else
                                {
                                    return TranslationSource.Instance["Enum_Info_Atomizer2"] + " " + TranslationSource.Instance["Global_Text_ERR"];
                                }
                            }
                            else
                            {
                                return TranslationSource.Instance["Enum_Info_Atomizer2"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }

                        }
                        else
                        {
                            return TranslationSource.Instance["Enum_Info_Atomizer2"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // The third atomizer reads AtomizerData[2] under the same checks.
                    case E_ScreenInfoTopDisplay.Micronair_3:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[2].FormattedText(E_FormattedTextSeparators.none);
                                }
                                else
                                {
                                    return TranslationSource.Instance["Enum_Info_Atomizer3"] + " " + TranslationSource.Instance["Global_Text_ERR"];
                                }
                            }
                            else
                            {
                                return TranslationSource.Instance["Enum_Info_Atomizer3"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }

                        }
                        else
                        {
                            return TranslationSource.Instance["Enum_Info_Atomizer3"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // The fourth atomizer reads AtomizerData[3] under the same checks.
                    case E_ScreenInfoTopDisplay.Micronair_4:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[3].FormattedText(E_FormattedTextSeparators.none);
                                }
                                else
                                {
                                    return TranslationSource.Instance["Enum_Info_Atomizer4"] + " " + TranslationSource.Instance["Global_Text_ERR"];
                                }
                            }
                            else
                            {
                                return TranslationSource.Instance["Enum_Info_Atomizer4"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }

                        }
                        else
                        {
                            return TranslationSource.Instance["Enum_Info_Atomizer4"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // The fifth atomizer reads AtomizerData[4] under the same checks.
                    case E_ScreenInfoTopDisplay.Micronair_5:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[4].FormattedText(E_FormattedTextSeparators.none);
                                }
                                else
                                {
                                    return TranslationSource.Instance["Enum_Info_Atomizer5"] + " " + TranslationSource.Instance["Global_Text_ERR"];
                                }
                            }
                            else
                            {
                                return TranslationSource.Instance["Enum_Info_Atomizer5"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }

                        }
                        else
                        {
                            return TranslationSource.Instance["Enum_Info_Atomizer5"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // The sixth atomizer reads AtomizerData[5] under the same checks.
                    case E_ScreenInfoTopDisplay.Micronair_6:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[5].FormattedText(E_FormattedTextSeparators.none);
                                }
                                else
                                {
                                    return TranslationSource.Instance["Enum_Info_Atomizer6"] + " " + TranslationSource.Instance["Global_Text_ERR"];
                                }
                            }
                            else
                            {
                                return TranslationSource.Instance["Enum_Info_Atomizer6"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }

                        }
                        else
                        {
                            return TranslationSource.Instance["Enum_Info_Atomizer6"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // The seventh atomizer reads AtomizerData[6] under the same checks.
                    case E_ScreenInfoTopDisplay.Micronair_7:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[6].FormattedText(E_FormattedTextSeparators.none);
                                }
                                else
                                {
                                    return TranslationSource.Instance["Enum_Info_Atomizer7"] + " " + TranslationSource.Instance["Global_Text_ERR"];
                                }
                            }
                            else
                            {
                                return TranslationSource.Instance["Enum_Info_Atomizer7"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }

                        }
                        else
                        {
                            return TranslationSource.Instance["Enum_Info_Atomizer7"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // The eighth atomizer reads AtomizerData[7] under the same checks.
                    case E_ScreenInfoTopDisplay.Micronair_8:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[7].FormattedText(E_FormattedTextSeparators.none);
                                }
                                else
                                {
                                    return TranslationSource.Instance["Enum_Info_Atomizer8"] + " " + TranslationSource.Instance["Global_Text_ERR"];
                                }
                            }
                            else
                            {
                                return TranslationSource.Instance["Enum_Info_Atomizer8"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }

                        }
                        else
                        {
                            return TranslationSource.Instance["Enum_Info_Atomizer8"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // The ninth atomizer reads AtomizerData[8] under the same checks.
                    case E_ScreenInfoTopDisplay.Micronair_9:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[8].FormattedText(E_FormattedTextSeparators.none);
                                }
                                else
                                {
                                    return TranslationSource.Instance["Enum_Info_Atomizer9"] + " " + TranslationSource.Instance["Global_Text_ERR"];
                                }
                            }
                            else
                            {
                                return TranslationSource.Instance["Enum_Info_Atomizer9"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }

                        }
                        else
                        {
                            return TranslationSource.Instance["Enum_Info_Atomizer9"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }
                    // The tenth atomizer reads AtomizerData[9], the highest index used by these
                    // cases.
                    case E_ScreenInfoTopDisplay.Micronair_10:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[9].FormattedText(E_FormattedTextSeparators.none);
                                }
                                else
                                {
                                    return TranslationSource.Instance["Enum_Info_Atomizer10"] + " " + TranslationSource.Instance["Global_Text_ERR"];
                                }
                            }
                            else
                            {
                                return TranslationSource.Instance["Enum_Info_Atomizer10"] + " " + TranslationSource.Instance["Global_Text_NA"];
                            }

                        }
                        else
                        {
                            return TranslationSource.Instance["Enum_Info_Atomizer10"] + " " + TranslationSource.Instance["Global_Text_NA"];
                        }

                    // The electric gate temperature needs a Good heartbeat and ignores flow mode
                    // and configured controller. The fixed English prefix is used in both
                    // outcomes.
                    case E_ScreenInfoTopDisplay.TLEGTemp:
                        if (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Good)
                        {
                            return "TLEG Temp " + MainControlService.CurrentStatus.TLElectricGateStatus.Temperature.FormattedValueText();
                        }

                        return "TLEG Temp -";
                }
            }
            catch (Exception ex)
            {
                // The timestamp is UTC plus the UTCOffset read through this class's CurrentStatus
                // member. CODE_FILE names the source of the message.
                LoggingService.LogMessage = string.Format("{0} : Failed  : GetTopLabelText [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                // ErrorMessage embeds the LogMessage set just above, so these two assignments must
                // stay in this order. Reversing them would embed whatever message was there
                // before.
                LoggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", LoggingService.LogMessage, ex.ToString());
            }
            finally
            {
                // A finally block runs after every return inside the try, so SaveLogFile is called
                // on each call of this method, successful ones included, and not only after an
                // exception.
                LoggingService.SaveLogFile();
            }

            // This is reached only when type has no case in the switch or when the catch has
            // handled an exception.
            return string.Empty;
        }
    }
}
