/*
 * Runs a setup menu of five sub-views, named by the strings "Units Setup", "Language Setup",
 * "HotKeys", "Screen Displays" and "Screen Control". ShowViewCommand passes one of those names to
 * ShowViewMethod. That method reports it to ConfigManagerService as the active view, makes the
 * matching visibility property Visible and collapses the rest. The constructor subscribes to two
 * aggregator events, builds the commands, opens Screen Displays, fits each menu button's font size
 * to its label once, and then refreshes. Each refresh, whether at construction, on
 * DisplayViewUpdateEvent or on ApplicationMenuEnabledCommand, shows the Language button and resets
 * every button error brush to transparent.
 */
namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    using Classes;
    using System.Globalization;
    using Languages;
    using Model;
    using Prism.Commands;
    using Prism.Mvvm;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows;
    using System.Windows.Controls;

    using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
    using EventManager;
    using Enums;

    public class DisplayViewModel : CustomViewModelBase
    {
        #region Private Data
        /// <summary>
        /// One visibility per sub-view; ShowViewMethod keeps at most one of these five Visible at a
        /// time.
        /// </summary>
        private Visibility _unitsDisplayViewVisibility;
        private Visibility _languageDisplayViewVisibility;
        private Visibility _hotKeysViewVisibility;
        private Visibility _screenDisplaysViewVisibility;
        private Visibility _screenControlViewVisibility;
        /// <summary>
        /// Error highlight brushes for the five menu buttons; this class only ever sets them to
        /// Brushes.Transparent.
        /// </summary>
        private Brush _unitsButtonErrorColor;
        private Brush _languageButtonErrorColor;
        private Brush _hotKeysButtonErrorColor;
        private Brush _screenDisplaysButtonErrorColor;
        private Brush _screenControlButtonErrorColor;
        /// <summary>
        /// Visibility of the Language Setup menu button itself, separate from the Language Setup
        /// view visibility above.
        /// </summary>
        private Visibility _languageButtonViewVisibility;
        #endregion
        #region Construction
        public DisplayViewModel()
        {
            // Both handlers end in UpdateDisplay, so the view refreshes on a display-update event
            // and whenever menu enablement changes.
            EventAggregator.GetEvent<Infrastructure.Events.DisplayViewUpdateEvent>().Subscribe(UpdateDisplay);
            EventAggregator.GetEvent<Infrastructure.Events.ApplicationMenuEnabledCommand>().Subscribe(ReceiveMenuEnabledEvent);

            IntializeCommands();
            // Opens Screen Displays by default, which also registers it as the active view with
            // ConfigManagerService before any user input.
            ShowViewMethod("Screen Displays");
            // Sizes are computed once from these literal strings and never again, so a button that
            // shows different text is not re-measured.
            UnitsButtonFontSize = SetFontsize("Units Setup");
            LanguageButtonFontSize = SetFontsize("Language Setup");
            HotKeysButtonFontSize = SetFontsize("HotKeys");
            ScreenDisplaysButtonFontSize = SetFontsize("Screen Displays");
            ScreenControlButtonFontSize = SetFontsize("Screen Control");
            UpdateDisplay();
        }
        #endregion
        #region Properties
        public Visibility LanguageDisplayViewVisibility
        {
            get { return _languageDisplayViewVisibility; }
            set { SetProperty(ref _languageDisplayViewVisibility, value); }
        }

        public Visibility HotKeysViewVisibility
        {
            get { return _hotKeysViewVisibility; }
            set { SetProperty(ref _hotKeysViewVisibility, value); }
        }

        public Visibility ScreenDisplaysViewVisibility
        {
            get { return _screenDisplaysViewVisibility; }
            set { SetProperty(ref _screenDisplaysViewVisibility, value); }
        }

        public Visibility ScreenControlViewVisibility
        {
            get { return _screenControlViewVisibility; }
            set { SetProperty(ref _screenControlViewVisibility, value); }
        }

        public Visibility UnitsDisplayViewVisibility
        {
            get { return _unitsDisplayViewVisibility; }
            set { SetProperty(ref _unitsDisplayViewVisibility, value); }
        }

        public Brush UnitsButtonErrorColor
        {
            get { return _unitsButtonErrorColor; }
            set { SetProperty(ref _unitsButtonErrorColor, value); }
        }

        public Brush LanguageButtonErrorColor
        {
            get { return _languageButtonErrorColor; }
            set { SetProperty(ref _languageButtonErrorColor, value); }
        }

        public Brush HotKeysButtonErrorColor
        {
            get { return _hotKeysButtonErrorColor; }
            set { SetProperty(ref _hotKeysButtonErrorColor, value); }
        }

        public Brush ScreenDisplaysButtonErrorColor
        {
            get { return _screenDisplaysButtonErrorColor; }
            set { SetProperty(ref _screenDisplaysButtonErrorColor, value); }
        }

        public Brush ScreenControlButtonErrorColor
        {
            get { return _screenControlButtonErrorColor; }
            set { SetProperty(ref _screenControlButtonErrorColor, value); }
        }
        public Visibility LanguageButtonViewVisibility
        {
            get { return _languageButtonViewVisibility; }
            set { SetProperty(ref _languageButtonViewVisibility, value); }
        }

        /// <summary>
        /// Starts true so the menu buttons are enabled until an ApplicationMenuEnabledCommand event
        /// says otherwise.
        /// </summary>
        private bool _menuButtonsEnabled = true;
        public bool MenuButtonsEnabled
        {
            get { return _menuButtonsEnabled; }
            set { SetProperty(ref _menuButtonsEnabled, value); }
        }

        /// <summary>
        /// Set once in the constructor from SetFontsize; nothing else in this class changes them.
        /// </summary>
        private float _unitsButtonFontSize;
        private float _languageButtonFontSize;
        private float _hotKeysButtonFontSize;
        private float _screenDisplaysButtonFontSize;
        private float _screenControlButtonFontSize;

        public float UnitsButtonFontSize
        {
            get { return _unitsButtonFontSize; }
            set { SetProperty(ref _unitsButtonFontSize, value); }
        }

        public float LanguageButtonFontSize
        {
            get { return _languageButtonFontSize; }
            set { SetProperty(ref _languageButtonFontSize, value); }
        }

        public float HotKeysButtonFontSize
        {
            get { return _hotKeysButtonFontSize; }
            set { SetProperty(ref _hotKeysButtonFontSize, value); }
        }

        public float ScreenDisplaysButtonFontSize
        {
            get { return _screenDisplaysButtonFontSize; }
            set { SetProperty(ref _screenDisplaysButtonFontSize, value); }
        }

        public float ScreenControlButtonFontSize
        {
            get { return _screenControlButtonFontSize; }
            set { SetProperty(ref _screenControlButtonFontSize, value); }
        }
        #endregion
        #region Commands
        public ICommand ShowViewCommand { get; private set; }
        public ICommand ReturnToMainSetupCommand { get; private set; }
        #endregion
        #region Methods
        private void IntializeCommands()
        {
            // Both commands take a name as their string parameter; enablement comes from the
            // shared SetupsGlobalMethods.CanExecute.
            ShowViewCommand = new DelegateCommand<string>(ShowViewMethod, SetupsGlobalMethods.CanExecute);
            ReturnToMainSetupCommand = new DelegateCommand<string>(ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// The parameter must match one of the five names exactly, because String.Equals is ordinal
        /// and case-sensitive. Any other string collapses all five views. A null parameter throws
        /// at the first Equals, after SetActiveView has already run.
        /// </summary>
        private void ShowViewMethod(string parameter)
        {
            ConfigManagerService.SetActiveView(parameter, true,false);
            UnitsDisplayViewVisibility = parameter.Equals("Units Setup") ? Visibility.Visible : Visibility.Collapsed;
            LanguageDisplayViewVisibility = parameter.Equals("Language Setup") ? Visibility.Visible : Visibility.Collapsed;
            HotKeysViewVisibility = parameter.Equals("HotKeys") ? Visibility.Visible : Visibility.Collapsed;
            ScreenControlViewVisibility = parameter.Equals("Screen Control") ? Visibility.Visible : Visibility.Collapsed;
            ScreenDisplaysViewVisibility = parameter.Equals("Screen Displays") ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Only forwards the parameter on ReturnToMainSetupEvent; what happens next is up to that
        /// event's subscribers.
        /// </summary>
        private void ReturnToMainSetup(string parameter)
        {
            EventAggregator.GetEvent<ReturnToMainSetupEvent>().Publish(parameter);
        }

        private void UpdateDisplay()
        {
            SetUIControlsVisibility();
            SetUIErrorVisibility();
        }
        /// <summary>
        /// Finds the largest font size, stepping down by 0.5 from CONST_BUTTON_MAX_FONT_SIZE, at
        /// which the text fits within CONST_LEFT_MENU_BUTTON_TEXT_WIDTH. The minimum is checked
        /// before each decrement, so the result can end up to 0.5 below it. With a maximum of 12
        /// and a minimum of 10.2, an overlong text goes 12, 11.5, 11, 10.5, 10 and stops at 10.
        /// Text still too wide at that size is returned anyway.
        /// </summary>
        private float SetFontsize(string text)
        {
            float fontsize = SetupsGlobal.CONST_BUTTON_MAX_FONT_SIZE;

            // The TextBox is never displayed; it only supplies the default font family, style,
            // weight, stretch and foreground for measuring, and holds the width limit.
            TextBox box = new TextBox();
            box.Width = SetupsGlobal.CONST_LEFT_MENU_BUTTON_TEXT_WIDTH;
            box.FontSize = fontsize;
            box.Text = text;

            FormattedText formattedText = new FormattedText(
                box.Text,
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(box.FontFamily, box.FontStyle, box.FontWeight, box.FontStretch),
                fontsize,
                box.Foreground,
                VisualTreeHelper.GetDpi(box).PixelsPerDip);
            // Each pass builds a new FormattedText because its size is fixed when created. For
            // example, text that first fits 1.5 below the maximum takes three passes.
            while(formattedText.Width > box.Width && fontsize > SetupsGlobal.CONST_BUTTON_MIN_FONT_SIZE)
            {
                fontsize -= 0.5f;
                formattedText = new FormattedText(
                    box.Text,
                    CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    new Typeface(box.FontFamily, box.FontStyle, box.FontWeight, box.FontStretch),
                    fontsize,
                    box.Foreground,
                    VisualTreeHelper.GetDpi(box).PixelsPerDip);
            }
            return fontsize;
        }
        private void SetUIControlsVisibility()
        {
            LanguageButtonViewVisibility = Visibility.Visible;
            // Guards against leaving the Language Setup view open while its menu button is hidden,
            // by switching to Units Setup.
            if (LanguageButtonViewVisibility == Visibility.Collapsed && LanguageDisplayViewVisibility == Visibility.Visible)
            {
                ShowViewMethod("Units Setup");
            }
        }

        private void SetUIErrorVisibility()
        {
            // Every refresh clears all five highlights; no error state is derived here.
            UnitsButtonErrorColor = Brushes.Transparent;
            LanguageButtonErrorColor = Brushes.Transparent;
            HotKeysButtonErrorColor = Brushes.Transparent;
            ScreenDisplaysButtonErrorColor = Brushes.Transparent;
            ScreenControlButtonErrorColor = Brushes.Transparent;
        }
        /// <summary>
        /// Stores the enablement flag for the menu buttons and then runs the same refresh as a
        /// display-update event.
        /// </summary>
        private void ReceiveMenuEnabledEvent(bool _pEnabled)
        {
            MenuButtonsEnabled = _pEnabled;
            UpdateDisplay();
        }
        #endregion
    }
}
