/*
 * Drives the unlock and visibility settings page. It mirrors flags from MainControlService's
 * shared AdvancedVisibilityModel, AdvancedUnlocksModel and CurrentStatus into bindable properties.
 * Four section buttons set _unlockSectionSelected and then redraw, so one panel shows and its
 * button is highlighted. CheckCommand flips one shared flag named by its string parameter, then
 * reports through AdvancedVisibilityChange. The view refreshes from the models only through
 * UpdateDisplay, which the constructor, each section command and AdvancedVisibilityViewUpdateEvent
 * call.
 */
using Prism.Mvvm;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Collections.Generic;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;

// ReSharper disable once CheckNamespace
namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    internal class VisibilityViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Each property below pairs a private backing field with a setter that goes through
        /// SetProperty. WPF bindings therefore see the values that UpdateDisplay and
        /// SetUIControlsVisibility assign.
        /// </summary>
        private bool _unlockTestMode;
        public bool UnlockTestMode { get => _unlockTestMode; set => SetProperty(ref _unlockTestMode, value); }

        private Brush _testModeBackground;
        public Brush TestModeBackground { get => _testModeBackground; set => SetProperty(ref _testModeBackground, value); }

        /// <summary>
        /// Visible only while the TestMode section is selected. This is separate from
        /// InTestModeVisibility, which follows the live test-mode flag.
        /// </summary>
        private Visibility _testModeVisibility;
        public Visibility TestModeVisibility { get => _testModeVisibility; set => SetProperty(ref _testModeVisibility, value); }

        private bool _visibilityAgLaser;
        public bool VisibilityAgLaser { get => _visibilityAgLaser; set => SetProperty(ref _visibilityAgLaser, value); }

        private bool _unlockBackgroundMaps;
        public bool UnlockBackgroundMaps { get => _unlockBackgroundMaps; set => SetProperty(ref _unlockBackgroundMaps, value); }

        private bool _unlockCloud;
        public bool UnlockCloud { get => _unlockCloud; set => SetProperty(ref _unlockCloud, value); }

        private bool _unlockControllerIntelliFlow;
        public bool UnlockControllerIntelliFlow { get => _unlockControllerIntelliFlow; set => SetProperty(ref _unlockControllerIntelliFlow, value); }

        private bool _unlockControllerLegacyIntelliFlow;
        public bool UnlockControllerLegacyIntelliFlow { get => _unlockControllerLegacyIntelliFlow; set => SetProperty(ref _unlockControllerLegacyIntelliFlow, value); }

        private bool _unlockControllerTranslandMeterate;
        public bool UnlockControllerTranslandMeterate { get => _unlockControllerTranslandMeterate; set => SetProperty(ref _unlockControllerTranslandMeterate, value); }

        private bool _unlockControllerTranslandElectricGate;
        public bool UnlockControllerTranslandElectricGate { get => _unlockControllerTranslandElectricGate; set => SetProperty(ref _unlockControllerTranslandElectricGate, value); }

        private bool _unlockControlModeDryGate;
        public bool UnlockControlModeDryGate { get => _unlockControlModeDryGate; set => SetProperty(ref _unlockControlModeDryGate, value); }

        private bool _unlockControlModeDryMetered;
        public bool UnlockControlModeDryMetered { get => _unlockControlModeDryMetered; set => SetProperty(ref _unlockControlModeDryMetered, value); }

        private bool _unlockControlModeDrySeederPlate;
        public bool UnlockControlModeDrySeederPlate { get => _unlockControlModeDrySeederPlate; set => SetProperty(ref _unlockControlModeDrySeederPlate, value); }

        private bool _unlockControlModeLiquid;
        public bool UnlockControlModeLiquid { get => _unlockControlModeLiquid; set => SetProperty(ref _unlockControlModeLiquid, value); }

        private bool _unlockControlModeLiquidDual;
        public bool UnlockControlModeLiquidDual { get => _unlockControlModeLiquidDual; set => SetProperty(ref _unlockControlModeLiquidDual, value); }

        private bool _unlockControlTypeConstantRate;
        public bool UnlockControlTypeConstantRate { get => _unlockControlTypeConstantRate; set => SetProperty(ref _unlockControlTypeConstantRate, value); }

        private bool _unlockControlTypeMonitorOnly;
        public bool UnlockControlTypeMonitorOnly { get => _unlockControlTypeMonitorOnly; set => SetProperty(ref _unlockControlTypeMonitorOnly, value); }

        private bool _unlockControlTypeVariableRate;
        public bool UnlockControlTypeVariableRate { get => _unlockControlTypeVariableRate; set => SetProperty(ref _unlockControlTypeVariableRate, value); }

        private bool _unlockHopperMeter;
        public bool UnlockHopperMeter { get => _unlockHopperMeter; set => SetProperty(ref _unlockHopperMeter, value); }

        private bool _unlockAdvancedLogExport;
        public bool UnlockAdvancedLogExport { get => _unlockAdvancedLogExport; set => SetProperty(ref _unlockAdvancedLogExport, value); }

        private bool _unlockSmallRelayFalcon;
        public bool UnlockSmallRelayFalcon { get => _unlockSmallRelayFalcon; set => SetProperty(ref _unlockSmallRelayFalcon, value); }

        private Brush _flowControlBackground;
        public Brush FlowControlBackground { get => _flowControlBackground; set => SetProperty(ref _flowControlBackground, value); }

        private Brush _falconFeaturesBackground;
        public Brush FalconFeaturesBackground { get => _falconFeaturesBackground; set => SetProperty(ref _falconFeaturesBackground, value); }

        private Brush _thirdPartyDevicesBackground;
        public Brush ThirdPartyDevicesBackground { get => _thirdPartyDevicesBackground; set => SetProperty(ref _thirdPartyDevicesBackground, value); }

        private Visibility _flowControlVisibility;
        public Visibility FlowControlVisibility { get => _flowControlVisibility; set => SetProperty(ref _flowControlVisibility, value); }

        private Visibility _thirdPartyDevicesVisibility;
        public Visibility ThirdPartyDevicesVisibility { get => _thirdPartyDevicesVisibility; set => SetProperty(ref _thirdPartyDevicesVisibility, value); }

        private Visibility _falconFeaturesVisibility;
        public Visibility FalconFeaturesVisibility { get => _falconFeaturesVisibility; set => SetProperty(ref _falconFeaturesVisibility, value); }

        /// <summary>
        /// Hidden while CurrentStatus.TemporaryFentenorTestMode is true and shown otherwise.
        /// InTestModeVisibility is always set to the opposite.
        /// </summary>
        private Visibility _passwordVisibility;
        public Visibility PasswordVisibility { get => _passwordVisibility; set => SetProperty(ref _passwordVisibility, value); }

        private Visibility _inTestModeVisibility;
        public Visibility InTestModeVisibility { get => _inTestModeVisibility; set => SetProperty(ref _inTestModeVisibility, value); }

        /// <summary>
        /// Controlled by AdvancedUnlocksModel.FalconPro, not by the DualEncoder flag: it is
        /// collapsed when FalconPro is true. FalconProVisibility is always its inverse.
        /// </summary>
        private Visibility _dualEncoderVisibility;
        public Visibility DualEncoderVisibility { get => _dualEncoderVisibility; set => SetProperty(ref _dualEncoderVisibility, value); }

        private bool _unlockDualEncoderCable;
        public bool UnlockDualEncoderCable { get => _unlockDualEncoderCable; set => SetProperty(ref _unlockDualEncoderCable, value); }

        private Visibility _falconProVisibility;
        public Visibility FalconProVisibility { get => _falconProVisibility; set => SetProperty(ref _falconProVisibility, value); }

        /// <summary>
        /// Exactly one section is selected at a time. The selection chooses which of the four
        /// section panels is visible and which section button gets the selected brush.
        /// </summary>
        private enum E_UnlockSection
        {
            FlowControl,
            FalconFeatures,
            ThirdParty,
            TestMode
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so the first UpdateDisplay call
        /// opens the page on the FalconFeatures section.
        /// </summary>
        private E_UnlockSection _unlockSectionSelected = E_UnlockSection.FalconFeatures;

        /// <summary>
        /// Subscribing first means later publications of AdvancedVisibilityViewUpdateEvent re-run
        /// UpdateDisplay with no argument. The commands are built before the first UpdateDisplay so
        /// they exist when the view binds. That call then loads the initial state from the shared
        /// models.
        /// </summary>
        public VisibilityViewModel()
        {
            EventAggregator.GetEvent<AdvancedVisibilityViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }

        /// <summary>
        /// These commands are bound from the view and assigned only in IntializeCommands. They stay
        /// null until the constructor has run it.
        /// </summary>
        public ICommand CheckCommand { get; private set; }
        public ICommand FlowControlCommand { get; private set; }
        public ICommand FalconFeaturesCommand { get; private set; }
        public ICommand ThirdPartyDevicesCommand { get; private set; }
        public ICommand TestModeCommand { get; private set; }
        public ICommand PasswordCommand { get; private set; }
        public ICommand InitializeCPUCommand { get; private set; }

        /// <summary>
        /// Every command uses the always-true guard, so none of these buttons ever disables itself.
        /// CheckCommand takes a string parameter and so picks the generic CanExecute overload.
        /// </summary>
        private void IntializeCommands()
        {
            CheckCommand = new DelegateCommand<string>(CheckChanged, SetupsGlobalMethods.CanExecute);
            FlowControlCommand = new DelegateCommand(FlowControlMethod, SetupsGlobalMethods.CanExecute);
            FalconFeaturesCommand = new DelegateCommand(FalconFeaturesMethod, SetupsGlobalMethods.CanExecute);
            ThirdPartyDevicesCommand = new DelegateCommand(ThirdPartyDevicesMethod, SetupsGlobalMethods.CanExecute);
            TestModeCommand = new DelegateCommand(TestModeMethod, SetupsGlobalMethods.CanExecute);
            PasswordCommand = new DelegateCommand(PasswordMethod, SetupsGlobalMethods.CanExecute);
            InitializeCPUCommand = new DelegateCommand(InitializeCPUMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Writes fixed values into the shared status: true for the dispersal sensor, and 0 for the
        /// four pilot boom valve input circuit states and the four boom valve feedback input
        /// circuit states (indices 0 to 3). It does not call UpdateDisplay, so the bound properties
        /// here do not change as a result.
        /// </summary>
        private void InitializeCPUMethod()
        {
            MainControlService.CurrentStatus.StatusChanges.FalconDispersalSensor.SetStatusChange(true);
            MainControlService.CurrentStatus.StatusChanges.FalconPilotBoomValve0InputCircuitState.SetStatusChange(0);
            MainControlService.CurrentStatus.StatusChanges.FalconPilotBoomValve1InputCircuitState.SetStatusChange(0);
            MainControlService.CurrentStatus.StatusChanges.FalconPilotBoomValve2InputCircuitState.SetStatusChange(0);
            MainControlService.CurrentStatus.StatusChanges.FalconPilotBoomValve3InputCircuitState.SetStatusChange(0);
            MainControlService.CurrentStatus.StatusChanges.FalconBoomValveFeedback0InputCircuitState.SetStatusChange(0);
            MainControlService.CurrentStatus.StatusChanges.FalconBoomValveFeedback1InputCircuitState.SetStatusChange(0);
            MainControlService.CurrentStatus.StatusChanges.FalconBoomValveFeedback2InputCircuitState.SetStatusChange(0);
            MainControlService.CurrentStatus.StatusChanges.FalconBoomValveFeedback3InputCircuitState.SetStatusChange(0);
        }

        /// <summary>
        /// Each section method sets the selection and then redraws everything. Example: after
        /// FlowControl, FlowControlVisibility is Visible, the other three section visibilities are
        /// Collapsed, and only FlowControlBackground uses the selected brush.
        /// </summary>
        private void FlowControlMethod()
        {
            _unlockSectionSelected = E_UnlockSection.FlowControl;
            UpdateDisplay();
        }

        private void FalconFeaturesMethod()
        {
            _unlockSectionSelected = E_UnlockSection.FalconFeatures;
            UpdateDisplay();
        }

        private void ThirdPartyDevicesMethod()
        {
            _unlockSectionSelected = E_UnlockSection.ThirdParty;
            UpdateDisplay();
        }

        private void TestModeMethod()
        {
            _unlockSectionSelected = E_UnlockSection.TestMode;
            UpdateDisplay();
        }

        /// <summary>
        /// Opens a code-entry dialog with empty starting text, the translated password label as
        /// both prompt and title, and an empty check list. The dialog result is not read here; this
        /// method only opens the dialog.
        /// </summary>
        private void PasswordMethod()
        {
            List<string> passwordCheck = new List<string>();
            StringDialogInputData mydata = new StringDialogInputData("", TranslationSource.Instance["Visibility_Text_Password"],
                false, passwordCheck, TranslationSource.Instance["Visibility_Text_Password"]);
            ShowStringInputDialog(E_StringDialogType.FentenorCodeEntry, false, mydata, -1);
        }

        /// <summary>
        /// The parameter comes from the view's CommandParameter and must match a case label
        /// exactly, including case and spaces. Text that matches no label flips nothing, but the
        /// change call at the end still runs.
        /// </summary>
        private void CheckChanged(string _unlockText)
        {
            switch (_unlockText)
            {
                case "AgLaser":
                    MainControlService.AdvancedVisibilityModel.AGLaser = !MainControlService.AdvancedVisibilityModel.AGLaser;
                    break;

                // This case and the AirRepair Gate, Auto Dispersal, Capstan, DynaNav, DAMM,
                // Prescription Maps and Fentenor-AIMMS cases flip flags on AdvancedUnlocksModel.
                // The other cases flip AdvancedVisibilityModel.
                case "AIMMS":
                    MainControlService.AdvancedUnlocksModel.AIMMS = !MainControlService.AdvancedUnlocksModel.AIMMS;
                    break;

                case "AirRepair Gate":
                    MainControlService.AdvancedUnlocksModel.AirRepairGate = !MainControlService.AdvancedUnlocksModel.AirRepairGate;
                    break;

                case "Auto Dispersal":
                    MainControlService.AdvancedUnlocksModel.AutoDispersal = !MainControlService.AdvancedUnlocksModel.AutoDispersal;
                    break;

                case "Controller: Capstan Flow":
                    MainControlService.AdvancedUnlocksModel.ControllerCapstan = !MainControlService.AdvancedUnlocksModel.ControllerCapstan;
                    break;

                case "Controller: DynaNav Gate":
                    MainControlService.AdvancedUnlocksModel.ControllerDynaNavGate = !MainControlService.AdvancedUnlocksModel.ControllerDynaNavGate;
                    break;

                case "Controller: IntelliFlow":
                    MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow = !MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow;
                    break;

                case "Controller: Legacy IntelliFlow":
                    MainControlService.AdvancedVisibilityModel.ControllerLegacyIntelliFlow = !MainControlService.AdvancedVisibilityModel.ControllerLegacyIntelliFlow;
                    break;

                case "Controller: Transland Meterate":
                    MainControlService.AdvancedVisibilityModel.ControllerTranslandMeterate = !MainControlService.AdvancedVisibilityModel.ControllerTranslandMeterate;
                    break;

                case "Controller: Transland Electric Gate":
                    MainControlService.AdvancedVisibilityModel.ControllerTranslandElectricGate = !MainControlService.AdvancedVisibilityModel.ControllerTranslandElectricGate;
                    break;

                case "Control Mode: Dry Gate":
                    MainControlService.AdvancedVisibilityModel.ControlModeDryGate = !MainControlService.AdvancedVisibilityModel.ControlModeDryGate;
                    break;

                case "Control Mode: Dry Metered":
                    MainControlService.AdvancedVisibilityModel.ControlModeDryMetered = !MainControlService.AdvancedVisibilityModel.ControlModeDryMetered;
                    break;

                case "Control Mode: Liquid":
                    MainControlService.AdvancedVisibilityModel.ControlModeLiquid = !MainControlService.AdvancedVisibilityModel.ControlModeLiquid;
                    break;

                case "Dual Encoder Cable":
                    MainControlService.AdvancedVisibilityModel.DualEncoder = !MainControlService.AdvancedVisibilityModel.DualEncoder;
                    break;

                case "DAMM":
                    MainControlService.AdvancedUnlocksModel.DAMM = !MainControlService.AdvancedUnlocksModel.DAMM;
                    break;

                case "Hopper Meter":
                    MainControlService.AdvancedVisibilityModel.HopperMeter = !MainControlService.AdvancedVisibilityModel.HopperMeter;
                    break;

                case "Advanced Log Export":
                    MainControlService.AdvancedVisibilityModel.AdvancedLogExport = !MainControlService.AdvancedVisibilityModel.AdvancedLogExport;
                    break;

                case "Prescription Maps":
                    MainControlService.AdvancedUnlocksModel.PrescriptionMaps = !MainControlService.AdvancedUnlocksModel.PrescriptionMaps;
                    break;

                case "Fentenor-AIMMS":
                    MainControlService.AdvancedUnlocksModel.FentenorAIMMS = !MainControlService.AdvancedUnlocksModel.FentenorAIMMS;
                    break;

                // Works one way only. If test mode is on it is switched off; if it is already off,
                // nothing changes. This checkbox can never turn test mode on.
                case "Test Mode":
                    if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
                    {
                        MainControlService.CurrentStatus.TemporaryFentenorTestMode = false;
                    }
                    break;
            }

            // Runs after every case with the visibility model and true. The properties on this
            // page update only when UpdateDisplay runs afterwards, for example through
            // AdvancedVisibilityViewUpdateEvent.
            MainControlService.AdvancedVisibilityChange(MainControlService.AdvancedVisibilityModel, true);
        }

        /// <summary>
        /// Copies the current shared flags into the bound checkbox properties, then sets panel
        /// visibility and section button highlighting from _unlockSectionSelected. Every section
        /// command and every event publication comes through here.
        /// </summary>
        private void UpdateDisplay()
        {
            VisibilityAgLaser = MainControlService.AdvancedVisibilityModel.AGLaser;
            UnlockControllerIntelliFlow = MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow;
            UnlockControllerLegacyIntelliFlow = MainControlService.AdvancedVisibilityModel.ControllerLegacyIntelliFlow;
            UnlockControllerTranslandMeterate = MainControlService.AdvancedVisibilityModel.ControllerTranslandMeterate;
            UnlockControllerTranslandElectricGate = MainControlService.AdvancedVisibilityModel.ControllerTranslandElectricGate;
            UnlockControlModeDryGate = MainControlService.AdvancedVisibilityModel.ControlModeDryGate;
            UnlockControlModeDryMetered = MainControlService.AdvancedVisibilityModel.ControlModeDryMetered;
            UnlockControlModeLiquid = MainControlService.AdvancedVisibilityModel.ControlModeLiquid;
            UnlockControlModeLiquidDual = MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual;
            UnlockHopperMeter = MainControlService.AdvancedVisibilityModel.HopperMeter;
            UnlockAdvancedLogExport = MainControlService.AdvancedVisibilityModel.AdvancedLogExport;
            // Read from CurrentStatus rather than the visibility model, so the checkbox shows the
            // temporary test-mode state that the Test Mode case switches off.
            UnlockTestMode = MainControlService.CurrentStatus.TemporaryFentenorTestMode;
            UnlockDualEncoderCable = MainControlService.AdvancedVisibilityModel.DualEncoder;
            SetUIControlsVisibility();
            // Exactly one of the four section backgrounds gets ButtonSelectedBrush. Example: with
            // FalconFeatures selected, only FalconFeaturesBackground is the selected brush and the
            // other three are ButtonDefaultBrush.
            FlowControlBackground = _unlockSectionSelected == E_UnlockSection.FlowControl ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
            FalconFeaturesBackground = _unlockSectionSelected == E_UnlockSection.FalconFeatures ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
            ThirdPartyDevicesBackground = _unlockSectionSelected == E_UnlockSection.ThirdParty ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
            TestModeBackground = _unlockSectionSelected == E_UnlockSection.TestMode ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
        }

        /// <summary>
        /// The section panels follow _unlockSectionSelected, while the password, test-mode and
        /// Falcon Pro areas follow the shared status and unlock flags. Each pair is set in opposite
        /// states.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            FlowControlVisibility = _unlockSectionSelected == E_UnlockSection.FlowControl ? Visibility.Visible : Visibility.Collapsed;
            ThirdPartyDevicesVisibility = _unlockSectionSelected == E_UnlockSection.ThirdParty ? Visibility.Visible : Visibility.Collapsed;
            FalconFeaturesVisibility = _unlockSectionSelected == E_UnlockSection.FalconFeatures ? Visibility.Visible : Visibility.Collapsed;
            TestModeVisibility = _unlockSectionSelected == E_UnlockSection.TestMode ? Visibility.Visible : Visibility.Collapsed;
            // Example: while temporary test mode is on, the password entry is collapsed and the
            // in-test-mode area is visible. After the Test Mode checkbox turns it off and the
            // display refreshes, the two swap.
            PasswordVisibility = MainControlService.CurrentStatus.TemporaryFentenorTestMode ? Visibility.Collapsed : Visibility.Visible;
            InTestModeVisibility = MainControlService.CurrentStatus.TemporaryFentenorTestMode ? Visibility.Visible : Visibility.Collapsed;
            // Example: with FalconPro true, the dual encoder area is collapsed and the Falcon Pro
            // area is visible. With FalconPro false, the dual encoder area shows instead.
            DualEncoderVisibility = MainControlService.AdvancedUnlocksModel.FalconPro ? Visibility.Collapsed : Visibility.Visible;
            FalconProVisibility = MainControlService.AdvancedUnlocksModel.FalconPro ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
