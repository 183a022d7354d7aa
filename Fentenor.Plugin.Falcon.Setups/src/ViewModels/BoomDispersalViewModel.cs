/*
 * Turns boom and dispersal settings and boom-control calculation results from the shared
 * MainControlService models into bindable text, brushes and visibilities for one setup screen.
 * UpdateDisplay is the single refresh path. It runs once in the constructor and again each time
 * ApplicationBoomDispersalViewUpdateEvent is published. On each run it turns auto dispersal off
 * unless it is unlocked, formats the settings, builds the result text and error notes, redraws the
 * valve diagram for a Swathall boom whose calculations succeeded, and recomputes visibility last.
 * The commands either toggle auto dispersal and pass the model to ApplicationBoomDispersalChange,
 * or open numeric and selection dialogs seeded with current values. BoomCalcResults is a cached
 * calculation result shared by UpdateDisplay, DrawBoom and GetValveColor.
 */
using MapControl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Prism.Commands;
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Languages;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels {
    /// <summary>
    /// Properties raise change notifications through SetProperty, so a view bound to them updates
    /// when UpdateDisplay assigns a new value; SetProperty only notifies when the value actually
    /// differs.
    /// </summary>
    public class BoomDispersalViewModel : CustomViewModelBase {

        /// <summary>
        /// Last boom-control result whose status was OK. It is only replaced when the status is OK,
        /// so after a failed calculation it still holds the previous result, and it is null until
        /// the first OK result. DrawBoom and GetValveColor read it, and DrawBoom is only called in
        /// a pass that has just refreshed it.
        /// </summary>
        private BoomCalculationResults BoomCalcResults;

        #region Members
        private string _boomResultText;
        private string _edgeOnLeadTimeDisplay;
        private string _edgeOffLeadTimeDisplay;
        private string _autoDispersalText;
        private Visibility _autoDispersalVisibility;
        private bool _autoDispersalChecked;
        private string _swathWidthDisplay;
        private Visibility _dispersalSettingsVisibility;
        private string _swathWidthErrorText;
        private Visibility _swathWidthErrorVisibility;
        private Visibility _boomValveTestVisibility;
        private Visibility _boomValveTestErrorVisibility;
        private string _boomValveTestErrorText;
        /// <summary>
        /// Five brushes for the boom diagram. The centre segment is set once in the constructor,
        /// and the four side segments are recoloured by DrawBoom from valve states.
        /// </summary>
        private Brush _centerColor;
        private Brush _leftOf1Color;
        private Brush _leftOf2Color;
        private Brush _rightOf3Color;
        private Brush _rightOf4Color;
        /// <summary>
        /// Four fixed valve slots in the diagram, where slots 0 and 1 sit on the left side and
        /// slots 2 and 3 on the right. DrawBoom fills the slots according to each valve's cut-off
        /// direction. The text holds the valve's 1-based position in the active boom's profile
        /// list, not the slot number.
        /// </summary>
        private string _valve0Text;
        private string _valve1Text;
        private string _valve2Text;
        private string _valve3Text;
        private Brush _valve0Color;
        private Brush _valve1Color;
        private Brush _valve2Color;
        private Brush _valve3Color;
        private Visibility _valve0Visibility;
        private Visibility _valve1Visibility;
        private Visibility _valve2Visibility;
        private Visibility _valve3Visibility;
        private Visibility _swathWidthVisibility;
        private string _startStopValveTestText;
        private string _boomDeviceText;
        private Visibility _boomDeviceListVisibility;
        private Visibility _startStopValveTestVisibility;
        #endregion

        #region Properties
        /// <summary>
        /// Only the first four commands here and BoomDeviceListCommand are assigned in
        /// IntializeCommands, each gated by SetupsGlobalMethods.CanExecute.
        /// </summary>
        public ICommand AutoDispersalCommand { get; private set; }
        public ICommand SwathWidthCommand { get; private set; }
        public ICommand EdgeOnLeadTimeCommand { get; private set; }
        public ICommand EdgeOffLeadTimeCommand { get; private set; }
        public ICommand Valve0Command { get; private set; }
        public ICommand Valve1Command { get; private set; }
        public ICommand Valve2Command { get; private set; }
        public ICommand Valve3Command { get; private set; }
        public ICommand StartStopValveTestCommand { get; private set; }
        public ICommand BoomDeviceListCommand { get; private set; }
        /// <summary>
        /// Three CRLF-separated lines. For a Swathall boom with an OK calculation they are flow
        /// reduction, swath reduction and swath shift. Otherwise they are the service's actual
        /// swath width, flow reduction and corrected centerline shift, and the text is empty when a
        /// Swathall calculation fails.
        /// </summary>
        public string BoomResultText {
            get { return _boomResultText; }
            set { SetProperty(ref _boomResultText, value); }
        }
        public string EdgeOnLeadTimeDisplay {
            get { return _edgeOnLeadTimeDisplay; }
            set { SetProperty(ref _edgeOnLeadTimeDisplay, value); }
        }
        public string EdgeOffLeadTimeDisplay {
            get { return _edgeOffLeadTimeDisplay; }
            set { SetProperty(ref _edgeOffLeadTimeDisplay, value); }
        }
        public string AutoDispersalText {
            get { return _autoDispersalText; }
            set { SetProperty(ref _autoDispersalText, value); }
        }
        public Visibility AutoDispersalVisibility {
            get { return _autoDispersalVisibility; }
            set { SetProperty(ref _autoDispersalVisibility, value); }
        }
        /// <summary>
        /// Mirrors the model flag after ErrorCheck has run, so it is false whenever auto dispersal
        /// is locked.
        /// </summary>
        public bool AutoDispersalChecked {
            get { return _autoDispersalChecked; }
            set { SetProperty(ref _autoDispersalChecked, value); }
        }
        public string SwathWidthDisplay {
            get { return _swathWidthDisplay; }
            set { SetProperty(ref _swathWidthDisplay, value); }
        }
        /// <summary>
        /// Visible only when auto dispersal is both on and unlocked.
        /// </summary>
        public Visibility DispersalSettingsVisibility {
            get { return _dispersalSettingsVisibility; }
            set { SetProperty(ref _dispersalSettingsVisibility, value); }
        }
        public string SwathWidthErrorText {
            get { return _swathWidthErrorText; }
            set { SetProperty(ref _swathWidthErrorText, value); }
        }
        /// <summary>
        /// Derived from SwathWidthErrorText in SetUIControlsVisibility: visible exactly when that
        /// text is non-empty.
        /// </summary>
        public Visibility SwathWidthErrorVisibility {
            get { return _swathWidthErrorVisibility; }
            set { SetProperty(ref _swathWidthErrorVisibility, value); }
        }
        public Visibility BoomValveTestVisibility {
            get { return _boomValveTestVisibility; }
            set { SetProperty(ref _boomValveTestVisibility, value); }
        }
        /// <summary>
        /// Visible for any active Swathall boom, even when BoomValveTestErrorText is empty.
        /// </summary>
        public Visibility BoomValveTestErrorVisibility {
            get { return _boomValveTestErrorVisibility; }
            set { SetProperty(ref _boomValveTestErrorVisibility, value); }
        }
        /// <summary>
        /// Only reassigned in the Swathall branch of UpdateDisplay. For other booms it keeps its
        /// last value, but its visibility is then collapsed.
        /// </summary>
        public string BoomValveTestErrorText {
            get { return _boomValveTestErrorText; }
            set { SetProperty(ref _boomValveTestErrorText, value); }
        }
        public Brush CenterColor
        {
            get { return _centerColor; }
            set { SetProperty(ref _centerColor, value); }
        }
        public Brush LeftOf1Color
        {
            get { return _leftOf1Color; }
            set { SetProperty(ref _leftOf1Color, value); }
        }
        public Brush LeftOf2Color
        {
            get { return _leftOf2Color; }
            set { SetProperty(ref _leftOf2Color, value); }
        }
        public Brush RightOf3Color
        {
            get { return _rightOf3Color; }
            set { SetProperty(ref _rightOf3Color, value); }
        }
        public Brush RightOf4Color
        {
            get { return _rightOf4Color; }
            set { SetProperty(ref _rightOf4Color, value); }
        }
        public string Valve0Text
        {
            get { return _valve0Text; }
            set { SetProperty(ref _valve0Text, value); }
        }
        public string Valve1Text
        {
            get { return _valve1Text; }
            set { SetProperty(ref _valve1Text, value); }
        }
        public string Valve2Text
        {
            get { return _valve2Text; }
            set { SetProperty(ref _valve2Text, value); }
        }
        public string Valve3Text
        {
            get { return _valve3Text; }
            set { SetProperty(ref _valve3Text, value); }
        }
        public Brush Valve0Color
        {
            get { return _valve0Color; }
            set { SetProperty(ref _valve0Color, value); }
        }
        public Brush Valve1Color
        {
            get { return _valve1Color; }
            set { SetProperty(ref _valve1Color, value); }
        }
        public Brush Valve2Color
        {
            get { return _valve2Color; }
            set { SetProperty(ref _valve2Color, value); }
        }
        public Brush Valve3Color
        {
            get { return _valve3Color; }
            set { SetProperty(ref _valve3Color, value); }
        }
        public Visibility Valve0Visibility
        {
            get { return _valve0Visibility; }
            set { SetProperty(ref _valve0Visibility, value); }
        }
        public Visibility Valve1Visibility
        {
            get { return _valve1Visibility; }
            set { SetProperty(ref _valve1Visibility, value); }
        }
        public Visibility Valve2Visibility
        {
            get { return _valve2Visibility; }
            set { SetProperty(ref _valve2Visibility, value); }
        }
        public Visibility Valve3Visibility
        {
            get { return _valve3Visibility; }
            set { SetProperty(ref _valve3Visibility, value); }
        }
        public Visibility SwathWidthVisibility
        {
            get { return _swathWidthVisibility; }
            set { SetProperty(ref _swathWidthVisibility, value); }
        }
        public string StartStopValveTestText
        {
            get { return _startStopValveTestText; }
            set { SetProperty(ref _startStopValveTestText, value); }
        }
        /// <summary>
        /// Only assigned when the boom device list is non-empty, so with no devices it keeps its
        /// previous value and the list button is hidden.
        /// </summary>
        public string BoomDeviceText
        {
            get { return _boomDeviceText; }
            set { SetProperty(ref _boomDeviceText, value); }
        }
        public Visibility BoomDeviceListVisibility
        {
            get { return _boomDeviceListVisibility; }
            set { SetProperty(ref _boomDeviceListVisibility, value); }
        }
        /// <summary>
        /// Visible while the recent average ground speed is below the configured flying-speed
        /// threshold.
        /// </summary>
        public Visibility StartStopValveTestVisibility
        {
            get { return _startStopValveTestVisibility; }
            set { SetProperty(ref _startStopValveTestVisibility, value); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The subscription comes first so later publications reach this instance. Prism's default
        /// subscription runs UpdateDisplay on the publishing thread. Commands and the fixed centre
        /// colour are set before the first UpdateDisplay, so bindings start from a fully computed
        /// state.
        /// </summary>
        public BoomDispersalViewModel() {
            EventAggregator.GetEvent<ApplicationBoomDispersalViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            // DrawBoom never touches CenterColor, so the centre segment always keeps the default
            // button brush.
            CenterColor = GlobalBrushes.ButtonDefaultBrush;
            UpdateDisplay();
        }
        #endregion

        /// <summary>
        /// Each command shares the same CanExecute gate. BoomDeviceListCommand is generic over
        /// object, but its handler ignores the parameter.
        /// </summary>
        private void IntializeCommands() {
            AutoDispersalCommand = new DelegateCommand(AutoDispersalMethod, SetupsGlobalMethods.CanExecute);
            SwathWidthCommand = new DelegateCommand(ShowSwathWidthInput, SetupsGlobalMethods.CanExecute);
            EdgeOnLeadTimeCommand = new DelegateCommand(ShowEdgeOnLeadTimeInput, SetupsGlobalMethods.CanExecute);
            EdgeOffLeadTimeCommand = new DelegateCommand(ShowEdgeOffLeadTimeInput, SetupsGlobalMethods.CanExecute);
            BoomDeviceListCommand = new DelegateCommand<object>(BoomDeviceListMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Builds the boom choices as a "None" entry followed by every boom description sorted with
        /// the default string comparison. Duplicate descriptions appear once per device. For
        /// example, devices described "Rear" and "Front" give [None, Front, Rear]. The current
        /// selection is passed as description text, and it falls back to "None" when
        /// CurrentBoomIndex is negative.
        /// </summary>
        private void BoomDeviceListMethod (object parameter) {

            ObservableCollection<string> list = new ObservableCollection<string>();

            List<string> tempList = new List<string>();
            foreach (BoomDevice item in MainControlService.DevicesBoomsModel.BoomDeviceList) {
                tempList.Add(item.BoomDescription);
            }
            tempList.Sort();
            // Added after sorting so "None" stays first whatever the descriptions are.
            list.Add(TranslationSource.Instance["Global_Text_None"]);
            foreach (string item in tempList) {
                list.Add(item);
            }

            string currentBoom = TranslationSource.Instance["Global_Text_None"];
            // CurrentBoomIndex indexes the model's unsorted BoomDeviceList, not the sorted dialog
            // list with its extra leading entry, so it is only used here to fetch the description
            // text.
            if (MainControlService.DevicesBoomsModel.CurrentBoomIndex >= 0) {
                currentBoom = MainControlService.DevicesBoomsModel.BoomDeviceList[MainControlService.DevicesBoomsModel.CurrentBoomIndex].BoomDescription;
            }

            ShowSelectionListDialog(E_SelectionListDialogType.Boom, TranslationSource.Instance["Dialog_Title_BoomSelection"], currentBoom, list);

        }

        /// <summary>
        /// Flips the model flag in place, then hands the whole model to
        /// ApplicationBoomDispersalChange with true. If auto dispersal is locked, the next
        /// UpdateDisplay forces the flag back to false through ErrorCheck.
        /// </summary>
        private void AutoDispersalMethod () {
            MainControlService.ApplicationBoomDispersalModel.AutoDispersal = !MainControlService.ApplicationBoomDispersalModel.AutoDispersal;
            MainControlService.ApplicationBoomDispersalChange(MainControlService.ApplicationBoomDispersalModel, true);
        }

        /// <summary>
        /// Seeds the numeric dialog with the liquid swath width from the pattern swath model, not
        /// from the dispersal model. Any new value is applied outside this class.
        /// </summary>
        private void ShowSwathWidthInput() {
            var data = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.LiquidSwathWidth);
            ShowNumericInputDialog(E_NumericDialogType.FlowLiquidSwathWidth, data, -1);
        }

        /// <summary>
        /// Seeds the dialog with the current edge-on lead time. As with the other numeric inputs,
        /// the dialog type tells the caller which setting to update.
        /// </summary>
        private void ShowEdgeOnLeadTimeInput() {
            var data = new NumericDialogInputData(MainControlService.ApplicationBoomDispersalModel.BoomEdgeOnLeadTime);
            ShowNumericInputDialog(E_NumericDialogType.BoomEdgeOnLeadTime, data, -1);
        }

        /// <summary>
        /// Same pattern as the edge-on input, using the edge-off lead time and its own dialog type.
        /// </summary>
        private void ShowEdgeOffLeadTimeInput () {
            var data = new NumericDialogInputData(MainControlService.ApplicationBoomDispersalModel.BoomEdgeOffLeadTime);
            ShowNumericInputDialog(E_NumericDialogType.BoomEdgeOffLeadTime, data, -1);
        }

        /// <summary>
        /// Order matters here. ErrorCheck runs first so every later read of AutoDispersal sees the
        /// corrected flag. The general result text is written before the Swathall branch may
        /// overwrite it. SetUIControlsVisibility runs last because it reads SwathWidthErrorText,
        /// which is set further down this method.
        /// </summary>
        private void UpdateDisplay() {
            ErrorCheck();
            AutoDispersalChecked = MainControlService.ApplicationBoomDispersalModel.AutoDispersal;
            // Shows "On" only when the flag is set and auto dispersal is unlocked. Every other
            // combination shows "Off".
            AutoDispersalText = MainControlService.ApplicationBoomDispersalModel.AutoDispersal && MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked() ? TranslationSource.Instance["Global_Text_AutoDispersal"] + " " + TranslationSource.Instance["Global_Text_On"] : TranslationSource.Instance["Global_Text_AutoDispersal"] + " " + TranslationSource.Instance["Global_Text_Off"];
            SwathWidthDisplay = MainControlService.PatternSwathSwathModel.LiquidSwathWidth.FormattedText();
            EdgeOnLeadTimeDisplay = MainControlService.ApplicationBoomDispersalModel.BoomEdgeOnLeadTime.FormattedText();
            EdgeOffLeadTimeDisplay = MainControlService.ApplicationBoomDispersalModel.BoomEdgeOffLeadTime.FormattedText();

            //Boom Results
            if (MainControlService.BoomControlInputCalculationResult.Status == E_EngineResultStatus.OK) {
                // ResultData is cast to BoomCalculationResults only when the status is OK. On any
                // other status the previous cached result stays.
                BoomCalcResults = (BoomCalculationResults)MainControlService.BoomControlInputCalculationResult.ResultData;
            }
            // Default result text, built from the service's current swath width (called with
            // false), percent flow reduction with a note that trim is not included, and the
            // corrected centerline shift. A Swathall boom replaces it below.
            BoomResultText = MainControlService.GetActualSwathWidth(false).FormattedText() + "\r\n" +
                             MainControlService.GetActualPercentFlowReduction().FormattedText() + " " + TranslationSource.Instance["BoomDisp_Text_TrimNotIncluded"] + "\r\n" +
                             MainControlService.GetSwathCenterlineShiftCorrectedText().FormattedText();

            //Find Boom
            if (MainControlService.DevicesBoomsModel.BoomDeviceList.Count > 0) {
                // A negative CurrentBoomIndex means no boom is selected, so the button shows the
                // "none selected" text. Otherwise the description comes from ActiveBoom().
                if (MainControlService.DevicesBoomsModel.CurrentBoomIndex >= 0) {
                    BoomDeviceText = string.Format(TranslationSource.Instance["BoomDisp_Button_Boom"], MainControlService.DevicesBoomsModel.ActiveBoom().BoomDescription);
                } else {
                    BoomDeviceText = string.Format(TranslationSource.Instance["BoomDisp_Button_Boom"], TranslationSource.Instance["Global_Text_NoneSelected"]);
                }
            }

            // Cleared on every pass so an old invalid-calculation note disappears when the boom is
            // no longer Swathall or the calculation succeeds.
            SwathWidthErrorText = "";
            //Has swathall boom, update results
            if (MainControlService.DevicesBoomsModel.HasBoom() && (MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Swathall)) {
                if (MainControlService.BoomControlInputCalculationResult.Status == E_EngineResultStatus.OK) {
                    BoomCalcResults = (BoomCalculationResults)MainControlService.BoomControlInputCalculationResult.ResultData;
                    // Replaces the general text with the calculation's own totals. A failed
                    // calculation instead clears the text and shows the invalid-calculation note.
                    BoomResultText = BoomCalcResults.FlowReductionPercentTotal.FormattedText() + "\r\n" +
                                     BoomCalcResults.SwathReductionTotal.FormattedText() + "\r\n" +
                                     BoomCalcResults.SwathShift.FormattedText();
                    SwathWidthErrorText = "";
                } else {
                    SwathWidthErrorText = TranslationSource.Instance["BoomDisp_Note_InvalidCalc"];
                    BoomResultText = "";
                }                
                // Notes in priority order: a swath-reduction error from the error engine wins over
                // a non-OK calculation status, and the note is cleared only when neither applies.
                if (MainControlService.ErrorEngineModel.SwathBoomValvesSwathReduction.Error) {
                    BoomValveTestErrorText = TranslationSource.Instance["BoomDisp_Note_ReductionError"];
                } else if (MainControlService.BoomControlInputCalculationResult.Status != E_EngineResultStatus.OK) {
                    BoomValveTestErrorText = TranslationSource.Instance["BoomDisp_Note_ValveNotSet"];
                } else {
                    BoomValveTestErrorText = "";
                }
            }

            //Has swathall boom, update valves
            if (MainControlService.DevicesBoomsModel.HasBoom() &&
                MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Swathall && 
                MainControlService.SwathBoomValveLengthErrorCalculationResult.Status == E_EngineResultStatus.OK &&
                MainControlService.BoomControlInputCalculationResult.Status == E_EngineResultStatus.OK) {
                    // Only reached when both the valve-length error calculation and the
                    // boom-control calculation are OK. In that case BoomCalcResults was just
                    // refreshed above, so the diagram never draws from a stale result. When the
                    // condition fails, the valve slots and segment colours keep their last values.
                    DrawBoom();
            }

            SetUIControlsVisibility();
        }

        /// <summary>
        /// Writes back into the shared model: auto dispersal stays on only if it is unlocked. For
        /// example, a flag of true with auto dispersal locked becomes false. No change event is
        /// published here, so the coerced value reaches others only through the model object
        /// itself.
        /// </summary>
        private void ErrorCheck() {
            MainControlService.ApplicationBoomDispersalModel.AutoDispersal = MainControlService.ApplicationBoomDispersalModel.AutoDispersal && MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked();
        }

        /// <summary>
        /// Recomputed from scratch on every refresh. The valve test is shown only for a Swathall
        /// boom with no swath-reduction error and an OK calculation, while its error note is shown
        /// for any Swathall boom.
        /// </summary>
        private void SetUIControlsVisibility() {
            DispersalSettingsVisibility = MainControlService.ApplicationBoomDispersalModel.AutoDispersal && MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked() ? Visibility.Visible : Visibility.Collapsed;
            AutoDispersalVisibility = MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked() ? Visibility.Visible : Visibility.Collapsed;
            SwathWidthErrorVisibility = SwathWidthErrorText != "" ? Visibility.Visible : Visibility.Collapsed;
            BoomValveTestVisibility = MainControlService.DevicesBoomsModel.HasBoom() && (MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Swathall) && !MainControlService.ErrorEngineModel.SwathBoomValvesSwathReduction.Error && MainControlService.BoomControlInputCalculationResult.Status == E_EngineResultStatus.OK ? Visibility.Visible : Visibility.Collapsed;
            BoomValveTestErrorVisibility = MainControlService.DevicesBoomsModel.HasBoom() && (MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Swathall) ? Visibility.Visible : Visibility.Collapsed;
            // Compares the UserValue of both quantities. For example, an average of 3 against a
            // threshold of 10 gives Visible, and an average equal to the threshold gives
            // Collapsed.
            StartStopValveTestVisibility = MainControlService.CurrentStatus.TrackingData.RecentGroundSpeedAverage(ConfigManagerService.TrackingInput).UserValue < MainControlService.AdvancedSettingsModel.FlyingSpeedThreshold.UserValue ? Visibility.Visible : Visibility.Collapsed;
            SwathWidthVisibility = Visibility.Visible;
            // The boom list button appears only when at least one boom device exists, the same
            // condition that governs BoomDeviceText.
            BoomDeviceListVisibility = MainControlService.DevicesBoomsModel.BoomDeviceList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Maps the active boom's valve profiles onto the four slots, using cut-off direction to
        /// choose the left slots (0, 1) or the right slots (2, 3). An outer segment (LeftOf1 or
        /// RightOf4) stays coloured only when every valve on its side up to it is open, and
        /// otherwise it turns gray. A side with no valve keeps the default brush. Valve counts
        /// outside 1 to 4 leave the diagram as it was.
        /// </summary>
        private void DrawBoom() {

            switch (MainControlService.DevicesBoomsModel.ActiveBoom().BoomValveProfileList.Count) {
                // A single valve uses the inner slot on its side (1 for Left, 2 for Right), and
                // both segments on that side follow its state. A direction that is neither Left
                // nor Right changes nothing.
                case 1:
                    if (MainControlService.DevicesBoomsModel.ActiveBoom().BoomValveProfileList[0].CutsOffDirection == E_BoomValveCutsOff.Left) {
                        Valve0Visibility = Visibility.Collapsed;
                        Valve1Visibility = Visibility.Visible;
                        Valve1Color = GetValveColor(0);
                        Valve1Text = "1";
                        Valve2Visibility = Visibility.Collapsed;
                        Valve3Visibility = Visibility.Collapsed;
                        LeftOf1Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                        LeftOf2Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                        RightOf3Color = GlobalBrushes.ButtonDefaultBrush;
                        RightOf4Color = GlobalBrushes.ButtonDefaultBrush;
                    } else if (MainControlService.DevicesBoomsModel.ActiveBoom().BoomValveProfileList[0].CutsOffDirection == E_BoomValveCutsOff.Right) {
                        Valve0Visibility = Visibility.Collapsed;
                        Valve1Visibility = Visibility.Collapsed;
                        Valve2Visibility = Visibility.Visible;
                        Valve2Color = GetValveColor(0);
                        Valve2Text = "1";
                        Valve3Visibility = Visibility.Collapsed;
                        LeftOf1Color = GlobalBrushes.ButtonDefaultBrush;
                        LeftOf2Color = GlobalBrushes.ButtonDefaultBrush;
                        RightOf3Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                        RightOf4Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                    }
                    break;
                // With two valves the first valve's direction is always checked, but the second's
                // is checked only when the first cuts off Left. A non-Left first valve puts both
                // valves on the right.
                case 2:
                    if (MainControlService.DevicesBoomsModel.ActiveBoom().BoomValveProfileList[0].CutsOffDirection == E_BoomValveCutsOff.Left) {
                        if (MainControlService.DevicesBoomsModel.ActiveBoom().BoomValveProfileList[1].CutsOffDirection == E_BoomValveCutsOff.Left) {
                            Valve0Visibility = Visibility.Visible;
                            Valve0Color = GetValveColor(0);
                            Valve0Text = "1";
                            Valve1Visibility = Visibility.Visible;
                            Valve1Color = GetValveColor(1);
                            Valve1Text = "2";
                            Valve2Visibility = Visibility.Collapsed;
                            Valve3Visibility = Visibility.Collapsed;
                            // Both valves are on the left. The outer segment needs both valves
                            // open, and the inner segment follows valve 1. For example, valve 0
                            // closed and valve 1 open gives LeftOf1 gray and LeftOf2 default.
                            LeftOf1Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open && BoomCalcResults.ValveStateList[1] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                            LeftOf2Color = BoomCalcResults.ValveStateList[1] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                            RightOf3Color = GlobalBrushes.ButtonDefaultBrush;
                            RightOf4Color = GlobalBrushes.ButtonDefaultBrush;
                        } else {
                            // The valves are split between sides, each in its outer slot (0 and
                            // 3). Only the outer segment on each side follows a valve, and both
                            // inner segments stay default.
                            Valve0Visibility = Visibility.Visible;
                            Valve0Color = GetValveColor(0);
                            Valve0Text = "1";
                            Valve1Visibility = Visibility.Collapsed;
                            Valve2Visibility = Visibility.Collapsed;
                            Valve3Visibility = Visibility.Visible;
                            Valve3Color = GetValveColor(1);
                            Valve3Text = "2";
                            LeftOf1Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                            LeftOf2Color = GlobalBrushes.ButtonDefaultBrush;
                            RightOf3Color = GlobalBrushes.ButtonDefaultBrush;
                            RightOf4Color = BoomCalcResults.ValveStateList[1] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                        }
                    } else {
                        // Both valves are on the right in slots 2 and 3. RightOf3 follows valve 0,
                        // and RightOf4 needs both valves open.
                        Valve0Visibility = Visibility.Collapsed;
                        Valve1Visibility = Visibility.Collapsed;
                        Valve2Visibility = Visibility.Visible;
                        Valve2Color = GetValveColor(0);
                        Valve2Text = "1";
                        Valve3Visibility = Visibility.Visible;
                        Valve3Color = GetValveColor(1);
                        Valve3Text = "2";
                        LeftOf1Color = GlobalBrushes.ButtonDefaultBrush;
                        LeftOf2Color = GlobalBrushes.ButtonDefaultBrush;
                        RightOf3Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                        RightOf4Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open && BoomCalcResults.ValveStateList[1] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                    }
                    break;
                // With three valves only the middle valve's direction is checked. If it cuts off
                // Left, valves 0 and 1 fill the left side and valve 2 takes the outer right slot.
                // Otherwise valve 0 takes the outer left slot and valves 1 and 2 fill the right
                // side.
                case 3:
                    if (MainControlService.DevicesBoomsModel.ActiveBoom().BoomValveProfileList[1].CutsOffDirection == E_BoomValveCutsOff.Left) {
                        Valve0Visibility = Visibility.Visible;
                        Valve0Color = GetValveColor(0);
                        Valve0Text = "1";
                        Valve1Visibility = Visibility.Visible;
                        Valve1Color = GetValveColor(1);
                        Valve1Text = "2";
                        Valve2Visibility = Visibility.Collapsed;
                        Valve3Visibility = Visibility.Visible;
                        Valve3Color = GetValveColor(2);
                        Valve3Text = "3";
                        LeftOf1Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open && BoomCalcResults.ValveStateList[1] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                        LeftOf2Color = BoomCalcResults.ValveStateList[1] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                        RightOf3Color = GlobalBrushes.ButtonDefaultBrush;
                        RightOf4Color = BoomCalcResults.ValveStateList[2] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                    } else {
                        Valve0Visibility = Visibility.Visible;
                        Valve0Color = GetValveColor(0);
                        Valve0Text = "1";
                        Valve1Visibility = Visibility.Collapsed;
                        Valve2Visibility = Visibility.Visible;
                        Valve2Color = GetValveColor(1);
                        Valve2Text = "2";
                        Valve3Visibility = Visibility.Visible;
                        Valve3Color = GetValveColor(2);
                        Valve3Text = "3";
                        LeftOf1Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                        LeftOf2Color = GlobalBrushes.ButtonDefaultBrush;
                        RightOf3Color = BoomCalcResults.ValveStateList[1] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                        RightOf4Color = BoomCalcResults.ValveStateList[1] == E_BoomValveState.Open && BoomCalcResults.ValveStateList[2] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                    }
                    break;
                // Four valves always fill the slots in list order, with valves 0 and 1 on the left
                // and 2 and 3 on the right, and no direction is checked. Each outer segment needs
                // both valves on its side open.
                case 4:
                    Valve0Visibility = Visibility.Visible;
                    Valve0Color = GetValveColor(0);
                    Valve0Text = "1";
                    Valve1Visibility = Visibility.Visible;
                    Valve1Color = GetValveColor(1);
                    Valve1Text = "2";
                    Valve2Visibility = Visibility.Visible;
                    Valve2Color = GetValveColor(2);
                    Valve2Text = "3";
                    Valve3Visibility = Visibility.Visible;
                    Valve3Color = GetValveColor(3);
                    Valve3Text = "4";
                    LeftOf1Color = BoomCalcResults.ValveStateList[0] == E_BoomValveState.Open && BoomCalcResults.ValveStateList[1] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                    LeftOf2Color = BoomCalcResults.ValveStateList[1] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                    RightOf3Color = BoomCalcResults.ValveStateList[2] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                    RightOf4Color = BoomCalcResults.ValveStateList[2] == E_BoomValveState.Open && BoomCalcResults.ValveStateList[3] == E_BoomValveState.Open ? GlobalBrushes.ButtonDefaultBrush : GlobalBrushes.Gray;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Red for any state other than Open, otherwise the selected-button brush. The index is
        /// used directly into ValveStateList, so the list must have an entry for every valve
        /// profile that DrawBoom draws.
        /// </summary>
        private Brush GetValveColor(int index) {
            if (BoomCalcResults.ValveStateList[index] != E_BoomValveState.Open) {
                return GlobalBrushes.Red;
            }
            return GlobalBrushes.ButtonSelectedBrush;
        }

        /// <summary>
        /// Pairs a button number with a valve state. ButtonNumber starts at -1 until it is
        /// assigned.
        /// </summary>
        private class ButtonValveConnection {
            public int ButtonNumber = -1;
            public E_BoomValveState ValveState;
        }
    }
}
