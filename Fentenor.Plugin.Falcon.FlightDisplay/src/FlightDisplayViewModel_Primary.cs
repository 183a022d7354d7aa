/*
 * Turns a tap on one of the flight display's left-side info buttons into an action: opening a
 * helper screen, publishing a dialog request through Prism's EventAggregator, or changing
 * MainControlService state directly. Most branches first read the current FlowMode, and the dry
 * gate branches also check the controller, flow type and gate-control setting, to pick which model
 * value seeds a dialog or whether to fall back to the flow control screen. Dialog payloads are
 * seeded with the current value and tagged with a dialog-type enum that sets the request apart
 * from others on the same event. Nothing here waits for a dialog result. Every call ends by saving
 * the log file, and any exception is logged instead of thrown.
 */
namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Dynamic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Shapes;
    using Enums;
    using Infrastructure;
    using Infrastructure.Events;
    using Languages;
    using MahApps.Metro.Controls.Dialogs;
    using Model;
    using Prism.Regions;
    using Prism.Events;
    using CustomControls.Classes;
    using CustomControls.ViewModels;

    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Private methods

        /// <summary>
        /// Dispatches on the pressed button. A button or flow mode with no matching case does
        /// nothing and gives the user no feedback. PatternBtn and PolyPatternBtn are separate
        /// buttons: the first calls SelectPolyPattern, the second builds its own pattern selection
        /// list further down.
        /// </summary>
        private void LeftButtonAction(E_ScreenInfoLeftButtons Button)
        {
            // One try block covers every branch, so a failure in any helper, model access or
            // publish is logged by the catch below and not raised to the caller.
            try
            {
                switch (Button)
                {
                    // Guidance mode, primary liquid cal factor, pattern, gate cleanout and flow
                    // control buttons hand off to helpers with no mode check here.
                    case E_ScreenInfoLeftButtons.GuidanceModeBtn:
                        FlightModeMethod();
                        break;
                    case E_ScreenInfoLeftButtons.SetPrimaryCalFactorBtn:
                        ShowPrimaryLiquidCalFactor();
                        break;
                    case E_ScreenInfoLeftButtons.PatternBtn:
                        SelectPolyPattern();
                        break;
                    case E_ScreenInfoLeftButtons.TLElectricGateCleanoutBtn:
                        ShowGateCleanout();
                        break;
                    case E_ScreenInfoLeftButtons.FlowControlBtn:
                        ShowApplicationFlowControl();
                        break;
                    case E_ScreenInfoLeftButtons.ApplicationRateTargetLiquidBtn:
                        // This rate dialog is reached only in Liquid mode. In every other mode the
                        // button does nothing.
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                        {
                            ShowTargetLiquidApplicationRate();
                        }
                        break;
                    // In DryTargetedLH mode the button edits the dry gate target application rate,
                    // but only for the two named controllers. In DryMetered mode it always opens
                    // the flow control screen. In any other mode, or with a different dry gate
                    // controller, nothing happens.
                    case E_ScreenInfoLeftButtons.GPSGroundSpeed:
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryTargetedLH)
                        {
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.WhiffDriveDrive)
                            {
                                // The rate dialog needs a flow type other than AirPressure and
                                // gate control On. For example, AirPressure with control On, or
                                // any flow type with control Remote, opens the flow control
                                // screen.
                                if ((MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate != E_FlowType.AirPressure)
                                    && (MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.On))
                                {
                                    // Target Application Rate
                                    NumericDialogInputData vm = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate);
                                    // The tag tells which field the entered number belongs to. The
                                    // seeded value is only the starting figure the dialog shows.
                                    vm.NumericDialogType = E_NumericDialogType.TargetApplicationRateDryGate;
                                    // Publishing returns at once. Any change to
                                    // TargetApplicationRateDryGate happens later, outside this
                                    // method.
                                    EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm);
                                }
                                else
                                {
                                    ShowApplicationFlowControl();
                                }
                            }
                            else if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TrippLiteHopperBoxEGGate)
                            {
                                // Same test and same outcome as the WhiffDriveDrive branch above.
                                // Only the controller check that leads here differs.
                                if ((MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate != E_FlowType.AirPressure)
                                    && (MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.On))
                                {
                                    // Target Application Rate
                                    NumericDialogInputData vm = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate);
                                    vm.NumericDialogType = E_NumericDialogType.TargetApplicationRateDryGate;
                                    EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm);
                                }
                                else
                                {
                                    ShowApplicationFlowControl();
                                }
                            }
                        }
                        else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            // In DryMetered mode there is no direct rate dialog, so the flow
                            // control screen is always opened.
                            ShowApplicationFlowControl();
                        }
                        break;
                    // Base speed editing is offered only in DryTargetedLH mode with
                    // FlowControllerDryGateIsTL true. In other modes the button does nothing.
                    case E_ScreenInfoLeftButtons.Cpa:
                        if ((MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryTargetedLH) &&
                            (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL()))
                        {
                            // Base Speed
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate != E_FlowType.AirPressure)
                            {
                                // With gate control On the base speed dialog opens at once. With
                                // Remote it depends on the FDG checks below. Any other control
                                // value opens the flow control screen.
                                if (MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.On)
                                {
                                    // Picks which base speed field to edit: BaseSpeed for
                                    // WhiffDriveDrive, TLEGBaseSpeed for TrippLiteHopperBoxEGGate,
                                    // each with its own dialog tag. A controller that passes
                                    // FlowControllerDryGateIsTL but matches neither case gets no
                                    // dialog and no fallback.
                                    switch (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate)
                                    {
                                        case E_FlowController.WhiffDriveDrive:
                                            {
                                                // The WhiffDriveDrive dialog is seeded from
                                                // BaseSpeed and tagged FlowDryGateLevelsBaseSpeed,
                                                // so the entered value goes back to that field and
                                                // not to the TLEG one.
                                                NumericDialogInputData vm = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.BaseSpeed);
                                                vm.NumericDialogType = E_NumericDialogType.FlowDryGateLevelsBaseSpeed;
                                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm);
                                                break;
                                            }
                                        case E_FlowController.TrippLiteHopperBoxEGGate:
                                            {
                                                // The TrippLiteHopperBoxEGGate dialog is seeded from
                                                // TLEGBaseSpeed, a separate field from BaseSpeed,
                                                // and carries its own TLEG tag.
                                                NumericDialogInputData vm = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.TLEGBaseSpeed);
                                                vm.NumericDialogType = E_NumericDialogType.FlowDryGateLevelsTLEGBaseSpeed;
                                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm);
                                                break;
                                            }
                                    }
                                }
                                else if (MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.Remote)
                                {
                                    // In Remote mode base speed can be edited only when
                                    // UseFDGParameters is false and the last dry gate preparation
                                    // reported FDG_ConstantRateGood. For example, with
                                    // UseFDGParameters false and ConstantRateGood false, the flow
                                    // control setup opens.
                                    if (!MainControlService.ApplicationFlowControlDryGateModel.UseFDGParameters)
                                    {
                                        // LastDryGatePreparation is read from CurrentStatus as it
                                        // stands at the moment of the tap. It is not refreshed
                                        // here.
                                        if (MainControlService.CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood)
                                        {
                                            // Same controller-to-field mapping as in the On branch
                                            // above. Other controllers again get nothing.
                                            switch (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate)
                                            {
                                                case E_FlowController.WhiffDriveDrive:
                                                    {
                                                        // Base Speed
                                                        NumericDialogInputData vm = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.BaseSpeed);
                                                        vm.NumericDialogType = E_NumericDialogType.FlowDryGateLevelsBaseSpeed;
                                                        EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm);
                                                        break;
                                                    }
                                                case E_FlowController.TrippLiteHopperBoxEGGate:
                                                    {
                                                        // Base Speed
                                                        NumericDialogInputData vm = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.TLEGBaseSpeed);
                                                        vm.NumericDialogType = E_NumericDialogType.FlowDryGateLevelsTLEGBaseSpeed;
                                                        EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm);
                                                        break;
                                                    }
                                            }
                                        }
                                        else
                                        {
                                            // View FDG parameter setup
                                            ShowApplicationFlowControl();
                                        }
                                    }
                                    else
                                    {
                                        // View FDG parameter setup
                                        ShowApplicationFlowControl();
                                    }
                                }
                                else
                                {
                                    // Reached when gate control is neither On nor Remote.
                                    ShowApplicationFlowControl();
                                }
                            }
                            else
                            {
                                // Reached when the flow type is AirPressure, whatever the gate
                                // control setting.
                                ShowApplicationFlowControl();
                            }
                        }
                        break;
                    // The two dry metered speed buttons edit user speed values only in DryMetered
                    // mode. In any other mode they do nothing.
                    case E_ScreenInfoLeftButtons.ApplicationMeteredBaseSpeedBtn:
                        // Dry Metered DriveSpeed
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            // Seeded with UserBaseSpeed and tagged FlowDryMeteredUserBaseSpeed, so
                            // the result is written to the metered model and not to a dry gate
                            // field.
                            NumericDialogInputData vm = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseSpeed);
                            vm.NumericDialogType = E_NumericDialogType.FlowDryMeteredUserBaseSpeed;
                            EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm);
                        }
                        break;
                    case E_ScreenInfoLeftButtons.ApplicationMeteredEverySpeedBtn:
                        // Dry Metered DriveMpl
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            // Same pattern for UserEverySpeed, with its own tag.
                            NumericDialogInputData vm = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.UserEverySpeed);
                            vm.NumericDialogType = E_NumericDialogType.FlowDryMeteredUserEverySpeed;
                            EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm);
                        }
                        break;
                    case E_ScreenInfoLeftButtons.ApplicationMeteredActiveBtn:
                        // Dry Metered Meterate Enable
                        if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
                        {
                            // Flips the meterate state. Enabled becomes Disabled, and any other
                            // value, including Disabled, becomes Enabled.
                            MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState = (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Enabled) ?
                                E_MeterateActiveState.Disabled : E_MeterateActiveState.Enabled;
                            // The toggled value is written to the model first, so the change call
                            // receives the new state. The change is applied at once, with no
                            // confirmation dialog.
                            MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel, true);
                        }
                        break;
                    // Totalizer buttons only ask for confirmation. The reset is not done here, and
                    // the MessageDialogType tag names which totalizer the answer refers to.
                    // LiquidDual and Radial have no case, so the button does nothing in those
                    // modes.
                    case E_ScreenInfoLeftButtons.VolumeWeightTotalBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                // The constructor is given QuestionYesNo, but MessageDialogType is
                                // then assigned the specific confirm value. That confirm value is
                                // the tag the payload carries when it is published.
                                MessageDialogInputData vm0 = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_ResetLiquidVolume"], E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm0.MessageDialogType = E_MessageDialogType.ConfirmVolumeTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm0);
                                break;
                            case E_FlowMode.DryTargetedLH:
                                // The dry gate and dry metered prompts follow the same steps, each
                                // with its own confirm tag for the mass totalizer.
                                MessageDialogInputData vm1 = new MessageDialogInputData("Reset Total Dry Gate Weight", E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm1.MessageDialogType = E_MessageDialogType.ConfirmMassTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm1);
                                break;
                            case E_FlowMode.DryMetered:
                                MessageDialogInputData vm2 = new MessageDialogInputData("Reset Total Dry Metered Weight", E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm2.MessageDialogType = E_MessageDialogType.ConfirmDryMeteredMassTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm2);
                                break;
                        }
                        break;
                    // Area totalizer confirmation, chosen by flow mode in the same way as
                    // volume/weight. Each mode has its own translated prompt and its own confirm
                    // tag.
                    case E_ScreenInfoLeftButtons.AreaTotalBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                MessageDialogInputData vm0 = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_ResetLiquidArea"], E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm0.MessageDialogType = E_MessageDialogType.ConfirmLiquidAreaTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm0);
                                break;
                            case E_FlowMode.DryTargetedLH:
                                MessageDialogInputData vm1 = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_ResetDryArea"], E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm1.MessageDialogType = E_MessageDialogType.ConfirmDryAreaTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm1);
                                break;
                            case E_FlowMode.DryMetered:
                                MessageDialogInputData vm2 = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_ResetDryMeteredArea"], E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm2.MessageDialogType = E_MessageDialogType.ConfirmDryMeteredAreaTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm2);
                                break;
                        }
                        break;
                    // Time totalizer confirmation, with the same structure and the same unhandled
                    // modes, LiquidDual and Radial.
                    case E_ScreenInfoLeftButtons.TimeTotalBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                MessageDialogInputData vm0 = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_ResetLiquidTime"], E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm0.MessageDialogType = E_MessageDialogType.ConfirmLiquidTimeTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm0);
                                break;
                            case E_FlowMode.DryTargetedLH:
                                MessageDialogInputData vm1 = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_ResetDryTime"], E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm1.MessageDialogType = E_MessageDialogType.ConfirmDryTimeTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm1);
                                break;
                            case E_FlowMode.DryMetered:
                                MessageDialogInputData vm2 = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_ResetDryMeteredTime"], E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm2.MessageDialogType = E_MessageDialogType.ConfirmDryMeteredTimeTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm2);
                                break;
                        }
                        break;
                    // Opens a three-choice dialog for setting the hopper contents: last load,
                    // default load or custom. Liquid and LiquidDual share the liquid hopper
                    // values. Radial and other modes show nothing.
                    case E_ScreenInfoLeftButtons.HopperBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                            case E_FlowMode.LiquidDual:
                                // Each button text is the translated label plus ":" and two line
                                // breaks, with the formatted value filled in as {0}. If the label
                                // is "Set to last load" and FormattedValueText returns "500 L",
                                // the first button shows the label, a blank line, then "500 L".
                                ThreeBigButtonDialogInputData vm0 = new ThreeBigButtonDialogInputData(string.Format(TranslationSource.Instance["Hopper_Text_SetToLastLoad"] + ":\r\n\r\n{0}", MainControlService.ApplicationHopperModel.LastHopperLoadLiquid.FormattedValueText("")),
                                    string.Format(TranslationSource.Instance["Hopper_Text_SetToDefault"] + ": \r\n\r\n{0}", MainControlService.ApplicationHopperModel.DefaultHopperLoadLiquid.FormattedValueText("")), TranslationSource.Instance["Global_Text_Custom"],
                                    GlobalBrushes.Orange, GlobalBrushes.Orange, GlobalBrushes.Purple, E_BigButtonDialogtype.CHM_Liquid);
                                EventAggregator.GetEvent<ShowBigButtonDialog>().Publish(vm0);
                                break;
                            case E_FlowMode.DryTargetedLH:
                                // The dry request reads the LastHopperLoadDry and
                                // DefaultHopperLoadDry fields and carries the CHM_Dry tag.
                                ThreeBigButtonDialogInputData vm1 = new ThreeBigButtonDialogInputData(string.Format(TranslationSource.Instance["Hopper_Text_SetToLastLoad"] + ":\r\n\r\n{0}", MainControlService.ApplicationHopperModel.LastHopperLoadDry.FormattedValueText("")),
                                    string.Format(TranslationSource.Instance["Hopper_Text_SetToDefault"] + ": \r\n\r\n{0}", MainControlService.ApplicationHopperModel.DefaultHopperLoadDry.FormattedValueText("")), TranslationSource.Instance["Global_Text_Custom"],
                                    GlobalBrushes.Orange, GlobalBrushes.Orange, GlobalBrushes.Purple, E_BigButtonDialogtype.CHM_Dry);
                                EventAggregator.GetEvent<ShowBigButtonDialog>().Publish(vm1);
                                break;
                            case E_FlowMode.DryMetered:
                                // The metered request reads the Metered hopper fields and carries
                                // the CHM_Metered tag.
                                ThreeBigButtonDialogInputData vm2 = new ThreeBigButtonDialogInputData(string.Format(TranslationSource.Instance["Hopper_Text_SetToLastLoad"] + ":\r\n\r\n{0}", MainControlService.ApplicationHopperModel.LastHopperLoadMetered.FormattedValueText("")),
                                    string.Format(TranslationSource.Instance["Hopper_Text_SetToDefault"] + ": \r\n\r\n{0}", MainControlService.ApplicationHopperModel.DefaultHopperLoadMetered.FormattedValueText("")), TranslationSource.Instance["Global_Text_Custom"],
                                    GlobalBrushes.Orange, GlobalBrushes.Orange, GlobalBrushes.Purple, E_BigButtonDialogtype.CHM_Metered);
                                EventAggregator.GetEvent<ShowBigButtonDialog>().Publish(vm2);
                                break;
                        }
                        break;
                    case E_ScreenInfoLeftButtons.SwathWidthBtn:
                        // Swath width goes to a helper with no flow mode check.
                        ShowSwathWidth();
                        break;
                    case E_ScreenInfoLeftButtons.QTrackXTotalSwathsBtn:
                        // The swath count dialog does not depend on flow mode. It is seeded from
                        // QuickTrackXSwaths and uses the three-argument constructor.
                        NumericDialogInputData vm3 = new NumericDialogInputData(MainControlService.PatternSwathPatternModel.QuickTrackXSwaths, "", false);
                        vm3.NumericDialogType = E_NumericDialogType.PatternQuickTrackXTotalSwaths;
                        EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm3);
                        break;
                    // Target height is kept per flow mode in five separate models. Each case seeds
                    // the dialog from its own model, but all of them use the same
                    // ApplicationHeight tag. Modes outside these five do nothing.
                    case E_ScreenInfoLeftButtons.TargetApplicationHeightBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                // Liquid reads ApplicationHeight from the liquid model.
                                NumericDialogInputData vm4 = new NumericDialogInputData(MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeight);
                                vm4.NumericDialogType = E_NumericDialogType.ApplicationHeight;
                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm4);
                                break;
                            case E_FlowMode.LiquidDual:
                                NumericDialogInputData vm5 = new NumericDialogInputData(MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeight);
                                vm5.NumericDialogType = E_NumericDialogType.ApplicationHeight;
                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm5);
                                break;
                            case E_FlowMode.DryTargetedLH:
                                // DryTargetedLH reads from the dry gate model.
                                NumericDialogInputData vm6 = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeight);
                                vm6.NumericDialogType = E_NumericDialogType.ApplicationHeight;
                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm6);
                                break;
                            case E_FlowMode.DryMetered:
                                NumericDialogInputData vm7 = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeight);
                                vm7.NumericDialogType = E_NumericDialogType.ApplicationHeight;
                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm7);
                                break;
                            case E_FlowMode.Radial:
                                // Radial reads ApplicationHeight from
                                // ApplicationFlowControlFireModel.
                                NumericDialogInputData vm8 = new NumericDialogInputData(MainControlService.ApplicationFlowControlFireModel.ApplicationHeight);
                                vm8.NumericDialogType = E_NumericDialogType.ApplicationHeight;
                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm8);
                                break;
                        }
                        break;
                    // Height tolerance follows the same five-mode structure as target height.
                    // Every case uses the one ApplicationHeightTolerance tag, and only the source
                    // model changes.
                    case E_ScreenInfoLeftButtons.TargetApplicationHeightToleranceBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                // Liquid reads ApplicationHeightTolerance from the liquid model.
                                NumericDialogInputData vm9 = new NumericDialogInputData(MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeightTolerance);
                                vm9.NumericDialogType = E_NumericDialogType.ApplicationHeightTolerance;
                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm9);
                                break;
                            case E_FlowMode.LiquidDual:
                                NumericDialogInputData vm10 = new NumericDialogInputData(MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeightTolerance);
                                vm10.NumericDialogType = E_NumericDialogType.ApplicationHeightTolerance;
                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm10);
                                break;
                            case E_FlowMode.DryTargetedLH:
                                NumericDialogInputData vm11 = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeightTolerance);
                                vm11.NumericDialogType = E_NumericDialogType.ApplicationHeightTolerance;
                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm11);
                                break;
                            case E_FlowMode.DryMetered:
                                NumericDialogInputData vm12 = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeightTolerance);
                                vm12.NumericDialogType = E_NumericDialogType.ApplicationHeightTolerance;
                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm12);
                                break;
                            case E_FlowMode.Radial:
                                // Radial again reads from the fire model.
                                NumericDialogInputData vm13 = new NumericDialogInputData(MainControlService.ApplicationFlowControlFireModel.ApplicationHeightTolerance);
                                vm13.NumericDialogType = E_NumericDialogType.ApplicationHeightTolerance;
                                EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm13);
                                break;
                        }
                        break;
                    case E_ScreenInfoLeftButtons.PolyPatternBtn:
                        // Builds the pattern choices in a fixed order of nine entries. Flex is
                        // added as a tenth only when the FlexPattern visibility flag is true.
                        List<string> patternTypeList = new List<string>();
                        // ToName(false, true) is called with the same arguments for every entry
                        // and for the current value below, so the strings compare equal when the
                        // pattern is in the list.
                        patternTypeList.Add(E_PatternType.LastPoly.ToName(false, true));
                        patternTypeList.Add(E_PatternType.TwoPointPoly.ToName(false, true));
                        patternTypeList.Add(E_PatternType.Pivot.ToName(false, true));
                        patternTypeList.Add(E_PatternType.Circle.ToName(false, true));
                        patternTypeList.Add(E_PatternType.Ellipse.ToName(false, true));
                        patternTypeList.Add(E_PatternType.GuidePath.ToName(false, true));
                        patternTypeList.Add(E_PatternType.InsideOutside.ToName(false, true));
                        patternTypeList.Add(E_PatternType.Curved.ToName(false, true));
                        patternTypeList.Add(E_PatternType.ABLine.ToName(false, true));
                        if (MainControlService.AdvancedVisibilityModel.FlexPattern == true)
                        {
                            patternTypeList.Add(E_PatternType.Flex.ToName(false, true));
                        }
                        // The list goes through ConvertToObservableCollection with true before it
                        // is handed to the dialog, because the dialog payload takes an
                        // ObservableCollection.
                        ObservableCollection<string> listSourceList = ConvertToObservableCollection(patternTypeList, true);
                        // The current pattern's display name is passed as the value the dialog
                        // starts on.
                        string valueSource = MainControlService.PatternSwathPatternModel.PatternType.ToName(false, true);
                        // The PatternTypeWithFlex tag is used whether or not Flex was added to the
                        // list.
                        DropDownSelectionDialogInputData vmd = new DropDownSelectionDialogInputData(E_SelectionDialogType.PatternTypeWithFlex,
                            TranslationSource.Instance["Dialog_Title_Pattern"], valueSource, listSourceList, -1, 3);
                        EventAggregator.GetEvent<ShowSelectionDialog>().Publish(vmd);
                        break;
                    case E_ScreenInfoLeftButtons.CurrentJobBtn:
                        // Current job and offset product buttons hand off to helpers with no mode
                        // check.
                        OpenJob();
                        break;
                    case E_ScreenInfoLeftButtons.ApplicationOffsetLookupTableProductBtn:
                        PickOffsetProduct();
                        break;
                    // Both target level buttons share this handler. It edits the gate opening only
                    // in DryTargetedLH mode with FlowControllerDryGateIsTL true, and does nothing
                    // in other modes.
                    case E_ScreenInfoLeftButtons.DryGateTargetLevelBtn:
                    case E_ScreenInfoLeftButtons.DryGateTargetLevelWithManualTrimBtn:
                        // Constant Opening
                        if ((MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryTargetedLH) &&
                            (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL()))
                        {
                            // The fractional dialog needs gate control On and a flow type of
                            // ConstantOpening or ConstantMass. For example, Remote control, or On
                            // with AirPressure, opens the flow control screen.
                            if (MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.On)
                            {
                                // Constant Opening
                                if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.ConstantOpening ||
                                    MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.ConstantMass)
                                {
                                    if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TrippLiteHopperBoxEGGate)
                                    {
                                        // For the TrippLiteHopperBoxEGGate controller, the opening
                                        // limits come from the electric gate setup model and are
                                        // cast to int. No minimum fraction is applied. The value
                                        // edited is LevelsOpeningThirtySeconds.
                                        ShowFractionalTabDialog(E_FractionalTabDialogType.AppFlowControlMax, TranslationSource.Instance["Dialog_Label_TargetGateOpening"],
                                            E_FractionalControlMinFraction.NoMinimum, MainControlService.ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds,
                                            (int)MainControlService.DevicesElectricGateSetupModel.GateMinOpLevel_thirtysecond, (int)MainControlService.DevicesElectricGateSetupModel.GateMaxOpLevel_thirtysecond);
                                    }
                                    else if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.WhiffDriveDrive)
                                    {
                                        // For WhiffDriveDrive the same field is edited, but with
                                        // fixed limits of 2 and 160 and the LimitToHalf minimum
                                        // fraction in place of the setup model limits.
                                        ShowFractionalTabDialog(E_FractionalTabDialogType.AppFlowControlMax, TranslationSource.Instance["Dialog_Label_TargetGateOpening"],
                                            E_FractionalControlMinFraction.LimitToHalf, MainControlService.ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds,
                                            2, 160);
                                    }
                                    else
                                    {
                                        // Any other controller that passes
                                        // FlowControllerDryGateIsTL goes to the flow control
                                        // screen.
                                        ShowApplicationFlowControl();
                                    }
                                }
                                else
                                {
                                    ShowApplicationFlowControl();
                                }
                            }
                            else
                            {
                                ShowApplicationFlowControl();
                            }
                        }
                        break;
                    // Load count confirmation. Unlike the other totalizers it also covers Radial,
                    // tagged ConfirmFireLoadsTotalizerReset. LiquidDual still does nothing.
                    case E_ScreenInfoLeftButtons.TotalLoadCountBtn:
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Liquid:
                                MessageDialogInputData vm0 = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_ResetLiquidLoadCount"], E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm0.MessageDialogType = E_MessageDialogType.ConfirmLiquidLoadsTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm0);
                                break;
                            case E_FlowMode.DryTargetedLH:
                                MessageDialogInputData vm1 = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_ResetDryLoadCount"], E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm1.MessageDialogType = E_MessageDialogType.ConfirmDryLoadsTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm1);
                                break;
                            case E_FlowMode.DryMetered:
                                MessageDialogInputData vm2 = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_ResetDryMeteredLoadCount"], E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm2.MessageDialogType = E_MessageDialogType.ConfirmDryMeteredLoadsTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm2);
                                break;
                            case E_FlowMode.Radial:
                                // The Radial prompt uses fixed text instead of a TranslationSource
                                // key.
                                MessageDialogInputData vm4 = new MessageDialogInputData("Reset Total Fire Load Count", E_MessageDialogButtons.SaveCancel, "", false, false, E_MessageDialogType.QuestionYesNo);
                                vm4.MessageDialogType = E_MessageDialogType.ConfirmFireLoadsTotalizerReset;
                                EventAggregator.GetEvent<ShowDialog>().Publish(vm4);
                                break;
                        }
                        break;
                    case E_ScreenInfoLeftButtons.CalculatorBtn:
                        // Calculator goes to a helper with no mode check.
                        ShowCalculator();
                        break;
                    case E_ScreenInfoLeftButtons.OffsetApply:
                        // Applying the offset needs three things: the AIMMS unlock from IsAIMMS,
                        // the offset model enabled, and no offset already applied. If any check
                        // fails, nothing happens and no message is shown.
                        if (MainControlService.AdvancedUnlocksModel.IsAIMMS() && MainControlService.ApplicationOffsetModel.Enabled && !MainControlService.CurrentStatus.ApplicationOffsetData.Applied)
                        {
                            // The wind source must be Constant, or AIMMS with a live heartbeat.
                            // AIMMS with no heartbeat does nothing.
                            if (MainControlService.ApplicationOffsetModel.WindInputSource == E_WindInputSource.Constant ||
                                (MainControlService.ApplicationOffsetModel.WindInputSource == E_WindInputSource.AIMMS && MainControlService.CurrentStatus.AIMMSData.HeartBeating()))
                            {
                                // Only a liquid flow mode with PaintBeforeApply false continues. A
                                // dry mode, or PaintBeforeApply true, ends here with no action.
                                if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() && MainControlService.CurrentStatus.ApplicationOffsetStatus.PaintBeforeApply == false)
                                {
                                    if (MainControlService.ApplicationOffsetModel.WindInputSource == E_WindInputSource.AIMMS)
                                    {
                                        // The current field's swath state is saved before it is
                                        // overwritten. Reversing these two lines would make
                                        // AfterAIMMSSwathState hold
                                        // PatternRecordingApplyOffsetMode and lose the prior
                                        // state.
                                        MainControlService.CurrentStatus.Swathing.AfterAIMMSSwathState = MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber];
                                        // The field is put into the offset recording state before
                                        // StartAIMMSLegRecording is called, so that call already
                                        // sees the new state.
                                        MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] = E_SwathState.PatternRecordingApplyOffsetMode;
                                        MainControlService.StartAIMMSLegRecording();
                                    }
                                    else
                                    {
                                        // With a Constant wind source the offset is set right
                                        // away, with no leg recording and no change to swath
                                        // state.
                                        MainControlService.SetOffset();
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The timestamp is UTC shifted by CurrentStatus.UTCOffset, and CODE_FILE names the
                // source. LogMessage must be set first, because the next line embeds it in
                // ErrorMessage.
                LoggingService.LogMessage = string.Format("{0} : Failed  : LeftButtonAction [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                // ErrorMessage holds the full exception text, including the stack trace from
                // ex.ToString().
                LoggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", LoggingService.LogMessage, ex.ToString());
            }
            finally
            {
                // Runs after every call, whether it succeeded or failed, so each button press
                // saves the log file once.
                LoggingService.SaveLogFile();
            }
        }
        #endregion
    }
}
