/*
 * Presents the dry-gate flow-control settings page. It reads the shared MainControlService models
 * and turns their values into translated display strings, brushes and Visibility flags. It also
 * exposes commands that open dialogs for changing those values. UpdateDisplay is the single
 * refresh path: it runs once at construction and again whenever
 * ApplicationFlowControlDryGateViewUpdateEvent is published, refreshing the connection status
 * first, then the visibility flags, then the texts for whichever controller and control mode are
 * active. The command methods gather the current value and the allowed choices and hand them to
 * the inherited dialog helpers; apart from the two reset commands, which flag status changes, none
 * of them writes a model here.
 */
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /*******************************************************************/
    /******                  Falcon_FlowControlDryGate            ******/
    /*******************************************************************/
    #region Falcon_FlowControlDryGate

    internal class FlowControlDryGateViewModel : CustomViewModelBase // CustomViewModelBase
    {
        #region Constructor

        /// <summary>
        /// The subscription is made before the first refresh so later view-update events reach
        /// UpdateDisplay. IntializeCommands fills the command properties, which stay null until it
        /// runs. The closing UpdateDisplay call fills every bound property from the current models,
        /// so the page does not start with null texts or the default Visibility value, which is
        /// Visible.
        /// </summary>
        public FlowControlDryGateViewModel()
        {
            EventAggregator.GetEvent<ApplicationFlowControlDryGateViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each property below pairs a backing field with SetProperty. Any writes to them in this
        /// class happen in UpdateDisplay or in the two helpers it calls, so the view only reads
        /// them.
        /// </summary>
        private string _flowControlModeText;
        public string FlowControlModeText
        {
            get => _flowControlModeText;
            set => SetProperty(ref _flowControlModeText, value);
        }

        private string _flowControlTypeBtnText;
        public string FlowControlTypeBtnText
        {
            get => _flowControlTypeBtnText;
            set => SetProperty(ref _flowControlTypeBtnText, value);
        }
        private Visibility _flowControllerVisibility;
        public Visibility FlowControllerVisibility
        {
            get => _flowControllerVisibility;
            set => SetProperty(ref _flowControllerVisibility, value);
        }
        private string _flowControllerBtnText;
        public string FlowControllerBtnText
        {
            get => _flowControllerBtnText;
            set => SetProperty(ref _flowControllerBtnText, value);
        }
        /// <summary>
        /// Set by UpdateFlowControlStatus only for the IntelliFlow and AirRepairGate controllers;
        /// with controller None it keeps whatever text the previous refresh left.
        /// </summary>
        private string _connectedDeviceText;
        public string ConnectedDeviceText
        {
            get => _connectedDeviceText;
            set => SetProperty(ref _connectedDeviceText, value);
        }
        private Visibility _controllerInfoVisibility;
        public Visibility ControllerInfoVisibility
        {
            get => _controllerInfoVisibility;
            set => SetProperty(ref _controllerInfoVisibility, value);
        }
        /// <summary>
        /// Initialised to an empty string because UpdateFlowControlStatus writes it only for the
        /// IntelliFlow and AirRepairGate cases; with controller None on the first refresh it would
        /// otherwise stay null.
        /// </summary>
        private string _ControllerInfoText = "";
        public string ControllerInfoText
        {
            get => _ControllerInfoText;
            set => SetProperty(ref _ControllerInfoText, value);
        }
        private Visibility _controllerActionsVisibility;
        public Visibility ControllerActionsVisibility
        {
            get => _controllerActionsVisibility;
            set => SetProperty(ref _controllerActionsVisibility, value);
        }
        private Visibility _singleProfileVisibility;
        public Visibility SingleProfileVisibility
        {
            get => _singleProfileVisibility;
            set => SetProperty(ref _singleProfileVisibility, value);
        }
        private string _totalArea;
        public string TotalArea
        {
            get => _totalArea;
            set => SetProperty(ref _totalArea, value);
        }
        private string _totalTime;
        public string TotalTime
        {
            get => _totalTime;
            set => SetProperty(ref _totalTime, value);
        }

        private string _falconGateBoomStateText;
        public string FalconGateBoomStateText
        {
            get => _falconGateBoomStateText;
            set => SetProperty(ref _falconGateBoomStateText, value);
        }

        /// <summary>
        /// Green while CurrentStatus.FalconGateBoomFlowing is true and dark gray otherwise; it is
        /// paired with FalconGateBoomStateText, and both are shown only when no flow controller is
        /// selected.
        /// </summary>
        private Brush _falconGateBoomStateColor;
        public Brush FalconGateBoomStateColor
        {
            get => _falconGateBoomStateColor;
            set => SetProperty(ref _falconGateBoomStateColor, value);
        }

        private Visibility _falconGateBoomStateVisibility;
        public Visibility FalconGateBoomStateVisibility
        {
            get => _falconGateBoomStateVisibility;
            set => SetProperty(ref _falconGateBoomStateVisibility, value);
        }

        private string _flowControlGateBoomStateText;
        public string FlowControlGateBoomStateText
        {
            get => _flowControlGateBoomStateText;
            set => SetProperty(ref _flowControlGateBoomStateText, value);
        }

        private Brush _flowControlGateBoomStateColor;
        public Brush FlowControlGateBoomStateColor
        {
            get => _flowControlGateBoomStateColor;
            set => SetProperty(ref _flowControlGateBoomStateColor, value);
        }

        private string _flowModeText;
        public string FlowModeText
        {
            get => _flowModeText;
            set => SetProperty(ref _flowModeText, value);
        }

        /// <summary>
        /// Written only in the IntelliFlow/Manual branch from LevelsOpeningThirtySeconds, the same
        /// model value that preselects the entry in the LevelsOpeningCommand dialog.
        /// </summary>
        private string _levelsOpeningText;
        public string LevelsOpeningText
        {
            get => _levelsOpeningText;
            set => SetProperty(ref _levelsOpeningText, value);
        }

        private Visibility _levelsOnlyVisiblity;
        public Visibility LevelsOnlyVisiblity
        {
            get => _levelsOnlyVisiblity;
            set => SetProperty(ref _levelsOnlyVisiblity, value);
        }

        private string _singleProductText;
        public string SingleProductText
        {
            get => _singleProductText;
            set => SetProperty(ref _singleProductText, value);
        }
        private string _singleProfileText;
        public string SingleProfileText
        {
            get => _singleProfileText;
            set => SetProperty(ref _singleProfileText, value);
        }
        private string _applicationRateText;
        public string ApplicationRateText
        {
            get => _applicationRateText;
            set => SetProperty(ref _applicationRateText, value);
        }
        private string _swathWidthText;
        public string SwathWidthText
        {
            get => _swathWidthText;
            set => SetProperty(ref _swathWidthText, value);
        }

        /// <summary>
        /// The three gate-open properties all come from the active single-profile product's
        /// GateLevel. One is the full labelled text, and the other two hold its whole-number part
        /// and its fractional part as separate strings.
        /// </summary>
        private string _gateOpenText;
        public string GateOpenText
        {
            get => _gateOpenText;
            set => SetProperty(ref _gateOpenText, value);
        }
        private string _gateOpenInchesText;
        public string GateOpenInchesText
        {
            get => _gateOpenInchesText;
            set => SetProperty(ref _gateOpenInchesText, value);
        }
        private string _gateOpenFractionText;
        public string GateOpenFractionText
        {
            get => _gateOpenFractionText;
            set => SetProperty(ref _gateOpenFractionText, value);
        }
        private string _baseSpeedText;
        public string BaseSpeedText
        {
            get => _baseSpeedText;
            set => SetProperty(ref _baseSpeedText, value);
        }
        private string _everySpeedText;
        public string EverySpeedText
        {
            get => _everySpeedText;
            set => SetProperty(ref _everySpeedText, value);
        }

        private string _gateOnTimeText;
        public string GateOnTimeText
        {
            get => _gateOnTimeText;
            set => SetProperty(ref _gateOnTimeText, value);
        }

        private string _gateOffTimeText;
        public string GateOffTimeText
        {
            get => _gateOffTimeText;
            set => SetProperty(ref _gateOffTimeText, value);
        }

        private string _gateSizeText;
        public string GateSizeText
        {
            get => _gateSizeText;
            set => SetProperty(ref _gateSizeText, value);
        }

        private string _spreaderText;
        public string SpreaderText
        {
            get => _spreaderText;
            set => SetProperty(ref _spreaderText, value);
        }
        private Visibility _controllerIntelliFlowVisibility;
        public Visibility ControllerIntelliFlowVisibility
        {
            get => _controllerIntelliFlowVisibility;
            set => SetProperty(ref _controllerIntelliFlowVisibility, value);
        }
        private Visibility _controllerARGateVisibility;
        public Visibility ControllerARGateVisibility
        {
            get => _controllerARGateVisibility;
            set => SetProperty(ref _controllerARGateVisibility, value);
        }
        private Visibility _aRVariableRateVisibility;
        public Visibility ARVariableRateVisibility
        {
            get => _aRVariableRateVisibility;
            set => SetProperty(ref _aRVariableRateVisibility, value);
        }
        private Visibility _controllerNoneVisibility;
        public Visibility ControllerNoneVisibility
        {
            get => _controllerNoneVisibility;
            set => SetProperty(ref _controllerNoneVisibility, value);
        }
        private string _estimatedDryFlowRateText;
        public string EstimatedDryFlowRateText
        {
            get => _estimatedDryFlowRateText;
            set => SetProperty(ref _estimatedDryFlowRateText, value);
        }
        /// <summary>
        /// Multi-line text built with CR-LF line breaks and tabs, listing each FDG rate level; it
        /// is rebuilt from scratch on each refresh in the AirRepairGate/FDG case and left alone
        /// otherwise.
        /// </summary>
        private string _aRVariableRateText;
        public string ARVariableRateText
        {
            get => _aRVariableRateText;
            set => SetProperty(ref _aRVariableRateText, value);
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each command is assigned once in IntializeCommands; the private setters keep the view
        /// from replacing them.
        /// </summary>
        public ICommand FlowControlModeCommand { get; private set; }
        public ICommand FlowControlTypeCommand { get; private set; }
        public ICommand FlowControllerCommand { get; private set; }
        public ICommand FlowModeCommand { get; private set; }
        public ICommand ResetTotalAreaCommand { get; private set; }
        public ICommand ResetTotalTimeCommand { get; private set; }
        public ICommand LevelsOpeningCommand { get; private set; }
        public ICommand BaseSpeedCommand { get; private set; }
        public ICommand EverySpeedCommand { get; private set; }
        public ICommand ApplicationRateCommand { get; private set; }
        public ICommand EstimatedDryFlowRateCommand { get; private set; }
        public ICommand SingleProductCommand { get; private set; }

        #endregion

        #region Command Methods

        /// <summary>
        /// All twelve commands share SetupsGlobalMethods.CanExecute as their can-execute predicate,
        /// so that one check enables or disables every command on the page together.
        /// </summary>
        private void IntializeCommands()
        {
            FlowControlModeCommand = new DelegateCommand(FlowControlModeMethod, SetupsGlobalMethods.CanExecute);
            FlowControlTypeCommand = new DelegateCommand(FlowControlTypeMethod, SetupsGlobalMethods.CanExecute);
            FlowControllerCommand = new DelegateCommand(FlowControllerMethod, SetupsGlobalMethods.CanExecute);
            FlowModeCommand = new DelegateCommand(FlowModeMethod, SetupsGlobalMethods.CanExecute);
            LevelsOpeningCommand = new DelegateCommand(LevelsOpeningMethod, SetupsGlobalMethods.CanExecute);
            BaseSpeedCommand = new DelegateCommand(BaseSpeedMethod, SetupsGlobalMethods.CanExecute);
            EverySpeedCommand = new DelegateCommand(EverySpeedMethod, SetupsGlobalMethods.CanExecute);
            ApplicationRateCommand = new DelegateCommand(ApplicationRateMethod, SetupsGlobalMethods.CanExecute);
            SingleProductCommand = new DelegateCommand(SingleProductMethod, SetupsGlobalMethods.CanExecute);
            EstimatedDryFlowRateCommand = new DelegateCommand(EstimatedDryFlowRateMethod, SetupsGlobalMethods.CanExecute);
            ResetTotalAreaCommand = new DelegateCommand(ResetTotalAreaMethod, SetupsGlobalMethods.CanExecute);
            ResetTotalTimeCommand = new DelegateCommand(ResetTotalTimeMethod, SetupsGlobalMethods.CanExecute);

        }

        /// <summary>
        /// Does not clear TotalArea directly. It flags ResetTotalDryGateArea as a status change,
        /// and the shown total changes only when a later UpdateDisplay reads
        /// RetentionItemsModel.TotalAreaDryGate again.
        /// </summary>
        private void ResetTotalAreaMethod()
        {
            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryGateArea.SetStatusChange();
        }

        /// <summary>
        /// Same pattern as the area reset. TotalTime on screen is refreshed from
        /// RetentionItemsModel.TotalTimeDryGate only by a later UpdateDisplay.
        /// </summary>
        private void ResetTotalTimeMethod()
        {
            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryGateTime.SetStatusChange();
        }

        /// <summary>
        /// The numeric-dialog commands share one pattern. Each wraps the model's current value in
        /// NumericDialogInputData and opens the dialog with a type tag naming the setting being
        /// edited. Every call in this class passes -1 as the last argument.
        /// </summary>
        private void EstimatedDryFlowRateMethod()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.EstimatedFlowRateDry);
            ShowNumericInputDialog(E_NumericDialogType.EstimatedFlowRateDryGate, data, -1);
        }

        /// <summary>
        /// Seeds the dialog with the model-level BaseSpeed, which BaseSpeedText shows only in
        /// Manual mode; in SingleProfile mode that text comes from the active product instead.
        /// </summary>
        private void BaseSpeedMethod()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.BaseSpeed);
            ShowNumericInputDialog(E_NumericDialogType.FlowDryGateLevelsBaseSpeed, data, -1);
        }

        /// <summary>
        /// Like BaseSpeedMethod, this edits the model-level EverySpeed, which EverySpeedText
        /// reflects only in Manual mode.
        /// </summary>
        private void EverySpeedMethod()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.EverySpeed);
            ShowNumericInputDialog(E_NumericDialogType.EverySpeedDryGate, data, -1);
        }
        /// <summary>
        /// Seeds the dialog with TargetApplicationRateDryGate, the value ApplicationRateText shows
        /// in Manual mode; SingleProfile mode displays the active product's rate instead.
        /// </summary>
        private void ApplicationRateMethod()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate);
            ShowNumericInputDialog(E_NumericDialogType.FlowDryGateTargetApplicationRate, data, -1);
        }

        /// <summary>
        /// Lists every product of the profile at CurrentProductProfileIndex as name followed by
        /// rate and swath in brackets, so a product Seed with rate text R and swath text S becomes
        /// "Seed [R S]". The preselection uses the same format, so the dialog can match the active
        /// product by its text. When the active profile's CurrentProductIndex is negative, the
        /// preselection stays an empty string. Products that share name, rate and swath produce
        /// identical entries.
        /// </summary>
        private void SingleProductMethod()
        {
            // ml is filled and sorted first, with the default string comparer, because
            // ObservableCollection has no Sort; the sorted strings are then copied into
            // currentList in that order.
            ObservableCollection<string> currentList = new ObservableCollection<string>();

            List<string> ml = new List<string>();

            foreach (DryProduct p in MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex].DryProductList)
            {
                ml.Add($"{p.Product} [{p.ApplicationRate.FormattedValueText()} {p.SwathWidth.FormattedValueText()}]");
            }
            ml.Sort();
            foreach (string s in ml)
            {
                currentList.Add(s);
            }

            string currentString = "";

            if (MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex >= 0)
            {
                currentString = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Product + $" [{MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().ApplicationRate.FormattedValueText()} {MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().SwathWidth.FormattedValueText()}]";
            }

            ShowSelectionListDialog(E_SelectionListDialogType.DryProduct, TranslationSource.Instance["Dialog_Title_DryProduct"], currentString, currentList);
        }

        /// <summary>
        /// Offers only the flow modes whose visibility flags are set, and DryMetered additionally
        /// needs the FalconPro unlock. The preselected entry is always DryGate, matching the fixed
        /// FlowControlModeText in UpdateDisplay. If no flag is set, the dialog receives an empty
        /// list.
        /// </summary>
        private void FlowControlModeMethod()
        {
            List<string> sl = new List<string>();
            if (MainControlService.AdvancedVisibilityModel.ControlModeDryGate)
            {
                sl.Add(E_FlowMode.DryGate.ToName(false));
            }
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryMetered)
            {
                sl.Add(E_FlowMode.DryMetered.ToName(false));
            }
            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquid)
            {
                sl.Add(E_FlowMode.Liquid.ToName(false));
            }
            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual)
            {
                sl.Add(E_FlowMode.LiquidDual.ToName(false));
            }
            ObservableCollection<string> ml = sl.ConvertToObservableCollection(true);
            string currentString = E_FlowMode.DryGate.ToName(false);

            ShowSelectionDialog(E_SelectionDialogType.FlowControlMode, TranslationSource.Instance["Dialog_Title_ApplicationMode"], currentString, ml, -1, 3, true);
        }

        /// <summary>
        /// Aircraft and ElectricCart are always offered, and FDG only when prescription maps are
        /// unlocked. None is added after the conversion to an ObservableCollection, so it is always
        /// the last entry. The preselection is the model's FlowTypeDryGate.
        /// </summary>
        private void FlowControlTypeMethod()
        {
            List<string> sl = new List<string>();
            sl.Add(E_FlowType.Aircraft.ToName(false));
            sl.Add(E_FlowType.ElectricCart.ToName(false));

            if (MainControlService.AdvancedUnlocksModel.PrescriptionMapsUnlocked())
            {
                sl.Add(E_FlowType.FDG.ToName(false));
            }

            ObservableCollection<string> ml = sl.ConvertToObservableCollection(true);

            ml.Add(E_FlowType.None.ToName(false));

            string currentString = MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate.ToName(false);

            ShowSelectionDialog(E_SelectionDialogType.FlowControlTypeDryGate, TranslationSource.Instance["Dialog_Title_ApplicationType"], currentString, ml, -1, 3, true);
        }

        /// <summary>
        /// Manual and SingleProfile are both added under the same ControllerIntelliFlow flag, so
        /// the dialog gets both entries or, when that flag is false, an empty list. The
        /// preselection is the model's current DryGateControl.
        /// </summary>
        private void FlowModeMethod()
        {
            List<string> sl = new List<string>();
            if (MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow)
            {
                sl.Add(E_DryGateControl.Manual.ToName(false));
            }
            if (MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow)
            {
                sl.Add(E_DryGateControl.SingleProfile.ToName(false));
            }
            ObservableCollection<string> ml = sl.ConvertToObservableCollection(true);

            string currentString = MainControlService.ApplicationFlowControlDryGateModel.DryGateControl.ToName(false);

            ShowSelectionDialog(E_SelectionDialogType.FlowControlDryGateControlMode, TranslationSource.Instance["Dialog_Title_DryGateMode"], currentString, ml, -1, 3, true);
        }

        /// <summary>
        /// Builds a five-tab picker with headings 0" to 4". Tab k holds the even values from 32k up
        /// to 32k+30, sixteen entries per tab, so tab 0 covers 0 to 30 and tab 4 covers 128 to 158;
        /// the value 34 is the second entry of the 1" tab. The preselection is
        /// LevelsOpeningThirtySeconds formatted with the same converter, so it is matched against
        /// the entries by text.
        /// </summary>
        private void LevelsOpeningMethod()
        {
            ObservableCollection<ObservableCollection<string>> combos = new ObservableCollection<ObservableCollection<string>>();
            ObservableCollection<string> headings = new ObservableCollection<string>();
            headings.Add(@"0""");
            headings.Add(@"1""");
            headings.Add(@"2""");
            headings.Add(@"3""");
            headings.Add(@"4""");

            // The five empty collections must exist before the indexed assignments below. Setting
            // combos[k] on an ObservableCollection replaces an existing item and throws for an
            // index past the end.
            for (int i = 0; i < 5; i++)
            {
                combos.Add(new ObservableCollection<string>());
            }

            List<string> l = new List<string>();
            for (int i = 0; i < 32; i += 2)
            {
                l.Add(FractionalConversionClass.ThirtySecondValueToString(i));
            }
            combos[0] = l.ConvertToObservableCollection(false);
            l = new List<string>();
            for (int i = 32; i < 64; i += 2)
            {
                l.Add(FractionalConversionClass.ThirtySecondValueToString(i));
            }
            combos[1] = l.ConvertToObservableCollection(false);
            l = new List<string>();
            for (int i = 64; i < 96; i += 2)
            {
                l.Add(FractionalConversionClass.ThirtySecondValueToString(i));
            }
            combos[2] = l.ConvertToObservableCollection(false);
            l = new List<string>();
            for (int i = 96; i < 128; i += 2)
            {
                l.Add(FractionalConversionClass.ThirtySecondValueToString(i));
            }
            combos[3] = l.ConvertToObservableCollection(false);
            l = new List<string>();
            for (int i = 128; i < 160; i += 2)
            {
                l.Add(FractionalConversionClass.ThirtySecondValueToString(i));
            }
            combos[4] = l.ConvertToObservableCollection(false);

            string currentString = FractionalConversionClass.ThirtySecondValueToString(MainControlService.ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds);

            ShowSelectionTabDialog(E_SelectionTabDialogType.GateSingleOpen, TranslationSource.Instance["Dialog_Title_GateLevel"], currentString, combos, headings);

        }

        /// <summary>
        /// IntelliFlow needs the FalconPro unlock and its visibility flag. AirRepairGate needs
        /// FalconPro, the AirRepairGate unlock, and a firmware check:
        /// FalconuPStatus.FirmwareVersionInfo compared with entry 2 of
        /// Falcon_uPFirmware.VersionInfoList must return zero or more. None is appended after the
        /// conversion, so it is always offered and always last, even when neither controller
        /// qualifies.
        /// </summary>
        private void FlowControllerMethod()
        {
            List<string> sl = new List<string>();

            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow)
            {
                sl.Add(E_FlowController.IntelliFlow.ToName(false));
            }
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedUnlocksModel.AirRepairGate && MainControlService.CurrentStatus.FalconuPStatus.FirmwareVersionInfo.Compare(MainControlService.VersionData.Falcon_uPFirmware.VersionInfoList[2]) >= 0)
            {
                sl.Add(E_FlowController.AirRepairGate.ToName(false));
            }
            ObservableCollection<string> ml = sl.ConvertToObservableCollection(true);
            ml.Add(E_FlowController.None.ToName(false));
            string currentString = MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate.ToName(false);

            ShowSelectionDialog(E_SelectionDialogType.FlowControllerDryGate, TranslationSource.Instance["Dialog_Title_DryGateController"], currentString, ml, -1, 3, true);
        }
        #endregion

        #region Methods

        /// <summary>
        /// The switch writes only the properties of the active controller and, for IntelliFlow, of
        /// the active control mode. Properties of the other branches keep their last values, and
        /// the flags from SetUIControlsVisibility decide which of them the view shows. For example,
        /// with IntelliFlow and SingleProfile, the Manual-only LevelsOpeningText is left as it was
        /// while LevelsOnlyVisiblity is Collapsed.
        /// </summary>
        private void UpdateDisplay()
        {
            ErrorCheck();
            UpdateFlowControlStatus();

            SetUIControlsVisibility();

            // The mode text is fixed to DryGate rather than read from a model, in step with the
            // preselection used by FlowControlModeMethod.
            FlowControlModeText = TranslationSource.Instance["FlowControl_Text_FlowMode"] + ": " + E_FlowMode.DryGate.ToName(false);
            FlowControlTypeBtnText = TranslationSource.Instance["FlowControl_Text_FlowType"] + ": " + MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate.ToName(false);
            FlowControllerBtnText = TranslationSource.Instance["FlowControl_Text_Controller"] + ": " + MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate.ToName(false);

            FlowModeText = TranslationSource.Instance["FlowControl_Text_ControlMode"] + ": " + MainControlService.ApplicationFlowControlDryGateModel.DryGateControl.ToName(false);

            TotalArea = MainControlService.RetentionItemsModel.TotalAreaDryGate.FormattedText();
            TotalTime = MainControlService.RetentionItemsModel.TotalTimeDryGate.FormattedText();

            // The dispersal sensor text and its brush both follow FalconGateBoomFlowing, but the
            // line is Visible only when FlowControllerDryGate is None.
            FalconGateBoomStateText = MainControlService.CurrentStatus.FalconGateBoomFlowing ? TranslationSource.Instance["FlowControl_Text_DispSensor"] + ": " + TranslationSource.Instance["FlowControl_Text_Flowing"] : TranslationSource.Instance["FlowControl_Text_DispSensor"] + ": " + TranslationSource.Instance["FlowControl_Text_NoFlow"];
            FalconGateBoomStateColor = MainControlService.CurrentStatus.FalconGateBoomFlowing ? GlobalBrushes.Green : GlobalBrushes.DarkGray;
            FalconGateBoomStateVisibility = MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.None ? Visibility.Visible : Visibility.Collapsed;

            switch (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate)
            {
                case E_FlowController.IntelliFlow:
                    // A DryGateControl value other than Manual or SingleProfile matches no case
                    // here and leaves every IntelliFlow text unchanged.
                    switch (MainControlService.ApplicationFlowControlDryGateModel.DryGateControl)
                    {
                        // Rate, base level and both speeds come from
                        // ApplicationFlowControlDryGateModel, the same values the numeric and
                        // level dialogs are seeded with. The swath comes from
                        // PatternSwathSwathModel and the lead times from
                        // ApplicationGateDispersalModel.
                        case E_DryGateControl.Manual:
                            {
                                ApplicationRateText = MainControlService.ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.FormattedText();
                                SwathWidthText = MainControlService.PatternSwathSwathModel.DryGateSwathWidth.FormattedText();
                                LevelsOpeningText = TranslationSource.Instance["FlowControl_Text_BaseLevel"] + ": " + FractionalConversionClass.ThirtySecondValueToString(MainControlService.ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds);
                                BaseSpeedText = MainControlService.ApplicationFlowControlDryGateModel.BaseSpeed.FormattedText();
                                EverySpeedText = MainControlService.ApplicationFlowControlDryGateModel.EverySpeed.FormattedText();

                                GateOnTimeText = MainControlService.ApplicationGateDispersalModel.GateEdgeOnLeadTime.FormattedText();
                                GateOffTimeText = MainControlService.ApplicationGateDispersalModel.GateEdgeOffLeadTime.FormattedText();
                            }
                            break;
                        // SingleProfile mode reads every value, swath and lead times included,
                        // from the active product of the active profile rather than the shared
                        // models used in Manual mode. One GateLevel value feeds all three
                        // gate-open texts.
                        case E_DryGateControl.SingleProfile:
                            {
                                SingleProfileText = TranslationSource.Instance["FlowControl_Text_Profile"] + ": " + MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().ProfileName;
                                SingleProductText = TranslationSource.Instance["FlowControl_Text_Product"] + ": " + MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Product;
                                ApplicationRateText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().ApplicationRate.FormattedText();
                                SwathWidthText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().SwathWidth.FormattedText();

                                GateOpenText = TranslationSource.Instance["FlowControl_Text_BaseLevel"] + " = " + FractionalConversionClass.ThirtySecondValueToString(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateLevel);
                                GateOpenInchesText = FractionalConversionClass.ThirtySecondValueWholeNumberToString(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateLevel);
                                GateOpenFractionText = FractionalConversionClass.ThirtySecondValueFractionToString(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateLevel);

                                BaseSpeedText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().BaseSpeed.FormattedText();
                                EverySpeedText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().EverySpeed.FormattedText();

                                GateOnTimeText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateEdgeOnLeadTime.FormattedText();
                                GateOffTimeText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateEdgeOffLeadTime.FormattedText();

                                GateSizeText = TranslationSource.Instance["FlowControl_Text_Gate"] + ": " + MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateType.ToName(false);
                                SpreaderText = TranslationSource.Instance["FlowControl_Text_Spreader"] + ": " + MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Spreader.ToName(false);
                            }
                            break;
                    }
                    break;
                case E_FlowController.AirRepairGate:
                    // Rate levels are read only from the first application of the first task in
                    // JobsAssignmentData. If TaskList or that ApplicationList is empty, no
                    // valid data is shown.
                    if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.FDG)
                    {
                        // FirstOrDefault on both lists, plus the null-conditional on task, means
                        // an empty TaskList or ApplicationList leaves app null and leads to the
                        // fallback text.
                        var task = MainControlService.JobsAssignmentData.TaskList.FirstOrDefault();
                        var app = task?.ApplicationList.FirstOrDefault();

                        // Data is listed only when an application exists and its PMHData reports
                        // FDG_Good; both failures share the same fallback message.
                        if (app != null && app.PMHData.FDG_Good)
                        {
                            // The text is a header line, a level count line, then one tab-indented
                            // row per level with a 1-based number, the gate level formatted from
                            // sixteenths and the formatted rate; two levels give four
                            // CR-LF-terminated lines.
                            ARVariableRateText = $"FDG Data Loaded\r\n";
                            ARVariableRateText += $"\tTotal Levels: {app.PMHData.FDG_RateLevelList.Count}\r\n";
                            for (int i = 0; i < app.PMHData.FDG_RateLevelList.Count; i++)
                            {
                                // levels 0 to totalLevels-1
                                ARVariableRateText += $"\t{i + 1}: {FractionalConversionClass.SixteenthValueToString(app.PMHData.FDG_RateLevelList[i].GateLevel_sixteenth)}\t{app.PMHData.FDG_RateLevelList[i].ApplicationRate.FormattedValueText()}\r\n";
                            }
                        }
                        else
                        {
                            ARVariableRateText = $"No Valid FDG Data Loaded";
                        }
                    }
                    // When the flow type is not FDG, ARVariableRateText is left untouched;
                    // SetUIControlsVisibility has already collapsed it in that case.
                    break;
                // With no controller, only the estimated flow rate is refreshed here; it is the
                // value EstimatedDryFlowRateCommand seeds its dialog with.
                case E_FlowController.None:
                    EstimatedDryFlowRateText = MainControlService.ApplicationFlowControlDryGateModel.EstimatedFlowRateDry.FormattedText();
                    break;

            }
        }

        private void ErrorCheck()
        {
        }

        /// <summary>
        /// Each flag is derived from one or two model fields. The three controller panels test
        /// FlowControllerDryGate against different values, so at most one of them is Visible. The
        /// FDG rate list needs both the AirRepairGate controller and the FDG flow type.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            LevelsOnlyVisiblity = MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.Manual ? Visibility.Visible : Visibility.Collapsed;
            SingleProfileVisibility = MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.SingleProfile ? Visibility.Visible : Visibility.Collapsed;
            ControllerIntelliFlowVisibility = MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.IntelliFlow ? Visibility.Visible : Visibility.Collapsed;
            ControllerARGateVisibility = MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.AirRepairGate ? Visibility.Visible : Visibility.Collapsed;
            ControllerNoneVisibility = MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.None ? Visibility.Visible : Visibility.Collapsed;
            ARVariableRateVisibility = (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.AirRepairGate && MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.FDG) ? Visibility.Visible : Visibility.Collapsed;

            // Flow type None only hides the controller button; nothing here changes
            // FlowControllerDryGate, so the model keeps its previous controller.
            FlowControllerVisibility = MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate != E_FlowType.None ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Writes the connected-device note and controller info for the two controllers that report
        /// status. IntelliFlow shows the machine state when IF2 or IF3 is the connected CAN type,
        /// and otherwise a no-device note with empty info. AirRepairGate clears the info and picks
        /// a connected or not-detected label from HeartBeating. For controller None, neither
        /// property is written.
        /// </summary>
        private void UpdateFlowControlStatus()
        {
            switch (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate)
            {
                case E_FlowController.IntelliFlow:
                    if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF2)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF2DryCon"];
                        ControllerInfoText = TranslationSource.Instance["FlowControl_Text_ControllerState"] + ": " + MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName(false);
                    }
                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF3)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF3DryCon"];
                        ControllerInfoText = TranslationSource.Instance["FlowControl_Text_ControllerState"] + ": " + MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName(false);
                    }
                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF3)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF3DryCon"];
                        ControllerInfoText = TranslationSource.Instance["FlowControl_Text_ControllerState"] + ": " + MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName(false);
                    }
                    else
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_NoIF"];
                        ControllerInfoText = "";
                    }
                    break;
                case E_FlowController.AirRepairGate:
                    ControllerInfoText = "";
                    if (MainControlService.CurrentStatus.AirRepairGateStatus.HeartBeating)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FCDryGate_Label_ARGateConnected"];
                    }
                    else
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FCDryGate_Label_ARGateNotDetected"];
                    }
                    break;
            }
        }
        #endregion

    }
    #endregion
}
