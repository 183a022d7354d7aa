/*
 * Builds the display text for one screen info button, chosen by an E_ScreenInfoLeftButtons value,
 * from live state held by MainControlService. GetButtonText switches on the button type and reads
 * flow mode, controller type, CurrentStatus readings, retained totals and hopper or offset models,
 * with most labels taken from TranslationSource. Most results join a label and a value with "%%",
 * though some return a value object's own FormattedText, a bare caption or a plain string. Many
 * cases choose their text by flow mode or controller kind and fall back to a dash or a
 * not-available word when the mode does not apply or a device is not reporting. Any exception is
 * logged through LoggingService and, like a case that leaves the switch without returning, yields
 * String.Empty.
 */
using Prism.Mvvm;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using System;
using System.Windows.Threading;
using Fentenor.Model;
using Fentenor.Units;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Enums;
using Fentenor.Languages;
using Prism.Events;
using Prism.Regions;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Each call reads the live models again and keeps nothing between calls, so the same
        /// button can return different text as flow mode, the Applying flag or device heartbeats
        /// change. Labels come from TranslationSource keys in some cases and from fixed English
        /// literals in others, and one result string can contain both. A case ends either in its
        /// own return or in a break out of the switch, and a break, like the catch, leads to the
        /// single String.Empty at the end.
        /// </summary>
        private string GetButtonText(E_ScreenInfoLeftButtons type)
        {
            // These six locals only receive the out values of FieldCurrentSwathNumberText in the
            // two swath number cases. The absolute case writes the first three and the relative
            // case writes the three named previous, and nothing reads any of them after the call.
            E_LightBarSwathNumberHeader currentLightBarSwathNumberHeader = default;
            int swathnumberdisplay = default;
            int swathNumToShow = default;
            E_LightBarSwathNumberHeader previousLightBarSwathNumberHeader = default;
            int previoustheswathnumberdisplay = default;
            int previousSwathNumToShow = default;

            // The whole switch sits inside the try. A null model, a rejected index or any other
            // exception while reading live status is therefore logged rather than passed to the
            // caller, and the caller gets an empty string.
            try
            {
                // Each case label maps one button to its text. A value with no case of its own
                // reaches default, where only the integer 999 produces text.
                switch (type)
                {
                    // Laser height has no flow mode or device check here. The text depends only on
                    // what GetDisplayAgLaserHeight returns.
                    case Enums.E_ScreenInfoLeftButtons.AgLaserHeight:
                        // Both flags are passed as true. Only Item2 of the returned tuple is
                        // shown, and the first item is ignored.
                        return MainControlService.GetDisplayAgLaserHeight(true, true).Item2;
                    break;

                    // Target dry rate is looked for in order: first the gate preparation target,
                    // then the metered target, and last a placeholder. The first condition that
                    // holds decides the text.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationRateTargetDryBtn:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                        {
                            // The gate target is used only with a TL gate controller
                            // (FlowControllerDryGateIsTL), or with LKHT combined with the flow
                            // type that other cases show as VR. Any other gate controller falls
                            // through to the checks below.
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL() ||
                                (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.LKHT &&
                                 MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Intelligate))
                            {
                                // A prepared target of zero or less falls through. The metered
                                // check that follows needs DryMetered mode, so a DryGate call in
                                // that state ends in the placeholder with the gate target's unit.
                                if (MainControlService.CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value > 0)
                                {
                                    // This branch writes "Target App%%" with no spaces, while both
                                    // metered branches write "Target App %% ". The label and value
                                    // parts therefore carry different padding depending on which
                                    // mode produced them.
                                    return "Target App%%" + MainControlService.CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.FormattedValueText();
                                }
                            }
                        }
                        // Metered targets are shown only when all three conditions hold:
                        // DryMetered mode, the Metered controller, and an active state of
                        // Metering. If any of them fails, control drops to the placeholder.
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered &&
                            MainControlService.ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered == E_FlowController.Metered &&
                            MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Metering)
                        {
                            // Automatic application rate control shows the calculated rate. Every
                            // other control mode shows the rate the user entered.
                            if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateControl == E_MeterateControl.AutomaticApplicationRate)
                            {
                                return "Target App %% " + MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedApplicationRateDryMetered.FormattedValueText();
                            }
                            else
                            {
                                return "Target App %% " + MainControlService.ApplicationFlowControlDryMeteredModel.UserApplicationRateDryMetered.FormattedValueText();
                            }
                        }
                        // This is the fallback for every mode and controller that did not match
                        // above. It gives the translated dry-target label, then "%%- ", then the
                        // short unit of the gate preparation target, so a dash stands where the
                        // number would be and the unit stays visible.
                        return $"{TranslationSource.Instance["FlightDisplay_Text_TargetDry"]}%%- {MainControlService.CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.ShortUnit}";
                    break;

                    // The liquid target shows a number only in Liquid mode. Every other mode,
                    // DualLiquid included, gets the dash with the liquid model's target unit.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationRateTargetLiquidBtn:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            // GetDisplayTargetApplicationRate(true) supplies the whole value part
                            // here. Only the label comes from translation.
                            return TranslationSource.Instance["FlightDisplay_Text_TargetLiquid"] + "%%" +
                                   MainControlService.GetDisplayTargetApplicationRate(true);
                        }
                        return $"{TranslationSource.Instance["FlightDisplay_Text_TargetLiquid"]}%%- {MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.ShortUnit}";
                    break;

                    // Estimated dry flow shows a number only while CurrentStatus.Applying is true.
                    // When not applying, the "%%- " plus unit form is used. DryGate reads the gate
                    // preparation estimate, and DryMetered reads the metered estimate.
                    case Enums.E_ScreenInfoLeftButtons.DryFlowRate: 
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                        {
                            if (MainControlService.CurrentStatus.Applying)
                            {
                                return "Est Flow%%" + MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.FormattedValueText();
                            }
                            return "Est Flow%%- " + MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.ShortUnit;
                        }
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if (MainControlService.CurrentStatus.Applying)
                            {
                                return "Est Flow%%" + MainControlService.CurrentStatus.EstimatedFlowRateMeterate.FormattedValueText();
                            }
                            return "Est Flow%%- " + MainControlService.CurrentStatus.EstimatedFlowRateMeterate.ShortUnit;
                        }
                        // Any other flow mode uses the gate estimate's own TextLabel instead of
                        // the literal "Est Flow". The value part is still the dash followed by the
                        // unit.
                        return MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.TextLabel + "%%- " +
                               MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.ShortUnit;
                    break;

                    // Applied liquid rate switches on the liquid controller, not on the flow mode,
                    // so a configured liquid controller yields applied rate text even in a dry
                    // mode. Each of the three handled controllers formats its own rate from the
                    // Applying flag.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationRateLiquid:
                        switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                        {
                            case E_FlowController.IntelliFlow:
                                // The primary-status controller reads its rate from
                                // PrimaryLiquidStatus. The legacy controller and the third
                                // controller below call their own GetDisplayAppliedRate with the
                                // same two arguments.
                                return TranslationSource.Instance["FlightDisplay_Text_Applied"] + "%%" +
                                       MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.GetDisplayPrimaryAppliedRate(
                                           MainControlService.CurrentStatus.Applying, true);
                            case E_FlowController.IntelliFlowLegacy:
                                return TranslationSource.Instance["FlightDisplay_Text_Applied"] + "%%" +
                                       MainControlService.CurrentStatus.LegacyIntelliFlowStatus.GetDisplayAppliedRate(
                                           MainControlService.CurrentStatus.Applying, true);
                            case E_FlowController.IntelliFlowFalcon:
                                return TranslationSource.Instance["FlightDisplay_Text_Applied"] + "%%" +
                                       MainControlService.CurrentStatus.FalconLiquidStatus.GetDisplayAppliedRate(
                                           MainControlService.CurrentStatus.Applying, true);
                            default:
                                // An unhandled controller returns an empty string. That is the
                                // same value the catch path produces, so the two cannot be told
                                // apart by the result.
                                return "";
                        }
                    break;

                    // Base speed is read from gate preparation only in DryGate mode with a TL gate
                    // controller. It is returned through FormattedText, so its label comes from
                    // the value object, while the N/A fallback uses the translated base speed key.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationDryBaseSpeedBtn:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate &&
                            MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL())
                        {
                            return MainControlService.CurrentStatus.LastDryGatePreparation.BaseSpeed.FormattedText();
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"] + "%%N/A";
                    break;

                    // E-Speed follows the same rule as base speed: DryGate mode with a TL gate
                    // controller. Any other case gets the literal "E-Speed%%N/A" with no unit.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationDryEverySpeed:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate &&
                            MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL())
                        {
                            return "E-Speed%%" + MainControlService.CurrentStatus.LastDryGatePreparation.EverySpeed.FormattedValueText();
                        }
                        return "E-Speed%%N/A";
                    break;

                    // GetDryMeteredBaseSpeed is called in both branches, for its value while
                    // Metering and only for its unit otherwise. A null result would therefore
                    // throw in either branch and end as an empty string.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationMeteredBaseSpeedBtn:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered &&
                            MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Metering)
                        {
                            return $"{TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"]}%%{MainControlService.GetDryMeteredBaseSpeed().FormattedValueText()}";
                        }
                        return $"{TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"]}%%- {MainControlService.GetDryMeteredBaseSpeed().ShortUnit}";
                    break;

                    // Metered E-Speed uses the same DryMetered plus Metering test as metered base
                    // speed. GetDryMeteredEverySpeed likewise supplies the value in one branch and
                    // the unit in the other.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationMeteredEverySpeedBtn:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered &&
                            MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Metering)
                        {
                            return "E-Speed%%" + MainControlService.GetDryMeteredEverySpeed().FormattedValueText();
                        }
                        return "E-Speed%%- " + MainControlService.GetDryMeteredEverySpeed().ShortUnit;
                    break;

                    // The tach target shows a number only in DryMetered mode while Metering and
                    // Applying are both true. The inner and outer fallbacks build the same
                    // dash-and-unit text, so the nesting changes only which branch gives the
                    // value.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationMeteredTargetTachRPM:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Metering &&
                                MainControlService.CurrentStatus.Applying)
                            {
                                // Example: in DryMetered mode, Metering and applying, the text is
                                // the translated tach label, "%%", and the formatted
                                // CurrentMeterateTachRPMTarget.
                                return $"{TranslationSource.Instance["FlightDisplay_Text_TargetTach"]}%%{MainControlService.CurrentStatus.CurrentMeterateTachRPMTarget.FormattedValueText()}";
                            }
                            return $"{TranslationSource.Instance["FlightDisplay_Text_TargetTach"]}%%- {MainControlService.CurrentStatus.CurrentMeterateTachRPMTarget.ShortUnit}";
                        }
                        return $"{TranslationSource.Instance["FlightDisplay_Text_TargetTach"]}%%- {MainControlService.CurrentStatus.CurrentMeterateTachRPMTarget.ShortUnit}";
                    break;

                    // The rotor target uses the same three conditions as the tach target. It reads
                    // CurrentMeterateRotorRPMTarget for both the value and the unit.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationMeteredTargetRotorRPM:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Metering &&
                                MainControlService.CurrentStatus.Applying)
                            {
                                return $"{TranslationSource.Instance["FlightDisplay_Text_TargetRotor"]}%%{MainControlService.CurrentStatus.CurrentMeterateRotorRPMTarget.FormattedValueText()}";
                            }
                            return $"{TranslationSource.Instance["FlightDisplay_Text_TargetRotor"]}%%- {MainControlService.CurrentStatus.CurrentMeterateRotorRPMTarget.ShortUnit}";
                        }
                        return $"{TranslationSource.Instance["FlightDisplay_Text_TargetRotor"]}%%- {MainControlService.CurrentStatus.CurrentMeterateRotorRPMTarget.ShortUnit}";
                    break;

                    // Motor control voltage needs Metering only, not Applying. Outside DryMetered
                    // mode it shows the translated N/A word instead of a dash and unit.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationMeteredMotorControlVoltage:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Metering)
                            {
                                return $"{TranslationSource.Instance["FlightDisplay_Text_MotorControl"]}%%{MainControlService.CurrentStatus.CurrentMeterateVoltage.FormattedValueText()}";
                            }
                            return $"{TranslationSource.Instance["FlightDisplay_Text_MotorControl"]}%%- {MainControlService.CurrentStatus.CurrentMeterateVoltage.ShortUnit}";
                        }
                        return $"{TranslationSource.Instance["FlightDisplay_Text_MotorControl"]}%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    // The meterate state becomes a word. Metering shows the translated Automatic,
                    // any other state inside DryMetered shows Manual, and any other flow mode
                    // shows N/A.
                    case Enums.E_ScreenInfoLeftButtons.ApplicationMeteredActiveBtn:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Metering)
                            {
                                return $"{TranslationSource.Instance["Global_Text_Meterate"]}%%{TranslationSource.Instance["Global_Text_Automatic"]}";
                            }
                            return $"{TranslationSource.Instance["Global_Text_Meterate"]}%%{TranslationSource.Instance["Global_Text_Manual"]}";
                        }
                        return $"{TranslationSource.Instance["Global_Text_Meterate"]}%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    // Area, time and volume or weight totals all share one shape: a switch on
                    // FlowMode that reads the matching per-mode field of RetentionItemsModel.
                    // Modes without such a field, DualLiquid and Fire among them, get the
                    // translated N/A word.
                    case Enums.E_ScreenInfoLeftButtons.AreaTotalBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return TranslationSource.Instance["Enum_Info_TotalArea"] + "%%" + MainControlService.RetentionItemsModel.TotalAreaLiquid.FormattedValueText();
                            case E_FlowMode.DryGate: return TranslationSource.Instance["Enum_Info_TotalArea"] + "%%" + MainControlService.RetentionItemsModel.TotalAreaDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered: return TranslationSource.Instance["Enum_Info_TotalArea"] + "%%" + MainControlService.RetentionItemsModel.TotalAreaDryMetered.FormattedValueText();
                            default: return TranslationSource.Instance["Enum_Info_TotalArea"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                    break;

                    // Load area keeps a fixed English label while the value still depends on the
                    // mode. In DryGate, for example, the result is "Load Area%%" followed by
                    // LoadAreaDryGate's formatted text.
                    case Enums.E_ScreenInfoLeftButtons.AreaLoad:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return "Load Area%%" + MainControlService.RetentionItemsModel.LoadAreaLiquid.FormattedValueText();
                            case E_FlowMode.DryGate: return "Load Area%%" + MainControlService.RetentionItemsModel.LoadAreaDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered: return "Load Area%%" + MainControlService.RetentionItemsModel.LoadAreaDryMetered.FormattedValueText();
                            default: return "Load Area%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                    break;

                    // Daily area is built like total area, but with the daily retained fields and
                    // the daily-area translation key.
                    case Enums.E_ScreenInfoLeftButtons.AreaDaily:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return TranslationSource.Instance["Enum_Info_DailyArea"] + "%%" + MainControlService.RetentionItemsModel.DailyAreaLiquid.FormattedValueText();
                            case E_FlowMode.DryGate: return TranslationSource.Instance["Enum_Info_DailyArea"] + "%%" + MainControlService.RetentionItemsModel.DailyAreaDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered: return TranslationSource.Instance["Enum_Info_DailyArea"] + "%%" + MainControlService.RetentionItemsModel.DailyAreaDryMetered.FormattedValueText();
                            default: return TranslationSource.Instance["Enum_Info_DailyArea"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                    break;

                    // Pattern area comes from CurrentStatus.Swathing rather than from retained
                    // items. It does not depend on flow mode.
                    case Enums.E_ScreenInfoLeftButtons.AreaPattern:
                        return "Pattern Area%%" + MainControlService.CurrentStatus.Swathing.PatternArea.FormattedValueText();
                    break;

                    // Job area is also mode-independent and reads CurrentStatus.JobArea.
                    case Enums.E_ScreenInfoLeftButtons.AreaJob:
                        return "Job Area%%" + MainControlService.CurrentStatus.JobArea.FormattedValueText();
                    break;

                    // Total time picks the retained total for the current mode. Modes other than
                    // Liquid, DryGate and DryMetered show N/A.
                    case Enums.E_ScreenInfoLeftButtons.TimeTotalBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return TranslationSource.Instance["Enum_Info_TotalTime"] + "%%" + MainControlService.RetentionItemsModel.TotalTimeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate: return TranslationSource.Instance["Enum_Info_TotalTime"] + "%%" + MainControlService.RetentionItemsModel.TotalTimeDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered: return TranslationSource.Instance["Enum_Info_TotalTime"] + "%%" + MainControlService.RetentionItemsModel.TotalTimeDryMetered.FormattedValueText();
                            default: return TranslationSource.Instance["Enum_Info_TotalTime"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                    break;

                    // Daily time uses the daily retained fields, with the same three modes and the
                    // same N/A fallback.
                    case Enums.E_ScreenInfoLeftButtons.TimeDaily:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return TranslationSource.Instance["Enum_Info_DailyTime"] + "%%" + MainControlService.RetentionItemsModel.DailyTimeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate: return TranslationSource.Instance["Enum_Info_DailyTime"] + "%%" + MainControlService.RetentionItemsModel.DailyTimeDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered: return TranslationSource.Instance["Enum_Info_DailyTime"] + "%%" + MainControlService.RetentionItemsModel.DailyTimeDryMetered.FormattedValueText();
                            default: return TranslationSource.Instance["Enum_Info_DailyTime"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                    break;

                    // Pattern time, like pattern area, comes from Swathing and ignores flow mode.
                    case Enums.E_ScreenInfoLeftButtons.TimePattern:
                        return "Pattern Time%%" + MainControlService.CurrentStatus.Swathing.PatternTime.FormattedValueText();
                    break;

                    // Job time reads CurrentStatus.JobTime whatever the flow mode.
                    case Enums.E_ScreenInfoLeftButtons.TimeJob:
                        return "Job Time%%" + MainControlService.CurrentStatus.JobTime.FormattedValueText();
                    break;

                    // Liquid is labelled Volume and both dry modes are labelled Weight. The
                    // default label contains both words, with N/A as its value.
                    case Enums.E_ScreenInfoLeftButtons.VolumeWeightTotalBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return "Total Volume%%" + MainControlService.RetentionItemsModel.TotalVolumeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate: return "Total Weight%%" + MainControlService.RetentionItemsModel.TotalWeightDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered: return "Total Weight%%" + MainControlService.RetentionItemsModel.TotalWeightDryMetered.FormattedValueText();
                            default: return "Total Volume/Weight%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                    break;

                    // Daily volume or weight uses the same label rule as the total, with values
                    // from the daily retained fields.
                    case Enums.E_ScreenInfoLeftButtons.VolumeWeightDaily:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return "Daily Volume%%" + MainControlService.RetentionItemsModel.DailyVolumeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate: return "Daily Weight%%" + MainControlService.RetentionItemsModel.DailyWeightDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered: return "Daily Weight%%" + MainControlService.RetentionItemsModel.DailyWeightDryMetered.FormattedValueText();
                            default: return "Daily Volume/Weight%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                    break;

                    // Pattern volume or weight comes from Swathing, not from RetentionItemsModel,
                    // so it has no retained counterpart here.
                    case Enums.E_ScreenInfoLeftButtons.VolumeWeightPattern:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return "Pattern Volume%%" + MainControlService.CurrentStatus.Swathing.PatternLiquidVolume.FormattedValueText();
                            case E_FlowMode.DryGate: return "Pattern Weight%%" + MainControlService.CurrentStatus.Swathing.PatternDryGateWeight.FormattedValueText();
                            case E_FlowMode.DryMetered: return "Pattern Weight%%" + MainControlService.CurrentStatus.Swathing.PatternDryMeteredWeight.FormattedValueText();
                            default: return "Pattern Volume/Weight%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                    break;

                    // Job volume or weight reads the job fields of CurrentStatus for the current
                    // mode.
                    case Enums.E_ScreenInfoLeftButtons.VolumeWeightJob:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return "Job Volume%%" + MainControlService.CurrentStatus.JobLiquidVolume.FormattedValueText();
                            case E_FlowMode.DryGate: return "Job Weight%%" + MainControlService.CurrentStatus.JobDryGateWeight.FormattedValueText();
                            case E_FlowMode.DryMetered: return "Job Weight%%" + MainControlService.CurrentStatus.JobDryMeteredWeight.FormattedValueText();
                            default: return "Job Volume/Weight%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                    break;

                    // Swath volume or weight is the current swath's amount. Its fallback is a
                    // literal "N/A" rather than the translated word.
                    case Enums.E_ScreenInfoLeftButtons.SwathVolumeWeight:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return "Swath Volume%%" + MainControlService.CurrentStatus.SwathVolumeLiquid.FormattedValueText();
                            case E_FlowMode.DryGate: return "Swath Weight%%" + MainControlService.CurrentStatus.SwathWeightDryGate.FormattedValueText();
                            case E_FlowMode.DryMetered: return "Swath Weight%%" + MainControlService.CurrentStatus.SwathWeightDryMetered.FormattedValueText();
                            default: return "Swath Volume/Weight%%N/A";
                        }
                    break;

                    // Shows the current swath and the two before it on one line, in the order
                    // current, minus one, minus two, separated by single spaces. The first two
                    // values use FormattedValueOnlyText, and only the last uses
                    // FormattedValueText.
                    case Enums.E_ScreenInfoLeftButtons.ThreeSwathVolumeWeight:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return $"Sw Vols%%{MainControlService.CurrentStatus.SwathVolumeLiquid.FormattedValueOnlyText()} {MainControlService.CurrentStatus.SwathMinus1VolumeLiquid.FormattedValueOnlyText()} {MainControlService.CurrentStatus.SwathMinus2VolumeLiquid.FormattedValueText()}";
                            case E_FlowMode.DryGate: return $"Sw Wts%%{MainControlService.CurrentStatus.SwathWeightDryGate.FormattedValueOnlyText()} {MainControlService.CurrentStatus.SwathMinus1WeightDryGate.FormattedValueOnlyText()} {MainControlService.CurrentStatus.SwathMinus2WeightDryGate.FormattedValueText()}";
                            case E_FlowMode.DryMetered: return $"Sw Wts%%{MainControlService.CurrentStatus.SwathWeightDryMetered.FormattedValueOnlyText()} {MainControlService.CurrentStatus.SwathMinus1WeightDryMetered.FormattedValueOnlyText()} {MainControlService.CurrentStatus.SwathMinus2WeightDryMetered.FormattedValueText()}";
                            default: return "3 Swath Volume/Weight%%N/A";
                        }
                    break;

                    // The calculator button returns only a translated caption, with no "%%" value
                    // part.
                    case Enums.E_ScreenInfoLeftButtons.CalculatorBtn:
                        return TranslationSource.Instance["FlightDisplay_Button_Calculator"];
                    break;

                    // The double spray flag from TrackingData is shown as a translated yes or no
                    // word. The two keys differ in letter case and are looked up exactly as
                    // written.
                    case Enums.E_ScreenInfoLeftButtons.DoubleSpray:
                        if (MainControlService.CurrentStatus.TrackingData.DoubleSpray)
                        {
                            return $"{TranslationSource.Instance["Global_Text_DoubleSpray"]}%%{TranslationSource.Instance["FlightDisplay_Text_YES"]}";
                        }
                        else
                        {
                            return $"{TranslationSource.Instance["Global_Text_DoubleSpray"]}%%{TranslationSource.Instance["FlightDisplay_Text_no"]}";
                        }
                    break;

                    // The base level depends on both controller and flow type. GADner and
                    // TLElectric build base, trim and GPS parts, and LKHT shows either a word or a
                    // map level. Every path not matched ends in "Base Lvl%%- " followed by a
                    // double-quote character.
                    case Enums.E_ScreenInfoLeftButtons.DryGateTargetLevelBtn:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode != E_FlowMode.DryGate)
                        {
                            return "Base Lvl%%- \"";
                        }
                        // For GADner, trim and GPS step counts come from the dry gate status and
                        // are halved by integer division before they are shown.
                        if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.GADner)
                        {
                            // Spreader and L16 share this branch and use the abbreviated trim and
                            // GPS translation keys.
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Spreader ||
                                MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.L16)
                            {
                                // The trim text has three forms: zero gives "  0 (" abbreviation
                                // ")", positive gives " + n", and negative gives " -n". Integer
                                // division truncates toward zero, so 5 steps show " + 2", -5 steps
                                // show " -2", and 1 shows " + 0".
                                string trimString;
                                string GPStrimString;

                                if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps == 0)
                                {
                                    trimString = $"  0 ({TranslationSource.Instance["FlightDisplay_Text_TrimAbbr"]})";
                                }
                                else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps > 0)
                                {
                                    trimString = $" + {(MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2).ToString()} ({TranslationSource.Instance["FlightDisplay_Text_TrimAbbr"]})";
                                }
                                else
                                {
                                    trimString = $" -{Math.Abs((MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2)).ToString()} ({TranslationSource.Instance["FlightDisplay_Text_TrimAbbr"]})";
                                }

                                // A GPS step value of exactly 128 leaves the GPS part empty. Any
                                // other value uses the zero, positive and negative forms, also
                                // halved, and the negative form writes " - " with a space after
                                // the minus, unlike the trim text.
                                if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps == 128)
                                {
                                    GPStrimString = "";
                                }
                                else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps == 0)
                                {
                                    GPStrimString = $"  0 ({TranslationSource.Instance["FlightDisplay_Text_GPSAbbr"]})";
                                }
                                else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps > 0)
                                {
                                    GPStrimString = $" + {(MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps / 2).ToString()} ({TranslationSource.Instance["FlightDisplay_Text_GPSAbbr"]})";
                                }
                                else
                                {
                                    GPStrimString = $" - {Math.Abs((MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps / 2)).ToString()} ({TranslationSource.Instance["FlightDisplay_Text_GPSAbbr"]})";
                                }
                                // The base level goes through ThirtySecondValueToString and is
                                // followed directly by the trim and GPS parts, which start with
                                // their own spaces. Example: a base string, then "  0 ("
                                // abbreviation ")", then an empty GPS part gives "Base%%" plus
                                // those two pieces.
                                return String.Format("Base%%{0}{1}{2}",
                                    FractionalConversionClass.ThirtySecondValueToString(
                                        MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds), trimString, GPStrimString);
                            }
                            // The VR flow type under GADner builds the same three parts, but with
                            // the full trim key and the global GPS key, and with a "VR%%" prefix.
                            // Unlike the TLElectric VR branch, it does not first check that the
                            // base level is positive.
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Intelligate)
                            {
                                string trimString;
                                string GPStrimString;

                                // Halving and sign handling here are the same as in the Spreader
                                // and L16 branch above. Only the translation key in the brackets
                                // differs.
                                if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps == 0)
                                {
                                    trimString = $"  0 ({TranslationSource.Instance["FlightDisplay_Text_Trim"]})";
                                }
                                else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps > 0)
                                {
                                    trimString = $" + {(MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2).ToString()} ({TranslationSource.Instance["FlightDisplay_Text_Trim"]})";
                                }
                                else
                                {
                                    trimString = $" -{Math.Abs((MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2)).ToString()} ({TranslationSource.Instance["FlightDisplay_Text_Trim"]})";
                                }

                                // The same 128 rule applies. For the VR type the bracketed GPS
                                // word comes from Global_Text_GPS instead of the abbreviated key.
                                if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps == 128)
                                {
                                    GPStrimString = "";
                                }
                                else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps == 0)
                                {
                                    GPStrimString = $"  0 ({TranslationSource.Instance["Global_Text_GPS"]})";
                                }
                                else if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps > 0)
                                {
                                    GPStrimString = $" + {(MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps / 2).ToString()} ({TranslationSource.Instance["Global_Text_GPS"]})";
                                }
                                else
                                {
                                    GPStrimString = $" - {Math.Abs((MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps / 2)).ToString()} ({TranslationSource.Instance["Global_Text_GPS"]})";
                                }
                                // Only the "VR%%" prefix and the bracket keys distinguish this
                                // result from the Spreader and L16 "Base%%" result.
                                return String.Format("VR%%{0}{1}{2}",
                                    FractionalConversionClass.ThirtySecondValueToString(
                                        MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds), trimString, GPStrimString);
                            }
                            // Any other GADner flow type gets the dash placeholder.
                            return "Base Lvl%%- \"";
                        }
                        // For TLElectric, manual trim comes from TLElectricGateStatus and GPS
                        // steps come from LastDryGatePreparation.GPSStepsThirtySeconds. Neither is
                        // halved, so a trim of 5 shows " + 5".
                        if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectric)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Spreader ||
                                MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.L16)
                            {
                                string trimString;
                                string GPStrimString;

                                // Trim uses the same three forms as under GADner, but the raw step
                                // count is printed, so -3 shows " -3".
                                if (MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps == 0)
                                {
                                    trimString = $"  0 ({TranslationSource.Instance["FlightDisplay_Text_TrimAbbr"]})";
                                }
                                else if (MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps > 0)
                                {
                                    trimString = $" + {MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps.ToString()} ({TranslationSource.Instance["FlightDisplay_Text_TrimAbbr"]})";
                                }
                                else
                                {
                                    trimString = $" -{Math.Abs((MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps)).ToString()} ({TranslationSource.Instance["FlightDisplay_Text_TrimAbbr"]})";
                                }

                                // The 128 check applies to the preparation's GPS steps here. Other
                                // values are printed unhalved, with " - " for negatives.
                                if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds == 128)
                                {
                                    GPStrimString = "";
                                }
                                else if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds == 0)
                                {
                                    GPStrimString = $"  0 ({TranslationSource.Instance["FlightDisplay_Text_GPSAbbr"]})";
                                }
                                else if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > 0)
                                {
                                    GPStrimString = $" + {MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds.ToString()} ({TranslationSource.Instance["FlightDisplay_Text_GPSAbbr"]})";
                                }
                                else
                                {
                                    GPStrimString = $" - {Math.Abs((MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds)).ToString()} ({TranslationSource.Instance["FlightDisplay_Text_GPSAbbr"]})";
                                }

                                // Same layout as the GADner spreader result. Only the sources of
                                // trim and GPS steps differ.
                                return String.Format("Base%%{0}{1}{2}",
                                    FractionalConversionClass.ThirtySecondValueToString(
                                        MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds), trimString, GPStrimString);
                            }
                            // The VR type under TLElectric needs a pre-GPS base level above zero.
                            // A level of zero or less skips all the part building and returns the
                            // dash placeholder.
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Intelligate)
                            {
                                if (MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds > 0)
                                {
                                    string trimString;
                                    string GPStrimString;

                                    // Full trim and global GPS keys are used, as in the GADner VR
                                    // branch. The step counts are printed raw, without halving.
                                    if (MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps == 0)
                                    {
                                        trimString = $"  0 ({TranslationSource.Instance["FlightDisplay_Text_Trim"]})";
                                    }
                                    else if (MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps > 0)
                                    {
                                        trimString = $" + {MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps.ToString()} ({TranslationSource.Instance["FlightDisplay_Text_Trim"]})";
                                    }
                                    else
                                    {
                                        trimString = $" -{Math.Abs(MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps).ToString()} ({TranslationSource.Instance["FlightDisplay_Text_Trim"]})";
                                    }

                                    // GPS steps of 128 again produce no GPS text. Otherwise the
                                    // same three forms are used.
                                    if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds == 128)
                                    {
                                        GPStrimString = "";
                                    }
                                    else if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds == 0)
                                    {
                                        GPStrimString = $"  0 ({TranslationSource.Instance["Global_Text_GPS"]})";
                                    }
                                    else if (MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > 0)
                                    {
                                        GPStrimString = $" + {MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds.ToString()} ({TranslationSource.Instance["Global_Text_GPS"]})";
                                    }
                                    else
                                    {
                                        GPStrimString = $" - {Math.Abs(MainControlService.CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds).ToString()} ({TranslationSource.Instance["Global_Text_GPS"]})";
                                    }

                                    // Example: a positive base level, a trim of 0 and GPS steps of
                                    // 128 give "VR%%", the converted level, "  0 (", the trim word
                                    // and ")".
                                    return String.Format("VR%%{0}{1}{2}",
                                        FractionalConversionClass.ThirtySecondValueToString(
                                            MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds), trimString, GPStrimString);
                                }
                            }
                            // This line is reached by TLElectric flow types other than the three
                            // handled ones, and by the VR type with a base level of zero or less.
                            return "Base Lvl%%- \"";
                        }
                        // LKHT builds no trim or GPS parts. Spreader and L16 show the translated
                        // AR controller word, and the VR type shows the polygon map target level.
                        if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.LKHT)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Spreader ||
                                MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.L16)
                            {
                                return "Base Lvl%%" +
                                       TranslationSource.Instance["FlightDisplay_Text_ARController"];
                            }
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Intelligate)
                            {
                                // The LKHT VR level comes from Polygons.PMapDryTargetLevel32, not
                                // from the gate preparation. It is still converted with
                                // ThirtySecondValueToString.
                                return "Base%%" +
                                       FractionalConversionClass.ThirtySecondValueToString(
                                           MainControlService.CurrentStatus.Polygons.PMapDryTargetLevel32);
                            }
                            return "Base Lvl%%- \"";
                        }
                        // Dry gate controllers other than GADner, TLElectric and LKHT all end here
                        // with the dash placeholder.
                        return "Base Lvl%%- \"";
                    break;

                    // The target level adds the manual trim steps to the pre-GPS base before
                    // conversion. Outside DryGate the label is "Target Level", while unmatched
                    // types inside DryGate use "Target Lvl", so the two placeholders differ.
                    case Enums.E_ScreenInfoLeftButtons.DryGateTargetLevelWithManualTrimBtn:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode != E_FlowMode.DryGate)
                        {
                            return "Target Level%%- \"";
                        }
                        // Under GADner the trim steps are added as raw counts without halving. A
                        // base of 40 and a trim of 4 pass 44 to ThirtySecondValueToString.
                        if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.GADner)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Spreader ||
                                MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.L16)
                            {
                                return String.Format("Target%%{0}",
                                    FractionalConversionClass.ThirtySecondValueToString(
                                        MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds +
                                            MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps));
                            }
                            // The VR type under GADner is shown only with a base level above zero.
                            // Otherwise the dash placeholder follows.
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Intelligate)
                            {
                                if (MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds > 0)
                                {
                                    return String.Format("VR%%{0}",
                                        FractionalConversionClass.ThirtySecondValueToString(
                                            MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds +
                                                MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps));
                                }
                            }
                            return "Target Lvl%%- \"";
                        }
                        // For TLElectric the trim comes from TLElectricGateStatus and is added to
                        // the same pre-GPS base. A base of 40 and a trim of -2 give 38.
                        if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectric)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Spreader ||
                                MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.L16)
                            {
                                return String.Format("Target%%{0}",
                                    FractionalConversionClass.ThirtySecondValueToString(
                                        MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds +
                                        MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps));
                            }
                            // As under GADner, the TLElectric VR target needs a positive base
                            // level. Otherwise it falls to "Target Lvl".
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Intelligate)
                            {
                                if (MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds > 0)
                                {
                                    return String.Format("VR%%{0}",
                                        FractionalConversionClass.ThirtySecondValueToString(
                                            MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds +
                                            MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps));
                                }
                            }
                            return "Target Lvl%%- \"";
                        }
                        // LKHT adds no trim here. Spreader and L16 reuse the "Base Lvl" label with
                        // the AR controller word, and the VR type shows the map target level with
                        // a "VR%%" prefix.
                        if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.LKHT)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Spreader ||
                                MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.L16)
                            {
                                return "Base Lvl%%" +
                                       TranslationSource.Instance["FlightDisplay_Text_ARController"];
                            }
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Intelligate)
                            {
                                return "VR%%" +
                                       FractionalConversionClass.ThirtySecondValueToString(
                                           MainControlService.CurrentStatus.Polygons.PMapDryTargetLevel32);
                            }
                            // Other LKHT flow types in this target case return a "Base Lvl"
                            // placeholder, not the "Target Lvl" one.
                            return "Base Lvl%%- \"";
                        }
                        return "Target Lvl%%- \"";
                    break;

                    // Gate edge lead times are shown only in DryGate mode, through the value's own
                    // FormattedText. Any other mode gets a fixed label and "--".
                    case Enums.E_ScreenInfoLeftButtons.PolyEdgeOntime:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                        {
                            return MainControlService.CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.FormattedText();
                        }
                        return "Edge On time:%%--";
                    break;

                    // The edge off time follows the same rule, reading GateEdgeOffLeadTime.
                    case Enums.E_ScreenInfoLeftButtons.PolyEdgeOfftime:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                        {
                            return MainControlService.CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.FormattedText();
                        }
                        return "Edge Off time:%%--";
                    break;

                    // The liquid encoder is shown only in Liquid mode. Each controller shows its
                    // encoder only while its own connection or heartbeat check passes. When that
                    // check fails, the inner break leaves only the controller switch and reaches
                    // the shared dash fallback.
                    case Enums.E_ScreenInfoLeftButtons.EncoderPositionLiquidValve:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                            {
                                case E_FlowController.IntelliFlow:
                                    // The primary-status controller uses the IntelliFlowConnected
                                    // method, while the legacy controller below checks its
                                    // HeartBeating property.
                                    if (MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
                                    {
                                        return MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.CurrentEncoder.FormattedText();
                                    }
                                break;
                                case E_FlowController.IntelliFlowLegacy:
                                    if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
                                    {
                                        return MainControlService.CurrentStatus.LegacyIntelliFlowStatus.CurrentEncoder.FormattedText();
                                    }
                                break;
                                case E_FlowController.IntelliFlowFalcon:
                                    // For the third controller, the position is shown only when
                                    // ValvePositionCurrent.UserValue is below 254. A value of 254
                                    // or more falls through to the dash.
                                    if (MainControlService.CurrentStatus.FalconLiquidStatus.ValvePositionCurrent.UserValue < 254)
                                    {
                                        // A degrees flag in DevicesLiquidControllerModel chooses
                                        // the degrees reading over the raw valve position.
                                        if (MainControlService.DevicesLiquidControllerModel.FalconFlowDegrees)
                                        {
                                            return MainControlService.CurrentStatus.FalconLiquidStatus.ValvePositionCurrentDegrees.FormattedText();
                                        }
                                        return MainControlService.CurrentStatus.FalconLiquidStatus.ValvePositionCurrent.FormattedText();
                                    }
                                break;

                                default:
                                    // An unhandled liquid controller returns the same dash text as
                                    // the shared fallback, without reaching it.
                                    return TranslationSource.Instance["FlightDisplay_Text_LiquidEncoder"] + "%%-";
                                break;
                            }
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_LiquidEncoder"] + "%%-";
                    break;

                    // Standard deviation is shown for the primary-status controller only while it
                    // is connected, and for the third controller only while it is heartbeating. If
                    // the first controller is configured but not connected, the else-if is skipped
                    // because the first condition was true, so the result is the dash.
                    case Enums.E_ScreenInfoLeftButtons.FlowmeterStandardDeviation:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid &&
                            MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow)
                        {
                            if (MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
                            {
                                return TranslationSource.Instance["FlightDisplay_Text_FlowmeterSD"] + "%%" +
                                        MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryStandardDeviation.FormattedValueText();
                            }
                        }else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid &&
                            MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlowFalcon &&
                            MainControlService.CurrentStatus.FalconLiquidStatus.HeartBeating)
                        {
                            return TranslationSource.Instance["FlightDisplay_Text_FlowmeterSD"] + "%%" + MainControlService.CurrentStatus.FalconLiquidStatus.StandardDeviation.FormattedValueText();
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_FlowmeterSD"] + "%%-";
                    break;

                    // In DryGate mode, GADner needs the connected check and TLElectric needs the
                    // Heartbeating status. Any other controller or mode gets the translated dry
                    // encoder label with a dash.
                    case Enums.E_ScreenInfoLeftButtons.DryGateEncoderPosition:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.GADner &&
                                MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
                            {
                                return MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.FormattedText();
                            }
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectric &&
                                MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
                            {
                                return MainControlService.CurrentStatus.TLElectricGateStatus.DryEncoderCurrent.FormattedText();
                            }
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_DryEncoder"] + "%%-";
                    break;

                    // The encoder level uses fixed codes: below -1 shows Unknown, -1 shows
                    // Latched, 0 shows SoftClose, and any positive n is converted as n - 1. For
                    // example, TLElectric returning 9 passes 8 to ThirtySecondValueToString.
                    case Enums.E_ScreenInfoLeftButtons.DryGateLevel:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectric)
                            {
                                if (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
                                {
                                    // TLElectric levels are in thirty-seconds, from
                                    // GetElectricDryGateLevelThirtySecondFromEncoder.
                                    int currentTLElevel = MainControlService.GetElectricDryGateLevelThirtySecondFromEncoder();

                                    if (currentTLElevel < -1)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" + TranslationSource.Instance["Global_Text_Unknown"];
                                    }
                                    if (currentTLElevel < 0)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" + TranslationSource.Instance["Global_Text_Latched"];
                                    }
                                    if (currentTLElevel == 0)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" + TranslationSource.Instance["Global_Text_SoftClose"];
                                    }
                                    return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" +
                                           FractionalConversionClass.ThirtySecondValueToString(currentTLElevel - 1);
                                }
                            }
                            else
                            {
                                // Every non-TLElectric controller in DryGate mode uses the
                                // connected check and sixteenth levels. A code of 5 therefore
                                // passes 4 to SixteenthValueToString.
                                if (MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
                                {
                                    int currentLevel = MainControlService.GetDryGateLevelSixteenthFromEncoder();

                                    if (currentLevel < -1)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" + TranslationSource.Instance["Global_Text_Unknown"];
                                    }
                                    if (currentLevel < 0)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" + TranslationSource.Instance["Global_Text_Latched"];
                                    }
                                    if (currentLevel == 0)
                                    {
                                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" + TranslationSource.Instance["Global_Text_SoftClose"];
                                    }
                                    return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" +
                                           FractionalConversionClass.SixteenthValueToString(currentLevel - 1);
                                }
                            }
                        }
                        else
                        {
                            // Outside DryGate mode, a heartbeating TLElectric controller still
                            // shows its encoder level with the same code mapping. No other
                            // controller does.
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectric &&
                                MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
                            {
                                int currentTLElevel = MainControlService.GetElectricDryGateLevelThirtySecondFromEncoder();

                                if (currentTLElevel < -1)
                                {
                                    return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" + TranslationSource.Instance["Global_Text_Unknown"];
                                }
                                if (currentTLElevel < 0)
                                {
                                    return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" + TranslationSource.Instance["Global_Text_Latched"];
                                }
                                if (currentTLElevel == 0)
                                {
                                    return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" + TranslationSource.Instance["Global_Text_SoftClose"];
                                }
                                return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%" +
                                       FractionalConversionClass.ThirtySecondValueToString(currentTLElevel - 1);
                            }
                        }
                        // This is the fallback when no connection or heartbeat holds. It is the
                        // dry level label with "%%- " and a double-quote character.
                        return TranslationSource.Instance["FlightDisplay_Text_DryLevel"] + "%%- \"";
                    break;

                    // The flow mode is mapped to a word. Fire uses the fixed "Fire Gate", and
                    // DualLiquid and any other mode show a dash.
                    case Enums.E_ScreenInfoLeftButtons.FlowControlBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.DryGate: return TranslationSource.Instance["Global_Text_FlowControl"] + "%%" + TranslationSource.Instance["FlightDisplay_Text_DryGate"];
                            case E_FlowMode.Liquid: return TranslationSource.Instance["Global_Text_FlowControl"] + "%%" + TranslationSource.Instance["FlightDisplay_Text_Liquid"];
                            case E_FlowMode.DryMetered: return TranslationSource.Instance["Global_Text_FlowControl"] + "%%" + TranslationSource.Instance["FlightDisplay_Text_DryMetered"];
                            case E_FlowMode.Fire: return TranslationSource.Instance["Global_Text_FlowControl"] + "%%Fire Gate";
                            default: return TranslationSource.Instance["Global_Text_FlowControl"] + "%%-";
                        }
                    break;

                    // Flow rate switches on the liquid controller without checking flow mode. An
                    // unhandled controller returns an empty string.
                    case Enums.E_ScreenInfoLeftButtons.FlowRateLiquid:
                        switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                        {
                            // Each controller formats its flow rate from the current Applying
                            // flag, passing true as the second argument.
                            case E_FlowController.IntelliFlow: return TranslationSource.Instance["FlightDisplay_Text_Flow"] + "%%" + MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.GetDisplayPrimaryFlowRate(MainControlService.CurrentStatus.Applying, true);
                            case E_FlowController.IntelliFlowLegacy: return TranslationSource.Instance["FlightDisplay_Text_Flow"] + "%%" + MainControlService.CurrentStatus.LegacyIntelliFlowStatus.GetDisplayFlowRate(MainControlService.CurrentStatus.Applying, true);
                            case E_FlowController.IntelliFlowFalcon: return TranslationSource.Instance["FlightDisplay_Text_Flow"] + "%%" + MainControlService.CurrentStatus.FalconLiquidStatus.GetDisplayFlowRate(MainControlService.CurrentStatus.Applying, true);
                            default: return "";
                        }
                    break;

                    case Enums.E_ScreenInfoLeftButtons.GPSHeading:
                        // Heading is an average from TrackingData over recent samples, and
                        // ConfigManagerService.TrackingInput selects how the average is taken.
                        return TranslationSource.Instance["FlightDisplay_Text_Heading"] + "%%" + MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).FormattedValueText();
                    break;

                    case Enums.E_ScreenInfoLeftButtons.GPSGroundSpeed:
                        // Ground speed uses the same recent averaging and the same TrackingInput
                        // setting as heading.
                        return TranslationSource.Instance["FlightDisplay_Text_Speed"] + "%%" + MainControlService.CurrentStatus.TrackingData.RecentGroundSpeedAverage(ConfigManagerService.TrackingInput).FormattedValueText();
                    break;

                    case Enums.E_ScreenInfoLeftButtons.GPSMSLAltitude:
                        // Altitude is returned whole through Height.FormattedText, so its label
                        // comes from the value object.
                        return MainControlService.CurrentStatus.TrackingData.Height.FormattedText();
                    break;

                    case Enums.E_ScreenInfoLeftButtons.GPSSatelliteCount:
                        // The satellite count pairs the NumSats label with its formatted value.
                        return MainControlService.CurrentStatus.TrackingData.NumSats.TextLabel + "%%" + MainControlService.CurrentStatus.TrackingData.NumSats.FormattedValueText();
                    break;

                    case Enums.E_ScreenInfoLeftButtons.GPSStatus:
                        // The GPS error summary becomes a word: Off shows Good, Warning shows
                        // Warning, and Error or any other state shows Error.
                        switch (MainControlService.Errors.GPSErrorSummary)
                        {
                            case E_ErrorState.Off: return TranslationSource.Instance["FlightDisplay_Text_GPSStatus"] + "%%" + TranslationSource.Instance["Global_Text_Good"];
                            case E_ErrorState.Warning: return TranslationSource.Instance["FlightDisplay_Text_GPSStatus"] + "%%" + TranslationSource.Instance["Global_Text_Warning"];
                            case E_ErrorState.Error: default: return TranslationSource.Instance["FlightDisplay_Text_GPSStatus"] + "%%" + TranslationSource.Instance["Global_Text_Error"];
                        }
                    break;

                    case Enums.E_ScreenInfoLeftButtons.LiquidPressurePrimaryBoom:
                        // Pressure shows Error when the primary status is not heartbeating, or
                        // when the pressure transducer reports an error. The || means either
                        // condition alone is enough.
                        if (!MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating ||
                            MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryPressureTransducerError)
                        {
                            return MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryPressure.TextLabel + "%%" +
                                   TranslationSource.Instance["Global_Text_Error"];
                        }
                        return MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryPressure.FormattedText();
                    break;

                    case Enums.E_ScreenInfoLeftButtons.PatternBtn:
                        // Every mode except Fire gets CurrentPatternForDisplay(true). Fire shows
                        // "Pattern%%N/A".
                        if (MainControlService.ApplicationFlowControlModel.FlowMode != E_FlowMode.Fire)
                        {
                            return MainControlService.CurrentPatternForDisplay(true);
                        }
                        return "Pattern%%N/A";
                    break;

                    case Enums.E_ScreenInfoLeftButtons.SwathHeading:
                        // Swath heading needs at least one swath line in the current field and a
                        // selected line. If indexing FieldSwathLines by CurrentFieldNumber throws,
                        // the catch logs it and the button shows an empty string.
                        if (MainControlService.CurrentStatus.Swathing.FieldSwathLines[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].Count > 0 &&
                            MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine != null)
                        {
                            // Both directions of the selected line are shown, the AB heading and
                            // then the opposite heading, separated by "/".
                            return TranslationSource.Instance["Enum_Info_SwathHeading"] + "%%" +
                                   MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine.GetABHeadingDegreeString() + "/" +
                                   MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine.GetOppositeABHeadingDegreeString();

                        }
                        return TranslationSource.Instance["Enum_Info_SwathHeading"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case Enums.E_ScreenInfoLeftButtons.SwathNumberAbsolute:
                        // With no selected line the text is the swath label followed by "#%%-".
                        if (MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine == null)
                        {
                            // This string.Format call has no arguments. The translated label is
                            // part of the format string, so a brace in the translation would throw
                            // and produce an empty result.
                            return string.Format(TranslationSource.Instance["FlightDisplay_Text_Swath"] + "#%%-");
                        }
                        // Here too the translation becomes part of the format string, with {0}
                        // receiving FieldCurrentSwathNumberText. HasPaint and the current field
                        // are passed, and the final true marks the absolute form.
                        return string.Format(TranslationSource.Instance["FlightDisplay_Text_Swath"] + "#%%{0}", MainControlService.FieldCurrentSwathNumberText(
                            MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine.HasPaint(),
                            MainControlService.CurrentStatus.Swathing.CurrentFieldNumber,
                            out currentLightBarSwathNumberHeader,
                            out swathnumberdisplay,
                            out swathNumToShow,
                            true));
                    break;

                    case Enums.E_ScreenInfoLeftButtons.SwathNumberRelative:
                        if (MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine == null)
                        {
                            return string.Format(TranslationSource.Instance["FlightDisplay_Text_Swath"] + "#%%-");
                        }
                        // The relative form passes false as the last argument and gets its out
                        // values in the previous-named locals. Nothing reads them afterwards.
                        return string.Format(TranslationSource.Instance["FlightDisplay_Text_Swath"] + "#%%{0}", MainControlService.FieldCurrentSwathNumberText(
                            MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine.HasPaint(),
                            MainControlService.CurrentStatus.Swathing.CurrentFieldNumber,
                            out previousLightBarSwathNumberHeader,
                            out previoustheswathnumberdisplay,
                            out previousSwathNumToShow,
                            false));
                    break;


                    // Swath width is shown for Liquid, DryGate and Fire through
                    // GetActualSwathWidth(false). DryMetered and any other mode reach the default
                    // break, leave the outer switch and return String.Empty.
                    case Enums.E_ScreenInfoLeftButtons.SwathWidthBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid: return TranslationSource.Instance["FlightDisplay_Text_LiquidSwath"] + "%%" + MainControlService.GetActualSwathWidth(false).FormattedValueText();
                            case E_FlowMode.DryGate: return TranslationSource.Instance["FlightDisplay_Text_DryGateSwath"] + "%%" + MainControlService.GetActualSwathWidth(false).FormattedValueText();
                            case E_FlowMode.Fire: return "Fire Swath%%" + MainControlService.GetActualSwathWidth(false).FormattedValueText();
                            default: break;
                        }
                    break;

                    case Enums.E_ScreenInfoLeftButtons.QTrackXTotalSwathsBtn:
                        // The swath count is shown only when the pattern type is QuickTrackX. Any
                        // other pattern type gets N/A.
                        if (MainControlService.PatternSwathPatternModel.PatternType == E_PatternType.QuickTrackX)
                        {
                            return TranslationSource.Instance["FlightDisplay_Text_QTXSwaths"] + "%%" +
                                   MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.FormattedValueText();
                        }
                        return TranslationSource.Instance["FlightDisplay_Text_QTXSwaths"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.DateTime:
                        // The time is the current UTC plus the unqualified
                        // CurrentStatus.UTCOffset, the same offset used for the log stamp in the
                        // catch. DateTime.ToString uses the current culture's default format, and
                        // the result has no "%%" part.
                        return (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString();
                    break;

                    case Enums.E_ScreenInfoLeftButtons.TimeToEdge:
                        // A positive time to edge shows the full formatted text. Zero or less
                        // shows only the label, with no value.
                        if (MainControlService.CurrentStatus.TimeToEdge.Value > 0)
                        {
                            return MainControlService.CurrentStatus.TimeToEdge.FormattedText();
                        }
                        return MainControlService.CurrentStatus.TimeToEdge.TextLabel;
                    break;

                    case Enums.E_ScreenInfoLeftButtons.DistanceToEdge:
                        // Distance to edge uses the same rule: the value is shown only when above
                        // zero.
                        if (MainControlService.CurrentStatus.DistanceToEdge.Value > 0)
                        {
                            return MainControlService.CurrentStatus.DistanceToEdge.FormattedText();
                        }
                        return MainControlService.CurrentStatus.DistanceToEdge.TextLabel;
                    break;

                    case Enums.E_ScreenInfoLeftButtons.None:
                        // The None button shows a fixed row of dashes, with no label or separator.
                        return "------";
                    break;

                    case E_ScreenInfoLeftButtons.CrossTrack:
                        // The sign of the value becomes an arrow. A positive value gets ">" after
                        // it, and a negative value gets "<" before its negated value, so -3.2
                        // shows "<" with the text for 3.2. Zero shows the plain value with no
                        // arrow.
                        if (MainControlService.CurrentStatus.SwathingResults.CrossTrackError.Value > 0.0)
                        {
                            return $"{MainControlService.CurrentStatus.SwathingResults.CrossTrackError.TextLabel}%%{MainControlService.CurrentStatus.SwathingResults.CrossTrackError.FormattedValueText()}>";
                        }
                        if (MainControlService.CurrentStatus.SwathingResults.CrossTrackError.Value < 0.0)
                        {
                            // The negation is written into the object returned by Copy(), not into
                            // CrossTrackError, and that object supplies the text.
                            SLDouble crossTrackError = MainControlService.CurrentStatus.SwathingResults.CrossTrackError.Copy();
                            crossTrackError.Value = MainControlService.CurrentStatus.SwathingResults.CrossTrackError.Value * -1;
                            return $"{MainControlService.CurrentStatus.SwathingResults.CrossTrackError.TextLabel}%%<{crossTrackError.FormattedValueText()}";
                        }
                        return $"{MainControlService.CurrentStatus.SwathingResults.CrossTrackError.TextLabel}%%{MainControlService.CurrentStatus.SwathingResults.CrossTrackError.FormattedValueText()}";
                    break;

                    case Enums.E_ScreenInfoLeftButtons.AreaPatternApplicationRateLiquid:

                        // While applying, this button shows the actual applied rate when the
                        // controller's condition holds. When not applying, it shows the pattern
                        // area with its own label instead.
                        if (MainControlService.CurrentStatus.Applying)
                        {
                            switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                            {
                                case E_FlowController.IntelliFlow:
                                    // The primary-status controller is used only when the
                                    // connected CAN controller type is one of the two listed
                                    // values. The legacy and third controllers need a heartbeat
                                    // instead.
                                    if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IFV4_2 ||
                                        MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IFA4)
                                    {
                                        return $"{TranslationSource.Instance["FlightDisplay_Text_Actual"]}%%{MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.GetDisplayPrimaryAppliedRate(MainControlService.CurrentStatus.Applying, true)}";
                                    }
                                // A failed controller check breaks out of the inner switch to the
                                // "Actual Rate" N/A line below, not to the pattern area text.
                                break;
                                case E_FlowController.IntelliFlowLegacy:
                                    if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
                                    {
                                        return $"{TranslationSource.Instance["FlightDisplay_Text_Actual"]}%%{MainControlService.CurrentStatus.LegacyIntelliFlowStatus.GetDisplayAppliedRate(MainControlService.CurrentStatus.Applying, true)}";
                                    }
                                break;
                                case E_FlowController.IntelliFlowFalcon:
                                    if (MainControlService.CurrentStatus.FalconLiquidStatus.HeartBeating)
                                    {
                                        return $"{TranslationSource.Instance["FlightDisplay_Text_Actual"]}%%{MainControlService.CurrentStatus.FalconLiquidStatus.GetDisplayAppliedRate(MainControlService.CurrentStatus.Applying, true)}";
                                    }
                                break;
                                default:
                                return $"{TranslationSource.Instance["FlightDisplay_Text_ActualRate"]}%%{TranslationSource.Instance["Global_Text_NA"]}";
                                break;
                            }
                            return $"{TranslationSource.Instance["FlightDisplay_Text_ActualRate"]}%%{TranslationSource.Instance["Global_Text_NA"]}";
                        }
                        // This line is reached only when not applying. The pattern area's
                        // TextLabel and value are shown.
                        return $"{MainControlService.CurrentStatus.Swathing.PatternArea.TextLabel}%%{MainControlService.CurrentStatus.Swathing.PatternArea.FormattedValueText()}";
                    break;

                    case Enums.E_ScreenInfoLeftButtons.AOI:
                        // AOI error uses the same arrow rule as cross track: ">" after a positive
                        // value, "<" before a negated copy for a negative value, and no arrow for
                        // zero.
                        if (MainControlService.CurrentStatus.SwathingResults.AOIError.Value > 0.0)
                        {
                            return $"{MainControlService.CurrentStatus.SwathingResults.AOIError.TextLabel}%%{MainControlService.CurrentStatus.SwathingResults.AOIError.FormattedValueText()}>";
                        }
                        if (MainControlService.CurrentStatus.SwathingResults.AOIError.Value < 0.0)
                        {
                            // As with cross track, the negated value lives in the Copy() result,
                            // and the text is taken from it.
                            SLDouble aoiError = MainControlService.CurrentStatus.SwathingResults.AOIError.Copy();
                            aoiError.Value = MainControlService.CurrentStatus.SwathingResults.AOIError.Value * -1;
                            return $"{MainControlService.CurrentStatus.SwathingResults.AOIError.TextLabel}%%<{aoiError.FormattedValueText()}";
                        }
                        return $"{MainControlService.CurrentStatus.SwathingResults.AOIError.TextLabel}%%{MainControlService.CurrentStatus.SwathingResults.AOIError.FormattedValueText()}";
                    break;

                    case Enums.E_ScreenInfoLeftButtons.HopperBtn:
                        // Liquid and DualLiquid share the liquid hopper load, and each dry mode
                        // has its own hopper field. Fire and any other mode show N/A.
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                            case E_FlowMode.DualLiquid:
                                return $"{TranslationSource.Instance["Global_Text_Hopper"]}%%" +
                                       MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.FormattedValueText();
                            case E_FlowMode.DryGate: return $"{TranslationSource.Instance["Global_Text_Hopper"]}%%" + MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.FormattedValueText();
                            case E_FlowMode.DryMetered: return $"{TranslationSource.Instance["Global_Text_Hopper"]}%%" + MainControlService.ApplicationHopperModel.CurrentHopperLoadMetered.FormattedValueText();
                            default: return $"{TranslationSource.Instance["Global_Text_Hopper"]}%%N/A";
                        }
                    break;

                    case Enums.E_ScreenInfoLeftButtons.GuidanceDistance:
                        // Guidance distance, time and bearing all come from
                        // CurrentStatus.Direction and do not depend on flow mode.
                        return $"{TranslationSource.Instance["Enum_ValueUnit_Distance"]}%%" + MainControlService.CurrentStatus.Direction.GuidanceDistance.FormattedValueText();
                    break;

                    case Enums.E_ScreenInfoLeftButtons.GuidanceTime:
                        return $"{TranslationSource.Instance["Enum_ValueUnit_Time"]}%%" + MainControlService.CurrentStatus.Direction.GuidanceTime.FormattedValueText();
                    break;                    
            
                    case Enums.E_ScreenInfoLeftButtons.GuidanceBearing:
                        return $"{TranslationSource.Instance["FlightDisplay_Text_Bearing"]}%%" + MainControlService.CurrentStatus.Direction.GuidanceBearing.FormattedValueText();
                    break;

                    case Enums.E_ScreenInfoLeftButtons.CurrentLog:
                        // The current log name is returned as is, with no label or "%%".
                        return MainControlService.CurrentLogName;
                    break;

                    case Enums.E_ScreenInfoLeftButtons.CurrentJobBtn:
                        // The job name follows the translated job label directly. It is not
                        // formatted.
                        return $"{TranslationSource.Instance["FlightDisplay_Text_Job"]}%%" + MainControlService.CurrentJobName;
                    break;

                    // A colon is placed before "%%" here. The flight mode name comes from
                    // ToName(false, true).
                    case Enums.E_ScreenInfoLeftButtons.GuidanceModeBtn: return TranslationSource.Instance["Global_Text_GuidanceMode"] + ":%%" + MainControlService.CurrentStatus.CurrentFlightMode.ToName(false, true);
                    break;

                    case Enums.E_ScreenInfoLeftButtons.SetPrimaryCalFactorBtn:
                        // The calibration factor is shown only in Liquid mode. The primary-status
                        // controller needs both a heartbeat and received settings, otherwise it
                        // shows the literal "Error". The legacy and third controllers read their
                        // stored factors from DevicesLiquidControllerModel without any device
                        // check.
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                            {
                                case E_FlowController.IntelliFlow:
                                    if (MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating &&
                                        MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.Received)
                                    {
                                        return $"{TranslationSource.Instance["Enum_Hotkey_CalFactor"]}%%{MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.FormattedValueText()}";
                                    }
                                    return $"{TranslationSource.Instance["Enum_Hotkey_CalFactor"]}%%Error";
                                case E_FlowController.IntelliFlowLegacy:
                                    return $"{TranslationSource.Instance["Enum_Hotkey_CalFactor"]}%%{MainControlService.DevicesLiquidControllerModel.LegacyIF_FlowmeterZFactor.FormattedValueText()}";
                                case E_FlowController.IntelliFlowFalcon:
                                    return $"{TranslationSource.Instance["Enum_Hotkey_CalFactor"]}%%{MainControlService.DevicesLiquidControllerModel.FalconFlowFlowmeterKFactor.FormattedValueText()}";

                                default:
                                return $"{TranslationSource.Instance["Enum_Hotkey_CalFactor"]}%%N/A";
                                break;
                            }
                        }
                        return $"{TranslationSource.Instance["Enum_Hotkey_CalFactor"]}%%N/A";
                    break;

                    case Enums.E_ScreenInfoLeftButtons.PolyPatternBtn:
                        // The poly pattern button shows only its translated caption, with no value
                        // part.
                        return $"{TranslationSource.Instance["Enum_Hotkey_PolyPattern"]}";
                    break;

                    case Enums.E_ScreenInfoLeftButtons.UTCTime:
                        // This returns the UTCTime enum value's own name through ToName, not a
                        // time reading.
                        return E_ScreenInfoLeftButtons.UTCTime.ToName(false, true);
                    break;

                    case Enums.E_ScreenInfoLeftButtons.DailyLoadCount:
                        // Load counts are returned through FormattedText, so the label comes from
                        // the retained value. The default joins the Loads and N/A words with a
                        // space instead of "%%".
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                            case E_FlowMode.DualLiquid:
                                return MainControlService.RetentionItemsModel.DailyLoadsLiquid.FormattedText();
                            case E_FlowMode.DryGate: return MainControlService.RetentionItemsModel.DailyLoadsDryGate.FormattedText();
                            case E_FlowMode.DryMetered: return MainControlService.RetentionItemsModel.DailyLoadsDryMetered.FormattedText();
                            case E_FlowMode.Fire: return MainControlService.RetentionItemsModel.DailyLoadsFire.FormattedText();
                            default: return $"{TranslationSource.Instance["Global_Text_Loads"]} {TranslationSource.Instance["Global_Text_NA"]}";
                        }
                    break;

                    case Enums.E_ScreenInfoLeftButtons.TotalLoadCountBtn:
                        // The total load count uses the same modes as the daily count, with Liquid
                        // and DualLiquid sharing the liquid total.
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                            case E_FlowMode.DualLiquid:
                                return MainControlService.RetentionItemsModel.TotalLoadsLiquid.FormattedText();
                            case E_FlowMode.DryGate: return MainControlService.RetentionItemsModel.TotalLoadsDryGate.FormattedText();
                            case E_FlowMode.DryMetered: return MainControlService.RetentionItemsModel.TotalLoadsDryMetered.FormattedText();
                            case E_FlowMode.Fire: return MainControlService.RetentionItemsModel.TotalLoadsFire.FormattedText();
                            default: return $"{TranslationSource.Instance["Global_Text_Loads"]} {TranslationSource.Instance["Global_Text_NA"]}";
                        }
                    break;

                    case Enums.E_ScreenInfoLeftButtons.ApplicationOffsetLookupTableProductBtn:
                        // The offset product is shown only in liquid modes, with offset enabled
                        // and a lookup table present. HasLookupTable is checked first, and the &&
                        // means ActiveLookupTable is not called without one.
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                            case E_FlowMode.DualLiquid:

                                if (MainControlService.ApplicationOffsetModel.Enabled && MainControlService.ApplicationOffsetModel.HasLookupTable())
                                {
                                    return $"{TranslationSource.Instance["FlightDisplay_Text_OffsetProduct"]}%%{MainControlService.ApplicationOffsetModel.ActiveLookupTable().ProductName}";
                                }
                                return $"{TranslationSource.Instance["FlightDisplay_Text_OffsetProduct"]}%%{TranslationSource.Instance["Global_Text_NA"]}";
                            break;
                            default: return $"{TranslationSource.Instance["FlightDisplay_Text_OffsetProduct"]}%%{TranslationSource.Instance["Global_Text_NA"]}";
                        }
                    break;

                    case E_ScreenInfoLeftButtons.TargetApplicationHeightBtn:
                        // Each mode reads ApplicationHeight from its own flow control model, and
                        // DualLiquid uses the dual model. The default returns only the N/A word,
                        // with no label.
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeight.FormattedText();
                            case E_FlowMode.DualLiquid:
                                return MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeight.FormattedText();
                            case E_FlowMode.DryGate:
                                return MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeight.FormattedText();
                            case E_FlowMode.DryMetered:
                                return MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeight.FormattedText();
                            case E_FlowMode.Fire:
                                return MainControlService.ApplicationFlowControlFireModel.ApplicationHeight.FormattedText();
                            default:
                                return TranslationSource.Instance["Global_Text_NA"];
                            break;
                        }
                    break;

                    case E_ScreenInfoLeftButtons.TargetApplicationHeightToleranceBtn:
                        // Height tolerance is chosen per mode in the same way as application
                        // height, and has the same bare N/A default.
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                return MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeightTolerance.FormattedText();
                            case E_FlowMode.DualLiquid:
                                return MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeightTolerance.FormattedText();
                            case E_FlowMode.DryGate:
                                return MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeightTolerance.FormattedText();
                            case E_FlowMode.DryMetered:
                                return MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeightTolerance.FormattedText();
                            case E_FlowMode.Fire:
                                return MainControlService.ApplicationFlowControlFireModel.ApplicationHeightTolerance.FormattedText();
                            default:
                                return TranslationSource.Instance["Global_Text_NA"];
                            break;
                        }
                    break;

                    case Enums.E_ScreenInfoLeftButtons.CaptureWindBtn:
                        // The wind is shown only with offset enabled, a liquid flow mode and
                        // offset data marked Applied. A CapWind source uses the capture label, and
                        // any other source uses the manual label.
                        if (MainControlService.ApplicationOffsetModel.Enabled && MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.CurrentStatus.ApplicationOffsetData.Applied)
                            {
                                if (MainControlService.CurrentStatus.ApplicationOffsetData.WindInputSource ==
                                    E_WindInputSource.CapWind)
                                {
                                    // The translated label is part of this format string, so its
                                    // braces would be read as placeholders. The speed uses "F1",
                                    // the direction is value-only with "F0", and a degree sign
                                    // follows it.
                                    return string.Format(TranslationSource.Instance["FlightDisplay_Text_CapWind"] + "%%{0} @ {1}°",
                                        MainControlService.CurrentStatus.ApplicationOffsetData.WindSpeed.FormattedValueText("F1"),
                                        MainControlService.CurrentStatus.ApplicationOffsetData.OffsetDirection.FormattedValueOnlyText("F0"));
                                }
                                return string.Format(TranslationSource.Instance["FlightDisplay_Text_MnlWind"] + "%%{0} @ {1}°",
                                    MainControlService.CurrentStatus.ApplicationOffsetData.WindSpeed.FormattedValueText("F1"),
                                    MainControlService.CurrentStatus.ApplicationOffsetData.OffsetDirection.FormattedValueOnlyText("F0"));
                            }
                        }
                        // Every failed condition, including offset data that is not applied, shows
                        // the capture wind label with N/A, whatever the source would have been.
                        return TranslationSource.Instance["FlightDisplay_Text_CapWind"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.AIMMSCurrentWind:
                        // Wind from the air-data block needs both a heartbeat and WindStatusGood.
                        // Otherwise the block's label is shown with the translated Error.
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating()  && MainControlService.CurrentStatus.AIMMSData.WindStatusGood)
                        {
                            return string.Format(TranslationSource.Instance["Global_Text_AIMMS"] +
                                   "%%{0} @ {1}",
                                    MainControlService.CurrentStatus.AIMMSData.AIMMSWindInstantaneousSpeed().FormattedValueText(),
                                    MainControlService.CurrentStatus.AIMMSData.AIMMSWindInstantaneousSource().FormattedValueText());
                        }
                        return $"{TranslationSource.Instance["Global_Text_AIMMS"]}%%{TranslationSource.Instance["Global_Text_Error"]}";
                    break;

                    case E_ScreenInfoLeftButtons.AIMMSOutsideAirTemperature:
                        // Each air-data reading below uses the same rule: the full formatted text
                        // while heartbeating, or the reading's own label with the translated Error
                        // when not.
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.Temperature.FormattedText();
                        }
                        return MainControlService.CurrentStatus.AIMMSData.Temperature.TextLabel + "%%" +
                               TranslationSource.Instance["Global_Text_Error"];
                    break;

                    case E_ScreenInfoLeftButtons.AIMMSAOAPressureDifferential:
                        // The AOA pressure differential follows the heartbeat rule above.
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.AOAPressureDifferential.FormattedText();
                        }
                        return MainControlService.CurrentStatus.AIMMSData.AOAPressureDifferential.TextLabel + "%%" +
                               TranslationSource.Instance["Global_Text_Error"];
                    break;

                    case E_ScreenInfoLeftButtons.AIMMSBarometricPressure:
                        // Barometric pressure follows the same heartbeat rule.
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.BarometricPressure.FormattedText();
                        }
                        return MainControlService.CurrentStatus.AIMMSData.BarometricPressure.TextLabel + "%%" +
                               TranslationSource.Instance["Global_Text_Error"];
                    break;

                    case E_ScreenInfoLeftButtons.AIMMSRelativeHumidity:
                        // Relative humidity follows the same heartbeat rule.
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.RelativeHumidity.FormattedText();
                        }
                        return MainControlService.CurrentStatus.AIMMSData.RelativeHumidity.TextLabel + "%%" +
                               TranslationSource.Instance["Global_Text_Error"];
                    break;

                    case E_ScreenInfoLeftButtons.AIMMSSideslipAngle:
                        // Sideslip angle follows the same heartbeat rule.
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.SideSlipAngle.FormattedText();
                        }
                        return MainControlService.CurrentStatus.AIMMSData.SideSlipAngle.TextLabel + "%%" +
                               TranslationSource.Instance["Global_Text_Error"];
                    break;

                    case E_ScreenInfoLeftButtons.AIMMSSideslipDifferential:
                        // Sideslip differential follows the same heartbeat rule.
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.SideSlipDifferential.FormattedText();
                        }
                        return MainControlService.CurrentStatus.AIMMSData.SideSlipDifferential.TextLabel + "%%" +
                               TranslationSource.Instance["Global_Text_Error"];
                    break;

                    case E_ScreenInfoLeftButtons.AIMMSTrueAirSpeed:
                        // True airspeed follows the same heartbeat rule.
                        if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                        {
                            return MainControlService.CurrentStatus.AIMMSData.TrueAirspeed.FormattedText();
                        }
                        return MainControlService.CurrentStatus.AIMMSData.TrueAirspeed.TextLabel + "%%" +
                               TranslationSource.Instance["Global_Text_Error"];
                    break;

                    case E_ScreenInfoLeftButtons.Micronair_1:
                        // Atomizer slot k reads AtomizerData[k-1]. It needs a liquid flow mode, a
                        // boom whose BoomControl is AIMMS_LC, and a heartbeat. A missing heartbeat
                        // shows the ERR word, and a failed mode or boom check shows N/A.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            // HasBoom is checked first, and the && means ActiveBoom() is never
                            // called when there is no boom.
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.AIMMS_LC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    // If reading this index throws, the catch logs it and the
                                    // button shows an empty string.
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[0].FormattedText();
                                }
                                return TranslationSource.Instance["Enum_Info_Atomizer1"] + "%%" + TranslationSource.Instance["Global_Text_ERR"];
                            }
                            return TranslationSource.Instance["Enum_Info_Atomizer1"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["Enum_Info_Atomizer1"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.Micronair_2:
                        // Slot 2 reads index 1, with the same mode, boom and heartbeat conditions
                        // as slot 1.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.AIMMS_LC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[1].FormattedText();
                                }
                                return TranslationSource.Instance["Enum_Info_Atomizer2"] + "%%" + TranslationSource.Instance["Global_Text_ERR"];
                            }
                            return TranslationSource.Instance["Enum_Info_Atomizer2"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["Enum_Info_Atomizer2"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.Micronair_3:
                        // Slot 3 reads index 2, with the same conditions.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.AIMMS_LC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[2].FormattedText();
                                }
                                return TranslationSource.Instance["Enum_Info_Atomizer3"] + "%%" + TranslationSource.Instance["Global_Text_ERR"];
                            }
                            return TranslationSource.Instance["Enum_Info_Atomizer3"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["Enum_Info_Atomizer3"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.Micronair_4:
                        // Slot 4 reads index 3, with the same conditions.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.AIMMS_LC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[3].FormattedText();
                                }
                                return TranslationSource.Instance["Enum_Info_Atomizer4"] + "%%" + TranslationSource.Instance["Global_Text_ERR"];
                            }
                            return TranslationSource.Instance["Enum_Info_Atomizer4"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["Enum_Info_Atomizer4"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.Micronair_5:
                        // Slot 5 reads index 4, with the same conditions.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.AIMMS_LC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[4].FormattedText();
                                }
                                return TranslationSource.Instance["Enum_Info_Atomizer5"] + "%%" + TranslationSource.Instance["Global_Text_ERR"];
                            }
                            return TranslationSource.Instance["Enum_Info_Atomizer5"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["Enum_Info_Atomizer5"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.Micronair_6:
                        // Slot 6 reads index 5, with the same conditions.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.AIMMS_LC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[5].FormattedText();
                                }
                                return TranslationSource.Instance["Enum_Info_Atomizer6"] + "%%" + TranslationSource.Instance["Global_Text_ERR"];
                            }
                            return TranslationSource.Instance["Enum_Info_Atomizer6"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["Enum_Info_Atomizer6"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.Micronair_7:
                        // Slot 7 reads index 6, with the same conditions.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.AIMMS_LC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[6].FormattedText();
                                }
                                return TranslationSource.Instance["Enum_Info_Atomizer7"] + "%%" + TranslationSource.Instance["Global_Text_ERR"];
                            }
                            return TranslationSource.Instance["Enum_Info_Atomizer7"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["Enum_Info_Atomizer7"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.Micronair_8:
                        // Slot 8 reads index 7, with the same conditions.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.AIMMS_LC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[7].FormattedText();
                                }
                                return TranslationSource.Instance["Enum_Info_Atomizer8"] + "%%" + TranslationSource.Instance["Global_Text_ERR"];
                            }
                            return TranslationSource.Instance["Enum_Info_Atomizer8"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["Enum_Info_Atomizer8"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.Micronair_9:
                        // Slot 9 reads index 8, with the same conditions.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.AIMMS_LC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[8].FormattedText();
                                }
                                return TranslationSource.Instance["Enum_Info_Atomizer9"] + "%%" + TranslationSource.Instance["Global_Text_ERR"];
                            }
                            return TranslationSource.Instance["Enum_Info_Atomizer9"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["Enum_Info_Atomizer9"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;

                    case E_ScreenInfoLeftButtons.Micronair_10:
                        // Slot 10 reads index 9, the highest index these cases read.
                        if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode())
                        {
                            if (MainControlService.DevicesBoomsModel.HasBoom() && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.AIMMS_LC)
                            {
                                if (MainControlService.CurrentStatus.MicronairData.HeartBeating)
                                {
                                    return MainControlService.CurrentStatus.MicronairData.AtomizerData[9].FormattedText();
                                }
                                return TranslationSource.Instance["Enum_Info_Atomizer10"] + "%%" + TranslationSource.Instance["Global_Text_ERR"];
                            }
                            return TranslationSource.Instance["Enum_Info_Atomizer10"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                        }
                        return TranslationSource.Instance["Enum_Info_Atomizer10"] + "%%" + TranslationSource.Instance["Global_Text_NA"];
                    break;


                    case E_ScreenInfoLeftButtons.FireGateLevel:
                        // The fire gate level needs Fire mode and a heartbeat from the fire data.
                        // In auto mode it shows the GateLevel name, and otherwise the literal
                        // "Manual". "Error" and "N/A" here are fixed English strings.
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Fire)
                        {
                            if (MainControlService.CurrentStatus.TranslandFireIIData.HeartBeating)
                            {
                                if (MainControlService.CurrentStatus.TranslandFireIIData.AutoMode)
                                {
                                    return $"Fire Lvl%%{MainControlService.CurrentStatus.TranslandFireIIData.GateLevel.ToName(false, true)}";
                                }
                                return $"Fire Lvl%%Manual";
                            }
                            return $"Fire Lvl%%Error";
                        }
                        return "Fire Lvl%%N/A";
                    break;

                    case E_ScreenInfoLeftButtons.FireGateMode:
                        // The fire gate mode uses the same checks as the level: Auto or Manual
                        // with a heartbeat, Error without one, and N/A outside Fire mode.
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Fire)
                        {
                            if (MainControlService.CurrentStatus.TranslandFireIIData.HeartBeating)
                            {
                                if (MainControlService.CurrentStatus.TranslandFireIIData.AutoMode)
                                {
                                    return "Fire Mode%%Auto";
                                }
                                return "Fire Mode%%Manual";
                            }
                            return "Fire Mode%%Error";
                        }
                        return "Fire Mode%%N/A";
                    break;

                    case E_ScreenInfoLeftButtons.PolyArea:
                        // The current polygon area is returned through its own FormattedText.
                        return MainControlService.CurrentStatus.Polygons.CurrentPolyArea.FormattedText();
                    break;

                    case E_ScreenInfoLeftButtons.L8Warning1:
                        // Warning button k shows list entry k-1 only when the list is not null and
                        // holds at least k entries. The null test comes first, and the && means
                        // Count is never read on a null list.
                        if (MainControlService.CurrentStatus._newLightbarADSBWarningPointList != null
                            && MainControlService.CurrentStatus._newLightbarADSBWarningPointList.Count >= 1)
                        {
                            LightbarADSBWarningPoint adsbWarning = MainControlService.CurrentStatus._newLightbarADSBWarningPointList[0];
                            // The output is "W1" followed by the warning ID, LED and importance,
                            // separated by commas and printed with their default ToString.
                            return $"W1 {adsbWarning.WarningID}, {adsbWarning.LED}, {adsbWarning.Importance}";
                        }
                        return $"L8 Warning 1: N/A";
                    break;

                    case E_ScreenInfoLeftButtons.L8Warning2:
                        // Warning 2 needs at least two entries and reads index 1.
                        if (MainControlService.CurrentStatus._newLightbarADSBWarningPointList != null
                            && MainControlService.CurrentStatus._newLightbarADSBWarningPointList.Count >= 2)
                        {
                            LightbarADSBWarningPoint adsbWarning = MainControlService.CurrentStatus._newLightbarADSBWarningPointList[1];
                            return $"W2 {adsbWarning.WarningID}, {adsbWarning.LED}, {adsbWarning.Importance}";
                        }
                        return $"L8 Warning 2: N/A";
                    break;

                    case E_ScreenInfoLeftButtons.L8Warning3:
                        // Warning 3 needs at least three entries and reads index 2.
                        if (MainControlService.CurrentStatus._newLightbarADSBWarningPointList != null
                            && MainControlService.CurrentStatus._newLightbarADSBWarningPointList.Count >= 3)
                        {
                            LightbarADSBWarningPoint adsbWarning = MainControlService.CurrentStatus._newLightbarADSBWarningPointList[2];
                            return $"W3 {adsbWarning.WarningID}, {adsbWarning.LED}, {adsbWarning.Importance}";
                        }
                        return $"L8 Warning 3: N/A";
                    break;

                    case E_ScreenInfoLeftButtons.L8Warning4:
                        // Warning 4 needs at least four entries and reads index 3.
                        if (MainControlService.CurrentStatus._newLightbarADSBWarningPointList != null
                            && MainControlService.CurrentStatus._newLightbarADSBWarningPointList.Count >= 4)
                        {
                            LightbarADSBWarningPoint adsbWarning = MainControlService.CurrentStatus._newLightbarADSBWarningPointList[3];
                            return $"W4 {adsbWarning.WarningID}, {adsbWarning.LED}, {adsbWarning.Importance}";
                        }
                        return $"L8 Warning 4: N/A";
                    break;

                    case E_ScreenInfoLeftButtons.L8Warning5:
                        // Warning 5 needs at least five entries and reads index 4.
                        if (MainControlService.CurrentStatus._newLightbarADSBWarningPointList != null
                            && MainControlService.CurrentStatus._newLightbarADSBWarningPointList.Count >= 5)
                        {
                            LightbarADSBWarningPoint adsbWarning = MainControlService.CurrentStatus._newLightbarADSBWarningPointList[4];
                            return $"W5 {adsbWarning.WarningID}, {adsbWarning.LED}, {adsbWarning.Importance}";
                        }
                        return $"L8 Warning 5: N/A";
                    break;

                    case E_ScreenInfoLeftButtons.L8Contact1:
                        // Contact k reads sortedContacts[k-1]. An Obstacle needs at least one
                        // TimeDistanceList entry, and the first entry's distance is shown. An
                        // ADSBContact shows its call sign. Any other type, or an obstacle with an
                        // empty list, falls to N/A.
                        if (MainControlService.CurrentStatus.sortedContacts != null
                            && MainControlService.CurrentStatus.sortedContacts.Count >= 1)
                        {
                            if (MainControlService.CurrentStatus.sortedContacts[0] is Obstacle)
                            {
                                Obstacle obstacle = (Obstacle)MainControlService.CurrentStatus.sortedContacts[0];
                                if (obstacle.TimeDistanceList.Count > 0)
                                {
                                    // Point obstacles add their PointObstacleType name. Warning
                                    // state and angle use F2 and distance uses F0, so 0.5 prints
                                    // as 0.50 and a distance of 1234.6 prints as 1235.
                                    if (obstacle.MajorObstacleType == E_ObstacleType.PointObstacle)
                                    {
                                        return
                                            $"C1 {obstacle.Source}, {obstacle.PointObstacleType.ToName(false, true)}, {obstacle.InternalWarningId}, {obstacle.WarningState:F2}, {obstacle.WarningAngle:F2}, {obstacle.TimeDistanceList[0].Distance:F0}";
                                    }
                                    return $"C1 {obstacle.Source}, {obstacle.InternalWarningId}, {obstacle.WarningState:F2}, {obstacle.WarningAngle:F2}, {obstacle.TimeDistanceList[0].Distance:F0}";
                                }
                            }
                            else if (MainControlService.CurrentStatus.sortedContacts[0] is ADSBContact)
                            {
                                ADSBContact contact = (ADSBContact)MainControlService.CurrentStatus.sortedContacts[0];
                                // ADSB contacts show no distance, only call sign, warning ID, and
                                // state and angle to two decimals.
                                return $"C1 {contact.CallSign}, {contact.InternalWarningId}, {contact.WarningState:F2}, {contact.WarningAngle:F2}";
                            }
                        }
                        return $"L8 Contact 1: N/A";
                    break;

                    case E_ScreenInfoLeftButtons.L8Contact2:
                        // Contact 2 uses the same type tests on index 1 and needs at least two
                        // contacts.
                        if (MainControlService.CurrentStatus.sortedContacts != null
                            && MainControlService.CurrentStatus.sortedContacts.Count >= 2)
                        {
                            if (MainControlService.CurrentStatus.sortedContacts[1] is Obstacle)
                            {
                                Obstacle obstacle = (Obstacle)MainControlService.CurrentStatus.sortedContacts[1];
                                if (obstacle.TimeDistanceList.Count > 0)
                                {
                                    if (obstacle.MajorObstacleType == E_ObstacleType.PointObstacle)
                                    {
                                        return
                                            $"C2 {obstacle.Source}, {obstacle.PointObstacleType.ToName(false, true)}, {obstacle.InternalWarningId}, {obstacle.WarningState:F2}, {obstacle.WarningAngle:F2}, {obstacle.TimeDistanceList[0].Distance:F0}";
                                    }
                                    return $"C2 {obstacle.Source}, {obstacle.InternalWarningId}, {obstacle.WarningState:F2}, {obstacle.WarningAngle:F2}, {obstacle.TimeDistanceList[0].Distance:F0}";
                                }
                            }
                            else if (MainControlService.CurrentStatus.sortedContacts[1] is ADSBContact)
                            {
                                ADSBContact contact = (ADSBContact)MainControlService.CurrentStatus.sortedContacts[1];
                                return $"C2 {contact.CallSign}, {contact.InternalWarningId}, {contact.WarningState:F2}, {contact.WarningAngle:F2}";
                            }
                        }
                        return $"L8 Contact 2: N/A";
                    break;

                    case E_ScreenInfoLeftButtons.L8Contact3:
                        // Contact 3 uses the same type tests on index 2 and needs at least three
                        // contacts.
                        if (MainControlService.CurrentStatus.sortedContacts != null
                            && MainControlService.CurrentStatus.sortedContacts.Count >= 3)
                        {
                            if (MainControlService.CurrentStatus.sortedContacts[2] is Obstacle)
                            {
                                Obstacle obstacle = (Obstacle)MainControlService.CurrentStatus.sortedContacts[2];
                                if (obstacle.TimeDistanceList.Count > 0)
                                {
                                    if (obstacle.MajorObstacleType == E_ObstacleType.PointObstacle)
                                    {
                                        return
                                            $"C3 {obstacle.Source}, {obstacle.PointObstacleType.ToName(false, true)}, {obstacle.InternalWarningId}, {obstacle.WarningState:F2}, {obstacle.WarningAngle:F2}, {obstacle.TimeDistanceList[0].Distance:F0}";
                                    }
                                    return $"C3 {obstacle.Source}, {obstacle.InternalWarningId}, {obstacle.WarningState:F2}, {obstacle.WarningAngle:F2}, {obstacle.TimeDistanceList[0].Distance:F0}";
                                }
                            }
                            else if (MainControlService.CurrentStatus.sortedContacts[2] is ADSBContact)
                            {
                                ADSBContact contact = (ADSBContact)MainControlService.CurrentStatus.sortedContacts[2];
                                return $"C3 {contact.CallSign}, {contact.InternalWarningId}, {contact.WarningState:F2}, {contact.WarningAngle:F2}";
                            }
                        }
                        return $"L8 Contact 3: N/A";
                    break;

                    case E_ScreenInfoLeftButtons.L8Contact4:
                        // Contact 4 uses the same type tests on index 3 and needs at least four
                        // contacts.
                        if (MainControlService.CurrentStatus.sortedContacts != null
                            && MainControlService.CurrentStatus.sortedContacts.Count >= 4)
                        {
                            if (MainControlService.CurrentStatus.sortedContacts[3] is Obstacle)
                            {
                                Obstacle obstacle = (Obstacle)MainControlService.CurrentStatus.sortedContacts[3];
                                if (obstacle.TimeDistanceList.Count > 0)
                                {
                                    if (obstacle.MajorObstacleType == E_ObstacleType.PointObstacle)
                                    {
                                        return
                                            $"C4 {obstacle.Source}, {obstacle.PointObstacleType.ToName(false, true)}, {obstacle.InternalWarningId}, {obstacle.WarningState:F2}, {obstacle.WarningAngle:F2}, {obstacle.TimeDistanceList[0].Distance:F0}";
                                    }
                                    return $"C4 {obstacle.Source}, {obstacle.InternalWarningId}, {obstacle.WarningState:F2}, {obstacle.WarningAngle:F2}, {obstacle.TimeDistanceList[0].Distance:F0}";
                                }
                            }
                            else if (MainControlService.CurrentStatus.sortedContacts[3] is ADSBContact)
                            {
                                ADSBContact contact = (ADSBContact)MainControlService.CurrentStatus.sortedContacts[3];
                                return $"C4 {contact.CallSign}, {contact.InternalWarningId}, {contact.WarningState:F2}, {contact.WarningAngle:F2}";
                            }
                        }
                        return $"L8 Contact 4: N/A";
                    break;

                    case E_ScreenInfoLeftButtons.L8Contact5:
                        // Contact 5 uses the same type tests on index 4 and needs at least five
                        // contacts.
                        if (MainControlService.CurrentStatus.sortedContacts != null
                            && MainControlService.CurrentStatus.sortedContacts.Count >= 5)
                        {
                            if (MainControlService.CurrentStatus.sortedContacts[4] is Obstacle)
                            {
                                Obstacle obstacle = (Obstacle)MainControlService.CurrentStatus.sortedContacts[4];
                                if (obstacle.TimeDistanceList.Count > 0)
                                {
                                    if (obstacle.MajorObstacleType == E_ObstacleType.PointObstacle)
                                    {
                                        return
                                            $"C5 {obstacle.Source}, {obstacle.PointObstacleType.ToName(false, true)}, {obstacle.InternalWarningId}, {obstacle.WarningState:F2}, {obstacle.WarningAngle:F2}, {obstacle.TimeDistanceList[0].Distance:F0}";
                                    }
                                    return $"C5 {obstacle.Source}, {obstacle.InternalWarningId}, {obstacle.WarningState:F2}, {obstacle.WarningAngle:F2}, {obstacle.TimeDistanceList[0].Distance:F0}";
                                }
                            }
                            else if (MainControlService.CurrentStatus.sortedContacts[4] is ADSBContact)
                            {
                                ADSBContact contact = (ADSBContact)MainControlService.CurrentStatus.sortedContacts[4];
                                return $"C5 {contact.CallSign}, {contact.InternalWarningId}, {contact.WarningState:F2}, {contact.WarningAngle:F2}";
                            }
                        }
                        return $"L8 Contact 5: N/A";
                    break;

                    case E_ScreenInfoLeftButtons.TLEGTemp:
                        // The gate temperature is shown only while TLElectricGateStatus reports
                        // Heartbeating. Otherwise a dash follows the fixed label.
                        if (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
                        {
                            return "TLEG Temp:%%" + MainControlService.CurrentStatus.TLElectricGateStatus.Temperature.FormattedValueText();
                        }
                        return "TLEG Temp:%%-";
                    break;

                    case E_ScreenInfoLeftButtons.SwathLineCount:
                        {
                            // Swath lines are summed over every field, not just the current one.
                            // With no fields the loop does not run and the count stays 0, so
                            // fields of 3 and 5 lines show 8.
                            int lineCount = 0;
                            for (int i = 0; i < MainControlService.CurrentStatus.Swathing.FieldSwathLines.Count; i++)
                            {
                                lineCount += MainControlService.CurrentStatus.Swathing.FieldSwathLines[i].Count;
                            }
                            return "Swath Line Count%%" + lineCount.ToString();
                        }
                    break;

                    case E_ScreenInfoLeftButtons.ZoomLevel:
                        // The zoom level is printed with its default ToString, with no formatting
                        // or unit.
                        return "Zoom Level%%" + MainControlService.CurrentStatus.ZoomLevel.ToString();
                    break;

                    default:
                        // A button value with no named case is cast to int. Only 999 gives text,
                        // the test double with its default ToString, and any other value breaks
                        // out and returns String.Empty.
                        if ((int)type == 999)
                        {
                            return "Test: " + MainControlService.CurrentStatus.TestDouble.ToString();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log stamp uses UTC plus the same UTCOffset as the DateTime button, along
                // with CODE_FILE. The full exception text goes only into the second argument.
                string strTempData = string.Format("{0} : Failed  : GetButtonText [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(strTempData, string.Format("{0} : Exception : {1}.", strTempData, ex.ToString()));
            }
            // Both a case that breaks out of the switch and the catch path arrive here, so an
            // empty result alone does not show which of them happened.
            return String.Empty;
        }
    }
}
