/*
 * Drives a hopper screen that shows how much product is in the aircraft hopper, lets the operator
 * set, empty or restore the load in liquid and dry modes, and runs a metered liquid load counted
 * from flowmeter pulses. Command methods change the shared hopper model and status held by
 * MainControlService, push the model back through ApplicationHopperChange, and leave UpdateDisplay
 * to rebuild every bound text, brush and visibility. UpdateDisplay runs on construction, after the
 * metered start/stop toggle, and whenever ApplicationHopperViewUpdateEvent is published. During a
 * metered load it calls CalculateHopperLoad first, so the incoming volume is current before it is
 * shown. The HopperMeteredLoading status flag and the incoming-load field carry a metered load
 * from the start press, through the refreshes, to the stop press.
 */
using Prism.Commands;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Units;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// View model for the hopper screen. It keeps no hopper data of its own beyond the metered
    /// incoming load; every value shown is read from MainControlService on each refresh.
    /// </summary>
    public class HopperViewModel : CustomViewModelBase
    {
        #region Member variables

        /// <summary>
        /// Backing fields for the bound properties. All of them are written only by UpdateDisplay
        /// and SetUIControlsVisibility, so changing one by hand lasts only until the next refresh.
        /// </summary>
        private string _currentHopperVolumeDisplay;
        private string _hopperVolumeDisplay;
        private Visibility _meteredLoadingVisibility;
        private string _startStopHopperMeteredLoadBtnText;
        private bool _btnEnabledDuringHopperLoad;
        private Visibility _hopperLoadingVisibility;
        private string _incomingHopperLoadDisplay;
        private string _incomingHopperStateDisplay;
        private string _meteredHopperLoadGBText;
        private Brush _currentHopperVolumeForecolor;
        private string _visualHopperSizeText;
        private string _visualHopperLoadText;
        private string _visualUpperRowPercent;
        private string _visualLowerRowPercent;
        private Brush _visualHopperLiquidColor;
        private Visibility _visualHopperUpperTextVisiblity;
        private Visibility _visualHopperLowerTextVisiblity;
        private Visibility _startStopHopperMeteredLoadBtnVisibility;
        private Visibility _hopperMeterNotConnectedVisibility;
        private string _hopperMeterNotConnectedText;
        private string _resetHopperText;
        private Visibility _resetHopperVisibility;
        private string _resetHopperDryText;
        private Visibility _resetHopperDryVisibility;
        private Visibility _liquidHopperVisibility;
        private Visibility _dryHopperVisibility;
        /// <summary>
        /// Volume added to the liquid hopper during the current or last metered load. It is
        /// recalculated from pulse counts while loading and zeroed when a new load starts. After a
        /// stop it keeps its value, which is how the screen can still show the last load.
        /// </summary>
        private SLDouble _incomingHopperLoad = new SLDouble(TranslationSource.Instance["Hopper_Name_HopperLoad"], 0, E_ValueUnitTypes.Volume);

        #endregion

        #region Constructor

        /// <summary>
        /// The subscription is made before the first UpdateDisplay, so an update event published at
        /// any point after construction refreshes the screen.
        /// </summary>
        public HopperViewModel() : base()
        {
            EventAggregator.GetEvent<ApplicationHopperViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            // Fills every bound property once, so the view has values before any update event
            // arrives.
            UpdateDisplay();
        }

        #endregion

        #region Properties

        #region Properties used during setup

        /// <summary>
        /// Commands bound to the screen's buttons. All of them share SetupsGlobalMethods.CanExecute
        /// as their enable test and are assigned once in IntializeCommands.
        /// </summary>
        public ICommand HopperLoadCommand { get; private set; }
        public ICommand EmptyHopperCommand { get; private set; }
        public ICommand ResetHopperCommand { get; private set; }
        public ICommand HopperLoadDryCommand { get; private set; }
        public ICommand EmptyHopperDryCommand { get; private set; }
        public ICommand ResetHopperDryCommand { get; private set; }
        public ICommand StartStopHopperMeteredLoadCommand { get; private set; }

        #endregion

        #region Properties used while in service

        /// <summary>
        /// Formatted from the "Hopper_Label_CurrentLoad" template with four arguments: label,
        /// current load, capacity and short unit. During a metered load the current-load argument
        /// includes the incoming volume.
        /// </summary>
        public string CurrentHopperVolumeDisplay
        {
            get { return _currentHopperVolumeDisplay; }
            set { SetProperty(ref _currentHopperVolumeDisplay, value); }
        }

        public string HopperVolumeDisplay
        {
            get { return _hopperVolumeDisplay; }
            set { SetProperty(ref _hopperVolumeDisplay, value); }
        }

        public Visibility MeteredLoadingVisibility
        {
            get { return _meteredLoadingVisibility; }
            set { SetProperty(ref _meteredLoadingVisibility, value); }
        }

        public string StartStopHopperMeteredLoadBtnText
        {
            get { return _startStopHopperMeteredLoadBtnText; }
            set { SetProperty(ref _startStopHopperMeteredLoadBtnText, value); }
        }

        /// <summary>
        /// False while a metered load runs, so the manual load, empty and reset buttons cannot
        /// change the load the meter is adding to.
        /// </summary>
        public bool BtnEnabledDuringHopperLoad
        {
            get { return _btnEnabledDuringHopperLoad; }
            set { SetProperty(ref _btnEnabledDuringHopperLoad, value); }
        }

        public Visibility HopperLoadingVisibility
        {
            get { return _hopperLoadingVisibility; }
            set { SetProperty(ref _hopperLoadingVisibility, value); }
        }

        public string IncomingHopperLoadDisplay
        {
            get { return _incomingHopperLoadDisplay; }
            set { SetProperty(ref _incomingHopperLoadDisplay, value); }
        }

        public string IncomingHopperStateDisplay
        {
            get { return _incomingHopperStateDisplay; }
            set { SetProperty(ref _incomingHopperStateDisplay, value); }
        }

        public string MeteredHopperLoadGBText
        {
            get { return _meteredHopperLoadGBText; }
            set { SetProperty(ref _meteredHopperLoadGBText, value); }
        }

        /// <summary>
        /// White normally. Red only when a metered liquid load would go past the hopper's capacity.
        /// </summary>
        public Brush CurrentHopperVolumeForecolor
        {
            get { return _currentHopperVolumeForecolor; }
            set { SetProperty(ref _currentHopperVolumeForecolor, value); }
        }

        public string VisualHopperSizeText
        {
            get { return _visualHopperSizeText; }
            set { SetProperty(ref _visualHopperSizeText, value); }
        }

        public string VisualHopperLoadText
        {
            get { return _visualHopperLoadText; }
            set { SetProperty(ref _visualHopperLoadText, value); }
        }

        /// <summary>
        /// Grid star size for the empty part of the hopper drawing: 1000 minus the fill height.
        /// Together with VisualLowerRowPercent the two rows always add up to 1000 star units.
        /// </summary>
        public string VisualUpperRowPercent
        {
            get { return _visualUpperRowPercent; }
            set { SetProperty(ref _visualUpperRowPercent, value); }
        }

        /// <summary>
        /// Grid star size for the filled part of the hopper drawing, on a 0–1000 scale of the
        /// capacity.
        /// </summary>
        public string VisualLowerRowPercent
        {
            get { return _visualLowerRowPercent; }
            set { SetProperty(ref _visualLowerRowPercent, value); }
        }

        public Brush VisualHopperLiquidColor
        {
            get { return _visualHopperLiquidColor; }
            set { SetProperty(ref _visualHopperLiquidColor, value); }
        }

        /// <summary>
        /// Visible only when the fill is below 100 of 1000. The filled band is then too short to
        /// hold the load text, so the text is drawn in the upper, empty row instead.
        /// </summary>
        public Visibility VisualHopperUpperTextVisiblity
        {
            get { return _visualHopperUpperTextVisiblity; }
            set { SetProperty(ref _visualHopperUpperTextVisiblity, value); }
        }

        public Visibility VisualHopperLowerTextVisiblity
        {
            get { return _visualHopperLowerTextVisiblity; }
            set { SetProperty(ref _visualHopperLowerTextVisiblity, value); }
        }

        public Visibility StartStopHopperMeteredLoadBtnVisibility
        {
            get { return _startStopHopperMeteredLoadBtnVisibility; }
            set { SetProperty(ref _startStopHopperMeteredLoadBtnVisibility, value); }
        }

        /// <summary>
        /// Always the opposite of StartStopHopperMeteredLoadBtnVisibility, so exactly one of the
        /// start/stop button and the not-connected message is shown.
        /// </summary>
        public Visibility HopperMeterNotConnectedVisibility
        {
            get { return _hopperMeterNotConnectedVisibility; }
            set { SetProperty(ref _hopperMeterNotConnectedVisibility, value); }
        }

        /// <summary>
        /// Set only in liquid mode with an IF2 hopper whose flowmeter is not connected. In every
        /// other case it keeps its previous text.
        /// </summary>
        public string HopperMeterNotConnectedText
        {
            get { return _hopperMeterNotConnectedText; }
            set { SetProperty(ref _hopperMeterNotConnectedText, value); }
        }

        public string ResetHopperText
        {
            get { return _resetHopperText; }
            set { SetProperty(ref _resetHopperText, value); }
        }

        public Visibility ResetHopperVisibility
        {
            get { return _resetHopperVisibility; }
            set { SetProperty(ref _resetHopperVisibility, value); }
        }

        public string ResetHopperDryText
        {
            get { return _resetHopperDryText; }
            set { SetProperty(ref _resetHopperDryText, value); }
        }

        public Visibility ResetHopperDryVisibility
        {
            get { return _resetHopperDryVisibility; }
            set { SetProperty(ref _resetHopperDryVisibility, value); }
        }

        public Visibility LiquidHopperVisibility
        {
            get { return _liquidHopperVisibility; }
            set { SetProperty(ref _liquidHopperVisibility, value); }
        }

        public Visibility DryHopperVisibility
        {
            get { return _dryHopperVisibility; }
            set { SetProperty(ref _dryHopperVisibility, value); }
        }

        #endregion

        #endregion

        #region Methods

        #region Initialize methods

        /// <summary>
        /// Create commands that will be used in the plugin
        /// </summary>
        private void IntializeCommands()
        {
            // Each command's action reads or writes MainControlService.ApplicationHopperModel
            // directly rather than any field of this class.
            HopperLoadCommand = new DelegateCommand(ShowHopperLoadInput, SetupsGlobalMethods.CanExecute);
            EmptyHopperCommand = new DelegateCommand(EmptyHopper, SetupsGlobalMethods.CanExecute);
            ResetHopperCommand = new DelegateCommand(ResetHopper, SetupsGlobalMethods.CanExecute);
            HopperLoadDryCommand = new DelegateCommand(ShowHopperLoadDryInput, SetupsGlobalMethods.CanExecute);
            EmptyHopperDryCommand = new DelegateCommand(EmptyHopperDryMethod, SetupsGlobalMethods.CanExecute);
            ResetHopperDryCommand = new DelegateCommand(ResetHopperDryMethod, SetupsGlobalMethods.CanExecute);
            StartStopHopperMeteredLoadCommand = new DelegateCommand(StartStopHopperMeteredLoadMethod, SetupsGlobalMethods.CanExecute);
        }

        #endregion

        #region Command methods

        /// <summary>
        /// Opens the numeric dialog seeded with the current dry load. Whatever the dialog returns
        /// is handled outside this class.
        /// </summary>
        private void ShowHopperLoadDryInput()
        {
            // The dialog data wraps the model's own current-load object rather than a separate
            // number.
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationHopperModel.CurrentHopperLoadDry);
            ShowNumericInputDialog(E_NumericDialogType.HopperCustomLoadDry, inputData);
        }

        /// <summary>
        /// Have the main application show the hopper input dialog
        /// </summary>
        private void ShowHopperLoadInput()
        {
            // Same as the dry version, but for the liquid load and with the liquid dialog type.
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid);
            ShowNumericInputDialog(E_NumericDialogType.HopperLoadLiquid, inputData);
        }
        /// <summary>
        /// Sends command to tell us to empty the liquid load from the hopper
        /// </summary> 
        private void EmptyHopper()
        {
            // Set through UserValue, which is in the user's display units. For zero the units make
            // no difference.
            MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.UserValue = 0;
            // The model is written first and then handed to ApplicationHopperChange, so whatever
            // handles the change sees the emptied load.
            MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel, true);
        }

        /// <summary>
        /// Sends command to tell us to empty the Dry load from the hopper
        /// </summary> 
        private void EmptyHopperDryMethod()
        {
            MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.UserValue = 0;
            MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel, true);
        }

        /// <summary>
        /// Have the hopper use the last known load
        /// </summary>
        private void ResetHopper()
        {
            // Copies the stored last load straight into the current load using Value in both, so
            // no unit conversion is involved. UpdateDisplay shows this button only when the last
            // load is above zero.
            MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.Value = MainControlService.ApplicationHopperModel.LastHopperLoadLiquid.Value;
            MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel, true);
        }

        /// <summary>
        /// Have the hopper use the last known load
        /// </summary>
        private void ResetHopperDryMethod()
        {
            // Dry version of the reset: the last dry load becomes the current dry load, followed
            // by the same change notification as the liquid reset.
            MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.Value = MainControlService.ApplicationHopperModel.LastHopperLoadDry.Value;
            MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel, true);
        }

        /// <summary>
        /// Start/Stop adding pulses to the hopper load
        /// </summary>

        private void StartStopHopperMeteredLoadMethod()
        {
            // The status flag decides the branch, so one button both starts and stops the metered
            // load.
            if (MainControlService.CurrentStatus.HopperMeteredLoading)
            {
                MainControlService.CurrentStatus.HopperMeteredLoading = false;
                // Stopping adds the metered volume to the liquid load once. In liquid mode the
                // UpdateDisplay call at the end then clamps the result to the hopper capacity. For
                // example, a current load of 900 plus 200 incoming with a capacity of 1000 ends at
                // 1000.
                MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.Value += _incomingHopperLoad.Value;
                MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel, true);
                // Re-enables the application menu, which was disabled when the load started.
                EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(true);
            }
            else
            {
                // All three pulse counters are zeroed along with the incoming volume, so the new
                // load starts counting from zero whichever hopper type is set up.
                _incomingHopperLoad.Value = 0;
                MainControlService.CurrentStatus.FalconHopperPulseCount = 0;
                MainControlService.CurrentStatus.IF2HopperPulseCount = 0;
                MainControlService.CurrentStatus.ReabeHopperPulseCount = 0;
                // The flag is raised only after the counters are cleared, so the first refresh of
                // the new load does not count any old pulses.
                MainControlService.CurrentStatus.HopperMeteredLoading = true;
                // Disables the application menu for as long as the metered load runs.
                EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(false);
            }

            // Rebuilds the screen at once, switching the button text, the fill colour and which
            // buttons are enabled to the new state.
            UpdateDisplay();
        }

        #endregion

        #region BackgroundService update methods

        /// <summary>
        /// Update all of the display objects with the current values in the system
        /// </summary>
        private void UpdateDisplay()
        {
            // Fill height on a 0–1000 scale of the capacity. For example, 250 of a 1000 capacity
            // gives 250, so the upper row becomes "750*" and the lower row "250*". It stays 0 if
            // the flow mode is neither Dry nor Liquid.
            int visualHopperFillTextHeight = 0;
            switch (MainControlService.ApplicationFlowControlModel.FlowMode)
            {
                case E_FlowMode.Dry:
                    // Sets the dry load's maximum to the configured total dry weight. The second
                    // and third arguments are that same weight multiplied by
                    // DryWeightConversionToEnglish.
                    MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.SetMaxValue(MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.Value,
                                                                                  MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.Value * SLDouble.DryWeightConversionToEnglish,
                                                                                  MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.Value * SLDouble.DryWeightConversionToEnglish);
                    
                    // Clamps a stored dry load that is above the hopper capacity, for example
                    // after the capacity was lowered, so the fill height cannot pass 1000.
                    if (MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.Value > MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.Value)
                    {
                        MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.Value = MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.Value;
                    }

                    VisualHopperSizeText = MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.FormattedValueText();
                    CurrentHopperVolumeDisplay = string.Format(TranslationSource.Instance["Hopper_Label_CurrentLoad"],
                        MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.TextLabel,
                        MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.UserValue.ToString(MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.FormatSpecifierUser.ToName(false)),
                        MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue.ToString(MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.FormatSpecifierUser.ToName(false)),
                        MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.ShortUnit);
                    CurrentHopperVolumeForecolor = GlobalBrushes.White;

                    // Dry mode has no metered loading, so any pulse text left from liquid mode is
                    // cleared.
                    IncomingHopperStateDisplay = "";
                    // Integer cast truncates. For example, 333.9 of 1000 gives 333.
                    visualHopperFillTextHeight = (int)((MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.Value / MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.Value) * 1000);
                    VisualHopperLoadText = string.Format("{0} {1}", MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.UserValue.ToString(MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.FormatSpecifierUser.ToName(false)),
                                                                    MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.ShortUnit);

                    ResetHopperDryText = string.Format(TranslationSource.Instance["Hopper_Button_ResetHopper"], MainControlService.ApplicationHopperModel.LastHopperLoadDry.FormattedValueText());
                    // The reset button is hidden when there is no earlier load (zero or less) to
                    // restore.
                    ResetHopperDryVisibility = MainControlService.ApplicationHopperModel.LastHopperLoadDry.Value > 0 ? Visibility.Visible : Visibility.Collapsed;

                    VisualUpperRowPercent = string.Format("{0}*", (1000 - visualHopperFillTextHeight).ToString());
                    VisualLowerRowPercent = string.Format("{0}*", visualHopperFillTextHeight.ToString());
                    break;
                case E_FlowMode.Liquid:
                    // Same maximum setup as dry mode, using the total liquid volume and
                    // LiquidVolumeConversionToEnglish.
                    MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.SetMaxValue(MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.Value,
                                                                                  MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.Value * SLDouble.LiquidVolumeConversionToEnglish,
                                                                                  MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.Value * SLDouble.LiquidVolumeConversionToEnglish);

                    // Clamps the stored liquid load to the capacity. This also caps the sum added
                    // when a metered load is stopped.
                    if (MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.Value > MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.Value)
                    {
                        MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.Value = MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.Value;
                    }

                    VisualHopperSizeText = MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.FormattedValueText();

                    //if loading hopper at this time
                    if (MainControlService.CurrentStatus.HopperMeteredLoading)
                    {
                        // Refreshes the incoming volume from the pulse counters before anything
                        // below reads it.
                        CalculateHopperLoad();
                        // Uses Value for the capacity check but UserValue for the text, so the
                        // check and the shown sum can be based on different units.
                        if (MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.Value + _incomingHopperLoad.Value <= MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.Value)
                        {
                            CurrentHopperVolumeDisplay = string.Format(TranslationSource.Instance["Hopper_Label_CurrentLoad"],
                                    MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.TextLabel,
                                    (MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.UserValue + _incomingHopperLoad.UserValue).ToString(MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.FormatSpecifierUser.ToName(false)),
                                    MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.UserValue.ToString(MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.FormatSpecifierUser.ToName(false)),
                                    MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.ShortUnit);
                            CurrentHopperVolumeForecolor = GlobalBrushes.White;
                            // Example: current 400, incoming 150, capacity 1000 gives (550 / 1000)
                            // * 1000 = 550.
                            visualHopperFillTextHeight = (int)(((MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.Value + _incomingHopperLoad.Value) / MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.Value) * 1000);
                            VisualHopperLoadText = string.Format("{0} {1}", (MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.UserValue + _incomingHopperLoad.UserValue).ToString(MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.FormatSpecifierUser.ToName(false)),
                                                                            MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.ShortUnit);
                        }
                        else //if at capacity show "Full"
                        {
                            // When the metered sum would pass capacity, the capacity is shown as
                            // both the current load and the total, in red, with a full drawing.
                            // The stored load is not changed here.
                            CurrentHopperVolumeDisplay = string.Format(TranslationSource.Instance["Hopper_Label_CurrentLoad"],
                                    MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.TextLabel,
                                    MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.UserValue.ToString(MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.FormatSpecifierUser.ToName(false)),
                                    MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.UserValue.ToString(MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.FormatSpecifierUser.ToName(false)),
                                    MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.ShortUnit);
                            CurrentHopperVolumeForecolor = GlobalBrushes.Red;
                            visualHopperFillTextHeight = 1000;
                            VisualHopperLoadText = MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.FormattedValueText();
                        }

                        // Shows the running pulse count next to the meter's K-factor or Z-factor.
                        // Other hopper types have no case, so the previous text remains.
                        switch (MainControlService.DevicesLiquidAccessoriesModel.HopperType)
                        {
                            case E_HopperType.FalconHopperFlowmeter:
                                IncomingHopperStateDisplay = string.Format(TranslationSource.Instance["Hopper_Label_FlowmeterPulses"], MainControlService.CurrentStatus.FalconHopperPulseCount.ToString(E_FormatSpecifiers.Decimal_0.ToName(false)),
                                    MainControlService.DevicesLiquidAccessoriesModel.FalconHopperMeterKFactor.Value.ToString(MainControlService.DevicesLiquidAccessoriesModel.FalconHopperMeterKFactor.FormatSpecifierUser.ToName(false)));
                                break;
                            case E_HopperType.FentenorIF2Injection:
                                IncomingHopperStateDisplay = string.Format(TranslationSource.Instance["Hopper_Label_FlowmeterPulses"], MainControlService.CurrentStatus.IF2HopperPulseCount.ToString(E_FormatSpecifiers.Decimal_0.ToName(false)),
                                    MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.Value.ToString(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.FormatSpecifierUser.ToName(false)));
                                break;
                        }
                    }
                    else//no loading in process
                    {
                        // Not loading: the screen shows only the stored liquid load, with no
                        // incoming volume added.
                        CurrentHopperVolumeDisplay = string.Format(TranslationSource.Instance["Hopper_Label_CurrentLoad"],
                            MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.TextLabel,
                            MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.UserValue.ToString(MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.FormatSpecifierUser.ToName(false)),
                            MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.UserValue.ToString(MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.FormatSpecifierUser.ToName(false)),
                            MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.ShortUnit);
                        CurrentHopperVolumeForecolor = GlobalBrushes.White;

                        IncomingHopperStateDisplay = "";
                        visualHopperFillTextHeight = (int)((MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.Value / MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.Value) * 1000);
                        VisualHopperLoadText = string.Format("{0} {1}", MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.UserValue.ToString(MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.FormatSpecifierUser.ToName(false)),
                                                                        MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.ShortUnit);

                        // Reset text and visibility are refreshed only when no metered load is
                        // running, so they keep their last values during a load.
                        ResetHopperText = string.Format(TranslationSource.Instance["Hopper_Button_ResetHopper"], MainControlService.ApplicationHopperModel.LastHopperLoadLiquid.FormattedValueText());
                        ResetHopperVisibility = MainControlService.ApplicationHopperModel.LastHopperLoadLiquid.Value > 0 ? Visibility.Visible : Visibility.Collapsed;
                    }

                    VisualUpperRowPercent = string.Format("{0}*", (1000 - visualHopperFillTextHeight).ToString());
                    VisualLowerRowPercent = string.Format("{0}*", visualHopperFillTextHeight.ToString());

                    // While loading, the button offers Stop and the live incoming volume is shown.
                    // Otherwise the button offers Start and the last metered volume is shown, or a
                    // blank when it is zero.
                    if (MainControlService.CurrentStatus.HopperMeteredLoading)
                    {
                        StartStopHopperMeteredLoadBtnText = TranslationSource.Instance["Hopper_Button_StopHopperLoading"];
                        IncomingHopperLoadDisplay = _incomingHopperLoad.FormattedText();
                    }
                    else
                    {
                        StartStopHopperMeteredLoadBtnText = TranslationSource.Instance["Hopper_Button_StartHopperLoading"];
                        if (_incomingHopperLoad.Value > 0)
                        {
                            IncomingHopperLoadDisplay = string.Format(TranslationSource.Instance["Hopper_Text_LastX"], _incomingHopperLoad.FormattedText());
                        }
                        else
                        {
                            // A single space is assigned rather than an empty string.
                            IncomingHopperLoadDisplay = " ";
                        }
                    }

                    // Picks the title of the metered-load area for the configured hopper type. A
                    // type with no case keeps the previous title.
                    switch (MainControlService.DevicesLiquidAccessoriesModel.HopperType)
                    {
                        case E_HopperType.FalconHopperFlowmeter:
                            MeteredHopperLoadGBText = TranslationSource.Instance["Hopper_Text_FalconFlowmeter"];
                            break;
                        case E_HopperType.FentenorIF2Injection:
                            MeteredHopperLoadGBText = TranslationSource.Instance["Hopper_Text_IF2Flowmeter"];
                            // The not-connected message is chosen here, but whether it shows is
                            // decided in SetUIControlsVisibility.
                            if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType != E_FentenorFlowControllerAttachedToCAN.IF2Flowmeter)
                            {
                                HopperMeterNotConnectedText = TranslationSource.Instance["Hopper_Text_IF2NoFlowmeter"];
                            }
                            break;
                        case E_HopperType.ReabeK6:
                            MeteredHopperLoadGBText = TranslationSource.Instance["Hopper_Text_ReabeHoppermeter"];
                            break;
                    }
                    break;
            }
            
            // Below 100 of 1000 (under 10 percent) the load text moves to the upper row, because
            // the filled band is too short to hold it.
            if (visualHopperFillTextHeight < 100)
            {
                VisualHopperLiquidColor = GlobalBrushes.Blue;
                VisualHopperUpperTextVisiblity = System.Windows.Visibility.Visible;
                VisualHopperLowerTextVisiblity = System.Windows.Visibility.Hidden;
            }
            else if (visualHopperFillTextHeight < 800)
            {
                VisualHopperLiquidColor = GlobalBrushes.Blue;
                VisualHopperUpperTextVisiblity = System.Windows.Visibility.Hidden;
                VisualHopperLowerTextVisiblity = System.Windows.Visibility.Visible;
            }
            else if (visualHopperFillTextHeight < 900)
            {
                VisualHopperLiquidColor = MainControlService.CurrentStatus.HopperMeteredLoading ? GlobalBrushes.Orange : GlobalBrushes.Blue;
                VisualHopperUpperTextVisiblity = System.Windows.Visibility.Hidden;
                VisualHopperLowerTextVisiblity = System.Windows.Visibility.Visible;
            }
            else
            {
                VisualHopperLiquidColor = MainControlService.CurrentStatus.HopperMeteredLoading ? GlobalBrushes.Red : GlobalBrushes.Blue;
                VisualHopperUpperTextVisiblity = System.Windows.Visibility.Hidden;
                VisualHopperLowerTextVisiblity = System.Windows.Visibility.Visible;
            }

            // Visibility is set last, after the metered flag and flow mode have been read for this
            // refresh.
            SetUIControlsVisibility();
        }

        /// <summary>
        /// Method that will set the visibility of all the UI input controls
        /// </summary>
        private void SetUIControlsVisibility()
        {
            // show the metered loading button as long as we are not flying
            MeteredLoadingVisibility = (MainControlService.CurrentStatus.TrackingData.RecentGroundSpeedAverage(ConfigManagerService.TrackingInput).UserValue <
                        MainControlService.AdvancedSettingsModel.FlyingSpeedThreshold.UserValue) && (MainControlService.DevicesLiquidAccessoriesModel.HopperType != E_HopperType.HopperVolumeOnly)
                        ? Visibility.Visible : Visibility.Collapsed;

            //hide the hopper load text input buttons while actively loading liquid
            BtnEnabledDuringHopperLoad = (MainControlService.CurrentStatus.HopperMeteredLoading ? false : true);

            //set the visibility of the hopper load behind the scenes view control
            HopperLoadingVisibility = MainControlService.CurrentStatus.HopperMeteredLoading ? Visibility.Visible : Visibility.Collapsed;

            //show start/stop hopper package only if we are actively using a flowmeter type
            StartStopHopperMeteredLoadBtnVisibility = MainControlService.CurrentStatus.HopperMeteredLoading ||
                (MainControlService.DevicesLiquidAccessoriesModel.HopperType == E_HopperType.FentenorIF2Injection && MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF2Flowmeter) ||
                (MainControlService.DevicesLiquidAccessoriesModel.HopperType == E_HopperType.ReabeK6 || MainControlService.DevicesLiquidAccessoriesModel.HopperType == E_HopperType.FalconHopperFlowmeter)
                ? Visibility.Visible : Visibility.Collapsed;

            //show the message if there is no meter connected, or you are using the old flowmeter
            HopperMeterNotConnectedVisibility = (StartStopHopperMeteredLoadBtnVisibility == Visibility.Visible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);

            // Exactly one of the liquid and dry panels is shown for the Liquid or Dry flow mode.
            // Any other mode hides both.
            LiquidHopperVisibility = MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid ? Visibility.Visible : Visibility.Collapsed;
            DryHopperVisibility = MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Dry ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Checks the current hopper type and pulse count to date to calculate how much liquid has been sent into the hopper
        /// </summary>
        private void CalculateHopperLoad()
        {
            switch (MainControlService.DevicesLiquidAccessoriesModel.HopperType)
            {
                case E_HopperType.FalconHopperFlowmeter:
                    // Converts pulses to volume by dividing by the K-factor and then by
                    // LiquidVolumeConversionToEnglish. For example, 5000 pulses with a K-factor of
                    // 100 gives 50 before that final division.
                    _incomingHopperLoad.Value = (MainControlService.CurrentStatus.FalconHopperPulseCount / MainControlService.DevicesLiquidAccessoriesModel.FalconHopperMeterKFactor.Value) / SLDouble.LiquidVolumeConversionToEnglish;
                    break;
                case E_HopperType.FentenorIF2Injection:
                    // Same calculation using the IF2 pulse count and the primary liquid Z-factor.
                    _incomingHopperLoad.Value = (MainControlService.CurrentStatus.IF2HopperPulseCount / MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.Value) / SLDouble.LiquidVolumeConversionToEnglish;
                    break;
            }
        }

        #endregion

        #endregion
    }
}
