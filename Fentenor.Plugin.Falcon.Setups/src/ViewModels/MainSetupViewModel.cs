/*
 * Runs the main setup screen. It picks which setup page is shown, registers each page's Prism
 * region views the first time that page is opened, and turns dialog-request events into calls on
 * the dialog helpers it inherits. The constructor subscribes to the events, copies the shared
 * brushes, builds the commands and runs UpdateDisplay. It then shows the "Main Setup" tiles with
 * _startUp raised, so ConfigManagerService is not told about that first page. After that,
 * ShowViewCommand and ReturnToMainSetupEvent both pass a page name to ShowHideViews, which
 * registers that page's views once, shows the matching page and collapses the others.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Falcon.Setups.Views;
using Fentenor.Plugin.Infrastructure.Constants;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Falcon.EventManager;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// View model behind the main setup screen. The pages are all part of one view and are switched
    /// by Visibility properties, not by navigation, so every page stays bound to this one instance.
    /// </summary>
    public class MainSetupViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Only true while the constructor shows the first page, so that ShowViewMethod skips
        /// SetActiveView for that call.
        /// </summary>
        private bool _startUp = false;
        private IRegionManager _regionManager;
        /// <summary>
        /// One flag per page group. Each is set after its group's views are registered and is never
        /// reset in this class, so each group registers at most once per instance.
        /// </summary>
        private bool _advancedRegistered = false;
        private bool _applicationRegistered = false;
        private bool _dataRegistered = false;
        private bool _devicesRegistered = false;
        private bool _diagnosticRegistered = false;
        private bool _displayRegistered = false;
        private bool _jobRegistered = false;
        private bool _lightbarRegistered = false;
        private bool _mappingRegistered = false;
        private bool _swathRegistered = false;

        /// <summary>
        /// Page visibilities. Visibility.Visible is the enum's zero value, so until the
        /// constructor's ShowHideViews call every page field reads as Visible.
        /// </summary>
        private Visibility _appInterfaceViewVisibility;
        private Visibility _devicesViewVisibility;
        private Visibility _mappingViewVisibility;
        private Visibility _patternSwathViewVisibility;
        private Visibility _lightbarViewVisibility;
        private Visibility _displayViewVisibility;
        private Visibility _dataViewVisibility;
        private Visibility _diagnosticsVisibility;
        private Visibility _advancedViewVisibility;
        private Visibility _jobsViewVisibility;
        private Visibility _tilesViewVisibility;

        /// <summary>
        /// Copies of the shared GlobalBrushes colours, set once in the constructor and exposed as
        /// bindable properties.
        /// </summary>
        private Brush _globalGreen;
        private Brush _globalBlue;
        private Brush _globalPurple;
        private Brush _globalMauve;
        private Brush _globalOrange;
        private Brush _globalGold;
        private Brush _globalRed;

        /// <summary>
        /// Set to the page name on every ShowHideViews call, so after construction it reads "Main
        /// Setup".
        /// </summary>
        private string _headerTitle = "";
        /// <summary>
        /// Per-page error brushes, recomputed by SetUIErrorVisibility. At present only the
        /// diagnostics brush can be anything but transparent.
        /// </summary>
        private Brush _applicationErrorColor;
        private Brush _devicesErrorColor;
        private Brush _mappingErrorColor;
        private Brush _dataErrorColor;
        private Brush _diagnosticsErrorColor;
        private Brush _patternSwathErrorColor;
        private Brush _displayErrorColor;
        private Brush _lightbarErrorColor;
        private Brush _advancedErrorColor;
        private Brush _jobsErrorColor;
        /// <summary>
        /// Visible or Hidden, set by the firmware check in SetUIControlsVisibility.
        /// </summary>
        private Visibility _shutdownVisibility;

        #region Properties

        //Screen visibility
        public Visibility AppInterfaceViewVisibility { get { return _appInterfaceViewVisibility; } set { SetProperty(ref _appInterfaceViewVisibility, value); } }
        public Visibility DevicesViewVisibility { get { return _devicesViewVisibility; } set { SetProperty(ref _devicesViewVisibility, value); } }
        public Visibility MappingViewVisibility { get { return _mappingViewVisibility; } set { SetProperty(ref _mappingViewVisibility, value); } }
        public Visibility PatternSwathViewVisibility { get { return _patternSwathViewVisibility; } set { SetProperty(ref _patternSwathViewVisibility, value); } }
        public Visibility LightbarViewVisibility { get { return _lightbarViewVisibility; } set { SetProperty(ref _lightbarViewVisibility, value); } }
        public Visibility DisplayViewVisibility { get { return _displayViewVisibility; } set { SetProperty(ref _displayViewVisibility, value); } }
        public Visibility DataViewVisibility { get { return _dataViewVisibility; } set { SetProperty(ref _dataViewVisibility, value); } }
        public Visibility DiagnosticsViewVisibility { get { return _diagnosticsVisibility; } set { SetProperty(ref _diagnosticsVisibility, value); } }
        public Visibility AdvancedViewVisibility { get { return _advancedViewVisibility; } set { SetProperty(ref _advancedViewVisibility, value); } }
        public Visibility JobsViewVisibility { get { return _jobsViewVisibility; } set { SetProperty(ref _jobsViewVisibility, value); } }
        /// <summary>
        /// Backs the tile grid, which is the only panel shown when the page name is "Main Setup".
        /// </summary>
        public Visibility TileViewVisibility { get { return _tilesViewVisibility; } set { SetProperty(ref _tilesViewVisibility, value); } }

        /// <summary>
        /// Brush properties bound by the view. They are only assigned in the constructor.
        /// </summary>
        public Brush GlobalGreen { get { return _globalGreen; } set { SetProperty(ref _globalGreen, value); } }
        public Brush GlobalBlue { get { return _globalBlue; } set { SetProperty(ref _globalBlue, value); } }
        public Brush GlobalPurple { get { return _globalPurple; } set { SetProperty(ref _globalPurple, value); } }
        public Brush GlobalMauve { get { return _globalMauve; } set { SetProperty(ref _globalMauve, value); } }
        public Brush GlobalOrange { get { return _globalOrange; } set { SetProperty(ref _globalOrange, value); } }
        public Brush GlobalGold { get { return _globalGold; } set { SetProperty(ref _globalGold, value); } }
        public Brush GlobalRed { get { return _globalRed; }  set { SetProperty(ref _globalRed, value); } }

        public string HeaderTitle { get { return _headerTitle; } set { SetProperty(ref _headerTitle, value); } }
        /// <summary>
        /// Error highlight brushes, one per setup page tile.
        /// </summary>
        public Brush ApplicationErrorColor { get { return _applicationErrorColor; } set { SetProperty(ref _applicationErrorColor, value); } }
        public Brush DevicesErrorColor { get { return _devicesErrorColor; } set { SetProperty(ref _devicesErrorColor, value); } }
        public Brush MappingErrorColor { get { return _mappingErrorColor; } set { SetProperty(ref _mappingErrorColor, value); } }
        public Brush DataErrorColor { get { return _dataErrorColor; } set { SetProperty(ref _dataErrorColor, value); } }
        public Brush DiagnosticsErrorColor { get { return _diagnosticsErrorColor; } set { SetProperty(ref _diagnosticsErrorColor, value); } }
        public Brush PatternSwathErrorColor { get { return _patternSwathErrorColor; } set { SetProperty(ref _patternSwathErrorColor, value); } }
        public Brush DisplayErrorColor { get { return _displayErrorColor; } set { SetProperty(ref _displayErrorColor, value); } }
        public Brush LightbarErrorColor { get { return _lightbarErrorColor; } set { SetProperty(ref _lightbarErrorColor, value); } }
        public Brush AdvancedErrorColor { get { return _advancedErrorColor; } set { SetProperty(ref _advancedErrorColor, value); } }
        public Brush JobsErrorColor { get { return _jobsErrorColor; } set { SetProperty(ref _jobsErrorColor, value); } }

        /// <summary>
        /// Hidden, rather than Collapsed, keeps the control's layout space when the firmware check
        /// fails.
        /// </summary>
        public Visibility ShutdownVisibility { get { return _shutdownVisibility; } set { SetProperty(ref _shutdownVisibility, value); } }

        #endregion

        /// <summary>
        /// Built in IntializeCommands. All three share SetupsGlobalMethods.CanExecute as their
        /// guard.
        /// </summary>
        public ICommand ShowViewCommand { get; private set; }
        public ICommand ShutDownCommand { get; private set; }
        public ICommand ExitToWindowsCommand { get; private set; }

        /// <summary>
        /// The order matters: the subscriptions and commands exist before the first page is shown,
        /// and the flyout region is handed over last.
        /// </summary>
        public MainSetupViewModel(IRegionManager regionManager)
        {
            _regionManager = regionManager;

            // Each Show*Dialog event carries a payload object that the matching handler casts to
            // its own input-data type. ShowPINVerifyDialog and MainSetupViewUpdateEvent carry no
            // payload.
            EventAggregator.GetEvent<MainSetupViewUpdateEvent>().Subscribe(UpdateDisplay);
            EventAggregator.GetEvent<ReturnToMainSetupEvent>().Subscribe(ReturnToMainSetupMethod);
            EventAggregator.GetEvent<ShowDialog>().Subscribe(ShowDialogMethod);
            EventAggregator.GetEvent<ShowNumericDialog>().Subscribe(ShowNumericDialogMethod);
            EventAggregator.GetEvent<ShowFractionalDialog>().Subscribe(ShowFractionalDialogMethod);
            EventAggregator.GetEvent<ShowMarkDialog>().Subscribe(ShowMarkDialogMethod);
            EventAggregator.GetEvent<ShowStringInputDialog>().Subscribe(ShowStringInputDialogMethod);
            EventAggregator.GetEvent<ShowSelectionDialog>().Subscribe(ShowSelectionDialogMethod);
            EventAggregator.GetEvent<ShowSelectionTabsDialog>().Subscribe(ShowSelectionTabsDialogMethod);
            EventAggregator.GetEvent<ShowListDialog>().Subscribe(ShowListDialogMethod);
            EventAggregator.GetEvent<ShowPINVerifyDialog>().Subscribe(ShowPINVerifyDialogMethod);
            EventAggregator.GetEvent<ShowBigButtonDialog>().Subscribe(ShowBigButtonDialogMethod);

            // Taken from GlobalBrushes once. Later changes to GlobalBrushes are not picked up
            // here.
            GlobalGreen= GlobalBrushes.Green;
            GlobalBlue = GlobalBrushes.Blue;
            GlobalPurple = GlobalBrushes.Purple;
            GlobalMauve = GlobalBrushes.Mauve;
            GlobalOrange = GlobalBrushes.Orange;
            GlobalGold = GlobalBrushes.Gold;
            GlobalRed = GlobalBrushes.Red;

            IntializeCommands();
            // Sets the shutdown visibility and error brushes before any page is shown.
            UpdateDisplay();



            // With _startUp true, ShowViewMethod skips ConfigManagerService.SetActiveView and only
            // runs ShowHideViews. "Main Setup" matches no Register branch, so this call just sets
            // the header and shows the tiles.
            _startUp = true;
            ShowViewMethod("Main Setup");
            _startUp = false;

            // Gives ConfigManagerService the flyout region, looked up by name from
            // RegionManager.Regions.
            ConfigManagerService.Region = RegionManager.Regions[RegionNames.FlyoutRegion];
        }

        /// <summary>
        /// Public entry point that forwards the display name unchanged as the HotKeysRequestEvent
        /// payload. Nothing here checks the name.
        /// </summary>
        public void ExecuteHotKey(string displayName)
        {
            EventAggregator.GetEvent<HotKeysRequestEvent>().Publish(displayName);
        }

        /// <summary>
        /// The PIN event has no payload, so the prompt text is always the translated
        /// MainSetup_Message_EnterPINToAuthorizeCloud string.
        /// </summary>
        private void ShowPINVerifyDialogMethod()
        {
            PINVerifyDialogInputData data = new PINVerifyDialogInputData(TranslationSource.Instance["MainSetup_Message_EnterPINToAuthorizeCloud"]);

            ShowPINVerifyDialog(data);
        }

        private void IntializeCommands()
        {
            // DelegateCommand<string> hands the bound command parameter to ShowViewMethod as the
            // page name, which must be one of the strings ShowHideViews compares against.
            ShowViewCommand = new DelegateCommand<string>(ShowViewMethod, SetupsGlobalMethods.CanExecute);
            ShutDownCommand = new DelegateCommand(ShutdownFalcon, SetupsGlobalMethods.CanExecute);
            ExitToWindowsCommand = new DelegateCommand(ShutdownApplication, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// The payload must be a MessageDialogInputData. Any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private void ShowDialogMethod(object obj)
        {
            MessageDialogInputData data = (MessageDialogInputData)obj;
            // Unlike the shutdown methods below, the dialog type passed here is read from the
            // payload itself.
            ShowMessageDialog(data.MessageDialogType, data, E_FlightMode.Background);
        }

        private void ShowSelectionDialogMethod(object obj)
        {
            DropDownSelectionDialogInputData data = (DropDownSelectionDialogInputData)obj;
            // Every field of the drop-down payload is passed through unchanged, including the
            // optional index, column count and cancel-button flag.
            ShowSelectionDialog(data.InputType, data.Title, data.SelectedValue, data.ItemList, data.OptionalIndex, data.optionalColumnDisplayCount, data.CancelVisible);
        }

        private void ShowSelectionTabsDialogMethod(object obj)
        {
            DropdownSelectionTabsDialogInputData data = (DropdownSelectionTabsDialogInputData)obj;
            // Same pattern as the selection dialog, with a header list added for the tabs.
            ShowSelectionTabDialog(data.InputType, data.Title, data.SelectedValue, data.ItemList, data.HeaderList);
        }

        private void ShowListDialogMethod(object obj)
        {
            ListDialogInputData data = (ListDialogInputData)obj;
            ShowSelectionListDialog(data);
        }

        private void ShowStringInputDialogMethod(object obj)
        {
            StringDialogInputData data = (StringDialogInputData)obj;
            // Passes the Adding flag and lastIndex from the payload along with the payload itself.
            ShowStringInputDialog(data.StringDialogType, data.Adding, data, data.lastIndex);
        }

        private void ShowNumericDialogMethod(object obj)
        {
            NumericDialogInputData data = (NumericDialogInputData)obj;
            // The numeric dialog always gets -1 as its third argument. The payload supplies the
            // dialog type and the data.
            ShowNumericInputDialog(data.NumericDialogType, data, -1);
        }

        private void ShowFractionalDialogMethod(object obj)
        {
            FractionalEncoderDialogInputData data = (FractionalEncoderDialogInputData)obj;
            // Forwards the fractional encoder payload together with its own dialog type.
            ShowFractionalEncoderInputDialog(data.FractionalDialogType, data);
        }

        private void ShowMarkDialogMethod(object obj)
        {
            MarkDialogInputData data = (MarkDialogInputData)obj;
            // The whole payload goes straight to ShowMarkDialog.
            ShowMarkDialog(data);
        }

        /// <summary>
        /// The payload's type picks the layout: two choices (trim) or three (hopper and bank load).
        /// </summary>
        private void ShowBigButtonDialogMethod(object obj)
        {
            // Anything that is not a TwoBigButtonDialogInputData is cast to
            // ThreeBigButtonDialogInputData. A payload of any third type throws at that cast.
            if (obj is TwoBigButtonDialogInputData two)
                ShowTwoBigButtonsDialog(two);
            else
                ShowThreeBigButtonsDialog((ThreeBigButtonDialogInputData)obj);
        }

        /// <summary>
        /// Target of ShowViewCommand. Outside the constructor it first tells ConfigManagerService
        /// which view is active (third argument false), then updates the panels.
        /// </summary>
        private void ShowViewMethod(string parameter)
        {
            //if main atartup page change is false
            if (!_startUp)
            {
                ConfigManagerService.SetActiveView(parameter, true, false);
            }

            ShowHideViews(parameter);
        }

        /// <summary>
        /// Handles ReturnToMainSetupEvent. It differs from ShowViewMethod in passing true as the
        /// third SetActiveView argument and in ignoring _startUp.
        /// </summary>
        private void ReturnToMainSetupMethod(string parameter)
        {          
            ConfigManagerService.SetActiveView(parameter, true, true);
            ShowHideViews(parameter);
        }

        /// <summary>
        /// String.Equals here is ordinal and case-sensitive, so "devices" matches nothing. A null
        /// parameter throws NullReferenceException at the first Equals call.
        /// </summary>
        private void ShowHideViews(string parameter)
        {
            // The page's region views are registered before its panel is made visible, so the
            // registrations exist when the panel is shown. Each Register method returns at once
            // after its first run.
            if (parameter.Equals("Advanced"))
            {
                RegisterAdvancedViews();
            }
            else if(parameter.Equals("Application Interface"))
            {
                RegisterApplicationViews();
            }
            else if (parameter.Equals("Data"))
            {
                RegisterDataViews();
            }
            else if (parameter.Equals("Devices"))
            {
                RegisterDeviceViews();
            }
            else if (parameter.Equals("Diagnostics"))
            {
                RegisterDiagnosticViews();
            }
            else if (parameter.Equals("Display"))
            {
                RegisterDisplayViews();
            }
            else if (parameter.Equals("Jobs"))
            {
                RegisterJobViews();
            }
            else if (parameter.Equals("Lightbar"))
            {
                RegisterLightbarViews();
            }
            else if (parameter.Equals("Mapping"))
            {
                RegisterMappingViews();
            }
            else if (parameter.Equals("Pattern Swath Setup"))
            {
                RegisterSwathViews();
            }

                // Runs for every parameter, matched or not. An unknown name still becomes the
                // header, while every panel, the tiles included, is collapsed.
                HeaderTitle = parameter;
                // Exactly one of these comparisons can be true for a matching name. For "Jobs",
                // only JobsViewVisibility becomes Visible, and the tiles and the other nine pages
                // are collapsed.
                AppInterfaceViewVisibility = (parameter.Equals("Application Interface"))? Visibility.Visible : Visibility.Collapsed;
                DevicesViewVisibility = (parameter.Equals("Devices")) ? Visibility.Visible : Visibility.Collapsed;
                MappingViewVisibility = (parameter.Equals("Mapping")) ? Visibility.Visible : Visibility.Collapsed;
                PatternSwathViewVisibility = (parameter.Equals("Pattern Swath Setup")) ? Visibility.Visible : Visibility.Collapsed;
                LightbarViewVisibility = (parameter.Equals("Lightbar")) ? Visibility.Visible : Visibility.Collapsed;
                DisplayViewVisibility = (parameter.Equals("Display")) ? Visibility.Visible : Visibility.Collapsed;
                DataViewVisibility = (parameter.Equals("Data")) ? Visibility.Visible : Visibility.Collapsed;
                DiagnosticsViewVisibility = (parameter.Equals("Diagnostics")) ? Visibility.Visible : Visibility.Collapsed;
                AdvancedViewVisibility = (parameter.Equals("Advanced")) ? Visibility.Visible : Visibility.Collapsed;
                JobsViewVisibility = (parameter.Equals("Jobs")) ? Visibility.Visible : Visibility.Collapsed;
                // "Main Setup" has no Register branch above. It only switches the tile grid on.
                TileViewVisibility = (parameter.Equals("Main Setup")) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Target of ShutDownCommand. It only asks for confirmation, with OK and Cancel buttons.
        /// </summary>
        private void ShutdownFalcon()
        {
            MessageDialogInputData okData = new MessageDialogInputData(TranslationSource.Instance["MainSetup_Message_Shutdown"],
                                 E_MessageDialogButtons.OkCancel, "", false, false, E_MessageDialogType.Warning);
            // As in ShutdownApplication, the data is built with the Warning type while the call
            // passes ShutdownAircraft.
            ShowMessageDialog(E_MessageDialogType.ShutdownAircraft, okData, E_FlightMode.Background);
        }

        private void ShutdownApplication()
        {
            // This method only asks for confirmation. The data carries the Warning type, while the
            // call passes ConfirmShutdownApplication.
            MessageDialogInputData okData = new MessageDialogInputData(TranslationSource.Instance["MainSetup_Message_ExitToWindows"],
                                 E_MessageDialogButtons.OkCancel, "", false, false, E_MessageDialogType.Warning);
            ShowMessageDialog(E_MessageDialogType.ConfirmShutdownApplication, okData, E_FlightMode.Background);
        }

        /// <summary>
        /// Registers the advanced page's views with their named regions on the first visit. Later
        /// calls return at once because of _advancedRegistered.
        /// </summary>
        private void RegisterAdvancedViews()
        {
            if(_advancedRegistered)
            {
                return;
            }

            // Each string is the name of the region the view type is attached to, so it must match
            // the region name exactly.
            _regionManager.RegisterViewWithRegion("AdvancedRegion", typeof(Advanced));
            _regionManager.RegisterViewWithRegion("SetupProfilesRegion", typeof(SetupProfiles));
            _regionManager.RegisterViewWithRegion("DBMaintenanceRegion", typeof(DBMaintenance));
            _regionManager.RegisterViewWithRegion("AdvancedSettingsRegion", typeof(AdvancedSettings));
            _regionManager.RegisterViewWithRegion("UnlocksRegion", typeof(Unlocks));
            _regionManager.RegisterViewWithRegion("VisibilityRegion", typeof(VisibilityView));
            _regionManager.RegisterViewWithRegion("SoftwareSettingsRegion", typeof(SoftwareSettings));

            _advancedRegistered = true;
        }

        /// <summary>
        /// First-visit registration for the Application Interface page: its container view plus the
        /// flow-control, dispersal, hopper and profile sub-views.
        /// </summary>
        private void RegisterApplicationViews()
        {
            if (_applicationRegistered)
            {
                return;
            }

            _regionManager.RegisterViewWithRegion("AppInterfaceRegion", typeof(ApplicationInterface));
            _regionManager.RegisterViewWithRegion("FlowControlDryGateRegion", typeof(FlowControlDryGate));
            _regionManager.RegisterViewWithRegion("FlowControlDryMeteredRegion", typeof(FlowControlDryMetered));
            _regionManager.RegisterViewWithRegion("FlowControlLiquidRegion", typeof(FlowControlLiquid));
            _regionManager.RegisterViewWithRegion("FlowControlLiquidDualRegion", typeof(FlowControlLiquidDual));
            _regionManager.RegisterViewWithRegion("FlowControlNoneRegion", typeof(FlowControlNone));
            _regionManager.RegisterViewWithRegion("BoomDispersalRegion", typeof(BoomDispersal));
            _regionManager.RegisterViewWithRegion("HopperRegion", typeof(Hopper));
            _regionManager.RegisterViewWithRegion("GateDispersalRegion", typeof(GateDispersal));
            _regionManager.RegisterViewWithRegion("MeteredDispersalRegion", typeof(MeteredDispersal));
            _regionManager.RegisterViewWithRegion("SingleProfileSettingsRegion", typeof(SingleProfileSettings));

            // Set only after every registration line has run, so an exception part-way leaves the
            // flag false.
            _applicationRegistered = true;
        }

        /// <summary>
        /// First-visit registration for the Data page's views.
        /// </summary>
        private void RegisterDataViews()
        {
            if (_dataRegistered)
            {
                return;
            }

            _regionManager.RegisterViewWithRegion("DataRegion", typeof(Data));
            _regionManager.RegisterViewWithRegion("FentenorCloud", typeof(Cloud));
            _regionManager.RegisterViewWithRegion("AdvancedLogExport", typeof(LogExport));
            _regionManager.RegisterViewWithRegion("LogExport", typeof(CombineLog));
            _regionManager.RegisterViewWithRegion("XData", typeof(XData));

            _dataRegistered = true;
        }

        /// <summary>
        /// First-visit registration for the Devices page. Input and Output are qualified with
        /// Views. to name the view types in that namespace.
        /// </summary>
        private void RegisterDeviceViews()
        {
            if (_devicesRegistered)
            {
                return;
            }

            _regionManager.RegisterViewWithRegion("DevicesRegion", typeof(Devices));
            _regionManager.RegisterViewWithRegion("BoomsRegion", typeof(BoomControls));
            _regionManager.RegisterViewWithRegion("LiquidAccessoriesRegion", typeof(LiquidAccessories));
            _regionManager.RegisterViewWithRegion("LiquidAdvancedRegion", typeof(LiquidAdvanced));
            _regionManager.RegisterViewWithRegion("AgLaserRegion", typeof(AgLaser));
            _regionManager.RegisterViewWithRegion("LiquidControllerRegion", typeof(LiquidController));
            _regionManager.RegisterViewWithRegion("Falcon Advanced", typeof(FalconDeviceAdvanced));
            _regionManager.RegisterViewWithRegion("AircraftSetupregion", typeof(AircraftSetup));
            _regionManager.RegisterViewWithRegion("GateSetupRegion", typeof(InitialGateSetup));
            _regionManager.RegisterViewWithRegion("MeterateSetupRegion", typeof(MeterateSetup));
            _regionManager.RegisterViewWithRegion("SpreaderSetupRegion", typeof(SpreaderSetup));
            _regionManager.RegisterViewWithRegion("InputRegion", typeof(Views.Input));
            _regionManager.RegisterViewWithRegion("OutputRegion", typeof(Views.Output));
            _regionManager.RegisterViewWithRegion("AIMMSRegion", typeof(AIMMS));

            _devicesRegistered = true;
        }

        /// <summary>
        /// First-visit registration for the Diagnostics page and its per-subsystem sub-views.
        /// </summary>
        private void RegisterDiagnosticViews()
        {
            if (_diagnosticRegistered)
            {
                return;
            }

            _regionManager.RegisterViewWithRegion("DiagnosticsRegion", typeof(Diagnostics));
            _regionManager.RegisterViewWithRegion("CPUDianosticsRegion", typeof(DiagnosticCPU));
            _regionManager.RegisterViewWithRegion("CommunicationsDianosticsRegion", typeof(DiagnosticCommunications));
            _regionManager.RegisterViewWithRegion("CloudDiagnosticsRegion", typeof(DiagnosticsCloud));
            _regionManager.RegisterViewWithRegion("GPSDianosticsRegion", typeof(DiagnosticGPS));
            _regionManager.RegisterViewWithRegion("ADSBDianosticsRegion", typeof(DiagnosticADSB));
            _regionManager.RegisterViewWithRegion("VersionsDiagnosticsRegion", typeof(DiagnosticVersions));
            _regionManager.RegisterViewWithRegion("SoftwareDiagnosticsRegion", typeof(DiagnosticSoftware));
            _regionManager.RegisterViewWithRegion("FlowControlDiagnosticsRegion", typeof(DiagnosticsFlowController));
            _regionManager.RegisterViewWithRegion("LightBarDiagnosticsRegion", typeof(DiagnosticsLightbar));
            _regionManager.RegisterViewWithRegion("IODiagnosticsRegion", typeof(DiagnosticsIOTest));
            _regionManager.RegisterViewWithRegion("DisplayDianosticsRegion", typeof(DiagnosticDisplay));

            _diagnosticRegistered = true;
        }

        /// <summary>
        /// First-visit registration for the Display page's views.
        /// </summary>
        private void RegisterDisplayViews()
        {
            if (_displayRegistered)
            {
                return;
            }

            _regionManager.RegisterViewWithRegion("DisplayRegion", typeof(Display));
            _regionManager.RegisterViewWithRegion("UnitsRegion", typeof(UnitsDisplay));
            _regionManager.RegisterViewWithRegion("LanguageRegion", typeof(Language));
            _regionManager.RegisterViewWithRegion("ScreenControlRegion", typeof(ScreenControl));
            _regionManager.RegisterViewWithRegion("ScreenDisplaysRegion", typeof(ScreenDisplays));
            _regionManager.RegisterViewWithRegion("HotKeysRegion", typeof(HotKeys));

            _displayRegistered = true;
        }

        /// <summary>
        /// First-visit registration for the Jobs page's views.
        /// </summary>
        private void RegisterJobViews()
        {
            if (_jobRegistered)
            {
                return;
            }

            _regionManager.RegisterViewWithRegion("JobsRegion", typeof(Jobs));
            _regionManager.RegisterViewWithRegion("JobSelectionRegion", typeof(JobLogSelection));
            _regionManager.RegisterViewWithRegion("PolygonSelectionRegion", typeof(PolygonSelection));

            _jobRegistered = true;
        }

        /// <summary>
        /// First-visit registration for the Lightbar page's views.
        /// </summary>
        private void RegisterLightbarViews()
        {
            if (_lightbarRegistered)
            {
                return;
            }

            _regionManager.RegisterViewWithRegion("LightBarRegion", typeof(Lightbar));
            _regionManager.RegisterViewWithRegion("LightBarDisplayRegion", typeof(LightbarDisplays));
            _regionManager.RegisterViewWithRegion("LightBarSetupRegion", typeof(LightbarSetup));

            _lightbarRegistered = true;
        }

        /// <summary>
        /// First-visit registration for the Mapping page's views.
        /// </summary>
        private void RegisterMappingViews()
        {
            if (_mappingRegistered)
            {
                return;
            }

            _regionManager.RegisterViewWithRegion("MappingRegion", typeof(Mapping));
            _regionManager.RegisterViewWithRegion("MapSetupRegion", typeof(MappingMapSetup));
            _regionManager.RegisterViewWithRegion("GPSIMUSetupRegion", typeof(MappingGPSSetup));
            _regionManager.RegisterViewWithRegion("MapWaypointsRegion", typeof(MappingPins));
            _regionManager.RegisterViewWithRegion("MapGuidanceModeRegion", typeof(MappingGuidanceMode));
            _regionManager.RegisterViewWithRegion("ADSBSetupRegion", typeof(MappingADSBControl));

            _mappingRegistered = true;
        }

        /// <summary>
        /// First-visit registration for the Pattern Swath Setup page's views.
        /// </summary>
        private void RegisterSwathViews()
        {
            if (_swathRegistered)
            {
                return;
            }

            _regionManager.RegisterViewWithRegion("PatternSwathRegion", typeof(PatternSwath));
            _regionManager.RegisterViewWithRegion("PatternRegion", typeof(PatternView));
            _regionManager.RegisterViewWithRegion("SwathRegion", typeof(Swath));

            _swathRegistered = true;
        }

        /// <summary>
        /// Runs once from the constructor and again on every MainSetupViewUpdateEvent. It
        /// recomputes the shutdown visibility and then all the error brushes.
        /// </summary>
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();
            SetUIErrorVisibility();
        }

        private void SetUIControlsVisibility()
        {
            // Compares the running firmware version with the first entry of VersionInfoList and
            // assumes that list has at least one entry. A result of zero or more shows the button,
            // so equal versions give 0 and the button is Visible.
            if(MainControlService.CurrentStatus.FalconuPStatus.FirmwareVersionInfo.Compare(MainControlService.VersionData.Falcon_uPFirmware.VersionInfoList[0]) >= 0)
            {
                ShutdownVisibility = Visibility.Visible;
            }
            else
            {
                // A lower running version gives a negative result, which hides the button but
                // keeps its space in the layout.
                ShutdownVisibility = Visibility.Hidden;
            }
            
        }

        /// <summary>
        /// Resets every page's error brush on each call, so no highlight carries over from an
        /// earlier update.
        /// </summary>
        private void SetUIErrorVisibility()
        {
            ApplicationErrorColor = Brushes.Transparent;
            DevicesErrorColor = Brushes.Transparent;
            MappingErrorColor = Brushes.Transparent;
            DataErrorColor = Brushes.Transparent;
            // The only brush computed from live state. MainSetupDiagnosticsSummary is turned into
            // a brush by GlobalBrushes.ConvertErrorToGlobalBrush.
            DiagnosticsErrorColor = GlobalBrushes.ConvertErrorToGlobalBrush(MainControlService.Errors.MainSetupDiagnosticsSummary);
            PatternSwathErrorColor = Brushes.Transparent;
            DisplayErrorColor = Brushes.Transparent;
            LightbarErrorColor = Brushes.Transparent;
            AdvancedErrorColor = Brushes.Transparent;
            JobsErrorColor = Brushes.Transparent;
        }
    }
}
