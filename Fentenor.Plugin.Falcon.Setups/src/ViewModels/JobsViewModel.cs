/*
 * Drives the job setup side menu: it switches between the job selection and polygon selection
 * sub-views, opens the polygon pattern flyout, and shows the polygon buttons only when the shared
 * status holds polygons. The constructor subscribes UpdateDisplay to JobsViewUpdateEvent and
 * builds the commands. It then selects the job selection view, fits each button label's font to
 * the menu width, and runs UpdateDisplay once. Button visibility is read from
 * MainControlService.CurrentStatus only when UpdateDisplay runs, so the buttons follow polygon
 * changes only after JobsViewUpdateEvent is published.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Fentenor.Plugin.Falcon.Setups.Classes;
using MahApps.Metro.Controls;
using Fentenor.Languages;
using Prism.Commands;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Enums;
using Fentenor.Model;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class JobsViewModel : CustomControls.ViewModels.CustomViewModelBase
    {

        public JobsViewModel()
        {
            // The event carries no payload, which matches the parameterless UpdateDisplay; each
            // publish re-evaluates both polygon buttons and resets the import error color.
            EventAggregator.GetEvent<Fentenor.Plugin.Infrastructure.Events.JobsViewUpdateEvent>().Subscribe(UpdateDisplay);
            // The command setters are private, so this call is the only place the three commands
            // are assigned.
            IntializeCommands();
            // Besides setting the visibilities, this stores "Job Selection" as the active view in
            // ConfigManagerService on every construction.
            ShowViewMethod("Job Selection");

            //set fonts sizes
            JobLogSetupButtonFontSize = SetFontsize("Job Selection");
            ImportJobButtonFontSize = SetFontsize("Import Job(s)");
            PolygonSelectionButtonFontSize = SetFontsize("Polygon Selection");
            PolygonPatternButtonFontSize = SetFontsize("Poly Pattern");

            UpdateDisplay();
        }

        public Visibility JobLogSelectionViewVisibility
        {
            get => _jobLogSelectionViewVisibility;
            set => SetProperty(ref _jobLogSelectionViewVisibility, value);
        }

        public Brush ImportJobsButtonErrorColor
        {
            get => _importJobsButtonErrorColor;
            set => SetProperty(ref _importJobsButtonErrorColor, value);
        }

        public float UnlocksButtonFontSize
        {
            get => _unlocksButtonFontSize;
            set => SetProperty(ref _unlocksButtonFontSize, value);
        }

        public float JobLogSetupButtonFontSize
        {
            get => _jobLogSetupButtonFontSize;
            set => SetProperty(ref _jobLogSetupButtonFontSize, value);
        }

        public float ImportJobButtonFontSize
        {
            get => _importJobButtonFontSize;
            set => SetProperty(ref _importJobButtonFontSize, value);
        }

        public float PolygonSelectionButtonFontSize
        {
            get => _polygonSelectionButtonFontSize;
            set => SetProperty(ref _polygonSelectionButtonFontSize, value);
        }

        public float PolygonPatternButtonFontSize
        {
            get => _polygonPatternButtonFontSize;
            set => SetProperty(ref _polygonPatternButtonFontSize, value);
        }

        public Visibility PolygonSelectionViewVisibility
        {
            get => _polygonSelectionViewVisibility;
            set => SetProperty(ref _polygonSelectionViewVisibility, value);
        }

        public Visibility PolygonPatternViewVisibility
        {
            get => _polygonPatternViewVisibility;
            set => SetProperty(ref _polygonPatternViewVisibility, value);
        }

        public Visibility PolygonSelectionButtonVisibility
        {
            get => _polygonSelectionButtonVisibility;
            set => SetProperty(ref _polygonSelectionButtonVisibility, value);
        }

        public Visibility PolygonPatternButtonVisibility
        {
            get => _polygonPatternButtonVisibility;
            set => SetProperty(ref _polygonPatternButtonVisibility, value);
        }

        public ICommand ImportJobCommand { get; private set; }
        public ICommand ShowViewCommand { get; private set; }
        public ICommand ReturnToMainSetupCommand { get; private set; }

        private void IntializeCommands()
        {
            // All three commands share SetupsGlobalMethods.CanExecute as their enable test, and
            // each hands the view's CommandParameter string to its handler.
            ImportJobCommand = new DelegateCommand<string>(ImportJobMethod, SetupsGlobalMethods.CanExecute);
            ShowViewCommand = new DelegateCommand<string>(ShowViewMethod, SetupsGlobalMethods.CanExecute);
            ReturnToMainSetupCommand = new DelegateCommand<string>(ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Only "Job Selection" and "Polygon Selection" show a sub-view; "Polygon Pattern" opens
        /// the "Poly Pattern" flyout, as the flight display does; any other string collapses all.
        /// Except for "Polygon Pattern", the view name is saved before the comparison; parameter
        /// must not be null.
        /// </summary>
        private void ShowViewMethod(string parameter)
        {
            if (parameter.Equals("Polygon Pattern"))
            {
                // Returning here leaves the saved active view and the sub-view visibilities
                // exactly as they were before the flyout opened.
                CommonServiceLocator.ServiceLocator.Current.GetInstance<Fentenor.Plugin.Infrastructure.IApplicationCommands>().ShowFlyoutCommand.Execute("Poly Pattern");
                return;
            }

            //Save to config manager
            ConfigManagerService.SetActiveView(parameter, true, false);

            // Polygon Selection View
            JobLogSelectionViewVisibility = parameter.Equals("Job Selection") ? Visibility.Visible : Visibility.Collapsed;
            PolygonSelectionViewVisibility = parameter.Equals("Polygon Selection") ? Visibility.Visible : Visibility.Collapsed;
            PolygonPatternViewVisibility = parameter.Equals("Polygon Pattern") ? Visibility.Visible : Visibility.Collapsed;
        }


        private void ReturnToMainSetup(string parameter)
        {
            // The command parameter is forwarded unchanged as the event payload; nothing else in
            // this view model changes.
            EventAggregator.GetEvent<Fentenor.Plugin.Falcon.EventManager.ReturnToMainSetupEvent>().Publish(parameter);
        }

        private void ImportJobMethod(string parameter)
        {
            // The parameter is ignored and the event is published without a payload.
            EventAggregator.GetEvent<Fentenor.Plugin.Infrastructure.Events.ImportJobEvent>().Publish();
        }

        private void UpdateDisplay()
        {
            SetUIControlsVisibility();
            SetUIErrorVisibility();
        }

        /// <summary>
        /// Returns the largest size, stepping down by 0.5 from CONST_BUTTON_MAX_FONT_SIZE, at which
        /// text fits within CONST_LEFT_MENU_BUTTON_TEXT_WIDTH, stopping at
        /// CONST_BUTTON_MIN_FONT_SIZE. Example: with a maximum of 20 and a label that first fits at
        /// 18.5, widths are measured at 20, 19.5, 19 and 18.5, and 18.5 is returned. A label that
        /// never fits gets the minimum, or up to 0.5 below it if the limits differ by something
        /// other than a multiple of 0.5.
        /// </summary>
        private float SetFontsize(string text)
        {
            float defaultFontSize = SetupsGlobal.CONST_BUTTON_MAX_FONT_SIZE;
            //setup a textbox with the width and font properties
            var txtBox = new TextBox();
            txtBox.Width = SetupsGlobal.CONST_LEFT_MENU_BUTTON_TEXT_WIDTH;
            txtBox.FontSize = defaultFontSize;
            txtBox.Text = text;

            var formattedText = new FormattedText(txtBox.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(txtBox.FontFamily, txtBox.FontStyle, txtBox.FontWeight, txtBox.FontStretch), defaultFontSize, txtBox.Foreground, VisualTreeHelper.GetDpi(txtBox).PixelsPerDip);

            // The size is re-checked before each 0.5 step, so the loop exits as soon as the
            // measured width drops to the TextBox width or below.
            while (formattedText.Width > txtBox.Width && defaultFontSize > SetupsGlobal.CONST_BUTTON_MIN_FONT_SIZE)
            {
                defaultFontSize -= 0.5f;
                formattedText = new FormattedText(txtBox.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(txtBox.FontFamily, txtBox.FontStyle, txtBox.FontWeight, txtBox.FontStretch), defaultFontSize, txtBox.Foreground, VisualTreeHelper.GetDpi(txtBox).PixelsPerDip);
            }

            return defaultFontSize;
        }

        private void SetUIErrorVisibility()
        {
            // Always transparent here, so the import button never shows an error tint from this
            // view model.
            ImportJobsButtonErrorColor = Brushes.Transparent; 
        }

        private void SetUIControlsVisibility()
        {

            // Each link of the Polygons chain is null-checked, but
            // MainControlService.CurrentStatus itself is assumed non-null.
            if (MainControlService.CurrentStatus.Polygons != null && MainControlService.CurrentStatus.Polygons.CurrentPolygons != null && MainControlService.CurrentStatus.Polygons.CurrentPolygons.Count > 0)
            {
                // Any polygon at all makes the selection button visible, regardless of its type or
                // active state.
                PolygonSelectionButtonVisibility = Visibility.Visible;

                // The pattern button also needs ActiveInclusionPolyCount() to be positive; a count
                // of 0 collapses it while the selection button stays visible.
                if (MainControlService.CurrentStatus.Polygons.ActiveInclusionPolyCount() > 0)
                    PolygonPatternButtonVisibility = Visibility.Visible;
                else
                    PolygonPatternButtonVisibility = Visibility.Collapsed;
            }
            else
            {
                // With no polygon data, both buttons collapse together.
                PolygonSelectionButtonVisibility = Visibility.Collapsed;
                PolygonPatternButtonVisibility = Visibility.Collapsed;
            }
        }

        private System.Windows.Visibility _jobLogSelectionViewVisibility;
        private System.Windows.Media.Brush _importJobsButtonErrorColor;
        private float _unlocksButtonFontSize;
        private float _jobLogSetupButtonFontSize;
        private float _importJobButtonFontSize;
        private float _polygonSelectionButtonFontSize;
        private float _polygonPatternButtonFontSize;
        private System.Windows.Visibility _polygonSelectionViewVisibility;
        private System.Windows.Visibility _polygonPatternViewVisibility;
        private System.Windows.Visibility _polygonSelectionButtonVisibility;
        private System.Windows.Visibility _polygonPatternButtonVisibility;
    }
}
