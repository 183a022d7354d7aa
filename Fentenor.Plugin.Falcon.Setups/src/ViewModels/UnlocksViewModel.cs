/*
 * Backs a WPF unlocks screen: it shows feature-unlock checkboxes split into three switchable
 * sections and writes each toggle back to the shared MainControlService.AdvancedUnlocksModel. A
 * checkbox command passes a text key to CheckChanged, which flips the matching model flag and
 * hands the whole model to MainControlService.AdvancedUnlocksChange. The bound flags are read back
 * from that model only in UpdateDisplay. UpdateDisplay runs at construction, after each section
 * button and whenever AdvancedUnlocksViewUpdateEvent is published. UpdateDisplay also derives each
 * section's visibility and button brush from the one selected-section field.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Fentenor.Languages;
using MahApps.Metro;


namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// View model for the unlocks screen; it reads and writes the unlock state through
    /// MainControlService rather than keeping its own copy, so its bool fields are only a display
    /// snapshot.
    /// </summary>
    class UnlocksViewModel : CustomViewModelBase
    {
        #region Enums
        /// <summary>
        /// Identifies which of the three section panels is shown; exactly one value is current at a
        /// time, so exactly one panel is visible and exactly one button is highlighted.
        /// </summary>
        enum E_UnlockSection
        {
            FlowControl,
            FalconFeatures,
            ThirdParty
        }
        #endregion
        #region Members
        /// <summary>
        /// Starts on FalconFeatures, so the first UpdateDisplay call in the constructor shows that
        /// panel and highlights its button before the user picks anything.
        /// </summary>
        E_UnlockSection _unlockSectionSelected = E_UnlockSection.FalconFeatures;

        /// <summary>
        /// Backing fields for the checkbox bindings. Of these, UpdateDisplay assigns only the ten
        /// whose model flags it reads, so the rest stay at false as far as this class goes.
        /// </summary>
        bool _unlockAgDispModel;
        bool _unlockAIMMS;
        bool _unlockAirRepair7_5Gate;
        bool _unlockAutoDispersal;
        bool _unlockBackgroundMaps;
        bool _unlockCloud;
        bool _unlockControllerCapstan;
        bool _unlockControllerDynaNavGate;
        bool _unlockControllerIntelliFlow;
        bool _unlockControllerLegacyIntelliFlow;
        bool _unlockControllerReabeSmartGate;
        bool _unlockControllerTranslandMeterate;
        bool _unlockFalconPro;
        bool _unlockControlModeDryMetered;
        bool _unlockControlModeDrySeederPlate;
        bool _unlockControlModeLiquid;
        bool _unlockControlModeLiquidDual;
        bool _unlockControlTypeConstantRate;
        bool _unlockControlTypeMonitorOnly;
        bool _unlockControlTypeVariableRate;
        bool _unlockDAMM;
        bool _unlockHopperMeterFalcon;
        bool _unlockHopperMeterReabeGauge;
        bool _unlockPartialBoom;
        bool _unlockPrescriptionMaps;
        bool _unlockFentenorAIMMS;

        /// <summary>
        /// Button backgrounds, each set by UpdateDisplay to either
        /// GlobalBrushes.ButtonSelectedBrush or ButtonDefaultBrush.
        /// </summary>
        Brush _flowControlBackground;
        Brush _falconFeaturesBackground;
        Brush _thirdPartyDevicesBackground;

        /// <summary>
        /// Panel visibilities, each set by SetUIControlsVisibility to Visible or Collapsed;
        /// Collapsed also frees the panel's layout space, so only the chosen section takes room.
        /// </summary>
        Visibility _flowControlVisibility;
        Visibility _thirdPartyDevicesVisibility;
        Visibility _falconFeaturesVisibility;
        #endregion
        #region Properties
        /// <summary>
        /// Every property below follows one pattern: SetProperty stores the value in its backing
        /// field and raises change notification for the view binding; setting a property does not
        /// touch the model.
        /// </summary>
        public bool UnlockAgDispModel
        {
            get { return _unlockAgDispModel; }
            set { SetProperty(ref _unlockAgDispModel, value); }
        }
        public bool UnlockAIMMS
        {
            get { return _unlockAIMMS; }
            set { SetProperty(ref _unlockAIMMS, value); }
        }
        public bool UnlockAirRepair7_5Gate
        {
            get { return _unlockAirRepair7_5Gate; }
            set { SetProperty(ref _unlockAirRepair7_5Gate, value); }
        }
        public bool UnlockAutoDispersal
        {
            get { return _unlockAutoDispersal; }
            set { SetProperty(ref _unlockAutoDispersal, value); }
        }
        public bool UnlockBackgroundMaps
        {
            get { return _unlockBackgroundMaps; }
            set { SetProperty(ref _unlockBackgroundMaps, value); }
        }
        public bool UnlockCloud
        {
            get { return _unlockCloud; }
            set { SetProperty(ref _unlockCloud, value); }
        }
        public bool UnlockControllerCapstan
        {
            get { return _unlockControllerCapstan; }
            set { SetProperty(ref _unlockControllerCapstan, value); }
        }
        public bool UnlockControllerDynaNavGate
        {
            get { return _unlockControllerDynaNavGate; }
            set { SetProperty(ref _unlockControllerDynaNavGate, value); }
        }
        public bool UnlockControllerIntelliFlow
        {
            get { return _unlockControllerIntelliFlow; }
            set { SetProperty(ref _unlockControllerIntelliFlow, value); }
        }
        public bool UnlockControllerLegacyIntelliFlow
        {
            get { return _unlockControllerLegacyIntelliFlow; }
            set { SetProperty(ref _unlockControllerLegacyIntelliFlow, value); }
        }
        public bool UnlockControllerReabeSmartGate
        {
            get { return _unlockControllerReabeSmartGate; }
            set { SetProperty(ref _unlockControllerReabeSmartGate, value); }
        }
        public bool UnlockControllerTranslandMeterate
        {
            get { return _unlockControllerTranslandMeterate; }
            set { SetProperty(ref _unlockControllerTranslandMeterate, value); }
        }
        public bool UnlockFalconPro
        {
            get { return _unlockFalconPro; }
            set { SetProperty(ref _unlockFalconPro, value); }
        }
        public bool UnlockControlModeDryMetered
        {
            get { return _unlockControlModeDryMetered; }
            set { SetProperty(ref _unlockControlModeDryMetered, value); }
        }
        public bool UnlockControlModeDrySeederPlate
        {
            get { return _unlockControlModeDrySeederPlate; }
            set { SetProperty(ref _unlockControlModeDrySeederPlate, value); }
        }
        public bool UnlockControlModeLiquid
        {
            get { return _unlockControlModeLiquid; }
            set { SetProperty(ref _unlockControlModeLiquid, value); }
        }
        public bool UnlockControlModeLiquidDual
        {
            get { return _unlockControlModeLiquidDual; }
            set { SetProperty(ref _unlockControlModeLiquidDual, value); }
        }
        public bool UnlockControlTypeConstantRate
        {
            get { return _unlockControlTypeConstantRate; }
            set { SetProperty(ref _unlockControlTypeConstantRate, value); }
        }
        public bool UnlockControlTypeMonitorOnly
        {
            get { return _unlockControlTypeMonitorOnly; }
            set { SetProperty(ref _unlockControlTypeMonitorOnly, value); }
        }
        public bool UnlockControlTypeVariableRate
        {
            get { return _unlockControlTypeVariableRate; }
            set { SetProperty(ref _unlockControlTypeVariableRate, value); }
        }
        public bool UnlockDAMM
        {
            get { return _unlockDAMM; }
            set { SetProperty(ref _unlockDAMM, value); }
        }
        public bool UnlockHopperMeterFalcon
        {
            get { return _unlockHopperMeterFalcon; }
            set { SetProperty(ref _unlockHopperMeterFalcon, value); }
        }
        public bool UnlockHopperMeterReabeGauge
        {
            get { return _unlockHopperMeterReabeGauge; }
            set { SetProperty(ref _unlockHopperMeterReabeGauge, value); }
        }
        public bool UnlockPartialBoom
        {
            get { return _unlockPartialBoom; }
            set { SetProperty(ref _unlockPartialBoom, value); }
        }
        public bool UnlockPrescriptionMaps
        {
            get { return _unlockPrescriptionMaps; }
            set { SetProperty(ref _unlockPrescriptionMaps, value); }
        }
        public bool UnlockFentenorAIMMS
        {
            get { return _unlockFentenorAIMMS; }
            set { SetProperty(ref _unlockFentenorAIMMS, value); }
        }
        /// <summary>
        /// Read by the three section buttons; written only from UpdateDisplay.
        /// </summary>
        public Brush FlowControlBackground
        {
            get { return _flowControlBackground; }
            set { SetProperty(ref _flowControlBackground, value); }
        }
        public Brush FalconFeaturesBackground
        {
            get { return _falconFeaturesBackground; }
            set { SetProperty(ref _falconFeaturesBackground, value); }
        }
        public Brush ThirdPartyDevicesBackground
        {
            get { return _thirdPartyDevicesBackground; }
            set { SetProperty(ref _thirdPartyDevicesBackground, value); }
        }
        /// <summary>
        /// Read by the three section panels; written only from SetUIControlsVisibility.
        /// </summary>
        public Visibility FlowControlVisibility
        {
            get { return _flowControlVisibility; }
            set { SetProperty(ref _flowControlVisibility, value); }
        }
        public Visibility ThirdPartyDevicesVisibility
        {
            get { return _thirdPartyDevicesVisibility; }
            set { SetProperty(ref _thirdPartyDevicesVisibility, value); }
        }
        public Visibility FalconFeaturesVisibility
        {
            get { return _falconFeaturesVisibility; }
            set { SetProperty(ref _falconFeaturesVisibility, value); }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// The order of steps matters: the commands must exist before the view binds to them, and
        /// the final UpdateDisplay fills the checkboxes, panels and brushes from the model so the
        /// first render is not blank.
        /// </summary>
        public UnlocksViewModel() : base()
        {
            // Lets other code ask this view to re-read the model, for example after the unlock
            // state changes elsewhere; the handler is the same UpdateDisplay used locally.
            EventAggregator.GetEvent<AdvancedUnlocksViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }
        #endregion
        #region Commands
        /// <summary>
        /// Assigned once in IntializeCommands; the private setters keep the view from replacing
        /// them.
        /// </summary>
        public ICommand CheckCommand { get; private set; }
        public ICommand FlowControlCommand { get; private set; }
        public ICommand FalconFeaturesCommand { get; private set; }
        public ICommand ThirdPartyDevicesCommand { get; private set; }

        /// <summary>
        /// All four commands share SetupsGlobalMethods.CanExecute as their guard, so whatever that
        /// returns enables or disables checkbox toggling and section switching together.
        /// </summary>
        private void IntializeCommands()
        {
            // The string command parameter supplied by each checkbox becomes the key that
            // CheckChanged matches.
            CheckCommand = new DelegateCommand<string>(CheckChanged, SetupsGlobalMethods.CanExecute);
            FlowControlCommand = new DelegateCommand(FlowControlMethod, SetupsGlobalMethods.CanExecute);
            FalconFeaturesCommand = new DelegateCommand(FalconFeaturesMethod, SetupsGlobalMethods.CanExecute);
            ThirdPartyDevicesCommand = new DelegateCommand(ThirdPartyDevicesMethod, SetupsGlobalMethods.CanExecute);
        }
        /// <summary>
        /// Each section method only changes the selected section and then redraws; the model and
        /// the checkbox values are re-read as a side effect of UpdateDisplay.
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
        #endregion
        #region Event Methods
        /// <summary>
        /// Keys must match the case labels exactly, including spaces and the colon, as in
        /// "Controller: Capstan Flow". An unmatched or null key changes no flag, but the model is
        /// still passed to AdvancedUnlocksChange. The bound checkbox properties are not refreshed
        /// here; they change only when UpdateDisplay next runs.
        /// </summary>
        private void CheckChanged(string _unlockText)
        {
            // Ten keys are handled; "AirRepair Gate", for example, flips AirRepairGate, which
            // UpdateDisplay shows through UnlockAirRepair7_5Gate.
            switch (_unlockText)
            {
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
                case "Falcon Pro":
                    MainControlService.AdvancedUnlocksModel.FalconPro = !MainControlService.AdvancedUnlocksModel.FalconPro;
                    break;
                case "DAMM":
                    MainControlService.AdvancedUnlocksModel.DAMM = !MainControlService.AdvancedUnlocksModel.DAMM;
                    break;
                case "Partial Boom":
                    MainControlService.AdvancedUnlocksModel.PartialBoom = !MainControlService.AdvancedUnlocksModel.PartialBoom;
                    break;
                case "Prescription Maps":
                    MainControlService.AdvancedUnlocksModel.PrescriptionMaps = !MainControlService.AdvancedUnlocksModel.PrescriptionMaps;
                    break;
                case "Fentenor-AIMMS":
                    MainControlService.AdvancedUnlocksModel.FentenorAIMMS = !MainControlService.AdvancedUnlocksModel.FentenorAIMMS;
                    break;
            }
            // Runs after every key, matched or not, passing the shared model object itself
            // together with true.
            MainControlService.AdvancedUnlocksChange(MainControlService.AdvancedUnlocksModel, true);
        }
        /// <summary>
        /// Copies ten model flags into the bound properties, then recomputes which section is shown
        /// and which button is highlighted from _unlockSectionSelected. It is safe to call
        /// repeatedly, because SetProperty only notifies when a value actually differs.
        /// </summary>
        private void UpdateDisplay()
        {
            // Each line reads the live model. When the model and the view disagree, for example
            // after CheckChanged, this is the step that brings the checkbox back in line.
            UnlockAIMMS = MainControlService.AdvancedUnlocksModel.AIMMS;
            UnlockAirRepair7_5Gate = MainControlService.AdvancedUnlocksModel.AirRepairGate;
            UnlockAutoDispersal = MainControlService.AdvancedUnlocksModel.AutoDispersal;
            UnlockControllerCapstan = MainControlService.AdvancedUnlocksModel.ControllerCapstan;
            UnlockControllerDynaNavGate = MainControlService.AdvancedUnlocksModel.ControllerDynaNavGate;
            UnlockFalconPro = MainControlService.AdvancedUnlocksModel.FalconPro;
            UnlockDAMM = MainControlService.AdvancedUnlocksModel.DAMM;
            UnlockPartialBoom = MainControlService.AdvancedUnlocksModel.PartialBoom;
            UnlockPrescriptionMaps = MainControlService.AdvancedUnlocksModel.PrescriptionMaps;
            UnlockFentenorAIMMS = MainControlService.AdvancedUnlocksModel.FentenorAIMMS;

            // Panel visibility and button brushes are derived from the same field, so the
            // highlighted button always matches the visible panel.
            SetUIControlsVisibility();

            // Example: after ThirdPartyDevicesMethod, only ThirdPartyDevicesBackground gets
            // ButtonSelectedBrush, while FlowControlBackground and FalconFeaturesBackground get
            // ButtonDefaultBrush.
            FlowControlBackground = _unlockSectionSelected == E_UnlockSection.FlowControl ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
            FalconFeaturesBackground = _unlockSectionSelected == E_UnlockSection.FalconFeatures ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
            ThirdPartyDevicesBackground = _unlockSectionSelected == E_UnlockSection.ThirdParty ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
        }
        #endregion
        #region Local Methods
        /// <summary>
        /// Each comparison is true for exactly one enum value, so one panel ends up Visible and the
        /// other two Collapsed.
        /// </summary>
        void SetUIControlsVisibility()
        {
            // Example: with FlowControl selected, FlowControlVisibility is Visible, while
            // ThirdPartyDevicesVisibility and FalconFeaturesVisibility are Collapsed.
            FlowControlVisibility = _unlockSectionSelected == E_UnlockSection.FlowControl ? Visibility.Visible : Visibility.Collapsed;
            ThirdPartyDevicesVisibility = _unlockSectionSelected == E_UnlockSection.ThirdParty? Visibility.Visible : Visibility.Collapsed;
            FalconFeaturesVisibility = _unlockSectionSelected == E_UnlockSection.FalconFeatures ? Visibility.Visible : Visibility.Collapsed;
        }
        #endregion
    }
}
