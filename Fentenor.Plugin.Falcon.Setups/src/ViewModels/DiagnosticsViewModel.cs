/*
 * Runs the diagnostics page: a left-hand menu of eleven section buttons, only one section visible
 * at a time, and each button coloured by an error summary. The constructor first subscribes to the
 * page-update and menu-enabled events and builds the commands. It then opens the "Software"
 * section, measures every button label once to pick a font size that fits, and finally calls
 * UpdateDisplay. ShowViewMethod and SetFontsize use the same label strings. ShowViewMethod matches
 * them exactly to decide which section is visible. UpdateDisplay recolours the buttons from
 * MainControlService.Errors whenever DiagnosticsViewUpdateEvent is published or the menu-enabled
 * flag changes. ReturnToMainSetup only forwards its parameter on ReturnToMainSetupEvent.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Windows;
using System.Windows.Input;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Windows.Media;
using System.Windows.Controls;
using Fentenor.Languages;
using Fentenor.Model;


namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// ViewModel for Diagnostics.
    /// </summary>
    public class DiagnosticsViewModel: CustomViewModelBase
    {        

        // ****** private variables ******

        // Diagnostics
        private Visibility _CPUDiagnosticsViewVisibility;
        /// <summary>
        /// Each section has a visibility backing field. Most sections also have a button brush and
        /// a button font size, declared further down.
        /// </summary>
        private Visibility _displayDiagnosticsViewVisibility;
        private Brush _CPUDiagnosticsErrorColor;
        private Brush _displayDiagnosticsErrorColor;
        private float _CPUDiagnosticsButtonFontSize;
        private float _displayDiagnosticsButtonFontSize;
        private Visibility _communicationsDiagnosticsViewVisibility;
        private Brush _communicationsDiagnosticsErrorColor;
        private float _communicationsDiagnosticsButtonFontSize;
        private Visibility _cloudDiagnosticsViewVisibility;
        private Brush _cloudDiagnosticsButtonErrorColor;
        private float _cloudDiagnosticsButtonFontSize;
        private Visibility _versionsDiagnosticsViewVisibility;
        private Visibility _flowDiagnosticsViewVisibility;        
        private Brush _flowDiagnosticsButtonErrorColor;
        private Visibility _lightbarDiagnosticsViewVisibility;
        private Visibility _lightbardiagnosticsBtnVisibility;
        private Brush _lightbarDiagnosticsButtonErrorColor;
        private Visibility _GPSDiagnosticsViewVisibility;
        private Brush _GPSDiagnosticsButtonErrorColor;
        private Visibility _ADSBDiagnosticsViewVisibility;
        private Brush _ADSBDiagnosticsButtonErrorColor;
        private Visibility _softwareDiagnosticsViewVisibility;
        private Visibility _testIODiagnosticsViewVisibility;
        private Brush _softwareDiagnosticsButtonErrorColor;
        /// <summary>
        /// The versions button has no error source, so SetUIErrorVisibility always sets this to a
        /// transparent brush.
        /// </summary>
        private Brush _versionsDiagnosticsErrorColor;
        private float _versionsDiagnosticsButtonFontSize;
        private float _testIODiagnosticsButtonFontSize;
        private float _flowDiagnosticsButtonFontSize;
        private float _lightbarDiagnosticsButtonFontSize;
        private float _GPSDiagnosticsButtonFontSize;
        private float _ADSBDiagnosticsButtonFontSize;
        private float _softwareDiagnosticsButtonFontSize;

        // ****** public Properties ******


        public Visibility CPUDiagnosticsViewVisibility
        { 
            get { return _CPUDiagnosticsViewVisibility; }
            // Only one of the eleven section visibilities is Visible after any ShowViewMethod
            // call; the rest are Collapsed.
            set { SetProperty(ref _CPUDiagnosticsViewVisibility, value, nameof(CPUDiagnosticsViewVisibility)); }
        }
        
        public Visibility DisplayDiagnosticsViewVisibility
        { 
            get { return _displayDiagnosticsViewVisibility; }
            set { SetProperty(ref _displayDiagnosticsViewVisibility, value, nameof(DisplayDiagnosticsViewVisibility)); }
        }

        public Brush CPUDiagnosticsButtonErrorColor
        {
            get { return _CPUDiagnosticsErrorColor; }
            // The backing field is named without "Button", unlike the property it serves.
            set { SetProperty(ref _CPUDiagnosticsErrorColor, value, nameof(CPUDiagnosticsButtonErrorColor)); }
        }

        public Brush DisplayDiagnosticsButtonErrorColor
        { 
            get { return _displayDiagnosticsErrorColor; }
            set { SetProperty(ref _displayDiagnosticsErrorColor, value, nameof(DisplayDiagnosticsButtonErrorColor)); }
        }
        public float CPUDiagnosticsButtonFontSize
        {
            get { return _CPUDiagnosticsButtonFontSize; }
            // The font-size properties are all computed once in the constructor by SetFontsize and
            // never recalculated afterwards.
            set { SetProperty(ref _CPUDiagnosticsButtonFontSize, value, nameof(CPUDiagnosticsButtonFontSize)); }
        }

        public float DisplayDiagnosticsButtonFontSize
        {
            get { return _displayDiagnosticsButtonFontSize; }
            set { SetProperty(ref _displayDiagnosticsButtonFontSize, value, nameof(DisplayDiagnosticsButtonFontSize)); }
        }

        public bool MenuButtonsEnabled
        {
            get { return _menuButtonsEnabled; }
            // Setting this from the menu-enabled event is followed by a full UpdateDisplay, so the
            // button colours refresh at the same time.
            set { SetProperty(ref _menuButtonsEnabled, value, nameof(MenuButtonsEnabled)); }
        }
        public Visibility CommunicationsDiagnosticsViewVisibility
        {
            get { return _communicationsDiagnosticsViewVisibility; }
            set { SetProperty(ref _communicationsDiagnosticsViewVisibility, value, nameof(CommunicationsDiagnosticsViewVisibility)); }
        }

        public Brush CommunicationsDiagnosticsButtonErrorColor
        {
            get { return _communicationsDiagnosticsErrorColor; }
            // The communications button colour comes from FTDIErrorSummary, not from a summary
            // named after communications.
            set { SetProperty(ref _communicationsDiagnosticsErrorColor, value, nameof(CommunicationsDiagnosticsButtonErrorColor)); }
        }

        public float CommunicationsDiagnosticsButtonFontSize
        {
            get { return _communicationsDiagnosticsButtonFontSize; }
            set { SetProperty(ref _communicationsDiagnosticsButtonFontSize, value, nameof(CommunicationsDiagnosticsButtonFontSize)); }
        }

        public Visibility CloudDiagnosticsViewVisibility
        {
            get { return _cloudDiagnosticsViewVisibility; }
            set { SetProperty(ref _cloudDiagnosticsViewVisibility, value, nameof(CloudDiagnosticsViewVisibility)); }
        }

        public Brush CloudDiagnosticsButtonErrorColor
        {
            get { return _cloudDiagnosticsButtonErrorColor; }
            set { SetProperty(ref _cloudDiagnosticsButtonErrorColor, value, nameof(CloudDiagnosticsButtonErrorColor)); }
        }

        public float CloudDiagnosticsButtonFontSize
        {
            get { return _cloudDiagnosticsButtonFontSize; }
            set { SetProperty(ref _cloudDiagnosticsButtonFontSize, value, nameof(CloudDiagnosticsButtonFontSize)); }
        }

        public Visibility VersionsDiagnosticsViewVisibility
        {
            get { return _versionsDiagnosticsViewVisibility; }
            set { SetProperty(ref _versionsDiagnosticsViewVisibility, value, nameof(VersionsDiagnosticsViewVisibility)); }
        }

        public Visibility FlowDiagnosticsViewVisibility
        {
            get { return _flowDiagnosticsViewVisibility; }
            set { SetProperty(ref _flowDiagnosticsViewVisibility, value, nameof(FlowDiagnosticsViewVisibility)); }
        }

        public Brush FlowDiagnosticsButtonErrorColor
        {
            get { return _flowDiagnosticsButtonErrorColor; }
            set { SetProperty(ref _flowDiagnosticsButtonErrorColor, value, nameof(FlowDiagnosticsButtonErrorColor)); }
        }

        public Visibility LightbarDiagnosticsViewVisibility
        {
            get { return _lightbarDiagnosticsViewVisibility; }
            set { SetProperty(ref _lightbarDiagnosticsViewVisibility, value, nameof(LightbarDiagnosticsViewVisibility)); }
        }

        public Visibility LightbarDiagnosticsBtnVisibility
        {
            get { return _lightbardiagnosticsBtnVisibility; }
            set { SetProperty(ref _lightbardiagnosticsBtnVisibility, value, nameof(LightbarDiagnosticsBtnVisibility)); }
        }

        public Brush LightbarDiagnosticsButtonErrorColor
        {
            get { return _lightbarDiagnosticsButtonErrorColor; }
            set { SetProperty(ref _lightbarDiagnosticsButtonErrorColor, value, nameof(LightbarDiagnosticsButtonErrorColor)); }
        }

        public Visibility GPSDiagnosticsViewVisibility
        {
            get { return _GPSDiagnosticsViewVisibility; }
            set { SetProperty(ref _GPSDiagnosticsViewVisibility, value, nameof(GPSDiagnosticsViewVisibility)); }
        }

        public Brush GPSDiagnosticsButtonErrorColor
        {
            get { return _GPSDiagnosticsButtonErrorColor; }
            set { SetProperty(ref _GPSDiagnosticsButtonErrorColor, value, nameof(GPSDiagnosticsButtonErrorColor)); }
        }

        public Visibility ADSBDiagnosticsViewVisibility
        {
            get { return _ADSBDiagnosticsViewVisibility; }
            set { SetProperty(ref _ADSBDiagnosticsViewVisibility, value, nameof(ADSBDiagnosticsViewVisibility)); }
        }

        public Brush ADSBDiagnosticsButtonErrorColor
        {
            get { return _ADSBDiagnosticsButtonErrorColor; }
            set { SetProperty(ref _ADSBDiagnosticsButtonErrorColor, value, nameof(ADSBDiagnosticsButtonErrorColor)); }
        }

        public Visibility SoftwareDiagnosticsViewVisibility
        {
            get { return _softwareDiagnosticsViewVisibility; }
            set { SetProperty(ref _softwareDiagnosticsViewVisibility, value, nameof(SoftwareDiagnosticsViewVisibility)); }
        }

        public Visibility TestIODiagnosticsViewVisibility
        {
            get { return _testIODiagnosticsViewVisibility; }
            set { SetProperty(ref _testIODiagnosticsViewVisibility, value, nameof(TestIODiagnosticsViewVisibility)); }
        }

        public Brush SoftwareDiagnosticsButtonErrorColor
        {
            get { return _softwareDiagnosticsButtonErrorColor; }
            // Unlike the other buttons, the software button is coloured from SoftwareHealthForLED
            // rather than from a summary field.
            set { SetProperty(ref _softwareDiagnosticsButtonErrorColor, value, nameof(SoftwareDiagnosticsButtonErrorColor)); }
        }

        public Brush VersionsDiagnosticsButtonErrorColor
        {
            get { return _versionsDiagnosticsErrorColor; }
            set { SetProperty(ref _versionsDiagnosticsErrorColor, value, nameof(VersionsDiagnosticsButtonErrorColor)); }
        }

        public float VersionsDiagnosticsButtonFontSize
        {
            get { return _versionsDiagnosticsButtonFontSize; }
            set { SetProperty(ref _versionsDiagnosticsButtonFontSize, value, nameof(VersionsDiagnosticsButtonFontSize)); }
        }

        public float TestIODiagnosticsButtonFontSize
        {
            get { return _testIODiagnosticsButtonFontSize; }
            set { SetProperty(ref _testIODiagnosticsButtonFontSize, value, nameof(TestIODiagnosticsButtonFontSize)); }
        }

        public float FlowDiagnosticsButtonFontSize
        {
            get { return _flowDiagnosticsButtonFontSize; }
            set { SetProperty(ref _flowDiagnosticsButtonFontSize, value, nameof(FlowDiagnosticsButtonFontSize)); }
        }

        public float LightbarDiagnosticsButtonFontSize
        {
            get { return _lightbarDiagnosticsButtonFontSize; }
            set { SetProperty(ref _lightbarDiagnosticsButtonFontSize, value, nameof(LightbarDiagnosticsButtonFontSize)); }
        }

        public float GPSDiagnosticsButtonFontSize
        {
            get { return _GPSDiagnosticsButtonFontSize; }
            set { SetProperty(ref _GPSDiagnosticsButtonFontSize, value, nameof(GPSDiagnosticsButtonFontSize)); }
        }

        public float ADSBDiagnosticsButtonFontSize
        {
            get { return _ADSBDiagnosticsButtonFontSize; }
            set { SetProperty(ref _ADSBDiagnosticsButtonFontSize, value, nameof(ADSBDiagnosticsButtonFontSize)); }
        }

        public float SoftwareDiagnosticsButtonFontSize
        {
            get { return _softwareDiagnosticsButtonFontSize; }
            set { SetProperty(ref _softwareDiagnosticsButtonFontSize, value, nameof(SoftwareDiagnosticsButtonFontSize)); }
        }

        // ****** private variables ******

        private bool _menuButtonsEnabled = true;

        
        // ************ Constructor ***********
        public DiagnosticsViewModel()
        {
            // Setup event receivers
            EventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Subscribe(UpdateDisplay);
            // The handler both stores the flag and refreshes the error colours.
            EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Subscribe(ReceiveMenuEnabledEvent);

            // Initialize comands
            IntializeCommands();

            // Initialize the view that will be displayed first
            ShowViewMethod("Software");

            // Set Diagnostic button font sizes
            CPUDiagnosticsButtonFontSize = SetFontsize("CPU Diagnostics");
            // Each label is measured at the maximum size and shrunk until it fits the menu text
            // width or hits the minimum. The text measured is the literal string passed here, so a
            // button label different from it would be sized for the wrong text.
            DisplayDiagnosticsButtonFontSize = SetFontsize("Display Diagnostics");
            CommunicationsDiagnosticsButtonFontSize = SetFontsize("Communications");
            CloudDiagnosticsButtonFontSize = SetFontsize("Cloud");
            VersionsDiagnosticsButtonFontSize = SetFontsize("Software Versions");
            TestIODiagnosticsButtonFontSize = SetFontsize("IO Diagnostics");
            FlowDiagnosticsButtonFontSize = SetFontsize("Flow Diagnostics");
            LightbarDiagnosticsButtonFontSize = SetFontsize("Lightbar Diagnostics");
            GPSDiagnosticsButtonFontSize = SetFontsize("GPS");
            ADSBDiagnosticsButtonFontSize = SetFontsize("ADS-B In");
            // All sizes are set before the first UpdateDisplay, so the buttons already have their
            // sizes when the colours are first applied.
            SoftwareDiagnosticsButtonFontSize = SetFontsize("Software");

            // Calls the method to update the display
            UpdateDisplay();

        }

        #region Commands Implementation

        // ****** public commands ******

        public ICommand ShowViewCommand { get; private set; }
        public ICommand ReturnToMainSetupCommand { get; private set; }

        /// <summary>
        /// Method called to initialize commands
        /// </summary>
        private void IntializeCommands()
        { 
            // Both are generic string commands, so the view's CommandParameter supplies the label.
            // They share the same CanExecute predicate as every other setups command.
            ShowViewCommand = new DelegateCommand<string>(ShowViewMethod, SetupsGlobalMethods.CanExecute);
            // The parameter is passed through unchanged to the ReturnToMainSetupEvent subscribers.
            ReturnToMainSetupCommand = new DelegateCommand<string>(ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Shows the requested view.
        /// </summary>
        /// <param name="parameter">The Parameter.</param>
        private void ShowViewMethod(string parameter)
        {
            // Call the base class to set the active view
            ConfigManagerService.SetActiveView( parameter, true, false);

            // The match is an exact, case-sensitive Equals on each label. For example, "GPS" makes
            // only GPSDiagnosticsViewVisibility Visible and collapses the other ten, while an
            // unknown label collapses all eleven. A null parameter would throw at this first
            // Equals, after SetActiveView has already run.
            CPUDiagnosticsViewVisibility = (parameter.Equals("CPU Diagnostics")) ? Visibility.Visible : Visibility.Collapsed;
            DisplayDiagnosticsViewVisibility = (parameter.Equals("Display Diagnostics")) ? Visibility.Visible : Visibility.Collapsed;
            CommunicationsDiagnosticsViewVisibility = (parameter.Equals("Communications")) ? Visibility.Visible : Visibility.Collapsed;
            CloudDiagnosticsViewVisibility = (parameter.Equals("Cloud")) ? Visibility.Visible : Visibility.Collapsed;
            VersionsDiagnosticsViewVisibility = (parameter.Equals("Software Versions")) ? Visibility.Visible : Visibility.Collapsed;
            FlowDiagnosticsViewVisibility = (parameter.Equals("Flow Diagnostics")) ? Visibility.Visible : Visibility.Collapsed;
            LightbarDiagnosticsViewVisibility = (parameter.Equals("Lightbar Diagnostics")) ? Visibility.Visible : Visibility.Collapsed;
            GPSDiagnosticsViewVisibility = (parameter.Equals("GPS")) ? Visibility.Visible : Visibility.Collapsed;
            ADSBDiagnosticsViewVisibility = (parameter.Equals("ADS-B In")) ? Visibility.Visible : Visibility.Collapsed;
            SoftwareDiagnosticsViewVisibility = (parameter.Equals("Software")) ? Visibility.Visible : Visibility.Collapsed;
            TestIODiagnosticsViewVisibility = (parameter.Equals("IO Diagnostics")) ? Visibility.Visible : Visibility.Collapsed;

        }

        /// <summary>
        /// Send an event to go back to main setups.
        /// </summary>
        /// <param name="parameter"></param>
        private void ReturnToMainSetup(string parameter)
        {
            // Nothing on this page changes before publishing; leaving the page is up to the
            // event's subscribers.
            EventAggregator.GetEvent<ReturnToMainSetupEvent>().Publish(parameter);
        }
        #endregion // Commands Implementation

        #region Private Methods
      
        // Method called to set update UI with new settings.  Calls other methods as needed
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();
            // Recolours every menu button from the current error summaries; this is the part of
            // the refresh that reacts to new errors.
            SetUIErrorVisibility();
        }

        /// <summary>
        /// Finds the largest size, in 0.5 steps downward from CONST_BUTTON_MAX_FONT_SIZE, at which
        /// the text fits on one line within CONST_LEFT_MENU_BUTTON_TEXT_WIDTH. Suppose the maximum
        /// is 16 and the text first fits at 14.5: the text is measured at 16, 15.5, 15 and 14.5,
        /// and 14.5 is returned. The loop also stops once the size reaches
        /// CONST_BUTTON_MIN_FONT_SIZE, so a very long label can still come back wider than the
        /// button.
        /// </summary>
        private float SetFontsize(string text)
        {
            float fontSize = SetupsGlobal.CONST_BUTTON_MAX_FONT_SIZE;
            // We want 175 pixels.
            TextBox testTB = new TextBox();
            // The TextBox is never shown. It only supplies the target width and its default font
            // family, style, weight, stretch and foreground for the measurement.
            testTB.Width = SetupsGlobal.CONST_LEFT_MENU_BUTTON_TEXT_WIDTH;
            testTB.FontSize = fontSize;
            testTB.Text = text;

            // FormattedText measures the whole string as one unwrapped line in the current
            // culture, scaled by the test box's PixelsPerDip, so Width is the rendered single-line
            // width.
            FormattedText testText = new FormattedText(testTB.Text,
                                                System.Globalization.CultureInfo.CurrentCulture,
                                                System.Windows.FlowDirection.LeftToRight,
                                                new Typeface(testTB.FontFamily, testTB.FontStyle, testTB.FontWeight, testTB.FontStretch),
                                                fontSize,
                                                testTB.Foreground,
                                                VisualTreeHelper.GetDpi(testTB).PixelsPerDip);

            // Both conditions are needed: the first stops as soon as the text fits, the second
            // stops shrinking at the minimum even if it never fits.
            while ((testText.Width > testTB.Width) && (fontSize > SetupsGlobal.CONST_BUTTON_MIN_FONT_SIZE))
            {
                // After each 0.5 step the text is measured again at the smaller size, using the
                // same typeface and DPI as before.
                fontSize -= 0.5f;
                testText = new FormattedText(testTB.Text,
                                                System.Globalization.CultureInfo.CurrentCulture,
                                                System.Windows.FlowDirection.LeftToRight,
                                                new Typeface(testTB.FontFamily, testTB.FontStyle, testTB.FontWeight, testTB.FontStretch),
                                                fontSize,
                                                testTB.Foreground,
                                                VisualTreeHelper.GetDpi(testTB).PixelsPerDip);


            }
            // Returns the maximum unchanged when the label already fits at full size.
            return fontSize;

        }
        // Sets UI control visibility based on the connected hardware
        private void SetUIControlsVisibility()
        {
        }

        // Sets the UI Error Colors based on the current errors
        private void SetUIErrorVisibility()
        {
            // Each button brush is derived from one error value through
            // GlobalBrushes.ConvertErrorToGlobalBrush, so the colour always reflects the latest
            // state in MainControlService.Errors at the time of the refresh.
            SoftwareDiagnosticsButtonErrorColor = GlobalBrushes.ConvertErrorToGlobalBrush(MainControlService.Errors.SoftwareHealthForLED);

            CPUDiagnosticsButtonErrorColor = GlobalBrushes.ConvertErrorToGlobalBrush(MainControlService.Errors.FalconCPUSummary);

            DisplayDiagnosticsButtonErrorColor = GlobalBrushes.ConvertErrorToGlobalBrush(MainControlService.Errors.FalconDisplaySummary);
         
            CommunicationsDiagnosticsButtonErrorColor = GlobalBrushes.ConvertErrorToGlobalBrush(MainControlService.Errors.FTDIErrorSummary);
          
            CloudDiagnosticsButtonErrorColor = GlobalBrushes.ConvertErrorToGlobalBrush(MainControlService.Errors.CloudSummary);

            GPSDiagnosticsButtonErrorColor = GlobalBrushes.ConvertErrorToGlobalBrush(MainControlService.Errors.GPSErrorSummary);

            ADSBDiagnosticsButtonErrorColor = GlobalBrushes.ConvertErrorToGlobalBrush(MainControlService.Errors.ADSBSummary);           

            FlowDiagnosticsButtonErrorColor = GlobalBrushes.ConvertErrorToGlobalBrush(MainControlService.Errors.FlowControlSummary);

            LightbarDiagnosticsButtonErrorColor = GlobalBrushes.ConvertErrorToGlobalBrush(MainControlService.Errors.LightbarSummary);

            // Versions has no error value to convert, so its button never shows an error colour.
            VersionsDiagnosticsButtonErrorColor = Brushes.Transparent;
        }           
        #endregion  // Private Methods

        #region Receive Event Functions

        private void ReceiveMenuEnabledEvent(bool _pEnabled)
        {
            // The flag is stored before the refresh, so UpdateDisplay runs with the new menu state
            // already in place.
            MenuButtonsEnabled = _pEnabled;
            // The refresh is repeated here so the error colours are up to date whenever the menu
            // is re-enabled.
            UpdateDisplay();
        }

        #endregion // Receive Event Functions


    }// Terminated Class
}
