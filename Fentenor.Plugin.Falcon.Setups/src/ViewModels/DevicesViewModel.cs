/*
 * Runs a WPF devices setup screen with a left-hand menu. Each menu entry has a button visibility,
 * a view visibility, an error brush and a font size, all exposed as bindable properties.
 * ShowViewCommand passes a view name to ShowViewMethod, which makes the matching view Visible and
 * collapses the others. UpdateDisplay runs on DevicesViewUpdateEvent and on
 * ApplicationMenuEnabledCommand: it recomputes which buttons appear from MainControlService models
 * and moves away from a view whose button has just been hidden. Font sizes are worked out once, in
 * the constructor, by shrinking each label until it fits the menu text width.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Model;


namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// Every backing field below is written only through its property's SetProperty call, never
    /// directly, so all state changes go through the same setter path that the view binds to.
    /// </summary>
    public class DevicesViewModel : CustomViewModelBase
    {
        #region Fields
        /// <summary>
        /// Embedded in the failure message written by SetUIControlsVisibility, so log entries name
        /// the file they came from.
        /// </summary>
        private const string CODE_FILE = "DevicesViewModel.cs";

        private float _aimmsButtonFontSize;

        private Visibility _aimmsButtonVisibility;

        private Visibility _aimmsViewVisibility;

        private Visibility _inputViewVisibility;

        private Visibility _outputGateSetupViewVisibility;

        private Visibility _inputBtnVisibility;

        private Visibility _outputBtnVisibility;

        /// <summary>
        /// Reset to Transparent on every UpdateDisplay; nothing in this class sets it to any other
        /// brush.
        /// </summary>
        private Brush _inputButtonErrorColor;

        private Brush _outputButtonErrorColor;

        private float _inputButtonFontSize;

        private float _outputButtonFontSize;

        private Visibility _spreaderSetupViewVisibility;

        private Visibility _initialGateSetupViewVisibility;

        private Visibility _meterateSetupViewVisibility;

        private Visibility _initialGateSetupBtnVisibility;

        private Brush _initialGateSetupButtonErrorColor;

        private float _initialGateSetupButtonFontSize;

        private float _meterateSetupButtonFontSize;

        private float _spreaderSetupButtonFontSize;

        private Visibility _boomControlsButtonVisibility;

        private Visibility _boomControlsViewVisibility;

        private Visibility _liquidAdvancedViewVisibility;

        private Visibility _liquidAdvancedBtnVisibility;

        private Visibility _LiquidAccessoriesButtonVisibility;

        private Visibility _liquidAccessoriesViewVisibility;

        private Visibility _agLaserButtonVisibility;

        private Visibility _agLaserViewVisibility;

        private Visibility _liquidControlButtonVisibility;

        private Visibility _liquidControlViewVisibility;

        private Visibility _falconAdvancedButtonVisibility;

        private Visibility _falconAdvancedViewVisibility;

        private Visibility _aircraftSetupButtonVisibility;

        private Visibility _aircraftSetupViewVisibility;

        /// <summary>
        /// Starts true, so menu buttons are enabled until the first ApplicationMenuEnabledCommand
        /// event supplies a value.
        /// </summary>
        private bool _menuButtonsEnabled = true;

        /// <summary>
        /// This is the only error brush here that can become red; SetUIErrorVisibility sets it from
        /// the swath reduction error on every refresh.
        /// </summary>
        private Brush _boomControlsButtonErrorColor;

        private Brush _liquidAdvancedButtonErrorColor;

        private Brush _liquidAccessoriesButtonErrorColor;

        private Brush _agLaserButtonErrorColor;

        private Brush _liquidControlButtonErrorColor;

        private Brush _falconAdvancedButtonErrorColor;

        private Brush _aircraftSetupButtonErrorColor;

        private float _boomControlsButtonFontSize;

        private float _liquidAdvancedButtonFontSize;

        private float _liquidAccessoriesButtonFontSize;

        private float _agLaserButtonFontSize;

        private float _liquidControllersButtonFontSize;

        private float _falconAdvancedButtonFontSize;

        private float _aircraftSetupButtonFontSize;

        private Visibility _meterateSetupBtnVisibility;

        #endregion Fields

        #region Properties
        public float AIMMSButtonFontSize
        {
            get { return _aimmsButtonFontSize; }
            set { SetProperty(ref _aimmsButtonFontSize, value); }
        }

        public Visibility AIMMSButtonVisibility
        {
            get { return _aimmsButtonVisibility; }
            set { SetProperty(ref _aimmsButtonVisibility, value); }
        }

        public Visibility AIMMSViewVisibility
        {
            get { return _aimmsViewVisibility; }
            set { SetProperty(ref _aimmsViewVisibility, value); }
        }

        /// <summary>
        /// Visible only while ShowViewMethod was last called with "Input".
        /// </summary>
        public Visibility InputViewVisibility
        {
            get { return _inputViewVisibility; }
            set { SetProperty(ref _inputViewVisibility, value); }
        }


        /// <summary>
        /// Backed by _outputGateSetupViewVisibility and set by ShowViewMethod for the "Output" key.
        /// </summary>
        public Visibility OutputViewVisibility
        {
            get { return _outputGateSetupViewVisibility; }
            set { SetProperty(ref _outputGateSetupViewVisibility, value); }
        }

        public Visibility InputBtnVisibility
        {
            get { return _inputBtnVisibility; }
            set { SetProperty(ref _inputBtnVisibility, value); }
        }


        public Visibility OutputBtnVisibility
        {
            get { return _outputBtnVisibility; }
            set { SetProperty(ref _outputBtnVisibility, value); }
        }

        public System.Windows.Media.Brush InputButtonErrorColor
        {
            get { return _inputButtonErrorColor; }
            set { SetProperty(ref _inputButtonErrorColor, value); }
        }

        public System.Windows.Media.Brush OutputButtonErrorColor
        {

            get { return _outputButtonErrorColor; }
            set { SetProperty(ref _outputButtonErrorColor, value); }
        }

        /// <summary>
        /// Set once in the constructor from the measured width of the "Input" label.
        /// </summary>
        public float InputButtonFontSize
        {
            get { return _inputButtonFontSize; }
            set { SetProperty(ref _inputButtonFontSize, value); }
        }

        public float OutputButtonFontSize
        {

            get { return _outputButtonFontSize; }
            set { SetProperty(ref _outputButtonFontSize, value); }
        }

        /// <summary>
        /// Visible only while ShowViewMethod was last called with "Spreader Setup".
        /// </summary>
        public Visibility SpreaderSetupViewVisibility
        {
            get { return _spreaderSetupViewVisibility; }
            set { SetProperty(ref _spreaderSetupViewVisibility, value); }
        }

        /// <summary>
        /// Visible only while ShowViewMethod was last called with "Gate Setup".
        /// </summary>
        public Visibility InitialGateSetupViewVisibility
        {

            get { return _initialGateSetupViewVisibility; }
            set { SetProperty(ref _initialGateSetupViewVisibility, value); }
        }

        public Visibility MeterateSetupViewVisibility
        {
            get { return _meterateSetupViewVisibility; }
            set { SetProperty(ref _meterateSetupViewVisibility, value); }
        }

        /// <summary>
        /// Requires dry gate flow mode with an ANALOG_PRO dry gate controller; see
        /// SetUIControlsVisibility.
        /// </summary>
        public Visibility InitialGateSetupBtnVisibility
        {
            get { return _initialGateSetupBtnVisibility; }
            set { SetProperty(ref _initialGateSetupBtnVisibility, value); }
        }

        public Brush InitialGateSetupButtonErrorColor
        {
            get { return _initialGateSetupButtonErrorColor; }
            set { SetProperty(ref _initialGateSetupButtonErrorColor, value); }
        }

        public float InitialGateSetupButtonFontSize
        {

            get { return _initialGateSetupButtonFontSize; }
            set { SetProperty(ref _initialGateSetupButtonFontSize, value); }
        }

        public float MeterateSetupButtonFontSize
        {
            get { return _meterateSetupButtonFontSize; }
            set { SetProperty(ref _meterateSetupButtonFontSize, value); }
        }

        public float SpreaderSetupButtonFontSize
        {
            get { return _spreaderSetupButtonFontSize; }
            set { SetProperty(ref _spreaderSetupButtonFontSize, value); }
        }

        /// <summary>
        /// SetUIControlsVisibility reads this back right after assigning it, to decide whether the
        /// shown Booms view must be replaced.
        /// </summary>
        public Visibility BoomControlsButtonVisibility
        {
            get => _boomControlsButtonVisibility;
            set => SetProperty(ref _boomControlsButtonVisibility, value);
        }

        /// <summary>
        /// Visible right after construction, because the constructor shows the "Booms" view before
        /// the first UpdateDisplay.
        /// </summary>
        public Visibility BoomControlsViewVisibility
        {
            get { return _boomControlsViewVisibility; }
            set { SetProperty(ref _boomControlsViewVisibility, value); }
        }

        public Visibility LiquidAdvancedViewVisibility
        {
            get { return _liquidAdvancedViewVisibility; }
            set { SetProperty(ref _liquidAdvancedViewVisibility, value); }
        }

        /// <summary>
        /// Recomputed on every UpdateDisplay from the flow mode and the liquid flow controller.
        /// </summary>
        public Visibility LiquidAdvancedBtnVisibility
        {
            get { return _liquidAdvancedBtnVisibility; }
            set { SetProperty(ref _liquidAdvancedBtnVisibility, value); }
        }

        /// <summary>
        /// Backed by _LiquidAccessoriesButtonVisibility; when it turns Collapsed while its view is
        /// shown, the view moves to Aircraft Setup.
        /// </summary>
        public Visibility LiquidAccessoriesButtonVisibility
        {
            get { return _LiquidAccessoriesButtonVisibility; }
            set { SetProperty(ref _LiquidAccessoriesButtonVisibility, value); }
        }

        public Visibility LiquidAccessoriesViewVisibility
        {
            get { return _liquidAccessoriesViewVisibility; }
            set { SetProperty(ref _liquidAccessoriesViewVisibility, value); }
        }

        public Visibility AgLaserButtonVisibility
        {

            get { return _agLaserButtonVisibility; }
            set { SetProperty(ref _agLaserButtonVisibility, value); }
        }

        public Visibility AgLaserViewVisibility
        {

            get { return _agLaserViewVisibility; }
            set { SetProperty(ref _agLaserViewVisibility, value); }
        }

        public Visibility LiquidControlButtonVisibility
        {
            get { return _liquidControlButtonVisibility; }
            set { SetProperty(ref _liquidControlButtonVisibility, value); }
        }

        /// <summary>
        /// Visible only while ShowViewMethod was last called with "Liquid Controller".
        /// </summary>
        public Visibility LiquidControlViewVisibility
        {
            get { return _liquidControlViewVisibility; }
            set { SetProperty(ref _liquidControlViewVisibility, value); }
        }

        public Visibility FalconAdvancedButtonVisibility
        {
            get { return _falconAdvancedButtonVisibility; }
            set { SetProperty(ref _falconAdvancedButtonVisibility, value); }
        }

        public Visibility FalconAdvancedViewVisibility
        {
            get { return _falconAdvancedViewVisibility; }
            set { SetProperty(ref _falconAdvancedViewVisibility, value); }
        }

        public Visibility AircraftSetupButtonVisibility
        {
            get { return _aircraftSetupButtonVisibility; }
            set { SetProperty(ref _aircraftSetupButtonVisibility, value); }
        }

        public Visibility AircraftSetupViewVisibility
        {
            get { return _aircraftSetupViewVisibility; }
            set { SetProperty(ref _aircraftSetupViewVisibility, value); }
        }


        /// <summary>
        /// Holds the last bool received from ApplicationMenuEnabledCommand, and true before any
        /// such event.
        /// </summary>
        public bool MenuButtonsEnabled
        {
            get { return _menuButtonsEnabled; }
            set { SetProperty(ref _menuButtonsEnabled, value); }
        }

        public Brush BoomControlsButtonErrorColor
        {

            get { return _boomControlsButtonErrorColor; }
            set { SetProperty(ref _boomControlsButtonErrorColor, value); }
        }

        public Brush LiquidAdvancedButtonErrorColor
        {

            get { return _liquidAdvancedButtonErrorColor; }
            set { SetProperty(ref _liquidAdvancedButtonErrorColor, value); }
        }

        public Brush LiquidAccessoriesButtonErrorColor
        {

            get { return _liquidAccessoriesButtonErrorColor; }
            set { SetProperty(ref _liquidAccessoriesButtonErrorColor, value); }
        }

        public Brush AgLaserButtonErrorColor
        {

            get { return _agLaserButtonErrorColor; }
            set { SetProperty(ref _agLaserButtonErrorColor, value); }
        }

        public Brush LiquidControlButtonErrorColor
        {

            get { return _liquidControlButtonErrorColor; }
            set { SetProperty(ref _liquidControlButtonErrorColor, value); }
        }

        public Brush FalconAdvancedButtonErrorColor
        {

            get { return _falconAdvancedButtonErrorColor; }
            set { SetProperty(ref _falconAdvancedButtonErrorColor, value); }
        }

        public Brush AircraftSetupButtonErrorColor
        {

            get { return _aircraftSetupButtonErrorColor; }
            set { SetProperty(ref _aircraftSetupButtonErrorColor, value); }
        }

        public float BoomControlsButtonFontSize
        {
            get { return _boomControlsButtonFontSize; }
            set { SetProperty(ref _boomControlsButtonFontSize, value); }
        }

        public float LiquidAdvancedButtonFontSize
        {
            get { return _liquidAdvancedButtonFontSize; }
            set { SetProperty(ref _liquidAdvancedButtonFontSize, value); }
        }

        public float LiquidAccessoriesButtonFontSize
        {
            get { return _liquidAccessoriesButtonFontSize; }
            set { SetProperty(ref _liquidAccessoriesButtonFontSize, value); }
        }

        public float AgLaserButtonFontSize
        {
            get { return _agLaserButtonFontSize; }
            set { SetProperty(ref _agLaserButtonFontSize, value); }
        }

        /// <summary>
        /// Measured from the label "Liquid Controller", the same key that ShowViewMethod uses for
        /// the liquid control view.
        /// </summary>
        public float LiquidControllersButtonFontSize
        {
            get { return _liquidControllersButtonFontSize; }
            set { SetProperty(ref _liquidControllersButtonFontSize, value); }
        }

        public float FalconAdvancedButtonFontSize
        {
            get { return _falconAdvancedButtonFontSize; }
            set { SetProperty(ref _falconAdvancedButtonFontSize, value); }
        }

        public float AircraftSetupButtonFontSize
        {
            get { return _aircraftSetupButtonFontSize; }
            set { SetProperty(ref _aircraftSetupButtonFontSize, value); }
        }

        /// <summary>
        /// Shown only when the FalconPro unlock, dry metered mode and the Meterate controller flag
        /// all hold.
        /// </summary>
        public Visibility MeterateSetupBtnVisibility
        {
            get { return _meterateSetupBtnVisibility; }
            set { SetProperty(ref _meterateSetupBtnVisibility, value); }
        }

        #endregion Properties

        #region Constructor(s)
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="DevicesViewModel" /> class.
        ///     The UI will interactive things defining application function
        /// </summary>
        public DevicesViewModel()
        {
            // Subscribed before the first UpdateDisplay, so later device changes rerun the
            // visibility and error colour checks.
            EventAggregator.GetEvent<DevicesViewUpdateEvent>().Subscribe(UpdateDisplay);

            // Menu enable events both store the flag and trigger a full display refresh; see
            // ReceiveMenuEnabledEvent.
            EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Subscribe(ReceiveMenuEnabledEvent);
            // Creates both commands before any view switch is requested.
            IntializeCommands();
            // Starts on the Booms view. The UpdateDisplay at the end of the constructor may switch
            // straight to Liquid Accessories or Aircraft Setup if the Booms button turns out to be
            // hidden.
            ShowViewMethod("Booms");

            //Setting font sizes
            BoomControlsButtonFontSize = SetFontsize("Booms");
            // These strings are the same keys that ShowViewMethod compares against. Each call
            // shrinks its font on its own, so different buttons can end up with different sizes.
            LiquidAdvancedButtonFontSize = SetFontsize("Liquid Advanced");
            LiquidAccessoriesButtonFontSize = SetFontsize("Liquid Accessories");
            AgLaserButtonFontSize = SetFontsize("AgLaser");
            LiquidControllersButtonFontSize = SetFontsize("Liquid Controller");
            FalconAdvancedButtonFontSize = SetFontsize("Falcon Advanced");
            AircraftSetupButtonFontSize = SetFontsize("Aircraft Setup");

            //Setting font sizes
            InitialGateSetupButtonFontSize = SetFontsize("Gate Setup");
            // Dry setup labels are measured the same way as the liquid ones above.
            MeterateSetupButtonFontSize = SetFontsize("Meterate Setup");
            SpreaderSetupButtonFontSize = SetFontsize("Spreader Setup");
            InputButtonFontSize = SetFontsize("Input");
            OutputButtonFontSize = SetFontsize("Output");
            AIMMSButtonFontSize = SetFontsize("AIMMS");

            // Runs after the initial view is set, so the fallback checks in
            // SetUIControlsVisibility can see which view is currently Visible.
            UpdateDisplay();
        }
        #endregion Constructor(s)

        #region Commands

        /// <summary>
        /// Takes a view-name string and runs ShowViewMethod with it.
        /// </summary>
        public ICommand ShowViewCommand { get; private set; }
        /// <summary>
        /// Takes a string and republishes it on ReturnToMainSetupEvent.
        /// </summary>
        public ICommand ReturnToMainSetupCommand { get; private set; }

        private void IntializeCommands()
        {
            // Both commands share SetupsGlobalMethods.CanExecute as their enable check.
            ShowViewCommand = new DelegateCommand<string>(ShowViewMethod, SetupsGlobalMethods.CanExecute);
            ReturnToMainSetupCommand = new DelegateCommand<string>(ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
        }

        #endregion Commands

        #region Private Methods

        /// <summary>
        /// Sets each of the thirteen view visibilities from an exact, case-sensitive string
        /// comparison with the parameter, so at most one view is Visible. A string matching no key,
        /// such as "Spreader" instead of "Spreader Setup", collapses every view. The parameter must
        /// not be null, because Equals is called on it.
        /// </summary>
        private void ShowViewMethod(string parameter)
        {
            // Reports the active view before any visibility changes, passing the same flag values
            // for every view name.
            ConfigManagerService.SetActiveView(parameter, true, false);
            LiquidAdvancedViewVisibility = parameter.Equals("Liquid Advanced") ? Visibility.Visible : Visibility.Collapsed;
            LiquidAccessoriesViewVisibility = parameter.Equals("Liquid Accessories") ? Visibility.Visible : Visibility.Collapsed;
            BoomControlsViewVisibility = parameter.Equals("Booms") ? Visibility.Visible : Visibility.Collapsed;
            FalconAdvancedViewVisibility = parameter.Equals("Falcon Advanced") ? Visibility.Visible : Visibility.Collapsed;
            AircraftSetupViewVisibility = parameter.Equals("Aircraft Setup") ? Visibility.Visible : Visibility.Collapsed;
            AgLaserViewVisibility = parameter.Equals("AgLaser") ? Visibility.Visible : Visibility.Collapsed;
            LiquidControlViewVisibility = parameter.Equals("Liquid Controller") ? Visibility.Visible : Visibility.Collapsed;
            InitialGateSetupViewVisibility = parameter.Equals("Gate Setup") ? Visibility.Visible : Visibility.Collapsed;
            MeterateSetupViewVisibility = parameter.Equals("Meterate Setup") ? Visibility.Visible : Visibility.Collapsed;
            SpreaderSetupViewVisibility = parameter.Equals("Spreader Setup") ? Visibility.Visible : Visibility.Collapsed;
            InputViewVisibility = parameter.Equals("Input") ? Visibility.Visible : Visibility.Collapsed;
            OutputViewVisibility = parameter.Equals("Output") ? Visibility.Visible : Visibility.Collapsed;
            AIMMSViewVisibility = parameter.Equals("AIMMS") ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Switches no view itself; it only forwards the command parameter on
        /// ReturnToMainSetupEvent for subscribers to act on.
        /// </summary>
        private void ReturnToMainSetup(string parameter)
        {
            EventAggregator.GetEvent<ReturnToMainSetupEvent>().Publish(parameter);
        }


        /// <summary>
        /// Button visibility runs before error colours. The two steps touch separate properties,
        /// and only the first can change which view is shown.
        /// </summary>
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();
            SetUIErrorVisibility();
        }

        //Matching Font sizes
        private float SetFontsize(string text)
        {
            // Starts at the largest allowed size and measures the text in the default typeface of
            // a new TextBox at that TextBox's DPI. The result is compared with the fixed menu text
            // width rather than with any real button.
            float buttonSize = SetupsGlobal.CONST_BUTTON_MAX_FONT_SIZE;
            // The TextBox is never displayed; it only supplies the width, font family, style,
            // weight, stretch and foreground used in the measurement.
            TextBox textboxbtn = new TextBox();
            textboxbtn.Width = SetupsGlobal.CONST_LEFT_MENU_BUTTON_TEXT_WIDTH;
            textboxbtn.FontSize = buttonSize;
            textboxbtn.Text = text;
            FormattedText formatted =
                new FormattedText(textboxbtn.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                    new Typeface(textboxbtn.FontFamily, textboxbtn.FontStyle, textboxbtn.FontWeight,
                        textboxbtn.FontStretch), buttonSize, textboxbtn.Foreground, VisualTreeHelper.GetDpi(textboxbtn).PixelsPerDip);

            //button width without margin
            while (formatted.Width > textboxbtn.Width)
            {
                // Steps down by 0.5 while the size is above the minimum. For example, with a
                // maximum of 16, a minimum of 10 and a label that first fits at 14, the loop
                // measures at 15.5, 15, 14.5 and 14, then returns 14. Once the size is at or below
                // the minimum, the loop stops and returns that size even if the text is still
                // wider than the box.
                if (buttonSize > SetupsGlobal.CONST_BUTTON_MIN_FONT_SIZE)
                {
                    // If the gap between maximum and minimum is not a multiple of 0.5, this step
                    // can end up to 0.5 below the minimum; for example, a minimum of 10.2 reached
                    // from 10.5 gives 10.
                    buttonSize -= .5f;
                }
                else
                {
                    break;
                }
                // Rebuilt at the new size, because a FormattedText is measured at the size it was
                // created with.
                formatted =
                    new FormattedText(textboxbtn.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                        new Typeface(textboxbtn.FontFamily, textboxbtn.FontStyle, textboxbtn.FontWeight,
                            textboxbtn.FontStretch), buttonSize, textboxbtn.Foreground, VisualTreeHelper.GetDpi(textboxbtn).PixelsPerDip);
            }

            // When the text already fits at the start, the maximum is returned unchanged.
            return buttonSize;
        }

        private void SetUIErrorVisibility()
        {
            // Red only while the error engine flags swath boom valve swath reduction; otherwise
            // Transparent.
            BoomControlsButtonErrorColor = MainControlService.ErrorEngineModel.SwathBoomValvesSwathReduction.Error ? GlobalBrushes.Red : Brushes.Transparent;

            // These are reset to Transparent on each update regardless of model state, so any red
            // set on them elsewhere is overwritten at the next refresh.
            LiquidAdvancedButtonErrorColor = Brushes.Transparent;
            LiquidAccessoriesButtonErrorColor = Brushes.Transparent;
            AgLaserButtonErrorColor = Brushes.Transparent;
            LiquidControlButtonErrorColor = Brushes.Transparent;
            FalconAdvancedButtonErrorColor = Brushes.Transparent;
            AircraftSetupButtonErrorColor = Brushes.Transparent;
            InitialGateSetupButtonErrorColor = Brushes.Transparent;
            InputButtonErrorColor = Brushes.Transparent;
            OutputButtonErrorColor = Brushes.Transparent;
        }

        /// <summary>
        /// Recomputes each menu button's visibility from MainControlService models. Where a
        /// now-hidden button's view is on screen, it calls ShowViewMethod with a fallback view. The
        /// checks run in order, so fallbacks can chain: if Booms is shown and its button
        /// disappears, the view moves to Liquid Accessories, and if that button is hidden too, the
        /// next check moves it on to Aircraft Setup.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            try
            {
                // Booms is offered only in liquid or dual liquid control mode.
                BoomControlsButtonVisibility = MainControlService.AdvancedVisibilityModel.ControlModeLiquid || MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual ? Visibility.Visible : Visibility.Collapsed;

                // Reads the property just assigned, so the fallback sees the new button state and
                // not the previous one.
                if (BoomControlsButtonVisibility == Visibility.Collapsed && BoomControlsViewVisibility == Visibility.Visible)
                {
                    ShowViewMethod("Liquid Accessories");
                }

                // Needs liquid flow mode together with a FALCON_PRO or ANALOG_PRO liquid
                // controller. Unlike Booms, no fallback check follows this button.
                LiquidAdvancedBtnVisibility = MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid
                    && (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.FALCON_PRO
                        || MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.ANALOG_PRO)
                        ? Visibility.Visible : Visibility.Collapsed;

                // Shown for IntelliFlow, or when hopper meter visibility, the FalconPro unlock and
                // a COM3 jumper set to HopperMeter all hold. The && terms group before the ||, and
                // the whole condition feeds the ?: because that operator binds loosest.
                LiquidAccessoriesButtonVisibility = MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow || (MainControlService.AdvancedVisibilityModel.HopperMeter &&
                    MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper == E_COM3_HopperMeter_Jumper.HopperMeter) ? Visibility.Visible : Visibility.Collapsed;

                if (LiquidAccessoriesButtonVisibility == Visibility.Collapsed && LiquidAccessoriesViewVisibility == Visibility.Visible)
                {
                    ShowViewMethod("Aircraft Setup");
                }

                // Same result as assigning Visible when AGLaser is true and Collapsed otherwise.
                if (MainControlService.AdvancedVisibilityModel.AGLaser is false)
                {
                    AgLaserButtonVisibility = Visibility.Collapsed;
                }
                else
                {
                    AgLaserButtonVisibility = Visibility.Visible;
                }

                // Reached after the Liquid Accessories fallback, so a view moved there earlier in
                // this call is checked against its own button next, not this one.
                if (AgLaserButtonVisibility == Visibility.Collapsed && AgLaserViewVisibility == Visibility.Visible)
                {
                    ShowViewMethod("Aircraft Setup");
                }

                // Requires a liquid mode whose matching controller is not NONE: single liquid mode
                // checks FlowControllerLiquid and dual mode checks FlowControllerLiquidDual. For
                // example, ControlModeLiquid true with NONE, and dual mode false, gives Collapsed.
                LiquidControlButtonVisibility = (MainControlService.AdvancedVisibilityModel.ControlModeLiquid && MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid != E_FlowController.NONE) ||
                    (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual && MainControlService.ApplicationFlowControlLiquidDualModel.FlowControllerLiquidDual != E_FlowController.NONE) ? Visibility.Visible : Visibility.Collapsed;

                if (LiquidControlButtonVisibility == Visibility.Collapsed && LiquidControlViewVisibility == Visibility.Visible)
                {
                    ShowViewMethod("Aircraft Setup");
                }

                // Gate setup needs dry gate flow mode with an ANALOG_PRO dry gate controller; no
                // view fallback follows it.
                InitialGateSetupBtnVisibility = MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate && MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.ANALOG_PRO ? Visibility.Visible : Visibility.Collapsed;
                // Depends only on the AIMMS unlock.
                AIMMSButtonVisibility = MainControlService.AdvancedUnlocksModel.AIMMS ? Visibility.Visible : Visibility.Collapsed;

                // All three conditions must hold: the FalconPro unlock, dry metered control mode
                // and the Meterate controller flag.
                MeterateSetupBtnVisibility = MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryMetered
                    && MainControlService.AdvancedVisibilityModel.ControllerTranslandMeterate ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception e)
            {
                // Any exception stops the remaining assignments, and those already made stay in
                // place. The failure is logged with a timestamp and CODE_FILE instead of
                // propagating to UpdateDisplay's caller.
                string failText = $"{DateTime.Now} : Failed  : SetUIControlsVisibility [{CODE_FILE}].";
                LoggingService.SaveLogFile(failText, $"{failText} : Exception : {e.ToString()}.");
            }
        }

        /// <summary>
        /// Stores the received flag for binding, then reruns UpdateDisplay so button visibility and
        /// error colours are recomputed as well.
        /// </summary>
        private void ReceiveMenuEnabledEvent(bool _pEnabled)
        {
            MenuButtonsEnabled = _pEnabled;
            UpdateDisplay();
        }
        #endregion Private Methods
    }
}
