/*
 * View model for a gate dispersal setup screen. It copies values from the MainControlService
 * models into bindable text and visibility properties, and its commands either open numeric or
 * selection dialogs or toggle auto dispersal. UpdateDisplay rebuilds every display property from
 * those models. It runs once in the constructor and again each time
 * ApplicationGateDispersalViewUpdateEvent is published. The command handlers never write display
 * properties themselves: dialogs are seeded with the current model value, and the toggle writes
 * the model and passes it to ApplicationGateDispersalChange. All five commands share
 * SetupsGlobalMethods.CanExecute as their enable check.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System.Windows;
using Fentenor.Languages;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    class GateDispersalViewModel : CustomViewModelBase
    {
        //Private fields for properties.
        private string _swathWidthText;
        private string _autoDispersalText;
        private Visibility _autoDispersalVisibility;
        private bool _autoDispersalChecked;
        private Visibility _dispersalSettingsVisibility;

        private string _edgeOnLeadTimeDisplay;
        private string _edgeOffLeadTimeDisplay;

        private string _gateSizeText;
        private string _spreaderText;
        private string _toAMaxText;

        #region Properties

        public string SwathWidthText
        {
            get { return _swathWidthText; }
            set { SetProperty(ref _swathWidthText, value); }
        }

        public string AutoDispersalText
        {
            get { return _autoDispersalText; }
            set { SetProperty(ref _autoDispersalText, value); }
        }

        /// <summary>
        /// Shows the auto dispersal control only when the feature is unlocked. Its value is
        /// assigned in SetUIControlsVisibility.
        /// </summary>
        public Visibility AutoDispersalVisibility
        {
            get { return _autoDispersalVisibility; }
            set { SetProperty(ref _autoDispersalVisibility, value); }
        }

        /// <summary>
        /// Mirrors the raw model flag without the unlock check used by AutoDispersalText and
        /// DispersalSettingsVisibility. So with the feature locked, this can be true while the text
        /// reads Off and the settings stay collapsed.
        /// </summary>
        public bool AutoDispersalChecked
        {
            get { return _autoDispersalChecked; }
            set { SetProperty(ref _autoDispersalChecked, value); }
        }

        /// <summary>
        /// Visible only when auto dispersal is both on and unlocked, matching the condition that
        /// makes AutoDispersalText read On.
        /// </summary>
        public Visibility DispersalSettingsVisibility
        {
            get { return _dispersalSettingsVisibility; }
            set { SetProperty(ref _dispersalSettingsVisibility, value); }
        }

        public string EdgeOnLeadTimeDisplay
        {
            get { return _edgeOnLeadTimeDisplay; }
            set { SetProperty(ref _edgeOnLeadTimeDisplay, value); }
        }

        public string EdgeOffLeadTimeDisplay
        {
            get { return _edgeOffLeadTimeDisplay; }
            set { SetProperty(ref _edgeOffLeadTimeDisplay, value); }
        }

        public string GateSizeText
        {
            get { return _gateSizeText; }
            set { SetProperty(ref _gateSizeText, value); }
        }

        public string SpreaderText
        {
            get { return _spreaderText; }
            set { SetProperty(ref _spreaderText, value); }
        }

        public string ToAMaxText
        {
            get { return _toAMaxText; }
            set { SetProperty(ref _toAMaxText, value); }
        }

        #endregion

        /// <summary>
        /// Each command is assigned once, in IntializeCommands, during construction. The private
        /// setter raises no change notification, so they are not meant to be replaced later.
        /// </summary>
        public ICommand SwathWidthCommand { get; private set; }

        public ICommand AutoDispersalCommand { get; private set; }

        public ICommand EdgeOnLeadTimeCommand { get; private set; }

        public ICommand EdgeOffLeadTimeCommand { get; private set; }

        public ICommand ToAMaxCommand { get; private set; }
        
        public GateDispersalViewModel()
        {
            // The subscription passes UpdateDisplay itself, so every publish of this event
            // refreshes all display properties at once rather than a single field.
            EventAggregator.GetEvent<ApplicationGateDispersalViewUpdateEvent>().Subscribe(UpdateDisplay);

            IntializeCommands();
            // Fills every property once at construction so bindings have values before any update
            // event arrives.
            UpdateDisplay();
        }


        void IntializeCommands()
        {
            SwathWidthCommand = new DelegateCommand(SwathWidthMethod, SetupsGlobalMethods.CanExecute);
            AutoDispersalCommand = new DelegateCommand(AutoDispersalMethod, SetupsGlobalMethods.CanExecute);
            EdgeOnLeadTimeCommand = new DelegateCommand(ShowEdgeOnLeadTimeInput, SetupsGlobalMethods.CanExecute);
            EdgeOffLeadTimeCommand = new DelegateCommand(ShowEdgeOffLeadTimeInput, SetupsGlobalMethods.CanExecute);
            ToAMaxCommand = new DelegateCommand(ToAMaxMethod, SetupsGlobalMethods.CanExecute);
        }

        void ToAMaxMethod()
        {
            // Offers ten fraction names in ascending order, from 1/32 through 1/4 in 1/32 steps,
            // then only 3/8 and 1/2.
            var list = SetupsGlobalMethods.ConvertToObservableCollection(new List<string> { E_FractionalsThirtySeconds.Fraction_1_32.ToName(),
                                                           E_FractionalsThirtySeconds.Fraction_1_16.ToName(),
                                                           E_FractionalsThirtySeconds.Fraction_3_32.ToName(),
                                                           E_FractionalsThirtySeconds.Fraction_1_8.ToName(),
                                                           E_FractionalsThirtySeconds.Fraction_5_32.ToName(),
                                                           E_FractionalsThirtySeconds.Fraction_3_16.ToName(),
                                                           E_FractionalsThirtySeconds.Fraction_7_32.ToName(),
                                                           E_FractionalsThirtySeconds.Fraction_1_4.ToName(),
                                                           E_FractionalsThirtySeconds.Fraction_3_8.ToName(),
                                                           E_FractionalsThirtySeconds.Fraction_1_2.ToName()
                                                         }, false);
            var dialogType = E_SelectionDialogType.FlowControlGateToAMaxThirtySecond;
            // Uses the current MaxLevel name as the caption, the same value shown after the prefix
            // in ToAMaxText.
            var caption = MainControlService.ApplicationFlowControlDryGateModel.MaxLevel.ToName();

            // The title is a literal English string rather than a TranslationSource lookup, and it
            // matches the ToAMaxText prefix.
            ShowSelectionDialog(dialogType, "Gate Adjusts with Speed To A Max", caption, list, -1, 3, true);
        }

        void ShowEdgeOnLeadTimeInput()
        {
            // The dialog starts from the stored edge-on lead time, and the dialog type tells it
            // which setting it is editing.
            var inputData = new NumericDialogInputData(MainControlService.ApplicationGateDispersalModel.GateEdgeOnLeadTime);

            ShowNumericInputDialog(E_NumericDialogType.GateEdgeOnLeadTime, inputData);
        }

        void ShowEdgeOffLeadTimeInput()
        {
            // Same pattern as the edge-on input, but for the edge-off lead time.
            var inputData = new NumericDialogInputData(MainControlService.ApplicationGateDispersalModel.GateEdgeOffLeadTime);

            ShowNumericInputDialog(E_NumericDialogType.GateEdgeOffLeadTime, inputData);
        }

        void AutoDispersalMethod()
        {
            // Flips the stored flag whether or not the feature is unlocked. Only the display text
            // and visibility apply the unlock check.
            MainControlService.ApplicationGateDispersalModel.AutoDispersal = !MainControlService.ApplicationGateDispersalModel.AutoDispersal;

            // Passes the same model instance that was just modified to the service's change
            // handler.
            MainControlService.ApplicationGateDispersalChange(MainControlService.ApplicationGateDispersalModel);
        }

        void SwathWidthMethod()
        {
            // Swath width is read from PatternSwathSwathModel, not from the gate dispersal model
            // that the other inputs use.
            var inputData = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.DryGateSwathWidth);

            ShowNumericInputDialog(E_NumericDialogType.FlowDryGateSwathWidth, inputData);
        }

        void UpdateDisplay()
        {
            // Visibility is set before the text properties. Both read the same model state, so the
            // order doesn't change the result.
            ErrorCheck();
            SetUIControlsVisibility();

            SwathWidthText = MainControlService.PatternSwathSwathModel.DryGateSwathWidth.FormattedText();
            AutoDispersalChecked = MainControlService.ApplicationGateDispersalModel.AutoDispersal;
            // On requires both the flag and the unlock. For example, with AutoDispersal true but
            // the feature locked, the text is the Global_Text_AutoDispersal entry, a space, then
            // Global_Text_Off.
            AutoDispersalText = (MainControlService.ApplicationGateDispersalModel.AutoDispersal && MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked())
                ? TranslationSource.Instance["Global_Text_AutoDispersal"] + " " + TranslationSource.Instance["Global_Text_On"]
                : TranslationSource.Instance["Global_Text_AutoDispersal"] + " " + TranslationSource.Instance["Global_Text_Off"];

            EdgeOnLeadTimeDisplay = MainControlService.ApplicationGateDispersalModel.GateEdgeOnLeadTime.FormattedText();
            EdgeOffLeadTimeDisplay = MainControlService.ApplicationGateDispersalModel.GateEdgeOffLeadTime.FormattedText();

            // ActiveProduct() is called separately for the gate line and the spreader line, so
            // both read whichever product is active at that moment.
            GateSizeText = TranslationSource.Instance["FlowControl_Text_Gate"] + ": " +
                           MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateType.ToName();
            SpreaderText = TranslationSource.Instance["FlowControl_Text_Spreader"] + ": " +
                           MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Spreader.ToName();
            // Unlike the other labels, this prefix is hard-coded English and is not translated.
            ToAMaxText = "Gate Adjusts with Speed To A Max: " +
                         MainControlService.ApplicationFlowControlDryGateModel.MaxLevel.ToName();
        }

        void ErrorCheck()
        {
            
        }

        void SetUIControlsVisibility()
        {
            // Collapsed rather than Hidden, so the control takes no layout space when the feature
            // is locked.
            AutoDispersalVisibility = MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked() ? Visibility.Visible : Visibility.Collapsed;

            DispersalSettingsVisibility = (MainControlService.ApplicationGateDispersalModel.AutoDispersal && MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked()) ? Visibility.Visible : Visibility.Collapsed;
        }
        
    }
}
