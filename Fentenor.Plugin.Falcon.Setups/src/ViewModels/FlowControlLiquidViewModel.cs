/*
 * Drives a WPF flow-control page for liquid application by reading shared state on
 * MainControlService and exposing it as bindable text, brushes and Visibility values. Every
 * refresh goes through UpdateDisplay, which the constructor calls once and which also runs each
 * time ApplicationFlowControlLiquidViewUpdateEvent is published. A refresh builds controller
 * status text, resets a saved controller the unlocks no longer allow, decides visibilities, and
 * then formats the remaining texts. The command methods either open selection or numeric dialogs
 * seeded from the current model and unlock flags, or raise reset status changes; they don't assign
 * the displayed properties themselves. The real state lives in MainControlService, and the fields
 * here only hold what the view shows.
 */
using Prism.Commands;
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    internal class FlowControlLiquidViewModel : CustomViewModelBase
    {
        #region Data Members

        /// <summary>
        /// Backing fields for the bound properties below; each is assigned only inside
        /// UpdateDisplay or the helpers it calls.
        /// </summary>
        string _flowControlModeText;
        string _flowControlTypeBtnText;
        Visibility _flowControllerVisibility;
        string _flowControllerBtnText;
        string _connectedDeviceText;
        Visibility _controllerInfoVisibility;
        Visibility _controllerFlowStateVisibility;
        /// <summary>
        /// Starts as an empty string rather than null because SetUIControlsVisibility calls Equals
        /// on it. UpdateFlowControlStatus assigns it only for IntelliFlow and LegacyIntelliFlow, so
        /// for other controllers a null here would throw on the first refresh.
        /// </summary>
        string _ControllerInfoText = "";
        Visibility _controllerActionsVisibility;
        Visibility _targetRateVisibility;
        string _targetRateText;

        /// <summary>
        /// Formatted totals read from RetentionItemsModel; they change only when UpdateDisplay
        /// re-reads the model, not when a reset command runs.
        /// </summary>
        string _totalArea;
        string _totalVolume;
        string _totalTime;

        /// <summary>
        /// Falcon gate boom sensor state; the text is paired with Green while flowing and DarkGray
        /// otherwise.
        /// </summary>
        string _falconGateBoomStateText;
        Brush _falconGateBoomStateColor;

        /// <summary>
        /// Same text and brush pair for the selected controller's own flow signal. These are set
        /// only for IntelliFlow and LegacyIntelliFlow, so on a fresh instance with another
        /// controller they stay null.
        /// </summary>
        string _flowControlGateBoomStateText;
        Brush _flowControlGateBoomStateColor;

        /// <summary>
        /// Text is refreshed on every pass; the visibility is Visible only while no controller is
        /// selected.
        /// </summary>
        string _estimatedFlowRateText;
        Visibility _estimatedFlowRateVisibility;

        #endregion

        #region Constructor / Initialization Functions
        /// <summary>
        /// Subscribes to the update event before the first refresh, so later publishes drive
        /// UpdateDisplay. Commands are created and then UpdateDisplay is called directly, so the
        /// properties are filled at construction instead of staying at their defaults until the
        /// event is first published.
        /// </summary>
        public FlowControlLiquidViewModel()
        {
            // UpdateDisplay takes no arguments, so the event carries no payload and each publish
            // causes a full recompute from MainControlService.
            EventAggregator.GetEvent<ApplicationFlowControlLiquidViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }
        #endregion

        #region ViewModel Properties
        /// <summary>
        /// Every property below is a plain wrapper over its backing field through SetProperty. No
        /// setter computes anything; the values come from UpdateDisplay and its helpers.
        /// </summary>
        public string FlowControlModeText
        {
            get
            {
                return _flowControlModeText;
            }
            set
            {
                SetProperty(ref _flowControlModeText, value);
            }
        }

        public string FlowControlTypeBtnText
        {
            get
            {
                return _flowControlTypeBtnText;
            }
            set
            {
                SetProperty(ref _flowControlTypeBtnText, value);
            }
        }

        public Visibility FlowControllerVisibility
        {
            get
            {
                return _flowControllerVisibility;
            }
            set
            {
                SetProperty(ref _flowControllerVisibility, value);
            }
        }

        public string FlowControllerBtnText
        {
            get
            {
                return _flowControllerBtnText;
            }
            set
            {
                SetProperty(ref _flowControllerBtnText, value);
            }
        }

        public string ConnectedDeviceText
        {
            get
            {
                return _connectedDeviceText;
            }
            set
            {
                SetProperty(ref _connectedDeviceText, value);
            }
        }

        public Visibility ControllerInfoVisibility
        {
            get
            {
                return _controllerInfoVisibility;
            }
            set
            {
                SetProperty(ref _controllerInfoVisibility, value);
            }
        }

        public Visibility ControllerFlowStateVisibility
        {
            get
            {
                return _controllerFlowStateVisibility;
            }
            set
            {
                SetProperty(ref _controllerFlowStateVisibility, value);
            }
        }

        public string ControllerInfoText
        {
            get
            {
                return _ControllerInfoText;
            }
            set
            {
                SetProperty(ref _ControllerInfoText, value);
            }
        }

        public Visibility ControllerActionsVisibility
        {
            get
            {
                return _controllerActionsVisibility;
            }
            set
            {
                SetProperty(ref _controllerActionsVisibility, value);
            }
        }

        public Visibility TargetRateVisibility
        {
            get
            {
                return _targetRateVisibility;
            }
            set
            {
                SetProperty(ref _targetRateVisibility, value);
            }
        }

        public string TargetRateText
        {
            get
            {
                return _targetRateText;
            }
            set
            {
                SetProperty(ref _targetRateText, value);
            }
        }

        public string TotalArea
        {
            get
            {
                return _totalArea;
            }
            set
            {
                SetProperty(ref _totalArea, value);
            }
        }

        public string TotalVolume
        {
            get
            {
                return _totalVolume;
            }
            set
            {
                SetProperty(ref _totalVolume, value);
            }
        }

        public string TotalTime
        {
            get
            {
                return _totalTime;
            }
            set
            {
                SetProperty(ref _totalTime, value);
            }
        }

        public string FalconGateBoomStateText
        {
            get
            {
                return _falconGateBoomStateText;
            }
            set
            {
                SetProperty(ref _falconGateBoomStateText, value);
            }
        }

        public Brush FalconGateBoomStateColor
        {
            get
            {
                return _falconGateBoomStateColor;
            }
            set
            {
                SetProperty(ref _falconGateBoomStateColor, value);
            }
        }

        public string FlowControlGateBoomStateText
        {
            get
            {
                return _flowControlGateBoomStateText;
            }
            set
            {
                SetProperty(ref _flowControlGateBoomStateText, value);
            }
        }

        public Brush FlowControlGateBoomStateColor
        {
            get
            {
                return _flowControlGateBoomStateColor;
            }
            set
            {
                SetProperty(ref _flowControlGateBoomStateColor, value);
            }
        }

        public string EstimatedFlowRateText
        {
            get
            {
                return _estimatedFlowRateText;
            }
            set
            {
                SetProperty(ref _estimatedFlowRateText, value);
            }
        }

        public Visibility EstimatedFlowRateVisibility
        {
            get
            {
                return _estimatedFlowRateVisibility;
            }
            set
            {
                SetProperty(ref _estimatedFlowRateVisibility, value);
            }
        }
        #endregion

        #region Commands   
        /// <summary>
        /// Each command is assigned once in IntializeCommands; the private setters keep bound views
        /// from replacing them.
        /// </summary>
        public ICommand FlowControlModeCommand { get; private set; }
        public ICommand FlowControlTypeCommand { get; private set; }
        public ICommand FlowControllerCommand { get; private set; }
        public ICommand TargetRateCommand { get; private set; }
        public ICommand EstimatedFlowRateCommand { get; private set; }

        public ICommand ResetTotalAreaCommand { get; private set; }
        public ICommand ResetTotalVolumeCommand { get; private set; }
        public ICommand ResetTotalTimeCommand { get; private set; }


        /// <summary>
        /// All eight commands share SetupsGlobalMethods.CanExecute as their guard. The three
        /// selection commands are DelegateCommand&lt;object&gt; and ignore their parameter, while
        /// the rest take none.
        /// </summary>
        void IntializeCommands()
        {
            FlowControlModeCommand = new DelegateCommand<object>(FlowControlModeMethod, SetupsGlobalMethods.CanExecute);
            FlowControlTypeCommand = new DelegateCommand<object>(FlowControlTypeMethod, SetupsGlobalMethods.CanExecute);
            FlowControllerCommand = new DelegateCommand<object>(FlowControllerMethod, SetupsGlobalMethods.CanExecute);
            TargetRateCommand = new DelegateCommand(ShowTargetRateInput, SetupsGlobalMethods.CanExecute);
            EstimatedFlowRateCommand = new DelegateCommand(EstimatedFlowRateMethod, SetupsGlobalMethods.CanExecute);
            ResetTotalAreaCommand = new DelegateCommand(ResetTotalAreaMethod, SetupsGlobalMethods.CanExecute);
            ResetTotalVolumeCommand = new DelegateCommand(ResetTotalVolumeMethod, SetupsGlobalMethods.CanExecute);
            ResetTotalTimeCommand = new DelegateCommand(ResetTotalTimeMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Offers only the modes whose AdvancedVisibilityModel flag is set; if no flag is set,
        /// lists stays empty. The preselected entry is always Liquid rather than a value read from
        /// the model, matching the fixed Liquid mode text that UpdateDisplay shows.
        /// </summary>
        void FlowControlModeMethod(object parameter)
        {
            // Create list of allowed applications modes for model/configurations
            List<string> lists = new List<string>();

            if (MainControlService.AdvancedVisibilityModel.ControlModeDryGate)
            {
                lists.Add(E_FlowMode.DryGate.ToName());
            }

            // Both the FalconPro unlock and the DryMetered visibility flag are required; either
            // one alone leaves DryMetered out of the list.
            if (MainControlService.AdvancedUnlocksModel.FalconPro &&
                MainControlService.AdvancedVisibilityModel.ControlModeDryMetered)
            {
                lists.Add(E_FlowMode.DryMetered.ToName());
            }

            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquid)
            {
                lists.Add(E_FlowMode.Liquid.ToName());
            }

            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual)
            {
                lists.Add(E_FlowMode.LiquidDual.ToName());
            }


            // Convert List<string> to ObservableCollection<string>
            ObservableCollection<string> rateSourceLists = SetupsGlobalMethods.ConvertToObservableCollection(lists, true);

            // Set default flow mode display - Liquid
            var defaultRateModeSelection = E_FlowMode.Liquid.ToName();

            // Selection window
            ShowSelectionDialog(E_SelectionDialogType.FlowControlMode,
                TranslationSource.Instance["Dialog_Title_ApplicationMode"],
                defaultRateModeSelection, rateSourceLists);
        }

        /// <summary>
        /// FreeFlow and Standard are always offered, and Prescription is offered only when
        /// prescription maps are unlocked. The current FlowTypeLiquid is preselected.
        /// </summary>
        void FlowControlTypeMethod(object parameter)
        {
            // Create list of allowed applications types for model/configurations
            List<string> lists = new List<string>();

            lists.Add(E_FlowType.FreeFlow.ToName());
            lists.Add(E_FlowType.Standard.ToName());

            if (MainControlService.AdvancedUnlocksModel.PrescriptionMapsUnlocked())
            {
                lists.Add(E_FlowType.Prescription.ToName());
            }

            // Convert List<string> to ObservableCollection<string>
            ObservableCollection<string> rateSourceLists = SetupsGlobalMethods.ConvertToObservableCollection(lists, true);
            // Appended after the conversion, so Unspecified is always offered and always sits at
            // the end of the dialog list. Choosing it collapses the controller selector in
            // SetUIControlsVisibility.
            rateSourceLists.Add(E_FlowType.Unspecified.ToName());

            var defaultRateModeSelection = MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid.ToName();

            // Selection window
            ShowSelectionDialog(E_SelectionDialogType.FlowControlTypeLiquid,
                TranslationSource.Instance["Dialog_Title_ApplicationType"],
                defaultRateModeSelection, rateSourceLists);
        }

        /// <summary>
        /// Each controller is offered by its AdvancedVisibilityModel flag, except Capstan, which
        /// depends on an unlock. ErrorCheck tests the same three flags, so a saved controller that
        /// isn't offered here is set to None by the next UpdateDisplay.
        /// </summary>
        void FlowControllerMethod(object parameter)
        {
            // Create list of allowed applications types for model/configurations
            List<string> lists = new List<string>();

            // Options for use with the Liquid boom sensor, (Intelliflow3 works with gate and boom sensor(s) Dry Gate AND Liquid) 
            if (MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow)
            {
                lists.Add(E_FlowController.IntelliFlow.ToName());
            }
            if (MainControlService.AdvancedVisibilityModel.ControllerLegacyIntelliFlow)
            {
                lists.Add(E_FlowController.LegacyIntelliFlow.ToName());
            }
            // Add Capstan Premium Unlocks ONLY
            if (MainControlService.AdvancedUnlocksModel.ControllerCapstan)
            {
                lists.Add(E_FlowController.Capstan.ToName());
            }

            // Convert List<string> to ObservableCollection<string>
            ObservableCollection<string> rateSourceLists = SetupsGlobalMethods.ConvertToObservableCollection(lists, true);
            // None is appended last so that a controller can always be cleared, even when no
            // controller flag is set.
            rateSourceLists.Add(E_FlowController.None.ToName());

            // The current liquid controller is preselected. Because ErrorCheck runs on every
            // refresh, this is normally a controller the list above contains, or None.
            var defaultRateModeSelection = MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid.ToName();

            // Selection window

            ShowSelectionDialog(E_SelectionDialogType.FlowControllerLiquid,
                    TranslationSource.Instance["Dialog_Title_LiquidController"],
                    defaultRateModeSelection, rateSourceLists);
        }

        /// <summary>
        /// Seeds the numeric dialog with the model's current target rate. The dialog type tag
        /// FlowLiquidTargetApplicationRate keeps this entry apart from the estimated flow rate,
        /// which uses the same NumericDialogInputData shape.
        /// </summary>
        void ShowTargetRateInput()
        {
            NumericDialogInputData rateData = new NumericDialogInputData
                (MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid);

            ShowNumericInputDialog(E_NumericDialogType.FlowLiquidTargetApplicationRate, rateData);
        }

        /// <summary>
        /// Same pattern as ShowTargetRateInput, applied to the estimated flow rate. The view only
        /// shows this value while FlowControllerLiquid is None, as decided in
        /// SetUIControlsVisibility.
        /// </summary>
        void EstimatedFlowRateMethod()
        {

            NumericDialogInputData rateData = new NumericDialogInputData
                (MainControlService.ApplicationFlowControlLiquidModel.EstimatedFlowRateLiquid);

            ShowNumericInputDialog(E_NumericDialogType.FlowLiquidEstimatedFlowRate, rateData);
        }

        /// <summary>
        /// Only signals the reset through the shared StatusChanges object. TotalArea is not changed
        /// here; it changes only when UpdateDisplay next reads RetentionItemsModel.
        /// </summary>
        void ResetTotalAreaMethod()
        {
            MainControlService.CurrentStatus.StatusChanges.ResetTotalLiquidArea.SetStatusChange();
        }

        /// <summary>
        /// Same signalling pattern as ResetTotalAreaMethod, for the liquid volume total shown in
        /// TotalVolume.
        /// </summary>
        void ResetTotalVolumeMethod()
        {
            MainControlService.CurrentStatus.StatusChanges.ResetTotalLiquidVolume.SetStatusChange();
        }

        /// <summary>
        /// Same signalling pattern for the liquid time total shown in TotalTime.
        /// </summary>
        void ResetTotalTimeMethod()
        {
            MainControlService.CurrentStatus.StatusChanges.ResetTotalLiquidTime.SetStatusChange();
        }


        #endregion

        #region Secondary Functions   
        /// <summary>
        /// The order of the first three calls matters. UpdateFlowControlStatus fills
        /// ControllerInfoText, which SetUIControlsVisibility reads, and ErrorCheck runs before the
        /// visibilities and button texts so both see a corrected controller. Example: with Capstan
        /// saved but no longer unlocked, the controller text ends in None, the estimated flow rate
        /// is shown and the controller actions are collapsed.
        /// </summary>
        void UpdateDisplay()
        {
            // Runs first because it produces ControllerInfoText, which the visibility step below
            // turns into ControllerInfoVisibility.
            UpdateFlowControlStatus();

            // Must come before SetUIControlsVisibility and the controller button text, so both
            // reflect a controller that has been reset to None.
            ErrorCheck();

            // Visibilities are decided before the texts, but every text below is still assigned on
            // each pass, even when its control is collapsed. FlowControlModeText always names
            // Liquid, whatever the model holds.
            SetUIControlsVisibility();

            //FlowControl Model display
            FlowControlModeText = $"{TranslationSource.Instance["FlowControl_Text_FlowMode"]}: {E_FlowMode.Liquid.ToName()}";

            //Statatus - Flow Type
            FlowControlTypeBtnText =
                $"{TranslationSource.Instance["FlowControl_Text_FlowType"]}: " +
                $"{MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid.ToName()}";


            //Statatus - Flow Controller
            FlowControllerBtnText =
                $"{TranslationSource.Instance["FlowControl_Text_Controller"]}: " +
                $"{MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid.ToName()}";

            //Target Rate
            TargetRateText =
                MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.
                    FormattedText();

            // Estimated Flow Rate text
            EstimatedFlowRateText = MainControlService.ApplicationFlowControlLiquidModel.EstimatedFlowRateLiquid.FormattedText();

            //Total Area
            TotalArea =
                MainControlService.RetentionItemsModel.TotalAreaLiquid.
                    FormattedText();

            //Total Volume
            TotalVolume =
                MainControlService.RetentionItemsModel.TotalVolumeLiquid.
                    FormattedText();

            //Total Time
            TotalTime =
                MainControlService.RetentionItemsModel.TotalTimeLiquid.
                    FormattedText();


            //Falcon Gate Boom Sensor (only for basic sensor application/flow/controllers)
            FalconGateBoomStateText = MainControlService.CurrentStatus.FalconGateBoomFlowing ?
                $"{TranslationSource.Instance["FlowControl_Text_DispSensor"]}: " +
                $"{TranslationSource.Instance["FlowControl_Text_Flowing"]}" :
                $"{TranslationSource.Instance["FlowControl_Text_DispSensor"]}: " +
                $"{TranslationSource.Instance["FlowControl_Text_NoFlow"]}";

            // Follows the same FalconGateBoomFlowing flag as the text above: Green when flowing,
            // DarkGray when not.
            FalconGateBoomStateColor = MainControlService.CurrentStatus.FalconGateBoomFlowing ?
                GlobalBrushes.Green : GlobalBrushes.DarkGray;


            //Flow Control Gate Boom Sender - only for basic intelliflow controllers
            switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
            {
                // IntelliFlow takes its flow state from the primary liquid boom pressure switch.
                // Controllers with no case in this switch leave the gate boom text and color at
                // their previous values.
                case E_FlowController.IntelliFlow:

                    FlowControlGateBoomStateText = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomPressureSwitch ?
                    $"{TranslationSource.Instance["FlowControl_Text_FlowDisp"]}: " +
                    $"{TranslationSource.Instance["FlowControl_Text_Flowing"]}" :
                    $"{TranslationSource.Instance["FlowControl_Text_FlowDisp"]}: " +
                    $"{TranslationSource.Instance["FlowControl_Text_NoFlow"]}";

                    FlowControlGateBoomStateColor = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomPressureSwitch ?
                    GlobalBrushes.Green : GlobalBrushes.DarkGray;

                    break;
                // LegacyIntelliFlow uses the hopper-open status bit instead of a pressure switch,
                // with the same Flowing/NoFlow text and Green/DarkGray mapping.
                case E_FlowController.LegacyIntelliFlow:

                    FlowControlGateBoomStateText = MainControlService.CurrentStatus.LegacyIntelliFlowStatus.Status_Hopper_Open ?
                    $"{TranslationSource.Instance["FlowControl_Text_FlowDisp"]}: " +
                    $"{TranslationSource.Instance["FlowControl_Text_Flowing"]}" :
                    $"{TranslationSource.Instance["FlowControl_Text_FlowDisp"]}: " +
                    $"{TranslationSource.Instance["FlowControl_Text_NoFlow"]}";

                    FlowControlGateBoomStateColor = MainControlService.CurrentStatus.LegacyIntelliFlowStatus.Status_Hopper_Open ?
                    GlobalBrushes.Green : GlobalBrushes.DarkGray;

                    break;
            }
        }

        /// <summary>
        /// Falls back to None when the saved controller is no longer enabled: Capstan is checked
        /// against its unlock, and IntelliFlow and LegacyIntelliFlow against their visibility
        /// flags. The controller can match only one check, so the early returns only skip
        /// comparisons that would be false anyway. A controller that is still enabled, or None, is
        /// left unchanged.
        /// </summary>
        void ErrorCheck()
        {
            //Checks for Capstan "controller"
            if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.Capstan &&
                MainControlService.AdvancedUnlocksModel.ControllerCapstan == false)
            {
                // Writes straight to the shared model, so any other code reading
                // FlowControllerLiquid also sees None after this refresh.
                MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid = E_FlowController.None;

                return;
            }

            //Checks for IntelliFlow "controller"
            if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow &&
                MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow == false)
            {
                MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid = E_FlowController.None;

                return;
            }

            //Checks for Legacy IntelliFlow "controller"
            if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.LegacyIntelliFlow &&
                MainControlService.AdvancedVisibilityModel.ControllerLegacyIntelliFlow == false)
            {
                MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid = E_FlowController.None;

            }
        }

        /// <summary>
        /// Uses Collapsed rather than Hidden, so hidden controls take no layout space. The
        /// controller selector is shown for any specified flow type, while controller actions need
        /// both a specified type and a controller other than None. Example: Standard with None
        /// shows the selector but not the actions.
        /// </summary>
        void SetUIControlsVisibility()
        {
            //Visibility of Flow Controller UI control
            FlowControllerVisibility = MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.Unspecified ?
                Visibility.Collapsed : Visibility.Visible;

            //Visibility of Controller Actions UI control
            ControllerActionsVisibility = MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid != E_FlowType.Unspecified &&
                MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid != E_FlowController.None ?
                Visibility.Visible : Visibility.Collapsed;


            //Visibility of Target Rate
            TargetRateVisibility = MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid != E_FlowController.None &&
                MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.FreeFlow ||
                MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.Standard ||
                MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.Prescription ?
                Visibility.Visible : Visibility.Collapsed;

            // The opposite of the controller actions: shown only while no controller is selected,
            // and collapsed for every actual controller.
            EstimatedFlowRateVisibility = MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.None ?
                Visibility.Visible : Visibility.Collapsed;


            // Depends on UpdateFlowControlStatus having run earlier in the same pass. An
            // IntelliFlow with an unrecognised CAN device type, or any LegacyIntelliFlow, leaves
            // the text empty, which collapses the info panel.
            ControllerInfoVisibility = ControllerInfoText.Equals("") ?
                Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Sets the connected-device note, the controller state text and the flow-state visibility
        /// for the two controllers that report status here. The switch has no case for None or
        /// Capstan, so for those these three properties keep whatever the previous pass left.
        /// </summary>
        void UpdateFlowControlStatus()
        {
            switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
            {
                // Each of the three recognised CAN device types gets its own translated note. All
                // three show the same state line, built as the ControllerState label, a colon, and
                // the name of IntelliFlowStatus.MachineState, and all make the flow-state row
                // visible.
                case E_FlowController.IntelliFlow:

                    // Update Intelliflow Connected Status - NOTE: device attached is user configuration independant
                    if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IntelliFlowDryOnly)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF2LiqCon"];
                        ControllerInfoText =
                            $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: " +
                            $"{MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}";
                        ControllerFlowStateVisibility = Visibility.Visible;
                    }
                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.LiquidOnly)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF3LiqCon"];
                        ControllerInfoText =
                            $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: " +
                            $"{MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}";
                        ControllerFlowStateVisibility = Visibility.Visible;
                    }
                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF3Dry)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF3DualLiqCon"];
                        ControllerInfoText =
                            $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: " +
                            $"{MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}";
                        ControllerFlowStateVisibility = Visibility.Visible;
                    }
                    else
                    {
                        // Any other reported device type clears the state text and collapses the
                        // flow-state row, which also collapses the info panel in
                        // SetUIControlsVisibility.
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_NoIF"];
                        ControllerInfoText = "";
                        ControllerFlowStateVisibility = Visibility.Collapsed;
                    }

                    break;
                // LegacyIntelliFlow shows no machine state here, so ControllerInfoText is always
                // cleared. Its two notes are fixed literals rather than TranslationSource lookups.
                case E_FlowController.LegacyIntelliFlow:

                    ControllerInfoText = "";
                    // The heartbeat flag is the only connection test for this controller; when it
                    // is false, the flow-state row is collapsed.
                    if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
                    {
                        ConnectedDeviceText = "Legacy IntelliFlow Connected";
                        ControllerInfoText = "";
                        ControllerFlowStateVisibility = Visibility.Visible;
                    }
                    else
                    {
                        ConnectedDeviceText = "Legacy Intelliflow Controller not Detected";
                        ControllerFlowStateVisibility = Visibility.Collapsed;
                    }
                    break;
            }
        }
        #endregion
    }
}
