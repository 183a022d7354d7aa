#region Using Directives

using Prism.Commands;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

#endregion Using Directives

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
	/// <summary>
	/// Setup view model for the relay and signal outputs and their tests. The per-output active
	/// flags record whether this instance has driven an output to its test state. They start false
	/// and live only in this instance, while the testing flags and test states live in the shared
	/// status.
	/// </summary>
	public class OutputViewModel : CustomViewModelBase
	{
		#region Private Fields

		/// <summary>
		/// Each flag is flipped only by its state method, and the matching test method flips it
		/// back when that test ends while the flag is still set.
		/// </summary>
		private bool AutoDispersalActive;
		private bool BoomValve1ActuateActive;
		private bool BoomValve2ActuateActive;
		private bool BoomValve3ActuateActive;
		private bool BoomValve4ActuateActive;
		private bool SmallRelayActive;
		private bool IOOutput1Active;
		private bool COMOutput1Active;
		private bool COMIO1OutActive;

		private string _startStopAutoDispersalText;
		private string _autoDispersalText;
		private Visibility _autoDispersalVisibility;
		private string _startStopSmallRelayText;
		private string _startStopIOOutput1Text;
		private string _startStopCOMOutput1Text;
		private string _startStopCOMIO1OutText;
		private string _SmallRelayText;
		private string _IOOutput1Text;
		private string _cOMOutput1Text;
		private string _COMIO1OutText;
		private Visibility _SmallRelayVisibility;
		private Visibility _IOOutput1Visibility;
		private Visibility _cOMOutput1Visibility;
		private Visibility _cOMIO1OutVisibility;

		private string _AutoDispersalStateText;
		private string _SmallRelayStateText;
		private string _IOOutput1StateText;
		private string _COMOutput1StateText;
		private string _COMIO1OutStateText;

		private string _boomActuateText;
		private string _startStopBoomActuateText;
		private string _boomActuate1Text;
		private string _boomActuate2Text;
		private string _boomActuate3Text;
		private string _boomActuate4Text;

		private bool _boomActuationEnabled;
		private bool _autoDispersalEnabled;
		private bool _smallRelayEnabled;
		private bool _IOOutput1Enabled;
		private bool _cOMOutput1Enabled;
		private bool _COMIO1OutEnabled;

		/// <summary>
		/// These initial values are overwritten by the UpdateDisplay call in the constructor.
		/// </summary>
		private bool _menuButtonsEnabled = true;
		private bool _autoDispersalTestButtonEnabled = true;
		private bool _smallRelayTestButtonEnabled = true;
		private bool _IOOutput1TestButtonEnabled = true;
		private bool _COMOutput1TestButtonEnabled = true;
		private bool _COMIO1OutTestButtonEnabled = true;

		private Visibility _boomActuateVisibility;

		private bool _boomActuateTestButtonEnabled;

		#endregion Private Fields

		#region Public Constructors

		/// <summary>
		/// UpdateDisplay runs last so that every property is set, and every none test state gets
		/// its default, before the view reads them.
		/// </summary>
		public OutputViewModel() : base()
		{
			// Subscribe to events.
			EventAggregator.GetEvent<DevicesOutputViewUpdateEvent>().Subscribe(UpdateDisplay);
			EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Subscribe(ReceiveMenuEnabledEvent);

			// Initialize Commands
			IntializeCommands();

			// Update the display with the latest Info.
			UpdateDisplay();
		}

		#endregion Public Constructors

		#region Public Properties

		public ICommand AutoDispersalCommand { get; private set; }

		public ICommand AutoDispersalStateCommand { get; private set; }

		public string StartStopAutoDispersalText
		{
			get { return _startStopAutoDispersalText; }
			set { SetProperty(ref _startStopAutoDispersalText, value); }
		}

		public string AutoDispersalText
		{
			get { return _autoDispersalText; }
			set { SetProperty(ref _autoDispersalText, value); }
		}

		public Visibility AutoDispersalVisibility
		{
			get { return _autoDispersalVisibility; }
			set { SetProperty(ref _autoDispersalVisibility, value); }
		}

		public string StartStopSmallRelayText
		{
			get { return _startStopSmallRelayText; }
			set { SetProperty(ref _startStopSmallRelayText, value); }
		}

		public string StartStopIOOutput1Text
		{
			get { return _startStopIOOutput1Text; }
			set { SetProperty(ref _startStopIOOutput1Text, value); }
		}

		public string StartStopCOMOutput1Text
		{
			get { return _startStopCOMOutput1Text; }
			set { SetProperty(ref _startStopCOMOutput1Text, value); }
		}

		public string StartStopCOMIO1OutText
		{
			get { return _startStopCOMIO1OutText; }
			set { SetProperty(ref _startStopCOMIO1OutText, value); }
		}

		public string SmallRelayText
		{
			get { return _SmallRelayText; }
			set { SetProperty(ref _SmallRelayText, value); }
		}

		public string IOOutput1Text
		{
			get { return _IOOutput1Text; }
			set { SetProperty(ref _IOOutput1Text, value); }
		}

		public string COMOutput1Text
		{
			get { return _cOMOutput1Text; }
			set { SetProperty(ref _cOMOutput1Text, value); }
		}

		public string COMIO1OutText
		{
			get { return _COMIO1OutText; }
			set { SetProperty(ref _COMIO1OutText, value); }
		}

		public Visibility SmallRelayVisibility
		{
			get { return _SmallRelayVisibility; }
			set { SetProperty(ref _SmallRelayVisibility, value); }
		}

		public Visibility IOOutput1Visibility
		{
			get { return _IOOutput1Visibility; }
			set { SetProperty(ref _IOOutput1Visibility, value); }
		}

		public Visibility COMOutput1Visibility
		{
			get { return _cOMOutput1Visibility; }
			set { SetProperty(ref _cOMOutput1Visibility, value); }
		}

		public Visibility COMIO1OutVisibility
		{
			get { return _cOMIO1OutVisibility; }
			set { SetProperty(ref _cOMIO1OutVisibility, value); }
		}

		public bool MenuButtonsEnabled
		{
			get { return _menuButtonsEnabled; }
			set { SetProperty(ref _menuButtonsEnabled, value); }
		}

		public bool AutoDispersalTestButtonEnabled
		{
			get { return _autoDispersalTestButtonEnabled; }
			set { SetProperty(ref _autoDispersalTestButtonEnabled, value); }
		}

		public bool SmallRelayTestButtonEnabled
		{
			get { return _smallRelayTestButtonEnabled; }
			set { SetProperty(ref _smallRelayTestButtonEnabled, value); }
		}

		public bool IOOutput1TestButtonEnabled
		{
			get { return _IOOutput1TestButtonEnabled; }
			set { SetProperty(ref _IOOutput1TestButtonEnabled, value); }
		}

		public bool COMOutput1TestButtonEnabled
		{
			get { return _COMOutput1TestButtonEnabled; }
			set { SetProperty(ref _COMOutput1TestButtonEnabled, value); }
		}

		public bool COMIO1OutTestButtonEnabled
		{
			get { return _COMIO1OutTestButtonEnabled; }
			set { SetProperty(ref _COMIO1OutTestButtonEnabled, value); }
		}

		public string AutoDispersalStateText
		{
			get { return _AutoDispersalStateText; }
			set { SetProperty(ref _AutoDispersalStateText, value); }
		}

		public string SmallRelayStateText
		{
			get { return _SmallRelayStateText; }
			set { SetProperty(ref _SmallRelayStateText, value); }
		}

		public string IOOutput1StateText
		{
			get { return _IOOutput1StateText; }
			set { SetProperty(ref _IOOutput1StateText, value); }
		}

		public string COMOutput1StateText
		{
			get { return _COMOutput1StateText; }
			set { SetProperty(ref _COMOutput1StateText, value); }
		}

		public string COMIO1OutStateText
		{
			get { return _COMIO1OutStateText; }
			set { SetProperty(ref _COMIO1OutStateText, value); }
		}

		public string BoomActuateText
		{
			get { return _boomActuateText; }
			set { SetProperty(ref _boomActuateText, value); }
		}

		public string StartStopBoomActuateText
		{
			get { return _startStopBoomActuateText; }
			set { SetProperty(ref _startStopBoomActuateText, value); }
		}

		public string BoomActuate1Text
		{
			get { return _boomActuate1Text; }
			set { SetProperty(ref _boomActuate1Text, value); }
		}

		public ICommand StartStopBoomActuateCommand { get; private set; }

		public string BoomActuate2Text
		{
			get { return _boomActuate2Text; }
			set { SetProperty(ref _boomActuate2Text, value); }
		}

		public string BoomActuate3Text
		{
			get { return _boomActuate3Text; }
			set { SetProperty(ref _boomActuate3Text, value); }
		}

		public string BoomActuate4Text
		{
			get { return _boomActuate4Text; }
			set { SetProperty(ref _boomActuate4Text, value); }
		}

		public ICommand BoomActuate1StateCommand { get; private set; }

		public ICommand BoomActuate2StateCommand { get; private set; }

		public ICommand BoomActuate3StateCommand { get; private set; }

		public ICommand BoomActuate4StateCommand { get; private set; }

		public ICommand SmallRelayCommand { get; private set; }

		public ICommand SmallRelayStateCommand { get; private set; }

		public bool BoomActuationEnabled
		{
			get { return _boomActuationEnabled; }
			set { SetProperty(ref _boomActuationEnabled, value); }
		}

		public bool AutoDispersalEnabled
		{
			get { return _autoDispersalEnabled; }
			set { SetProperty(ref _autoDispersalEnabled, value); }
		}

		public bool SmallRelayEnabled
		{
			get { return _smallRelayEnabled; }
			set { SetProperty(ref _smallRelayEnabled, value); }
		}

		public bool IOOutput1Enabled
		{
			get { return _IOOutput1Enabled; }
			set { SetProperty(ref _IOOutput1Enabled, value); }
		}

		public bool COMOutput1Enabled
		{
			get { return _cOMOutput1Enabled; }
			set { SetProperty(ref _cOMOutput1Enabled, value); }
		}

		public bool COMIO1OutEnabled
		{
			get { return _COMIO1OutEnabled; }
			set { SetProperty(ref _COMIO1OutEnabled, value); }
		}

		public ICommand StartStopAutoDispersalCommand { get; private set; }

		public ICommand StartStopSmallRelayCommand { get; private set; }

		public ICommand IOOutput1Command { get; private set; }

		public ICommand IOOutput1StateCommand { get; private set; }

		public ICommand StartStopIOOutput1Command { get; private set; }

		public ICommand COMOutput1Command { get; private set; }

		public ICommand COMOutput1StateCommand { get; private set; }

		public ICommand StartStopCOMOutput1Command { get; private set; }

		public ICommand COMIO1OutCommand { get; private set; }

		public ICommand COMIO1OutStateCommand { get; private set; }

		public ICommand StartStopCOMIO1OutCommand { get; private set; }

		public Visibility BoomActuateVisibility
		{
			get { return _boomActuateVisibility; }
			set { SetProperty(ref _boomActuateVisibility, value); }
		}

		public bool BoomActuateTestButtonEnabled
		{
			get { return _boomActuateTestButtonEnabled; }
			set { SetProperty(ref _boomActuateTestButtonEnabled, value); }
		}

		#endregion Public Properties

		#region Private Methods

		private void IntializeCommands()
		{
			AutoDispersalCommand = new DelegateCommand(AutoDispersalMethod, SetupsGlobalMethods.CanExecute);
			StartStopAutoDispersalCommand = new DelegateCommand(AutoDispersalTestMethod, SetupsGlobalMethods.CanExecute);
			AutoDispersalStateCommand = new DelegateCommand(AutoDispersalStateMethod, SetupsGlobalMethods.CanExecute);
			StartStopBoomActuateCommand = new DelegateCommand(StartStopBoomActuateMethod, SetupsGlobalMethods.CanExecute);
			BoomActuate1StateCommand = new DelegateCommand(BoomValve1ActuateStateMethod, SetupsGlobalMethods.CanExecute);
			BoomActuate2StateCommand = new DelegateCommand(BoomValve2ActuateStateMethod, SetupsGlobalMethods.CanExecute);
			BoomActuate3StateCommand = new DelegateCommand(BoomValve3ActuateStateMethod, SetupsGlobalMethods.CanExecute);
			BoomActuate4StateCommand = new DelegateCommand(BoomValve4ActuateStateMethod, SetupsGlobalMethods.CanExecute);
			SmallRelayCommand = new DelegateCommand(SmallRelayMethod, SetupsGlobalMethods.CanExecute);
			StartStopSmallRelayCommand = new DelegateCommand(SmallRelayTestMethod, SetupsGlobalMethods.CanExecute);
			SmallRelayStateCommand = new DelegateCommand(SmallRelayStateMethod, SetupsGlobalMethods.CanExecute);
			IOOutput1Command = new DelegateCommand(IOOutput1Method, SetupsGlobalMethods.CanExecute);
			StartStopIOOutput1Command = new DelegateCommand(IOOutput1TestMethod, SetupsGlobalMethods.CanExecute);
			IOOutput1StateCommand = new DelegateCommand(IOOutput1StateMethod, SetupsGlobalMethods.CanExecute);
			COMOutput1Command = new DelegateCommand(COMOutput1Method, SetupsGlobalMethods.CanExecute);
			StartStopCOMOutput1Command = new DelegateCommand(COMOutput1TestMethod, SetupsGlobalMethods.CanExecute);
			COMOutput1StateCommand = new DelegateCommand(COMOutput1StateMethod, SetupsGlobalMethods.CanExecute);
			COMIO1OutCommand = new DelegateCommand(COMIO1OutMethod, SetupsGlobalMethods.CanExecute);
			StartStopCOMIO1OutCommand = new DelegateCommand(COMIO1OutTestMethod, SetupsGlobalMethods.CanExecute);
			COMIO1OutStateCommand = new DelegateCommand(COMIO1OutStateMethod, SetupsGlobalMethods.CanExecute);
		}

		/// <summary>
		/// Toggles the shared boom valve actuation test. Turning the test off returns every valve
		/// that is still active to its inactive state, one toggle and one relay output request per
		/// valve, so no valve stays stopped after the test ends. Turning the test on leaves all
		/// valve states as they are.
		/// </summary>
		private void StartStopBoomActuateMethod()
		{
			//Toggle Test State
			MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting = !MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting;
			// The testing flag is flipped before this request and before the checks below. The
			// checks therefore see the new value and run only when this call ended the test.
			MainControlService.CurrentStatus.DoActions.BoomValveTest.SetActionNeeded();
			if (!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && BoomValve1ActuateActive)
			{
				BoomValve1ActuateStateMethod();
			}
			if (!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && BoomValve2ActuateActive)
			{
				BoomValve2ActuateStateMethod();
			}
			if (!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && BoomValve3ActuateActive)
			{
				BoomValve3ActuateStateMethod();
			}
			if (!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && BoomValve4ActuateActive)
			{
				BoomValve4ActuateStateMethod();
			}
		}

		/// <summary>
		/// Drives boom valve 1 between flowing and stopped for the actuation test. Here active
		/// means stopped. With an open or close circuit setting, the active state is the relay
		/// state opposite to the setting, and the inactive state equals it. Example with setting
		/// open: the first press writes closed and the label reads not flowing, and the second
		/// press writes open again. With setting close, active writes open and inactive writes
		/// closed.
		/// </summary>
		private void BoomValve1ActuateStateMethod()
		{
			// The flag is flipped before the state is computed, so the branches below read the new
			// value. StartStopBoomActuateMethod relies on this to bring a valve left active back
			// to its inactive state.
			BoomValve1ActuateActive = !BoomValve1ActuateActive;
			// With no circuit setting the relay is driven directly: closed while active, open
			// while inactive. The inactive value matches the default that UpdateDisplay writes
			// when this state is none.
			if (MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() != E_FalconBoomValveCircuitSetting.none)
			{
				//If actuation is flow close before, set the relay states flipped
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve1ActuateTestState = BoomValve1ActuateActive ? 
					(MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.open ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open) :
					(MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.close ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open);
			}
			else //We are a Relay on/off falcon or simple no falcon control of Booms
			{
				//If using relay to actuate boom valves just set the relay
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve1ActuateTestState = BoomValve1ActuateActive ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open;
			}
			// The relay output action is requested on every toggle, whether or not the written
			// state changed.
			MainControlService.CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
		}

		/// <summary>
		/// Same rule as BoomValve1ActuateStateMethod, applied to valve 2.
		/// </summary>
		private void BoomValve2ActuateStateMethod()
		{
			BoomValve2ActuateActive = !BoomValve2ActuateActive;

			if (MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() != E_FalconBoomValveCircuitSetting.none)
			{
				//If actuation is flow close before, set the relay states flipped
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve2ActuateTestState = BoomValve2ActuateActive ?
					(MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.open ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open) :
					(MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.close ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open);
			}
			else //We are a Relay on/off falcon or simple no falcon control of Booms
			{
				//If using relay to actuate boom valves just set the relay
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve2ActuateTestState = BoomValve2ActuateActive ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open;
			}
			MainControlService.CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
		}

		/// <summary>
		/// Same rule as BoomValve1ActuateStateMethod, applied to valve 3.
		/// </summary>
		private void BoomValve3ActuateStateMethod()
		{
			BoomValve3ActuateActive = !BoomValve3ActuateActive;

			if (MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() != E_FalconBoomValveCircuitSetting.none)
			{
				//If actuation is flow close before, set the relay states flipped
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve3ActuateTestState = BoomValve3ActuateActive ?
					(MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.open ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open) :
					(MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.close ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open);
			}
			else //We are a Relay on/off falcon or simple no falcon control of Booms
			{
				//If using relay to actuate boom valves just set the relay
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve3ActuateTestState = BoomValve3ActuateActive ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open;
			}
			MainControlService.CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
		}

		/// <summary>
		/// Same rule as BoomValve1ActuateStateMethod, applied to valve 4.
		/// </summary>
		private void BoomValve4ActuateStateMethod()
		{
			BoomValve4ActuateActive = !BoomValve4ActuateActive;

			if (MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() != E_FalconBoomValveCircuitSetting.none)
			{
				//If actuation is flow close before, set the relay states flipped
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve4ActuateTestState = BoomValve4ActuateActive ?
					(MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.open ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open) :
					(MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.close ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open);
			}
			else //We are a Relay on/off falcon or simple no falcon control of Booms
			{
				//If using relay to actuate boom valves just set the relay
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve4ActuateTestState = BoomValve4ActuateActive ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open;
			}
			MainControlService.CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
		}

		/// <summary>
		/// Rebuilds every text, visibility and enable flag from the shared status and the device
		/// models. It also fills in a default test state for any output whose state is still none.
		/// It runs on construction and on either subscribed event. No command in this class calls
		/// it, so labels such as the state texts change only after one of those events.
		/// </summary>
		private void UpdateDisplay()
		{
			// Make sure the menu buttons are enabled if not testing anything
			MenuButtonsEnabled = !MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting &&
				!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting &&
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting &&
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing &&
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing &&
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting;

			#region Auto Dispersal

			// A none test state is replaced by the not-flowing state, which is the opposite of the
			// flowing condition: condition open gives closed, and any other condition gives open.
			// This matches what AutoDispersalStateMethod writes while AutoDispersalActive is
			// false, and that flag is false when the view model is created.
			if (MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalOutputTestState == E_RelayOutputCircuitState.none)
			{
				MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalOutputTestState = MainControlService.DevicesOutputModel.AutoDispersalFlowingCondition == E_RelayOutputCircuitState.open ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open;
			}

			// Any flowing condition other than closed, none included, is labelled as flowing on
			// open.
			AutoDispersalText = MainControlService.DevicesOutputModel.AutoDispersalFlowingCondition == E_RelayOutputCircuitState.closed ? TranslationSource.Instance["Global_Text_AutoDispersal"] + ": " + TranslationSource.Instance["Output_Text_RelayFlowClose"] : TranslationSource.Instance["Global_Text_AutoDispersal"] + ": " + TranslationSource.Instance["Output_Text_RelayFlowOpen"];

			StartStopAutoDispersalText = MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting ?
				string.Format(TranslationSource.Instance["Output_Text_OutputTestStop"], TranslationSource.Instance["Global_Text_AutoDispersal"]) :
				string.Format(TranslationSource.Instance["Output_Text_OutputTestStart"], TranslationSource.Instance["Global_Text_AutoDispersal"]);

			AutoDispersalStateText = AutoDispersalActive ? TranslationSource.Instance["Output_Text_Flowing"] : TranslationSource.Instance["Output_Text_NotFlowing"];

			AutoDispersalVisibility = MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked() ? Visibility.Visible : Visibility.Collapsed;
			// True only while the auto dispersal test itself runs and no other test does. With no
			// test running it is false, so anything bound to it is usable only during this
			// output's own test.
			AutoDispersalTestButtonEnabled = MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Already enabled, so we can disable
				!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting; //Not taken by this other test, so cant disable

			// Leaves out the auto dispersal test's own flag so that a running test can still be
			// stopped. Any other running test makes it false. Together with the matching flags of
			// the other outputs, starting one test disables the controls of all the others.
			AutoDispersalEnabled = !MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting; //Not taken by this other test, so cant disable

			#endregion Auto Dispersal

			#region Boom Actuation
			// Default boom states equal the inactive (flowing) state of the valve state methods:
			// closed for setting close, open for setting open or none. Example: setting close with
			// a state of none gives closed.
			if (MainControlService.CurrentStatus.FalconuPStatus.BoomValve1ActuateTestState == E_RelayOutputCircuitState.none)
			{
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve1ActuateTestState = MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.close ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open;
			}
			if (MainControlService.CurrentStatus.FalconuPStatus.BoomValve2ActuateTestState == E_RelayOutputCircuitState.none)
			{
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve2ActuateTestState = MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.close ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open;
			}
			if (MainControlService.CurrentStatus.FalconuPStatus.BoomValve3ActuateTestState == E_RelayOutputCircuitState.none)
			{
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve3ActuateTestState = MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.close ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open;
			}
			if (MainControlService.CurrentStatus.FalconuPStatus.BoomValve4ActuateTestState == E_RelayOutputCircuitState.none)
			{
				MainControlService.CurrentStatus.FalconuPStatus.BoomValve4ActuateTestState = MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.close ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open;
			}

			// The switch has no default branch. A setting outside these three leaves
			// BoomActuateText at its previous value, which is null before the first match.
			switch (MainControlService.DevicesBoomsModel.ActiveBoomCircuitSetting())
			{
				case E_FalconBoomValveCircuitSetting.close:
					BoomActuateText = TranslationSource.Instance["Dialog_Title_BoomValves"] + ": " + TranslationSource.Instance["Output_Text_RelayFlowClose"];
					break;

				case E_FalconBoomValveCircuitSetting.open:
					BoomActuateText = TranslationSource.Instance["Dialog_Title_BoomValves"] + ": " + TranslationSource.Instance["Output_Text_RelayFlowOpen"];
					break;

				case E_FalconBoomValveCircuitSetting.none:
					BoomActuateText = TranslationSource.Instance["Dialog_Title_BoomValves"] + ": " + TranslationSource.Instance["Output_Text_NoFalconControl"];
					break;
			}

			StartStopBoomActuateText = MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting ?
				string.Format(TranslationSource.Instance["Output_Text_ActuateTestStop"], TranslationSource.Instance["Output_Text_BoomValve"]) :
				string.Format(TranslationSource.Instance["Output_Text_ActuateTestStart"], TranslationSource.Instance["Output_Text_BoomValve"]);

			// For boom valves an active flag means the valve is stopped, so it reads not flowing
			// and an inactive flag reads flowing. This is the reverse of auto dispersal, where
			// active reads flowing.
			BoomActuate1Text = BoomValve1ActuateActive ? TranslationSource.Instance["DiagIO_Box_Valve1"] + " " + TranslationSource.Instance["Output_Text_NotFlowing"] : TranslationSource.Instance["DiagIO_Box_Valve1"] + " " + TranslationSource.Instance["Output_Text_Flowing"];
			BoomActuate2Text = BoomValve2ActuateActive ? TranslationSource.Instance["DiagIO_Box_Valve2"] + " " + TranslationSource.Instance["Output_Text_NotFlowing"] : TranslationSource.Instance["DiagIO_Box_Valve2"] + " " + TranslationSource.Instance["Output_Text_Flowing"];
			BoomActuate3Text = BoomValve3ActuateActive ? TranslationSource.Instance["DiagIO_Box_Valve3"] + " " + TranslationSource.Instance["Output_Text_NotFlowing"] : TranslationSource.Instance["DiagIO_Box_Valve3"] + " " + TranslationSource.Instance["Output_Text_Flowing"];
			BoomActuate4Text = BoomValve4ActuateActive ? TranslationSource.Instance["DiagIO_Box_Valve4"] + " " + TranslationSource.Instance["Output_Text_NotFlowing"] : TranslationSource.Instance["DiagIO_Box_Valve4"] + " " + TranslationSource.Instance["Output_Text_Flowing"];

			BoomActuateVisibility = MainControlService.AdvancedUnlocksModel.PartialBoomControl ? Visibility.Visible : Visibility.Collapsed;

			// Same rule as AutoDispersalTestButtonEnabled, for the shared boom actuation test.
			BoomActuateTestButtonEnabled = MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Already enabled, so we can disable
				!MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting; //Not taken by this other test, so cant disable

			// Same rule as AutoDispersalEnabled: the boom test's own flag is left out so the test
			// can be stopped.
			BoomActuationEnabled = !MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting; //Not taken by this other test, so cant disable

			#endregion Boom Actuation

			#region Small Relay Outputs
			// Same default rule as auto dispersal: the opposite of the actuation condition, which
			// is the not-actuated state SmallRelayStateMethod writes while SmallRelayActive is
			// false.
			if (MainControlService.CurrentStatus.FalconuPStatus.SmallRelayOutputTestState == E_RelayOutputCircuitState.none)
			{
				MainControlService.CurrentStatus.FalconuPStatus.SmallRelayOutputTestState = MainControlService.DevicesOutputModel.SmallRelayActuationCondition == E_RelayOutputCircuitState.open ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open;
			}

			SmallRelayText = MainControlService.DevicesOutputModel.SmallRelayActuationCondition == E_RelayOutputCircuitState.closed ? TranslationSource.Instance["Output_Text_SmallRelay"] + ": " + TranslationSource.Instance["Output_Text_RelayActuateClose"] : TranslationSource.Instance["Output_Text_SmallRelay"] + ": " + TranslationSource.Instance["Output_Text_RelayActuateOpen"];

			StartStopSmallRelayText = MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting ?
				string.Format(TranslationSource.Instance["Output_Text_OutputTestStop"], TranslationSource.Instance["Output_Text_SmallRelay"]) :
				string.Format(TranslationSource.Instance["Output_Text_OutputTestStart"], TranslationSource.Instance["Output_Text_SmallRelay"]);

			SmallRelayStateText = SmallRelayActive ? TranslationSource.Instance["Output_Text_Actuated"] : TranslationSource.Instance["Output_Text_NotActuated"];

			// Shown when any one of the three conditions holds, so the test mode flag shows this
			// row even without either unlock.
			SmallRelayVisibility = MainControlService.AdvancedUnlocksModel.FalconPro ||
				MainControlService.AdvancedUnlocksModel.SmallRelay ||
				MainControlService.CurrentStatus.TemporaryFentenorTestMode ? Visibility.Visible : Visibility.Collapsed;

			// Same rule as AutoDispersalTestButtonEnabled, for the small relay test.
			SmallRelayTestButtonEnabled = MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Already enabled, so we can disable
				!MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting; //Not taken by this other test, so cant disable

			// Same rule as AutoDispersalEnabled, for the small relay test.
			SmallRelayEnabled = !MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting; //Not taken by this other test, so cant disable

			// For the signal outputs the default is the opposite level: condition high gives low,
			// and low or none gives high. This equals the not-actuated level written by
			// IOOutput1StateMethod.
			if (MainControlService.CurrentStatus.FalconuPStatus.IOOutput1TestState == E_SimpleOutputCircuitState.none)
			{
				MainControlService.CurrentStatus.FalconuPStatus.IOOutput1TestState = MainControlService.DevicesOutputModel.IOOutput1ActuationCondition == E_SimpleOutputCircuitState.high ? E_SimpleOutputCircuitState.low : E_SimpleOutputCircuitState.high;
			}

			IOOutput1Text = MainControlService.DevicesOutputModel.IOOutput1ActuationCondition == E_SimpleOutputCircuitState.high ? TranslationSource.Instance["Output_Text_IOOutput1"] + ": " + TranslationSource.Instance["Output_Text_ActuationLow"] : TranslationSource.Instance["Output_Text_IOOutput1"] + ": " + TranslationSource.Instance["Output_Text_AcutationHigh"];

			StartStopIOOutput1Text = MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing ?
				string.Format(TranslationSource.Instance["Output_Text_TestStop"], TranslationSource.Instance["Output_Text_IOOutput1"]) :
				string.Format(TranslationSource.Instance["Output_Text_TestStart"], TranslationSource.Instance["Output_Text_IOOutput1"]);

			IOOutput1StateText = IOOutput1Active ? TranslationSource.Instance["Output_Text_Actuated"] : TranslationSource.Instance["Output_Text_NotActuated"];

			IOOutput1Visibility = MainControlService.AdvancedUnlocksModel.IOOutput1 ? Visibility.Visible : Visibility.Collapsed;

			IOOutput1TestButtonEnabled = MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Already enabled, so we can disable
				!MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting; //Not taken by this other test, so cant disable

			// Same rule as AutoDispersalEnabled, for the IO output 1 test.
			IOOutput1Enabled = !MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting; //Not taken by this other test, so cant disable

			// Same default rule as IO output 1.
			if (MainControlService.CurrentStatus.FalconuPStatus.COMOutput1TestState == E_SimpleOutputCircuitState.none)
			{
				MainControlService.CurrentStatus.FalconuPStatus.COMOutput1TestState = MainControlService.DevicesOutputModel.COMOutput1ActuationCondition == E_SimpleOutputCircuitState.high ? E_SimpleOutputCircuitState.low : E_SimpleOutputCircuitState.high;
			}

			COMOutput1Text = MainControlService.DevicesOutputModel.COMOutput1ActuationCondition == E_SimpleOutputCircuitState.high ? TranslationSource.Instance["Output_Text_COMOutput1"] + ": " + TranslationSource.Instance["Output_Text_ActuationLow"] : TranslationSource.Instance["Output_Text_COMOutput1"] + ": " + TranslationSource.Instance["Output_Text_AcutationHigh"];

			StartStopCOMOutput1Text = MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing ?
				string.Format(TranslationSource.Instance["Output_Text_TestStop"], TranslationSource.Instance["Output_Text_COMOutput1"]) :
				string.Format(TranslationSource.Instance["Output_Text_TestStart"], TranslationSource.Instance["Output_Text_COMOutput1"]);

			COMOutput1StateText = COMOutput1Active ? TranslationSource.Instance["Output_Text_Actuated"] : TranslationSource.Instance["Output_Text_NotActuated"];

			COMOutput1Visibility = MainControlService.AdvancedUnlocksModel.COMOutput1 ? Visibility.Visible : Visibility.Collapsed;

			COMOutput1TestButtonEnabled = MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing && //Already enabled, so we can disable
				!MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting; //Not taken by this other test, so cant disable

			// Same rule as AutoDispersalEnabled, for the COM output 1 test.
			COMOutput1Enabled = !MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting; //Not taken by this other test, so cant disable

			// Same default rule as IO output 1.
			if (MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTestState == E_SimpleOutputCircuitState.none)
			{
				MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTestState = MainControlService.DevicesOutputModel.COMIO1OutActuationCondition == E_SimpleOutputCircuitState.high ? E_SimpleOutputCircuitState.low : E_SimpleOutputCircuitState.high;
			}

			COMIO1OutText = MainControlService.DevicesOutputModel.COMIO1OutActuationCondition == E_SimpleOutputCircuitState.high ? TranslationSource.Instance["Output_Text_COMIO1Out"] + ": " + TranslationSource.Instance["Output_Text_ActuationLow"] : TranslationSource.Instance["Output_Text_COMIO1Out"] + ": " + TranslationSource.Instance["Output_Text_AcutationHigh"];

			StartStopCOMIO1OutText = MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting ?
				string.Format(TranslationSource.Instance["Output_Text_TestStop"], TranslationSource.Instance["Output_Text_COMIO1Out"]) :
				string.Format(TranslationSource.Instance["Output_Text_TestStart"], TranslationSource.Instance["Output_Text_COMIO1Out"]);

			COMIO1OutStateText = COMIO1OutActive ? TranslationSource.Instance["Output_Text_Actuated"] : TranslationSource.Instance["Output_Text_NotActuated"];

			COMIO1OutVisibility = MainControlService.AdvancedUnlocksModel.COMIO1Out ? Visibility.Visible : Visibility.Collapsed;

			COMIO1OutTestButtonEnabled = MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting && //Already enabled, so we can disable
				!MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing; //Not taken by this other test, so cant disable

			// Same rule as AutoDispersalEnabled, for the COMIO1Out test.
			COMIO1OutEnabled = !MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.BoomValveActuateTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && //Not taken by this other test, so cant disable
				!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing; //Not taken by this other test, so cant disable
			#endregion Small Relay Outputs
		}

		#region Commands

		/// <summary>
		/// Offers closed and then open, preselecting the current flowing condition. Both the list
		/// entries and the preselected value come from ToName, so the preselection matches only
		/// when ToName gives the same text for the stored condition as for an entry.
		/// </summary>
		private void AutoDispersalMethod()
		{
			List<string> stateList = new List<string>(new string[] { E_RelayOutputCircuitState.closed.ToName(), E_RelayOutputCircuitState.open.ToName() });

			var observableCollection = SetupsGlobalMethods.ConvertToObservableCollection(stateList, true);

			string selectedValue = MainControlService.DevicesOutputModel.AutoDispersalFlowingCondition.ToName();
			ShowSelectionDialog(E_SelectionDialogType.DevicesOutputAutoDispersalOutput, TranslationSource.Instance["Global_Text_AutoDispersal"] + ": " + TranslationSource.Instance["Output_Text_ToFlowSetRelay"], selectedValue, observableCollection);
		}

		/// <summary>
		/// Switches auto dispersal between flowing and not flowing for the test. Active writes the
		/// flowing condition itself, and inactive writes its opposite. Example with condition
		/// closed: active gives closed and inactive gives open. A condition of none gives open in
		/// both states.
		/// </summary>
		private void AutoDispersalStateMethod()
		{
			AutoDispersalActive = !AutoDispersalActive;

			//If actuation is flow open before, set the relay states flipped
			MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalOutputTestState = AutoDispersalActive ?
				(MainControlService.DevicesOutputModel.AutoDispersalFlowingCondition == E_RelayOutputCircuitState.closed ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open) :
				(MainControlService.DevicesOutputModel.AutoDispersalFlowingCondition == E_RelayOutputCircuitState.open ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open);
			// Requested on every toggle, whether or not the written state changed.
			MainControlService.CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
		}

		/// <summary>
		/// Toggles the auto dispersal test. Ending the test while the output is still flowing calls
		/// AutoDispersalStateMethod once. That clears AutoDispersalActive and writes the
		/// not-flowing state, so the output is not left flowing. Starting the test leaves the
		/// output state unchanged.
		/// </summary>
		private void AutoDispersalTestMethod()
		{
			// The flag is flipped before the check below, which must read the new value.
			MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting = !MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting;
			MainControlService.CurrentStatus.DoActions.AutoDispersalTest.SetActionNeeded();
			if (!MainControlService.CurrentStatus.FalconuPStatus.AutoDispersalTesting && AutoDispersalActive)
			{
				//Auto toggle the state back to previous if we are turning off the test
				AutoDispersalStateMethod();
			}
		}

		/// <summary>
		/// Same list order and preselection as AutoDispersalMethod, using the small relay actuation
		/// condition.
		/// </summary>
		private void SmallRelayMethod()
		{
			List<string> stateList = new List<string>(new string[] { E_RelayOutputCircuitState.closed.ToName(), E_RelayOutputCircuitState.open.ToName() });

			var observableCollection = SetupsGlobalMethods.ConvertToObservableCollection(stateList, true);

			string selectedValue = MainControlService.DevicesOutputModel.SmallRelayActuationCondition.ToName();
			ShowSelectionDialog(E_SelectionDialogType.DevicesOutputSmallRelayOutput, TranslationSource.Instance["Output_Text_SmallRelay"] + ": " + TranslationSource.Instance["Output_Text_ToActuateSetRelay"], selectedValue, observableCollection);
		}

		/// <summary>
		/// Same rule as AutoDispersalStateMethod: active writes the actuation condition and
		/// inactive writes its opposite. A condition of none gives open both ways.
		/// </summary>
		private void SmallRelayStateMethod()
		{
			SmallRelayActive = !SmallRelayActive;

			//If actuation is flow open before, set the relay states flipped
			MainControlService.CurrentStatus.FalconuPStatus.SmallRelayOutputTestState = SmallRelayActive ?
				(MainControlService.DevicesOutputModel.SmallRelayActuationCondition == E_RelayOutputCircuitState.closed ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open) :
				(MainControlService.DevicesOutputModel.SmallRelayActuationCondition == E_RelayOutputCircuitState.open ? E_RelayOutputCircuitState.closed : E_RelayOutputCircuitState.open);
			MainControlService.CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
		}

		/// <summary>
		/// Same sequence as AutoDispersalTestMethod: a relay left actuated is released when its
		/// test ends.
		/// </summary>
		private void SmallRelayTestMethod()
		{
			MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting = !MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting;
			MainControlService.CurrentStatus.DoActions.SmallRelayTest.SetActionNeeded();
			if (!MainControlService.CurrentStatus.FalconuPStatus.SmallRelayTesting && SmallRelayActive)
			{
				//Auto toggle the state back to previous if we are turning off the test
				SmallRelayStateMethod();
			}
		}

		/// <summary>
		/// Offers low and then high, preselecting the current actuation condition by its ToName
		/// text.
		/// </summary>
		private void IOOutput1Method()
		{
			List<string> stateList = new List<string>(new string[] { E_SimpleOutputCircuitState.low.ToName(), E_SimpleOutputCircuitState.high.ToName() });

			var observableCollection = SetupsGlobalMethods.ConvertToObservableCollection(stateList, true);

			string selectedValue = MainControlService.DevicesOutputModel.IOOutput1ActuationCondition.ToName();
			ShowSelectionDialog(E_SelectionDialogType.DevicesOutputIOOutput1, TranslationSource.Instance["Output_Text_IOOutput1"] + ": " + TranslationSource.Instance["Output_Text_ToActuateSetValue"], selectedValue, observableCollection);
		}

		/// <summary>
		/// Active writes the actuation condition, and inactive writes the opposite level. Example
		/// with condition high: active gives high and inactive gives low. A condition of none gives
		/// high both ways. The relay output action is requested for this signal output as well.
		/// </summary>
		private void IOOutput1StateMethod()
		{
			IOOutput1Active = !IOOutput1Active;

			//If actuation is flow open before, set the relay states flipped
			MainControlService.CurrentStatus.FalconuPStatus.IOOutput1TestState = IOOutput1Active ?
				(MainControlService.DevicesOutputModel.IOOutput1ActuationCondition == E_SimpleOutputCircuitState.low ? E_SimpleOutputCircuitState.low : E_SimpleOutputCircuitState.high) :
				(MainControlService.DevicesOutputModel.IOOutput1ActuationCondition == E_SimpleOutputCircuitState.high ? E_SimpleOutputCircuitState.low : E_SimpleOutputCircuitState.high);
			MainControlService.CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
		}

		/// <summary>
		/// Same sequence as AutoDispersalTestMethod: an output left actuated returns to its
		/// not-actuated level when the test ends.
		/// </summary>
		private void IOOutput1TestMethod()
		{
			MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing = !MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing;
			MainControlService.CurrentStatus.DoActions.IOOutput1Test.SetActionNeeded();
			if (!MainControlService.CurrentStatus.FalconuPStatus.IOOutput1Testing && IOOutput1Active)
			{
				//Auto toggle the state back to previous if we are turning off the test
				IOOutput1StateMethod();
			}
		}

		/// <summary>
		/// Same list order and preselection as IOOutput1Method, using the COM output 1 condition.
		/// </summary>
		private void COMOutput1Method()
		{
			List<string> stateList = new List<string>(new string[] { E_SimpleOutputCircuitState.low.ToName(), E_SimpleOutputCircuitState.high.ToName() });

			var observableCollection = SetupsGlobalMethods.ConvertToObservableCollection(stateList, true);

			string selectedValue = MainControlService.DevicesOutputModel.COMOutput1ActuationCondition.ToName();
			ShowSelectionDialog(E_SelectionDialogType.DevicesOutputCOMOutput1, TranslationSource.Instance["Output_Text_COMOutput1"] + ": " + TranslationSource.Instance["Output_Text_ToActuateSetValue"], selectedValue, observableCollection);
		}

		/// <summary>
		/// Same rule as IOOutput1StateMethod, applied to COM output 1.
		/// </summary>
		private void COMOutput1StateMethod()
		{
			COMOutput1Active = !COMOutput1Active;

			//If actuation is flow open before, set the relay states flipped
			MainControlService.CurrentStatus.FalconuPStatus.COMOutput1TestState = COMOutput1Active ?
				(MainControlService.DevicesOutputModel.COMOutput1ActuationCondition == E_SimpleOutputCircuitState.low ? E_SimpleOutputCircuitState.low : E_SimpleOutputCircuitState.high) :
				(MainControlService.DevicesOutputModel.COMOutput1ActuationCondition == E_SimpleOutputCircuitState.high ? E_SimpleOutputCircuitState.low : E_SimpleOutputCircuitState.high);
			MainControlService.CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
		}

		/// <summary>
		/// Same sequence as IOOutput1TestMethod, applied to COM output 1.
		/// </summary>
		private void COMOutput1TestMethod()
		{
			MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing = !MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing;
			MainControlService.CurrentStatus.DoActions.COMOutput1Test.SetActionNeeded();
			if (!MainControlService.CurrentStatus.FalconuPStatus.COMOutput1Testing && COMOutput1Active)
			{
				//Auto toggle the state back to previous if we are turning off the test
				COMOutput1StateMethod();
			}
		}

		/// <summary>
		/// Same list order and preselection as IOOutput1Method, using the COMIO1Out condition.
		/// </summary>
		private void COMIO1OutMethod()
		{
			List<string> stateList = new List<string>(new string[] { E_SimpleOutputCircuitState.low.ToName(), E_SimpleOutputCircuitState.high.ToName() });

			var observableCollection = SetupsGlobalMethods.ConvertToObservableCollection(stateList, true);

			string selectedValue = MainControlService.DevicesOutputModel.COMIO1OutActuationCondition.ToName();
			ShowSelectionDialog(E_SelectionDialogType.DevicesOutputCOMIO1Out, TranslationSource.Instance["Output_Text_COMIO1Out"] + ": " + TranslationSource.Instance["Output_Text_ToActuateSetValue"], selectedValue, observableCollection);
		}

		/// <summary>
		/// Same rule as IOOutput1StateMethod, applied to COMIO1Out.
		/// </summary>
		private void COMIO1OutStateMethod()
		{
			COMIO1OutActive = !COMIO1OutActive;

			//If actuation is flow open before, set the relay states flipped
			MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTestState = COMIO1OutActive ?
				(MainControlService.DevicesOutputModel.COMIO1OutActuationCondition == E_SimpleOutputCircuitState.low ? E_SimpleOutputCircuitState.low : E_SimpleOutputCircuitState.high) :
				(MainControlService.DevicesOutputModel.COMIO1OutActuationCondition == E_SimpleOutputCircuitState.high ? E_SimpleOutputCircuitState.low : E_SimpleOutputCircuitState.high);
			MainControlService.CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
		}

		/// <summary>
		/// Same sequence as IOOutput1TestMethod, applied to COMIO1Out.
		/// </summary>
		private void COMIO1OutTestMethod()
		{
			MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting = !MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting;
			MainControlService.CurrentStatus.DoActions.COMIO1OutTest.SetActionNeeded();
			if (!MainControlService.CurrentStatus.FalconuPStatus.COMIO1OutTesting && COMIO1OutActive)
			{
				//Auto toggle the state back to previous if we are turning off the test
				COMIO1OutStateMethod();
			}
		}

		#endregion Commands

		#region Receive Events

		/// <summary>
		/// The payload is ignored; any menu enable event only triggers a full refresh.
		/// </summary>
		private void ReceiveMenuEnabledEvent(bool _pEnabled)
		{
			UpdateDisplay();
		}

		#endregion Receive Events

		#endregion Private Methods
	}
}
