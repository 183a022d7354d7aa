/*
 * Applies the outcome of a closed dropdown selection dialog to the application's settings and live
 * state. FinishSelectionData first hides the dialog. When the user did not cancel, it switches on
 * the selection type. Most branches turn the displayed string into a value through a Get helper,
 * write it to a model held by MainControlService, and save that model with its matching Change
 * call. Other branches queue CAN or GPS receiver actions through CurrentStatus.DoActions, or open
 * a follow-up dialog whose answer returns to this same method under another selection type. On
 * cancel, only the job log and new waypoint types undo state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Prism.Events;
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Model;
using Fentenor.Enums;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.Views;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
public partial class CustomViewModelBase : ViewModelBase
{
    /// <summary>
    /// Handles one finished selection dialog. instance carries the outcome: Cancel, Back, and
    /// SelectedData as the displayed text. inputType chooses the branch. optionalIndex is read only
    /// by the encoder function, boom valve row and COM port cases. Because the method is async
    /// void, callers cannot await it, and an exception raised after the await is not returned to
    /// the caller.
    /// </summary>
    public async void FinishSelectionData(DropdownSelectionDialogViewModel instance, DropdownSelectionDialog inputDialog, E_SelectionDialogType inputType, int optionalIndex)
    {
      // mC is only an alias for this, so all branches reach the services through the current view
      // model.
      CustomViewModelBase mC = this;
      // The dialog is hidden only while it is still visible. Any exception from hiding is caught
      // and ignored, so the selection below is still applied even if the hide fails.
      if (inputDialog.IsVisible)
      {
        try
        {
          await mC.DialogCoordinator.HideMetroDialogAsync(mC, inputDialog);
        }
        catch
        {
        }
      }

      // With Cancel set, none of the cases below run and only the else branch at the end reacts,
      // for two selection types.
      if (!instance.Cancel)
      {
        // Each case maps the displayed text back to a value, stores it, and then calls the
        // relevant Change method after all field writes, so the save sees the finished model. The
        // second argument to the Change calls is true in most cases and false in a few. A
        // selection type with no case here does nothing.
        switch (inputType)
        {
          case E_SelectionDialogType.DevicesEncoderFunction:
            {
              // The selected event is resolved once and then written to the single encoder slot
              // picked by optionalIndex, cast to E_EncoderFunction. An index matching none of the
              // five functions leaves the active input untouched, but the model is still saved
              // below.
              E_EncoderEvent oe = mC.GetEncoderEventEventEnum(instance.SelectedData);

              switch ((E_EncoderFunction)optionalIndex)
              {
                case E_EncoderFunction.OuterKnob:
                  // ActiveDevicesInput() is called inside each case, so the event goes to
                  // whichever input set is active when the selection is applied.
                  mC.MainControlService.DevicesInputModel.ActiveDevicesInput().OuterKnob = oe;
                  break;
                case E_EncoderFunction.ButtonOuter:
                  mC.MainControlService.DevicesInputModel.ActiveDevicesInput().ButtonOuterKnob = oe;
                  break;
                case E_EncoderFunction.InnerKnob:
                  mC.MainControlService.DevicesInputModel.ActiveDevicesInput().InnerKnob = oe;
                  break;
                case E_EncoderFunction.ButtonInner:
                  mC.MainControlService.DevicesInputModel.ActiveDevicesInput().ButtonInnerKnob = oe;
                  break;
                case E_EncoderFunction.Button:
                  mC.MainControlService.DevicesInputModel.ActiveDevicesInput().Button = oe;
                  break;
              }

              // This save runs for every encoder selection, whichever slot was written or if none
              // was.
              mC.MainControlService.DevicesInputChange(mC.MainControlService.DevicesInputModel, true);
              break;
            }
          case E_SelectionDialogType.MainLoopJobStatusSelection:
            {
              // The job status is derived from the whole instance rather than only SelectedData.
              // It lives in CurrentStatus, so no Change call follows.
              mC.MainControlService.CurrentStatus.MainJobStatus = GetMainJobStatus(instance);
              break;
            }
          case E_SelectionDialogType.DisplayMyPlaneColor:
            {
              // Each of the twelve colour cases has the same three steps. GlobalBrushes turns the
              // display text into a colour, MovingMapPaintNeedsUpdate is raised, and the display
              // control model is saved. Only the target property differs, so a new colour setting
              // needs all three steps in its own case.
              mC.MainControlService.DisplayControlModel.MyPlane = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              // The paint flag is raised before the save in every colour case, so it is already
              // set when DisplayControlChange runs.
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayPaintColor:
            {
              // Paint colour follows the same three steps as the plane colour above, storing to
              // PaintColor.
              mC.MainControlService.DisplayControlModel.PaintColor = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayPartnerPlaneColor:
            {
              // Partner plane colour: same pattern, writing PartnerPlanes.
              mC.MainControlService.DisplayControlModel.PartnerPlanes = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayGuidanceLineColor:
            {
              // Guidance line colour: same pattern, writing GuidanceLine.
              mC.MainControlService.DisplayControlModel.GuidanceLine = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayADSBPlaneColor:
            {
              // ADS-B plane symbol colour: same pattern. The text colour for these planes has its
              // own case further down.
              mC.MainControlService.DisplayControlModel.ADSBPlanes = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayABLineColor:
            {
              // AB line colour: same pattern, writing ABLine.
              mC.MainControlService.DisplayControlModel.ABLine = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayCurrentSwathLineColor:
            {
              // The current swath line and the other swath lines have separate colour settings.
              // This case sets only the current one.
              mC.MainControlService.DisplayControlModel.CurrentSwathLine = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplaySwathLinesColor:
            {
              // Colour shared by all other swath lines.
              mC.MainControlService.DisplayControlModel.SwathLines = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayObstacleLinesColor:
            {
              // Obstacle line colour: same pattern, writing ObstacleLines.
              mC.MainControlService.DisplayControlModel.ObstacleLines = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayADSBPlaneTextColor:
            {
              // Label colour for ADS-B planes, kept apart from the symbol colour set above.
              mC.MainControlService.DisplayControlModel.ADSBPlanesText = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayInclusionPolysColor:
            {
              // Inclusion and exclusion polygons each have their own colour, set by this case and
              // the next.
              mC.MainControlService.DisplayControlModel.InclusionPolys = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayExclusionPolysColor:
            {
              // Exclusion polygon colour: same pattern, writing ExclusionPolys.
              mC.MainControlService.DisplayControlModel.ExclusionPolys = GlobalBrushes.GetColorFromSelectionString(instance.SelectedData);
              mC.MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = true;
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.BackgroundMap:
            {
              // Unlike the colour cases, a background map change does not raise
              // MovingMapPaintNeedsUpdate. Only the display control model is saved.
              mC.MainControlService.DisplayControlModel.BackgroundMap = GetBackgroundMapEnum(instance);
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.AutoZoomMin:
            {
              // After the new minimum is stored, AutoZoomMax is lowered to it when larger, so
              // AutoZoomMax never ends above AutoZoomMin. Example with enum values: choose Min 14
              // while Max is 16, and both end at 14. With Max at 10, nothing more changes.
              mC.MainControlService.DisplayControlModel.AutoZoomMin = GetZoomLevelEnumValue(instance.SelectedData, 18);

              // The comparison uses the enum values as stored, so the bound that is kept depends
              // on their numeric order.
              if (mC.MainControlService.DisplayControlModel.AutoZoomMax > mC.MainControlService.DisplayControlModel.AutoZoomMin)
              {
                mC.MainControlService.DisplayControlModel.AutoZoomMax = mC.MainControlService.DisplayControlModel.AutoZoomMin;
              }

              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.AutoZoomMax:
            {
              // This mirrors the minimum case. The new maximum raises AutoZoomMin to it when Min
              // is smaller. Example with enum values: choose Max 15 while Min is 13, and Min
              // becomes 15. The same ordering rule holds whichever bound the user edits.
              mC.MainControlService.DisplayControlModel.AutoZoomMax = GetZoomLevelEnumValue(instance.SelectedData, 12);

              if (mC.MainControlService.DisplayControlModel.AutoZoomMin < mC.MainControlService.DisplayControlModel.AutoZoomMax)
              {
                mC.MainControlService.DisplayControlModel.AutoZoomMin = mC.MainControlService.DisplayControlModel.AutoZoomMax;
              }

              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayDefaultFor:
            {
              // Makes the active screen display the default for the chosen flight mode.
              // IndexForDefault gives the position of the entry that already claims the mode, and
              // the code treats a negative value as no claim. If a different entry holds the mode,
              // a Yes/No dialog is shown with flightMode attached and nothing is changed here.
              // Otherwise the mode is assigned directly and saved.
              var flightMode = GetMappingFlightModeEnum(instance);

              // IndexForDefault is called again in the comparison and in the message, so all three
              // calls must return the same index.
              if ((flightMode != E_FlightMode.FMNone) &&
                (mC.MainControlService.DisplayDisplaysModel.IndexForDefault(flightMode) >= 0) &&
                (mC.MainControlService.DisplayDisplaysModel.CurrentDisplayIndex != mC.MainControlService.DisplayDisplaysModel.IndexForDefault(flightMode)))
              {
                // The format arguments are, in order: the current holder's description, the flight
                // mode's display name, and the active display's description. The hot key case
                // later uses the same message key with its own items.
                var messageInputData = new MessageDialogInputData(string.Format(TranslationSource.Instance["Dialog_Message_ReplaceDefaultDisplay"], mC.MainControlService.DisplayDisplaysModel.ScreenDisplayList[mC.MainControlService.DisplayDisplaysModel.IndexForDefault(flightMode)].DisplayDescription, flightMode.ToName(false, true), mC.MainControlService.DisplayDisplaysModel.ActiveDisplay().DisplayDescription), E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.Wizard_Generic);
                mC.ShowMessageDialog(E_MessageDialogType.MapDisplays_ReplaceDefault, messageInputData, flightMode);
              }
              else
              {
                // This branch covers FMNone, no current holder, or the active display already
                // being the holder. FMNone is assigned as well, which sets the active display to
                // default for no mode.
                mC.MainControlService.DisplayDisplaysModel.ActiveDisplay().IsDefaultFor = flightMode;
                mC.MainControlService.DisplayScreenDisplaysChange(mC.MainControlService.DisplayDisplaysModel, true);
              }
              break;
            }
          case E_SelectionDialogType.DisplayLanguage:
            {
              // The displayed language is saved through its own language model, separate from the
              // display control model used by the display mode, motion and orientation cases
              // below.
              mC.MainControlService.DisplayLanguageModel.DisplayedLanguage = GetLanguageEnum(instance);
              mC.MainControlService.DisplayLanguageChange(mC.MainControlService.DisplayLanguageModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayMode:
            {
              // The display mode, screen motion and orientation cases each write one enum to
              // DisplayControlModel and save it. None of them raise the moving map paint flag.
              mC.MainControlService.DisplayControlModel.DisplayMode = GetDisplayModeEnum(instance);
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayMotion:
            {
              mC.MainControlService.DisplayControlModel.ScreenMotion = GetDisplayMotionEnum(instance);
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayOrientation:
            {
              mC.MainControlService.DisplayControlModel.ScreenOrientation = GetDisplayOrientationEnum(instance);
              mC.MainControlService.DisplayControlChange(mC.MainControlService.DisplayControlModel, true);
              break;
            }
          case E_SelectionDialogType.ConfigureSoftwareVersionForRollTo:
            {
              // The translated latest-version label is replaced with the fixed text "Latest
              // Version" before storing. RollToVersion therefore holds the same value whatever the
              // display language, while any other entry is stored exactly as displayed. This also
              // overwrites instance.SelectedData.
              if (instance.SelectedData.Equals(TranslationSource.Instance["Global_Text_LatestVersion"]))
              {
                instance.SelectedData = "Latest Version";
              }

              mC.ConfigManagerService.RollToVersion = instance.SelectedData;
              // RollToVersion is set before the event is published, because the event carries no
              // payload and subscribers can only read the version from ConfigManagerService.
              mC.EventAggregator.GetEvent<PromptForSoftwareRollToEvent>().Publish();
              break;
            }
          case E_SelectionDialogType.FlowControlMode:
            {
              // newMode is compared with FlowMode before the assignment further down overwrites
              // it. Picking the mode already in use skips the reset block but still runs every
              // step after it.
              var newMode = GetFlowControlModeEnum(instance);

              if (newMode != mC.MainControlService.ApplicationFlowControlModel.FlowMode)
              {
                // A real mode change always turns the main job off first.
                mC.MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.JobStatus_Off;

                if (newMode == E_FlowMode.DryGate)
                {
                  // Entering dry-gate mode clears every arm, clean-out and trigger flag, along
                  // with their initial-state counterparts. It then calls ResetCompare on the
                  // switch and COM input trackers, so dry-gate operation does not start from the
                  // previous mode's gate readings.
                  mC.MainControlService.CurrentStatus.TLElectricGateStatus.Arm = false;
                  mC.MainControlService.CurrentStatus.TLElectricGateStatus.InitialNotArmed = false;
                  mC.MainControlService.CurrentStatus.TLElectricGateStatus.ManualCleanout = false;
                  mC.MainControlService.CurrentStatus.TLElectricGateStatus.ManualCleanoutPastDelay = false;
                  mC.MainControlService.CurrentStatus.TLElectricGateStatus.InitialNotCleanout = false;
                  mC.MainControlService.CurrentStatus.TLElectricGateStatus.Trigger = false;
                  mC.MainControlService.CurrentStatus.TLElectricGateStatus.InitialNotTrigger = false;
                  mC.MainControlService.CurrentStatus.StatusChanges.FalconCOMIn1.ResetCompare();
                  mC.MainControlService.CurrentStatus.StatusChanges.FalconCOMIO1.ResetCompare();
                  mC.MainControlService.CurrentStatus.StatusChanges.FalconTHCenter.ResetCompare();
                  mC.MainControlService.CurrentStatus.StatusChanges.FalconTHRight.ResetCompare();
                  mC.MainControlService.CurrentStatus.StatusChanges.FalconTHLeft.ResetCompare();
                  mC.MainControlService.CurrentStatus.StatusChanges.FalconTHDown.ResetCompare();
                  mC.MainControlService.CurrentStatus.StatusChanges.FalconTHUp.ResetCompare();
                }
                else
                {
                  // Any other new mode puts the non-dry gate state back to Connecting.
                  mC.MainControlService.CurrentStatus.TLElectricGateStatus.NonDryTLEGState = E_NonDryTLEGState.Connecting;
                }
              }

              // From here on, the steps run on every selection, changed or not. A flight mode
              // switch is requested with default info, the mode is stored, three acknowledged
              // flags are cleared, the model is saved, and the setup view for the mode is
              // activated.
              mC.MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo());
              mC.MainControlService.ApplicationFlowControlModel.FlowMode = newMode;
              // Clearing these Ackd flags marks the gate, jam and unjam settings as not
              // acknowledged under the newly stored mode.
              mC.MainControlService.CurrentStatus.TLElectricGateStatus.SetGateResSizeMaxLevelsTrimAckd = false;
              mC.MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
              mC.MainControlService.CurrentStatus.TLElectricGateStatus.SetUnJamGateSettingsAckd = false;
              mC.MainControlService.ApplicationFlowControlChange(mC.MainControlService.ApplicationFlowControlModel, true);
              // The setup view is chosen from the displayed text rather than from newMode.
              mC.ConfigManagerService.SetActiveView(GetFlowControlModeSetupText(instance.SelectedData), true, false);

              break;
            }
          case E_SelectionDialogType.FlowControlTypeLiquid:
            {
              // When the liquid flow type becomes FlowTypeNone, the controller is forced to
              // FlowControllerNone before saving, so the saved model never pairs no type with a
              // controller. The dry-gate and dry-metered type cases below follow the same rule.
              mC.MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid = GetFlowTypeEnum(instance);

              if (mC.MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.FlowTypeNone)
              {
                mC.MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid = E_FlowController.FlowControllerNone;
              }

              mC.MainControlService.ApplicationFlowControlLiquidChange(mC.MainControlService.ApplicationFlowControlLiquidModel, true);
              break;
            }
          case E_SelectionDialogType.FlowControlTypeDryGate:
            {
              // Same rule for dry gate. The extra boolean in the dry-gate save is false here,
              // while choosing a dry-gate controller passes true.
              mC.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate = GetFlowTypeEnum(instance);

              if (mC.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.FlowTypeNone)
              {
                mC.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate = E_FlowController.FlowControllerNone;
              }

              mC.MainControlService.ApplicationFlowControlDryGateChange(mC.MainControlService.ApplicationFlowControlDryGateModel, false, true);
              break;
            }
          case E_SelectionDialogType.FlowControlTypeDryMetered:
            {
              // Same rule for the dry metered type and controller pair.
              mC.MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered = GetFlowTypeEnum(instance);

              if (mC.MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered == E_FlowType.FlowTypeNone)
              {
                mC.MainControlService.ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered = E_FlowController.FlowControllerNone;
              }

              mC.MainControlService.ApplicationFlowControlDryMeteredChange(mC.MainControlService.ApplicationFlowControlDryMeteredModel, true);
              break;
            }
          case E_SelectionDialogType.FlowControllerLiquid:
            {
              // Choosing a controller directly does not check or change the flow type. Only the
              // type cases clear the controller.
              mC.MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid = GetFlowControllerEnum(instance);
              mC.MainControlService.ApplicationFlowControlLiquidChange(mC.MainControlService.ApplicationFlowControlLiquidModel, true);
              break;
            }
          case E_SelectionDialogType.FlowControllerFire:
            {
              // The fire controller has no matching type case in this method. Only the controller
              // value is stored.
              mC.MainControlService.ApplicationFlowControlFireModel.FlowControllerFire = GetFlowControllerEnum(instance);
              mC.MainControlService.ApplicationFlowControlFireChange(mC.MainControlService.ApplicationFlowControlFireModel, true);
              break;
            }
          case E_SelectionDialogType.FlowControllerDryGate:
            {
              mC.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate = GetFlowControllerEnum(instance);
              mC.MainControlService.ApplicationFlowControlDryGateChange(mC.MainControlService.ApplicationFlowControlDryGateModel, true, true);
              break;
            }
          case E_SelectionDialogType.VRMode:
            {
              // VR mode is stored on the dry-gate model and saved with the same flags as the
              // dry-gate type change.
              mC.MainControlService.ApplicationFlowControlDryGateModel.VRMode = GetVRModeEnum(instance);
              mC.MainControlService.ApplicationFlowControlDryGateChange(mC.MainControlService.ApplicationFlowControlDryGateModel, false, true);
              break;
            }
          case E_SelectionDialogType.FlowControllerDryMetered:
            {
              mC.MainControlService.ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered = GetFlowControllerEnum(instance);
              mC.MainControlService.ApplicationFlowControlDryMeteredChange(mC.MainControlService.ApplicationFlowControlDryMeteredModel, true);
              break;
            }
          case E_SelectionDialogType.FlowControlDryGateControlMode:
            {
              // Changing the dry-gate control mode also clears SingleProfileGateLevelChanged
              // before the save.
              mC.MainControlService.ApplicationFlowControlDryGateModel.DryGateControl = GetDryGateControlMode(instance);
              mC.MainControlService.CurrentStatus.SingleProfileGateLevelChanged = false;
              mC.MainControlService.ApplicationFlowControlDryGateChange(mC.MainControlService.ApplicationFlowControlDryGateModel, false, true);
              break;
            }
          case E_SelectionDialogType.LiquidAdvanceFilterTolerance:
            {
              // The filter tolerance is written to the advanced liquid device model and saved.
              mC.MainControlService.DevicesLiquidAdvancedModel.FilterTolerance = GetIFLiquidFilterToleranceEnum(instance);
              mC.MainControlService.DevicesLiquidAdvancedChange(mC.MainControlService.DevicesLiquidAdvancedModel, true);
              break;
            }
          case E_SelectionDialogType.LiquidAdvancedTrimSelection:
            {
              // A trim reset is sent only when the trim type really changes and the cumulative
              // primary target rate is non-zero. Firmware comparing at or above the entry from the
              // version list uses a single reset command. Older firmware instead queues a trim
              // percent and sends it as the primary trim.
              if (mC.MainControlService.DevicesLiquidAdvancedModel.TrimUpDownType != GetIFLiquidTrimFromEnum(instance) &&
                mC.MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Value != 0)
              {
                if (mC.MainControlService.CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.Compare(mC.MainControlService.VersionData.IF2_3Firmware.VersionInfoList[8]) >= 0)
                {
                  mC.CANMessageService.FlowControlResetTrim();
                }
                else
                {
                  // The percent is the trim value over the target rate, times 100, scaled by 1000
                  // and truncated to int. Example: trim 2 with target rate 10 gives 0.2, then 20,
                  // then 20000 queued.
                  mC.MainControlService.CurrentStatus.DoActions.CAN_GeneralTrimUpDnPercent.SetActionNeeded((int)((mC.MainControlService.DevicesLiquidAdvancedModel.TrimUpDnValue.Value / mC.MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value) * 100.0 * 1000.0));
                  mC.CANMessageService.GeneralSetTrimPercentPrimary(1);

                  // Setting the last-known model's trim type to NotSet makes it differ from the
                  // current model's trim type after this change.
                  mC.MainControlService.LastDevicesLiquidAdvancedModel.TrimUpDownType = E_TrimUpDownType.NotSet;
                }
              }

              // The new trim type is stored only after the check above, which needs the old value
              // to detect a change.
              mC.MainControlService.DevicesLiquidAdvancedModel.TrimUpDownType = GetIFLiquidTrimFromEnum(instance);
              mC.MainControlService.DevicesLiquidAdvancedChange(mC.MainControlService.DevicesLiquidAdvancedModel, true);
              break;
            }
          case E_SelectionDialogType.HotKeysDefaultFor:
            {
              // Same default-ownership rule as the screen display case, applied to hot key sets. A
              // conflict opens the hot key replace dialog, and the message reuses the display
              // message key.
              var flightMode = GetMappingFlightModeEnum(instance);

              if ((flightMode != E_FlightMode.FMNone) &&
                (mC.MainControlService.DisplayHotKeysModel.IndexForDefault(flightMode) >= 0) &&
                (mC.MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex != mC.MainControlService.DisplayHotKeysModel.IndexForDefault(flightMode)))
              {
                // The arguments are the holder set's description, the mode name and the active
                // set's description, in that order.
                var messageInputData = new MessageDialogInputData(string.Format(TranslationSource.Instance["Dialog_Message_ReplaceDefaultDisplay"], mC.MainControlService.DisplayHotKeysModel.HotKeyPagedSetList[mC.MainControlService.DisplayHotKeysModel.IndexForDefault(flightMode)].HotKeySetDescription, flightMode.ToName(false, true), mC.MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription), E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.Wizard_Generic);
                mC.ShowMessageDialog(E_MessageDialogType.HomeScreenHotKeys_ReplaceDefault, messageInputData, flightMode);
              }
              else
              {
                // This branch assigns directly when there is no conflict, including FMNone.
                mC.MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().IsDefaultFor = flightMode;
                mC.MainControlService.DisplayHotKeysChange(mC.MainControlService.DisplayHotKeysModel, true);
              }
              break;
            }
          case E_SelectionDialogType.ExportDataSelection:
            {
              // The data service loads the named data set, and its result is handed straight to
              // ExportDataChange. No model field is written here.
              mC.MainControlService.ExportDataChange(mC.FalconDataService.LoadDataForExportByName(instance.SelectedData));
              break;
            }
          case E_SelectionDialogType.ExportLogDataSelection:
            {
              // Only the chosen log name is passed on. Nothing else is stored in this case.
              mC.MainControlService.ExportLogDataNameChange(instance.SelectedData);
              break;
            }
          case E_SelectionDialogType.JobLogSelection:
            {
              // Unless the current flight mode is already FMFerryToLastSwath, a switch to ferrying
              // toward the end of the last swath is requested before the job is loaded. After
              // loading, OfferToClearTrim is raised.
              if (mC.MainControlService.MappingSetupModel.CurrentFlightMode != E_FlightMode.FMFerryToLastSwath)
              {
                mC.MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.FTToEndOfLastSwath));
              }

              // The job is looked up by its displayed name, so SelectedData must match a stored
              // job name.
              mC.MainControlService.JobsWithLogsAssignmentDataChange(mC.FalconDataService.LoadJobByName(instance.SelectedData), false);
              mC.MainControlService.CurrentStatus.OfferToClearTrim = true;
              break;
            }
          case E_SelectionDialogType.LightbarSideDisplay:
            {
              // The lightbar display cases write to ActiveDisplay(), so they change the display
              // currently selected in LightbarDisplaysModel, and all of them save through
              // LightbarDisplaysChange.
              mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().SideDisplayType = GetLightbarSideDisplayTypeEnum(instance);
              mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              break;
            }
          case E_SelectionDialogType.LightbarEdgeTriggerType:
            {
              // The edge trigger type is stored on the active lightbar display.
              mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().EdgeTrigger = GetLightbarEdgeTriggerEnum(instance);
              mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              break;
            }
          case E_SelectionDialogType.LightbarDefaultFor:
            {
              // Same default-ownership rule as the screen displays, applied to lightbar displays,
              // with the lightbar replace dialog used on conflict.
              var flightMode = GetMappingFlightModeEnum(instance);

              if ((flightMode != E_FlightMode.FMNone) &&
                (mC.MainControlService.LightbarDisplaysModel.IndexForDefault(flightMode) >= 0) &&
                (mC.MainControlService.LightbarDisplaysModel.CurrentDisplayIndex != mC.MainControlService.LightbarDisplaysModel.IndexForDefault(flightMode)))
              {
                // The arguments are the holder's description, the mode name and the active
                // lightbar display's description.
                var messageInputData = new MessageDialogInputData(string.Format(TranslationSource.Instance["Dialog_Message_ReplaceDefaultDisplay"], mC.MainControlService.LightbarDisplaysModel.LightbarDisplayList[mC.MainControlService.LightbarDisplaysModel.IndexForDefault(flightMode)].DisplayDescription, flightMode.ToName(false, true), mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().DisplayDescription), E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.Wizard_Generic);
                mC.ShowMessageDialog(E_MessageDialogType.LightbarScreenDisplays_ReplaceDefault, messageInputData, flightMode);
              }
              else
              {
                mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().IsDefaultFor = flightMode;
                mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              }
              break;
            }
          case E_SelectionDialogType.LightbarLEDBarStyleXTrack:
            {
              // The cross-track, AOI and bearing cases share GetLightbarLEDBarStyleEnum. They
              // differ only in the property written. The bearing choice is stored as
              // HeadingBarStyle.
              mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().XTrackBarStyle = GetLightbarLEDBarStyleEnum(instance);
              mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              break;
            }
          case E_SelectionDialogType.LightbarLEDBarStyleAOI:
            {
              mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().AOIBarStyle = GetLightbarLEDBarStyleEnum(instance);
              mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              break;
            }
          case E_SelectionDialogType.LightbarLEDBarStyleBearing:
            {
              mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().HeadingBarStyle = GetLightbarLEDBarStyleEnum(instance);
              mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              break;
            }
          case E_SelectionDialogType.LightbarTimeFormat:
            {
              // Time and fraction formats are per display, stored on the active lightbar display.
              mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().TimeFormat = GetLightbarTimeFormatEnum(instance);
              mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              break;
            }
          case E_SelectionDialogType.LightbarFractionFormat:
            {
              mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().FractionFormat = GetLightbarFractionFormatEnum(instance);
              mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              break;
            }

          case E_SelectionDialogType.LightbarSmileColorProfile:
            {
              mC.MainControlService.LightbarSetupModel.SmileColorProfile = GetLightbarSmileColorProfileEnum(instance);
              // The smile colour profile lives on the setup model, which is the one saved here.
              mC.MainControlService.LightbarSetupChange(mC.MainControlService.LightbarSetupModel, true, true);
              break;
            }
          case E_SelectionDialogType.LightbarWarningColor:
            {
              // The ADS-B warning colour is stored on the lightbar setup model, not on a display,
              // and saved the same way as the smile colour profile.
              mC.MainControlService.LightbarSetupModel.ADSBWarningColor = GetLightbarColorEnum(instance);
              mC.MainControlService.LightbarSetupChange(mC.MainControlService.LightbarSetupModel, true, true);
              break;
            }
          case E_SelectionDialogType.LightbarADSBZoopPattern:
            {
              // The zoop pattern is stored on the ADS-B mapping control model, not on the lightbar
              // models.
              mC.MainControlService.MappingADSBControlModel.ZoopPattern = GetLightbarZoopADSBPattern(instance);
              mC.MainControlService.MappingADSBControlChange(mC.MainControlService.MappingADSBControlModel, true);
              break;
            }
          case E_SelectionDialogType.LogExportNameFormat:
            {
              // The export name format is stored as the raw displayed text, with no conversion.
              mC.MainControlService.DataSetupModel.LogExportNameFormat = instance.SelectedData;
              mC.MainControlService.DataSetupModelChange(mC.MainControlService.DataSetupModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsOverridingSetting:
            {
              // The unit cases each set fields on DisplayUnitSystemModel and then save it. Most
              // set a single unit.
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting = GetDisplayUnitsOverridingSettingEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsArea:
            {
              // The area unit is a single field on the unit model.
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemArea = GetDisplayUnitsAreaEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsDryRate:
            {
              // One dry rate choice sets both the application rate and the flow rate units, so
              // this dialog cannot set them to different units.
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemDryApplicationRate = GetDisplayUnitsDryRateEnum(instance);
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemDryFlowRate = GetDisplayUnitsDryRateEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsDryWeight:
            {
              // The dry weight and dry density units are separate single choices.
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemDryWeight = GetDisplayUnitsDryWeightEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsDryDensity:
            {
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemDryDensity = GetDisplayUnitsDryDensityEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsLength:
            {
              // One length choice sets the long, medium and short length units alike.
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemLengthLong = GetDisplayUnitsLengthEnum(instance);
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemLengthMedium = GetDisplayUnitsLengthEnum(instance);
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemLengthShort = GetDisplayUnitsLengthEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsLiquidRate:
            {
              // As with dry rate, one liquid rate choice sets both the application rate and the
              // flow rate units.
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemLiquidApplicationRate = GetDisplayUnitsLiquidRateEnum(instance);
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemLiquidFlowRate = GetDisplayUnitsLiquidRateEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsLiquidVolume:
            {
              // The remaining unit cases (volume, speed, temperature, torque) each set one field.
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemLiquidVolume = GetDisplayUnitsLiquidVolumeEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsSpeed:
            {
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemSpeed = GetDisplayUnitsSpeedEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsTemperature:
            {
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemTemperature = GetDisplayUnitsTemperatureEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DisplayUnitsTorque:
            {
              mC.MainControlService.DisplayUnitSystemModel.UnitSystemTorque = GetDisplayUnitsTorqueEnum(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.BoomControl:
            {
              // The boom control choice goes to the active boom. The boom save passes false as its
              // last flag in every boom case here.
              mC.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl = GetBoomControlEnum(instance);
              mC.MainControlService.DevicesBoomChange(mC.MainControlService.DevicesBoomsModel, true, false);
              break;
            }
          case E_SelectionDialogType.BoomValveCount:
            {
              // The valve count is applied by DevicesBoomUpdateCountAndChange, which takes the
              // model and the new count together instead of a field being written here.
              mC.MainControlService.DevicesBoomUpdateCountAndChange(mC.MainControlService.DevicesBoomsModel, mC.GetBoomValveCount(instance), true);
              break;
            }
          case E_SelectionDialogType.BoomValveMountingLocation:
            {
              // optionalIndex selects the valve row in the active boom's profile list. An index
              // outside the list throws before anything is saved.
              mC.MainControlService.DevicesBoomsModel.ActiveBoom().BoomValveProfileList[optionalIndex].CutsOffDirection = GetBoomControlCutOffDirectionEnum(instance);
              mC.MainControlService.DevicesBoomChange(mC.MainControlService.DevicesBoomsModel, true, false);
              break;
            }
          case E_SelectionDialogType.DevicesLiquidAccessoriesHopperMeterType:
            {
              // The three liquid accessory cases write the hopper type, the primary boom relay
              // circuit setting and the flow switch input, then save the accessories model.
              mC.MainControlService.DevicesLiquidAccessoriesModel.HopperType = GetHopperTypeEnum(instance);
              mC.MainControlService.DevicesLiquidAccessoriesChange(mC.MainControlService.DevicesLiquidAccessoriesModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesLiquidAccessoriesPrimaryBoomRelayNormalPosition:
            {
              mC.MainControlService.DevicesLiquidAccessoriesModel.PrimaryBoomRelayOutputCircuitSetting = GetAutoDispersalCircuitSetting(instance);
              mC.MainControlService.DevicesLiquidAccessoriesChange(mC.MainControlService.DevicesLiquidAccessoriesModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesLiquidAccessoriesFlowSwitchRequirements:
            {
              mC.MainControlService.DevicesLiquidAccessoriesModel.FlowSwitchInput = GetFlowSwitchInputEnum(instance);
              mC.MainControlService.DevicesLiquidAccessoriesChange(mC.MainControlService.DevicesLiquidAccessoriesModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesCOMPortSelection:
            {
              // optionalIndex is passed as the first argument and the chosen consumer as the
              // second. The usage case below makes the identical call.
              mC.MainControlService.SelectCOMPortForDevice(optionalIndex, GetCOMConsumerEnum(instance));
              break;
            }
          case E_SelectionDialogType.DeviceInputCOMPortUsage:
            {
              mC.MainControlService.SelectCOMPortForDevice(optionalIndex, GetCOMConsumerEnum(instance));
              break;
            }
          case E_SelectionDialogType.PatternType:
            {
              // The plain pattern type choice is stored and saved with no follow-up dialog.
              mC.MainControlService.PatternSwathPatternModel.PatternType = GetPatternTypeEnum(instance);
              mC.MainControlService.PatternSwathPatternChange(mC.MainControlService.PatternSwathPatternModel, true);
              break;
            }
          case E_SelectionDialogType.PatternTypeWithFlex:
            {
              // The pattern type is saved first. Only when it is Flex does a second dialog open,
              // listing three sub-patterns with the current FlexSubPatternType preselected. That
              // answer returns to this method as PatternTypeFlexSubPatternFromMovingMap.
              mC.MainControlService.PatternSwathPatternModel.PatternType = GetPatternTypeEnum(instance);
              mC.MainControlService.PatternSwathPatternChange(mC.MainControlService.PatternSwathPatternModel, true);

              if (mC.MainControlService.PatternSwathPatternModel.PatternType == E_PatternType.Flex)
              {
                var subPatternItems = ConvertToObservableCollection(new List<string>() {E_PatternType.RoundAndRound.ToName(false, true), E_PatternType.ReverseRoundAndRound.ToName(false, true), E_PatternType.QuickTrackXSwaths.ToName(false, true) }, true);

                var itemSelection = mC.MainControlService.PatternSwathPatternModel.FlexSubPatternType.ToName(false, true);

                mC.ShowSelectionDialog(E_SelectionDialogType.PatternTypeFlexSubPatternFromMovingMap, "Flex Sub-Pattern", itemSelection, subPatternItems, -1, 3, true, false);
              }

              break;
            }
          case E_SelectionDialogType.PatternTypeReuseSwathing:
            {
              // For reuse swathing, the chosen type goes straight to ReuseSwathingAddPatternToJob
              // rather than into a model field.
              mC.MainControlService.ReuseSwathingAddPatternToJob(GetPatternTypeEnum(instance));
              break;
            }
          case E_SelectionDialogType.JobsPolyPatternType:
            {
              // Changing the polygon pattern type saves the job setup and then resets the stored
              // polygon pattern analysis results.
              mC.MainControlService.JobsSetupModel.PolyPatternType = GetPatternTypeEnum(instance);
              mC.MainControlService.JobsSetupChange(mC.MainControlService.JobsSetupModel, true);
              mC.MainControlService.CurrentStatus.polyPatternAnalysisResults.Reset();
              break;
            }
          case E_SelectionDialogType.PatternDirection:
            {
              // Pattern direction and the back-to-back rotation are stored on the swath pattern
              // model and saved.
              mC.MainControlService.PatternSwathPatternModel.PatternDirection = GetPatternDirectionEnum(instance);
              mC.MainControlService.PatternSwathPatternChange(mC.MainControlService.PatternSwathPatternModel, true);
              break;
            }
          case E_SelectionDialogType.PatternB2BRotation:
            {
              mC.MainControlService.PatternSwathPatternModel.BackToBackMultiRotation = GetPatternB2BRotationEnum(instance);
              mC.MainControlService.PatternSwathPatternChange(mC.MainControlService.PatternSwathPatternModel, true);
              break;
            }
          case E_SelectionDialogType.MappingLoggingIntervalNoSpray:
            {
              mC.MainControlService.MappingSetupModel.LoggingIntervalNoSpray.UserValue = Convert.ToDouble(instance.SelectedData);
              mC.MainControlService.MappingSetupChange(mC.MainControlService.MappingSetupModel, true);
              break;
            }
          case E_SelectionDialogType.MappingLoggingIntervalSpray:
            {
              mC.MainControlService.MappingSetupModel.LoggingIntervalSpray.UserValue = Convert.ToDouble(instance.SelectedData);
              mC.MainControlService.MappingSetupChange(mC.MainControlService.MappingSetupModel, true);
              break;
            }
          case E_SelectionDialogType.MappingLoggingRateNoSpray:
            {
              var loggingRate = GetLoggingRatesEnum(instance.SelectedData);
              // Rate choices are stored as an interval: the enum's integer value divided by 100.0.
              // Example: a member with value 25 stores 0.25. These rate cases write the same
              // fields as the interval cases above.
              mC.MainControlService.MappingSetupModel.LoggingIntervalNoSpray.UserValue = (int) loggingRate / 100.0;
              mC.MainControlService.MappingSetupChange(mC.MainControlService.MappingSetupModel, true);
              break;
            }
          case E_SelectionDialogType.MappingLoggingRateSpray:
            {
              var loggingRate = GetLoggingRatesEnum(instance.SelectedData);
              // Same conversion as the no-spray rate, written to the spray interval.
              mC.MainControlService.MappingSetupModel.LoggingIntervalSpray.UserValue = (int) loggingRate / 100.0;
              mC.MainControlService.MappingSetupChange(mC.MainControlService.MappingSetupModel, true);
              break;
            }
          case E_SelectionDialogType.MappingTrackingSource:
            {
              // GIU and GIUJupiter clear the GPS-only CAN command, and every other source sets it.
              // Afterwards the COM port and mapping setup models are both saved, each with false
              // flags.
              mC.ConfigManagerService.TrackingInput = GetMappingTrackingSourceEnum(instance);

              if ((mC.ConfigManagerService.TrackingInput == E_TrackingInputSelection.GIU) ||
                  (mC.ConfigManagerService.TrackingInput == E_TrackingInputSelection.GIUJupiter))
              {
                mC.MainControlService.CurrentStatus.DoActions.CAN_Enable_GPSOnly_Command.SetActionNeeded(false);
              }
              else
              {
                mC.MainControlService.CurrentStatus.DoActions.CAN_Enable_GPSOnly_Command.SetActionNeeded(true);
              }

              mC.MainControlService.DevicesCOMPortChange(mC.MainControlService.DevicesCOMPortModel, false, false);
              mC.MainControlService.MappingSetupChange(mC.MainControlService.MappingSetupModel, false);
              break;
            }
          case E_SelectionDialogType.MappingFlightMode:
            {
              // Each listed mode becomes a FlightModeSwitchStatusChangeInfo request on
              // FlightModeSwitch. No mode field is written here. Any mode not listed, including
              // FMNone, requests nothing.
              switch (GetMappingFlightModeEnum(instance))
              {
                case E_FlightMode.FMFlying:
                  {
                    mC.MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FlightMode.FMFlying));
                    break;
                  }
                case E_FlightMode.FMLastLine:
                  {
                    mC.MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FlightMode.FMLastLine));
                    break;
                  }
                case E_FlightMode.FMLastLinePrevious:
                  {
                    mC.MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FlightMode.FMLastLinePrevious));
                    break;
                  }
                case E_FlightMode.FMReturnToStart:
                  {
                    mC.MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FlightMode.FMReturnToStart));
                    break;
                  }
                case E_FlightMode.FMIdle:
                  {
                    mC.MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FlightMode.FMIdle));
                    break;
                  }
                case E_FlightMode.FMDemo:
                  {
                    mC.MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FlightMode.FMDemo));
                    break;
                  }
                case E_FlightMode.Ferrying:
                  {
                    // Ferrying is requested with CurrentFerryingType rather than a flight mode, so
                    // it resumes the ferrying kind already in CurrentStatus.
                    mC.MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(mC.MainControlService.CurrentStatus.CurrentFerryingType));
                    break;
                  }
              }

              break;
            }
          case E_SelectionDialogType.MappingGuidanceFlightModeSummary:
            {
              // The summary selection is kept in CurrentStatus, and the mapping setup is then
              // saved with false.
              mC.MainControlService.CurrentStatus.MappingGuidanceSummarySelection = GetMappingFlightModeEnum(instance);
              mC.MainControlService.MappingSetupChange(mC.MainControlService.MappingSetupModel, false);
              break;
            }
          case E_SelectionDialogType.MappingPinType:
            {
              // The pin type is written to the active pin and the pin model saved.
              mC.MainControlService.MappingGeneralPinsModel.ActivePin().PinType = GetPinTypeEnum(instance);
              mC.MainControlService.MappingGeneralPinsChange(mC.MainControlService.MappingGeneralPinsModel, true);
              break;
            }
          case E_SelectionDialogType.NewWaypointType:
            {
              // New waypoint entry is a chain of dialogs driven by NewWaypointState. Going forward
              // from a type state stores the pin type and opens the name dialog. Back returns to
              // the step before. In either direction, any other state ends the chain at State0Off.
              if (!instance.Back)
              {
                switch (mC.MainControlService.CurrentStatus.NewWaypointState)
                {
                  case E_NewWaypointState.Type:
                    {
                      // The type is stored and the state advanced before the name dialog opens, so
                      // the string dialog's handler sees the Name state.
                      mC.MainControlService.CurrentStatus.NewWaypointType = GetPinTypeEnum(instance);
                      mC.MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Name;
                      // The descriptions of all existing pins are handed to the string dialog as a
                      // list. In this path the name starts empty.
                      var itemList = new List<string>();

                      foreach (var pin in mC.MainControlService.MappingGeneralPinsModel.GeneralPinList)
                      {
                        itemList.Add(pin.PinDescription);
                      }

                      var waypointName = new StringDialogInputData("", TranslationSource.Instance["Dialog_Label_Waypoint"], false, itemList, false, TranslationSource.Instance["Dialog_Default_Waypoint"], false, true);
                      mC.ShowStringInputDialog(E_StringDialogType.WaypointNew, false, waypointName, -1);
                      break;
                    }
                  case E_NewWaypointState.CanadianType:
                    {
                      // Same as the Type path, except the state goes to CanadianName and the name
                      // dialog is pre-filled with NewWaypointName.
                      mC.MainControlService.CurrentStatus.NewWaypointType = GetPinTypeEnum(instance);
                      mC.MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.CanadianName;
                      var itemList = new List<string>();

                      foreach (var pin in mC.MainControlService.MappingGeneralPinsModel.GeneralPinList)
                      {
                        itemList.Add(pin.PinDescription);
                      }

                      var waypointName = new StringDialogInputData(mC.MainControlService.CurrentStatus.NewWaypointName, TranslationSource.Instance["Dialog_Label_Waypoint"], false, itemList, false, TranslationSource.Instance["Dialog_Default_Waypoint"], false, true);
                      mC.ShowStringInputDialog(E_StringDialogType.WaypointNew, false, waypointName, -1);
                      break;
                    }
                  default:
                    {
                      mC.MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.State0Off;
                      break;
                    }
                }
              }
              else
              {
                switch (mC.MainControlService.CurrentStatus.NewWaypointState)
                {
                  case E_NewWaypointState.Type:
                    {
                      // Back from Type returns to longitude entry. The coordinate dialog opens on
                      // NewWaypointLongitude, with a flag for whether its UserValue is positive.
                      mC.MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Longitude;
                      var currentInputData = new CoordinateDialogInputData(mC.MainControlService.CurrentStatus.NewWaypointLongitude, mC.MainControlService.DisplayUnitSystemModel.LatLonFormat, false, mC.MainControlService.CurrentStatus.NewWaypointLongitude.UserValue > 0, true);
                      mC.ShowCoordinateInputDialog(E_CoordinateDialogType.GeneralEditLonElseLat, currentInputData, -1);
                      break;
                    }
                  case E_NewWaypointState.CanadianType:
                    {
                      // Back from the Canadian type returns to the legal land entry.
                      mC.MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.CanadianEntry;
                      mC.ShowCanadianLegalLand(false, false);
                      break;
                    }
                  default:
                    {
                      mC.MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.State0Off;
                      break;
                    }
                }
              }

              break;
            }
          case E_SelectionDialogType.TTYDevicePort:
            {
              // Each port case assigns the selected port to one fixed port user. The user comes
              // from the case and the port from the selection.
              mC.MainControlService.SelectDeviceForCOMPort(E_PortUsers.TTY, mC.GetPortEnum(instance));
              break;
            }
          case E_SelectionDialogType.TransferDevicePort:
            {
              mC.MainControlService.SelectDeviceForCOMPort(E_PortUsers.Transfer, mC.GetPortEnum(instance));
              break;
            }
          case E_SelectionDialogType.TiltSensorDevicePort:
            {
              mC.MainControlService.SelectDeviceForCOMPort(E_PortUsers.TiltSensorCOMPort, mC.GetPortEnum(instance));
              break;
            }
          case E_SelectionDialogType.SBASDevicePort:
            {
              mC.MainControlService.SelectDeviceForCOMPort(E_PortUsers.USlaveSBASCOMPort, mC.GetPortEnum(instance));
              break;
            }
          case E_SelectionDialogType.FlowControllerDevicePort:
            {
              mC.MainControlService.SelectDeviceForCOMPort(E_PortUsers.FlowControllerCOMPort, mC.GetPortEnum(instance));
              break;
            }
          case E_SelectionDialogType.MagnetometerDevicePort:
            {
              mC.MainControlService.SelectDeviceForCOMPort(E_PortUsers.Magnetometer, mC.GetPortEnum(instance));
              break;
            }
          case E_SelectionDialogType.AgLaserCOMPortSelection:
            {
              mC.MainControlService.SelectDeviceForCOMPort(E_PortUsers.AgLaser, mC.GetPortEnum(instance));
              break;
            }
          case E_SelectionDialogType.LegacyIFCOMPortSelection:
            {
              mC.MainControlService.SelectDeviceForCOMPort(E_PortUsers.IntelliFlow_2platform, mC.GetPortEnum(instance));
              break;
            }
          case E_SelectionDialogType.FlowControlUncontrolledGateType:
            {
              // The uncontrolled gate type only updates the initial gate setup model. Nothing is
              // queued for CAN.
              mC.MainControlService.DevicesInitialGateSetupModel.UnControlledGateType = mC.GetGateTypeEnum(instance);
              mC.MainControlService.DevicesInitialGateSetupChange(mC.MainControlService.DevicesInitialGateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.FlowControlGateType:
            {
              // The gate setting is sent as five bytes in a fixed order: encoder type, closed
              // position, reverse encoder, dry gate devices, gate type. This case replaces only
              // the gate type with the selection and copies the rest from GateSettings. The two
              // cases below do the same for their own slot, so the order must match in all three.
              List<byte> bytes = new List<byte>();
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.EncoderType);
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateClosedPosition);
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.ReverseEncoder);
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.DryGateDevices);
              // Each value is cast to byte, so an underlying value above 255 keeps only its low
              // eight bits.
              bytes.Add((byte) mC.GetGateTypeEnum(instance));

              // Besides the queued CAN setting, the model's UnControlledGateType is updated and
              // saved.
              mC.MainControlService.DevicesInitialGateSetupModel.UnControlledGateType = mC.GetGateTypeEnum(instance);
              mC.MainControlService.DevicesInitialGateSetupChange(mC.MainControlService.DevicesInitialGateSetupModel, true);
              mC.MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateSetting.SetActionNeeded(bytes);

              // Each listed gate type also queues its own fixed maximum physical value. Types not
              // listed queue none, and only the five-byte setting goes out.
              switch (mC.GetGateTypeEnum(instance))
              {
                case E_GateType.GateTypeAccuflow:
                  {
                    mC.MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateMaxPhysical.SetActionNeeded((UInt32) 128);
                    break;
                  }
                case E_GateType.GateTypeEclipse:
                  {
                    mC.MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateMaxPhysical.SetActionNeeded((UInt32) 160);
                    break;
                  }
                case E_GateType.GateTypeOther:
                  {
                    mC.MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateMaxPhysical.SetActionNeeded((UInt32) 272);
                    break;
                  }
                case E_GateType.GEH_Growden_Stand_Alone:
                  {
                    mC.MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateMaxPhysical.SetActionNeeded((UInt32) 112);
                    break;
                  }
                case E_GateType.SC150_InCab:
                  {
                    mC.MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateMaxPhysical.SetActionNeeded((UInt32) 192);
                    break;
                  }
                default :
                  {
                    break;
                  }
              }
              break;
            }
          case E_SelectionDialogType.FlowControlGateClosedPosition:
            {
              List<byte> bytes = new List<byte>();
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.EncoderType);
              // Same five-byte layout, with the selected closed position in the second slot.
              bytes.Add((byte) mC.GetGateClosedPositionEnum(instance));
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.ReverseEncoder);
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.DryGateDevices);
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateType);
              mC.MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateSetting.SetActionNeeded(bytes);
              break;
            }
          case E_SelectionDialogType.FlowControlGateReverseEncoder:
            {
              List<byte> bytes = new List<byte>();
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.EncoderType);
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateClosedPosition);
              // Same five-byte layout, with the selected reverse encoder value in the third slot.
              bytes.Add((byte) mC.GetGateReverseEncoderEnum(instance));
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.DryGateDevices);
              bytes.Add((byte) mC.MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateType);
              mC.MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateSetting.SetActionNeeded(bytes);
              break;
            }
          case E_SelectionDialogType.FlowControlGateToAMaxThirtySecond:
            {
              List<uint> values = new List<uint>();

              // ThirtySecondStringToValue turns the displayed fraction into a number, which is
              // cast to E_FractionalsThirtySeconds. The speeds and max levels Ackd flag is cleared
              // before the dry-gate save.
              mC.MainControlService.ApplicationFlowControlDryGateModel.MaxLevel = (E_FractionalsThirtySeconds) FractionalConversionClass.ThirtySecondStringToValue(instance.SelectedData);
              mC.MainControlService.CurrentStatus.TLElectricGateStatus.SetGPSSpeedsMaxGateLevelsAckd = false;
              mC.MainControlService.ApplicationFlowControlDryGateChange(mC.MainControlService.ApplicationFlowControlDryGateModel, false, true);
              break;
            }
          case E_SelectionDialogType.DevicesOutputAutoDispersalOutput:
            {
              // The output cases each store one condition on DevicesOutputModel and save it. The
              // first two use circuit states, and the rest use output level states.
              mC.MainControlService.DevicesOutputModel.AutoDispersalFlowingCondition = mC.GetCircuitStateEnum(instance);
              mC.MainControlService.DevicesOutputChange(mC.MainControlService.DevicesOutputModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesOutputSmallRelayOutput:
            {
              mC.MainControlService.DevicesOutputModel.SmallRelayActuationCondition = mC.GetCircuitStateEnum(instance);
              mC.MainControlService.DevicesOutputChange(mC.MainControlService.DevicesOutputModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesOutputIOOutput1:
            {
              mC.MainControlService.DevicesOutputModel.IOOutput1ActuationCondition = mC.GetOutputLevelStateEnum(instance);
              mC.MainControlService.DevicesOutputChange(mC.MainControlService.DevicesOutputModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesOutputCOMOutput1:
            {
              mC.MainControlService.DevicesOutputModel.COMOutput1ActuationCondition = mC.GetOutputLevelStateEnum(instance);
              mC.MainControlService.DevicesOutputChange(mC.MainControlService.DevicesOutputModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesOutputCOMIO1Out:
            {
              mC.MainControlService.DevicesOutputModel.COMIO1OutActuationCondition = mC.GetOutputLevelStateEnum(instance);
              mC.MainControlService.DevicesOutputChange(mC.MainControlService.DevicesOutputModel, true);
              break;
            }
          case E_SelectionDialogType.LightbarRGBCenterCenterStyle:
            {
              // The RGB centre style and the top and bottom RGB modes are per display. The double
              // spray pattern is stored on the setup model instead.
              mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().RGBCenterCenterStyle = mC.GetCenterCenterStyleEnum(instance);
              mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              break;
            }
          case E_SelectionDialogType.LightbarDoubleSprayBlinkPattern:
            {
              mC.MainControlService.LightbarSetupModel.DoubleSprayPattern = mC.GetCenterDoubleSprayPatternEnum(instance);
              mC.MainControlService.LightbarSetupChange(mC.MainControlService.LightbarSetupModel, true, true);
              break;
            }
          case E_SelectionDialogType.LightbarTopRGBMode:
            {
              mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().TopRGBMode = mC.GetRGBModeEnum(instance);
              mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              break;
            }
          case E_SelectionDialogType.LightbarBottomRGBMode:
            {
              mC.MainControlService.LightbarDisplaysModel.ActiveDisplay().BottomRGBMode = mC.GetRGBModeEnum(instance);
              mC.MainControlService.LightbarDisplaysChange(mC.MainControlService.LightbarDisplaysModel, true);
              break;
            }
          case E_SelectionDialogType.GateSingleGateType:
            {
              // Editing a single-gate product sets its Source to Aircraft and stamps the active
              // profile's last edited date before saving. The spreader case below does the same.
              mC.MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateType = mC.GetGateTypeEnum(instance);
              mC.MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.Aircraft;
              mC.MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
              mC.MainControlService.ApplicationDryGateSingleProfilesChange(mC.MainControlService.ApplicationDryGateSingleProfileModel, true);
              break;
            }
          case E_SelectionDialogType.GateSingleSpreaderType:
            {
              mC.MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Spreader = mC.GetSpreaderTypeEnum(instance);
              mC.MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.Aircraft;
              mC.MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
              mC.MainControlService.ApplicationDryGateSingleProfilesChange(mC.MainControlService.ApplicationDryGateSingleProfileModel, true);
              break;
            }

          case E_SelectionDialogType.DevicesSpreaderType:
            {
              // The device spreader type is a separate setting from the product spreader above and
              // has its own model.
              mC.MainControlService.DevicesSpreaderModel.SpreaderType = mC.GetSpreaderTypeEnum(instance);
              mC.MainControlService.DevicesSpreaderChange(mC.MainControlService.DevicesSpreaderModel, true);
              break;
            }
          case E_SelectionDialogType.MeterateSize:
            {
              // The size, ratio, and armature or rotor RPM choices belong to the metered setup
              // model. The active state and control choices are stored on the dry metered flow
              // model.
              mC.MainControlService.DevicesMeterateSetupModel.MeterateSize = mC.GetMeterateSizeEnum(instance);
              mC.MainControlService.DevicesMeterateSetupChange(mC.MainControlService.DevicesMeterateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.MeterateRatioSelection:
            {
              mC.MainControlService.DevicesMeterateSetupModel.MeterateRatioSelection = mC.GetMeterateRatioEnum(instance);
              mC.MainControlService.DevicesMeterateSetupChange(mC.MainControlService.DevicesMeterateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.MeterateChangeArmatureOrRotorRPM:
            {
              mC.MainControlService.DevicesMeterateSetupModel.MeterateChangeArmatureOrRotorRPM = mC.GetMeterateChangeArmatureOrRotorRPM(instance);
              mC.MainControlService.DevicesMeterateSetupChange(mC.MainControlService.DevicesMeterateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.MeterateActiveState:
            {
              mC.MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState = mC.GetMeterateActiveState(instance);
              mC.MainControlService.ApplicationFlowControlDryMeteredChange(mC.MainControlService.ApplicationFlowControlDryMeteredModel, true);
              break;
            }
          case E_SelectionDialogType.MeterateControl:
            {
              mC.MainControlService.ApplicationFlowControlDryMeteredModel.MeterateControl = mC.GetMeterateControl(instance);
              mC.MainControlService.ApplicationFlowControlDryMeteredChange(mC.MainControlService.ApplicationFlowControlDryMeteredModel, true);
              break;
            }
          case E_SelectionDialogType.Wizard:
            {
              // The whole dialog result is handed to WizardSelectionResponse, which decides what
              // to do with it.
              mC.MainControlService.WizardSelectionResponse(instance);
              break;
            }
          case E_SelectionDialogType.PolygonPatternAnalysisPolySelection:
            {
              // Update current polygon
              var selectedPolygonIndex = 0;

              // Finds the first active polygon whose Name equals the selection. The stored value
              // is its position in CurrentPolygons, counting inactive ones. Example: with [A
              // inactive, B active, C active], choosing C stores 2. No match leaves 0.
              for (int i = 0; i < mC.MainControlService.CurrentStatus.Polygons.CurrentPolygons.Count; i++)
              {
                if (mC.MainControlService.CurrentStatus.Polygons.CurrentPolygons[i].Active)
                {
                  if (mC.MainControlService.CurrentStatus.Polygons.CurrentPolygons[i].Name.Equals(instance.SelectedData))
                  {
                    selectedPolygonIndex = i;
                    break;
                  }
                }
              }

              mC.MainControlService.CurrentStatus.PolygonPatternSelectedPolygon = selectedPolygonIndex;
              // The polygon pattern view is flagged for update and the previous analysis results
              // are reset after the new index is stored.
              mC.MainControlService.CurrentStatus.ViewsNeedsUpdate.JobsPolygonPattern.SetViewNeedsUpdate();
              mC.MainControlService.CurrentStatus.polyPatternAnalysisResults.Reset();
              break;
            }
          case E_SelectionDialogType.GoToPolyPolySelection:
            {
              // The polygon name is published through the event aggregator, and the subscribers
              // handle it. Nothing is stored here.
              mC.EventAggregator.GetEvent<PolySelectionSelectPolyEvent>().Publish(instance.SelectedData);
              break;
            }
          case E_SelectionDialogType.JobsPolyPatternSortBy:
            {
              // The sort order is stored on the job setup model and saved.
              mC.MainControlService.JobsSetupModel.SortPolyPattern = mC.GetSortBy(instance);
              mC.MainControlService.JobsSetupChange(mC.MainControlService.JobsSetupModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesInputDefaultFor:
            {
              // Same default-ownership rule, applied to input sets, with its own message key and
              // replace dialog.
              var flightMode = GetMappingFlightModeEnum(instance);

              if ((flightMode != E_FlightMode.FMNone) &&
                (mC.MainControlService.DevicesInputModel.IndexForDefault(flightMode) >= 0) &&
                (mC.MainControlService.DevicesInputModel.CurrentDevicesInputIndex != mC.MainControlService.DevicesInputModel.IndexForDefault(flightMode)))
              {
                // The arguments are the holder's description, the mode name and the active input
                // set's description.
                var messageInputData = new MessageDialogInputData(string.Format(TranslationSource.Instance["Dialog_Message_ReplaceDefaultInput"], mC.MainControlService.DevicesInputModel.DevicesInputList[mC.MainControlService.DevicesInputModel.IndexForDefault(flightMode)].DevicesInputDescription, flightMode.ToName(false, true), mC.MainControlService.DevicesInputModel.ActiveDevicesInput().DevicesInputDescription), E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.Wizard_Generic);
                mC.ShowMessageDialog(E_MessageDialogType.InputSources_ReplaceDefault, messageInputData, flightMode);
              }
              else
              {
                mC.MainControlService.DevicesInputModel.ActiveDevicesInput().IsDefaultFor = flightMode;
                mC.MainControlService.DevicesInputChange(mC.MainControlService.DevicesInputModel, true);
              }

              break;
            }
          case E_SelectionDialogType.DisplayUnitsLatLonFormat:
            {
              // The lat/lon format set here is also the format used by the waypoint coordinate
              // dialog above.
              mC.MainControlService.DisplayUnitSystemModel.LatLonFormat = mC.GetLatLonFormat(instance);
              mC.MainControlService.DisplayUnitSystemChange(mC.MainControlService.DisplayUnitSystemModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesCOM3Type:
            {
              // The COM3 type is stored on the advanced device model. Electric gate security
              // follows on the electric gate setup model.
              mC.MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper = mC.GetCOM3Type(instance);
              mC.MainControlService.DevicesFalconAdvancedChange(mC.MainControlService.DevicesFalconAdvancedModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesElectricGateSecurity:
            {
              mC.MainControlService.DevicesElectricGateSetupModel.RequireSecuritySwitch = mC.GetSecuritySwitch(instance);
              mC.MainControlService.DevicesElectricGateSetupChange(mC.MainControlService.DevicesElectricGateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesElectricGateType:
            {
              // Changing the gate type or gear ratio clears SetGateResSizeMaxLevelsTrimAckd before
              // saving, the same flag the flow mode change clears.
              mC.MainControlService.DevicesElectricGateSetupModel.GateType = mC.GetGateTypeEnum(instance);
              mC.MainControlService.CurrentStatus.TLElectricGateStatus.SetGateResSizeMaxLevelsTrimAckd = false;
              mC.MainControlService.DevicesElectricGateSetupChange(mC.MainControlService.DevicesElectricGateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesElectricGate7_5GearRatio:
            {
              mC.MainControlService.DevicesElectricGateSetupModel.GateGearRatio_7_5 = mC.GetGateGearRatioEnum(instance);
              mC.MainControlService.CurrentStatus.TLElectricGateStatus.SetGateResSizeMaxLevelsTrimAckd = false;
              mC.MainControlService.DevicesElectricGateSetupChange(mC.MainControlService.DevicesElectricGateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesElectricGateGateClosedPosition:
            {
              // A new closed position raises StartSoftLatchedPositionsProfile before the electric
              // gate model is saved.
              mC.MainControlService.DevicesElectricGateSetupModel.GateClosedPosition = mC.GetGateClosedPositionEnum(instance);
              mC.MainControlService.CurrentStatus.TLElectricGateStatus.StartSoftLatchedPositionsProfile = true;
              mC.MainControlService.DevicesElectricGateSetupChange(mC.MainControlService.DevicesElectricGateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesElectricGateGateDryCleanoutLevel:
            {
              // The clean-out and jam open levels are converted from the thirty-second fraction
              // text and cast to uint.
              mC.MainControlService.DevicesElectricGateSetupModel.DryCleanoutLevel_thirtysecond = (uint) FractionalConversionClass.ThirtySecondStringToValue(instance.SelectedData);
              mC.MainControlService.DevicesElectricGateSetupChange(mC.MainControlService.DevicesElectricGateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesElectricGateJamMode:
            {
              // The jam mode and jam open level both clear SetUnJamGateSettingsAckd before saving.
              mC.MainControlService.DevicesElectricGateSetupModel.JamMode = mC.GetJamModeEnum(instance);
              mC.MainControlService.CurrentStatus.TLElectricGateStatus.SetUnJamGateSettingsAckd = false;
              mC.MainControlService.DevicesElectricGateSetupChange(mC.MainControlService.DevicesElectricGateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.DevicesElectricGateJamOpenLevel:
            {
              mC.MainControlService.DevicesElectricGateSetupModel.JamOpenLevel_thirtysecond = (uint) FractionalConversionClass.ThirtySecondStringToValue(instance.SelectedData);
              mC.MainControlService.CurrentStatus.TLElectricGateStatus.SetUnJamGateSettingsAckd = false;
              mC.MainControlService.DevicesElectricGateSetupChange(mC.MainControlService.DevicesElectricGateSetupModel, true);
              break;
            }
          case E_SelectionDialogType.CalculatorType:
            {
              // Calculator choices live only in CurrentStatus. No model is saved; the calculator
              // view is flagged for update instead.
              mC.MainControlService.CurrentStatus.CalculatorType = mC.GetCalculatorTypeEnum(instance);
              mC.MainControlService.CurrentStatus.ViewsNeedsUpdate.Calculator.SetViewNeedsUpdate();
              break;
            }
          case E_SelectionDialogType.CalculatorUnitConversionType:
            {
              mC.MainControlService.CurrentStatus.CalculatorUnitConversionType = mC.GetCalculatorConversionTypeEnum(instance);
              mC.MainControlService.CurrentStatus.ViewsNeedsUpdate.Calculator.SetViewNeedsUpdate();
              break;
            }
          case E_SelectionDialogType.ApplicationOffsetType:
            {
              // The offset type and wind input source are stored on the application offset model.
              mC.MainControlService.ApplicationOffsetModel.OffsetType = mC.GetApplicationOffsetType(instance);
              mC.MainControlService.ApplicationOffsetChange(mC.MainControlService.ApplicationOffsetModel, true);
              break;
            }
          case E_SelectionDialogType.WindInputSource:
            {
              mC.MainControlService.ApplicationOffsetModel.WindInputSource = mC.GetWindInputType(instance);
              mC.MainControlService.ApplicationOffsetChange(mC.MainControlService.ApplicationOffsetModel, true);
              break;
            }
          case E_SelectionDialogType.AIMMSType:
            {
              // The device type is stored and its model saved.
              mC.MainControlService.DevicesAIMMSModel.AIMMSType = mC.GetAIMMSType(instance);
              mC.MainControlService.DevicesAIMMSChange(mC.MainControlService.DevicesAIMMSModel, true);
              break;
            }
          case E_SelectionDialogType.MicronairBaudRate:
            {
              // After a baud rate change the device model is saved and the COM port model is saved
              // too, both flags false. The second baud rate case below does the same.
              mC.MainControlService.DevicesMicronairModel.BaudRate = mC.GetSerialBaudRates(instance.SelectedData);
              mC.MainControlService.DevicesMicronairChange(mC.MainControlService.DevicesMicronairModel, true);
              mC.MainControlService.DevicesCOMPortChange(mC.MainControlService.DevicesCOMPortModel, false, false);
              break;
            }
          case E_SelectionDialogType.AIMMS2030BaudRate:
            {
              mC.MainControlService.DevicesAIMMSModel.BaudRate = mC.GetSerialBaudRates(instance.SelectedData);
              mC.MainControlService.DevicesAIMMSChange(mC.MainControlService.DevicesAIMMSModel, true);
              mC.MainControlService.DevicesCOMPortChange(mC.MainControlService.DevicesCOMPortModel, false, false);
              break;
            }
          case E_SelectionDialogType.MicronairUpdateRate:
            {
              // The update rate is saved with its device model only. The COM port model is not
              // touched.
              mC.MainControlService.DevicesMicronairModel.UpdateRate = mC.GetMicronairUpdateRate(instance.SelectedData);
              mC.MainControlService.DevicesMicronairChange(mC.MainControlService.DevicesMicronairModel, true);
              break;
            }
          case E_SelectionDialogType.MicronairAtomizerType:
            {
              // The atomizer type belongs to the active boom and is saved with the boom model.
              mC.MainControlService.DevicesBoomsModel.ActiveBoom().MicronairAtomizerType = mC.GetMicronairAtomizerTypeEnum(instance.SelectedData);
              mC.MainControlService.DevicesBoomChange(mC.MainControlService.DevicesBoomsModel, true, false);
              break;
            }
          case E_SelectionDialogType.CPSAnt_Orient:
            {
              // Antenna and probe orientations, and the IMU section, are edited in CurrentStatus
              // only. The GPS setup view is flagged to refresh.
              mC.MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Ant_Orient = mC.GetAntennaOrientationEnum(instance.SelectedData);
              mC.MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
              break;
            }
          case E_SelectionDialogType.CPSProbe_Orient:
            {
              mC.MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Probe_Orient = mC.GetProbeOrientationEnum(instance.SelectedData);
              mC.MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
              break;
            }
          case E_SelectionDialogType.IMUEditSection:
            {
              mC.MainControlService.CurrentStatus.CurrentIMUEditView = mC.GetIMUSectionEnum(instance.SelectedData);
              mC.MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
              break;
            }
          case E_SelectionDialogType.SystemBrightnessMode:
            {
              // The brightness mode is stored on the advanced settings model.
              mC.MainControlService.AdvancedSettingsModel.BrightnessMode = mC.GetBrightnessEnum(instance.SelectedData);
              mC.MainControlService.AdvancedSettingsChange(mC.MainControlService.AdvancedSettingsModel, true);
              break;
            }
          case E_SelectionDialogType.LightbarDayColorScheme:
            {
              // The day and night colour schemes are stored on the lightbar setup model and saved
              // with both flags true.
              mC.MainControlService.LightbarSetupModel.DayColorScheme = mC.GetLightbarColorSchemeEnum(instance.SelectedData);
              mC.MainControlService.LightbarSetupChange(mC.MainControlService.LightbarSetupModel, true, true);
              break;
            }
          case E_SelectionDialogType.LightbarNightColorScheme:
            {
              mC.MainControlService.LightbarSetupModel.NightColorScheme = mC.GetLightbarColorSchemeEnum(instance.SelectedData);
              mC.MainControlService.LightbarSetupChange(mC.MainControlService.LightbarSetupModel, true, true);
              break;
            }
          case E_SelectionDialogType.uPToProgram:
            {
              // The processor to program is kept in the loading state, and the advanced settings
              // view is flagged for update.
              mC.MainControlService.CurrentStatus.SRecLoading.uPToProgram = mC.GetuPToProgramEnum(instance.SelectedData);
              mC.MainControlService.CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate();
              break;
            }
          case E_SelectionDialogType.LightbarVirtualMode:
            {
              // The virtual lightbar cases save the setup model with false as the first flag,
              // unlike the other lightbar setup cases.
              mC.MainControlService.LightbarSetupModel.VirtualLightbar = mC.GetLightbarVirtualEnum(instance.SelectedData);
              mC.MainControlService.LightbarSetupChange(mC.MainControlService.LightbarSetupModel, false, true);
              break;
            }
          case E_SelectionDialogType.LightbarVirtualTextMode:
            {
              mC.MainControlService.LightbarSetupModel.VirtualLightbarText = mC.GetLightbarVirtualTextEnum(instance.SelectedData);
              mC.MainControlService.LightbarSetupChange(mC.MainControlService.LightbarSetupModel, false, true);
              break;
            }
          case E_SelectionDialogType.FalconFlowTurnMode:
            {
              // Changing the turn mode marks the general configuration as NotSent before the
              // liquid controller model is saved.
              mC.MainControlService.DevicesLiquidControllerModel.FalconFlowTurnMode = mC.GetFalconFlowTurnModeEnum(instance.SelectedData);
              mC.MainControlService.CurrentStatus.FalconLiquidStatus.ConfigGeneral = E_ConfigSentStatus.NotSent;
              mC.MainControlService.DevicesLiquidControllerChange(mC.MainControlService.DevicesLiquidControllerModel, true);
              break;
            }
          case E_SelectionDialogType.FalconFlowDegrees:
            {
              // The valve degrees setting is stored as a boolean: true only when FULL_DEGREES is
              // chosen.
              mC.MainControlService.DevicesLiquidControllerModel.FalconFlowDegrees = mC.GetFalconFlowDegreesEnum(instance.SelectedData) == E_FalconFlowValveDegrees.FULL_DEGREES;
              mC.MainControlService.DevicesLiquidControllerChange(mC.MainControlService.DevicesLiquidControllerModel, true);
              break;
            }
          case E_SelectionDialogType.FalconFlowTrimSelection:
            {
              // This uses the same trim type conversion as the advanced liquid trim case, but with
              // no trim reset logic.
              mC.MainControlService.DevicesLiquidControllerModel.FalconFlowTrimUpDownType = GetIFLiquidTrimFromEnum(instance);
              mC.MainControlService.DevicesLiquidControllerChange(mC.MainControlService.DevicesLiquidControllerModel, true);
              break;
            }
          case E_SelectionDialogType.GPSUpdateCommand:
            {
              // Stores the command type, then opens the next dialog for the three types that need
              // more input. Their answers return here as the matching GPS update selection types.
              // Any other command type opens nothing.
              mC.MainControlService.CurrentStatus.GIUStatus.UpdatingCommandType = mC.GetGPSUpdateCommandEnum(instance.SelectedData);

              switch (mC.MainControlService.CurrentStatus.GIUStatus.UpdatingCommandType)
              {
                case E_NovatelGeneralCommand.SBASControl:
                  {
                    // The six SBAS choices appear by display name. Auto sends a command at once,
                    // and the others lead to PRN selection.
                    var itemSelection = new List<string>();
                    itemSelection.Add(E_SBASSystem.Auto.ToName(false, true));
                    itemSelection.Add(E_SBASSystem.WAAS.ToName(false, true));
                    itemSelection.Add(E_SBASSystem.EGNOS.ToName(false, true));
                    itemSelection.Add(E_SBASSystem.MSAS.ToName(false, true));
                    itemSelection.Add(E_SBASSystem.GAGAN.ToName(false, true));
                    itemSelection.Add(E_SBASSystem.QZSS.ToName(false, true));

                    var itemList = ConvertToObservableCollection(itemSelection, true);

                    mC.ShowSelectionDialog(E_SelectionDialogType.GPSUpdateSBASSystem, "SBAS System", "", itemList, -1, 3, true, false);
                    break;
                  }
                case E_NovatelGeneralCommand.Elevation:
                  {
                    // Elevation offers eight choices, including All. The TrackSV list below has
                    // the same constellations without All.
                    var itemSelection = new List<string>();
                    itemSelection.Add(E_Constellation.GPS.ToName(false, true));
                    itemSelection.Add(E_Constellation.GLONASS.ToName(false, true));
                    itemSelection.Add(E_Constellation.SBAS.ToName(false, true));
                    itemSelection.Add(E_Constellation.Galileo.ToName(false, true));
                    itemSelection.Add(E_Constellation.BeiDou.ToName(false, true));
                    itemSelection.Add(E_Constellation.QZSS.ToName(false, true));
                    itemSelection.Add(E_Constellation.NAVIC.ToName(false, true));
                    itemSelection.Add(E_Constellation.All.ToName(false, true));

                    var itemList = ConvertToObservableCollection(itemSelection, true);

                    mC.ShowSelectionDialog(E_SelectionDialogType.GPSUpdateElevationConstellation, "Constellation to Set Elevation", "", itemList, -1, 3, true, false);
                    break;
                  }
                case E_NovatelGeneralCommand.TrackSV:
                  {
                    var itemSelection = new List<string>();
                    itemSelection.Add(E_Constellation.GPS.ToName(false, true));
                    itemSelection.Add(E_Constellation.GLONASS.ToName(false, true));
                    itemSelection.Add(E_Constellation.SBAS.ToName(false, true));
                    itemSelection.Add(E_Constellation.Galileo.ToName(false, true));
                    itemSelection.Add(E_Constellation.BeiDou.ToName(false, true));
                    itemSelection.Add(E_Constellation.QZSS.ToName(false, true));
                    itemSelection.Add(E_Constellation.NAVIC.ToName(false, true));

                    var itemList = ConvertToObservableCollection(itemSelection, true);

                    mC.ShowSelectionDialog(E_SelectionDialogType.GPSUpdateTrackSVConstellation, "Constellation to Set TrackSV", "", itemList, -1, 3, true, false);
                    break;
                  }
              }
              break;
            }
          case E_SelectionDialogType.GPSUpdateSBASSystem:
            {
              mC.MainControlService.CurrentStatus.GIUStatus.UpdatingSBASSystemType = mC.GetGPSUpdateSBASSystemEnum(instance.SelectedData);

              // Auto needs no more input. The fixed command text is copied one character at a time
              // into CommandString after clearing it. Then CommandWrite, the compose state and the
              // action flag are set, with the flag raised last so the command and state are in
              // place first.
              if (mC.MainControlService.CurrentStatus.GIUStatus.UpdatingSBASSystemType == E_SBASSystem.Auto)
              {
                var autoCommand = "SBASCONTROL ENABLE AUTO";
                mC.MainControlService.CurrentStatus.GIUStatus.CommandString.Clear();

                foreach (var c in autoCommand)
                {
                  mC.MainControlService.CurrentStatus.GIUStatus.CommandString.Add(c);
                }

                mC.MainControlService.CurrentStatus.GIUStatus.CommandWrite = true;
                mC.MainControlService.CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.CommandCompose;
                mC.MainControlService.CurrentStatus.DoActions.GIU_NovatelAction.SetActionNeeded();
              }
              else
              {
                // A specific SBAS system opens a three-tab PRN picker, with itemSelection holding
                // the tab titles. itemList gets three empty collections first because each tab
                // list is then assigned by index, and assigning to a missing index would throw.
                var itemList = new ObservableCollection<ObservableCollection<string>>();

                var itemSelection = new ObservableCollection<string>();
                itemSelection.Add("PRN 120-139");
                itemSelection.Add("PRN 140-158");
                itemSelection.Add("PRN 183-187");

                itemList.Add(new ObservableCollection<string>());
                itemList.Add(new ObservableCollection<string>());
                itemList.Add(new ObservableCollection<string>());

                // Each tab list starts with NotSelected and then lists the PRNs in its range, in
                // ascending order.
                List<string> itemReturnList = new List<string>();
                itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN120.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN121.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN122.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN123.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN124.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN125.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN126.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN127.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN128.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN129.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN130.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN131.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN132.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN133.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN134.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN135.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN136.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN137.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN138.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN139.ToName(false, true));

                // The finished list replaces the placeholder at its tab's index. The SBAS picker
                // passes true to ConvertToObservableCollection, while the TrackSV pickers pass
                // false.
                itemList[0] = ConvertToObservableCollection(itemReturnList, true);

                itemReturnList = new List<string>();
                itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN140.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN141.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN142.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN143.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN144.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN145.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN146.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN147.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN148.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN149.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN150.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN151.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN152.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN153.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN154.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN155.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN156.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN157.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN158.ToName(false, true));

                itemList[1] = ConvertToObservableCollection(itemReturnList, true);

                itemReturnList = new List<string>();
                itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN183.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN184.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN185.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN186.ToName(false, true));
                itemReturnList.Add(E_NovatelPRN.PRN187.ToName(false, true));

                itemList[2] = ConvertToObservableCollection(itemReturnList, true);

                mC.ShowSelectionTabDialog(E_SelectionTabDialogType.SBASPRNSelection, "SBAS PRN Selection", "", itemList, itemSelection);
              }

              break;
            }
          case E_SelectionDialogType.GPSUpdateElevationConstellation:
            {
              // Prefills UpdatingElevationAngle with the stored cutoff for the chosen
              // constellation and sets a matching label, then opens a numeric dialog in degrees.
              // All is prefilled with the GPS angle. An unlisted constellation leaves the label
              // empty and the earlier value in place.
              mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationConstellation = mC.GetGPSUpdateConstellationEnum(instance.SelectedData);

              var entryLabel = "";

              switch (mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationConstellation)
              {
                case E_Constellation.GPS:
                  {
                    mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationAngle.Value = mC.MainControlService.CurrentStatus.GIUStatus.ElevAngleGPS;
                    entryLabel = "GPS Elevation Cutoff Angle";
                    break;
                  }
                case E_Constellation.GLONASS:
                  {
                    mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationAngle.Value = mC.MainControlService.CurrentStatus.GIUStatus.ElevAngleGLONASS;
                    entryLabel = "GLONASS Elevation Cutoff Angle";
                    break;
                  }
                case E_Constellation.SBAS:
                  {
                    mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationAngle.Value = mC.MainControlService.CurrentStatus.GIUStatus.ElevAngleSBAS;
                    entryLabel = "SBAS Elevation Cutoff Angle";
                    break;
                  }
                case E_Constellation.Galileo:
                  {
                    mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationAngle.Value = mC.MainControlService.CurrentStatus.GIUStatus.ElevAngleGalileo;
                    entryLabel = "Galileo Elevation Cutoff Angle";
                    break;
                  }
                case E_Constellation.BeiDou:
                  {
                    mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationAngle.Value = mC.MainControlService.CurrentStatus.GIUStatus.ElevAngleBeiDou;
                    entryLabel = "BeiDou Elevation Cutoff Angle";
                    break;
                  }
                case E_Constellation.QZSS:
                  {
                    mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationAngle.Value = mC.MainControlService.CurrentStatus.GIUStatus.ElevAngleQZSS;
                    entryLabel = "QZSS Elevation Cutoff Angle";
                    break;
                  }
                case E_Constellation.NAVIC:
                  {
                    mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationAngle.Value = mC.MainControlService.CurrentStatus.GIUStatus.ElevAngleNAVIC;
                    entryLabel = "NAVIC Elevation Cutoff Angle";
                    break;
                  }
                case E_Constellation.All:
                  {
                    // All has no stored angle of its own, so it shows the GPS cutoff as the
                    // starting value.
                    mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationAngle.Value = mC.MainControlService.CurrentStatus.GIUStatus.ElevAngleGPS;
                    entryLabel = "Elevation Cutoff Angle for All Constellations";
                    break;
                  }
                default:
                  {
                    break;
                  }
              }

              // The dialog is built from UpdatingElevationAngle itself, so the prefilled value
              // above is what the user sees.
              var currentInputData = new NumericDialogInputData(mC.MainControlService.CurrentStatus.GIUStatus.UpdatingElevationAngle, "deg", true);
              currentInputData.TextLabel = entryLabel;

              mC.ShowNumericInputDialog(E_NumericDialogType.GPSUpdateElevationAngle, currentInputData, 0);

              break;
            }
          case E_SelectionDialogType.GPSUpdateTrackSVConstellation:
            {
              // Opens a PRN picker, tabbed by range, for the chosen constellation: two tabs for
              // GPS, Galileo, GLONASS and SBAS, three for BeiDou, and one each for QZSS and NAVIC.
              // Every picker uses GPSYSndTrackSVPRN and differs only in title and lists. An
              // unlisted constellation opens nothing.
              mC.MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVConstellation = mC.GetGPSUpdateConstellationEnum(instance.SelectedData);

              var entryLabel = "";

              switch (mC.MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVConstellation)
              {
                case E_Constellation.GPS:
                  {
                    // GPS has two tabs, PRN 1 to 19 and 20 to 32, each starting with NotSelected.
                    var itemList = new ObservableCollection<ObservableCollection<string>>();

                    var itemSelection = new ObservableCollection<string>();
                    itemSelection.Add("PRN 1-19");
                    itemSelection.Add("PRN 20-32");

                    itemList.Add(new ObservableCollection<string>());
                    itemList.Add(new ObservableCollection<string>());

                    List<string> itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN1.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN2.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN3.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN4.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN5.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN6.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN7.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN8.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN9.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN10.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN11.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN12.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN13.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN14.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN15.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN16.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN17.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN18.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN19.ToName(false, true));

                    itemList[0] = ConvertToObservableCollection(itemReturnList, false);

                    itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN20.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN21.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN22.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN23.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN24.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN25.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN26.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN27.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN28.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN29.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN30.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN31.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN32.ToName(false, true));

                    itemList[1] = ConvertToObservableCollection(itemReturnList, false);

                    // The chosen PRN comes back through the tab dialog, and the TrackSV condition
                    // case later reads it from UpdatingTrackSVPRN.
                    mC.ShowSelectionTabDialog(E_SelectionTabDialogType.GPSYSndTrackSVPRN, "TrackSV GPS PRN Selection", "", itemList, itemSelection);

                    break;
                  }
                case E_Constellation.Galileo:
                  {
                    // Galileo shares GPS's first tab but its second tab runs to PRN 36.
                    var itemList = new ObservableCollection<ObservableCollection<string>>();

                    var itemSelection = new ObservableCollection<string>();
                    itemSelection.Add("PRN 1-19");
                    itemSelection.Add("PRN 20-36");

                    itemList.Add(new ObservableCollection<string>());
                    itemList.Add(new ObservableCollection<string>());

                    List<string> itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN1.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN2.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN3.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN4.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN5.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN6.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN7.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN8.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN9.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN10.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN11.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN12.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN13.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN14.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN15.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN16.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN17.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN18.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN19.ToName(false, true));

                    itemList[0] = ConvertToObservableCollection(itemReturnList, false);

                    itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN20.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN21.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN22.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN23.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN24.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN25.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN26.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN27.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN28.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN29.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN30.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN31.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN32.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN33.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN34.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN35.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN36.ToName(false, true));

                    itemList[1] = ConvertToObservableCollection(itemReturnList, false);

                    mC.ShowSelectionTabDialog(E_SelectionTabDialogType.GPSYSndTrackSVPRN, "TrackSV Galileo PRN Selection", "", itemList, itemSelection);

                    break;
                  }
                case E_Constellation.GLONASS:
                  {
                    // GLONASS uses PRN 38 to 61, split at 49 and 50.
                    var itemList = new ObservableCollection<ObservableCollection<string>>();

                    var itemSelection = new ObservableCollection<string>();
                    itemSelection.Add("PRN 38-49");
                    itemSelection.Add("PRN 50-61");

                    itemList.Add(new ObservableCollection<string>());
                    itemList.Add(new ObservableCollection<string>());

                    List<string> itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN38.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN39.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN40.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN41.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN42.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN43.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN44.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN45.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN46.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN47.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN48.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN49.ToName(false, true));

                    itemList[0] = ConvertToObservableCollection(itemReturnList, false);

                    itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN50.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN51.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN52.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN53.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN54.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN55.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN56.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN57.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN58.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN59.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN60.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN61.ToName(false, true));

                    itemList[1] = ConvertToObservableCollection(itemReturnList, false);

                    mC.ShowSelectionTabDialog(E_SelectionTabDialogType.GPSYSndTrackSVPRN, "TrackSV GLONASS PRN Selection", "", itemList, itemSelection);

                    break;
                  }
                case E_Constellation.SBAS:
                  {
                    // TrackSV SBAS offers only the two lower ranges, 120 to 158. The 183 to 187
                    // tab exists only in the SBAS system picker.
                    var itemList = new ObservableCollection<ObservableCollection<string>>();

                    var itemSelection = new ObservableCollection<string>();
                    itemSelection.Add("PRN 120-139");
                    itemSelection.Add("PRN 140-158");

                    itemList.Add(new ObservableCollection<string>());
                    itemList.Add(new ObservableCollection<string>());

                    List<string> itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN120.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN121.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN122.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN123.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN124.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN125.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN126.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN127.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN128.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN129.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN130.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN131.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN132.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN133.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN134.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN135.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN136.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN137.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN138.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN139.ToName(false, true));

                    itemList[0] = ConvertToObservableCollection(itemReturnList, false);

                    itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN140.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN141.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN142.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN143.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN144.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN145.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN146.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN147.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN148.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN149.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN150.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN151.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN152.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN153.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN154.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN155.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN156.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN157.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN158.ToName(false, true));

                    itemList[1] = ConvertToObservableCollection(itemReturnList, false);


                    mC.ShowSelectionTabDialog(E_SelectionTabDialogType.GPSYSndTrackSVPRN, "TrackSV SBAS PRN Selection", "", itemList, itemSelection);

                    break;
                  }
                case E_Constellation.BeiDou:
                  {
                    // BeiDou needs three tabs to cover PRN 1 to 63, so itemList is seeded with
                    // three placeholders.
                    var itemList = new ObservableCollection<ObservableCollection<string>>();

                    var itemSelection = new ObservableCollection<string>();
                    itemSelection.Add("PRN 1-19");
                    itemSelection.Add("PRN 20-39");
                    itemSelection.Add("PRN 40-63");

                    itemList.Add(new ObservableCollection<string>());
                    itemList.Add(new ObservableCollection<string>());
                    itemList.Add(new ObservableCollection<string>());

                    List<string> itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN1.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN2.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN3.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN4.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN5.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN6.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN7.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN8.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN9.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN10.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN11.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN12.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN13.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN14.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN15.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN16.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN17.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN18.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN19.ToName(false, true));

                    itemList[0] = ConvertToObservableCollection(itemReturnList, false);

                    itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN20.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN21.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN22.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN23.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN24.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN25.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN26.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN27.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN28.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN29.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN30.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN31.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN32.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN33.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN34.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN35.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN36.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN37.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN38.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN39.ToName(false, true));

                    itemList[1] = ConvertToObservableCollection(itemReturnList, false);

                    itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN40.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN41.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN42.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN43.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN44.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN45.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN46.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN47.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN48.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN49.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN50.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN51.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN52.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN53.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN54.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN55.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN56.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN57.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN58.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN59.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN60.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN61.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN62.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN63.ToName(false, true));

                    itemList[2] = ConvertToObservableCollection(itemReturnList, false);

                    mC.ShowSelectionTabDialog(E_SelectionTabDialogType.GPSYSndTrackSVPRN, "TrackSV BeiDou PRN Selection", "", itemList, itemSelection);
                    break;
                  }
                case E_Constellation.QZSS:
                  {
                    // QZSS uses a single tab, PRN 193 to 202. One placeholder is still added so
                    // index 0 exists before assignment.
                    var itemList = new ObservableCollection<ObservableCollection<string>>();

                    var itemSelection = new ObservableCollection<string>();
                    itemSelection.Add("PRN 193-202");

                    itemList.Add(new ObservableCollection<string>());

                    List<string> itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN193.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN194.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN195.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN196.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN197.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN198.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN199.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN200.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN201.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN202.ToName(false, true));

                    itemList[0] = ConvertToObservableCollection(itemReturnList, false);

                    mC.ShowSelectionTabDialog(E_SelectionTabDialogType.GPSYSndTrackSVPRN, "TrackSV QZSS PRN Selection", "", itemList, itemSelection);

                    break;
                  }
                case E_Constellation.NAVIC:
                  {
                    // NAVIC uses a single tab, PRN 1 to 14.
                    var itemList = new ObservableCollection<ObservableCollection<string>>();

                    var itemSelection = new ObservableCollection<string>();
                    itemSelection.Add("PRN 1-14");

                    itemList.Add(new ObservableCollection<string>());

                    List<string> itemReturnList = new List<string>();
                    itemReturnList.Add(E_NovatelPRN.NotSelected.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN1.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN2.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN3.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN4.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN5.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN6.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN7.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN8.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN9.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN10.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN11.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN12.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN13.ToName(false, true));
                    itemReturnList.Add(E_NovatelPRN.PRN14.ToName(false, true));

                    itemList[0] = ConvertToObservableCollection(itemReturnList, false);

                    mC.ShowSelectionTabDialog(E_SelectionTabDialogType.GPSYSndTrackSVPRN, "TrackSV NAVIC PRN Selection", "", itemList, itemSelection);
                    break;
                  }
              }

              break;
            }
          case E_SelectionDialogType.GPSUpdateTrackSVCondition:
            {
              // This is the last TrackSV step. It builds the command from the constellation and
              // PRN stored by the earlier dialogs plus the chosen condition. trackSVSetting starts
              // as the condition's display name and is replaced with a fixed upper-case word for
              // each of the three known conditions.
              mC.MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVCondition = mC.GetGPSUpdateTrackSVConditionEnum(instance.SelectedData);

              var trackSVSetting = mC.MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVCondition.ToName(false, true);

              switch (mC.MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVCondition)
              {
                case E_TrackSVCondition.NEVER:
                  {
                    trackSVSetting = "NEVER";
                    break;
                  }
                case E_TrackSVCondition.GoodHealth:
                  {
                    trackSVSetting = "GOODHEALTH";
                    break;
                  }
                case E_TrackSVCondition.AnyHealth:
                  {
                    trackSVSetting = "ANYHEALTH";
                    break;
                  }

              }

              // The format is TRACKSV, the constellation's display name, the PRN enum's integer
              // value, and the condition. Example: with a constellation named GPS, a PRN enum
              // value of 5 and GoodHealth chosen, the text is "TRACKSV GPS 5 GOODHEALTH".
              var trackSVCommand = string.Format("TRACKSV {0} {1} {2}", mC.MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVConstellation.ToName(false, true), (int) mC.MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVPRN, trackSVSetting);
              // The command is sent the same way as the automatic SBAS command: cleared, filled
              // one character at a time, marked for writing, set to compose, then flagged.
              mC.MainControlService.CurrentStatus.GIUStatus.CommandString.Clear();

              foreach (var c in trackSVCommand)
              {
                mC.MainControlService.CurrentStatus.GIUStatus.CommandString.Add(c);
              }

              mC.MainControlService.CurrentStatus.GIUStatus.CommandWrite = true;
              mC.MainControlService.CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.CommandCompose;
              mC.MainControlService.CurrentStatus.DoActions.GIU_NovatelAction.SetActionNeeded();
              break;
            }
          case E_SelectionDialogType.PatternTypeFlexSubPattern:
            {
              // The chosen sub-pattern is stored only as NextFlexPattern. FlexPattern changes once
              // the direction step finishes. Round-and-round types go on to a direction dialog,
              // and QuickTrackXSwaths goes on to a numeric dialog for its swath count.
              mC.MainControlService.CurrentStatus.Swathing.NextFlexPattern = GetPatternTypeEnum(instance);

              switch (mC.MainControlService.CurrentStatus.Swathing.NextFlexPattern)
              {
                case E_PatternType.RoundAndRound:
                case E_PatternType.ReverseRoundAndRound:
                  {
                    var directionItems = ConvertToObservableCollection(new List<string>() { E_PatternDirection.Up.ToName(false, true), E_PatternDirection.Down.ToName(false, true) }, false);
                    // The direction dialog preselects field 0's current direction, and its answer
                    // returns as FlexPatternDirection.
                    var itemSelection = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[0].ToName(false, true);
                    mC.ShowSelectionDialog(E_SelectionDialogType.FlexPatternDirection, "New Flex Sub-Pattern Direction", itemSelection, directionItems, -1, 3, true, false);
                    break;
                  }
                    
                case E_PatternType.QuickTrackXSwaths:
                  {
                    // The numeric dialog is filled field by field from the QuickTrackXSwaths
                    // setting: label, value, step and limits, whole numbers only, with no unit.
                    var currentInputData = new NumericDialogInputData();
                    currentInputData.TextLabel = mC.MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.TextLabel;
                    currentInputData.InputData = mC.MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value;
                    currentInputData.UnitLabel = "";
                    currentInputData.HasDecimal = false;
                    currentInputData.IntervalValue = mC.MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.IntervalValue;
                    currentInputData.MinValue = mC.MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MinValue;
                    currentInputData.MaxValue = mC.MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MaxValue;

                    mC.ShowNumericInputDialog(E_NumericDialogType.FlexPatternQuickTrackXTotalSwaths, currentInputData, -1);
                    break;
                  }
              }

              break;
            }
          case E_SelectionDialogType.PatternTypeFlexSubPatternFromMovingMap:
            {
              // This answers the sub-pattern dialog opened from the Flex pattern type case. Unlike
              // the in-flight flex choice, it only stores FlexSubPatternType and saves.
              mC.MainControlService.PatternSwathPatternModel.FlexSubPatternType = GetPatternTypeEnum(instance);
              mC.MainControlService.PatternSwathPatternChange(mC.MainControlService.PatternSwathPatternModel, true);
              break;
            }
          case E_SelectionDialogType.FlexPatternDirection:
            {
              // Applies the direction picked for the pending flex sub-pattern. All field data uses
              // slot 0. Keeping the same direction copies the current swath number into the
              // relative number. Reversing mirrors the field, but only when swath lines exist.
              // Afterwards FlexPattern takes NextFlexPattern.
              mC.MainControlService.CurrentStatus.Swathing.NextFlexPatternDirection = GetPatternDirectionEnum(instance);

              switch (mC.MainControlService.CurrentStatus.Swathing.NextFlexPattern)
              {
                case E_PatternType.RoundAndRound:
                  {
                    switch (mC.MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[0])
                    {
                      case E_PatternDirection.Up:
                        {
                          switch (mC.MainControlService.CurrentStatus.Swathing.NextFlexPatternDirection)
                          {
                            case E_PatternDirection.Up:
                              {
                                // Same direction: the relative swath number catches up to the
                                // absolute number.
                                mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                break;
                              }
                            case E_PatternDirection.Down:
                              {
                                // Reversal mirrors the field. The current swath number is negated,
                                // every swath line's number is negated and its A and B ends are
                                // swapped, and the planned and beyond limits trade sides with
                                // their signs flipped. With no swath lines, nothing changes.
                                if (mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                                {
                                  var lastSwath = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] * -1;

                                  // NegativeSelected is only ever raised here, never cleared: when
                                  // the swath state is Aircraft and the negated number is below
                                  // zero.
                                  if ((mC.MainControlService.CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Aircraft) &&
                                    (mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < 0))
                                  {
                                    mC.MainControlService.CurrentStatus.Swathing.NegativeSelected = true;
                                  }

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  // Swapping the A and B ends as well as negating keeps each
                                  // line's travel direction consistent with its new number.
                                  foreach (var swathLine in mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0])
                                  {
                                    swathLine.Number = swathLine.Number * -1;

                                    var tempA_Lat = swathLine.A_Latitude.Value;
                                    var tempA_Lon = swathLine.A_Longitude.Value;
                                    swathLine.A_Latitude.Value = swathLine.B_Latitude.Value;
                                    swathLine.A_Longitude.Value = swathLine.B_Longitude.Value;
                                    swathLine.B_Latitude.Value = tempA_Lat;
                                    swathLine.B_Longitude.Value = tempA_Lon;
                                  }

                                  // Example: LastPositivePlanned 5 and LastNegativePlanned -3
                                  // become 3 and -5. The beyond numbers are swapped the same way.
                                  var tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0] = -1 * tempInt;

                                  tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = -1 * tempInt;
                                }

                                break;
                              }
                          }

                          break;
                        }
                      case E_PatternDirection.Down:
                        {
                          switch (mC.MainControlService.CurrentStatus.Swathing.NextFlexPatternDirection)
                          {
                            case E_PatternDirection.Down:
                              {
                                mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                break;
                              }
                            case E_PatternDirection.Up:
                              {
                                // This is the same flip as the Up-to-Down branch, applied when
                                // field 0 currently runs Down.
                                if (mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                                {
                                  var lastSwath = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] * -1;

                                  if ((mC.MainControlService.CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Aircraft) &&
                                    (mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < 0))
                                  {
                                    mC.MainControlService.CurrentStatus.Swathing.NegativeSelected = true;
                                  }

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  foreach (var swathLine in mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0])
                                  {
                                    swathLine.Number = swathLine.Number * -1;

                                    var tempA_Lat = swathLine.A_Latitude.Value;
                                    var tempA_Lon = swathLine.A_Longitude.Value;
                                    swathLine.A_Latitude.Value = swathLine.B_Latitude.Value;
                                    swathLine.A_Longitude.Value = swathLine.B_Longitude.Value;
                                    swathLine.B_Latitude.Value = tempA_Lat;
                                    swathLine.B_Longitude.Value = tempA_Lon;
                                  }

                                  var tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0] = -1 * tempInt;

                                  tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = -1 * tempInt;

                                }
                                break;
                              }
                          }

                          break;
                        }
                    }

                    // The direction is stored whether or not a flip happened, and swathing is
                    // queued for saving.
                    mC.MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = mC.MainControlService.CurrentStatus.Swathing.NextFlexPatternDirection;
                    mC.MainControlService.CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
                    break;
                  }
                case E_PatternType.ReverseRoundAndRound:
                  {
                    // Reverse round-and-round uses the same same-direction copy and reversal flip
                    // as round-and-round, then recomputes OddsEvens.
                    switch (mC.MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[0])
                    {
                      case E_PatternDirection.Up:
                        {
                          switch (mC.MainControlService.CurrentStatus.Swathing.NextFlexPatternDirection)
                          {
                            case E_PatternDirection.Up:
                              {
                                mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                break;
                              }
                            case E_PatternDirection.Down:
                              {
                                if (mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                                {
                                  var lastSwath = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] * -1;

                                  if ((mC.MainControlService.CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Aircraft) &&
                                    (mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < 0))
                                  {
                                    mC.MainControlService.CurrentStatus.Swathing.NegativeSelected = true;
                                  }

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  foreach (var swathLine in mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0])
                                  {
                                    swathLine.Number = swathLine.Number * -1;

                                    var tempA_Lat = swathLine.A_Latitude.Value;
                                    var tempA_Lon = swathLine.A_Longitude.Value;
                                    swathLine.A_Latitude.Value = swathLine.B_Latitude.Value;
                                    swathLine.A_Longitude.Value = swathLine.B_Longitude.Value;
                                    swathLine.B_Latitude.Value = tempA_Lat;
                                    swathLine.B_Longitude.Value = tempA_Lon;
                                  }

                                  var tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0] = -1 * tempInt;

                                  tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = -1 * tempInt;

                                }

                                break;
                              }
                          }

                          break;
                        }
                      case E_PatternDirection.Down:
                        {
                          switch (mC.MainControlService.CurrentStatus.Swathing.NextFlexPatternDirection)
                          {
                            case E_PatternDirection.Down:
                              {
                                mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                                break;
                              }
                            case E_PatternDirection.Up:
                              {
                                if (mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                                {
                                  var lastSwath = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] * -1;

                                  if ((mC.MainControlService.CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Aircraft) &&
                                    (mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < 0))
                                  {
                                    mC.MainControlService.CurrentStatus.Swathing.NegativeSelected = true;
                                  }

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  foreach (var swathLine in mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0])
                                  {
                                    swathLine.Number = swathLine.Number * -1;

                                    var tempA_Lat = swathLine.A_Latitude.Value;
                                    var tempA_Lon = swathLine.A_Longitude.Value;
                                    swathLine.A_Latitude.Value = swathLine.B_Latitude.Value;
                                    swathLine.A_Longitude.Value = swathLine.B_Longitude.Value;
                                    swathLine.B_Latitude.Value = tempA_Lat;
                                    swathLine.B_Longitude.Value = tempA_Lon;
                                  }

                                  var tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0] = -1 * tempInt;

                                  tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = -1 * tempInt;
                                }
                                break;
                              }
                          }

                          break;
                        }
                    }

                    mC.MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = mC.MainControlService.CurrentStatus.Swathing.NextFlexPatternDirection;

                    // Sets OddsEvens from the parity of the current swath number. C# remainder
                    // keeps the sign of the dividend, so a negative odd number gives -1, not 1,
                    // which is why the negative branch tests for 0. Example: 3 and -3 give Odds, 4
                    // and -4 give Evens, and 0 gives Evens.
                    if (mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] > 0)
                    {
                      if ((mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2) == 1)
                      {
                        mC.MainControlService.CurrentStatus.Swathing.OddsEvens = E_PatternOddsEvens.Odds;
                      }
                      else
                      {
                        mC.MainControlService.CurrentStatus.Swathing.OddsEvens = E_PatternOddsEvens.Evens;
                      }
                    }
                    else
                    {
                      if ((mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] % 2) == 0)
                      {
                        mC.MainControlService.CurrentStatus.Swathing.OddsEvens = E_PatternOddsEvens.Evens;
                      }
                      else
                      {
                        mC.MainControlService.CurrentStatus.Swathing.OddsEvens = E_PatternOddsEvens.Odds;
                      }
                    }

                    mC.MainControlService.CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
                    break;
                  }
                case E_PatternType.QuickTrackXSwaths:
                  {
                    // QuickTrackX flips the field the same way, but keeping the direction leaves
                    // the relative number alone, because it is reset to 0 below anyway.
                    switch (mC.MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[0])
                    {
                      case E_PatternDirection.Up:
                        {
                          switch (mC.MainControlService.CurrentStatus.Swathing.NextFlexPatternDirection)
                          {
                            case E_PatternDirection.Up:
                              {
                                // do nothing
                                break;
                              }
                            case E_PatternDirection.Down:
                              {
                                if (mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                                {
                                  var lastSwath = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] * -1;

                                  if ((mC.MainControlService.CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Aircraft) &&
                                    (mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < 0))
                                  {
                                    mC.MainControlService.CurrentStatus.Swathing.NegativeSelected = true;
                                  }

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  foreach (var swathLine in mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0])
                                  {
                                    swathLine.Number = swathLine.Number * -1;

                                    var tempA_Lat = swathLine.A_Latitude.Value;
                                    var tempA_Lon = swathLine.A_Longitude.Value;
                                    swathLine.A_Latitude.Value = swathLine.B_Latitude.Value;
                                    swathLine.A_Longitude.Value = swathLine.B_Longitude.Value;
                                    swathLine.B_Latitude.Value = tempA_Lat;
                                    swathLine.B_Longitude.Value = tempA_Lon;
                                  }

                                  var tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0] = -1 * tempInt;

                                  tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = -1 * tempInt;
                                }

                                break;
                              }
                          }

                          break;
                        }
                      case E_PatternDirection.Down:
                        {
                          switch (mC.MainControlService.CurrentStatus.Swathing.NextFlexPatternDirection)
                          {
                            case E_PatternDirection.Down:
                              {
                                // do nothing
                                break;
                              }
                            case E_PatternDirection.Up:
                              {
                                if (mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0].Count > 0)
                                {
                                  var lastSwath = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] * -1;

                                  if ((mC.MainControlService.CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Aircraft) &&
                                    (mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0] < 0))
                                  {
                                    mC.MainControlService.CurrentStatus.Swathing.NegativeSelected = true;
                                  }

                                  mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];

                                  foreach (var swathLine in mC.MainControlService.CurrentStatus.Swathing.FieldSwathLines[0])
                                  {
                                    swathLine.Number = swathLine.Number * -1;

                                    var tempA_Lat = swathLine.A_Latitude.Value;
                                    var tempA_Lon = swathLine.A_Longitude.Value;
                                    swathLine.A_Latitude.Value = swathLine.B_Latitude.Value;
                                    swathLine.A_Longitude.Value = swathLine.B_Longitude.Value;
                                    swathLine.B_Latitude.Value = tempA_Lat;
                                    swathLine.B_Longitude.Value = tempA_Lon;
                                  }

                                  var tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastPositivePlanned[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldLastNegativePlanned[0] = -1 * tempInt;

                                  tempInt = mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[0] = -1 * mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0];
                                  mC.MainControlService.CurrentStatus.Swathing.FieldBeyondNegativeNumber[0] = -1 * tempInt;

                                }
                                break;
                              }
                          }

                          break;
                        }
                    }

                    // This starts the quick track run. The swath count is copied from the pattern
                    // model, the first swath is the current swath after any flip, and the near
                    // index restarts at 1.
                    mC.MainControlService.CurrentStatus.Swathing.CurrentQuickTrackXSwaths = mC.MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value;
                    mC.MainControlService.CurrentStatus.Swathing.FlexQTXFirstSwath = mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[0];
                    mC.MainControlService.CurrentStatus.Swathing.FlexQTXNextNearIndex = 1;

                    // The middle index is half the swath count, rounded up for odd counts, which
                    // also sets RepeatPatternOdd. Example: 5 swaths give (5+1)/2 = 3 and true,
                    // while 6 give 6/2 = 3 and false.
                    if ((mC.MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value % 2) > 0)
                    {
                      mC.MainControlService.CurrentStatus.Swathing.FlexQTXNextMiddleIndex = (mC.MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value + 1) / 2;
                      mC.MainControlService.CurrentStatus.Swathing.RepeatPatternOdd = true;
                    }
                    else
                    {
                      mC.MainControlService.CurrentStatus.Swathing.FlexQTXNextMiddleIndex = mC.MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value / 2;
                      mC.MainControlService.CurrentStatus.Swathing.RepeatPatternOdd = false;
                    }

                    // CFieldMiddleInitialIndex keeps the starting middle index, set from the value
                    // just computed.
                    mC.MainControlService.CurrentStatus.Swathing.CFieldMiddleInitialIndex = mC.MainControlService.CurrentStatus.Swathing.FlexQTXNextMiddleIndex;

                    mC.MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[0] = mC.MainControlService.CurrentStatus.Swathing.NextFlexPatternDirection;
                    mC.MainControlService.CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
                    // The relative swath number is zeroed last, after the direction is stored and
                    // the save is requested.
                    mC.MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumberRelative[0] = 0;
                    break;

                  }
              }

              // Only here does the pending sub-pattern become FlexPattern. A second save request
              // follows the one raised inside the pattern case.
              mC.MainControlService.CurrentStatus.Swathing.FlexPattern = mC.MainControlService.CurrentStatus.Swathing.NextFlexPattern;
              mC.MainControlService.CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
              break;
            }
          case E_SelectionDialogType.FlexSubPatternCollectionRepeat:
            {
              // This stores the sub-pattern type on the swath pattern model and saves, with no
              // direction or swath handling.
              mC.MainControlService.PatternSwathPatternModel.FlexSubPatternType = GetPatternTypeEnum(instance);
              mC.MainControlService.PatternSwathPatternChange(mC.MainControlService.PatternSwathPatternModel, true);
              break;
            }
        }
      }
      else
      {
        // On cancel, only two selection types react. For every other type, cancelling leaves all
        // state as it was.
        switch (inputType)
        {
          case E_SelectionDialogType.JobLogSelection:
            {
              // Cancelling the job log choice turns a paused job off. A job in any other state is
              // left as it is.
              if (mC.MainControlService.CurrentStatus.MainJobStatus == E_MainJobStatus.JobStatus_Paused)
              {
                mC.MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.JobStatus_Off;
              }

              break;
            }
          case E_SelectionDialogType.NewWaypointType:
            {
              // Cancelling at the waypoint type step ends the whole new waypoint chain, whichever
              // state it was in.
              mC.MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.State0Off;
              break;
            }
        }
      }
    }
  }
}
