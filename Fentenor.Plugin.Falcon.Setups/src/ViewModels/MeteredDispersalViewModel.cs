/*
 * Serves as the view model for a metered dispersal setup screen. It copies the swath width, the
 * auto dispersal state and the edge on and off lead times from shared models on MainControlService
 * into bindable strings and visibilities. The constructor subscribes UpdateDisplay to
 * ApplicationMeteredDispersalViewUpdateEvent, builds the commands and then fills the display once.
 * Commands either open a numeric input dialog seeded with the current model value, or toggle auto
 * dispersal and push the model back through ApplicationMeteredDispersalChange. None of the
 * commands calls UpdateDisplay itself, so the bound values change only when the update event
 * fires.
 */
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    class MeteredDispersalViewModel : CustomViewModelBase
    {
        #region Properties


        private string _swathWidthText;
        /// <summary>
        /// Holds the formatted DryMeteredSwathWidth, which is read from the pattern swath model
        /// rather than the metered dispersal model.
        /// </summary>
        public string SwathWidthText
        {
            get
            {
                return _swathWidthText;
            }

            set
            {
                SetProperty(ref _swathWidthText, value);
            }
        }

        private string _autoDispersalText;
        /// <summary>
        /// Reads "On" only when auto dispersal is set and the unlock is present. A set flag without
        /// the unlock still shows the "Off" text.
        /// </summary>
        public string AutoDispersalText
        {
            get
            {
                return _autoDispersalText;
            }

            set
            {
                SetProperty(ref _autoDispersalText, value);
            }
        }

        private Visibility _autoDispersalVisibility;
        public Visibility AutoDispersalVisibility
        {
            get
            {
                return _autoDispersalVisibility;
            }
            set
            {
                SetProperty(ref _autoDispersalVisibility, value);
            }
        }

        private bool _autoDispersalChecked;
        /// <summary>
        /// Follows the raw AutoDispersal flag even when the feature is not unlocked, so it can
        /// disagree with AutoDispersalText.
        /// </summary>
        public bool AutoDispersalChecked
        {
            get
            {
                return _autoDispersalChecked;
            }
            set
            {
                SetProperty(ref _autoDispersalChecked, value);
            }
        }

        private Visibility _dispersalSettingsVisibility;
        public Visibility DispersalSettingsVisibility
        {
            get
            {
                return _dispersalSettingsVisibility;
            }
            set
            {
                SetProperty(ref _dispersalSettingsVisibility, value);
            }
        }

        private string _edgeOnLeadTimeDisplay;
        public string EdgeOnLeadTimeDisplay
        {
            get
            {
                return _edgeOnLeadTimeDisplay;
            }

            set
            {
                SetProperty(ref _edgeOnLeadTimeDisplay, value);
            }
        }

        private string _edgeOffLeadTimeDisplay;
        public string EdgeOffLeadTimeDisplay
        {
            get
            {
                return _edgeOffLeadTimeDisplay;
            }

            set
            {
                SetProperty(ref _edgeOffLeadTimeDisplay, value);
            }
        }

        #endregion

        public MeteredDispersalViewModel()
        {
            // The subscription comes before the first UpdateDisplay call, so any later publication
            // of the event refreshes every bound value from the shared models.
            EventAggregator.GetEvent<ApplicationMeteredDispersalViewUpdateEvent>().Subscribe(UpdateDisplay);

            IntializeCommands();
            UpdateDisplay();
        }

        #region Commands

        public ICommand SwathWidthCommand { get; private set; }
        public ICommand AutoDispersalCommand { get; private set; }
        public ICommand EdgeOnLeadTimeCommand { get; private set; }
        public ICommand EdgeOffLeadTimeCommand { get; private set; }

        void IntializeCommands()
        {
            // All four commands share the same CanExecute predicate, so every one of them is
            // enabled or disabled together.
            SwathWidthCommand = new DelegateCommand(SwathWidthMethod, SetupsGlobalMethods.CanExecute);
            AutoDispersalCommand = new DelegateCommand(AutoDispersalMethod, SetupsGlobalMethods.CanExecute);
            EdgeOnLeadTimeCommand = new DelegateCommand(ShowEdgeOnLeadTimeInput, SetupsGlobalMethods.CanExecute);
            EdgeOffLeadTimeCommand = new DelegateCommand(ShowEdgeOffLeadTimeInput, SetupsGlobalMethods.CanExecute);
        }

        void ShowEdgeOnLeadTimeInput()
        {
            // The dialog starts from the model's current edge on lead time. The dialog type
            // decides which value the entered number is applied to.
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationMeteredDispersalModel.MeteredEdgeOnLeadTime);
            ShowNumericInputDialog(E_NumericDialogType.MeteredEdgeOnLeadTime, inputData, -1);
        }

        void ShowEdgeOffLeadTimeInput()
        {
            // Works like the edge on input, but reads and targets the edge off lead time.
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationMeteredDispersalModel.MeteredEdgeOffLeadTime);
            ShowNumericInputDialog(E_NumericDialogType.MeteredEdgeOffLeadTime, inputData, -1);
        }

        void AutoDispersalMethod()
        {
            // Flips the flag in place on the shared model, then hands that same model instance to
            // ApplicationMeteredDispersalChange with true.
            MainControlService.ApplicationMeteredDispersalModel.AutoDispersal = !MainControlService.ApplicationMeteredDispersalModel.AutoDispersal;
            MainControlService.ApplicationMeteredDispersalChange(MainControlService.ApplicationMeteredDispersalModel, true);
        }

        void SwathWidthMethod()
        {
            // The dialog is seeded from the pattern swath model, and the FlowDryMeteredSwathWidth
            // dialog type routes the result back to it.
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.DryMeteredSwathWidth);
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredSwathWidth, inputData, -1);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Fill elements with information
        /// </summary>
        void UpdateDisplay()
        {
            ErrorCheck();
            // Visibility is set before the text values, and both read the same unlock check.
            SetUIControlsVisibility();

            SwathWidthText = (MainControlService.PatternSwathSwathModel.DryMeteredSwathWidth).FormattedText();
            AutoDispersalChecked = MainControlService.ApplicationMeteredDispersalModel.AutoDispersal;
            // The two translated strings are joined with a single space. For example, if
            // AutoDispersal is true but AutoDispersalUnlocked() returns false, the condition fails
            // and the Off text is built.
            AutoDispersalText = (MainControlService.ApplicationMeteredDispersalModel.AutoDispersal) && (MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked()) ? TranslationSource.Instance["Global_Text_AutoDispersal"] + " " + TranslationSource.Instance["Global_Text_On"] : TranslationSource.Instance["Global_Text_AutoDispersal"] + " " + TranslationSource.Instance["Global_Text_Off"];
            EdgeOnLeadTimeDisplay = MainControlService.ApplicationMeteredDispersalModel.MeteredEdgeOnLeadTime.FormattedText();
            EdgeOffLeadTimeDisplay = MainControlService.ApplicationMeteredDispersalModel.MeteredEdgeOffLeadTime.FormattedText();
        }

        /// <summary>
        /// Error Checking
        /// </summary>
        void ErrorCheck()
        {

        }

        void SetUIControlsVisibility()
        {
            // Collapsed removes the control from layout entirely instead of only hiding it.
            AutoDispersalVisibility = MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked() ? Visibility.Visible : Visibility.Collapsed;
            // The settings need both conditions. Unlocked but switched off collapses them, and
            // switched on without the unlock also collapses them.
            DispersalSettingsVisibility = (MainControlService.ApplicationMeteredDispersalModel.AutoDispersal) && (MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked()) ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion
    }
}
