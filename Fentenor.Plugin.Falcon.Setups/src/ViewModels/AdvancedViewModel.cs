/*
 * Drives the Advanced setup screen by holding bindable font sizes, visibilities and brushes for a
 * menu of buttons and the content view each button selects. The constructor subscribes
 * UpdateDisplay to AdvancedViewUpdateEvent, builds the four commands, selects the "Setup Profiles"
 * view, fits each button label's font size, and then runs UpdateDisplay once. ShowViewCommand
 * passes a view name string that ShowViewMethod reports to ConfigManagerService and turns into at
 * most one visible content view. The PIN, unlock and return commands hand their work to dialogs or
 * events.
 */
namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    using Fentenor.Model;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
    using Fentenor.Plugin.Falcon.Setups.Classes;

    using Fentenor.Plugin.Infrastructure.Events;
    using System.Linq;
    using Fentenor.Plugin.Falcon.EventManager;
    using Fentenor.Languages;

    /// <summary>
    /// This sets up and controls the Advanced Settings view.
    /// </summary>
    public class AdvancedViewModel : CustomViewModelBase
    {
        #region Fields

        private const string CODE_FILE = "AdvancedViewModel.cs";

        /// <summary>
        /// Backing fields for the bound properties below. The font sizes are written once in the
        /// constructor from SetFontsize. The view visibilities change only through ShowViewMethod,
        /// and the button visibilities and brushes change through UpdateDisplay.
        /// </summary>
        private float _softwareSettingsButtonFontSize;
        private Visibility _softwareSettingsViewVisibility;
        private float _checkUpdateButtonFontSize;
        private float _dbMaintenanceButtonFontSize;
        private Visibility _dbMaintenanceViewVisibility;

        private float _setupProfilesButtonFontSize;
        private Visibility _setupProfilesViewVisibility;

        private float _softwareButtonFontSize;

        private Visibility _pinButtonVisibility;
        private float _pinButtonFontSize;
        private float _authorizeButtonFontSize;

        private Visibility _unlocksViewVisibility;
        private Visibility _VisibilityViewVisibility;

        private Visibility _settingsViewVisibility;

        /// <summary>
        /// Error brushes for three menu buttons; every UpdateDisplay pass sets them through
        /// SetUIErrorVisibility.
        /// </summary>
        private Brush _advancedSettingsButtonErrorColor;
        private Brush _unlocksButtonErrorColor;
        private Brush _visibilityButtonErrorColor;

        private float _settingsButtonFontSize;
        private float _unlocksButtonFontSize;
        private float _visibilityButtonFontSize;

        /// <summary>
        /// Both of these follow the CurrentStatus.TemporaryFentenorTestMode flag each time
        /// UpdateDisplay runs.
        /// </summary>
        private Visibility _unlocksButtonVisibility;
        private Visibility _advancedSettingsVisibility;

        #endregion

        #region Properties

        /// <summary>
        /// Each property here returns its field and writes through SetProperty, which is inherited
        /// from the base class, so bound controls see the change. The font-size properties hold the
        /// fitted size for the label given to SetFontsize in the constructor.
        /// </summary>
        public float SoftwareSettingsButtonFontSize
        {
            get
            {
                return this._softwareSettingsButtonFontSize;
            }

            set
            {
                this.SetProperty(ref this._softwareSettingsButtonFontSize, value);
            }
        }

        /// <summary>
        /// One of the six content-view visibilities that ShowViewMethod rewrites together; only the
        /// one matching the selected name becomes Visible.
        /// </summary>
        public Visibility SoftwareSettingsViewVisibility
        {
            get
            {
                return this._softwareSettingsViewVisibility;
            }

            set
            {
                this.SetProperty(ref this._softwareSettingsViewVisibility, value);
            }
        }

        public float CheckUpdateButtonFontSize
        {
            get
            {
                return this._checkUpdateButtonFontSize;
            }

            set
            {
                this.SetProperty(ref this._checkUpdateButtonFontSize, value);
            }
        }

        public float DbMaintenanceButtonFontSize
        {
            get
            {
                return this._dbMaintenanceButtonFontSize;
            }

            set
            {
                this.SetProperty(ref this._dbMaintenanceButtonFontSize, value);
            }
        }

        /// <summary>
        /// Stays Collapsed while ConfigManagerService reports PC simulator mode, even when "DB
        /// Maintenance" is selected.
        /// </summary>
        public Visibility DbMaintenanceViewVisibility
        {
            get
            {
                return this._dbMaintenanceViewVisibility;
            }

            set
            {
                this.SetProperty(ref this._dbMaintenanceViewVisibility, value);
            }
        }

        public float SetupProfilesButtonFontSize
        {
            get
            {
                return this._setupProfilesButtonFontSize;
            }

            set
            {
                this.SetProperty(ref this._setupProfilesButtonFontSize, value);
            }
        }

        public Visibility SetupProfilesViewVisibility
        {
            get
            {
                return this._setupProfilesViewVisibility;
            }

            set
            {
                this.SetProperty(ref this._setupProfilesViewVisibility, value);
            }
        }

        public float SoftwareButtonFontSize
        {
            get
            {
                return this._softwareButtonFontSize;
            }

            set
            {
                this.SetProperty(ref this._softwareButtonFontSize, value);
            }
        }

        /// <summary>
        /// UpdateDisplay sets this from MainControlService.PINVerifyRequired.
        /// </summary>
        public Visibility PinButtonVisibility
        {
            get
            {
                return this._pinButtonVisibility;
            }

            set
            {
                this.SetProperty(ref this._pinButtonVisibility, value);
            }
        }

        public float PinButtonFontSize
        {
            get
            {
                return this._pinButtonFontSize;
            }

            set
            {
                this.SetProperty(ref this._pinButtonFontSize, value);
            }
        }

        public float AuthorizeButtonFontSize
        {
            get
            {
                return this._authorizeButtonFontSize;
            }

            set
            {
                this.SetProperty(ref this._authorizeButtonFontSize, value);
            }
        }

        public Visibility UnlocksViewVisibility
        {
            get
            {
                return this._unlocksViewVisibility;
            }

            set
            {
                this.SetProperty(ref this._unlocksViewVisibility, value);
            }
        }

        /// <summary>
        /// Shown only when ShowViewMethod receives exactly "Visibility".
        /// </summary>
        public Visibility VisibilityViewVisibility
        {
            get
            {
                return this._VisibilityViewVisibility;
            }

            set
            {
                this.SetProperty(ref this._VisibilityViewVisibility, value);
            }
        }

        public Visibility SettingsViewVisibility
        {
            get
            {
                return this._settingsViewVisibility;
            }

            set
            {
                this.SetProperty(ref this._settingsViewVisibility, value);
            }
        }

        /// <summary>
        /// A brush to display red when advanced settings in error.
        /// </summary>
        public Brush AdvancedSettingsButtonErrorColor
        {
            get
            {
                return this._advancedSettingsButtonErrorColor;
            }

            set
            {
                this.SetProperty(ref this._advancedSettingsButtonErrorColor, value);
            }
        }

        /// <summary>
        /// A brush to display red when unlock settings in error.
        /// </summary>
        public Brush UnlocksButtonErrorColor
        {
            get
            {
                return this._unlocksButtonErrorColor;
            }

            set
            {
                this.SetProperty(ref this._unlocksButtonErrorColor, value);
            }
        }

        /// <summary>
        /// A brush to display red when visibility settings in error.
        /// </summary>
        public Brush VisibilityButtonErrorColor
        {
            get
            {
                return this._visibilityButtonErrorColor;
            }

            set
            {
                this.SetProperty(ref this._visibilityButtonErrorColor, value);
            }
        }

        public float SettingsButtonFontSize
        {
            get
            {
                return this._settingsButtonFontSize;
            }

            set
            {
                this.SetProperty(ref this._settingsButtonFontSize, value);
            }
        }

        public float UnlocksButtonFontSize
        {
            get
            {
                return this._unlocksButtonFontSize;
            }

            set
            {
                this.SetProperty(ref this._unlocksButtonFontSize, value);
            }
        }

        public float VisibilityButtonFontSize
        {
            get
            {
                return this._visibilityButtonFontSize;
            }

            set
            {
                this.SetProperty(ref this._visibilityButtonFontSize, value);
            }
        }

        /// <summary>
        /// The visibility of Unlocks buttons (visible if the current status is in temporary mode).
        /// </summary>
        public Visibility UnlocksButtonVisibility
        {
            get
            {
                return this._unlocksButtonVisibility;
            }

            set
            {
                this.SetProperty(ref this._unlocksButtonVisibility, value);
            }
        }

        /// <summary>
        /// Visibility of Advanced Settings button (should be hidden while not in test mode)
        /// </summary>
        public Visibility AdvancedSettingsVisibility
        {
            get
            {
                return this._advancedSettingsVisibility;
            }

            set
            {
                this.SetProperty(ref this._advancedSettingsVisibility, value);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The steps run in this order: subscribe, build the commands, select the initial view,
        /// measure the fonts, then refresh the display. The commands exist before any view binds to
        /// them, and the display reflects the current status from the start.
        /// </summary>
        public AdvancedViewModel()
            : base()
        {
            // Any later AdvancedViewUpdateEvent publish re-runs UpdateDisplay, so button
            // visibility follows status changes made elsewhere.
            this.EventAggregator.GetEvent<AdvancedViewUpdateEvent>().Subscribe(this.UpdateDisplay);

            this.IntializeCommands();
            // Opens on "Setup Profiles", which leaves that view Visible and the other five
            // Collapsed. It also reports that view to ConfigManagerService.
            ShowViewMethod("Setup Profiles");

            // The literal English strings are measured, and each result is kept for the lifetime
            // of this view model.
            this.SettingsButtonFontSize = this.SetFontsize("Advanced Settings");
            this.UnlocksButtonFontSize = this.SetFontsize("Unlocks");
            this.VisibilityButtonFontSize = this.SetFontsize("Visibility");
            this.AuthorizeButtonFontSize = this.SetFontsize("Authorize Unlocks");
            this.PinButtonFontSize = this.SetFontsize("Verify PIN");
            this.SoftwareButtonFontSize = this.SetFontsize("Offline Software Updates");
            this.SetupProfilesButtonFontSize = this.SetFontsize("Setup Profiles");
            this.DbMaintenanceButtonFontSize = this.SetFontsize("DB Maintenance");
            this.CheckUpdateButtonFontSize = this.SetFontsize("Check For Updates");
            this.SoftwareSettingsButtonFontSize = this.SetFontsize("SoftwareSettingsRegion");

            // Sets the test-mode, PIN and error-brush state before the first event arrives.
            this.UpdateDisplay();
        }

        #endregion

        #region Commands

        /// <summary>
        /// All four are DelegateCommand&lt;string&gt;, so the view's CommandParameter reaches the
        /// handler as a string. For ShowViewCommand that string must spell one of the names
        /// compared in ShowViewMethod.
        /// </summary>
        public ICommand VerifyPINCommand { get; private set; }

        public ICommand AuthorizeUnlocksCommand { get; private set; }

        public ICommand ShowViewCommand { get; private set; }

        public ICommand ReturnToMainSetupCommand { get; private set; }

        /// <summary>
        /// Every command shares SetupsGlobalMethods.CanExecute as its can-execute predicate, and
        /// only the execute delegate differs.
        /// </summary>
        private void IntializeCommands()
        {
            this.VerifyPINCommand = new Prism.Commands.DelegateCommand<string>(this.VerifyPIN, SetupsGlobalMethods.CanExecute);
            this.AuthorizeUnlocksCommand = new Prism.Commands.DelegateCommand<string>(this.AuthorizeUnlocks, SetupsGlobalMethods.CanExecute);
            this.ShowViewCommand = new Prism.Commands.DelegateCommand<string>(this.ShowViewMethod, SetupsGlobalMethods.CanExecute);
            this.ReturnToMainSetupCommand = new Prism.Commands.DelegateCommand<string>(this.ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// Verifying PIN code when wake up from low power mode.
        /// </summary>
        /// <param name="parameter"></param>
        private void VerifyPIN(string parameter)
        {
            // Publishes the event with no payload; showing the PIN dialog is left to whatever
            // subscribes to ShowPINVerifyDialog.
            this.EventAggregator.GetEvent<ShowPINVerifyDialog>().Publish();
        }

        /// <summary>
        /// This function opens the "Authorize Unlocks" dialog which is used to verify the unlock codes for section and swath width settings.
        /// </summary>
        /// <param name="parameter"></param>
        private void AuthorizeUnlocks(string parameter)
        {
            // The prompt comes from TranslationSource by the resource key
            // "Advanced_Message_EnterUnlockCode", so it follows the current language. Displaying
            // the dialog is done by the inherited ShowFalconUnlockDialog.
            FalconUnlockDialogInputData inputData = new FalconUnlockDialogInputData(TranslationSource.Instance["Advanced_Message_EnterUnlockCode"]);
            this.ShowFalconUnlockDialog(inputData);
        }

        /// <summary>
        /// Determine Advanced setup view content by System setup screen button set.
        /// </summary>
        /// <param name="parameter"></param>
        private void ShowViewMethod(string parameter)
        {
            // The raw name goes to ConfigManagerService before any visibility changes. Because the
            // Equals calls below run on the parameter, a null name throws after SetActiveView has
            // already been called.
            this.ConfigManagerService.SetActiveView(parameter, true, false);

            // The comparisons are exact and case-sensitive. A name that matches none of the six,
            // such as "unlocks", collapses every content view.
            this.UnlocksViewVisibility = parameter.Equals("Unlocks") ? Visibility.Visible : Visibility.Collapsed;
            this.VisibilityViewVisibility = parameter.Equals("Visibility") ? Visibility.Visible : Visibility.Collapsed;
            this.SettingsViewVisibility = parameter.Equals("Advanced Settings") ? Visibility.Visible : Visibility.Collapsed;
            this.SetupProfilesViewVisibility = parameter.Equals("Setup Profiles") ? Visibility.Visible : Visibility.Collapsed;

            // In simulator mode, selecting "DB Maintenance" makes this condition false. All six
            // views are then Collapsed, so no content shows.
            this.DbMaintenanceViewVisibility = parameter.Equals("DB Maintenance") && !base.ConfigManagerService.PCSimulatorMode
                ? Visibility.Visible
                : Visibility.Collapsed;

            this.SoftwareSettingsViewVisibility = parameter.Equals("Software Settings") ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ReturnToMainSetup(string parameter)
        {
            // Forwards the command parameter unchanged as the event payload.
            this.EventAggregator.GetEvent<ReturnToMainSetupEvent>().Publish(parameter);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// This sets the display of the various UI elements that are not directly linked to controller settings, but give support to those elements
        /// </summary>
        private void UpdateDisplay()
        {
            // The control visibilities are set first, then the error brushes are reset, and then
            // the unlock and PIN button visibilities are set from MainControlService.
            this.SetUIControlsVisibility();

            this.SetUIErrorVisibility();

            // With TemporaryFentenorTestMode true, both this button and AdvancedSettingsVisibility
            // become Visible. When it is false, both are Collapsed.
            this.UnlocksButtonVisibility = base.MainControlService.CurrentStatus.TemporaryFentenorTestMode ? Visibility.Visible : Visibility.Collapsed;

            this.PinButtonVisibility = base.MainControlService.PINVerifyRequired ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// This function sets the size of the font needed to fit a specific string inside of a set width.
        /// </summary>
        /// <param name="text">The text that needs to fit inside of a measureed area</param>
        /// <returns></returns>
        private float SetFontsize(string text)
        {
            // The search starts at the maximum size and steps down until the text fits the menu
            // button's text width or the minimum is reached.
            float fontSize = SetupsGlobal.CONST_BUTTON_MAX_FONT_SIZE;

            // This TextBox is never shown. It only supplies the target width and its default font
            // family, style, weight, stretch, foreground and DPI for measuring.
            TextBox testBox = new TextBox();
            testBox.Width = SetupsGlobal.CONST_LEFT_MENU_BUTTON_TEXT_WIDTH;
            testBox.FontSize = fontSize;
            testBox.Text = text;

            FormattedText formattedText = new FormattedText(testBox.Text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(testBox.FontFamily, testBox.FontStyle, testBox.FontWeight, testBox.FontStretch), fontSize, testBox.Foreground, VisualTreeHelper.GetDpi(testBox).PixelsPerDip);

            // Each pass lowers the size by 0.5 and measures again. For example, if text were too
            // wide at 16 and 15.5 but fit at 15, the result is 15. When even the minimum is too
            // wide, the loop stops anyway and the text may overflow. If the gap between maximum
            // and minimum is not a multiple of 0.5, the last step can land up to 0.5 below the
            // minimum.
            while (formattedText.Width > testBox.Width && fontSize > SetupsGlobal.CONST_BUTTON_MIN_FONT_SIZE)
            {
                fontSize -= 0.5f;

                // Only the size argument changes between passes. The TextBox's own FontSize stays
                // at the starting value.
                formattedText = new FormattedText(testBox.Text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(testBox.FontFamily, testBox.FontStyle, testBox.FontWeight, testBox.FontStretch), fontSize, testBox.Foreground, VisualTreeHelper.GetDpi(testBox).PixelsPerDip);
            }

            return fontSize;
        }
        #endregion

        private void SetUIControlsVisibility()
        {
        }

        /// <summary>
        /// This sets the view to make sure any control that does not have its correct value assinged to it is tagged so. 
        /// The red color will stay on until it is corrected. 
        /// Or, in the case of the unlock button, returned to permanent mode.
        /// </summary>
        private void SetUIErrorVisibility()
        {
            // All three brushes return to Transparent on every call, so nothing set earlier
            // survives a refresh.
            this.AdvancedSettingsButtonErrorColor = Brushes.Transparent;
            this.UnlocksButtonErrorColor = Brushes.Transparent;
            this.VisibilityButtonErrorColor = Brushes.Transparent;
            // This reads the same test-mode flag that UpdateDisplay uses for
            // UnlocksButtonVisibility, so the Advanced Settings and Unlocks buttons appear and
            // disappear together.
            this.AdvancedSettingsVisibility = base.MainControlService.CurrentStatus.TemporaryFentenorTestMode
                ? Visibility.Visible
                : Visibility.Collapsed;
        }
    }
}
