/*
 * Shows a modal text-entry dialog and, once it closes, sends the entered string to one of many
 * settings or status updates, chosen by the dialog type. The dialog's view model is given a
 * callback that first hides the dialog and then switches on the dialog type. Most branches write
 * the text into the active item of a model held by MainControlService, then call that service's
 * matching change method so the edit is applied. When an item was created just before the dialog
 * opened and the user cancels, many branches remove that item and restore the earlier selection.
 * Other branches drive multi-step flows kept in MainControlService.CurrentStatus, such as creating
 * a waypoint or importing a dry profile.
 */
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
        #region methods
        /// <summary>
        /// Every branch acts on what the dialog returns, not on the arguments alone. When adding is
        /// true, the caller must already have inserted the new item and made it current, because
        /// cancel branches remove the entry at the current index. OptionalReturnIndex is the index
        /// to select after that removal; the default of -1 is stored unchanged if a caller omits
        /// it. postAction is used only by the PostAction dialog type.
        /// </summary>
        protected void ShowStringInputDialog(E_StringDialogType dialogType, bool adding, StringDialogInputData stringDialogInputData, int OptionalReturnIndex = -1, Action<string> postAction = null)
        {
            // A new view is built on every call, and the callback captures this exact instance so
            // it hides only the dialog it opened.
            StringInputDialog inputDialog = new StringInputDialog();
            // The async callback runs when the view model finishes. instance carries the result:
            // Cancel, Back (used only by the waypoint flow) and InputData, the entered text.
            StringInputDialogViewModel viewModel = new StringInputDialogViewModel(stringDialogInputData, stringDialogInputData.ShowBack, async (instance) =>
            {
                // Hiding is wrapped so that a failure to close the dialog does not skip the update
                // below; any exception here is discarded.
                try
                {
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch { }

                // Types with no case below reach default and do nothing, so the dialog just
                // closes.
                switch (dialogType)
                {
                    case E_StringDialogType.AircraftTailNumber:
                        if (!instance.Cancel)
                        {
                            // The tail number is stored before the contact search below, which
                            // compares call signs against the new value.
                            MainControlService.AircraftModel.TailNumber = instance.InputData;
                            // Setting -1 here clears any earlier match before the list is searched
                            // again.
                            MainControlService.MappingADSBControlModel.IgnoreCallSignAddress = -1;
                            // When the aircraft's own call sign is to be ignored, any ADS-B
                            // contact whose call sign equals the new tail number, ignoring case,
                            // is dropped. Only the first match is handled.
                            if (MainControlService.MappingADSBControlModel.IgnoreCallSign)
                            {
                                // The match is only recorded during the loop and removed after it,
                                // because removing an entry from the dictionary while enumerating
                                // it would throw InvalidOperationException.
                                bool found = false;
                                Guid guid = Guid.Empty;
                                foreach (KeyValuePair<Guid, ADSBContact> kv in MainControlService.CurrentStatus.ADSBContactList)
                                {
                                    if (kv.Value.CallSign.ToLower().Equals(MainControlService.AircraftModel.TailNumber.ToLower()))
                                    {
                                        guid = kv.Key;
                                        found = true;
                                        break;
                                    }
                                }

                                if (found)
                                {
                                    // The warning is removed first because it looks the contact up
                                    // through the dictionary; after Remove, that lookup would
                                    // throw KeyNotFoundException.
                                    MainControlService.CurrentStatus.warningManager.RemoveWarningContact(MainControlService.CurrentStatus.ADSBContactList[guid]);
                                    MainControlService.CurrentStatus.ADSBContactList.Remove(guid);
                                }
                            }

                            // Aircraft settings are applied whether or not a matching contact was
                            // found.
                            MainControlService.AircraftSettingsChange(MainControlService.AircraftModel);
                        }
                        break;
                    case E_StringDialogType.AddIgnoreADSB:
                        if (!instance.Cancel)
                        {
                            // The list is not checked for an existing entry, so entering the same
                            // call sign twice appends it twice.
                            MainControlService.MappingADSBControlModel.IgnoreCallSignList.Add(new CallSign(instance.InputData));
                            MainControlService.MappingADSBControlChange(MainControlService.MappingADSBControlModel);
                        }
                        break;
                    case E_StringDialogType.NameDisplayScreenDisplay:
                        if (!instance.Cancel)
                        {
                            // Rename the display that is currently active; cancelling an edit of
                            // an existing display leaves it unchanged.
                            MainControlService.DisplayDisplaysModel.ActiveDisplay().DisplayDescription = instance.InputData;
                            MainControlService.DisplayScreenDisplaysChange(MainControlService.DisplayDisplaysModel);
                        }
                        else if (adding)
                        {
                            // Cancelling a newly added display undoes the add. For example, if the
                            // new display is at CurrentDisplayIndex 3 and OptionalReturnIndex is
                            // 1, index 3 is removed and index 1 is selected again.
                            MainControlService.DisplayDisplaysModel.ScreenDisplayList.RemoveAt(MainControlService.DisplayDisplaysModel.CurrentDisplayIndex);
                            MainControlService.DisplayDisplaysModel.CurrentDisplayIndex = OptionalReturnIndex;
                            MainControlService.DisplayScreenDisplaysChange(MainControlService.DisplayDisplaysModel);
                        }
                        break;
                    case E_StringDialogType.NameHotKeyPagedSet:
                        if (!instance.Cancel)
                        {
                            // Same rename-or-roll-back pattern as the screen displays, applied to
                            // the active hot-key paged set.
                            MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription = instance.InputData;
                            MainControlService.DisplayHotKeysChange(MainControlService.DisplayHotKeysModel);
                        }
                        else if (adding)
                        {
                            MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.RemoveAt(MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex);
                            MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex = OptionalReturnIndex;
                            MainControlService.DisplayHotKeysChange(MainControlService.DisplayHotKeysModel);
                        }
                        break;
                    case E_StringDialogType.JobName:
                        if (!instance.Cancel)
                        {
                            // A new job starts with exactly one task holding exactly one
                            // application, and the job, task and application all take the entered
                            // name.
                            if (adding)
                            {
                                AssignmentData no = new AssignmentData()
                                {
                                    Name = instance.InputData,
                                    TaskList = new List<TaskData>()
                                    {
                                        new TaskData()
                                        {
                                            Name = instance.InputData,
                                            ApplicationList = new List<ApplicationData>()
                                            {
                                                new ApplicationData()
                                                {
                                                    Name = instance.InputData
                                                }
                                            }
                                        }
                                    }
                                };
                                // The job is saved and then read back by name, so the service
                                // receives the stored copy rather than the object built here.
                                FalconDataService.SaveJobData(no);
                                MainControlService.JobsAssignmentDataChange(FalconDataService.LoadJobByName(instance.InputData), false);
                                // A flight-mode switch status change is raised for a new job only;
                                // renaming does not raise one.
                                MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo());
                            }
                            else
                            {
                                MainControlService.JobsAssignmentData.Name = instance.InputData;
                                MainControlService.JobsAssignmentDataChange(MainControlService.JobsAssignmentData);
                            }
                            // Set for both a new job and a rename.
                            MainControlService.CurrentStatus.OfferToClearTrim = true;
                        }
                        else if(MainControlService.CurrentStatus.MainJobStatus == E_MainJobStatus.CopyJobLoaded)
                        {
                            MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.Disabled;
                        }
                        break;
                    case E_StringDialogType.NameDisplayLightbarDisplay:
                        if (!instance.Cancel)
                        {
                            // Same rename-or-roll-back pattern, applied to the active lightbar
                            // display.
                            MainControlService.LightbarDisplaysModel.ActiveDisplay().DisplayDescription = instance.InputData;
                            MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
                        }
                        else if (adding)
                        {
                            MainControlService.LightbarDisplaysModel.LightbarDisplayList.RemoveAt(MainControlService.LightbarDisplaysModel.CurrentDisplayIndex);
                            MainControlService.LightbarDisplaysModel.CurrentDisplayIndex = OptionalReturnIndex;
                            MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
                        }
                        break;
                    case E_StringDialogType.NameBoom:
                        if (!instance.Cancel)
                        {
                            // Rename the active boom; the same change call is made with the same
                            // flags after a rename or a roll-back.
                            MainControlService.DevicesBoomsModel.ActiveBoom().BoomDescription = instance.InputData;
                            MainControlService.DevicesBoomChange(MainControlService.DevicesBoomsModel, true, false);
                        }
                        else if (adding)
                        {
                            MainControlService.DevicesBoomsModel.BoomDeviceList.RemoveAt(MainControlService.DevicesBoomsModel.CurrentBoomIndex);
                            MainControlService.DevicesBoomsModel.CurrentBoomIndex = OptionalReturnIndex;
                            MainControlService.DevicesBoomChange(MainControlService.DevicesBoomsModel, true, false);
                        }
                        break;
                    case E_StringDialogType.NameWaypoint:
                        if (!instance.Cancel)
                        {
                            // Same pattern for general pins. This case only renames an existing
                            // pin; new waypoints are created in the InputPinDescription case
                            // below.
                            MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription = instance.InputData;
                            MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
                        }
                        else if (adding)
                        {
                            MainControlService.MappingGeneralPinsModel.GeneralPinList.RemoveAt(MainControlService.MappingGeneralPinsModel.CurrentPinIndex);
                            MainControlService.MappingGeneralPinsModel.CurrentPinIndex = OptionalReturnIndex;
                            MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
                        }
                        break;
                    case E_StringDialogType.InputPinDescription:
                        // The name step of the new-waypoint flow is honoured only in the Name or
                        // StatuteComplete state. From any other state, the dialog result is
                        // ignored and the flow is reset to Idle.
                        if (MainControlService.CurrentStatus.NewWaypointState == E_NewWaypointState.Name || MainControlService.CurrentStatus.NewWaypointState == E_NewWaypointState.StatuteComplete)
                        {
                            if (!instance.Cancel)
                            {
                                if (!instance.Back)
                                {
                                    // Confirming finishes the flow. A pin is appended and filled
                                    // from the latitude, longitude and type gathered in earlier
                                    // steps, then given the entered name.
                                    MainControlService.CurrentStatus.NewWaypointName = instance.InputData;
                                    MainControlService.MappingGeneralPinsModel.GeneralPinList.Add(new GeneralPin());
                                    // The pin just appended is always the last element, so each
                                    // field is set through index Count - 1.
                                    MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].PinDescription = MainControlService.CurrentStatus.NewWaypointName;
                                    MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].Latitude.Value = MainControlService.CurrentStatus.NewWaypointLatitude.Value;
                                    MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].Longitude.Value = MainControlService.CurrentStatus.NewWaypointLongitude.Value;
                                    MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].PinType = MainControlService.CurrentStatus.NewWaypointType;
                                    // The flow returns to Idle before the change call, so the
                                    // waypoint state is finished when the update is applied.
                                    MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Idle;
                                    // The new pin becomes the current pin.
                                    MainControlService.MappingGeneralPinsModel.CurrentPinIndex = MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1;
                                    MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.Disabled));
                                    // Pins are marked for reload before the change call, so the
                                    // map is redrawn including the new pin.
                                    MainControlService.ReloadPushPinsRequired = true;
                                    MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
                                }
                                else
                                {
                                    // Back steps one state earlier, depending on the state this
                                    // step was entered from: Name goes back to Type, and
                                    // StatuteComplete goes back to MetricTypeSelection.
                                    if (MainControlService.CurrentStatus.NewWaypointState == E_NewWaypointState.Name)
                                    {
                                        MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Type;
                                    }
                                    else
                                    {
                                        MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.MetricTypeSelection;
                                    }
                                    // The type selection offers three pin types, listed in the
                                    // order Base, Load, Both.
                                    ObservableCollection<string> options = ConvertToObservableCollection(new List<string> {E_PinType.Base.ToName(), E_PinType.Load.ToName(), E_PinType.Both.ToName()}, true);
                                    ShowSelectionDialog(E_SelectionDialogType.NewWaypointType, TranslationSource.Instance["Mapping_Text_WaypointType"], "", options, -1, options.Count, true, true);
                                }
                            }
                            else
                            {
                                // Cancelling at the name step drops the whole waypoint and returns
                                // to Idle without adding a pin.
                                MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Idle;
                            }
                        }
                        else 
                        {
                            MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Idle;
                        }
                        break;
                    case E_StringDialogType.NameSingleProfile:
                        if (!instance.Cancel)
                        {
                            if (adding)
                            {
                                // A newly added profile is given one default product, selected at
                                // index 0, before the active product is marked as user-made below.
                                // The DryProductGeneratedFromSelected case later removes this
                                // placeholder if it is still unchanged.
                                MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList.Add(DryProduct.DefaultDryProduct());
                                MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex = 0;
                            }
                            // For both new and existing profiles: set the name, mark the active
                            // product as user-made, and stamp the edit time before applying the
                            // change.
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().ProfileName = instance.InputData;
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.User;
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
                            MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
                        }
                        else if (adding)
                        {
                            // Cancelling a new profile removes it and selects OptionalReturnIndex,
                            // as in the other roll-back branches.
                            MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.RemoveAt(MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex);
                            MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex = OptionalReturnIndex;
                            MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
                        }
                        break;
                    case E_StringDialogType.ImportDryProfileName:
                        if (!instance.Cancel)
                        {
                            // The import continues only after the name is stored and the settings
                            // view is flagged for refresh. On cancel, nothing is stored and the
                            // import is not continued.
                            MainControlService.CurrentStatus.DryProfileImportingName = instance.InputData;
                            MainControlService.CurrentStatus.ViewsNeedsUpdate.ApplicationDryGateSingleProfileSettings.SetViewNeedsUpdate();
                            MainControlService.ImportDryProfileContinuation();
                        }
                        break;
                    case E_StringDialogType.SingleProduct:
                        if (!instance.Cancel)
                        {
                            // Rename the active product in the active profile. Cancelling a newly
                            // added product removes it from that profile instead.
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Product = instance.InputData;
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.User;
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
                            MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
                        }
                        else if (adding)
                        {
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList.RemoveAt(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex);
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex = OptionalReturnIndex;
                            MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
                        }
                        break;
                    case E_StringDialogType.NameDryProductVariableRate:
                        if (!instance.Cancel)
                        {
                            // Rename the active variable-rate profile of the active dry profile.
                            // Cancelling a new one removes it and selects OptionalReturnIndex.
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().ActiveVariableRateProfile().VariableRateProfileDescription = instance.InputData;
                            MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
                        }
                        else if (adding)
                        {
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductVariableRateProfileList.RemoveAt(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentVariableRateProfileIndex);
                            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentVariableRateProfileIndex = OptionalReturnIndex;
                            MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
                        }
                        break;
                    case E_StringDialogType.FentenorCodeEntry:
                        if (!instance.Cancel)
                        {
                            int newRandomKey;
                            // The expected code depends on the current local day: UTC time shifted
                            // by the stored offset, with the time of day dropped on the next line.
                            DateTime ts = DateTime.UtcNow + CurrentStatus.UTCOffset;
                            ts = ts.Date;
                            // The day-first digits are parsed as an int, so a leading zero in the
                            // day is lost and the number then has seven digits. The parse result
                            // is discarded; if parsing failed, newRandomKey would be 0.
                            _ = int.TryParse(ts.ToString("ddMMyyyy"), out newRandomKey);
                            // XOR with the stored RandomKey makes the expected code different for
                            // each key as well as each day.
                            newRandomKey ^= MainControlService.CurrentStatus.RandomKey;
                            string testCodeStr = "FenteNor" + newRandomKey.ToString();
                            string testCodeNumber = newRandomKey.ToString();
                            // Two forms of the code are accepted: the number on its own, or the
                            // number with the fixed prefix. The comparison uses CompareTo
                            // returning 0.
                            if (instance.InputData.CompareTo(testCodeStr) == 0 || instance.InputData.CompareTo(testCodeNumber) == 0)
                            {
                                // Test mode is switched on only once. Entering the code again
                                // while it is already on does not repeat the unlocks change.
                                if (!MainControlService.CurrentStatus.TemporaryFentenorTestMode)
                                {
                                    MainControlService.CurrentStatus.TemporaryFentenorTestMode = true;
                                    MainControlService.AdvancedUnlocksChange(MainControlService.AdvancedUnlocksModel, false);
                                }
                            }
                        }
                        break;
                    case E_StringDialogType.NameDevicesInput:
                        if (!instance.Cancel)
                        {
                            MainControlService.DevicesInputModel.ActiveDevicesInput().DevicesInputDescription = instance.InputData;
                            MainControlService.DevicesInputChange(MainControlService.DevicesInputModel);
                        }
                        else if (adding)
                        {
                            MainControlService.DevicesInputModel.DevicesInputList.RemoveAt(MainControlService.DevicesInputModel.CurrentDevicesInputIndex);
                            MainControlService.DevicesInputModel.CurrentDevicesInputIndex = OptionalReturnIndex;
                            MainControlService.DevicesInputChange(MainControlService.DevicesInputModel);
                        }
                        break;
                    case E_StringDialogType.PilotInitials:
                        if (!instance.Cancel)
                        {
                            // The entered initials are stored as the pilot, and aircraft settings
                            // are applied. Cancel changes nothing.
                            MainControlService.AircraftModel.Pilot = instance.InputData;
                            MainControlService.AircraftSettingsChange(MainControlService.AircraftModel);
                        }
                        break;
                    case E_StringDialogType.NewJobReUseAreaNewRatesNewSwathingName:
                        if (!instance.Cancel)
                        {
                            // Both new-job variants call the same helper with the entered name.
                            // The second argument is false here and true in the keep-grown-area
                            // variant below.
                            CreateReUseSwathingNewJob(instance.InputData, false);
                        }
                        break;
                    case E_StringDialogType.NewJobKeepGrownAreaReUseRatesNewSwathingName:
                        if (!instance.Cancel)
                        {
                            CreateReUseSwathingNewJob(instance.InputData, true);
                        }
                        break;
                    case E_StringDialogType.PostAction:
                        if (!instance.Cancel)
                        {
                            // The caller's callback receives the text only on confirm. A null
                            // postAction is skipped by the null-conditional call.
                            postAction?.Invoke(instance.InputData);
                        }
                        break;
                    case E_StringDialogType.DryProductGeneratedFromSelected:
                        if (!instance.Cancel)
                        {
                            // The product is built from the last dry-gate preparation: rate, swath
                            // width, gate level and base speed are copied from it.
                            DryProduct dry = new DryProduct();
                            dry.Product = instance.InputData;
                            dry.ApplicationRate.Value = MainControlService.CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value;
                            dry.SwathWidth.Value = MainControlService.CurrentStatus.LastDryGatePreparation.SwathWidth.Value;
                            dry.GateLevel = MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds;
                            // The gate type depends on the flow controller. For any controller not
                            // listed, GateType keeps the value set by the DryProduct constructor.
                            switch (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate)
                            {
                                case E_FlowController.IntelliFlow:
                                    // With IntelliFlow, the live gate type is used only while its
                                    // heartbeat is present; otherwise the configured uncontrolled
                                    // gate type is used.
                                    if (MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating)
                                    {
                                        dry.GateType = MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateType;
                                    }
                                    else
                                    {
                                        dry.GateType = MainControlService.DevicesInitialGateSetupModel.UnControlledGateType;
                                    }
                                    break;
                                case E_FlowController.ElectricValve:
                                    dry.GateType = MainControlService.DevicesElectricGateSetupModel.GateType;
                                    break;
                            }
                            dry.BaseSpeed.Value = MainControlService.CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                            // The every-speed value comes from the first item of the service's
                            // result. It uses the base speed and gate level set above, so those
                            // must be assigned first.
                            dry.EverySpeed = MainControlService.GetDryGateEverySpeed(dry.BaseSpeed, dry.GateLevel, MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.ElectricValve, MainControlService.ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                            dry.Spreader = MainControlService.DevicesSpreaderModel.SpreaderType;
                            // Gate-edge lead times are copied only for flow types other than
                            // PrecisionMassFlow; otherwise they keep their constructor defaults.
                            if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate != E_FlowType.PrecisionMassFlow)
                            {
                                dry.GateEdgeOnLeadTime.Value = MainControlService.CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value;
                                dry.GateEdgeOffLeadTime.Value = MainControlService.CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value;
                            }
                            dry.Source = E_ProfileSource.User;
                            // The product goes into the profile at AddingToSingleProfileIndex,
                            // which need not be the active profile.
                            MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList.Add(dry);
                            // When the list has just reached two entries, the first is compared
                            // field by field with a fresh default product. If every field matches,
                            // it is treated as the untouched placeholder and removed. For example,
                            // a profile created with its default product gets this product as its
                            // second entry, the placeholder is removed, and one product remains.
                            if (MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList.Count == 2)
                            {
                                DryProduct fertilizer = DryProduct.DefaultDryProduct();

                                if (MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList[0].Product.CompareTo(fertilizer.Product) == 0 &&
                                    MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList[0].ApplicationRate.Value == fertilizer.ApplicationRate.Value &&
                                    MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList[0].SwathWidth.Value == fertilizer.SwathWidth.Value &&
                                    MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList[0].GateLevel == fertilizer.GateLevel &&
                                    MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList[0].GateType == fertilizer.GateType &&
                                    MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList[0].BaseSpeed.Value == fertilizer.BaseSpeed.Value &&
                                    MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList[0].Spreader == fertilizer.Spreader &&
                                    MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList[0].GateEdgeOnLeadTime.Value == fertilizer.GateEdgeOnLeadTime.Value &&
                                    MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList[0].GateEdgeOffLeadTime.Value == fertilizer.GateEdgeOffLeadTime.Value)
                                {
                                    MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].DryProductList.RemoveAt(0);
                                }
                            }
                            // The change is applied before the confirmation is shown, so the
                            // message reflects a product that has already been saved.
                            MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
                            // The message names the product and the profile it was added to.
                            ShowMessageDialog(E_MessageDialogType.DryProductPositionAddedString, new MessageDialogInputData($"{dry.Product} saved to {MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.CurrentStatus.AddingToSingleProfileIndex].ProfileName}", E_MessageDialogButtons.None, "", false, false, E_MessageDialogType.DryProductPositionAddedString), E_FlightMode.Disabled);
                        }
                        break;
                    case E_StringDialogType.FalconPointObstacle:
                        if (!instance.Cancel)
                        {
                            // The description is written to the obstacle at the selected
                            // point-obstacle index. The line-obstacle case below does the same
                            // with its own list and index.
                            MainControlService.MappingObstaclesModel.FalconObstacleList[MainControlService.CurrentStatus.SelectedFalconPointObstacle].Description = instance.InputData;
                            MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
                        }
                        break;
                    case E_StringDialogType.FalconLineObstacle:
                        if (!instance.Cancel)
                        {
                            MainControlService.MappingObstaclesModel.FalconLineObstacleList[MainControlService.CurrentStatus.SelectedFalconLineObstacle].Description = instance.InputData;
                            MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
                        }
                        break;
                    default:
                        break;
                }
                });

            // The view model is attached before the dialog is shown, so the view binds to it as
            // soon as it appears.
            inputDialog.DataContext = viewModel;
            try 
            {
                // The task is discarded, so this method returns without waiting for the dialog;
                // the result is handled entirely in the callback. The catch sees only exceptions
                // thrown synchronously by this call.
                _ = DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            } 
            catch (Exception ex) 
            {
                // The prefix combines the local time and the file tag, and it is reused as the
                // start of the logged message.
                string path = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ShowStringInputDialog {CODE_FILE}.";
                // The log records the exception and the dialog's current text input.
                LoggingService.SaveLogFile(path, $"{path} : Exception : {ex.ToString()}. Input Text: [{inputDialog.TextInput}]");
            }
        }
        #endregion
    }
}
