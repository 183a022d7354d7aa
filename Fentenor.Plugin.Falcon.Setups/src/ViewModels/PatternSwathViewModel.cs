/*
 * Backs a two-tab setup host that switches between a Pattern subview and a Swath subview and marks
 * either tab's button when it has an error. Tab switches arrive through ShowViewCommand, which
 * tells ConfigManagerService which view is active and flips the two Visibility properties. The
 * back command publishes ReturnToMainSetupEvent instead. The tab button font sizes are computed
 * once in the constructor by shrinking each label until it fits the left-menu button width. Every
 * PatternSwathViewUpdateEvent re-runs UpdateDisplay, which recomputes the error brushes from
 * MainControlService's engine error model.
 */
using Prism.Commands;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Fentenor.Enums;
using Prism.Modularity;
using Prism.Regions;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.EventManager;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class PatternSwathViewModel : CustomViewModelBase
    {
        #region Properties-Backing Fields
        private Visibility _patternViewVisibility;
        private Visibility _swathViewVisibility;
        private Brush _patternButtonErrorColor;
        private Brush _swathButtonErrorColor;
        private float _patternButtonFontSize;
        private float _swathButtonFontSize;
        #endregion

        #region Properties
        /// <summary>
        /// At most one of PatternViewVisibility and SwathViewVisibility is Visible at a time,
        /// because ShowViewMethod sets both from the same parameter.
        /// </summary>
        public Visibility PatternViewVisibility
        {
            get { return _patternViewVisibility; }
            set { SetProperty(ref _patternViewVisibility, value); }
        }

        public Visibility SwathViewVisibility
        {
            get { return _swathViewVisibility; }
            set { SetProperty(ref _swathViewVisibility, value); }
        }

        public Brush PatternButtonErrorColor
        {
            get { return _patternButtonErrorColor; }
            set { SetProperty(ref _patternButtonErrorColor, value); }
        }

        public Brush SwathButtonErrorColor
        {
            get { return _swathButtonErrorColor; }
            set { SetProperty(ref _swathButtonErrorColor, value); }
        }

        /// <summary>
        /// Set only in the constructor from SetFontsize, so a later change to the label text or the
        /// culture does not resize the button.
        /// </summary>
        public float PatternButtonFontSize
        {
            get { return _patternButtonFontSize; }
            set { SetProperty(ref _patternButtonFontSize, value); }
        }

        public float SwathButtonFontSize
        {
            get { return _swathButtonFontSize; }
            set { SetProperty(ref _swathButtonFontSize, value); }
        }
        #endregion

        #region Constructor, Commands Initializations
        /// <summary>
        /// The subscription comes first so that refresh events raised after construction reach
        /// UpdateDisplay; the view then opens on the Pattern tab and its error colors are computed
        /// once without waiting for an event.
        /// </summary>
        public PatternSwathViewModel() : base()
        {
            EventAggregator.GetEvent<PatternSwathViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            PatternButtonFontSize = SetFontsize("Pattern");
            SwathButtonFontSize = SetFontsize("Swath");
            ShowViewMethod("Pattern");
            UpdateDisplay();
        }

        /// <summary>
        /// INPUTS AND COMMANDS INTIALIZE
        /// </summary>
        public ICommand ShowViewCommand { get; private set; }
        public ICommand ReturnToMainSetupCommand { get; private set; }

        private void IntializeCommands()
        {
            // Both commands take the CommandParameter string from the view, and both are gated by
            // the shared SetupsGlobalMethods.CanExecute predicate.
            ShowViewCommand = new DelegateCommand<string>(ShowViewMethod, SetupsGlobalMethods.CanExecute);
            ReturnToMainSetupCommand = new DelegateCommand<string>(ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The view is registered as active before the visibilities change. Only the exact strings
        /// "Pattern" and "Swath" make a subview Visible, and any other string collapses both.
        /// </summary>
        private void ShowViewMethod(string parameter)
        {
            ConfigManagerService.SetActiveView(parameter, true, false);
            PatternViewVisibility = parameter.Equals("Pattern") ? Visibility.Visible : Visibility.Collapsed;
            SwathViewVisibility = parameter.Equals("Swath") ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ReturnToMainSetup(string parameter)
        {
            // The parameter is forwarded unchanged, so the subscriber receives whatever
            // CommandParameter the view bound.
            EventAggregator.GetEvent<ReturnToMainSetupEvent>().Publish(parameter);
        }

        private void UpdateDisplay()
        {
            SetUIControlsVisibility();
            SetUIErrorVisibility();
        }

        /// <summary>
        /// Finds the largest font size, in steps of 0.5, at which the text fits
        /// CONST_LEFT_MENU_BUTTON_TEXT_WIDTH. The size starts at CONST_BUTTON_MAX_FONT_SIZE. The
        /// throwaway TextBox exists only to supply the default font family, style, weight, stretch
        /// and foreground for FormattedText.
        /// </summary>
        private float SetFontsize(string text)
        {
            var fontsize = SetupsGlobal.CONST_BUTTON_MAX_FONT_SIZE;
            var textbox = new TextBox();
            textbox.Width = SetupsGlobal.CONST_LEFT_MENU_BUTTON_TEXT_WIDTH;
            textbox.FontSize = fontsize;
            textbox.Text = text;
            var testFormattedText = new FormattedText(textbox.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(textbox.FontFamily, textbox.FontStyle, textbox.FontWeight, textbox.FontStretch), fontsize, textbox.Foreground,
                VisualTreeHelper.GetDpi(textbox).PixelsPerDip);

            // The loop stops at the first size that fits or once the size is no longer above the
            // minimum. For example, with a maximum of 20 and text that first fits at 18.5, the
            // loop runs three times (19.5, 19, 18.5) and returns 18.5.
            while (testFormattedText.Width > textbox.Width && fontsize > SetupsGlobal.CONST_BUTTON_MIN_FONT_SIZE)
            {
                fontsize -= 0.5f;
                testFormattedText = new FormattedText(textbox.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                    new Typeface(textbox.FontFamily, textbox.FontStyle, textbox.FontWeight, textbox.FontStretch), fontsize, textbox.Foreground,
                    VisualTreeHelper.GetDpi(textbox).PixelsPerDip);
            }

            return fontsize;
        }

        private void SetUIControlsVisibility()
        {

        }

        /// <summary>
        /// UPDATING OF THE ERROR DISPLAY
        /// 
        /// -Determine the changes in engine error flags.
        /// -Color cues attached to the header and tab buttons show where errors are.
        /// </summary>
        private void SetUIErrorVisibility()
        {
            // The Pattern tab has no error source here, so its cue stays transparent.
            PatternButtonErrorColor = Brushes.Transparent;

            // The Swath tab turns red only while the swath-reduction error flag is set, and goes
            // back to transparent on the next update after the flag clears.
            SwathButtonErrorColor = MainControlService.ErrorEngineModel.SwathBoomValvesSwathReduction.Error ? GlobalBrushes.Red : Brushes.Transparent;
        }
        #endregion
    }
}
