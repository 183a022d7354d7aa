/*
 * A WPF view model drives an application setup screen: a side menu of buttons and a set of pages,
 * of which the page shown is picked by a string name. The constructor subscribes to two aggregator
 * events, builds the commands, opens the flow control page, sizes each button's font, and then
 * runs UpdateDisplay. ShowViewMethod turns a requested page name into one specific page, reports
 * it to ConfigManagerService, and makes only that page visible. UpdateDisplay runs again on each
 * view-update or menu-enable event and re-reads the flow mode and error state from
 * MainControlService. _flowModeSelected carries the page choice from ShowViewMethod into those
 * later refreshes.
 */
using System;
using Prism.Commands;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Falcon.Setups.Classes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Fentenor.Enums;
using System.Windows.Media;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Model;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// Every bound property goes through SetProperty, so the view is notified only when a value
    /// actually changes.
    /// </summary>
    public class ApplicationInterfaceViewModel : ViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// True only while the last page requested through ShowViewMethod was the generic "Flow
        /// Control" name. SetSubFlowUIVisibility reads it, so a change of flow mode during a
        /// refresh can swap in the matching flow sub-page without disturbing any other selected
        /// page.
        /// </summary>
        private bool _flowModeSelected;

        #endregion Private Fields

        #region Constructors

        public ApplicationInterfaceViewModel()
        {
            //register to notification of updates to the applicationview
            EventAggregator.GetEvent<ApplicationViewUpdateEvent>().Subscribe(UpdateDisplay);

            //register to notification of menu enabled/disabled command
            EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Subscribe(ReceiveMenuEnabledEvent);

            IntializeCommands();

            // This must come before UpdateDisplay below. It sets _flowModeSelected to true, and
            // without that the refresh would collapse all five flow-control pages, leaving no page
            // visible on first display.
            ShowViewMethod("Flow Control");

            //get the maximum font size that will fit nicely on the button
            FlowControlButtonFontSize = SetFontsize("Flow Control");
            // Each call builds and measures a throwaway TextBox, so this constructor must run on a
            // thread that can create WPF controls.
            BoomDispersalButtonFontSize = SetFontsize("Boom Dispersal");
            HopperButtonFontSize = SetFontsize("Hopper");
            MeteredDispersalButtonFontSize = SetFontsize("Metered Dispersal");
            GateDispersalButtonFontSize = SetFontsize("Gate Dispersal");
            SingleProfileButtonFontSize = SetFontsize("Single Profile Settings");

            // Before this call the button visibilities still hold the enum default,
            // Visibility.Visible, and the error brushes are null. This first refresh gives them
            // real values.
            UpdateDisplay();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Starts enabled and stays so until an ApplicationMenuEnabledCommand event sets it through
        /// ReceiveMenuEnabledEvent.
        /// </summary>
        private bool _menuButtonsEnabled = true;
        public bool MenuButtonsEnabled
        {
            get => _menuButtonsEnabled;
            set => SetProperty(ref _menuButtonsEnabled, value);
        }

        #region Visibility Properties

        /// <summary>
        /// Page visibilities are written together by ShowViewMethod. For the five flow-control
        /// pages, SetSubFlowUIVisibility writes them again on every refresh.
        /// </summary>
        private Visibility _flowControlLiquidViewVisibility;
        public Visibility FlowControlLiquidViewVisibility
        {
            get => _flowControlLiquidViewVisibility;
            set => SetProperty(ref _flowControlLiquidViewVisibility, value);
        }

        private Visibility _flowControlLiquidDualViewVisibility;
        public Visibility FlowControlLiquidDualViewVisibility
        {
            get => _flowControlLiquidDualViewVisibility;
            set => SetProperty(ref _flowControlLiquidDualViewVisibility, value);
        }

        private Visibility _flowControlDryGateViewVisibility;
        public Visibility FlowControlDryGateViewVisibility
        {
            get => _flowControlDryGateViewVisibility;
            set => SetProperty(ref _flowControlDryGateViewVisibility, value);
        }

        private Visibility _flowControlDryMeteredViewVisibility;
        public Visibility FlowControlDryMeteredViewVisibility
        {
            get => _flowControlDryMeteredViewVisibility;
            set => SetProperty(ref _flowControlDryMeteredViewVisibility, value);
        }

        private Visibility _flowControlNoneViewVisibility;
        public Visibility FlowControlNoneViewVisibility
        {
            get => _flowControlNoneViewVisibility;
            set => SetProperty(ref _flowControlNoneViewVisibility, value);
        }

        private Visibility _boomDispersalViewVisibility;
        public Visibility BoomDispersalViewVisibility
        {
            get => _boomDispersalViewVisibility;
            set => SetProperty(ref _boomDispersalViewVisibility, value);
        }

        private Visibility _hopperViewVisibility;
        public Visibility HopperViewVisibility
        {
            get => _hopperViewVisibility;
            set => SetProperty(ref _hopperViewVisibility, value);
        }

        private Visibility _gateDispersalViewVisibility;
        public Visibility GateDispersalViewVisibility
        {
            get => _gateDispersalViewVisibility;
            set => SetProperty(ref _gateDispersalViewVisibility, value);
        }

        private Visibility _drySingleProfileSettingsViewVisibility;
        public Visibility DrySingleProfileSettingsViewVisibility
        {
            get => _drySingleProfileSettingsViewVisibility;
            set => SetProperty(ref _drySingleProfileSettingsViewVisibility, value);
        }

        /// <summary>
        /// Menu button visibilities are derived from the flow mode in SetUIControlsVisibility on
        /// every refresh.
        /// </summary>
        private Visibility _boomDispersalBtnVisibility;
        public Visibility BoomDispersalBtnVisibility
        {
            get => _boomDispersalBtnVisibility;
            set => SetProperty(ref _boomDispersalBtnVisibility, value);
        }

        private Visibility _gateDispersalBtnVisibility;
        public Visibility GateDispersalBtnVisibility
        {
            get => _gateDispersalBtnVisibility;
            set => SetProperty(ref _gateDispersalBtnVisibility, value);
        }

        private Visibility _singleProfileSettingsBtnVisibility;
        public Visibility SingleProfileSettingsBtnVisibility
        {
            get => _singleProfileSettingsBtnVisibility;
            set => SetProperty(ref _singleProfileSettingsBtnVisibility, value);
        }

        private Visibility _meteredDispersalViewVisibility;
        public Visibility MeteredDispersalViewVisibility
        {
            get => _meteredDispersalViewVisibility;
            set => SetProperty(ref _meteredDispersalViewVisibility, value);
        }

        private Visibility _meteredDispersalBtnVisibility;
        public Visibility MeteredDispersalBtnVisibility
        {
            get => _meteredDispersalBtnVisibility;
            set => SetProperty(ref _meteredDispersalBtnVisibility, value);
        }

        #endregion Visibility Properties

        #region Error Properties

        /// <summary>
        /// Button highlight brushes are reset on every refresh. SetUIErrorVisibility sets only the
        /// boom dispersal brush to anything but transparent.
        /// </summary>
        private Brush _flowControlButtonErrorColor;
        public Brush FlowControlButtonErrorColor
        {
            get => _flowControlButtonErrorColor;
            set => SetProperty(ref _flowControlButtonErrorColor, value);
        }

        private Brush _boomDispersalButtonErrorColor;
        public Brush BoomDispersalButtonErrorColor
        {
            get => _boomDispersalButtonErrorColor;
            set => SetProperty(ref _boomDispersalButtonErrorColor, value);
        }

        private Brush _hopperButtonErrorColor;
        public Brush HopperButtonErrorColor
        {
            get => _hopperButtonErrorColor;
            set => SetProperty(ref _hopperButtonErrorColor, value);
        }

        private Brush _gateDispersalButtonErrorColor;
        public Brush GateDispersalButtonErrorColor
        {
            get => _gateDispersalButtonErrorColor;
            set => SetProperty(ref _gateDispersalButtonErrorColor, value);
        }

        private Brush _meteredDispersalButtonErrorColor;
        public Brush MeteredDispersalButtonErrorColor
        {
            get => _meteredDispersalButtonErrorColor;
            set => SetProperty(ref _meteredDispersalButtonErrorColor, value);
        }

        private Brush _singleProfileSettingsButtonErrorColor;
        public Brush SingleProfileSettingsButtonErrorColor
        {
            get => _singleProfileSettingsButtonErrorColor;
            set => SetProperty(ref _singleProfileSettingsButtonErrorColor, value);
        }

        #endregion Error Properties

        #region Font Size Properties

        /// <summary>
        /// Font sizes are computed once, in the constructor, by SetFontsize.
        /// </summary>
        private float _flowControlButtonFontSize;
        public float FlowControlButtonFontSize
        {
            get => _flowControlButtonFontSize;
            set => SetProperty(ref _flowControlButtonFontSize, value);
        }

        private float _boomDispersalButtonFontSize;
        public float BoomDispersalButtonFontSize
        {
            get => _boomDispersalButtonFontSize;
            set => SetProperty(ref _boomDispersalButtonFontSize, value);
        }

        private float _hopperButtonFontSize;
        public float HopperButtonFontSize
        {
            get => _hopperButtonFontSize;
            set => SetProperty(ref _hopperButtonFontSize, value);
        }

        private float _gateDispersalButtonFontSize;
        public float GateDispersalButtonFontSize
        {
            get => _gateDispersalButtonFontSize;
            set => SetProperty(ref _gateDispersalButtonFontSize, value);
        }

        private float _singleProfileButtonFontSize;
        public float SingleProfileButtonFontSize
        {
            get => _singleProfileButtonFontSize;
            set => SetProperty(ref _singleProfileButtonFontSize, value);
        }

        private float _meteredDispersalButtonFontSize;
        public float MeteredDispersalButtonFontSize
        {
            get => _meteredDispersalButtonFontSize;
            set => SetProperty(ref _meteredDispersalButtonFontSize, value);
        }

        #endregion Font Size Properties

        #endregion Public Properties

        #region Public Commands

        /// <summary>
        /// The command parameter is the page name, handed unchanged to ShowViewMethod.
        /// </summary>
        public ICommand ShowViewCommand { get; private set; }
        public ICommand ReturnToMainSetupCommand { get; private set; }
        public ICommand FlowControlModeCommand { get; private set; }
        public ICommand FlowControlTypeCommand { get; private set; }
        public ICommand FlowControllerCommand { get; private set; }
        public ICommand TargetFlowRateCommand { get; private set; }

        #endregion Public Commands

        #region Initialize Methods

        private void IntializeCommands()
        {
            // Both commands take a string parameter. Whether they may run is decided by
            // SetupsGlobalMethods.CanExecute.
            ShowViewCommand = new DelegateCommand<string>(ShowViewMethod, SetupsGlobalMethods.CanExecute);
            ReturnToMainSetupCommand = new DelegateCommand<string>(ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
        }

        #endregion Initialize Methods

        #region Command Methods

        private void ShowViewMethod(string parameter)
        {
            // This must be recorded before the parameter is rewritten below, since afterwards it
            // no longer equals "Flow Control". A null parameter throws here.
            _flowModeSelected = parameter.Equals("Flow Control");

            // The generic flow page name is replaced by the page for the current mode. For
            // example, with FlowMode set to DryMetered, the name becomes "Flow Control Dry
            // Metered", and only FlowControlDryMeteredViewVisibility ends up visible.
            if (parameter == "Flow Control")
            {
                switch(MainControlService.ApplicationFlowControlModel.FlowMode)
                {
                    case E_FlowMode.DryGate:
                        parameter = "Flow Control Dry Gate";
                        break;
                    case E_FlowMode.DryMetered:
                        parameter = "Flow Control Dry Metered";
                        break;
                    case E_FlowMode.Liquid:
                        parameter = "Flow Control Liquid";
                        break;
                    case E_FlowMode.LiquidDual:
                        parameter = "Flow Control Liquid Dual";
                        break;
                    // None, and any mode not listed above, lands on the "No Flow Control" page.
                    default:
                        parameter = "No Flow Control";
                        break;
                }
            }

            // The config manager receives the mapped, mode-specific name, not the one the command
            // passed in.
            ConfigManagerService.SetActiveView(parameter, true, false);

            // Each comparison is an exact, case-sensitive match. At most one page becomes visible,
            // and a name matching none of these collapses every page.
            FlowControlLiquidViewVisibility = parameter.Equals("Flow Control Liquid") ? Visibility.Visible : Visibility.Collapsed;
            FlowControlLiquidDualViewVisibility = parameter.Equals("Flow Control Liquid Dual") ? Visibility.Visible : Visibility.Collapsed;
            FlowControlDryGateViewVisibility = parameter.Equals("Flow Control Dry Gate") ? Visibility.Visible : Visibility.Collapsed;
            FlowControlDryMeteredViewVisibility = parameter.Equals("Flow Control Dry Metered") ? Visibility.Visible : Visibility.Collapsed;
            FlowControlNoneViewVisibility = parameter.Equals("No Flow Control") ? Visibility.Visible : Visibility.Collapsed;
            BoomDispersalViewVisibility = parameter.Equals("Boom Dispersal") ? Visibility.Visible : Visibility.Collapsed;
            HopperViewVisibility = parameter.Equals("Hopper") ? Visibility.Visible : Visibility.Collapsed;
            DrySingleProfileSettingsViewVisibility = parameter.Equals("Single Profile Settings") ? Visibility.Visible : Visibility.Collapsed;
            GateDispersalViewVisibility = parameter.Equals("Gate Dispersal") ? Visibility.Visible : Visibility.Collapsed;
            MeteredDispersalViewVisibility = parameter.Equals("Metered Dispersal") ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The parameter is published unchanged; what happens next is up to the subscribers of
        /// ReturnToMainSetupEvent.
        /// </summary>
        private void ReturnToMainSetup(string parameter)
        {
            //used to return to the setup selection screen
            EventAggregator.GetEvent<ReturnToMainSetupEvent>().Publish(parameter);
        }

        #endregion Command Methods

        #region Private Methods

        /// <summary>
        /// The three steps read the current MainControlService state and write separate properties,
        /// so none depends on another's result.
        /// </summary>
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();
            SetSubFlowUIVisibility();
            SetUIErrorVisibility();
        }

        /// <summary>
        /// This only touches the five flow-control pages, re-deriving them from the current flow
        /// mode. While another page such as Hopper is selected, _flowModeSelected is false, so all
        /// five stay collapsed and the selected page is left as it is.
        /// </summary>
        private void SetSubFlowUIVisibility()
        {
            // For example, if the flow page is open in Liquid mode and the mode changes to
            // DryGate, Liquid collapses and Dry Gate shows. ConfigManagerService.SetActiveView is
            // not called here, so it keeps the name from the last ShowViewMethod call.
            FlowControlLiquidViewVisibility = _flowModeSelected && MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid ? Visibility.Visible : Visibility.Collapsed;
            FlowControlLiquidDualViewVisibility = _flowModeSelected && MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.LiquidDual ? Visibility.Visible : Visibility.Collapsed;
            FlowControlDryGateViewVisibility = _flowModeSelected && MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate ? Visibility.Visible : Visibility.Collapsed;
            FlowControlDryMeteredViewVisibility = _flowModeSelected && MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered ? Visibility.Visible : Visibility.Collapsed;
            FlowControlNoneViewVisibility = _flowModeSelected && MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.None ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Returns the largest size, starting from the configured maximum and stepping down by 0.5,
        /// at which the text measures no wider than the left menu text width. The loop also stops
        /// once the size is no longer above the minimum, so the result can sit up to 0.5 below the
        /// minimum when the gap is not a multiple of 0.5. For example, a minimum of 9.75 reached
        /// from 10 yields 9.5. Text that is still too wide at that size is returned anyway.
        /// </summary>
        private float SetFontsize(string text)
        {
            //set fontsize
            var fontSize = SetupsGlobal.CONST_BUTTON_MAX_FONT_SIZE;

            //fake textbox for size info
            var textBox = new TextBox();
            // The TextBox is never shown. It only supplies the target width and the default font
            // family, style, weight, stretch and foreground used for measuring.
            textBox.Width = SetupsGlobal.CONST_LEFT_MENU_BUTTON_TEXT_WIDTH;
            textBox.FontSize = fontSize;
            textBox.Text = text;

            // FormattedText measures in device-independent units, the same units as TextBox.Width,
            // so the widths can be compared directly.
            var formattedText = new FormattedText(textBox.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(textBox.FontFamily, textBox.FontStyle, textBox.FontWeight, textBox.FontStretch), fontSize, textBox.Foreground, VisualTreeHelper.GetDpi(textBox).PixelsPerDip);

            while (formattedText.Width > textBox.Width && fontSize > SetupsGlobal.CONST_BUTTON_MIN_FONT_SIZE)
            {
                fontSize -= .5f;
                // Each step rebuilds the measurement at the new size, since the FormattedText is
                // created for one size.
                formattedText = new FormattedText(textBox.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(textBox.FontFamily, textBox.FontStyle, textBox.FontWeight, textBox.FontStretch), fontSize, textBox.Foreground, VisualTreeHelper.GetDpi(textBox).PixelsPerDip);
            }

            return fontSize;
        }

        /// <summary>
        /// Boom dispersal turns red while the swath reduction error in ErrorEngineModel is set.
        /// Every other button is set back to transparent on each refresh.
        /// </summary>
        private void SetUIErrorVisibility()
        {
            FlowControlButtonErrorColor = Brushes.Transparent;
            BoomDispersalButtonErrorColor = MainControlService.ErrorEngineModel.SwathBoomValvesSwathReduction.Error ? GlobalBrushes.Red : Brushes.Transparent;
            HopperButtonErrorColor = Brushes.Transparent;
            GateDispersalButtonErrorColor = Brushes.Transparent;
            MeteredDispersalButtonErrorColor = Brushes.Transparent;
            SingleProfileSettingsButtonErrorColor = Brushes.Transparent;
        }

        /// <summary>
        /// Only the flow mode chooses which buttons appear: Liquid shows boom dispersal, DryGate
        /// shows gate dispersal, and DryMetered shows metered dispersal. Single profile settings
        /// also needs DryGateControl to be NotSet. LiquidDual and None show none of these four
        /// buttons.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            BoomDispersalBtnVisibility = MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid ? Visibility.Visible : Visibility.Collapsed;
            GateDispersalBtnVisibility = MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate ? Visibility.Visible : Visibility.Collapsed;
            MeteredDispersalBtnVisibility = MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered ? Visibility.Visible : Visibility.Collapsed;
            SingleProfileSettingsBtnVisibility = MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate && MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.NotSet ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion Private Methods

        #region Event Handler Methods

        /// <summary>
        /// The enabled flag is stored before the full refresh, so bindings see the new state
        /// alongside the re-derived visibilities and error colours.
        /// </summary>
        private void ReceiveMenuEnabledEvent(bool _pEnabled)
        {
            MenuButtonsEnabled = _pEnabled;
            UpdateDisplay();
        }

        #endregion Event Handler Methods
    }
}
