/*
 * Opens MahApps Metro dialogs for entering marks and for picking one item from a list, and applies
 * the user's choice to the shared MainControlService models and CurrentStatus. Each Show method
 * builds a view, gives its view model a close callback, sets that view model as DataContext and
 * shows the dialog through DialogCoordinator; nothing is applied until the callback runs. Each
 * callback hides the dialog, checks Cancel, maps the chosen text back to a list index by comparing
 * it with each entry's display text, and pushes the model through its Change method. One path
 * builds and saves a new job that reuses the current or logged swathing patterns, and
 * GetMessageFromUnlock saves an unlock code and returns the text to show for it. Caught exceptions
 * are logged with a UTC-offset timestamp, except failures while hiding a dialog, which are
 * ignored.
 */
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase: ViewModelBase
    {
        /// <summary>
        /// Opens the mark dialog used both for setting a mark and for returning to one;
        /// markDialogInputData.SettingMarks picks which, and the callback handles the result only
        /// after the dialog closes.
        /// </summary>
        protected void ShowMarkDialog(MarkDialogInputData markDialogInputData)
        {
            // The view is created before the view model so the close callback can capture it and
            // hide this exact instance.
            MarkDialog inputDialog = new MarkDialog();
            // The callback receives the view model itself; its Cancel, InputData and
            // MarkDialogInputData are read after the dialog is hidden.
            MarkDialogViewModel context = new MarkDialogViewModel(markDialogInputData, async (instance) =>
            {
                // Hiding comes first; any exception from it is discarded so the mark result below
                // is still applied.
                try
                {
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch { }
                if (!instance.Cancel)
                {
                    // When not setting marks, the entered name is a mark to return to.
                    if (!markDialogInputData.SettingMarks)
                    {
                        // ReturnMark reports whether the named mark could be used; true switches
                        // the job status to RETURN_TO_MARK.
                        if (MainControlService.ReturnMark(instance.InputData))
                        {
                            MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.RETURN_TO_MARK;
                        }
                        else
                        {
                            // An unknown mark name only produces a message while the status is
                            // SELECTING_MARK, and the status then stays as it is; from any other
                            // status the job goes back to WORK_FLYING with no message. E.g.
                            // entering "A7" with no such mark during SELECTING_MARK shows
                            // MarkNotExistMsg filled with "A7".
                            if (MainControlService.CurrentStatus.MainJobStatus == E_MainJobStatus.SELECTING_MARK)
                            {
                                // The message has only an OK button, uses the AUTO_LOAD type and
                                // is shown with flight mode None.
                                ShowMessageDialog(E_MessageDialogType.NONE, new MessageDialogInputData(string.Format(StringTextClass.MarkNotExistMsg, instance.InputData), E_MessageDialogButtons.OK, "", false, false, E_MessageDialogType.AUTO_LOAD), E_FlightMode.None, null);
                            }
                            else
                            {
                                MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.WORK_FLYING;
                            }
                        }
                    }
                    else
                    {
                        // The location comes from the view model's copy of the input data, while
                        // the heading comes from the data passed into this method.
                        MainControlService.SetMark(instance.InputData, instance.MarkDialogInputData.MarkLocation, markDialogInputData.FlightHeadingDeg);
                    }
                }
                else
                {
                    // A cancelled return that had reached RESTORE_TO_MARK resumes WORK_FLYING; a
                    // cancel in any other status, or while setting marks, changes nothing.
                    if (!markDialogInputData.SettingMarks)
                    {
                        if (MainControlService.CurrentStatus.MainJobStatus == E_MainJobStatus.RESTORE_TO_MARK)
                        {
                            MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.WORK_FLYING;
                        }
                    }
                }
            });
            // The view model is bound before showing, so the view's bindings have it on first
            // display.
            inputDialog.DataContext = context;
            try
            {
                // The returned task is not awaited, so this method returns while the dialog is
                // still open and the callback does all the remaining work.
                this.DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                // The log entry starts with the current UTC time shifted by
                // CurrentStatus.UTCOffset, the method name and CODE_FILE; the full exception text
                // goes into the detail.
                string error = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ShowMarkDialog {CODE_FILE}.";
                LoggingService.SaveLogFile(error, $"{error} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Unpacks a ListDialogInputData into the explicit parameters of the overload below.
        /// </summary>
        protected void ShowSelectionListDialog(ListDialogInputData LDID)
        {
            ShowSelectionListDialog(LDID.ListDialogType, LDID.Title, LDID.SelectedValue, LDID.ItemList);
        }

        /// <summary>
        /// Shows a single-choice list; inputType decides which model receives the chosen text. Most
        /// cases search their list for the first entry whose display text equals the choice, store
        /// its index, or -1 when none matches, and then call that model's Change method with true.
        /// </summary>
        protected void ShowSelectionListDialog(E_SelectionListDialogType inputType, string Title, string selectedValue, System.Collections.ObjectModel.ObservableCollection<string> itemList)
        {
            DropdownSelectionListDialog inputDialog = new DropdownSelectionListDialog();
            // Captured by the callback below; it starts false on each call of this method, and
            // most cases set it to false again before searching.
            bool found = false;
            DropdownSelectionListDialogViewModel context = new DropdownSelectionListDialogViewModel(Title, selectedValue,
                 itemList
                , async (instance) =>
                {
                    try
                    {
                        // A failure while hiding is ignored so the selection is still applied.
                        await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                    }
                    catch { }
                    // A cancelled dialog leaves every model untouched.
                    if (!instance.Cancel)
                    {
                        switch (inputType)
                        {
                            case E_SelectionListDialogType.Boom:
                                found = false;
                                // The loop stops at the first match, so duplicate descriptions
                                // always resolve to the lowest index.
                                for (int a = 0; a < MainControlService.DevicesBoomsModel.BoomDeviceList.Count; a++)
                                {
                                    // string.Compare with two strings is case-sensitive and
                                    // culture-aware and returns 0 only for equal text, so "boom 1"
                                    // does not match "Boom 1".
                                    if (string.Compare(MainControlService.DevicesBoomsModel.BoomDeviceList[a].BoomDescription, instance.SelectedData) == 0)
                                    {
                                        MainControlService.DevicesBoomsModel.CurrentBoomIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                // With no match the index becomes -1; the Change call below runs
                                // in both outcomes.
                                if (!found)
                                {
                                    MainControlService.DevicesBoomsModel.CurrentBoomIndex = -1;
                                }
                                MainControlService.DevicesBoomChange(MainControlService.DevicesBoomsModel, true, false);
                                break;
                            case E_SelectionListDialogType.HotKeys:
                                found = false;
                                for (int a = 0; a < MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Count; a++)
                                {
                                    // A set is accepted either by its bare description or as
                                    // "Description: name", where name is the text
                                    // IsDefaultFor.ToName(false, true) returns. E.g. a set
                                    // described "Spray" listed as "Spray: X" fails the first test
                                    // and matches the second.
                                    if (string.Compare(MainControlService.DisplayHotKeysModel.HotKeyPagedSetList[a].HotKeySetDescription, instance.SelectedData.ToString()) == 0 ||
                                        string.Compare($"{MainControlService.DisplayHotKeysModel.HotKeyPagedSetList[a].HotKeySetDescription}: {MainControlService.DisplayHotKeysModel.HotKeyPagedSetList[a].IsDefaultFor.ToName(false, true)}", instance.SelectedData.ToString()) == 0)
                                    {
                                        MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex = -1;
                                }
                                MainControlService.DisplayHotKeysChange(MainControlService.DisplayHotKeysModel, true);
                                break;
                            case E_SelectionListDialogType.Lightbar:
                                found = false;
                                for (int a = 0; a < MainControlService.LightbarDisplaysModel.LightbarDisplayList.Count; a++)
                                {
                                    // Same two accepted forms as hot key sets: the bare
                                    // DisplayDescription, or that followed by ": " and the
                                    // default-for name.
                                    if (string.Compare(MainControlService.LightbarDisplaysModel.LightbarDisplayList[a].DisplayDescription, instance.SelectedData) == 0 ||
                                        string.Compare($"{MainControlService.LightbarDisplaysModel.LightbarDisplayList[a].DisplayDescription}: {MainControlService.LightbarDisplaysModel.LightbarDisplayList[a].IsDefaultFor.ToName(false, true)}", instance.SelectedData.ToString()) == 0)
                                    {
                                        MainControlService.LightbarDisplaysModel.CurrentDisplayIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    MainControlService.LightbarDisplaysModel.CurrentDisplayIndex = -1;
                                }
                                MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel, true);
                                break;
                            case E_SelectionListDialogType.ScreenDisplay:
                                found = false;
                                for (int a = 0; a < MainControlService.DisplayDisplaysModel.ScreenDisplayList.Count; a++)
                                {
                                    // Screen displays use the same bare or "Description: default"
                                    // matching as lightbars.
                                    if (string.Compare(MainControlService.DisplayDisplaysModel.ScreenDisplayList[a].DisplayDescription, instance.SelectedData) == 0 ||
                                        string.Compare($"{MainControlService.DisplayDisplaysModel.ScreenDisplayList[a].DisplayDescription}: {MainControlService.DisplayDisplaysModel.ScreenDisplayList[a].IsDefaultFor.ToName(false, true)}", instance.SelectedData.ToString()) == 0)
                                    {
                                        MainControlService.DisplayDisplaysModel.CurrentDisplayIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    MainControlService.DisplayDisplaysModel.CurrentDisplayIndex = -1;
                                }
                                MainControlService.DisplayScreenDisplaysChange(MainControlService.DisplayDisplaysModel, true);
                                break;
                            case E_SelectionListDialogType.GeneralPins:
                                found = false;
                                for (int a = 0; a < MainControlService.MappingGeneralPinsModel.GeneralPinList.Count; a++)
                                {
                                    // A pin also matches when the choice equals the translated
                                    // Mapping_Text_Home format filled with its description.
                                    if (string.Compare(MainControlService.MappingGeneralPinsModel.GeneralPinList[a].PinDescription, instance.SelectedData) == 0 ||
                                        string.Compare(string.Format(TranslationSource.Instance["Mapping_Text_Home"], MainControlService.MappingGeneralPinsModel.GeneralPinList[a].PinDescription), instance.SelectedData) == 0)
                                    {
                                        MainControlService.MappingGeneralPinsModel.CurrentPinIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    MainControlService.MappingGeneralPinsModel.CurrentPinIndex = -1;
                                }
                                MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel, true);
                                break;
                            // Picking a start pin stores its name in MappingSetupModel and moves
                            // the simulator to the pin's latitude, then its longitude, both taken
                            // from UserValue.
                            case E_SelectionListDialogType.SimStartPin:
                                found = false;
                                for (int a = 0; a < MainControlService.MappingGeneralPinsModel.GeneralPinList.Count; a++)
                                {
                                    // Only the bare PinDescription counts here; the
                                    // Mapping_Text_Home form accepted for GeneralPins does not
                                    // match.
                                    if (string.Compare(MainControlService.MappingGeneralPinsModel.GeneralPinList[a].PinDescription, instance.SelectedData) == 0)
                                    {
                                        MainControlService.MappingSetupModel.SimStartPinName = MainControlService.MappingGeneralPinsModel.GeneralPinList[a].PinDescription;
                                        MainControlService.InternalSimGotoLat(MainControlService.MappingGeneralPinsModel.GeneralPinList[a].Latitude.UserValue);
                                        MainControlService.InternalSimGotoLon(MainControlService.MappingGeneralPinsModel.GeneralPinList[a].Longitude.UserValue);
                                        found = true;
                                        break;
                                    }
                                }
                                // With no match the start pin name is cleared, but the simulator
                                // position is not moved.
                                if (!found)
                                {
                                    MainControlService.MappingSetupModel.SimStartPinName = "";
                                }
                                MainControlService.MappingSetupChange(MainControlService.MappingSetupModel, true);
                                break;
                            case E_SelectionListDialogType.DRYGATELEVEL:
                                found = false;
                                // The gate-level-changed flag is cleared before the profile
                                // lookup, whether or not a profile matches.
                                MainControlService.CurrentStatus.SingleProfileGateLevelChanged = false;
                                for (int a = 0; a < MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.Count; a++)
                                {
                                    if (string.Compare(MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[a].ProfileName, instance.SelectedData) == 0)
                                    {
                                        MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex = -1;
                                }
                                MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel, true);
                                break;
                            case E_SelectionListDialogType.VariableRateProfileSelection:
                                found = false;
                                // Searches the active profile's variable-rate list;
                                // ActiveProfile() is called again on each pass and on each write,
                                // so the index lands on whichever profile it returns at that
                                // moment.
                                for (int a = 0; a < MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductVariableRateProfileList.Count; a++)
                                {
                                    if (string.Compare(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductVariableRateProfileList[a].VariableRateProfileDescription, instance.SelectedData) == 0)
                                    {
                                        MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentVariableRateProfileIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentVariableRateProfileIndex = -1;
                                }
                                // Variable-rate choices are saved through the same single-profile
                                // Change call as profile choices.
                                MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel, true);
                                break;
                            // Unlike DRYGATELEVEL, this records the profile index in CurrentStatus
                            // rather than in the model, and on a match opens a second dialog to
                            // pick a product within that profile.
                            case E_SelectionListDialogType.DRYGATELEVEL_SINGLE:
                                for (int a = 0; a < MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.Count; a++)
                                {
                                    if (string.Compare(MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[a].ProfileName, instance.SelectedData) == 0)
                                    {
                                        MainControlService.CurrentStatus.AddingToSingleProfileIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    // With no match the index is -1 and no product dialog opens.
                                    MainControlService.CurrentStatus.AddingToSingleProfileIndex = -1;
                                }
                                else
                                {
                                    // The product names of the chosen profile, in list order,
                                    // become the choices of the follow-up string dialog.
                                    List<string> productNameList = new List<string>();
                                    foreach (DryProduct dryProduct in MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList)
                                    {
                                        productNameList.Add(dryProduct.Product);
                                    }
                                    // The translated Dialog_Default_DryProduct text is passed both
                                    // as the first value and as the last argument; the answer
                                    // comes back through ShowStringInputDialog as type
                                    // DRYPRODUCT_SELECT.
                                    StringDialogInputData SDID = new StringDialogInputData(TranslationSource.Instance["Dialog_Default_DryProduct"], TranslationSource.Instance["Dialog_Label_DryProduct"], false, productNameList, false, TranslationSource.Instance["Dialog_Default_DryProduct"]);
                                    ShowStringInputDialog(E_StringDialogType.DRYPRODUCT_SELECT, true, SDID, -1, null);
                                }
                                break;
                            case E_SelectionListDialogType.DryProduct:
                                found = false;
                                // As with DRYGATELEVEL, the gate-level-changed flag is cleared
                                // before searching.
                                MainControlService.CurrentStatus.SingleProfileGateLevelChanged = false;
                                for (int a = 0; a < MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList.Count; a++)
                                {
                                    // Each product is compared through a composite label "Product
                                    // [rate width]" built from its name and the FormattedValueText
                                    // of ApplicationRate and SwathWidth; the choice must equal
                                    // that label exactly, so any change in value formatting stops
                                    // it from matching.
                                    if (string.Compare($"{MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList[a].Product} [{MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList[a].ApplicationRate.FormattedValueText()} {MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList[a].SwathWidth.FormattedValueText()}]", instance.SelectedData) == 0)
                                    {
                                        MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex = -1;
                                }
                                MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel, true);
                                break;
                            case E_SelectionListDialogType.DRYAPPSELECT:
                                // The chosen text is published unchanged on
                                // PolySelectionSelectPattEvent; no index lookup happens here.
                                EventAggregator.GetEvent<PolySelectionSelectPattEvent>().Publish(instance.SelectedData);
                                break;
                            case E_SelectionListDialogType.GotoSinglePolygonSelection:
                                // The translated centre-of-all-polygons entry requests a ferry to
                                // all polygons; it is tested first, so a polygon with the same
                                // name never takes it.
                                if (string.Compare(TranslationSource.Instance["Global_Text_CenterOfAllPolys"], instance.SelectedData) == 0)
                                {
                                    MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.ToAllPoly));
                                }
                                else
                                {
                                    // Otherwise the first polygon with that exact name sets
                                    // GotoSinglePolyIndex and requests a single-polygon ferry;
                                    // with no match nothing changes and no flight mode switch is
                                    // requested.
                                    for (int a = 0; a < MainControlService.CurrentStatus.Polygons.CurrentPolygons.Count; a++)
                                    {
                                        if (string.Compare(MainControlService.CurrentStatus.Polygons.CurrentPolygons[a].Name, instance.SelectedData) == 0)
                                        {
                                            MainControlService.CurrentStatus.GotoSinglePolyIndex = a;
                                            MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.ToSinglePoly));
                                            break;
                                        }
                                    }
                                }
                                break;
                            // Input devices use the same bare or "Description: default" matching
                            // shown above.
                            case E_SelectionListDialogType.DevicesInput:
                                found = false;
                                for (int a = 0; a < MainControlService.DevicesInputModel.DevicesInputList.Count; a++)
                                {
                                    if (string.Compare(MainControlService.DevicesInputModel.DevicesInputList[a].DevicesInputDescription, instance.SelectedData) == 0 ||
                                        string.Compare($"{MainControlService.DevicesInputModel.DevicesInputList[a].DevicesInputDescription}: {MainControlService.DevicesInputModel.DevicesInputList[a].IsDefaultFor.ToName(false, true)}", instance.SelectedData.ToString()) == 0)
                                    {
                                        MainControlService.DevicesInputModel.CurrentDevicesInputIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    MainControlService.DevicesInputModel.CurrentDevicesInputIndex = -1;
                                }
                                MainControlService.DevicesInputChange(MainControlService.DevicesInputModel, true);
                                break;
                            case E_SelectionListDialogType.ApplicationOffsetLookupTable:
                                found = false;
                                // Lookup tables match on ProductName only.
                                for (int a = 0; a < MainControlService.ApplicationOffsetModel.OffetLookupTableList.Count; a++)
                                {
                                    if (string.Compare(MainControlService.ApplicationOffsetModel.OffetLookupTableList[a].ProductName, instance.SelectedData) == 0)
                                    {
                                        MainControlService.ApplicationOffsetModel.CurrentIndex = a;
                                        found = true;
                                        break;
                                    }
                                }
                                // Unlike the other cases, a miss falls back to index 0, the first
                                // table, rather than -1.
                                if (!found)
                                {
                                    MainControlService.ApplicationOffsetModel.CurrentIndex = 0;
                                }
                                MainControlService.ApplicationOffsetChange(MainControlService.ApplicationOffsetModel, true);
                                break;
                            // Obstacle choices only set a selected index in CurrentStatus and flag
                            // the obstacle view for update; no model Change method is called.
                            case E_SelectionListDialogType.FalconPointObstacle:
                                found = false;
                                for (int a = 0; a < MainControlService.MappingObstaclesModel.FalconObstacleList.Count; a++)
                                {
                                    if (string.Compare(MainControlService.MappingObstaclesModel.FalconObstacleList[a].Description, instance.SelectedData) == 0)
                                    {
                                        MainControlService.CurrentStatus.SelectedFalconPointObstacle = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    MainControlService.CurrentStatus.SelectedFalconPointObstacle = -1;
                                }
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingObstacles.SetViewNeedsUpdate();
                                break;
                            // Line obstacles follow the point-obstacle case but use their own list
                            // and their own selected index.
                            case E_SelectionListDialogType.FalconLineObstacle:
                                found = false;
                                for (int a = 0; a < MainControlService.MappingObstaclesModel.FalconLineObstacleList.Count; a++)
                                {
                                    if (string.Compare(MainControlService.MappingObstaclesModel.FalconLineObstacleList[a].Description, instance.SelectedData) == 0)
                                    {
                                        MainControlService.CurrentStatus.SelectedFalconLineObstacle = a;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    MainControlService.CurrentStatus.SelectedFalconLineObstacle = -1;
                                }
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingObstacles.SetViewNeedsUpdate();
                                break;
                            default:
                                break;
                        }
                    }
                });

            // Only these two list types get a visible search box; every other type keeps the view
            // model's default.
            if (inputType == E_SelectionListDialogType.GeneralPins
                || inputType == E_SelectionListDialogType.GotoSinglePolygonSelection)
            {
                context.SearchVisibility = System.Windows.Visibility.Visible;
            }
            inputDialog.DataContext = context;
            try
            {
                // As in ShowMarkDialog, the show call is not awaited, and the selection is applied
                // later by the callback.
                this.DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                string error = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ShowSelectionListDialog {CODE_FILE}.";
                LoggingService.SaveLogFile(error, $"{error} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Shows a grid selection dialog. The reuse swathing types act on the choice here, every
        /// other type in FinishSelectionData; REUSE_FERRY_SELECTION only gets a search box here.
        /// </summary>
        protected void ShowSelectionDialog(E_SelectionDialogType inputType, string Title, string selectedValue, System.Collections.ObjectModel.ObservableCollection<string> itemList, int optionalIndex = -1, int optionalColumnDisplayCount = 3, bool CancelVisible = true, bool BackVisible = false)
        {
            DropdownSelectionDialog inputDialog = new DropdownSelectionDialog();

            // CancelVisible and BackVisible go straight to the view model;
            // optionalColumnDisplayCount, default 3, is passed after the callback.
            DropdownSelectionDialogViewModel context = new DropdownSelectionDialogViewModel(Title, selectedValue,
                 itemList, CancelVisible, BackVisible
                , async (instance) =>
                {
                    try
                    {
                        // A failure while hiding is ignored so the choice is still handled.
                        await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                    }
                    catch { }
                    // Only the two reuse types act here, and only when the dialog was not
                    // cancelled.
                    if (!instance.Cancel)
                    {
                        switch (inputType)
                        {
                            case E_SelectionDialogType.REUSE_NEW_JOB_SINGLE_SWATHING:
                                CreateReUseSwathingNewJob(instance.SelectedData, true);
                                break;
                            case E_SelectionDialogType.REUSE_NEW_JOB_MULTIPLE_SWATHING:
                                CreateReUseSwathingNewJob(instance.SelectedData, false);
                                break;
                        }
                    }
                    // Runs on every close, cancelled or not, after any new job has been created,
                    // and passes the captured optionalIndex through.
                    FinishSelectionData(instance, inputDialog, inputType, optionalIndex);
                }, optionalColumnDisplayCount);

            // The two reuse types and REUSE_FERRY_SELECTION get a search box; every other type
            // keeps the view model's default.
            switch (inputType)
            {
                case E_SelectionDialogType.REUSE_NEW_JOB_SINGLE_SWATHING:
                case E_SelectionDialogType.REUSE_NEW_JOB_MULTIPLE_SWATHING:
                case E_SelectionDialogType.REUSE_FERRY_SELECTION:
                    context.SearchVisibility = System.Windows.Visibility.Visible;
                    break;

            }
            inputDialog.DataContext = context;
            try
            {
                this.DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                string error = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ShowSelectionDialog {CODE_FILE}.";
                LoggingService.SaveLogFile(error, $"{error} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Builds and saves a new job named inputData that reuses the polygons of the current job's
        /// first application together with swathing patterns; isSingleSwathing chooses the current
        /// pattern alone or one pattern per swathing group found in the logs.
        /// </summary>
        private void CreateReUseSwathingNewJob(string inputData, bool isSingleSwathing)
        {
            try
            {
                // Takes the first application of the first task; an empty task or application list
                // makes this throw into the catch below, and no job is saved.
                ApplicationData applyData = MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault();
                // The new application shares the source's Notes and PolygonList and also stores
                // the polygons, serialized, as its single patterns profile.
                ApplicationData RemapResultDryGateScreenData = new ApplicationData()
                {
                    Name = inputData,
                    Notes = applyData.Notes,
                    PolygonList = applyData.PolygonList,
                    ApplicationDataProfileList = new List<ApplicationDataProfile>()
                        {
                            new ApplicationDataProfile()
                            {
                                ProfileType = E_ApplicationDataProfileType.APPLICATION_DATA_PATTERNS,
                                SerializedData = applyData.PolygonList.ToBinaryString()
                            },
                        }
                };
                // Every polygon starts active, because TmpActivePolys lists all polygon ids.
                RemapResultDryGateScreenData.TmpActivePolys = (from a in RemapResultDryGateScreenData.PolygonList
                                                               select a.Id).ToList();
                if (isSingleSwathing)
                {
                    // A ferry pattern is not reused; the job is then still saved, with no
                    // swathing.
                    if (MainControlService.CurrentStatus.Swathing.CurrentPattern != E_PatternType.FERRY)
                    {
                        // The object read from CurrentStatus.Swathing gets a new group id, swath
                        // number 0 and the pattern totals of a newly constructed Swathing, and is
                        // then added to the job.
                        Model.Swathing swathingTmp = MainControlService.CurrentStatus.Swathing;
                        Model.Swathing swathing = new Model.Swathing();
                        swathingTmp.SwathingGroupId = Guid.NewGuid();
                        swathingTmp.FieldCurrentSwathNumber[0] = 0;
                        swathingTmp.PatternLiquidVolume = swathing.PatternLiquidVolume;
                        swathingTmp.PatternDryGateWeight = swathing.PatternDryGateWeight;
                        swathingTmp.PatternDryMeteredWeight = swathing.PatternDryMeteredWeight;
                        swathingTmp.PatternArea = swathing.PatternArea;
                        swathingTmp.PatternTime = swathing.PatternTime;
                        // Paint strips are cleared on every line of field 0 so the reused lines
                        // start with nothing painted; a null or empty line list is skipped.
                        if (swathingTmp.FieldSwathLines[0] != null && swathingTmp.FieldSwathLines[0].Count > 0)
                        {
                            foreach (SwathLine swathLine in swathingTmp.FieldSwathLines[0])
                            {
                                swathLine.PaintStrips.Clear();
                            }
                        }
                        RemapResultDryGateScreenData.TmpSwathingList.Add(swathingTmp);
                    }
                }
                else
                {
                    // Holds the original group ids already taken, so each swathing group is reused
                    // only once.
                    List<Guid> guidList = new List<Guid>();
                    // Logs are visited newest first by LastModifiedDate, so the newest log of each
                    // group is the one reused. E.g. logs modified on day 3 (group A), day 2 (group
                    // B) and day 1 (group A) yield two swathings, from the day 3 and day 2 logs.
                    foreach (LogDataExportInfo logDataExportInfo in MainControlService.LogDataLoadList.OrderByDescending(a => a.LastModifiedDate).ToList())
                    {
                        // Only UI_LOG_SWATHING profiles of each log are read; a log with none is
                        // skipped.
                        List<LogSettingProfile> LSP = FalconDataService.GetDataListByLogDataId<LogSettingProfile>(logDataExportInfo.Id, E_LogSettingProfileType.UI_LOG_SWATHING);
                        if (LSP != null && LSP.Count > 0)
                        {
                            // Within one log, the profile with the highest DataIndex supplies the
                            // swathing, deserialized from its binary string.
                            Model.Swathing swathingTmp = LSP.OrderBy(a => a.DataIndex).ToList().LastOrDefault().SerializedData.FromBinaryString<Model.Swathing>();
                            if (swathingTmp != null)
                            {
                                // UpdateSwathing is applied to each deserialized swathing before
                                // the checks below.
                                swathingTmp = Model.Swathing.UpdateSwathing(swathingTmp);
                            }
                            // Null results, ferry patterns and groups already taken are skipped.
                            if (swathingTmp != null && swathingTmp.CurrentPattern != E_PatternType.FERRY
                                && !guidList.Any(a => a.Equals(swathingTmp.SwathingGroupId)))
                            {
                                // The old group id is recorded before it is replaced with a new
                                // one, so later logs of the same group are still recognized.
                                guidList.Add(swathingTmp.SwathingGroupId);
                                Model.Swathing swathing = new Model.Swathing();
                                swathingTmp.SwathingGroupId = Guid.NewGuid();
                                swathingTmp.FieldCurrentSwathNumber[0] = 0;
                                swathingTmp.PatternLiquidVolume = swathing.PatternLiquidVolume;
                                swathingTmp.PatternDryGateWeight = swathing.PatternDryGateWeight;
                                swathingTmp.PatternDryMeteredWeight = swathing.PatternDryMeteredWeight;
                                swathingTmp.PatternArea = swathing.PatternArea;
                                swathingTmp.PatternTime = swathing.PatternTime;
                                if (swathingTmp.FieldSwathLines[0] != null && swathingTmp.FieldSwathLines[0].Count > 0)
                                {
                                    foreach (SwathLine swathLine in swathingTmp.FieldSwathLines[0])
                                    {
                                        swathLine.PaintStrips.Clear();
                                    }
                                }
                                RemapResultDryGateScreenData.TmpSwathingList.Add(swathingTmp);
                            }
                        }
                    }
                }
                // The new job holds one task and one application, all named inputData.
                AssignmentData assignmentData = new AssignmentData()
                {
                    Name = inputData,
                    TaskList = new List<TaskData>() {
                            new TaskData(){ Name = inputData,
                                ApplicationList = new List<ApplicationData>(){ RemapResultDryGateScreenData } }
                        }
                };
                // The job is saved, then reloaded by name, and the loaded copy is passed to
                // JobsAssignmentDataChange with false.
                FalconDataService.SaveImportJobData(assignmentData);
                MainControlService.JobsAssignmentDataChange(FalconDataService.LoadJobByName(inputData), false);
            }
            catch (Exception ex)
            {
                // Any failure in building, saving or reloading the job is logged here rather than
                // thrown to the dialog callback.
                string error = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : CreateReUseSwathingNewJob {CODE_FILE}.";
                LoggingService.SaveLogFile(error, $"{error} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Saves an unlock code under this unit's company and returns the message to show: the
        /// invalid-code text for null input or a failed save, otherwise a three-line success text.
        /// </summary>
        private string GetMessageFromUnlock(FalconUnlockCode falconUnlockCode)
        {
            string returnString = TranslationSource.Instance["Dialog_Message_InvalidUnlockCode"];
            try
            {
                if (falconUnlockCode != null)
                {
                    // The company id is overwritten with the unit's own before saving, whatever
                    // the code carried.
                    falconUnlockCode.CompanyId = MainControlService.Unit.CompanyId;
                    if (FalconDataService.SaveFalconUnlock(falconUnlockCode))
                    {
                        // Success text is a header line, the unlock name, then the expiry date in
                        // the translated Global_Format_Date format, joined by CRLF.
                        returnString = $"{TranslationSource.Instance["Global_Text_UnlockSuccessful"]}:\r\n";
                        returnString += $"{falconUnlockCode.UnlockName}\r\n";
                        returnString += $"{TranslationSource.Instance["Global_Text_ExpireDate"]}: {falconUnlockCode.ExpiredDate.ToString(TranslationSource.Instance["Global_Format_Date"])}";
                        // The unlock is also pushed into the advanced unlocks model as a one-item
                        // list, with UnlockName stored as OrderNumber.
                        CompanyUnlock companyUnlock = new CompanyUnlock() { CompanyId = falconUnlockCode.CompanyId, ExpirationDate = falconUnlockCode.ExpiredDate, OrderNumber = falconUnlockCode.UnlockName, UnlockTypeId = falconUnlockCode.UnlockTypeId };
                        MainControlService.UpdateAdvancedUnlocksModel(new List<Model.CompanyUnlock>() { companyUnlock });
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the method returns whatever returnString holds; if it
                // came after the success text was built, that text is returned.
                string error = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : {nameof(GetMessageFromUnlock)} [{CODE_FILE}].";
                LoggingService.SaveLogFile(error, $"{error} : Exception : {ex.ToString()}.");
            }
            return returnString;
        }

    }
}
