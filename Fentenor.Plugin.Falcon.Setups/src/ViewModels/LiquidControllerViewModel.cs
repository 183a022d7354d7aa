/*
 * Backs the liquid flow controller setup screen: it turns live controller status and stored device
 * settings into display strings and visibility flags, and it opens edit dialogs for those
 * settings. UpdateDisplay is the single refresh path. The constructor runs it once, and it runs
 * again each time DevicesLiquidControllerViewUpdateEvent is published. It fills one group of
 * properties for the IF2-platform controller or another for a plain flow meter, then
 * SetUIControlsVisibility picks which panels are shown. Each command seeds a numeric or selection
 * dialog with the current value. The scaled FlowT copy built in UpdateDisplay is shared with
 * FlowTInput, and the ShowTx1000 flag decides which of the two copies is shown and edited.
 */
using Prism.Commands;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class LiquidControllerViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Subscribes first, then builds the commands, then fills every bound property once so the
        /// view has values before any event arrives.
        /// </summary>
        public LiquidControllerViewModel()
        {
            // With Prism's default subscription options, UpdateDisplay runs on whatever thread
            // publishes the event.
            EventAggregator.GetEvent<DevicesLiquidControllerViewUpdateEvent>().Subscribe(UpdateDisplay);

            IntializeCommands();

            // Update the display to get the latest data
            UpdateDisplay();
        }

        #region Indexers

        /// <summary>
        /// Scaled copy of the primary FlowT setting, rebuilt on each UpdateDisplay pass in the
        /// IF2-platform branch only. It stays null until that branch has run at least once, and
        /// FlowTInput reads it whenever ShowTx1000 is set.
        /// </summary>
        private SLDouble _flowT_X1000 = null;

        #endregion

        #region Constants

        /// <summary>
        /// Tags the log entry that UpdateDisplay writes when it fails, so the entry can be traced
        /// to this view model.
        /// </summary>
        private const string CODE_FILE = "LiquidControllerViewModel.cs";

        #endregion

        #region Fields

        private string _flowPText;
        private string _flowGText;
        private string _flowTText;
        private string _positionPText;
        private string _flowTTextX1000;

        private string _positionGText;
        private string _positionTText;
        private string _flowTUnitsText;
        private string _primaryKFactorText;
        private string _tADText;
        /// <summary>
        /// Set only by SetUIControlsVisibility: the connected/not-connected pair for the
        /// IF2-platform panel, and LegacyIFVisibility for the whole flow-meter panel.
        /// </summary>
        private Visibility _IF2PlusConnected;
        private Visibility _IF2PlusNOTConnected;
        private Visibility _legacyIFVisibility;
        /// <summary>
        /// Unlike the three flags above, this one is set in UpdateDisplay. It is Visible only when
        /// a legacy COM port assignment is found.
        /// </summary>
        private Visibility _legacyIFExistsVisibility;
        private string _legacyKFactorText;
        private string _legacyTADText;
        private string _COMText;

        #endregion

        #region Public Properties

        /// <summary>
        /// Each property stores its value through SetProperty, so bound controls are notified
        /// whenever UpdateDisplay assigns it.
        /// </summary>
        public string FlowPText
        {
            get { return _flowPText; }
            set { SetProperty(ref _flowPText, value); }
        }

        public string FlowGText
        {
            get { return _flowGText; }
            set { SetProperty(ref _flowGText, value); }
        }

        public string FlowTText
        {
            get { return _flowTText; }
            set { SetProperty(ref _flowTText, value); }
        }

        public string FlowTTextX1000
        {
            get { return _flowTTextX1000; }
            set { SetProperty(ref _flowTTextX1000, value); }
        }

        public string PositionPText
        {
            get { return _positionPText; }
            set { SetProperty(ref _positionPText, value); }
        }

        public string PositionGText
        {
            get { return _positionGText; }
            set { SetProperty(ref _positionGText, value); }
        }

        public string PositionTText
        {
            get { return _positionTText; }
            set { SetProperty(ref _positionTText, value); }
        }

        public string FlowTUnitsText
        {
            get { return _flowTUnitsText; }
            set { SetProperty(ref _flowTUnitsText, value); }
        }

        public string PrimaryKFactorText
        {
            get { return _primaryKFactorText; }
            set { SetProperty(ref _primaryKFactorText, value); }
        }

        public string TADText
        {
            get { return _tADText; }
            set { SetProperty(ref _tADText, value); }
        }

        public Visibility IF2PlusConnected
        {
            get { return _IF2PlusConnected; }
            set { SetProperty(ref _IF2PlusConnected, value); }
        }

        public Visibility IF2PlusNOTConnected
        {
            get { return _IF2PlusNOTConnected; }
            set { SetProperty(ref _IF2PlusNOTConnected, value); }
        }

        public Visibility LegacyIFVisibility
        {
            get { return _legacyIFVisibility; }
            set { SetProperty(ref _legacyIFVisibility, value); }
        }

        public Visibility LegacyIFExistsVisibility
        {
            get { return _legacyIFExistsVisibility; }
            set { SetProperty(ref _legacyIFExistsVisibility, value); }
        }

        public string LegacyKFactorText
        {
            get { return _legacyKFactorText; }
            set { SetProperty(ref _legacyKFactorText, value); }
        }

        public string LegacyTADText
        {
            get { return _legacyTADText; }
            set { SetProperty(ref _legacyTADText, value); }
        }

        public string COMText
        {
            get { return _COMText; }
            set { SetProperty(ref _COMText, value); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Bound by the view and assigned once in IntializeCommands; the private setters keep the
        /// view from replacing them.
        /// </summary>
        public ICommand FlowTUnitsCommand { get; private set; }
        public ICommand FlowPCommand { get; private set; }
        public ICommand FlowGCommand { get; private set; }
        public ICommand FlowTCommand { get; private set; }
        public ICommand PositionPCommand { get; private set; }
        public ICommand PositionGCommand { get; private set; }
        public ICommand PositionTCommand { get; private set; }
        public ICommand PrimaryKFactorCommand { get; private set; }
        public ICommand TADCommand { get; private set; }
        public ICommand LegacyKFactorCommand { get; private set; }
        public ICommand LegacyTADCommand { get; private set; }
        public ICommand COMPortCommand { get; private set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// All twelve commands share SetupsGlobalMethods.CanExecute as their predicate, so enabling
        /// or disabling them is decided in one place.
        /// </summary>
        private void IntializeCommands()
        {
            FlowTUnitsCommand = new DelegateCommand(FlowTUnitsMethod, SetupsGlobalMethods.CanExecute);
            FlowPCommand = new DelegateCommand(FlowPInput, SetupsGlobalMethods.CanExecute);
            FlowGCommand = new DelegateCommand(FlowGInput, SetupsGlobalMethods.CanExecute);
            FlowTCommand = new DelegateCommand(FlowTInput, SetupsGlobalMethods.CanExecute);
            PositionPCommand = new DelegateCommand(PositionPInput, SetupsGlobalMethods.CanExecute);
            PositionGCommand = new DelegateCommand(PositionGInput, SetupsGlobalMethods.CanExecute);
            PositionTCommand = new DelegateCommand(PositionTInput, SetupsGlobalMethods.CanExecute);
            PrimaryKFactorCommand = new DelegateCommand(PrimaryKFactorMethod, SetupsGlobalMethods.CanExecute);
            TADCommand = new DelegateCommand(TADMethod, SetupsGlobalMethods.CanExecute);
            LegacyKFactorCommand = new DelegateCommand(LegacyKFactorMethod, SetupsGlobalMethods.CanExecute);
            LegacyTADCommand = new DelegateCommand(LegacyTADMethod, SetupsGlobalMethods.CanExecute);
            COMPortCommand = new DelegateCommand(COMPortMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Builds the COM port choices: COM1 and COM2 always, COM3 only when the COM3/hopper-meter
        /// jumper is set to COM3, and None last. The list therefore holds three or four entries.
        /// Each port entry shows the port's current user, so the dialog reveals which device would
        /// be displaced.
        /// </summary>
        private void COMPortMethod()
        {
            List<string> comPortList = new List<string>();
            // Indexes 0 and 1 are read unconditionally, so COMPortDeviceArray must hold at least
            // two entries, and a third when the jumper selects COM3.
            comPortList.Add(string.Format(TranslationSource.Instance["Global_Text_COM"], "1") + ": " + MainControlService.DevicesCOMPortModel.COMPortDeviceArray[0].PortUser.ToName());
            comPortList.Add(string.Format(TranslationSource.Instance["Global_Text_COM"], "2") + ": " + MainControlService.DevicesCOMPortModel.COMPortDeviceArray[1].PortUser.ToName());
            if (MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper == E_COM3_HopperMeter_Jumper.COM3)
            {
                comPortList.Add(string.Format(TranslationSource.Instance["Global_Text_COM"], "3") + ": " + MainControlService.DevicesCOMPortModel.COMPortDeviceArray[2].PortUser.ToName());
            }
            comPortList.Add(E_COMPorts.None.ToName());

            ObservableCollection<string> comPortCollection = SetupsGlobalMethods.ConvertToObservableCollection(comPortList);

            // FindCOMPortFromUser gives a zero-based index, and no match yields zero after the +1
            // (the next line treats zero as None). Example: a port found at index 1 gives 2, so
            // the current choice reads as the COM text formatted with "2", followed by the
            // IntelliFlow port user name.
            int comPortNumber = MainControlService.DevicesCOMPortModel.FindCOMPortFromUser(E_PortUsers.IntelliFlow_2platform) + 1;

            string currentCOMPortNumberString = (comPortNumber == 0 ? E_COMPorts.None.ToName() : string.Format(TranslationSource.Instance["Global_Text_COM"], comPortNumber.ToString()) + ": " + E_PortUsers.IntelliFlow_2platform.ToName());

            // Create and show the calling dialog
            ShowSelectionDialog(E_SelectionDialogType.LegacyIFCOMPortSelection, "Legacy IntelliFlow COM Port Selection", currentCOMPortNumberString, comPortCollection, -1, 3);

        }

        /// <summary>
        /// Seeds the dialog from the legacy flow-meter K-factor held in
        /// DevicesLiquidControllerModel. The primary K-factor edited by PrimaryKFactorMethod comes
        /// from live IntelliFlowStatus instead.
        /// </summary>
        private void LegacyKFactorMethod()
        {
            NumericDialogInputData numericInputData = new NumericDialogInputData(MainControlService.DevicesLiquidControllerModel.LegacyIF_FlowmeterZFactor);
            ShowNumericInputDialog(E_NumericDialogType.DevicesLiquidControllerLegacyFlowmeterKFactor, numericInputData);
        }

        /// <summary>
        /// Legacy TAD comes from the stored device model, while TADMethod reads the primary TAD
        /// from live controller status. The dialog type tells the two apart.
        /// </summary>
        private void LegacyTADMethod()
        {
            NumericDialogInputData numericInputData = new NumericDialogInputData(MainControlService.DevicesLiquidControllerModel.LegacyIF_TAD);
            ShowNumericInputDialog(E_NumericDialogType.DevicesLiquidControllerLegacyTAD, numericInputData);
        }

        private void TADMethod()
        {
            NumericDialogInputData numericInputData = new NumericDialogInputData(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.TAD);
            ShowNumericInputDialog(E_NumericDialogType.DevicesLiquidControllerTAD, numericInputData);
        }

        private void PrimaryKFactorMethod()
        {
            NumericDialogInputData numericInputData = new NumericDialogInputData(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor);
            ShowNumericInputDialog(E_NumericDialogType.DevicesLiquidControllerPrimaryFlowmeterKFactor, numericInputData);
        }

        /// <summary>
        /// Each of the six PGT input methods seeds its dialog with the matching PGTSetting value.
        /// The dialog type passed alongside decides where the edited value is applied, so the value
        /// and the type must be changed together.
        /// </summary>
        private void FlowPInput()
        {
            NumericDialogInputData numericInputData = new NumericDialogInputData(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowP);
            ShowNumericInputDialog(E_NumericDialogType.Advanced_Flow_Primary_FlowLitersMin, numericInputData);
        }

        private void FlowGInput()
        {
            NumericDialogInputData numericInputData = new NumericDialogInputData(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowG);
            ShowNumericInputDialog(E_NumericDialogType.Advanced_Flow_Primary_FlowPGGall, numericInputData);
        }

        /// <summary>
        /// When ShowTx1000 is set, the dialog receives the scaled copy, so its value and limits
        /// appear multiplied by 1000. For example, a FlowT of 0.012 shows as 12. Otherwise the raw
        /// FlowT setting is used. The dialog type is the same in both cases.
        /// </summary>
        private void FlowTInput()
        {
            NumericDialogInputData numericInputData = new NumericDialogInputData();
            if (MainControlService.DevicesLiquidControllerModel.ShowTx1000)
                numericInputData = new NumericDialogInputData(_flowT_X1000);
            else
                numericInputData = new NumericDialogInputData(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT);

            ShowNumericInputDialog(E_NumericDialogType.Advanced_Flow_Primary_TankPressure, numericInputData);
        }

        private void PositionPInput()
        {
            NumericDialogInputData numericInputData = new NumericDialogInputData(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionP);
            ShowNumericInputDialog(E_NumericDialogType.Advanced_Flow_Primary_TankPGPress, numericInputData);
        }

        private void PositionGInput()
        {
            NumericDialogInputData numericInputData = new NumericDialogInputData(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionG);
            ShowNumericInputDialog(E_NumericDialogType.Advanced_Flow_Primary_FlowPGPLTotal, numericInputData);
        }

        private void PositionTInput()
        {
            NumericDialogInputData numericInputData = new NumericDialogInputData(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionT);
            ShowNumericInputDialog(E_NumericDialogType.Advanced_Flow_Primary_FlowPPGRotation, numericInputData);
        }

        /// <summary>
        /// Updates controls on the current display
        /// </summary>
        private void UpdateDisplay()
        {
            // Any exception while reading status or formatting is logged and swallowed. Properties
            // already assigned in this pass keep their new values, the rest keep their old ones,
            // and SetUIControlsVisibility is skipped because it sits inside the try.
            try
            {
                // Only the IF2-platform and FlowMeter controller types are handled. For any other
                // type no text changes, and SetUIControlsVisibility then changes nothing either.
                if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.FentenorFlowController2platform)
                {
                    // Produces "<label> = <value> <pulses-per-gallon unit>". The value is
                    // formatted with the .NET format string named by the setting's user format
                    // specifier, and the translated unit is appended to the format pattern itself.
                    PrimaryKFactorText = String.Format("{0} = {1} " + TranslationSource.Instance["Global_Unit_PulsesPerGal"],
                        MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.TextLabel,
                        MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.UserValue.ToString(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.FormatSpecifierUser.ToName()));

                    // TAD is shown with a colon as its time separator, like the PGT values below.
                    TADText = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.TAD.FormattedText(E_FormattedTextSeparators.TimeSeparatorColon);

                    // always convert the flow value * 1000
                    _flowT_X1000 = new SLDouble(
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.TextLabel,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.Value * 1000,
                                E_ValueUnitTypes.Pounds_Per_Minute_X1000,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.MinLimitType,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.MaxLimitType,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.MinValueMetric * 1000,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.MaxValueMetric * 1000,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.IntervalValueMetric * 1000,
                                E_FormatSpecifiers.Double3,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.MinValueEnglish * 1000,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.MaxValueEnglish * 1000,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.IntervalValueEnglish * 1000,
                                E_FormatSpecifiers.Double3,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.MinValueNautical * 1000,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.MaxValueNautical * 1000,
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.IntervalValueNautical * 1000,
                                E_FormatSpecifiers.Double3);

                    // _flowT_X1000 has just been rebuilt from the live FlowT. Its value, minimum,
                    // maximum and interval in the metric, English and nautical unit systems are
                    // each multiplied by 1000, and it uses the Double3 format, so the scaled copy
                    // always tracks the current setting. The unit text is then taken from the
                    // scaled copy or the raw setting, following ShowTx1000.
                    FlowTUnitsText = MainControlService.DevicesLiquidControllerModel.ShowTx1000 ? _flowT_X1000.ShortUnit.ToString() : MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.ShortUnit.ToString();

                    FlowPText = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowP.FormattedText(E_FormattedTextSeparators.TimeSeparatorColon);
                    FlowGText = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowG.FormattedText(E_FormattedTextSeparators.TimeSeparatorColon);
                    // The label always comes from the raw FlowT, and only the number switches with
                    // ShowTx1000. The value-only text is used because the unit is shown separately
                    // in FlowTUnitsText.
                    FlowTText = String.Format("{0} = {1}", MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.TextLabel, (MainControlService.DevicesLiquidControllerModel.ShowTx1000 ? _flowT_X1000.FormattedValueOnlyText() : MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.FormattedValueOnlyText()));

                    PositionPText = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionP.FormattedText(E_FormattedTextSeparators.TimeSeparatorColon);
                    PositionGText = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionG.FormattedText(E_FormattedTextSeparators.TimeSeparatorColon);
                    PositionTText = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionT.FormattedText(E_FormattedTextSeparators.TimeSeparatorColon);

                    // In IF2-platform mode the legacy COM assignment line is always hidden,
                    // whatever ports are assigned.
                    LegacyIFExistsVisibility = Visibility.Collapsed;
                }
                else if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.FlowMeter)
                {
                    // Same "<label> = <value> <unit>" layout as the primary K-factor, but read
                    // from the stored legacy settings.
                    LegacyKFactorText = String.Format("{0} = {1} " + TranslationSource.Instance["Global_Unit_PulsesPerGal"],
                       MainControlService.DevicesLiquidControllerModel.LegacyIF_FlowmeterZFactor.TextLabel,
                       MainControlService.DevicesLiquidControllerModel.LegacyIF_FlowmeterZFactor.UserValue.ToString(MainControlService.DevicesLiquidControllerModel.LegacyIF_FlowmeterZFactor.FormatSpecifierUser.ToName()));

                    LegacyTADText = MainControlService.DevicesLiquidControllerModel.LegacyIF_TAD.FormattedText(E_FormattedTextSeparators.TimeSeparatorColon);

                    // Indices 0 to 2 map to COM1 to COM3. Any other result, including the
                    // not-found value that COMPortMethod turns into None, is treated as no port.
                    // Example: index 0 produces the COM text formatted with "1".
                    int comPortNumber = MainControlService.DevicesCOMPortModel.FindCOMPortFromUser(E_PortUsers.IntelliFlow_2platform);
                    if (comPortNumber >= 0 && comPortNumber <= 2)
                    {
                        COMText = "Legacy IntelliFlow: " + string.Format(TranslationSource.Instance["Global_Text_COM"], (comPortNumber + 1).ToString());
                        LegacyIFExistsVisibility = Visibility.Visible;
                    }
                    else
                    {
                        COMText = "Legacy IntelliFlow: " + TranslationSource.Instance["Global_Text_NoCOM"];
                        LegacyIFExistsVisibility = Visibility.Collapsed;
                    }
                }

                // Runs after either branch so that panel visibility matches the controller type
                // the text was just built for.
                SetUIControlsVisibility();
            }
            catch (Exception ex)
            {
                // The first argument is a one-line summary carrying a timestamp and CODE_FILE. The
                // second repeats it with the full exception text, stack included.
                var lineOne = string.Format("{0} : Failed  : UpdateDisplay [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(string.Format("{0}", lineOne), string.Format("{0} : Exception : {1}.", lineOne, ex.ToString()));
            }
        }

        /// <summary>
        /// Decides which panels show for the selected controller type. In simulator mode the IF2
        /// panel is always treated as connected, because there is no CAN device to check. Outside
        /// simulator mode it depends on the CAN-attached controller type. FlowMeter mode shows only
        /// the legacy panel in both modes. Other controller types leave all three flags unchanged.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            if (ConfigManagerService.PCSimulatorMode)
            {
                if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.FentenorFlowController2platform)
                {
                    IF2PlusConnected = Visibility.Visible;
                    IF2PlusNOTConnected = Visibility.Collapsed;
                    LegacyIFVisibility = Visibility.Collapsed;
                    return;
                }
                else if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.FlowMeter)
                {
                    IF2PlusConnected = Visibility.Collapsed;
                    IF2PlusNOTConnected = Visibility.Collapsed;
                    LegacyIFVisibility = Visibility.Visible;
                    return;
                }
            }
            else
            {
                if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.FentenorFlowController2platform)
                {
                    // Connected when the CAN-attached controller is IF2 or
                    // LegacyFentenorFlowController2. Any other attached type, for example none,
                    // collapses the connected panel.
                    IF2PlusConnected = MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF2 || MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.LegacyFentenorFlowController2 ? Visibility.Visible : Visibility.Collapsed;
                    // Reads the property assigned on the previous line, so these two lines must
                    // stay in this order for the two flags to remain opposite.
                    IF2PlusNOTConnected = IF2PlusConnected == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
                    LegacyIFVisibility = Visibility.Collapsed;
                    return;
                }
                else if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.FlowMeter)
                {
                    IF2PlusConnected = Visibility.Collapsed;
                    IF2PlusNOTConnected = Visibility.Collapsed;
                    LegacyIFVisibility = Visibility.Visible;
                    return;
                }
            }
        }

        /// <summary>
        /// Flips the stored x1000 display flag and hands the whole model to
        /// DevicesLiquidControllerChange. FlowTText and FlowTUnitsText are not refreshed here; they
        /// follow the new flag the next time UpdateDisplay runs.
        /// </summary>
        private void FlowTUnitsMethod()
        {
            MainControlService.DevicesLiquidControllerModel.ShowTx1000 = !MainControlService.DevicesLiquidControllerModel.ShowTx1000;

            MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
        }
        #endregion
    }
}
