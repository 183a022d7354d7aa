/*
 * Drives a setup screen with four sections (Fentenor Cloud, Advanced Log Export, Log Export and
 * External Data), where a left-menu button per section chooses which one is shown. The constructor
 * subscribes UpdateDisplay to DataViewUpdateEvent, builds the commands, opens the Cloud section,
 * sizes the button labels and runs UpdateDisplay once. ShowViewCommand reports the chosen section
 * to ConfigManagerService and switches the four section visibilities, while
 * ReturnToMainSetupCommand only republishes its parameter as ReturnToMainSetupEvent. Button
 * visibility and error brushes are recomputed from MainControlService state on every
 * UpdateDisplay, but font sizes are fixed at construction.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Model;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class DataViewModel : CustomViewModelBase
    {
        #region | Constructors |
        public DataViewModel()
        {
            // Later DataViewUpdateEvent publications recompute button visibility and error brushes
            // through this subscription.
            this.EventAggregator.GetEvent<DataViewUpdateEvent>().Subscribe(this.UpdateDisplay);

            this.IntializeCommands();

            // Called directly rather than through ShowViewCommand, so the CanExecute check is not
            // applied here, and Cloud is the section visible on first display.
            this.ShowViewMethod("Fentenor Cloud");

            // Each size is measured from these literal strings, so a longer string such as
            // Advanced Log Export can end up with a smaller size than Fentenor Cloud.
            this.CloudButtonFontSize = this.SetFontsize("Fentenor Cloud");
            this.LogExportButtonFontSize = this.SetFontsize("Advanced Log Export");
            this.CombineLogButtonFontSize = this.SetFontsize("Log Export");
            this.XDataButtonFontSize = this.SetFontsize("External Data");

            this.UpdateDisplay();
        }
        #endregion


        #region | Commands and Command Methods |
        public ICommand ShowViewCommand { get; private set; }
        public ICommand ReturnToMainSetupCommand { get; private set; }

        private void IntializeCommands()
        {
            this.ShowViewCommand = new DelegateCommand<string>(this.ShowViewMethod, SetupsGlobalMethods.CanExecute);
            this.ReturnToMainSetupCommand = new DelegateCommand<string>(this.ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Exactly one visibility becomes Visible when parameter equals one of the four section
        /// strings (ordinal, case-sensitive). Any other string collapses all four. A null parameter
        /// throws at the first Equals, after SetActiveView has already received it.
        /// </summary>
        private void ShowViewMethod(string parameter)
        {
            this.ConfigManagerService.SetActiveView(parameter);

            this.CloudVisibility = parameter.Equals("Fentenor Cloud") ? Visibility.Visible : Visibility.Collapsed;
            this.LogExportVisibility = parameter.Equals("Advanced Log Export") ? Visibility.Visible : Visibility.Collapsed;
            this.CombineLogVisibility = parameter.Equals("Log Export") ? Visibility.Visible : Visibility.Collapsed;
            this.XDataVisibility = parameter.Equals("External Data") ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Does no navigation itself. Subscribers to ReturnToMainSetupEvent receive the command
        /// parameter unchanged.
        /// </summary>
        private void ReturnToMainSetup(string parameter)
        {
            this.EventAggregator.GetEvent<ReturnToMainSetupEvent>().Publish(parameter);
        }
        #endregion


        #region | Properties |
        private Visibility _xDataButtonVisibility;
        public Visibility XDataButtonVisibility
        {
            get { return this._xDataButtonVisibility; }
            set { SetProperty(ref this._xDataButtonVisibility, value); }
        }

        private float _xdataButtonFontSize;
        public float XDataButtonFontSize
        {
            get { return _xdataButtonFontSize; }
            set { SetProperty(ref this._xdataButtonFontSize, value); }
        }

        private Visibility _xdataVisibility;
        public Visibility XDataVisibility
        {
            get { return this._xdataVisibility; }
            set { SetProperty(ref this._xdataVisibility, value); }
        }

        private float _combineLogButtonFontSize;
        public float CombineLogButtonFontSize
        {
            get { return _combineLogButtonFontSize; }
            set { SetProperty(ref this._combineLogButtonFontSize, value); }
        }

        private Visibility _combineLogVisibility;
        public Visibility CombineLogVisibility
        {
            get { return this._combineLogVisibility; }
            set { SetProperty(ref this._combineLogVisibility, value); }
        }

        private Visibility _logExportVisibility;
        public Visibility LogExportVisibility
        {
            get { return this._logExportVisibility; }
            set { SetProperty(ref this._logExportVisibility, value); }
        }

        /// <summary>
        /// SetUIErrorVisibility resets this brush, and CloudButtonErrorColor, to Transparent on
        /// each update.
        /// </summary>
        private Brush _logExportButtonErrorColor;
        public Brush LogExportButtonErrorColor
        {
            get { return this._logExportButtonErrorColor; }
            set { SetProperty(ref this._logExportButtonErrorColor, value); }
        }

        private float _logExportButtonFontSize;
        public float LogExportButtonFontSize
        {
            get { return this._logExportButtonFontSize; }
            set { SetProperty(ref this._logExportButtonFontSize, value); }
        }

        private Visibility _logExportButtonVisibility;
        public Visibility LogExportButtonVisibility
        {
            get { return this._logExportButtonVisibility; }
            set { SetProperty(ref this._logExportButtonVisibility, value); }
        }

        private Visibility _cloudVisibility;
        public Visibility CloudVisibility
        {
            get { return this._cloudVisibility; }
            set { SetProperty(ref this._cloudVisibility, value); }
        }

        private Brush _cloudButtonErrorColor;
        public Brush CloudButtonErrorColor
        {
            get { return this._cloudButtonErrorColor; }
            set { SetProperty(ref this._cloudButtonErrorColor, value); }
        }

        private float _cloudButtonFontSize;
        public float CloudButtonFontSize
        {
            get { return this._cloudButtonFontSize; }
            set { SetProperty(ref this._cloudButtonFontSize, value); }
        }

        private Visibility _cloudButtonVisibility;
        public Visibility CloudButtonVisibility
        {
            get { return this._cloudButtonVisibility; }
            set { SetProperty(ref this._cloudButtonVisibility, value); }
        }
        #endregion


        #region | UI Display |
        private void UpdateDisplay()
        {
            this.SetUIControlsVisibility();
            this.SetUIErrorVisibility();
        }

        /// <summary>
        /// Starts at CONST_BUTTON_MAX_FONT_SIZE and steps down 0.5 at a time until the text is no
        /// wider than CONST_LEFT_MENU_BUTTON_TEXT_WIDTH. The TextBox is never displayed. It only
        /// supplies its default font family, style, weight, stretch and foreground for measuring.
        /// Example: if the text first fits after three reductions, the result is the maximum minus
        /// 1.5.
        /// </summary>
        private float SetFontsize(string text)
        {
            float fontSize = SetupsGlobal.CONST_BUTTON_MAX_FONT_SIZE;
            System.Windows.Controls.TextBox textBox = new System.Windows.Controls.TextBox{
                Width = SetupsGlobal.CONST_LEFT_MENU_BUTTON_TEXT_WIDTH,
                FontSize = fontSize,
                Text = text
            };

            var originalFormattedText = new FormattedText(textBox.Text,
                                                          System.Globalization.CultureInfo.CurrentCulture,
                                                          System.Windows.FlowDirection.LeftToRight,
                                                          new Typeface(textBox.FontFamily, textBox.FontStyle, textBox.FontWeight, textBox.FontStretch),
                                                          fontSize,
                                                          textBox.Foreground,
                                                          VisualTreeHelper.GetDpi(textBox).PixelsPerDip);

            // The loop stops once the size is no longer above the minimum, even if the text still
            // overflows, so long labels are clamped there.
            while (originalFormattedText.Width > textBox.Width && fontSize > SetupsGlobal.CONST_BUTTON_MIN_FONT_SIZE)
            {
                fontSize -= 0.5f;
                // Remeasured at the reduced size so that the next Width check uses the new font
                // size.
                originalFormattedText = new FormattedText(textBox.Text,
                                                          System.Globalization.CultureInfo.CurrentCulture,
                                                          System.Windows.FlowDirection.LeftToRight,
                                                          new Typeface(textBox.FontFamily, textBox.FontStyle, textBox.FontWeight, textBox.FontStretch),
                                                          fontSize,
                                                          textBox.Foreground,
                                                          VisualTreeHelper.GetDpi(textBox).PixelsPerDip);
            }

            return fontSize;
        }

        private void SetUIControlsVisibility()
        {
            // The ?: applies to the whole && chain. The button shows only when internet and cloud
            // connections are both NotActive and the FentenorCloud unlock is set.
            this.XDataButtonVisibility = MainControlService.CurrentStatus.CloudStatus.InternetConnectionActive == E_ConnectionStatus.NotActive &&
                                         MainControlService.CurrentStatus.CloudStatus.CloudConnectionActive == E_ConnectionStatus.NotActive &&
                                         MainControlService.AdvancedUnlocksModel.FentenorCloud ? Visibility.Visible : Visibility.Collapsed;

            // Shown regardless of any status.
            this.CloudButtonVisibility = Visibility.Visible;

            // Follows the AdvancedLogExport flag of AdvancedVisibilityModel.
            this.LogExportButtonVisibility = MainControlService.AdvancedVisibilityModel.AdvancedLogExport ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Neither button shows an error colour after any UpdateDisplay.
        /// </summary>
        private void SetUIErrorVisibility()
        {
            this.CloudButtonErrorColor = System.Windows.Media.Brushes.Transparent;
            this.LogExportButtonErrorColor = System.Windows.Media.Brushes.Transparent;
        }
        #endregion
    }
}
