/*
 * Drives the mapping section's left-hand menu, where five setup pages share one host and a string
 * key picks the visible page and is reported to ConfigManagerService. The constructor subscribes
 * to MappingViewUpdateEvent and ApplicationMenuEnabledCommand, builds the two commands and opens
 * the Map Setup page. It then measures a font size for each menu label and runs UpdateDisplay.
 * Each update resets every button's error brush to Transparent, and the menu-enabled event stores
 * its flag and triggers the same update. ReturnToMainSetupCommand only republishes its parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Prism.Events;
using Prism.Mvvm;
using Fentenor.Plugin.Infrastructure.Events;
using Prism.Commands;
using System.Windows.Input;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Model;
namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class MappingViewModel : CustomViewModelBase
    {
        //----------------------------------------------------------------
        // PRIVATE VALUES
        //----------------------------------------------------------------
        private Visibility _mappingGPSSetupsVisibility;
        /// <summary>
        /// Each page has a visibility, an error brush and a label font size. Visibilities change
        /// through ShowViewMethod, brushes on every update, and font sizes only in the constructor.
        /// </summary>
        private Brush _mappingGPSSetupsButtonErrorColor;
        private Visibility _mappingADSBSetupsVisibility;
        private Brush _mappingADSBSetupsButtonErrorColor;
        private Brush _MappingGuidanceModeButtonErrorColor;
        private Brush _MappingPinsSetupsButtonErrorColor;
        private Visibility _mappingMapSetupVisibility;
        private Visibility _mappingPinsSetupVisibility;
        private Visibility _mappingGuidanceModeSetupVisibility;
        private Brush _mappingMapSetupButtonErrorColor;
        private float _mappingMapSetupButtonFontSize;
        private float _ADSBSetupButtonFontSize;
        private float _GPSSetupButtonFontSize;
        private float _mappingPinsButtonFontSize;
        private float _mappingGuidanceModeButtonFontSize;

        //----------------------------------------------------------------
        // PUBLIC VALUES
        //----------------------------------------------------------------
        public Visibility MappingGPSSetupsVisibility
        {
            get
            {
                return _mappingGPSSetupsVisibility;
            }
            set
            {
                SetProperty(ref _mappingGPSSetupsVisibility, value);
            }
        }

        public Brush MappingGPSSetupsButtonErrorColor
        {
            get { return _mappingGPSSetupsButtonErrorColor; }
            set { SetProperty(ref _mappingGPSSetupsButtonErrorColor, value); }
        }

        public Visibility MappingADSBSetupsVisibility
        {
            get
            {
                return _mappingADSBSetupsVisibility;
            }
            set
            {
                SetProperty(ref _mappingADSBSetupsVisibility, value);
            }
        }

        public Brush MappingADSBSetupsButtonErrorColor
        {
            get { return _mappingADSBSetupsButtonErrorColor; }
            set { SetProperty(ref _mappingADSBSetupsButtonErrorColor, value); }
        }

        public Brush MappingGuidanceModeButtonErrorColor
        {
            get { return _MappingGuidanceModeButtonErrorColor; }
            set { SetProperty(ref _MappingGuidanceModeButtonErrorColor, value); }
        }


        public Brush MappingPinsSetupsButtonErrorColor
        {
            get { return _MappingPinsSetupsButtonErrorColor; }
            set { SetProperty(ref _MappingPinsSetupsButtonErrorColor, value); }
        }

        public Visibility MappingMapSetupVisibility
        {
            get
            {
                return _mappingMapSetupVisibility;
            }
            set
            {
                SetProperty(ref _mappingMapSetupVisibility, value);
            }
        }
        public Visibility MappingPinsSetupVisibility
        {
            get
            {
                return _mappingPinsSetupVisibility;
            }
            set
            {
                SetProperty(ref _mappingPinsSetupVisibility, value);
            }
        }
        public Visibility MappingGuidanceModeSetupVisibility
        {
            get
            {
                return _mappingGuidanceModeSetupVisibility;
            }
            set
            {
                SetProperty(ref _mappingGuidanceModeSetupVisibility, value);
            }
        }

        public Brush MappingMapSetupButtonErrorColor
        {
            get { return _mappingMapSetupButtonErrorColor; }
            set { SetProperty(ref _mappingMapSetupButtonErrorColor, value); }
        }

        /// <summary>
        /// Starts true, so the menu is enabled before any ApplicationMenuEnabledCommand event
        /// arrives.
        /// </summary>
        private bool _menuButtonsEnabled = true;
        public bool MenuButtonsEnabled
        {
            get { return _menuButtonsEnabled; }
            set { SetProperty(ref _menuButtonsEnabled, value); }
        }


        public float MappingMapSetupButtonFontSize
        {
            get
            {
                return _mappingMapSetupButtonFontSize;
            }
            set
            {
                SetProperty(ref _mappingMapSetupButtonFontSize, value);
            }
        }
        public float ADSBSetupButtonFontSize
        {
            get
            {
                return _ADSBSetupButtonFontSize;
            }
            set
            {
                SetProperty(ref _ADSBSetupButtonFontSize, value);
            }
        }
        public float GPSSetupButtonFontSize
        {
            get
            {
                return _GPSSetupButtonFontSize;
            }
            set
            {
                SetProperty(ref _GPSSetupButtonFontSize, value);
            }
        }
        public float MappingPinsButtonFontSize
        {
            get
            {
                return _mappingPinsButtonFontSize;
            }
            set
            {
                SetProperty(ref _mappingPinsButtonFontSize, value);
            }
        }
        public float MappingGuidanceModeButtonFontSize
        {
            get
            {
                return _mappingGuidanceModeButtonFontSize;
            }
            set
            {
                SetProperty(ref _mappingGuidanceModeButtonFontSize, value);
            }
        }

        //----------------------------------------------------------------
        // CONSTRUCTORS
        //----------------------------------------------------------------
        public MappingViewModel()
        {
            // Subscribe to the Event
            this.EventAggregator
            .GetEvent<MappingViewUpdateEvent>()
            .Subscribe(UpdateDisplay);

            this.EventAggregator
            .GetEvent<ApplicationMenuEnabledCommand>()
            .Subscribe(ReceiveMenuEnabledEvent);

            // Initialize Commands
            IntializeCommands();
            // Map Setup is shown first. This key must equal the string compared in ShowViewMethod,
            // or all five pages would start collapsed.
            ShowViewMethod("Map Setup");
            // Each label's size is measured once here, and nothing in this class recalculates it
            // later.
            MappingMapSetupButtonFontSize = SetFontsize("Map Setup");
            MappingGuidanceModeButtonFontSize = SetFontsize("Guidance Mode");
            MappingPinsButtonFontSize = SetFontsize("Waypoints");
            GPSSetupButtonFontSize = SetFontsize("GPS/IMU Setup");
            ADSBSetupButtonFontSize = SetFontsize("ADS-B In Setup");

            // Runs once so the error brushes are set before the first update event.
            UpdateDisplay();
        }

        //----------------------------------------------------------------
        // PUBLIC COMMANDS
        //----------------------------------------------------------------
        public ICommand ShowViewCommand { get; private set; }
        public ICommand ReturnToMainSetupCommand { get; private set; }

        //Initialize Commands
        private void IntializeCommands()
        {
            // Both commands take a string parameter and share SetupsGlobalMethods.CanExecute as
            // their predicate.
            ShowViewCommand = new DelegateCommand<string>(ShowViewMethod, SetupsGlobalMethods.CanExecute);
            ReturnToMainSetupCommand = new DelegateCommand<string>(ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
        }

        //Command Methods
        private void ShowViewMethod(string parameter)
        {
            // The key is reported before the pages are switched. Matching is ordinal and
            // case-sensitive: a known key makes exactly one page visible, and an unknown key
            // collapses all five. A null parameter cannot get past the first Equals call without a
            // NullReferenceException.
            ConfigManagerService.SetActiveView(parameter);

            MappingMapSetupVisibility = parameter.Equals("Map Setup") ? Visibility.Visible : Visibility.Collapsed;
            MappingPinsSetupVisibility = parameter.Equals("Waypoints") ? Visibility.Visible : Visibility.Collapsed;
            MappingGuidanceModeSetupVisibility = parameter.Equals("Guidance Mode") ? Visibility.Visible : Visibility.Collapsed;
            MappingGPSSetupsVisibility = parameter.Equals("GPS/IMU Setup") ? Visibility.Visible : Visibility.Collapsed;
            MappingADSBSetupsVisibility = parameter.Equals("ADS-B In Setup") ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ReturnToMainSetup(string parameter)
        {
            // Passes the parameter through unchanged, and subscribers to ReturnToMainSetupEvent
            // decide what it means.
            EventAggregator.GetEvent<ReturnToMainSetupEvent>().Publish(parameter);
        }

        //----------------------------------------------------------------
        // ONCHANGE EVENTS
        //----------------------------------------------------------------
        //Onchange Event
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();
            SetUIErrorVisibility();
        }
        /// <summary>
        /// Finds the largest size, stepping down from CONST_BUTTON_MAX_FONT_SIZE by 0.5, at which
        /// the text fits CONST_LEFT_MENU_BUTTON_TEXT_WIDTH. The TextBox is never shown. It only
        /// supplies the default font family, style, weight, stretch and foreground for the
        /// measurement, and creating it requires a WPF STA thread.
        /// </summary>
        private float SetFontsize(string text)
        {
            float maximumFontSize = SetupsGlobal.CONST_BUTTON_MAX_FONT_SIZE;
            TextBox testTextbox = new TextBox();
            testTextbox.Width = SetupsGlobal.CONST_LEFT_MENU_BUTTON_TEXT_WIDTH;
            testTextbox.FontSize = maximumFontSize;
            testTextbox.Text = text;

            // FormattedText without a MaxTextWidth measures the string as a single line, so the
            // width check ignores wrapping.
            FormattedText formattedText = new FormattedText(testTextbox.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(testTextbox.FontFamily, testTextbox.FontStyle, testTextbox.FontWeight, testTextbox.FontStretch), maximumFontSize, testTextbox.Foreground, System.Windows.Media.VisualTreeHelper.GetDpi(testTextbox).PixelsPerDip);

            // Stops once the text fits or the size is no longer above CONST_BUTTON_MIN_FONT_SIZE.
            // Example with a maximum of 20 and a minimum of 12: text that first fits at 17.5
            // returns 17.5, and text still too wide at 12 returns 12. With a minimum of 12.3, the
            // last step lands on 12.
            while (formattedText.Width > testTextbox.Width && maximumFontSize > SetupsGlobal.CONST_BUTTON_MIN_FONT_SIZE)
            {
                maximumFontSize -= 0.5f;
                formattedText = new FormattedText(testTextbox.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(testTextbox.FontFamily, testTextbox.FontStyle, testTextbox.FontWeight, testTextbox.FontStretch), maximumFontSize, testTextbox.Foreground, System.Windows.Media.VisualTreeHelper.GetDpi(testTextbox).PixelsPerDip);
            }
            return maximumFontSize;
        }
        //UI Controls Visibility
        private void SetUIControlsVisibility()
        {

        }

        private void SetUIErrorVisibility()
        {
            // Every update resets all five brushes to Transparent, and nothing in this class
            // assigns any other brush.
            MappingMapSetupButtonErrorColor = Brushes.Transparent;
            MappingGPSSetupsButtonErrorColor = Brushes.Transparent;
            MappingADSBSetupsButtonErrorColor = Brushes.Transparent;
            MappingPinsSetupsButtonErrorColor = Brushes.Transparent;
            MappingGuidanceModeButtonErrorColor = Brushes.Transparent;
        }

        private void ReceiveMenuEnabledEvent(bool _pEnabled)
        {
            // The flag reaches the view through MenuButtonsEnabled, and a full display update
            // follows.
            MenuButtonsEnabled = _pEnabled;
            UpdateDisplay();
        }
    }
}
