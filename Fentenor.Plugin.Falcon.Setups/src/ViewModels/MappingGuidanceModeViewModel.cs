/*
 * Drives the mapping guidance-mode setup screen. It turns the shared models on MainControlService
 * into bound display strings and opens numeric or selection dialogs seeded with the current
 * values. The constructor subscribes UpdateDisplay to MappingGuidanceModeSetupViewUpdateEvent,
 * builds the commands, then refreshes once. Each refresh first runs ErrorCheck, which may raise
 * exit distances in the shared MappingSetupModel, report the change through MappingSetupChange and
 * publish a message box. Only after that does it format the texts, so the screen always shows the
 * corrected values.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    internal class MappingGuidanceModeViewModel : Falcon.CustomControls.ViewModels.CustomViewModelBase
    {
        readonly IFlyoutService _flyoutService;

        #region Initialize Public Properties

        /// <summary>
        /// Formatted ToPolySwitchDistance, written by UpdateDisplay. Like the other properties
        /// here, SetProperty stores the value and raises change notification for the bound view
        /// only when the value differs.
        /// </summary>
        public string GuideToPolyDistanceText
        {
            get => _guideToPolyDistanceText;
            set => SetProperty(ref _guideToPolyDistanceText, value);
        }
        string _guideToPolyDistanceText;

        public string GuideToHomeDistanceText
        {
            get => _guideToHomeDistanceText;
            set => SetProperty(ref _guideToHomeDistanceText, value);
        }
        string _guideToHomeDistanceText;

        public string HomeWaypointText
        {
            get => _homeWaypointText;
            set => SetProperty(ref _homeWaypointText, value);
        }
        string _homeWaypointText;

        /// <summary>
        /// One-line heading built from a localized template and the current guidance summary
        /// selection. GuidanceModeSummary below holds the multi-line body under it.
        /// </summary>
        public string GuidanceModeSummaryText
        {
            get => _guidanceModeSummaryText;
            set => SetProperty(ref _guidanceModeSummaryText, value);
        }
        string _guidanceModeSummaryText;

        /// <summary>
        /// Multi-line text listing the default display, hot key set, lightbar display and input for
        /// the selected mode, joined with "\r\n". Items without a default are starred.
        /// </summary>
        public string GuidanceModeSummary
        {
            get => _guidanceModeSummary;
            set => SetProperty(ref _guidanceModeSummary, value);
        }
        string _guidanceModeSummary;

        public string FlightModeText
        {
            get => _flightModeText;
            set => SetProperty(ref _flightModeText, value);
        }
        string _flightModeText;

        public Visibility AutomaticVisibility
        {
            get => _automaticVisibility;
            set => SetProperty(ref _automaticVisibility, value);
        }
        Visibility _automaticVisibility;

        public string GuideToPinDistanceText
        {
            get => _guideToPinDistanceText;
            set => SetProperty(ref _guideToPinDistanceText, value);
        }
        string _guideToPinDistanceText;

        public string GuideFromPinDistanceText
        {
            get => _guideFromPinDistanceText;
            set => SetProperty(ref _guideFromPinDistanceText, value);
        }
        string _guideFromPinDistanceText;

        #endregion

        /// <summary>
        /// The subscription is made before the first UpdateDisplay, so later update events also
        /// refresh the screen. Because UpdateDisplay runs ErrorCheck, simply constructing this view
        /// model can change the mapping setup and show a message box.
        /// </summary>
        public MappingGuidanceModeViewModel(IFlyoutService flyoutService)
        {
            //Setup eventhandlers
            EventAggregator.GetEvent<MappingGuidanceModeSetupViewUpdateEvent>().Subscribe(UpdateDisplay);

            _flyoutService = flyoutService;

            //Setup commands
            IntializeCommands();

            //initial update
            UpdateDisplay();
        }


        #region ICommands

        /// <summary>
        /// Bound commands, each assigned once in IntializeCommands. Every one opens a dialog and
        /// does not change the model itself.
        /// </summary>
        public ICommand GuideToPolyDistanceCommand { get; set; }
        public ICommand GuideToHomeDistanceCommand { get; set; }
        public ICommand GuidanceModeSummaryCommand { get; set; }
        public ICommand FlightModeCommand { get; private set; }
        public ICommand GuideToPinDistanceCommand { get; private set; }
        public ICommand GuideFromPinDistanceCommand { get; private set; }

        /// <summary>
        /// All six commands share SetupsGlobalMethods.CanExecute, so they are enabled or disabled
        /// together.
        /// </summary>
        void IntializeCommands()
        {
            GuideToPolyDistanceCommand = new DelegateCommand(GuideToPolyDistanceMethod, Falcon.Setups.Classes.SetupsGlobalMethods.CanExecute);
            GuideToHomeDistanceCommand = new DelegateCommand(GuideToHomeDistanceMethod, Falcon.Setups.Classes.SetupsGlobalMethods.CanExecute);
            GuidanceModeSummaryCommand = new DelegateCommand(GuidanceModeSummaryMethod, Falcon.Setups.Classes.SetupsGlobalMethods.CanExecute);
            FlightModeCommand = new DelegateCommand(FlightModeMethod, Falcon.Setups.Classes.SetupsGlobalMethods.CanExecute);
            GuideToPinDistanceCommand = new DelegateCommand(GuideToPinDistanceMethod, Falcon.Setups.Classes.SetupsGlobalMethods.CanExecute);
            GuideFromPinDistanceCommand = new DelegateCommand(GuideFromPinDistanceMethod, Falcon.Setups.Classes.SetupsGlobalMethods.CanExecute);
        }
        /// <summary>
        /// Seeds the numeric dialog with the current PinExitDistance. The E_NumericDialogType value
        /// tags which setting the entry belongs to. The three methods below follow the same
        /// pattern.
        /// </summary>
        void GuideFromPinDistanceMethod()
        {
            var inputData = new NumericDialogInputData(MainControlService.MappingSetupModel.PinExitDistance);
            ShowNumericInputDialog(E_NumericDialogType.MappingPinExitDistance, inputData);
        }
        void GuideToPinDistanceMethod()
        {
            var inputData = new NumericDialogInputData(MainControlService.MappingSetupModel.PinEnterDistance);
            ShowNumericInputDialog(E_NumericDialogType.MappingPinEnterDistance, inputData);
        }
        /// <summary>
        /// Builds the choices in a fixed order: DryGate, DryMetered, LiquidDual, Liquid, Manual.
        /// The two dry modes need both the FalconPro unlock and their visibility flag, while the
        /// liquid modes need only their visibility flag.
        /// </summary>
        void FlightModeMethod()
        {
            var tempList = new List<string>();
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryGate)
                tempList.Add(E_FlightMode.DryGate.ToName());
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryMetered)
                tempList.Add(E_FlightMode.DryMetered.ToName());
            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual)
                tempList.Add(E_FlightMode.LiquidDual.ToName());
            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquid)
                tempList.Add(E_FlightMode.Liquid.ToName());
            // Manual is added unconditionally, so the choice list is never empty even when every
            // other mode is hidden or locked.
            tempList.Add(E_FlightMode.Manual.ToName());

            var choiceList = Falcon.Setups.Classes.SetupsGlobalMethods.ConvertToObservableCollection(tempList, true);
            // The preselected entry is the mode currently stored in MappingSetupModel.
            var defaultChoice = MainControlService.MappingSetupModel.CurrentFlightMode.ToName();
            ShowSelectionDialog(E_SelectionDialogType.MappingFlightMode, TranslationSource.Instance["Dialog_Title_GuidanceMode"], defaultChoice, choiceList, -1, 3, true);
        }
        /// <summary>
        /// Offers the same filtered mode list as FlightModeMethod. The selection here picks which
        /// mode's defaults the summary describes, so it preselects
        /// CurrentStatus.MappingGuidanceSummarySelection instead of the setup's flight mode.
        /// </summary>
        void GuidanceModeSummaryMethod()
        {
            var tempList = new List<string>();
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryGate)
                tempList.Add(E_FlightMode.DryGate.ToName());
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryMetered)
                tempList.Add(E_FlightMode.DryMetered.ToName());
            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual)
                tempList.Add(E_FlightMode.LiquidDual.ToName());
            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquid)
                tempList.Add(E_FlightMode.Liquid.ToName());
            tempList.Add(E_FlightMode.Manual.ToName());

            var choiceList = Falcon.Setups.Classes.SetupsGlobalMethods.ConvertToObservableCollection(tempList, true);
            var defaultChoice = MainControlService.CurrentStatus.MappingGuidanceSummarySelection.ToName();
            ShowSelectionDialog(E_SelectionDialogType.MappingGuidanceFlightModeSummary, TranslationSource.Instance["Dialog_Title_GuidanceModeSummary"], defaultChoice, choiceList, -1, 3, true);
        }
        void GuideToHomeDistanceMethod()
        {
            var inputData = new NumericDialogInputData(MainControlService.MappingSetupModel.HomeSwitchDistance);
            ShowNumericInputDialog(E_NumericDialogType.MappingHomeSwitchDistance, inputData);
        }
        void GuideToPolyDistanceMethod()
        {
            var inputData = new NumericDialogInputData(MainControlService.MappingSetupModel.ToPolySwitchDistance);
            ShowNumericInputDialog(E_NumericDialogType.MappingToPolySwitchDistance, inputData);
        }

        #endregion

        /// <summary>
        /// Rebuilds every display string from the shared models. It runs at construction and on
        /// each MappingGuidanceModeSetupViewUpdateEvent.
        /// </summary>
        void UpdateDisplay()
        {
            SetUIControlsVisibility();
            // ErrorCheck must come before the distance texts are formatted, or the screen would
            // show the pre-correction exit distances.
            ErrorCheck();

            GuideToPolyDistanceText = MainControlService.MappingSetupModel.ToPolySwitchDistance.FormattedText();
            GuideToHomeDistanceText = MainControlService.MappingSetupModel.HomeSwitchDistance.FormattedText();
            GuideToPinDistanceText = MainControlService.MappingSetupModel.PinEnterDistance.FormattedText();
            GuideFromPinDistanceText = MainControlService.MappingSetupModel.PinExitDistance.FormattedText();

            FlightModeText = TranslationSource.Instance["Global_Text_GuidanceMode"] + ": " + MainControlService.MappingSetupModel.CurrentFlightMode.ToName();

            // A negative index means no general pin is marked as home, so a hint label replaces
            // the waypoint description.
            var index = MainControlService.MappingGeneralPinsModel.IndexForHome();
            if (index >= 0)
            {
                HomeWaypointText = TranslationSource.Instance["Mapping_Text_HomeWaypoint"] + ": " + MainControlService.MappingGeneralPinsModel.GeneralPinList[index].PinDescription;
            }
            else
                HomeWaypointText = TranslationSource.Instance["Mapping_Label_HomeOnlyIfWaypointSet"];

            GuidanceModeSummaryText = string.Format(TranslationSource.Instance["Mapping_Label_WhenInGuidanceMode"], MainControlService.CurrentStatus.MappingGuidanceSummarySelection.ToName());

            // Each of the four lookups appends one line, either the found item's description or
            // the localized none-default text followed by " *". For example, if only the hot key
            // lookup returns -1, the display, lightbar and input lines show descriptions, the hot
            // key line ends in " *", and one footnote is added.
            var summaryString = "";
            int loc;
            var noneDefault = false;

            // IndexForDefault is asked for the entry that is the default for the selected summary
            // mode. A result of 0 or more is used directly as an index into that model's list.
            loc = MainControlService.DisplayDisplaysModel.IndexForDefault(MainControlService.CurrentStatus.MappingGuidanceSummarySelection);
            if (loc >= 0)
                summaryString += TranslationSource.Instance["MainSetup_Tile_Display"] + ": " + MainControlService.DisplayDisplaysModel.ScreenDisplayList[loc].DisplayDescription + "\r\n";
            else
            {
                summaryString += TranslationSource.Instance["MainSetup_Tile_Display"] + ": " + TranslationSource.Instance["Mapping_Text_NoneDefault"] + " *\r\n";
                noneDefault = true;
            }

            loc = MainControlService.DisplayHotKeysModel.IndexForDefault(MainControlService.CurrentStatus.MappingGuidanceSummarySelection);
            if (loc >= 0)
                summaryString += TranslationSource.Instance["Global_Text_HotKeys"] + ": " + MainControlService.DisplayHotKeysModel.HotKeyPagedSetList[loc].HotKeySetDescription + "\r\n";
            else
            {
                summaryString += TranslationSource.Instance["Global_Text_HotKeys"] + ": " + TranslationSource.Instance["Mapping_Text_NoneDefault"] + " *\r\n";
                noneDefault = true;
            }

            loc = MainControlService.LightbarDisplaysModel.IndexForDefault(MainControlService.CurrentStatus.MappingGuidanceSummarySelection);
            if (loc >= 0)
                summaryString += TranslationSource.Instance["MainSetup_Tile_Lightbar"] + ": " + MainControlService.LightbarDisplaysModel.LightbarDisplayList[loc].DisplayDescription + "\r\n";
            else
            {
                summaryString += TranslationSource.Instance["MainSetup_Tile_Lightbar"] + ": " + TranslationSource.Instance["Mapping_Text_NoneDefault"] + " *\r\n";
                noneDefault = true;
            }

            loc = MainControlService.DevicesInputModel.IndexForDefault(MainControlService.CurrentStatus.MappingGuidanceSummarySelection);
            if (loc >= 0)
                summaryString += TranslationSource.Instance["Mapping_Text_Inputs"] + ": " + MainControlService.DevicesInputModel.DevicesInputList[loc].DevicesInputDescription + "\r\n";
            else
            {
                summaryString += TranslationSource.Instance["Mapping_Text_Inputs"] + ": " + TranslationSource.Instance["Mapping_Text_NoneDefault"] + " *\r\n";
                noneDefault = true;
            }

            // The footnote is appended only once, however many lookups found no default, and it
            // has no trailing line break.
            if (noneDefault)
                summaryString += "* " + TranslationSource.Instance["Mapping_Note_IfNoDefault"];

            GuidanceModeSummary = summaryString;

        }

        //fix guidance settings if needed
        void ErrorCheck()
        {
            // Builds a distance value used only as the minimum margin that an exit distance must
            // exceed its matching entry distance by. Its formatted text is also inserted into the
            // user messages.
            var epsilon = new SLDouble("", 1.609343999993095, E_ValueUnitTypes.Distance, E_ValueLimitType.None, E_ValueLimitType.None,
                double.MinValue, double.MaxValue, 1d, E_FormatSpecifiers.F3,
                double.MinValue, double.MaxValue, 0d, E_FormatSpecifiers.F0,
                double.MinValue, double.MaxValue, 0d, E_FormatSpecifiers.F0);

            // The comparison is strict, so a home distance exactly equal to ToPolySwitchDistance
            // plus the margin is accepted. Anything smaller is raised to exactly that sum.
            if (MainControlService.MappingSetupModel.ToPolySwitchDistance.Value + epsilon.Value > MainControlService.MappingSetupModel.HomeSwitchDistance.Value)
            {
                MainControlService.MappingSetupModel.HomeSwitchDistance.Value = MainControlService.MappingSetupModel.ToPolySwitchDistance.Value + epsilon.Value;
                // The corrected model is passed to MappingSetupChange right after the change,
                // before the message box event is published.
                MainControlService.MappingSetupChange(MainControlService.MappingSetupModel, true);

                // The message shows the margin through FormattedValueText, so the user sees the
                // minimum gap that was enforced.
                EventAggregator.GetEvent<MessageBoxShowEvent>().Publish(string.Format(TranslationSource.Instance["Mapping_Note_ExitingGreaterEnteringPoly"], epsilon.FormattedValueText()));
            }

            // The same rule is applied to pins, independently of the first check. A single call
            // can therefore correct both distances, call MappingSetupChange twice and publish two
            // message boxes.
            if (MainControlService.MappingSetupModel.PinEnterDistance.Value + epsilon.Value > MainControlService.MappingSetupModel.PinExitDistance.Value)
            {
                MainControlService.MappingSetupModel.PinExitDistance.Value = MainControlService.MappingSetupModel.PinEnterDistance.Value + epsilon.Value;
                MainControlService.MappingSetupChange(MainControlService.MappingSetupModel, true);

                EventAggregator.GetEvent<MessageBoxShowEvent>().Publish(string.Format(TranslationSource.Instance["Mapping_Note_ExitingGreaterEnteringWaypoint"], epsilon.FormattedValueText()));
            }
        }

        void SetUIControlsVisibility()
        {
            //nothing
        }

    }
}
