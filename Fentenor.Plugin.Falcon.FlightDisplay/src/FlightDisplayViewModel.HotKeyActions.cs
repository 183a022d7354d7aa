/*
 * Handles the flight display's bottom button 3 and its seven hotkey slots. Each press becomes a
 * status change request on CurrentStatus.StatusChanges, a published dialog or flyout event, or a
 * direct toggle of a settings model held by MainControlService. HotKey0Method through
 * HotKey6Method read the key bound at their slot on the active page of the active paged hotkey
 * set, at the moment of the press, and pass it to HotKeyAction, which dispatches with one switch.
 * The two page methods move that active page within its bounds, save the hotkey model and refresh
 * the display, so later slot presses resolve against the new page. Toggles on shared models are
 * usually followed by the model's matching MainControlService ...Change call with true, and
 * anything HotKeyAction throws is logged instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using Prism.Events;
using Prism.Regions;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Services;
using Fentenor.Units;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region method portion of commands

        /// <summary>
        /// Picks the third bottom button's effect from two inputs: the swath state of the current
        /// field and the current pattern type. It never changes state directly; it only raises a
        /// status change request or publishes a dialog, and any combination not listed below falls
        /// through with no effect.
        /// </summary>
        private void BottomButton3Method()
        {
            // The state is looked up by CurrentFieldNumber, so that number must be a valid index
            // into FieldSwathState. States not handled below, such as CapturingWind, leave the
            // button inert.
            switch (MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber])
            {
                // In a divert, a MultiB2B pattern starts MultiB2B guidance. QuickTrackX and
                // QuickRacetrack go back to the pattern only when the current pattern starts back
                // to back. Racetrack and every other pattern do nothing here.
                case E_SwathState.Deadhead_Divert:
                    switch (MainControlService.CurrentStatus.Swathing.CurrentPattern)
                    {
                        case E_PatternType.MultiB2B:
                            MainControlService.CurrentStatus.StatusChanges.StartGuidanceMultiB2B.SetStatusChange();
                            break;
                        case E_PatternType.QuickTrackX:
                        case E_PatternType.QuickRacetrack:
                            if (MainControlService.CurrentStatus.Swathing.CurrentPatternStartBackToBack == true)
                            {
                                MainControlService.CurrentStatus.StatusChanges.GoToPattern.SetStatusChange();
                            }
                            break;
                    }
                    break;
                // Before the first applied swath, only QuickTrackX, QuickRacetrack and
                // Racetrack react to this button. It jumps to the pattern.
                case E_SwathState.Before_Applying_Swath:
                    switch (MainControlService.CurrentStatus.Swathing.CurrentPattern)
                    {
                        case E_PatternType.QuickTrackX:
                        case E_PatternType.Racetrack:
                        case E_PatternType.QuickRacetrack:
                            MainControlService.CurrentStatus.StatusChanges.GoToPattern.SetStatusChange();
                            break;
                    }
                    break;
                // While applying, the button has three effects. It flips odd/even for
                // BackToBackSkip. It asks about ending and repeating for QuickTrackX. For
                // Flex it flips odd/even only when the underlying FlexPattern is
                // BackToBackSkip.
                case E_SwathState.Applying_Swath:
                    switch (MainControlService.CurrentStatus.Swathing.CurrentPattern)
                    {
                        case E_PatternType.BackToBackSkip:
                            MainControlService.CurrentStatus.StatusChanges.OddsEvens.SetStatusChange();
                            break;
                        case E_PatternType.QuickTrackX:
                            MessageDialogInputData inputData = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_EndRepeat"], E_MessageDialogButtons.OK_TwoButtons, "", false, false, E_MessageDialogType.GeneralKeyboard);
                            // The type is replaced after construction, so the dialog carries
                            // FlightDisplayBeforeFlexQueryRepeatFlexTrack rather than the
                            // GeneralKeyboard value passed to the constructor.
                            inputData.MessageDialogType = E_MessageDialogType.FlightDisplayBeforeFlexQueryRepeatFlexTrack;
                            EventAggregator.GetEvent<ShowDialog>().Publish(inputData);
                            break;
                        case E_PatternType.Flex:
                            if (MainControlService.CurrentStatus.Swathing.FlexPattern == E_PatternType.BackToBackSkip)
                            {
                                MainControlService.CurrentStatus.StatusChanges.OddsEvens.SetStatusChange();
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Each slot method resolves its key when pressed, not when the page was drawn, so a page
        /// change in between sends whatever key is now bound at index 0. The lookup runs before
        /// HotKeyAction's try block, so an exception here, such as a page with fewer keys than the
        /// slot index, is not caught by that handler.
        /// </summary>
        private void HotKey0Method()
        {
            HotKeyAction(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[0]);
        }

        private void HotKey1Method()
        {
            HotKeyAction(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[1]);
        }

        private void HotKey2Method()
        {
            HotKeyAction(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[2]);
        }

        private void HotKey3Method()
        {
            HotKeyAction(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[3]);
        }

        private void HotKey4Method()
        {
            HotKeyAction(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[4]);
        }

        private void HotKey5Method()
        {
            HotKeyAction(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[5]);
        }

        private void HotKey6Method()
        {
            HotKeyAction(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[6]);
        }
        
        /// <summary>
        /// Advances one page only when a next page exists. With three pages and CurrentPage 2, the
        /// check 2 + 1 &lt; 3 is false and nothing changes. After the move, the whole hotkey model
        /// is passed to DisplayHotKeysChange with true, and then UpdateDisplay redraws the slots.
        /// ActiveHotKeyPagedSet is called again on each line, so these steps rely on it returning
        /// the same set each time.
        /// </summary>
        private void HotKeyPageHigherMethod()
        {
            if (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage + 1 < MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeyPageList.Count)
            {
                MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage++;
                MainControlService.DisplayHotKeysChange(MainControlService.DisplayHotKeysModel, true);
                this.UpdateDisplay();
            }
        }

        /// <summary>
        /// Mirrors the higher-page method. At CurrentPage 0 the check 0 - 1 &gt;= 0 fails, so the
        /// first page is a floor. Neither direction wraps around.
        /// </summary>
        private void HotKeyPageLowerMethod()
        {
            if (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage - 1 >= 0)
            {
                MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage--;
                MainControlService.DisplayHotKeysChange(MainControlService.DisplayHotKeysModel, true);
                this.UpdateDisplay();
            }
        }
        
        /// <summary>
        /// Dispatches one hotkey to its action. E_Hotkeys.None and any key without a case do
        /// nothing. Many cases delegate to dialog helpers on this view model or its base. Others
        /// flip a boolean on a shared model and then pass that model to MainControlService's
        /// matching Change method with true. An exception from any case is caught at the end and
        /// logged, so a failure partway through a case can leave earlier assignments in place.
        /// </summary>
        private void HotKeyAction(E_Hotkeys HotKey)
        {
            try
            {
                switch (HotKey)
                {
                    // Cycles screen motion Off, then PanCenter, then PanTopThird, then back to
                    // Off. Any value other than Off or PanCenter, PanTopThird included, goes to
                    // Off. The model is saved through DisplayControlChange before
                    // ScreenControlUpdate is called.
                    case E_Hotkeys.AutoPan:
                        if (MainControlService.DisplayControlModel.ScreenMotion == E_ScreenMotion.Off)
                        {
                            MainControlService.DisplayControlModel.ScreenMotion = E_ScreenMotion.PanCenter;
                        }
                        else if (MainControlService.DisplayControlModel.ScreenMotion == E_ScreenMotion.PanCenter)
                        {
                            MainControlService.DisplayControlModel.ScreenMotion = E_ScreenMotion.PanTopThird;
                        }
                        else
                        {
                            MainControlService.DisplayControlModel.ScreenMotion = E_ScreenMotion.Off;
                        }
                        MainControlService.DisplayControlChange(MainControlService.DisplayControlModel, true);
                        ScreenControlUpdate();
                        break;
                    case E_Hotkeys.ClearTracks:
                        ClearTracks();
                        break;
                    case E_Hotkeys.CloseJob:
                        CompleteJob();
                        break;
                    case E_Hotkeys.EditJob:
                        OpenJob();
                        break;
                    case E_Hotkeys.FieldProperties:
                        NewField();
                        break;
                    case E_Hotkeys.PatternSettings:
                        NewPattern();
                        break;
                    case E_Hotkeys.NewJob:
                        NewJob(false);
                        break;
                    case E_Hotkeys.AppliedRate:
                        // Offers three big buttons for the hopper load of the active flow mode:
                        // last load, default load and custom. The Boom, Dry and Metered branches
                        // differ only in which liquid, dry or metered Last and Default values are
                        // formatted and in the E_BigButtonDialogtype tag the dialog carries. Each
                        // label is the translated caption, a colon, a blank line and then the
                        // formatted value. A flow mode outside these three publishes nothing.
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Boom:
                                ThreeBigButtonDialogInputData bankloadboom = new ThreeBigButtonDialogInputData(string.Format(TranslationSource.Instance["Hopper_Text_SetToLastLoad"] + ":\r\n\r\n{0}", MainControlService.ApplicationHopperModel.LastHopperLoadLiquid.FormattedValueText("")),
                                                                                                               string.Format(TranslationSource.Instance["Hopper_Text_SetToDefault"] + ": \r\n\r\n{0}", MainControlService.ApplicationHopperModel.DefaultHopperLoadLiquid.FormattedValueText("")),
                                                                                                               TranslationSource.Instance["Global_Text_Custom"], GlobalBrushes.Orange, GlobalBrushes.Orange, GlobalBrushes.Purple, E_BigButtonDialogtype.Boom);
                                EventAggregator.GetEvent<ShowBigButtonDialog>().Publish(bankloadboom); 
                                break;
                            case E_FlowMode.Dry:
                                ThreeBigButtonDialogInputData bankloaddry = new ThreeBigButtonDialogInputData(string.Format(TranslationSource.Instance["Hopper_Text_SetToLastLoad"] + ":\r\n\r\n{0}", MainControlService.ApplicationHopperModel.LastHopperLoadDry.FormattedValueText("")),
                                                                                                              string.Format(TranslationSource.Instance["Hopper_Text_SetToDefault"] + ": \r\n\r\n{0}", MainControlService.ApplicationHopperModel.DefaultHopperLoadDry.FormattedValueText("")),
                                                                                                              TranslationSource.Instance["Global_Text_Custom"], GlobalBrushes.Orange, GlobalBrushes.Orange, GlobalBrushes.Purple, E_BigButtonDialogtype.Dry); 
                                EventAggregator.GetEvent<ShowBigButtonDialog>().Publish(bankloaddry);
                                break;
                            case E_FlowMode.Metered:
                                ThreeBigButtonDialogInputData bankloadmetered = new ThreeBigButtonDialogInputData(string.Format(TranslationSource.Instance["Hopper_Text_SetToLastLoad"] + ":\r\n\r\n{0}", MainControlService.ApplicationHopperModel.LastHopperLoadMetered.FormattedValueText("")),
                                                                                                                  string.Format(TranslationSource.Instance["Hopper_Text_SetToDefault"] + ": \r\n\r\n{0}", MainControlService.ApplicationHopperModel.DefaultHopperLoadMetered.FormattedValueText("")),
                                                                                                                  TranslationSource.Instance["Global_Text_Custom"], GlobalBrushes.Orange, GlobalBrushes.Orange, GlobalBrushes.Purple, E_BigButtonDialogtype.Metered);
                                EventAggregator.GetEvent<ShowBigButtonDialog>().Publish(bankloadmetered);
                                break;
                        }
                        break;
                    case E_Hotkeys.ConfigureSpreadPattern:
                        ShowDispersal();
                        break;
                    case E_Hotkeys.CalFactorAndSetTargetRate:
                        // Primary Liquid Cal Factor and Target Application Rate popup
                        ShowPrimaryLiquidCalFactor();
                        break;
                    case E_Hotkeys.DensityCorrectionCalc:
                        // CalculatorType is set before ShowCalculator so the calculator opens as a
                        // density calculator. The Calculator hotkey further down calls the same
                        // method without setting the type, so it keeps whatever type was last
                        // stored.
                        MainControlService.CurrentStatus.CalculatorType = E_CalculatorType.Density;
                        base.ShowCalculator();
                        break;
                    case E_Hotkeys.SelectObstacles:
                        SelectPolys();
                        break;
                    case E_Hotkeys.PatternSelect:
                        SelectPolyPattern();
                        break;
                    case E_Hotkeys.AddPin:
                        DropPin();
                        break;
                    case E_Hotkeys.AddObstaclePoint:
                        DropObstaclePoint();
                        break;
                    case E_Hotkeys.AddObstacleLine:
                        DropObstacleLine();
                        break;
                    case E_Hotkeys.IncReverse:
                        // This case and the three after it only raise a request on
                        // CurrentStatus.StatusChanges and change no other state here.
                        MainControlService.CurrentStatus.StatusChanges.IncReverse.SetStatusChange();
                        break;
                    case E_Hotkeys.DryHalfRate:
                        MainControlService.CurrentStatus.StatusChanges.DryHalfRate.SetStatusChange();
                        break;
                    case E_Hotkeys.NightMode:
                        MainControlService.CurrentStatus.StatusChanges.NightMode.SetStatusChange();
                        break;                       
                    case E_Hotkeys.OEFlip:
                        MainControlService.CurrentStatus.StatusChanges.OddsEvens.SetStatusChange();
                        break;
                    case E_Hotkeys.UnappliedSwaths:
                        // The title is a fixed English string rather than a TranslationSource key.
                        // The list contents come from MainControlService.GenerateUnappliedSwaths
                        // at the moment of the press.
                        base.ShowTextListDialog("Unapplied Swaths", MainControlService.GenerateUnappliedSwaths());
                        break;
                    case E_Hotkeys.ImportJobFile:
                        // Publishes ImportJobEvent with no payload. The import itself is left to
                        // the event's subscribers.
                        EventAggregator.GetEvent<ImportJobEvent>().Publish();
                        break;
                    case E_Hotkeys.ExportJob:
                        ShowExport();
                        break;
                    case E_Hotkeys.AutoDispersal:
                        // Flips AutoDispersal only on the dispersal model that matches the active
                        // flow mode (boom, dry gate or metered) and saves only that model. The
                        // other two models keep their values, and any other flow mode changes
                        // nothing.
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Boom:
                                MainControlService.ApplicationBoomDispersalModel.AutoDispersal = !MainControlService.ApplicationBoomDispersalModel.AutoDispersal;
                                MainControlService.ApplicationBoomDispersalChange(MainControlService.ApplicationBoomDispersalModel, true);   
                                break;
                            case E_FlowMode.Dry:
                                MainControlService.ApplicationGateDispersalModel.AutoDispersal = !MainControlService.ApplicationGateDispersalModel.AutoDispersal;
                                MainControlService.ApplicationGateDispersalChange(MainControlService.ApplicationGateDispersalModel, true);
                                break;
                            case E_FlowMode.Metered:
                                MainControlService.ApplicationMeteredDispersalModel.AutoDispersal = !MainControlService.ApplicationMeteredDispersalModel.AutoDispersal;
                                MainControlService.ApplicationMeteredDispersalChange(MainControlService.ApplicationMeteredDispersalModel, true);
                                break;
                        }
                        break;
                    case E_Hotkeys.SetSwathNumber:
                        // Proposes the swath after the current one: a current swath of 4 gives 5.
                        // A negative current swath number gives 1. The proposal goes into an SLInt
                        // with ErrorIfOnLimit on both sides and is published as a GoToSwath
                        // numeric dialog. No swath changes here; only the dialog is shown.
                        int swathNumber;
                        if (MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] >= 0)
                        {
                            swathNumber = MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] + 1;
                        }
                        else
                        {
                            swathNumber = 1;
                        }
                        SLInt customInt = new SLInt(TranslationSource.Instance["FlightDisplay_Name_EnterSwathNum"],
                                                    swathNumber, E_ValueLimitType.ErrorIfOnLimit, E_ValueLimitType.ErrorIfOnLimit,
                                                    1, 10000, 1);
                        NumericDialogInputData vm = new NumericDialogInputData(customInt, "", false) {NumericDialogType = E_NumericDialogType.GoToSwath};
                        EventAggregator.GetEvent<ShowNumericDialog>().Publish(vm);
                        break;
                    case E_Hotkeys.GoToWaypoint:
                        // Builds a tabbed waypoint picker. The caption list GeneralPinTypes and
                        // the content list GeneralPinLists are parallel, with caption i naming
                        // list i. The starting selection is the translated None text, replaced by
                        // the current pin's description when CurrentPinIndex is not negative.
                        string currWP = TranslationSource.Instance["Global_Text_None"];
                        if (MainControlService.MappingGeneralPinsModel.CurrentPinIndex >= 0)
                        {
                            currWP = MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.CurrentPinIndex].PinDescription;
                        }
                        ObservableCollection<ObservableCollection<string>> GeneralPinLists = new ObservableCollection<ObservableCollection<string>>();
                        ObservableCollection<string> GeneralPinTypes = new ObservableCollection<string>();
                        GeneralPinTypes.Add(TranslationSource.Instance["Global_Text_Fields"]);
                        GeneralPinTypes.Add(TranslationSource.Instance["Global_Text_Airports"]);
                        GeneralPinTypes.Add(TranslationSource.Instance["Dialog_Tab_Other"]);
                        GeneralPinTypes.Add("New");
                        // The Recent tab needs the CanadianLegalLand unlock and a non-null,
                        // non-empty recent list. The same three-part test guards the fifth list
                        // and its filling below, so captions and lists stay the same length: five
                        // with Recent, four without.
                        if (MainControlService.AdvancedUnlocksModel.CanadianLegalLand == true && MainControlService.MappingGeneralPinsModel.RecentCanadianList != null && MainControlService.MappingGeneralPinsModel.RecentCanadianList.Count > 0)
                        {
                            GeneralPinTypes.Add("Recent");
                        }
                        // Four empty placeholders are added first so the assignments below can
                        // replace entries by index. Those assignments index by (int)E_PinType, so
                        // Field, Airport and Other must each cast to 0, 1 or 2 to land on a
                        // placeholder, and the tab each list appears under follows that cast.
                        GeneralPinLists.Add(new ObservableCollection<string>());
                        GeneralPinLists.Add(new ObservableCollection<string>());
                        GeneralPinLists.Add(new ObservableCollection<string>());
                        GeneralPinLists.Add(new ObservableCollection<string>());
						if (MainControlService.AdvancedUnlocksModel.CanadianLegalLand == true && MainControlService.MappingGeneralPinsModel.RecentCanadianList != null && MainControlService.MappingGeneralPinsModel.RecentCanadianList.Count > 0)
						{
                            GeneralPinLists.Add(new ObservableCollection<string>());
						}
                        List<string> items = new List<string>();
                        // One pass over GeneralPinList per pin type collects the descriptions of
                        // that type. A pin of any other type appears in none of the three tabs.
                        // Each list is converted with ConvertToObservableCollection(items, true).
                        foreach (GeneralPin pin in MainControlService.MappingGeneralPinsModel.GeneralPinList)
                        {
                            if (pin.PinType == E_PinType.Field)
                            {
                                items.Add(pin.PinDescription);
                            }
                        }
                        GeneralPinLists[(int)E_PinType.Field] = ConvertToObservableCollection(items, true);

                        items = new List<string>();
                        foreach (GeneralPin pin in MainControlService.MappingGeneralPinsModel.GeneralPinList)
                        {
                            if (pin.PinType == E_PinType.Airport)
                            {
                                items.Add(pin.PinDescription);
                            }
                        }
                        GeneralPinLists[(int)E_PinType.Airport] = ConvertToObservableCollection(items, true);
                        items = new List<string>();
                        foreach (GeneralPin pin in MainControlService.MappingGeneralPinsModel.GeneralPinList)
                        {
                            if (pin.PinType == E_PinType.Other)
                            {
                                items.Add(pin.PinDescription);
                            }
                        }
                        GeneralPinLists[(int)E_PinType.Other] = ConvertToObservableCollection(items, true);
                        // Slot 3 is rebuilt as the New tab. It always holds the translated default
                        // waypoint entry, plus two fixed English Canadian legal land entries when
                        // that unlock is set; those two need only the unlock, not a recent list.
                        GeneralPinLists[3] = new ObservableCollection<string>();
                        GeneralPinLists[3].Add(TranslationSource.Instance["Dialog_Default_Waypoint"]);
                        if (MainControlService.AdvancedUnlocksModel.CanadianLegalLand == true)
                        {
                            GeneralPinLists[3].Add("New Canadian Legal Land WP");
                        }
                        if (MainControlService.AdvancedUnlocksModel.CanadianLegalLand == true)
                        {
                            GeneralPinLists[3].Add("Go To New Canadian Legal Land");
                        }
                        if (MainControlService.AdvancedUnlocksModel.CanadianLegalLand == true && MainControlService.MappingGeneralPinsModel.RecentCanadianList != null && MainControlService.MappingGeneralPinsModel.RecentCanadianList.Count > 0)
                        {
                            // Each recent Canadian legal land entry is listed as its ToString text
                            // with one leading space.
                            GeneralPinLists[4] = new ObservableCollection<string>();
                            foreach (CanadianLegalLandDescription canandianLand in MainControlService.MappingGeneralPinsModel.RecentCanadianList)
                            {
                                GeneralPinLists[4].Add(" " + canandianLand.ToString());
                            }
                        }
                        // The dialog is tagged GotoWaypoint and given the current waypoint text as
                        // its starting choice. Nothing besides publishing the dialog happens in
                        // this case.
                        DropdownSelectionTabsDialogInputData inputData = new DropdownSelectionTabsDialogInputData(E_SelectionTabDialogType.GotoWaypoint,
                                                                           TranslationSource.Instance["Enum_FlightMode_GoToWaypoint"],
                                                                           currWP, GeneralPinLists, GeneralPinTypes);
                        EventAggregator.GetEvent<ShowSelectionTabsDialog>().Publish(inputData);
                        break;
                    case E_Hotkeys.AddHomePin:
                        // Does nothing when IndexForHome is negative. Otherwise
                        // CurrentStatus.HomePin receives GeneralPin.Copy of the home pin, and a
                        // ferry-to-home flight mode switch is requested unless the flight mode is
                        // already HomeLand.
                        if (MainControlService.MappingGeneralPinsModel.IndexForHome() >= 0)
                        {
                            MainControlService.CurrentStatus.HomePin = GeneralPin.Copy(MainControlService.MappingGeneralPinsModel.HomePin());
                            if (MainControlService.MappingSetupModel.CurrentFlightMode != E_FlightMode.HomeLand)
                            {
                                MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.ToHome));
                            }
                        }
                        break;
                    case E_Hotkeys.FlyToSinglePoly:
                        // Needs at least one current polygon and a flight mode other than
                        // HomeLand. With exactly one active inclusion polygon, the ToAllPoly ferry
                        // switch is requested directly. With zero or several, the poly selection
                        // flyout is opened in Poly Selection mode so a polygon can be chosen.
                        if (MainControlService.CurrentStatus.Polygons.CurrentPolygons != null && MainControlService.CurrentStatus.Polygons.CurrentPolygons.Count > 0)
                        {
                            if (MainControlService.MappingSetupModel.CurrentFlightMode != E_FlightMode.HomeLand)
                            {
                                if (MainControlService.CurrentStatus.Polygons.ActiveInclusionPolyCount() == 1)
                                {
                                    MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.ToAllPoly));
                                }
                                else
                                {
                                    EventAggregator.GetEvent<PolyFlyoutModeChangeEvent>().Publish("Poly Selection");
                                    _applicationCommands.ShowFlyoutCommand.Execute(("Poly Selection"));
                                }
                            }
                        }
                        break;
                    case E_Hotkeys.Settings:
                        // Opens the poly selection flyout in Logged Pattern Select mode when
                        // SwathingKeyFeaturesList has entries, publishing the mode string before
                        // executing the flyout command, in the same order as the FlyToSinglePoly
                        // case. A null or empty list shows a single OK message instead.
                        if(MainControlService.SwathingKeyFeaturesList != null && MainControlService.SwathingKeyFeaturesList.Count > 0)
                        {
                            EventAggregator.GetEvent<PolyFlyoutModeChangeEvent>().Publish("Logged Pattern Select");
                            _applicationCommands.ShowFlyoutCommand.Execute(("Poly Selection"));                            
                        }
                        else
                        {
                            MessageDialogInputData md = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Message_NoPattern"], E_MessageDialogButtons.OK, "", false, false, E_MessageDialogType.GeneralKeyboard);
                            md.MessageDialogType = E_MessageDialogType.GeneralKeyboard;
                            EventAggregator.GetEvent<ShowDialog>().Publish(md); 
                        }
                        break;
                    case E_Hotkeys.SetMark:
                        SetMarkDialog();
                        break;
                    case E_Hotkeys.ReturnMark:
                        ReturnMarkDialog();
                        break;
                    case E_Hotkeys.ReturnMark0:
                        ReturnMark0();
                        break;
                    case E_Hotkeys.SetShotSize:
                        // Routes rate entry by flow mode: Boom shows the target liquid application
                        // rate and Metered shows the flow control screen. In Dry mode only one
                        // combination differs: a Zero flow controller with NonAutoLTSpeed gate
                        // control opens a numeric dialog on TargetApplicationRateDryGate tagged
                        // FlowDryGateTargetApplicationRate. Every other Dry combination, including
                        // Capture with any flow type, calls ShowApplicationFlowControl.
                        switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                        {
                            case E_FlowMode.Boom:
                                ShowTargetLiquidApplicationRate();
                                break;
                            case E_FlowMode.Dry:
                                if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.Zero)
                                {
                                    if (MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.NonAutoLTSpeed)
                                    {
                                        NumericDialogInputData NDIData4 = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate); 
                                        NDIData4.NumericDialogType = E_NumericDialogType.FlowDryGateTargetApplicationRate;
                                        EventAggregator.GetEvent<ShowNumericDialog>().Publish(NDIData4);
                                    }
                                    else
                                    {
                                        ShowApplicationFlowControl();                                            
                                    }
                                }
                                else if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.Capture)
                                {
                                    if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.VariableRate || MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.MoreVariable)
                                    {
                                        ShowApplicationFlowControl();                                        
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
                                break;
                            case E_FlowMode.Metered:
                                ShowApplicationFlowControl();
                                break;
                        }
                        break;
                    #region HomeLand
                    case E_Hotkeys.FlightMode:
                        FlightModeMethod();
                        break;
                    case E_Hotkeys.SettingsShortcut:
                        // Builds a HotKeyDisplay with tile name Pattern Swath Setup and display
                        // name Pattern, then executes the shared show-hotkey command with it.
                        HotKeyDisplay shCommand = new HotKeyDisplay();
                        shCommand.TileName = "Pattern Swath Setup";
                        shCommand.DisplayName = "Pattern";
                        _applicationCommands.ShowHotKeyCommand.Execute(shCommand);
                        break;
                    case E_Hotkeys.DebugStreaming:
                        // Only starts FTDIStatus logging. The LoggingSession case below also calls
                        // StartLogging when it switches on.
                        MainControlService.CurrentStatus.FTDIStatus.StartLogging();
                        break;
                    case E_Hotkeys.ActivePaintOnly:
                        // Sets the active-paint-only flag and discards historical paint.
                        // ClearHistoricalPaintLines runs, both LogDataBox lists are replaced with
                        // new empty lists, and the active box's polylines are replaced with an
                        // empty collection when it has any. This switch only ever sets the flag to
                        // true.
                        _showActivePaintOnly = true;
                        ClearHistoricalPaintLines();
                        _offScreenList = new List<LogDataBox>();
                        _onScreenList = new List<LogDataBox>();
                        if (_activeLogDataBox != null)
                        {
                            if (_activeLogDataBox.Polylines != null && _activeLogDataBox.Polylines.Count > 0)
                            {
                                _activeLogDataBox.Polylines = new ObservableCollection<Polyline>();
                            }
                        }
                        break;
                    case E_Hotkeys.GateCleanout:
                        this.ShowGateCleanout();
                        break;
                    case E_Hotkeys.ReuseSwathing:
                        ShowReuseSwathing();
                        break;
                    case E_Hotkeys.Calculator:
                        base.ShowCalculator();
                        break;
                    case E_Hotkeys.CLL:
                        base.ShowCanadianLegalLand(true, true);
                        break;
                    case E_Hotkeys.SetOffset:
                        // With AIMMS as the wind source, the field's current swath state is saved
                        // to AfterAIMMSSwathState before it is overwritten with CapturingWind, and
                        // then leg recording starts. The save must come first because the next
                        // line replaces that state. Any other wind source calls
                        // MainControlService.SetOffset directly.
                        if (MainControlService.ApplicationOffsetModel.WindInputSource == E_WindInputSource.AIMMS)
                        {
                            MainControlService.CurrentStatus.Swathing.AfterAIMMSSwathState = MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber];
                            MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] = E_SwathState.CapturingWind;
                            MainControlService.StartAIMMSLegRecording();
                        }
                        else
                        {
                            MainControlService.SetOffset();
                        }
                        break;
                    case E_Hotkeys.AutoDispersalTolerance:
                        // Flipped on CurrentStatus alone, with no Change call, unlike the display,
                        // dispersal and pattern toggles in this switch.
                        MainControlService.CurrentStatus.AutoDispersalToleranceEnabled = !MainControlService.CurrentStatus.AutoDispersalToleranceEnabled;
                        break;
                    case E_Hotkeys.Load:
                        MainControlService.IncrementLoadCount();
                        break;
                    case E_Hotkeys.PolygonLabelsToggle:
                        // Toggles polygon labels, saves the display model, and only then calls
                        // CreatePolygons.
                        MainControlService.DisplayControlModel.ShowPolyLabels = !MainControlService.DisplayControlModel.ShowPolyLabels;
                        MainControlService.DisplayControlChange(MainControlService.DisplayControlModel, true);
                        CreatePolygons();
                        break;
                    case E_Hotkeys.AutoZoom:
                        // Saved like the labels toggle, but this case makes no redraw call.
                        MainControlService.DisplayControlModel.AutoZoom = !MainControlService.DisplayControlModel.AutoZoom;
                        MainControlService.DisplayControlChange(MainControlService.DisplayControlModel, true);
                        break;
                    case E_Hotkeys.LoggingSession:
                        // Flips TemporaryLogAll and saves the thread time log in either direction.
                        // The test reads the flag after the flip: a press from off starts
                        // FTDIStatus logging and screen recording, and a press from on only stops
                        // screen recording.
                        CurrentStatus.TemporaryLogAll = !CurrentStatus.TemporaryLogAll;
                        Fentenor.Plugin.Infrastructure.Services.LoggingService.SaveThreadTimeLog();
                        if (CurrentStatus.TemporaryLogAll)
                        {
                            MainControlService.CurrentStatus.FTDIStatus.StartLogging();
                            StartScreenRecording();
                        }
                        else
                        {
                            StopScreenRecording();
                        }
                        break;
                    case E_Hotkeys.BoomTrack:
                        // Flips BoomTrack on the swath pattern model and saves it through
                        // PatternSwathPatternChange with true.
                        MainControlService.PatternSwathPatternModel.BoomTrack = !MainControlService.PatternSwathPatternModel.BoomTrack;
                        MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel, true);
                        break;
                    #endregion

                    // None
                    case E_Hotkeys.None:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log line pairs UtcNow plus CurrentStatus.UTCOffset with CODE_FILE, and the
                // full exception text goes into the second argument. The exception is not
                // rethrown, so to the caller the press simply did nothing.
                string message = string.Format("{0} : Failed  : HotKeyAction [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));
            }
        }
        #endregion
    }
}
