/*
 * Shows a confirmation or notice dialog and runs the follow-up action that matches the user's
 * answer. ShowMessageDialog creates a MessageDialog view and binds a MessageDialogViewModel to it.
 * The view model receives a callback that first hides the dialog and then switches on the dialog
 * type the caller passed in. Each case reads the view model's MessageDialogResult and then changes
 * models held by MainControlService, clears prompt flags on ConfigManagerService, calls
 * FalconDataService, or publishes Prism events through EventAggregator. The caller's dialogType,
 * currentdisplayMode, postAction and input data are captured by that callback, so they are still
 * available when the answer arrives, after ShowMessageDialog has returned.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using MahApps.Metro.Controls.Dialogs;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using Environment = System.Environment;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
        #region Methods

        #region Public methods
        #endregion
        #region Private methods

        /// <summary>
        /// Entry point for every message dialog in this view model family. dialogType picks the
        /// follow-up action. currentdisplayMode is read only by the "overwrite default" cases, and
        /// postAction only by ConfirmDeleteHoldingJobs and ConfirmOverWriteUpdateFiles. The method
        /// returns as soon as the dialog has been requested, not when the user answers.
        /// </summary>
        protected void ShowMessageDialog(E_MessageDialogType dialogType, MessageDialogInputData messageDialogInputData,
            E_FlightMode currentdisplayMode = E_FlightMode.None, Action postAction = null)
        {
            // The view instance is created first so that the callback below can hide this exact
            // dialog object.
            var dialog = new MessageDialog();
            // The callback is async so it can await the hide before acting. It receives the view
            // model instance, and that instance's MessageDialogResult picks the branch inside each
            // case.
            var viewmodel = new MessageDialogViewModel(messageDialogInputData, async (MessageDialogViewModel instance) =>
            {
                try
                {
                    // Hiding is awaited before any action runs, so the dialog is already gone when
                    // a case opens a follow-up dialog, such as the ShowDialog publish in
                    // ConfirmExit or ShowSelectionDialog. Any exception from hiding is swallowed,
                    // so the action still runs.
                    await DialogCoordinator.HideMetroDialogAsync(this, dialog);
                }
                catch
                {
                    // ignored
                }
                // Dispatch is on the dialogType captured from the caller, not on anything stored
                // in the view model. Most cases act only on one specific result.
                // ConfirmShutdownForFTDI, ConfirmSetMainJobStatusReady, ConfirmStart,
                // MessageFeedPrompt, WizardResponse, RefreshOffsetView and the acknowledge-style
                // cases act on any result. Types without a case only hide the dialog.
                switch (dialogType)
                {
                    case E_MessageDialogType.ConfirmResetToDefaultValues:
                        // Only Yes publishes the clear event. An OK, No or any other result leaves
                        // jobs and logs untouched.
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                            EventAggregator.GetEvent<ClearAllJobsAndLogsEvent>().Publish();
                        break;
                    case E_MessageDialogType.ConfirmShutdownApplication:
                        // This case checks OK, not Yes, so the dialog must offer an OK button for
                        // the shutdown to be reachable.
                        if (instance.MessageDialogResult == E_MessageDialogResult.OK)
                            MainControlService.ShutdownApplication();
                        break;
                    case E_MessageDialogType.ShutdownAircraft:
                        if (instance.MessageDialogResult == E_MessageDialogResult.OK)
                            MainControlService.ShutdownFalcon();
                        break;
                    case E_MessageDialogType.ConfirmLoadPresetAssignment:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // The current job is marked Serviceable and pushed with the flag true
                            // before the preset assignment replaces it with the flag false.
                            // Reversing these calls would push the preset first and then overwrite
                            // it with the old job.
                            MainControlService.JobsAssignmentData.ActiveState = E_ActiveState.Serviceable;
                            MainControlService.JobsAssignmentDataChange(MainControlService.JobsAssignmentData, true);
                            MainControlService.JobsAssignmentDataChange(FalconDataService.LoadPresetAssignmentData(), false);
                        }
                        break;
                    case E_MessageDialogType.ConfirmFTDIDriverUpdateDateEdit:
                        // The FTDI check date is updated before the result is tested, so it
                        // changes whatever the user answers. Only a non-Yes answer clears
                        // ShowingFTDIUpdatePrompt.
                        ConfigManagerService.UpdateCheckFTDIDate();
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                            MainControlService.UpdateFTDIFirmware();
                        else
                            ConfigManagerService.ShowingFTDIUpdatePrompt = false;
                        break;
                    case E_MessageDialogType.ConfirmShutdownForFTDI:
                        // Runs for any result. The prompt flag is cleared before the application
                        // is shut down.
                        ConfigManagerService.ShowingFTDIUpdatePrompt = false;
                        MainControlService.ShutdownApplication();
                        break;
                    case E_MessageDialogType.ConfirmUpdateDOFDisableTime:
                        if (instance.MessageDialogResult == E_MessageDialogResult.OK)
                        {
                            // Only OK clears both DOF prompt flags. Any other result leaves them
                            // set.
                            ConfigManagerService.ShowingDOFUpdatePrompt = false;
                            ConfigManagerService.ShowingDOFUpdateStartupPrompt = false;
                        }
                        break;
                    case E_MessageDialogType.ConfirmRollToVersionExecution:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // On Yes, SetFalconContainer is called only when a target version is
                            // set, so a Yes with an empty RollToVersion does nothing. Every other
                            // result empties RollToVersion.
                            if (!string.IsNullOrEmpty(ConfigManagerService.RollToVersion))
                                ConfigManagerService.SetFalconContainer();
                        }
                        else
                            ConfigManagerService.RollToVersion = string.Empty;
                        break;
                    case E_MessageDialogType.ConfirmUpdatingSoftware:
                        // As in the FTDI case, the software check date is updated for every
                        // result. Yes publishes the update check with true, and any other result
                        // only clears the prompt flag.
                        ConfigManagerService.UpdateCheckSoftwareDate();
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                            EventAggregator.GetEvent<CheckForSoftwareUpdateEvent>().Publish(true);
                        else
                            ConfigManagerService.ShowingSoftwareUpdatePrompt = false;
                        break;
                    case E_MessageDialogType.ConfirmSoftwareVersionIsStale:
                        ConfigManagerService.UpdateCheckSoftwareDate();
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // RollToVersion is assigned the literal text "Latest Version" before
                            // SetFalconContainer is called, so the container call sees that value
                            // instead of any earlier selection.
                            ConfigManagerService.RollToVersion = "Latest Version";
                            ConfigManagerService.SetFalconContainer();
                        }
                        else
                            ConfigManagerService.ShowingSoftwareStalePrompt = false;
                        break;
                    
                    case E_MessageDialogType.ConfirmOverwriteDefaultDisplay:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // IndexForDefault must return a valid index into ScreenDisplayList, or
                            // the indexer throws inside this callback. The old default is cleared
                            // before the active display is marked. If both are the same entry, the
                            // second assignment wins, so that entry stays the default.
                            MainControlService.DisplayDisplaysModel.ScreenDisplayList[MainControlService.DisplayDisplaysModel.IndexForDefault(currentdisplayMode)].IsDefaultFor = E_FlightMode.None;
                            MainControlService.DisplayDisplaysModel.ActiveDisplay().IsDefaultFor = currentdisplayMode;
                            // The whole model is pushed back after both flags are changed, so both
                            // edits travel together in one change call.
                            MainControlService.DisplayScreenDisplaysChange(MainControlService.DisplayDisplaysModel);
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteDisplayScreen:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Removes the display at the current index and then resets the
                            // selection. For example, with 3 displays and CurrentDisplayIndex 2,
                            // the third is removed and the index becomes 0. With 1 display, it is
                            // removed, HasDisplay() is false, and the index becomes -1.
                            MainControlService.DisplayDisplaysModel.ScreenDisplayList.RemoveAt(MainControlService.DisplayDisplaysModel.CurrentDisplayIndex);
                            MainControlService.DisplayDisplaysModel.CurrentDisplayIndex = MainControlService.DisplayDisplaysModel.HasDisplay() ? 0 : -1;
                            MainControlService.DisplayScreenDisplaysChange(MainControlService.DisplayDisplaysModel);
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteHotKeyPagedSet:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Same remove-then-reselect pattern for hot key paged sets. The
                            // selection drops to the first set, or to -1 when HasHotKeyPagedSet()
                            // reports none.
                            MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.RemoveAt(MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex);
                            MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex = MainControlService.DisplayHotKeysModel.HasHotKeyPagedSet() ? 0 : -1;
                            MainControlService.DisplayHotKeysChange(MainControlService.DisplayHotKeysModel);
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteHotKeyPage:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // ActiveHotKeyPagedSet() is looked up again on each line. Removing a
                            // page does not change the set index, so every call returns the same
                            // set. CurrentPage is the index of the page being removed.
                            MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeyPageList.RemoveAt(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage);
                            // The selection steps back one page and is clamped at 0. For example,
                            // with pages 0 to 2 and CurrentPage 2, page 2 is removed and
                            // CurrentPage becomes 1. With CurrentPage 0, the first page is
                            // removed, the value drops to -1, and it is then clamped back to 0.
                            MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage--;
                            if (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage < 0)
                                MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage = 0;
                            MainControlService.DisplayHotKeysChange(MainControlService.DisplayHotKeysModel);
                        }
                        break;
                    case E_MessageDialogType.ConfirmOverwriteDefaultHotKeyPagedSet:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Same clear-then-mark default swap as for screen displays.
                            // IndexForDefault(currentdisplayMode) must name an existing set.
                            MainControlService.DisplayHotKeysModel.HotKeyPagedSetList[MainControlService.DisplayHotKeysModel.IndexForDefault(currentdisplayMode)].IsDefaultFor = E_FlightMode.None;
                            MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().IsDefaultFor = currentdisplayMode;
                            MainControlService.DisplayHotKeysChange(MainControlService.DisplayHotKeysModel);
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteJob:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // The job is deleted by the Id of the current assignment, and the
                            // preset assignment is then loaded in its place with the flag false.
                            FalconDataService.DeleteJobData(MainControlService.JobsAssignmentData.Id);
                            MainControlService.JobsAssignmentDataChange(FalconDataService.LoadPresetAssignmentData(), false);
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteHoldingJobs:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Tracks whether the current assignment's Id is among the held jobs.
                            // The preset is reloaded only in that case, so deleting other held
                            // jobs leaves the current assignment in place.
                            var changingPresetJob = false;
                            foreach (var jobId in MainControlService.HoldList)
                            {
                                if (jobId == MainControlService.JobsAssignmentData.Id)
                                    changingPresetJob = true;
                                FalconDataService.DeleteJobData(jobId);
                            }

                            if(changingPresetJob)
                                MainControlService.JobsAssignmentDataChange(FalconDataService.LoadPresetAssignmentData(), false);
                            // postAction runs only after a Yes, and only after every held job has
                            // been deleted and any preset reload is done.
                            postAction?.Invoke();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteLightbarDisplay:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.LightbarDisplaysModel.LightbarDisplayList.RemoveAt(MainControlService.LightbarDisplaysModel.CurrentDisplayIndex);
                            MainControlService.LightbarDisplaysModel.CurrentDisplayIndex = MainControlService.LightbarDisplaysModel.HasDisplay() ? 0 : -1;
                            MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
                        }
                        break;
                    case E_MessageDialogType.ConfirmOverwriteDefaultLightbarDisplay:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.LightbarDisplaysModel.LightbarDisplayList[MainControlService.LightbarDisplaysModel.IndexForDefault(currentdisplayMode)].IsDefaultFor = E_FlightMode.None;
                            MainControlService.LightbarDisplaysModel.ActiveDisplay().IsDefaultFor = currentdisplayMode;
                            MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
                        }
                        break;



                    case E_MessageDialogType.ConfirmSetMainJobStatusReady:
                    {
                        // Runs for any result. The braces only scope this case.
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.Ready;
                        break;
                    }
                    case E_MessageDialogType.ConfirmDeleteBoomDevice:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Same remove-then-reselect pattern for booms. DevicesBoomChange
                            // receives the flags true and false.
                            MainControlService.DevicesBoomsModel.BoomDeviceList.RemoveAt(MainControlService.DevicesBoomsModel.CurrentBoomIndex);
                            MainControlService.DevicesBoomsModel.CurrentBoomIndex = MainControlService.DevicesBoomsModel.HasBoom() ? 0 : -1;
                            MainControlService.DevicesBoomChange(MainControlService.DevicesBoomsModel, true, false);
                        }
                        break;

                    case E_MessageDialogType.ConfirmGeneralPinDeletion:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.MappingGeneralPinsModel.GeneralPinList.RemoveAt(MainControlService.MappingGeneralPinsModel.CurrentPinIndex);
                            MainControlService.MappingGeneralPinsModel.CurrentPinIndex = MainControlService.MappingGeneralPinsModel.HasPin() ? 0 : -1;
                            // ReloadPushPinsRequired is set before the change is pushed, so it is
                            // already set when MappingGeneralPinsChange runs.
                            MainControlService.ReloadPushPinsRequired = true;
                            MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel, true);
                        }
                        break;
                    
                    case E_MessageDialogType.ConfirmRestoreJobs:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.RestoreJobs();
                        }
                        break;
                    case E_MessageDialogType.WizardResponse:
                        // The raw result is forwarded with no filter. WizardResponse decides what
                        // each answer means.
                        MainControlService.WizardResponse(instance.MessageDialogResult);
                        break;
                    // This case and the totalizer cases that follow share one pattern. On Yes they
                    // only raise the matching StatusChanges entry through SetStatusChange, and no
                    // total is changed directly here. Any other result does nothing.
                    case E_MessageDialogType.ConfirmVolumeTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalLiquidVolume.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmMassTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryGateWeight.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDryMeteredMassTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryMeteredWeight.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmLiquidAreaTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalLiquidArea.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDryAreaTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryGateArea.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDryMeteredAreaTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryMeteredArea.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmLiquidTimeTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalLiquidTime.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDryTimeTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryGateTime.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDryMeteredTimeTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryMeteredTime.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDryLoadsTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryGateLoads.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDryMeteredLoadsTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryMeteredLoads.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmLiquidLoadsTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalLiquidLoads.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmFireLoadsTotalizerReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.ResetTotalFireLoads.SetStatusChange();
                        }
                        break;
                    // Like the totalizer cases, Yes only raises the StopCurrentPatternRepeat
                    // status change.
                    case E_MessageDialogType.ConfirmStopFlyForFinalNav:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.CurrentStatus.StatusChanges.StopCurrentPatternRepeat.SetStatusChange();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteDryProductProfile:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {                            
                            // The profile at the current index is removed and
                            // SingleProfileGateLevelChanged is cleared. The index then drops to 0,
                            // or to -1 when HasProductProfileOnly() reports none left.
                            MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.RemoveAt(MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex);                            
                            MainControlService.CurrentStatus.SingleProfileGateLevelChanged = false;
                            MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex = MainControlService.ApplicationDryGateSingleProfileModel.HasProductProfileOnly() ? 0 : -1;
                            MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel, true);                            
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteDryProduct:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // The product at the active profile's CurrentProductIndex is removed.
                            // ActiveProfile() resolves the same profile on each call because the
                            // profile index is not changed here.
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList.RemoveAt(
                                MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex);
                            MainControlService.CurrentStatus.SingleProfileGateLevelChanged = false;
                            // The new product index is chosen by the model-level
                            // HasProductProfileAndProduct(). The profile's edit date is stamped
                            // before the model is pushed, so the pushed data carries the new date.
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex =
                                MainControlService.ApplicationDryGateSingleProfileModel.HasProductProfileAndProduct() ? 0 : -1;
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();

                            MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel, true);
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteDryProductVariableRateProfile:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Removes the selected variable rate profile from the active profile.
                            // The index then drops to 0, or to -1 when HasVariableRateProfile()
                            // reports none.
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductVariableRateProfileList.RemoveAt(
                                MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentVariableRateProfileIndex);
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentVariableRateProfileIndex =
                                MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().HasVariableRateProfile() ? 0 : -1;
                            MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel, true);
                        }
                        break;
                    case E_MessageDialogType.ConfirmStart:
                        // Runs for any result and only marks the COM port device model as changed.
                        // MessageFeedPrompt below does the same.
                        MainControlService.CurrentStatus.ModelChanges.DevicesCOMPort.SetModelChanged();
                        break;
                    case E_MessageDialogType.MessageFeedPrompt:
                        MainControlService.CurrentStatus.ModelChanges.DevicesCOMPort.SetModelChanged();
                        break;
                    case E_MessageDialogType.ConfirmExit:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // On Yes, DownloadSoftwareUpdateCompleted is set and a follow-up
                            // ConfirmCloseFalconPilot dialog is published only when
                            // ExecuteSoftwareUpdates returns true. Any non-Yes result cleans up
                            // the extracted updates instead.
                            if (MainControlService.ExecuteSoftwareUpdates())
                            {
                                ConfigManagerService.DownloadSoftwareUpdateCompleted = true;
                                // The dialog type is passed both as a constructor argument and
                                // through the initializer; both give ConfirmCloseFalconPilot. The
                                // text comes from the translation key and is shown with an Ok
                                // button.
                                var updatedMessage = new MessageDialogInputData
                                    (TranslationSource.Instance["Dialog_Message_SoftwareUpdated"],
                                        E_MessageDialogButtons.Ok, "",
                                        false, false, E_MessageDialogType.ConfirmCloseFalconPilot) { MessageDialogType = E_MessageDialogType.ConfirmCloseFalconPilot };
                                EventAggregator.GetEvent<ShowDialog>().Publish(updatedMessage);
                            }
                        }
                        else
                            MainControlService.CleanUpExtractSoftwareUpdates();
                        break;
                    case E_MessageDialogType.ConfirmCloseFalconPilot:
                        // The branch depends on the dialog's message text containing "UnlockType:
                        // " followed by the FalconPro name. If that wording changes, the PIN
                        // verification step is skipped.
                        if (messageDialogInputData.MessageBoxText.Contains("UnlockType: " + E_UnlockType.FalconPro.ToName()))
                        {
                            // The cloud check result is stored on MainControlService before it is
                            // tested. The PIN dialog and the view update are published only when
                            // verification is required.
                            MainControlService.PINVerifyRequired = FalconDataService.FentenorCloudPINVerificationRequired();
                            if (MainControlService.PINVerifyRequired)
                            {
                                EventAggregator.GetEvent<ShowPINVerifyDialog>().Publish();
                                EventAggregator.GetEvent<AdvancedViewUpdateEvent>().Publish();
                            }
                        }

                        // DownloadSoftwareUpdateCompleted is set by the ConfirmExit case above.
                        // This is how a Yes there, followed by this dialog, leads to a shutdown.
                        if (ConfigManagerService.DownloadSoftwareUpdateCompleted)
                            MainControlService.ShutdownApplication();
                        break;
                    case E_MessageDialogType.ConfirmAcknowledgeIMUSetup:
                        ConfigManagerService.ShowingIMUSetupPrompt = false;
                        break;
                    case E_MessageDialogType.ConfirmOverWriteUpdateFiles:
                        // Both Yes and OK count as consent here, so the same postAction works with
                        // either button set.
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes || instance.MessageDialogResult == E_MessageDialogResult.OK)
                            postAction?.Invoke();
                        break;
                    case E_MessageDialogType.ConfirmShutdownFalconProGraphicalSimulatorData:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Deletes only the files directly inside APP_PATH/Files/XData.
                            // EnumerateFiles does not descend into subfolders, and the folder
                            // itself is kept.
                            var filesDir = Path.Combine(AppConstants.APP_PATH, "Files", "XData");
                            if (Directory.Exists(filesDir))
                            {
                                var dir = new DirectoryInfo(filesDir);
                                foreach (var fileInfo in dir.EnumerateFiles())
                                {
                                    // If a Delete throws, the loop exits and the shutdown below is
                                    // not reached.
                                    fileInfo.Delete();
                                }
                            }

                            MainControlService.ShutdownApplication();
                        }
                        else if (instance.MessageDialogResult == E_MessageDialogResult.Cancel)
                            MainControlService.MinimizeApplication();

                        break;
                    case E_MessageDialogType.ConfirmShutdownFalconProProDataCollectionSimulation:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Same XData cleanup as the previous case, followed by ShutdownFalcon
                            // instead of ShutdownApplication. There is no Cancel branch here.
                            var filesDir = Path.Combine(AppConstants.APP_PATH, "Files", "XData");
                            if (Directory.Exists(filesDir))
                            {
                                var dir = new DirectoryInfo(filesDir);
                                foreach (var fileInfo in dir.EnumerateFiles())
                                {
                                    fileInfo.Delete();
                                }
                            }

                            MainControlService.ShutdownFalcon();
                        }

                        break;
                    case E_MessageDialogType.ConfirmLegalese:
                        ConfigManagerService.ShowingLegalesePrompt = false;
                        break;
                    case E_MessageDialogType.ConfirmAcknowledgeAdditionalMessage:
                        // Clears only the entry at AdditionalMessagePointer. The pointer must be a
                        // valid index into ShowingAdditionalMessage.
                        ConfigManagerService.ShowingAdditionalMessage[ConfigManagerService.AdditionalMessagePointer] = false;
                        break;
                    case E_MessageDialogType.ConfirmIgnorePartnerADSB:
                        ConfigManagerService.ShowingIgnorePartnerADSBPrompt = false;
                        break;
                    case E_MessageDialogType.PCSimWarning:
                        ConfigManagerService.ShowingPCSimPrompt = false;
                        break;
                    case E_MessageDialogType.ShowLogDatabaseMaxMessage:
                        // No shuts the application down. The three flags below and the log entry
                        // are written for every result, after any shutdown call.
                        if (instance.MessageDialogResult == E_MessageDialogResult.No)
                        {
                            MainControlService.ShutdownApplication();
                        }
                        ConfigManagerService.ShowLogDatabaseMaxPrompt = false;
                        ConfigManagerService.ShowingLogDatabaseMaxPrompt = false;
                        ConfigManagerService.ShownLogDatabaseMaxPrompt = true;

                        // The timestamp is UTC shifted by CurrentStatus.UTCOffset. In C#, this
                        // message variable belongs to the whole switch block, so the later log
                        // cases assign it without declaring it again. Moving or renaming it here
                        // breaks them.
                        var message = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed   : " +
                                      $"ShowLogDatabaseMaxMessage. User clicked [YES] to continue. [{CODE_FILE}].";
                        LoggingService.SaveLogFile(message);
                        break;
                    case E_MessageDialogType.ConfirmDeleteJobLogData:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Yes publishes the request event only; the deletion is handled by its
                            // subscribers.
                            EventAggregator.GetEvent<DeleteJobLogdataPromptEvent>().Publish();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteAllJobLogData:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // The log entry is written before the delete event is published, so
                            // the log records the request even if handling fails later.
                            message = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Success  : " +
                                      "Delete All LogData for Job process. User clicked [YES] to continue. " +
                                      $"Job: {MainControlService.CurrentJobName}.";
                            LoggingService.SaveLogFile(message);

                            EventAggregator.GetEvent<DeleteJobLogdataEvent>().Publish();
                        }

                        break;
                    case E_MessageDialogType.ConfirmExportJobLogDataToFile:
                        if (instance.MessageDialogResult == E_MessageDialogResult.OK)
                        {
                            // The current job is reloaded by name first. ExportData is refreshed
                            // only when it exists and has the same name, so data exported for
                            // another job is kept.
                            MainControlService.JobsAssignmentDataChange(FalconDataService.LoadJobByName(MainControlService.CurrentJobName), false);
                            if (MainControlService.ExportData != null && MainControlService.ExportData.Name.Equals(MainControlService.CurrentJobName))
                                MainControlService.ExportDataChange(FalconDataService.LoadDataForExportByName(MainControlService.CurrentJobName));
                            // Publishes the view update whenever OK was pressed, including when
                            // ExportData was not refreshed.
                            EventAggregator.GetEvent<DataLogExportViewUpdateEvent>().Publish();
                        }

                        break;
                    case E_MessageDialogType.ConfirmCreateNewLogDataDB:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // The logged database name is one past the active sequence. For
                            // example, Sequence 3 is logged as "FentenorLogData_4". The name only
                            // appears in this message, and creation itself is left to the event.
                            message = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Success  : " +
                                      "Create LogData database process. User clicked [YES] to continue. " +
                                      $"Database: {"FentenorLogData_" + (FalconDataService.ActiveLogDataDB.Sequence + 1)}.";
                            LoggingService.SaveLogFile(message);

                            EventAggregator.GetEvent<CreateJobLogDataDBEvent>().Publish();
                        }

                        break;
                    case E_MessageDialogType.ConfirmCancelLoadConfigurationCheck:
                        if (instance.MessageDialogResult == E_MessageDialogResult.OK)
                        {
                            // This case checks OK, so only that result shuts the application down.
                            MainControlService.ShutdownApplication();
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteInput:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Same remove-then-reselect pattern for input devices. The index drops
                            // to 0, or to -1 when HasDevicesInput() reports none.
                            MainControlService.DevicesInputModel.DevicesInputList.RemoveAt
                                (MainControlService.DevicesInputModel.CurrentDevicesInputIndex);
                            MainControlService.DevicesInputModel.CurrentDevicesInputIndex = MainControlService.DevicesInputModel.HasDevicesInput() ? 0 : -1;                   
                            MainControlService.DevicesInputChange(MainControlService.DevicesInputModel, true);                            
                        }
                        break;
                    case E_MessageDialogType.ConfirmOverwriteDefaultInput:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Same clear-then-mark default swap as the display cases.
                            // IndexForDefault(currentdisplayMode) must return a valid index into
                            // DevicesInputList.
                            MainControlService.DevicesInputModel.DevicesInputList[
                                    MainControlService.DevicesInputModel.IndexForDefault(currentdisplayMode)].IsDefaultFor =
                                E_FlightMode.None;
                            MainControlService.DevicesInputModel.ActiveDevicesInput().IsDefaultFor = currentdisplayMode;
                            MainControlService.DevicesInputChange(MainControlService.DevicesInputModel, true);                            
                        }
                        break;
                    case E_MessageDialogType.ConfirmOverwriteDefaultHomePin:
                        if (instance.MessageDialogResult == E_MessageDialogResult.OK)
                        {
                            // IndexForHome() must point at an existing pin. The old home pin is
                            // cleared before the active one is set, so only one pin keeps HomePin
                            // true, even when both are the same pin.
                            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.IndexForHome()].HomePin = false;
                            MainControlService.MappingGeneralPinsModel.ActivePin().HomePin = true;
                            MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel, true);
                        }
                        break;
                    case E_MessageDialogType.ConfirmElectricGateReset:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Yes starts a latch attempt and stamps it with the offset-adjusted
                            // UTC time. No instead requests a CAN gate reset action. Any other
                            // result changes nothing.
                            MainControlService.CurrentStatus.TLElectricGateStatus.LatchAndReset = E_TLElectricGateLatchAndResetState.AttemptingLatch;
                            MainControlService.CurrentStatus.TLElectricGateStatus.LatchAndResetTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                        }
                        else if (instance.MessageDialogResult == E_MessageDialogResult.No)
                        {
                            MainControlService.CurrentStatus.DoActions.CAN_TLElectricGateReset.SetActionNeeded();
                        }
                        break;
                    case E_MessageDialogType.ConfirmOverrideNonDryApplicationMode:
                        if (instance.MessageDialogResult == E_MessageDialogResult.OK)
                        {
                            // Builds the choice list in a fixed order: Dry_Gate, DryMetered,
                            // Liquid, LiquidDual. Each entry is added only when its visibility
                            // flag is set, and DryMetered also needs the FalconPro unlock. For
                            // example, with only the Dry_Gate and Liquid flags on, the list holds
                            // those two names in that order.
                            var applicationModes = new ObservableCollection<string>();
                            
                            if (MainControlService.AdvancedVisibilityModel.ControlModeDryGate)
                                applicationModes.Add(E_FlowMode.Dry_Gate.ToName());
                            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryMetered)
                                applicationModes.Add(E_FlowMode.DryMetered.ToName());
                            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquid)
                                applicationModes.Add(E_FlowMode.Liquid.ToName());
                            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual)
                                applicationModes.Add(E_FlowMode.LiquidDual.ToName());
                            
                            // The preselected value is always Dry_Gate, even when that mode was
                            // not added to the list.
                            var currentFlowModeSelection = E_FlowMode.Dry_Gate.ToName();

                            ShowSelectionDialog(E_SelectionDialogType.ChangeApplicationModeTLEGTimeout,
                                TranslationSource.Instance["Dialog_Title_ApplicationMode"], currentFlowModeSelection,
                                applicationModes);
                        }
                        break;
                    case E_MessageDialogType.ConfirmCalibrateTLElectricGate:
                        if (instance.MessageDialogResult == E_MessageDialogResult.OK)
                        {
                            // Switches the gate into calibrating mode and clears the first 17
                            // acknowledgement entries. CalibrationAckd must hold at least 17
                            // entries, or the loop throws.
                            MainControlService.CurrentStatus.TLElectricGateStatus.EditingCal = E_TLElectricGateEditCalMode.Calibrating;
                            for (var i = 0; i < 17; ++i)
                            {
                                MainControlService.CurrentStatus.TLElectricGateStatus.CalibrationAckd[i] = false;
                            }
                            // The view refresh is requested after the flags are reset, so the
                            // setup view shows the cleared state.
                            MainControlService.CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
                        }
                        break;
                    case E_MessageDialogType.ConfirmTLElectricGateCancel:
                        if (instance.MessageDialogResult == E_MessageDialogResult.OK)
                        {
                            // OK turns calibration editing off and refreshes the setup view. Any
                            // other result leaves calibration running.
                            MainControlService.CurrentStatus.TLElectricGateStatus.EditingCal = E_TLElectricGateEditCalMode.Off;
                            MainControlService.CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
                        }
                        break;
                    case E_MessageDialogType.ConfirmUseDuplicateOffsetTableMatch:
                        // Maps each of the four import answers to an import state. Any other
                        // result does not call ImportDuplicateOffsetTableResponse at all.
                        switch (instance.MessageDialogResult)
                        {
                            case E_MessageDialogResult.ReplaceDuplicate:
                                MainControlService.ImportDuplicateOffsetTableResponse(E_ApplicationOffsetImportState.UserSaysReplace);
                                break;
                            case E_MessageDialogResult.ImportUnique:
                                MainControlService.ImportDuplicateOffsetTableResponse(E_ApplicationOffsetImportState.UserSaysSkipAll);
                                break;
                            case E_MessageDialogResult.ImportAll:
                                MainControlService.ImportDuplicateOffsetTableResponse(E_ApplicationOffsetImportState.UserSaysReplaceAll);
                                break;
                            case E_MessageDialogResult.CancelImport:
                                MainControlService.ImportDuplicateOffsetTableResponse(E_ApplicationOffsetImportState.DuplicateCancelImport);
                                break;
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteOffsetTable:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Same remove-then-reselect pattern for offset lookup tables. The
                            // index drops to 0, or to -1 when HasLookupTable() reports none.
                            MainControlService.ApplicationOffsetModel.OffetLookupTableList.RemoveAt(MainControlService.ApplicationOffsetModel.CurrentIndex);
                            MainControlService.ApplicationOffsetModel.CurrentIndex = MainControlService.ApplicationOffsetModel.HasLookupTable() ? 0 : -1;
                            MainControlService.ApplicationOffsetChange(MainControlService.ApplicationOffsetModel, true);
                        }
                        break;

                    case E_MessageDialogType.RefreshOffsetView:
                        // Passes true only for OK; every other result is passed as false.
                        MainControlService.OffsetConfirmed(instance.MessageDialogResult == E_MessageDialogResult.OK);
                        break;
                    case E_MessageDialogType.ConfirmWindOffsetRepeated:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            MainControlService.WindOffsetRepeated();
                        }
                        break;
                    case E_MessageDialogType.ConfirmUseDuplicateAppModeMatch:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Replace)
                        {
                            // Removes only the first profile whose name equals the importing name.
                            // The break stops the loop right after the removal, so the shifted
                            // indexes are never visited.
                            for (var i = 0; i < MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.Count; i++)
                            {
                                if (MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[i].ProfileName.Equals(MainControlService.CurrentStatus.DryProfileImportingName))
                                {
                                    MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.RemoveAt(i);
                                    // The index is reset only when it now falls past the end. For
                                    // example, with 3 profiles and index 2, a removal at 0 leaves
                                    // 2 profiles, so the index resets to 0. With index 1 and a
                                    // removal at 0, the index stays 1 and now refers to the
                                    // profile that was at 2.
                                    if (MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex >=
                                        MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.Count)
                                        MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex = 0;
                                    break;
                                }
                            }

                            MainControlService.ImportDryProfileContinuation();
                        }
                        else if (instance.MessageDialogResult == E_MessageDialogResult.Rename)
                        {
                            // Rename asks for a new name through a string dialog and passes it the
                            // names of all existing profiles.
                            var currentProfileList = MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList
                                .Select(a => a.ProfileName)
                                .ToList();
                            var stringDialogInputData = new StringDialogInputData("",
                                "Renamed Importing Dry Product Profile", false,
                                currentProfileList);

                            ShowStringInputDialog(E_StringDialogType.RenameDryProfileForImport, true, stringDialogInputData);
                        }
                        else
                        {
                            // Any result other than Replace or Rename drops the pending import by
                            // clearing its name, extension and path.
                            MainControlService.CurrentStatus.DryProfileImportingName = "";
                            MainControlService.CurrentStatus.DryProfileImportingExtension = "";
                            MainControlService.CurrentStatus.DryProfileImportingPath = "";
                        }
                        // The profile settings view is refreshed for every result, after the
                        // branch above has run.
                        MainControlService.CurrentStatus.ViewsNeedsUpdate.ApplicationDryGateSingleProfileSettings.SetViewNeedsUpdate();
                        break;
                    case E_MessageDialogType.ConfirmFieldCompletedReporting:
                        if (instance.MessageDialogResult == E_MessageDialogResult.OK)
                        {
                            // Marks the current field as finished at index CurrentFieldNumber,
                            // which must lie within MultiB2BFieldFinished. The increment status
                            // change is raised afterwards.
                            MainControlService.CurrentStatus.MultiB2BFieldFinished[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] = true;
                            MainControlService.CurrentStatus.StatusChanges.FalconIncrement.SetStatusChange();
                        }
                        break;

                    case E_MessageDialogType.ConfirmDeletePointObstacle:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // The selected obstacle index is kept on CurrentStatus, not on the
                            // obstacle model. After the removal it becomes 0, or -1 when the list
                            // is empty.
                            MainControlService.MappingObstaclesModel.FalconObstacleList.RemoveAt(MainControlService.CurrentStatus.SelectedFalconPointObstacle);
                            MainControlService.CurrentStatus.SelectedFalconPointObstacle = MainControlService.MappingObstaclesModel.FalconObstacleList.Count > 0 ? 0 : -1;
                            MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel, true);
                        }
                        break;
                    case E_MessageDialogType.ConfirmDeleteLineObstacle:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Same pattern for line obstacles, using SelectedFalconLineObstacle as
                            // both the removal index and the new selection.
                            MainControlService.MappingObstaclesModel.FalconLineObstacleList.RemoveAt(MainControlService.CurrentStatus.SelectedFalconLineObstacle);
                            MainControlService.CurrentStatus.SelectedFalconLineObstacle = MainControlService.MappingObstaclesModel.FalconLineObstacleList.Count > 0 ? 0 : -1;
                            MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel, true);
                        }
                        break;
                    case E_MessageDialogType.ConfirmChangeToDryApplicationMode:
                        if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                        {
                            // Yes disables the non-dry gate state, sets the CAN data source to
                            // both buses, marks the COM port model changed, clears the non-dry and
                            // arm flags, and then refreshes the gate setup view.
                            MainControlService.CurrentStatus.TLElectricGateStatus.NonDryTLEGState = E_NonDryTLEGState.Disabled;
                            MainControlService.CurrentStatus.CANDataSource = E_FalconuPExtCANDataSourceForSetup.BothBuses;
                            MainControlService.CurrentStatus.ModelChanges.DevicesCOMPort.SetModelChanged();
                            MainControlService.CurrentStatus.TLEGInNonDryMode = false;
                            MainControlService.CurrentStatus.TLElectricGateStatus.Arm = false;
                            MainControlService.CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
                        }
                        break;
                    default:
                        break;
                }
            });
            // DataContext is set before the dialog is shown, so the view binds to this view model
            // from the start.
            dialog.DataContext = viewmodel;
            try
            {
                // The returned task is not awaited. The catch only sees exceptions thrown before
                // that task is returned, and this method returns before the user answers.
                DialogCoordinator.ShowMetroDialogAsync(this, dialog);
            }
            catch (Exception e)
            {
                var message = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : " +
                              $"ShowMessageDialog {CODE_FILE}.";
                // The short message is paired with a detailed one that adds the exception and the
                // dialog text from the view model.
                LoggingService.SaveLogFile(message, $"{message} : Exception : {e}. Message: [{viewmodel.MessageBoxText}]");
            }

        }

        #endregion

        #endregion
    }
}
