/*
 * A Prism view model for the dry metered flow control setup screen, exposing text, visibility and
 * brush properties that the view binds to. UpdateDisplay copies values from the MainControlService
 * models into those properties. It runs once in the constructor and again each time
 * ApplicationFlowControlDryMeteredViewUpdateEvent is published. Each command only opens a
 * selection or numeric dialog preloaded with the current model value, or sets a reset status
 * change flag; none of them write the displayed properties directly. UpdateDisplay also writes
 * derived rotor RPM values back into the model, dividing each tach value by the meterate
 * armature-to-rotor ratio.
 */
using MapControl;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.Properties;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Falcon.Setups.Views;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// Holds no model data of its own; every field below is a display copy that UpdateDisplay or
    /// SetUIControlsVisibility rebuilds from MainControlService on each refresh.
    /// </summary>
    internal class FlowControlDryMeteredViewModel : CustomViewModelBase
    {
        #region Private Data

        /// <summary>
        /// Put into the exception log line in UpdateDisplay so the failing source file can be
        /// identified.
        /// </summary>
        private const string CODE_FILE = "FlowControlDryMeteredViewModel.cs";

        /// <summary>
        /// Button captions for the flow mode and flow type selectors, each built as a translated
        /// label plus the current enum name.
        /// </summary>
        private string _flowControlModeText;
        private string _flowControlTypeBtnText;

        /// <summary>
        /// Hidden when the flow type is Off; the caption shows the selected controller.
        /// </summary>
        private Visibility _flowControllerVisibility;
        private string _flowControllerBtnText;

        /// <summary>
        /// Formatted copies of the user-entered meter values; the two rotor values are derived from
        /// the tach values rather than read as stored.
        /// </summary>
        private string _userApplicationRateText;
        private string _userBaseTachRPMText;
        private string _userBaseRotorRPMText;
        private string _userBaseSpeedText;
        private string _userEverySpeedText;
        private string _userTachRPMperESpeedText;
        private string _userRotorRPMperESpeedText;
        /// <summary>
        /// Chosen from the meterate setup model so that either the tach rows or the rotor rows can
        /// be edited.
        /// </summary>
        private Visibility _tachEditVisibility;
        private Visibility _rotorEditVisibility;

        /// <summary>
        /// Shown only when a Meterate Pro controller has a port in range, the meterate is in
        /// Automatic and the control is User.
        /// </summary>
        private Visibility _meterateUserValuesVisibility;

        /// <summary>
        /// Same conditions as the user values, except that the control must be CalculatedRPM.
        /// </summary>
        private Visibility _meterateCalculatedVisibility;

        /// <summary>
        /// Note about the Meterate serial port, visible whenever Meterate Pro is the selected
        /// controller.
        /// </summary>
        private Visibility _meterateConnectionVisibility;
        private string _meterateConnectionText;

        /// <summary>
        /// State caption and the brush behind it: green for Automatic, red otherwise.
        /// </summary>
        private string _meterateAutoModeText;
        private string _meterateControlText;
        private Brush _meterateAutoModeColor;

        /// <summary>
        /// Formatted copies of the calculated inputs and results; the swath width comes from the
        /// pattern swath model rather than the flow model.
        /// </summary>
        private string _calculatedApplicationRateText;
        private string _calculatedProductDensityText;
        private string _calculatedBaseSpeedText;
        private string _swathWidthText;
        private string _calculatedCorrectionFactorText;
        private string _calculatedResultsIntroText;
        /// <summary>
        /// Calculated tach and rotor results; the rotor values are derived in UpdateDisplay the
        /// same way as the user rotor values.
        /// </summary>
        private string _calculatedBaseTachRPMText;
        private string _calculatedBaseRotorRPMText;
        private string _calculatedTachRPMPerESpeedText;
        private string _calculatedRotorRPMPerESpeedText;

        /// <summary>
        /// Retention totals for dry metered work, cleared only through the reset commands' status
        /// change flags.
        /// </summary>
        private string _totalArea;

        private string _totalTime;

        #endregion

        #region Public Data

        /// <summary>
        /// Always reads DryMetered, because this screen serves only that mode; switching mode goes
        /// through the selection dialog.
        /// </summary>
        public string FlowControlModeText
        {
            get { return _flowControlModeText; }
            set { SetProperty(ref _flowControlModeText, value); }
        }

        /// <summary>
        /// Label plus the current FlowTypeDryMetered name; Off also hides the controller row.
        /// </summary>
        public string FlowControlTypeBtnText
        {
            get { return _flowControlTypeBtnText; }
            set { SetProperty(ref _flowControlTypeBtnText, value); }
        }

        /// <summary>
        /// Collapsed when the flow type is Off, so no controller can be picked for an inactive
        /// flow.
        /// </summary>
        public Visibility FlowControllerVisibility
        {
            get { return _flowControllerVisibility; }
            set { SetProperty(ref _flowControllerVisibility, value); }
        }

        /// <summary>
        /// Label plus the current FlowControllerDryMetered name.
        /// </summary>
        public string FlowControllerBtnText
        {
            get { return _flowControllerBtnText; }
            set { SetProperty(ref _flowControllerBtnText, value); }
        }

        /// <summary>
        /// Formatted user application rate, preloaded into the numeric dialog by
        /// UserApplicationRateMethod.
        /// </summary>
        public string UserApplicationRateText
        {
            get { return _userApplicationRateText; }
            set { SetProperty(ref _userApplicationRateText, value); }
        }

        /// <summary>
        /// Formatted base tach RPM; it is the source from which the base rotor RPM is derived.
        /// </summary>
        public string UserBaseTachRPMText
        {
            get { return _userBaseTachRPMText; }
            set { SetProperty(ref _userBaseTachRPMText, value); }
        }

        /// <summary>
        /// Shows the rotor value that UpdateDisplay recomputes as base tach RPM divided by the
        /// armature-to-rotor ratio.
        /// </summary>
        public string UserBaseRotorRPMText
        {
            get { return _userBaseRotorRPMText; }
            set { SetProperty(ref _userBaseRotorRPMText, value); }
        }

        /// <summary>
        /// Formatted user base speed.
        /// </summary>
        public string UserBaseSpeedText
        {
            get { return _userBaseSpeedText; }
            set { SetProperty(ref _userBaseSpeedText, value); }
        }

        /// <summary>
        /// Formatted "every speed" step used with the per-step RPM values below.
        /// </summary>
        public string UserEverySpeedText
        {
            get { return _userEverySpeedText; }
            set { SetProperty(ref _userEverySpeedText, value); }
        }

        /// <summary>
        /// Tach RPM change per speed step; the rotor per-step value is derived from it.
        /// </summary>
        public string UserTachRPMperESpeedText
        {
            get { return _userTachRPMperESpeedText; }
            set { SetProperty(ref _userTachRPMperESpeedText, value); }
        }

        /// <summary>
        /// Shows the derived rotor value per speed step, recomputed from the tach value on every
        /// refresh.
        /// </summary>
        public string UserRotorRPMperESpeedText
        {
            get { return _userRotorRPMperESpeedText; }
            set { SetProperty(ref _userRotorRPMperESpeedText, value); }
        }

        /// <summary>
        /// Visible only when the meterate setup is set to SetArmatureRPM.
        /// </summary>
        public Visibility TachEditVisibility
        {
            get { return _tachEditVisibility; }
            set { SetProperty(ref _tachEditVisibility, value); }
        }

        /// <summary>
        /// Visible only when the meterate setup is set to SetRotorRPM; it tests the same field as
        /// TachEditVisibility, so at most one of the two is shown.
        /// </summary>
        public Visibility RotorEditVisibility
        {
            get { return _rotorEditVisibility; }
            set { SetProperty(ref _rotorEditVisibility, value); }
        }

        /// <summary>
        /// Set in SetUIControlsVisibility; collapsed in every case except Automatic with User
        /// control.
        /// </summary>
        public Visibility MeterateUserValuesVisibility
        {
            get { return _meterateUserValuesVisibility; }
            set { SetProperty(ref _meterateUserValuesVisibility, value); }
        }

        /// <summary>
        /// Set in SetUIControlsVisibility; collapsed in every case except Automatic with
        /// CalculatedRPM control.
        /// </summary>
        public Visibility MeterateCalculatedVisibility
        {
            get { return _meterateCalculatedVisibility; }
            set { SetProperty(ref _meterateCalculatedVisibility, value); }
        }

        /// <summary>
        /// Depends only on the controller choice, so the note can still show when no port is found.
        /// </summary>
        public Visibility MeterateConnectionVisibility
        {
            get { return _meterateConnectionVisibility; }
            set { SetProperty(ref _meterateConnectionVisibility, value); }
        }

        /// <summary>
        /// Either the no-port note or the port note carrying a one-based port number.
        /// </summary>
        public string MeterateConnectionText
        {
            get { return _meterateConnectionText; }
            set { SetProperty(ref _meterateConnectionText, value); }
        }

        /// <summary>
        /// Enum name of MeterateActiveState, shown on the auto/manual toggle.
        /// </summary>
        public string MeterateAutoModeText
        {
            get { return _meterateAutoModeText; }
            set { SetProperty(ref _meterateAutoModeText, value); }
        }

        /// <summary>
        /// Label plus the current MeterateControl name (User or CalculatedRPM).
        /// </summary>
        public string MeterateControlText
        {
            get { return _meterateControlText; }
            set { SetProperty(ref _meterateControlText, value); }
        }

        /// <summary>
        /// GlobalBrushes.Green when Automatic, GlobalBrushes.Red for any other state.
        /// </summary>
        public Brush MeterateAutoModeColor
        {
            get { return _meterateAutoModeColor; }
            set { SetProperty(ref _meterateAutoModeColor, value); }
        }

        /// <summary>
        /// Formatted calculated application rate.
        /// </summary>
        public string CalculatedApplicationRateText
        {
            get { return _calculatedApplicationRateText; }
            set { SetProperty(ref _calculatedApplicationRateText, value); }
        }

        /// <summary>
        /// Formatted calculated product density.
        /// </summary>
        public string CalculatedProductDensityText
        {
            get { return _calculatedProductDensityText; }
            set { SetProperty(ref _calculatedProductDensityText, value); }
        }

        /// <summary>
        /// Formatted calculated base speed; its short unit also ends CalculatedResultsIntroText.
        /// </summary>
        public string CalculatedBaseSpeedText
        {
            get { return _calculatedBaseSpeedText; }
            set { SetProperty(ref _calculatedBaseSpeedText, value); }
        }

        /// <summary>
        /// Swath width read from PatternSwathSwathModel.DryMeteredSwathWidth, so editing it here
        /// changes the pattern model value.
        /// </summary>
        public string SwathWidthText
        {
            get { return _swathWidthText; }
            set { SetProperty(ref _swathWidthText, value); }
        }

        /// <summary>
        /// Formatted calculated correction factor.
        /// </summary>
        public string CalculatedCorrectionFactorText
        {
            get { return _calculatedCorrectionFactorText; }
            set { SetProperty(ref _calculatedCorrectionFactorText, value); }
        }

        /// <summary>
        /// Translated note followed directly by the base speed short unit, with no separator added
        /// here.
        /// </summary>
        public string CalculatedResultsIntroText
        {
            get { return _calculatedResultsIntroText; }
            set { SetProperty(ref _calculatedResultsIntroText, value); }
        }

        /// <summary>
        /// Formatted calculated base tach RPM.
        /// </summary>
        public string CalculatedBaseTachRPMText
        {
            get { return _calculatedBaseTachRPMText; }
            set { SetProperty(ref _calculatedBaseTachRPMText, value); }
        }

        /// <summary>
        /// Calculated base tach RPM divided by the armature-to-rotor ratio, written to the model
        /// before it is formatted.
        /// </summary>
        public string CalculatedBaseRotorRPMText
        {
            get { return _calculatedBaseRotorRPMText; }
            set { SetProperty(ref _calculatedBaseRotorRPMText, value); }
        }

        /// <summary>
        /// Formatted calculated tach RPM per speed step.
        /// </summary>
        public string CalculatedTachRPMPerESpeedText
        {
            get { return _calculatedTachRPMPerESpeedText; }
            set { SetProperty(ref _calculatedTachRPMPerESpeedText, value); }
        }

        /// <summary>
        /// Derived from the calculated tach per-step value in the same way as the base rotor value.
        /// </summary>
        public string CalculatedRotorRPMPerESpeedText
        {
            get { return _calculatedRotorRPMPerESpeedText; }
            set { SetProperty(ref _calculatedRotorRPMPerESpeedText, value); }
        }

        /// <summary>
        /// Formatted retention total area for dry metered work.
        /// </summary>
        public string TotalArea
        {
            get { return _totalArea; }
            set { SetProperty(ref _totalArea, value); }
        }

        /// <summary>
        /// Formatted retention total time for dry metered work.
        /// </summary>
        public string TotalTime
        {
            get { return _totalTime; }
            set { SetProperty(ref _totalTime, value); }
        }

        #endregion

        /// <summary>
        /// Subscribes first so refresh requests published later reach this instance, then builds
        /// the commands, then fills every bound property once so the view has values on first show.
        /// </summary>
        public FlowControlDryMeteredViewModel()
        {
            // Subscribe Events
            EventAggregator.GetEvent<ApplicationFlowControlDryMeteredViewUpdateEvent>().Subscribe(UpdateDisplay);

            // Intialize the commands
            IntializeCommands();

            // Update display
            UpdateDisplay();
        }

        #region Button Commands

        /// <summary>
        /// Bound to buttons in the view; each one is assigned once in IntializeCommands and the
        /// private setters keep it that way.
        /// </summary>
        public ICommand FlowControlModeCommand { get; private set; }
        public ICommand FlowControlTypeCommand { get; private set; }
        public ICommand FlowControllerCommand { get; private set; }
        public ICommand UserApplicationRateCommand { get; private set; }
        public ICommand UserBaseTachRPMCommand { get; private set; }
        public ICommand UserBaseRotorRPMCommand { get; private set; }
        public ICommand UserBaseSpeedCommand { get; private set; }
        public ICommand UserEverySpeedCommand { get; private set; }
        public ICommand UserTachRPMperESpeedCommand { get; private set; }
        public ICommand UserRotorRPMperESpeedCommand { get; private set; }
        public ICommand MeterateAutoModeCommand { get; private set; }
        public ICommand MeterateControlCommand { get; private set; }
        public ICommand CalculatedApplicationRateCommand { get; private set; }
        public ICommand CalculatedProductDensityCommand { get; private set; }
        public ICommand CalculatedBaseSpeedCommand { get; private set; }
        public ICommand SwathWidthCommand { get; private set; }
        public ICommand CalculatedCorrectionFactorCommand { get; private set; }

            /// <summary>
            /// Reset buttons for the retention totals shown in TotalArea and TotalTime.
            /// </summary>
            public ICommand ResetTotalAreaCommand { get; private set; }
            public ICommand ResetTotalTimeCommand { get; private set; }

        /// <summary>
        /// Every command shares SetupsGlobalMethods.CanExecute as its can-execute predicate, so all
        /// buttons on this screen are enabled or disabled by the same rule.
        /// </summary>
        private void IntializeCommands()
        {
            FlowControlModeCommand = new DelegateCommand(FlowControlModeMethod, SetupsGlobalMethods.CanExecute);
            FlowControlTypeCommand = new DelegateCommand(FlowControlTypeMethod, SetupsGlobalMethods.CanExecute);
            FlowControllerCommand = new DelegateCommand(FlowControllerMethod, SetupsGlobalMethods.CanExecute);
            UserApplicationRateCommand = new DelegateCommand(UserApplicationRateMethod, SetupsGlobalMethods.CanExecute);
            UserBaseTachRPMCommand = new DelegateCommand(UserBaseTachRPMMethod, SetupsGlobalMethods.CanExecute);
            UserBaseRotorRPMCommand = new DelegateCommand(UserBaseRotorRPMMethod, SetupsGlobalMethods.CanExecute);
            UserBaseSpeedCommand = new DelegateCommand(UserBaseSpeedMethod, SetupsGlobalMethods.CanExecute);
            UserEverySpeedCommand = new DelegateCommand(UserEverySpeedMethod, SetupsGlobalMethods.CanExecute);
            UserTachRPMperESpeedCommand = new DelegateCommand(UserTachRPMperESpeedMethod, SetupsGlobalMethods.CanExecute);
            UserRotorRPMperESpeedCommand = new DelegateCommand(UserRotorRPMperESpeedMethod, SetupsGlobalMethods.CanExecute);
            MeterateAutoModeCommand = new DelegateCommand(MeterateAutoModeMethod, SetupsGlobalMethods.CanExecute);
            MeterateControlCommand = new DelegateCommand(MeterateControlMethod, SetupsGlobalMethods.CanExecute);
            CalculatedApplicationRateCommand = new DelegateCommand(CalculatedApplicationRateMethod, SetupsGlobalMethods.CanExecute);
            CalculatedProductDensityCommand = new DelegateCommand(CalculatedProductDensityMethod, SetupsGlobalMethods.CanExecute);
            CalculatedBaseSpeedCommand = new DelegateCommand(CalculatedBaseSpeedMethod, SetupsGlobalMethods.CanExecute);
            SwathWidthCommand = new DelegateCommand(SwathWidthMethod, SetupsGlobalMethods.CanExecute);
            CalculatedCorrectionFactorCommand = new DelegateCommand(CalculatedCorrectionFactorMethod, SetupsGlobalMethods.CanExecute);
            ResetTotalAreaCommand = new DelegateCommand(ResetTotalAreaMethod, SetupsGlobalMethods.CanExecute);
            ResetTotalTimeCommand = new DelegateCommand(ResetTotalTimeMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Only raises a status change flag; TotalArea keeps its old text until the next
        /// UpdateDisplay reads the retention model again.
        /// </summary>
        private void ResetTotalAreaMethod()
        {
            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryMeteredArea.SetStatusChange();
        }

        /// <summary>
        /// Same flag pattern as the area reset, for the dry metered time total.
        /// </summary>
        private void ResetTotalTimeMethod()
        {
            MainControlService.CurrentStatus.StatusChanges.ResetTotalDryMeteredTime.SetStatusChange();
        }

        /// <summary>
        /// Numeric edit pattern: the dialog is preloaded with the current model value, and the
        /// E_NumericDialogType value identifies which field the entry belongs to.
        /// </summary>
        private void CalculatedApplicationRateMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedApplicationRateDryMetered);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredCalculatedApplicationRate, inputData);
        }

        /// <summary>
        /// Preloads the calculated product density.
        /// </summary>
        private void CalculatedProductDensityMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedProductDensity);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredCalculatedProductDensity, inputData);
        }

        /// <summary>
        /// Preloads the calculated base speed.
        /// </summary>
        private void CalculatedBaseSpeedMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedBaseSpeed);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredCalculatedBaseSpeed, inputData);
        }

        /// <summary>
        /// Preloads the swath width from the pattern swath model, not the flow control model.
        /// </summary>
        private void SwathWidthMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.DryMeteredSwathWidth);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredSwathWidth, inputData);
        }

        /// <summary>
        /// Preloads the calculated correction factor.
        /// </summary>
        private void CalculatedCorrectionFactorMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedCorrectionFactor);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredCalculatedCorrectionFactor, inputData);
        }

        /// <summary>
        /// Builds the list of modes that this installation may switch to, so hidden modes are never
        /// offered.
        /// </summary>
        private void FlowControlModeMethod()
        {
            List<string> options = new List<string>();

            // Each mode is added only when its AdvancedVisibilityModel flag is set; if no flag is
            // set the list stays empty.
            if (MainControlService.AdvancedVisibilityModel.ControlModeDryGate) options.Add(E_FlowMode.GateControl.ToName(false));
            // Dry metered also needs the FalconPro unlock, in addition to its visibility flag.
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryMetered) options.Add(E_FlowMode.DryMetered.ToName(false));
            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquid) options.Add(E_FlowMode.Liquid.ToName(false));
            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual) options.Add(E_FlowMode.DualLiquid.ToName(false));

            // Wraps the names in an ObservableCollection, as the selection dialog takes one.
            ObservableCollection<string> tempOptions = SetupsGlobalMethods.ConvertToObservableCollection(options, true);
            string title = TranslationSource.Instance["Dialog_Title_ApplicationMode"];
            // Preselects DryMetered because this screen is shown only in that mode.
            string selectedValue = E_FlowMode.DryMetered.ToName(false);

            // Show dialog
            ShowSelectionDialog(E_SelectionDialogType.FlowControlMode, title, selectedValue, tempOptions, -1, 3);
        }

        /// <summary>
        /// Offers both control sources; the choice decides which of the user or calculated panels
        /// SetUIControlsVisibility shows in Automatic.
        /// </summary>
        private void MeterateControlMethod()
        {
            List<string> options = new List<string>()
            {
                E_MeterateControl.User.ToName(false),
                E_MeterateControl.CalculatedRPM.ToName(false)
            };

            ObservableCollection<string> tempOptions = SetupsGlobalMethods.ConvertToObservableCollection(options, true);
            string title = TranslationSource.Instance["Dialog_Title_MeterateControl"];
            string selectedValue = MainControlService.ApplicationFlowControlDryMeteredModel.MeterateControl.ToName(false);

            // Show dialog
            ShowSelectionDialog(E_SelectionDialogType.MeterateControl, title, selectedValue, tempOptions, -1, 3);
        }

        /// <summary>
        /// Offers BlastGate and Meter, with Off added after them.
        /// </summary>
        private void FlowControlTypeMethod()
        {
            List<string> options = new List<string>()
            {
                E_FlowType.BlastGate.ToName(false),
                E_FlowType.Meter.ToName(false)
            };

            // Create the the collection to display, it must be observable
            ObservableCollection<string> tempOptions = SetupsGlobalMethods.ConvertToObservableCollection(options, true);
            // Off is appended after the conversion, so it always appears last.
            tempOptions.Add(E_FlowType.Off.ToName(false));

            // Determine title, and selected value
            string title = TranslationSource.Instance["Dialog_Title_ApplicationType"];
            string selectedValue = MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered.ToName(false);

            // Show dialog
            ShowSelectionDialog(E_SelectionDialogType.FlowControlTypeDryMetered, title, selectedValue, tempOptions, -1, 3);
        }

        /// <summary>
        /// Offers Meterate Pro only when the matching visibility flag is set; otherwise Off is the
        /// only choice.
        /// </summary>
        private void FlowControllerMethod()
        {
            // Build list of allowed options
            List<string> options = new List<string>();

            // Meterate Pro depends on ControllerTranslandMeterate; selecting it makes the COM port
            // note visible.
            if (MainControlService.AdvancedVisibilityModel.ControllerTranslandMeterate) options.Add(E_FlowController.MeteratePro.ToName(false));

            ObservableCollection<string> tempOptions = SetupsGlobalMethods.ConvertToObservableCollection(options, true);
            // Added unconditionally, so the list is never empty.
            tempOptions.Add(E_FlowController.Off.ToName(false));

            // Determine title, and selected value
            string title = TranslationSource.Instance["Dialog_Title_MeteredController"];
            string selectedValue = MainControlService.ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered.ToName(false);

            // Show dialog
            ShowSelectionDialog(E_SelectionDialogType.FlowControllerDryMetered, title, selectedValue, tempOptions, -1, 3);
        }

        /// <summary>
        /// Preloads the user application rate.
        /// </summary>
        private void UserApplicationRateMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.UserApplicationRateDryMetered);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredUserApplicationRate, inputData);
        }

        /// <summary>
        /// Preloads the base tach RPM; the base rotor RPM is derived from this value on each
        /// refresh.
        /// </summary>
        private void UserBaseTachRPMMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseTachRPM);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredUserBaseTachRPM, inputData);
        }

        /// <summary>
        /// UpdateDisplay recomputes UserBaseRotorRPM from the tach value on every refresh, so the
        /// value preloaded here is the derived one.
        /// </summary>
        private void UserBaseRotorRPMMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseRotorRPM);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredUserBaseRotorRPM, inputData);
        }

        /// <summary>
        /// Preloads the user base speed.
        /// </summary>
        private void UserBaseSpeedMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseSpeed);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredUserBaseSpeed, inputData);
        }

        /// <summary>
        /// Preloads the user "every speed" step.
        /// </summary>
        private void UserEverySpeedMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.UserEverySpeed);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredUserEverySpeed, inputData);
        }

        /// <summary>
        /// Preloads the tach RPM per speed step.
        /// </summary>
        private void UserTachRPMperESpeedMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.UserTachRPMperESpeed);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredUserTachRPMperESpeed, inputData);
        }

        /// <summary>
        /// Preloads the rotor per-step value, which UpdateDisplay also derives from the tach
        /// per-step value.
        /// </summary>
        private void UserRotorRPMperESpeedMethod()
        {
            // Determine data to preload for dialog intialization
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationFlowControlDryMeteredModel.UserRotorRPMPerESpeed);

            // Show Dialog
            ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredUserRotorRPMPerESpeed, inputData);
        }

        /// <summary>
        /// Offers Automatic and ManualMode; the current state is preselected.
        /// </summary>
        private void MeterateAutoModeMethod()
        {
            List<string> options = new List<string>()
            {
                E_MeterateActiveState.Automatic.ToName(false),
                E_MeterateActiveState.ManualMode.ToName(false)
            };

            // Unlike the other selection lists, this passes false as the second argument to
            // ConvertToObservableCollection.
            ObservableCollection<string> tempOptions = SetupsGlobalMethods.ConvertToObservableCollection(options,false);
            string title = TranslationSource.Instance["Dialog_Title_MeterateState"];
            string selectedValue = MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState.ToName(false);

            // Show dialog
            ShowSelectionDialog(E_SelectionDialogType.MeterateActiveState, title, selectedValue, tempOptions, -1, 3);
        }
        #endregion

        /// <summary>
        /// Refreshes every bound property from the models, in the order written below; if any step
        /// throws, the exception is logged and properties already set keep their new values while
        /// later ones keep their old ones.
        /// </summary>
        private void UpdateDisplay()
        {
            try
            {
                // Set UI Controls Visibility
                SetUIControlsVisibility();

                // Set flow control mode button text
                FlowControlModeText = TranslationSource.Instance["FlowControl_Text_FlowMode"] + ": " + E_FlowMode.DryMetered.ToName(false);
                // The type text is read after SetUIControlsVisibility, which reads the same flow
                // type to decide whether the controller row is visible.
                FlowControlTypeBtnText = TranslationSource.Instance["FlowControl_Text_FlowType"] + ": " + MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered.ToName(false);
                // Controller caption; Meterate Pro also drives the COM port note.
                FlowControllerBtnText = TranslationSource.Instance["FlowControl_Text_Controller"] + ": " + MainControlService.ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered.ToName(false);
                // FormattedText supplies the display string for the model value.
                UserApplicationRateText = MainControlService.ApplicationFlowControlDryMeteredModel.UserApplicationRateDryMetered.FormattedText();

                //set Retention
                TotalArea = MainControlService.RetentionItemsModel.TotalAreaDryMetered.FormattedText();
                // Totals come from RetentionItemsModel and change only when the reset flags are
                // acted on.
                TotalTime = MainControlService.RetentionItemsModel.TotalTimeDryMetered.FormattedText();

                // Tach values
                UserBaseTachRPMText = MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseTachRPM.FormattedText();
                // Writes the derived rotor value into the model, for example tach 1500 with a
                // ratio of 30 gives a rotor value of 50; this must come before the next line so
                // the rotor text reflects the new value.
                MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseRotorRPM.Value = MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseTachRPM.Value / MainControlService.DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();
                // Read after the assignment above, so the caption matches the freshly derived
                // value.
                UserBaseRotorRPMText = MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseRotorRPM.FormattedText();

                UserTachRPMperESpeedText = MainControlService.ApplicationFlowControlDryMeteredModel.UserTachRPMperESpeed.FormattedText();
                // Same derivation per speed step: a tach step of 300 with a ratio of 30 stores a
                // rotor step of 10.
                MainControlService.ApplicationFlowControlDryMeteredModel.UserRotorRPMPerESpeed.Value = MainControlService.ApplicationFlowControlDryMeteredModel.UserTachRPMperESpeed.Value / MainControlService.DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();
                // Formatted only after the per-step rotor value has been recomputed.
                UserRotorRPMperESpeedText = MainControlService.ApplicationFlowControlDryMeteredModel.UserRotorRPMPerESpeed.FormattedText();

                // User base speed and speed step are shown as stored, with no derivation.
                UserBaseSpeedText = MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseSpeed.FormattedText();
                UserEverySpeedText = MainControlService.ApplicationFlowControlDryMeteredModel.UserEverySpeed.FormattedText();

                // The state name and its colour are both taken from MeterateActiveState, so the
                // caption and the brush always agree.
                MeterateAutoModeText = MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState.ToName(false);
                // Any state other than Automatic, ManualMode included, shows red.
                MeterateAutoModeColor = MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Automatic ? GlobalBrushes.Green : GlobalBrushes.Red;
                // Label plus the control source name.
                MeterateControlText = TranslationSource.Instance["FlowControl_Text_Control"] + ": " + MainControlService.ApplicationFlowControlDryMeteredModel.MeterateControl.ToName(false);

                // Calculated inputs are shown as stored; the swath width is read from the pattern
                // swath model.
                CalculatedApplicationRateText = MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedApplicationRateDryMetered.FormattedText();
                CalculatedProductDensityText = MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedProductDensity.FormattedText();
                CalculatedBaseSpeedText = MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedBaseSpeed.FormattedText();
                // Same source that SwathWidthMethod preloads into its dialog.
                SwathWidthText = MainControlService.PatternSwathSwathModel.DryMeteredSwathWidth.FormattedText();
                CalculatedCorrectionFactorText = MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedCorrectionFactor.FormattedText();

                // The short unit is appended directly to the translated note.
                CalculatedResultsIntroText = TranslationSource.Instance["FlowControl_Note_CalcRPM1"] + MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedBaseSpeed.ShortUnit;
                // Formatted calculated base tach RPM, the source for the calculated rotor value.
                CalculatedBaseTachRPMText = MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedBaseTachRPM.FormattedText();
                // Calculated base rotor RPM = calculated base tach RPM ÷ current armature-to-rotor
                // ratio, stored before it is formatted.
                MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedBaseRotorRPM.Value = MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedBaseTachRPM.Value / MainControlService.DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();
                CalculatedBaseRotorRPMText = MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedBaseRotorRPM.FormattedText();

                // Formatted calculated tach RPM per speed step.
                CalculatedTachRPMPerESpeedText = MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedTachRPMperESpeed.FormattedText();
                // Same per-step derivation as for the user values, applied to the calculated tach
                // per-step value.
                MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedRotorRPMperESpeed.Value = MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedTachRPMperESpeed.Value / MainControlService.DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();
                // Formatted only after the calculated per-step rotor value has been recomputed.
                CalculatedRotorRPMPerESpeedText = MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedRotorRPMperESpeed.FormattedText();
            }
            catch (Exception ex)
            {
                // Message starts with the local time and CODE_FILE; the full exception text is
                // added as the second argument.
                string sMethodInfo = $"{DateTime.Now} : Failed  : UpdateDisplay [{CODE_FILE}].";
                // Writes the failure to the log file; nothing here rethrows, so callers such as
                // the event subscription see no exception.
                LoggingService.SaveLogFile(sMethodInfo, $"{sMethodInfo} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Decides which panels are shown and which port note appears, from the flow type,
        /// controller, meterate state, control source and serial port assignment.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            // An Off flow type hides the controller selector.
            FlowControllerVisibility = (MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered == E_FlowType.Off) ? Visibility.Collapsed : Visibility.Visible;
            // Tach rows show only for SetArmatureRPM; any other setting collapses them.
            TachEditVisibility = (MainControlService.DevicesMeterateSetupModel.MeterateChangeArmatureOrRotorRPM == E_MeterateChangeArmatureOrRotorRPM.SetArmatureRPM) ? Visibility.Visible : Visibility.Collapsed;
            // Rotor rows show only for SetRotorRPM, so any value other than these two hides both.
            RotorEditVisibility = (MainControlService.DevicesMeterateSetupModel.MeterateChangeArmatureOrRotorRPM == E_MeterateChangeArmatureOrRotorRPM.SetRotorRPM) ? Visibility.Visible : Visibility.Collapsed;

            // Check for Meterate active dry port
            int comPort1 = MainControlService.DevicesCOMPortModel.FindCOMPortFromUser(E_PortUsers.Meterate);

            // The note is visible for Meterate Pro even when no port is found, so the user sees
            // the no-port text.
            MeterateConnectionVisibility = (MainControlService.ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered == E_FlowController.MeteratePro) ? Visibility.Visible : Visibility.Collapsed;
            // Default text stays in place unless the in-range branch below replaces it.
            string meterateConnectionText = TranslationSource.Instance["FlowControl_Note_NoMeterateCOM"];

            // Panels are shown only for Meterate Pro with a port index from 0 to 2; any other
            // index, for example -1 or 3, takes the else branch.
            if ((MainControlService.ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered == E_FlowController.MeteratePro) && (comPort1 >= 0 && comPort1 <= 2))
            {
                // In any state other than Automatic both value panels are collapsed, even with a
                // port.
                if (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Automatic)
                {
                    // User and calculated panels test the same MeterateControl value, so at most
                    // one is visible.
                    MeterateUserValuesVisibility = (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateControl == E_MeterateControl.User) ? Visibility.Visible : Visibility.Collapsed;
                    MeterateCalculatedVisibility = (MainControlService.ApplicationFlowControlDryMeteredModel.MeterateControl == E_MeterateControl.CalculatedRPM) ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    // ManualMode, or any non-Automatic state, hides both panels.
                    MeterateUserValuesVisibility = Visibility.Collapsed;
                    MeterateCalculatedVisibility = Visibility.Collapsed;
                }
                // Shows the port one-based: an index of 0 is displayed as "1" and 2 as "3".
                meterateConnectionText = string.Format(TranslationSource.Instance["FlowControl_Note_MeterateCOM"], (comPort1 + 1).ToString());
            }
            else
            {
                // Without Meterate Pro or an in-range port, neither value panel is shown.
                MeterateUserValuesVisibility = Visibility.Collapsed;
                MeterateCalculatedVisibility = Visibility.Collapsed;
            }
            
            // Assigned once at the end, so the property changes only once per refresh whichever
            // branch ran.
            MeterateConnectionText = meterateConnectionText;
        }
    }
}
