/*
 * Backs the advanced liquid device settings screen by mirroring fields of
 * MainControlService.DevicesLiquidAdvancedModel into bindable text, checkbox and visibility
 * properties. The checkbox commands copy the bound Checked value back into that model and pass the
 * whole model to MainControlService.DevicesLiquidAdvancedChange. The list and value commands
 * instead open selection or numeric dialogs with the current value. UpdateDisplay rereads the
 * model and current IntelliFlow status at construction and whenever
 * DevicesLiquidAdvancedViewUpdateEvent is published. Controller-specific controls are shown or
 * collapsed according to the configured liquid flow controller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Units;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class LiquidAdvancedViewModel : CustomViewModelBase
    {
        #region | Constants |
        /// <summary>
        /// Written into the exception log entry by UpdateDisplay to identify this file.
        /// </summary>
        private const string CODE_FILE = "LiquidAdvancedViewModel.cs";
        #endregion


        #region | Constructors |
        public LiquidAdvancedViewModel()
        {
            // Later publications of DevicesLiquidAdvancedViewUpdateEvent refresh every bound
            // property through this subscription.
            this.EventAggregator.GetEvent<DevicesLiquidAdvancedViewUpdateEvent>().Subscribe(this.UpdateDisplay);

            this.IntializeCommands();
            // Fills the bound properties before first display. Until then the fields hold
            // defaults: false, null, and Visible, which is the zero value of Visibility.
            this.UpdateDisplay();
        }
        #endregion


        #region | Commands and Command Methods |
        public ICommand FilterToleranceCommand { get; private set; }
        public ICommand TrimUpDownTypeCommand { get; private set; }
        public ICommand OptimizeIntelliFlowOnStartupCommand { get; private set; }
        public ICommand MoveIntelliFlowValveOnTurnsCommand { get; private set; }
        public ICommand MoveIntelliFlowValveOnTurnsValueCommand { get; private set; }
        public ICommand AutoDispersalInitialOptionCommand { get; private set; }
        public ICommand PMapSetOutsideTargetCommand { get; private set; }
        public ICommand TestAutoDispersalRelayCommand { get; private set; }
        public ICommand TestAutoDispersalRelaySwitchCommand { get; private set; }
        public ICommand TrimChangeCommand { get; private set; }
        private void IntializeCommands()
        {
            this.FilterToleranceCommand = new DelegateCommand(this.FilterToleranceMethod, SetupsGlobalMethods.CanExecute);
            this.TrimUpDownTypeCommand = new DelegateCommand(this.TrimUpDownTypeMethod, SetupsGlobalMethods.CanExecute);
            this.OptimizeIntelliFlowOnStartupCommand = new DelegateCommand(this.OptimizeIntelliFlowOnStartupMethod, SetupsGlobalMethods.CanExecute);
            this.MoveIntelliFlowValveOnTurnsCommand = new DelegateCommand(this.MoveIntelliFlowValveOnTurnsMethod, SetupsGlobalMethods.CanExecute);
            this.MoveIntelliFlowValveOnTurnsValueCommand = new DelegateCommand(this.MoveIntelliFlowValveOnTurnsValueMethod, SetupsGlobalMethods.CanExecute);
            this.AutoDispersalInitialOptionCommand = new DelegateCommand(this.AutoDispersalInitialOptionMethod, SetupsGlobalMethods.CanExecute);
            this.PMapSetOutsideTargetCommand = new DelegateCommand(this.PMapSetOutsideTargetMethod, SetupsGlobalMethods.CanExecute);
            this.TrimChangeCommand = new DelegateCommand(this.TrimChangeMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// The dialog depends on the model's TrimUpDownType. Percent edits the trim percentage
        /// itself, and PrimaryRate edits an amount built from the target application rate. Any
        /// other trim type opens no dialog.
        /// </summary>
        private void TrimChangeMethod()
        {
            switch (MainControlService.DevicesLiquidAdvancedModel.TrimUpDownType)
            {
                case E_TrimUpDownType.Percent:
                    var np = new NumericDialogInputData(MainControlService.DevicesLiquidAdvancedModel.TrimUpDnPercent);
                    this.ShowNumericInputDialog(E_NumericDialogType.DevicesLiquidAdvancedTrimChangePercent, np);
                    break;

                case E_TrimUpDownType.PrimaryRate:
                    // The starting value is the target application rate scaled by the trim
                    // percentage, carrying the target rate's label and unit type. For example,
                    // target 20 with TrimUpDnPercent 5 gives 20 * 5 / 100 = 1.
                    SLDouble setValue = new SLDouble(MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.TextLabel,
                                                     MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value * MainControlService.DevicesLiquidAdvancedModel.TrimUpDnPercent.Value / 100,
                                                     MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Unittype,
                                                     E_ValueLimitType.Constant, E_ValueLimitType.Constant,
                                                     0.01, 1.5, 0.01, E_FormatSpecifiers.Decimal_2,                             /* Medium IF Factory Data */
                                                     0.001, 0.15, 0.001, E_FormatSpecifiers.Decimal_3,                     /* Tiny IF Factory Data */
                                                     double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.Decimal_0); /* Large IF Factory Data */
                    // The dialog type is FlowLiquidTargetApplicationRate, not a trim-specific
                    // type.
                    this.ShowNumericInputDialog(E_NumericDialogType.FlowLiquidTargetApplicationRate, new NumericDialogInputData(setValue));
                    break;
            }
        }

        /// <summary>
        /// Offers eleven options: Minimum, then nineteen down to ten percent in one-percent steps.
        /// The model's current tolerance name is passed as the selection.
        /// </summary>
        private void FilterToleranceMethod()
        {
            ObservableCollection<string> coll = new ObservableCollection<string>
            {
                E_IFLiquidFilterTolerance.Minimum.ToName(),
                E_IFLiquidFilterTolerance.NineteenPercent.ToName(),
                E_IFLiquidFilterTolerance.EighteenPercent.ToName(),
                E_IFLiquidFilterTolerance.SeventeenPercent.ToName(),
                E_IFLiquidFilterTolerance.SixteenPercent.ToName(),
                E_IFLiquidFilterTolerance.FifteenPercent.ToName(),
                E_IFLiquidFilterTolerance.FourteenPercent.ToName(),
                E_IFLiquidFilterTolerance.ThirteenPercent.ToName(),
                E_IFLiquidFilterTolerance.TwelvePercent.ToName(),
                E_IFLiquidFilterTolerance.ElevenPercent.ToName(),
                E_IFLiquidFilterTolerance.TenPercent.ToName()
            };

            string selection = MainControlService.DevicesLiquidAdvancedModel.FilterTolerance.ToName();
            this.ShowSelectionDialog(E_SelectionDialogType.LiquidAdvanceFilterTolerance, TranslationSource.Instance["Dialog_Title_FilterTolerance"], selection, coll, -1, 3);
        }

        private void TrimUpDownTypeMethod()
        {
            // These are the two TrimUpDownType values that TrimChangeMethod and UpdateDisplay
            // branch on.
            ObservableCollection<string> coll = SetupsGlobalMethods.ConvertToObservableCollection(new List<string> { E_TrimUpDownType.Percent.ToName(), E_TrimUpDownType.PrimaryRate.ToName() }, true);
            string selection = MainControlService.DevicesLiquidAdvancedModel.TrimUpDownType.ToName();
            this.ShowSelectionDialog(E_SelectionDialogType.LiquidAdvancedTrimSelection, TranslationSource.Instance["Dialog_Title_TrimUpDown"], selection, coll, -1, 3);
        }

        /// <summary>
        /// Relies on the bound Checked property already holding the new checkbox state when the
        /// command runs. The model is changed in place and then passed whole to
        /// DevicesLiquidAdvancedChange, and the three checkbox methods below follow the same
        /// pattern.
        /// </summary>
        private void OptimizeIntelliFlowOnStartupMethod()
        {
            MainControlService.DevicesLiquidAdvancedModel.OptimizeValueOnStartup = OptimizeIntelliFlowOnStartupChecked;
            MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
        }

        private void MoveIntelliFlowValveOnTurnsMethod()
        {
            // Only the model changes here. The visibility of the percentage control is
            // recalculated from the model the next time UpdateDisplay runs.
            MainControlService.DevicesLiquidAdvancedModel.MoveValueOnTurns = MoveIntelliFlowValveOnTurnsChecked;
            MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
        }

        private void AutoDispersalInitialOptionMethod()
        {
            // Checked maps to Powered and unchecked to NonPowered, the inverse of the mapping
            // UpdateDisplay applies.
            MainControlService.DevicesLiquidAdvancedModel.AutoDispersalInitialOption = AutoDispersalInitialOptionChecked ? E_AutoDispersalInitialOption.Powered : E_AutoDispersalInitialOption.NonPowered;
            MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
        }

        private void PMapSetOutsideTargetMethod()
        {
            MainControlService.DevicesLiquidAdvancedModel.SetTargetFromPMapBase = PMapSetOutsideTargetChecked;
            MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
        }

        private void MoveIntelliFlowValveOnTurnsValueMethod()
        {
            // Opens the numeric dialog on the model's current percentage.
            // MoveIntelliFlowValveOnTurnsValueText changes only when UpdateDisplay runs again.
            var np = new NumericDialogInputData(MainControlService.DevicesLiquidAdvancedModel.MoveIntelliFlowValveOnTurnsPercent);
            this.ShowNumericInputDialog(E_NumericDialogType.FlowLiquidMoveOnTurnPercent, np);
        }
        #endregion


        #region | Properties |
        private string _filterToleranceText;
        public string FilterToleranceText
        {
            get { return this._filterToleranceText; }
            set { SetProperty(ref this._filterToleranceText, value); }
        }

        private string _trimUpDownTypeText;
        public string TrimUpDownTypeText
        {
            get { return this._trimUpDownTypeText; }
            set { SetProperty(ref this._trimUpDownTypeText, value); }
        }

        private bool _optimizeIntelliFlowOnStartupChecked;
        public bool OptimizeIntelliFlowOnStartupChecked
        {
            get { return this._optimizeIntelliFlowOnStartupChecked; }
            set { SetProperty(ref this._optimizeIntelliFlowOnStartupChecked, value); }
        }

        private bool _moveIntelliFlowValveOnTurnsChecked;
        public bool MoveIntelliFlowValveOnTurnsChecked
        {
            get { return this._moveIntelliFlowValveOnTurnsChecked; }
            set { SetProperty(ref this._moveIntelliFlowValveOnTurnsChecked, value); }
        }

        private string _moveIntelliFlowValveOnTurnsValueText;
        public string MoveIntelliFlowValveOnTurnsValueText
        {
            get { return this._moveIntelliFlowValveOnTurnsValueText; }
            set { SetProperty(ref this._moveIntelliFlowValveOnTurnsValueText, value); }
        }

        private System.Windows.Visibility _moveIntelliFlowValveOnTurnsValueVisibility;
        public System.Windows.Visibility MoveIntelliFlowValveOnTurnsValueVisibility
        {
            get { return this._moveIntelliFlowValveOnTurnsValueVisibility; }
            set { SetProperty(ref this._moveIntelliFlowValveOnTurnsValueVisibility, value); }
        }

        private bool _autoDispersalInitialOptionChecked;
        public bool AutoDispersalInitialOptionChecked
        {
            get { return this._autoDispersalInitialOptionChecked; }
            set { SetProperty(ref this._autoDispersalInitialOptionChecked, value); }
        }

        private bool _pMapSetOutsideTargetChecked;
        public bool PMapSetOutsideTargetChecked
        {
            get { return this._pMapSetOutsideTargetChecked; }
            set { SetProperty(ref this._pMapSetOutsideTargetChecked, value); }
        }

        private string _trimChangeText;
        public string TrimChangeText
        {
            get { return this._trimChangeText; }
            set { SetProperty(ref this._trimChangeText, value); }
        }

        /// <summary>
        /// Visible only when the configured liquid flow controller is IF23_100.
        /// </summary>
        private System.Windows.Visibility _IF23ControlsVisibility;
        public System.Windows.Visibility IF23ControlsVisibility
        {
            get { return this._IF23ControlsVisibility; }
            set { SetProperty(ref this._IF23ControlsVisibility, value); }
        }
        #endregion


        #region | UI Display |
        /// <summary>
        /// Copies model state into the bound properties in order, then finishes with
        /// SetUIControlsVisibility. If any read throws, a timestamped entry naming CODE_FILE is
        /// logged. Properties set before the throw keep their new values, and the rest, including
        /// control visibility, keep their old ones.
        /// </summary>
        private void UpdateDisplay()
        {
            try
            {
                this.OptimizeIntelliFlowOnStartupChecked = MainControlService.DevicesLiquidAdvancedModel.OptimizeValueOnStartup;
                this.MoveIntelliFlowValveOnTurnsChecked = MainControlService.DevicesLiquidAdvancedModel.MoveValueOnTurns;
                this.AutoDispersalInitialOptionChecked = MainControlService.DevicesLiquidAdvancedModel.AutoDispersalInitialOption == E_AutoDispersalInitialOption.Powered;
                this.PMapSetOutsideTargetChecked = MainControlService.DevicesLiquidAdvancedModel.SetTargetFromPMapBase;
                // Formatted with no space between the value and its unit.
                this.MoveIntelliFlowValveOnTurnsValueText = MainControlService.DevicesLiquidAdvancedModel.MoveIntelliFlowValveOnTurnsPercent.FormattedText(E_FormattedTextSeparators.NoSpaceBetweenValueAndUnits);

                switch (MainControlService.DevicesLiquidAdvancedModel.TrimUpDownType)
                {
                    // Shows the trim as an absolute rate change. The result of Copy on the
                    // cumulative primary target rate gets a Value of trim percent times that rate,
                    // for example 5 / 100 * 40 = 2, and is then formatted by that object.
                    case E_TrimUpDownType.PrimaryRate:
                        this.TrimUpDownTypeText = string.Format(TranslationSource.Instance["LiquidAdv_Button_TrimRateIncrement"], E_TrimUpDownType.PrimaryRate.ToName());
                        SLDouble trim = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Copy();
                        trim.Value = MainControlService.DevicesLiquidAdvancedModel.TrimUpDnPercent.Value / 100d * MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Value;
                        this.TrimChangeText = TranslationSource.Instance["LiquidAdv_Text_TrimRateChange"] + " = " + trim.FormattedValueText();
                        break;

                    // Percent, and any trim type not listed, show the trim percentage directly.
                    case E_TrimUpDownType.Percent:
                    default:
                        this.TrimUpDownTypeText = string.Format(TranslationSource.Instance["LiquidAdv_Button_TrimPercentRate"], E_TrimUpDownType.Percent.ToName());
                        this.TrimChangeText = MainControlService.DevicesLiquidAdvancedModel.TrimUpDnPercent.FormattedText(E_FormattedTextSeparators.NoSpaceBetweenValueAndUnits);
                        break;
                }

                // The tolerance is shown by its display name after a translated label.
                this.FilterToleranceText = TranslationSource.Instance["LiquidAdv_Text_IFFilterTolerance"] + ": " + MainControlService.DevicesLiquidAdvancedModel.FilterTolerance.ToName();
                this.SetUIControlsVisibility();
            }
            catch (Exception ex)
            {
                var file = $"{DateTime.Now} : Failed  : UpdatePaintLines [{CODE_FILE}].";
                this.LoggingService.SaveLogFile(file, $"{file} : Exception : {ex.ToString()}.");
            }
        }

        private void SetUIControlsVisibility()
        {
            // IF23_100 is the only controller for which the IF23 controls are shown.
            this.IF23ControlsVisibility = MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IF23_100
                ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            // Needs both the model's MoveValueOnTurns set and the IF22_Head controller. It reads
            // the model rather than MoveIntelliFlowValveOnTurnsChecked, so it reflects the
            // checkbox only after the model changes and UpdateDisplay runs.
            this.MoveIntelliFlowValveOnTurnsValueVisibility =
                (MainControlService.DevicesLiquidAdvancedModel.MoveValueOnTurns && MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IF22_Head)
                ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
        #endregion
    }
}
