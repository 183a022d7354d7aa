/*
 * Backs a liquid accessories settings screen: it exposes bound visibility and text properties, and
 * commands that open selection or numeric dialogs or queue a CAN action. The constructor
 * subscribes UpdateDisplay to DevicesLiquidAccessoriesViewUpdateEvent, builds the commands and
 * refreshes once; each later publication of the event refreshes every property again from the
 * shared MainControlService models. UpdateDisplay runs ErrorCheck before anything else, because
 * ErrorCheck can reset the hopper type in the shared model. The dialog commands only open a dialog
 * tagged with an E_SelectionDialogType or E_NumericDialogType value; nothing in this class writes
 * a chosen value back.
 */
using Prism.Commands;
using Fentenor.Model;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Fentenor.Languages;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// Every bound property below is set only through SetProperty, and only from UpdateDisplay or
    /// its helpers, so the view reflects model state rather than local edits.
    /// </summary>
    public class LiquidAccessoriesViewModel : CustomViewModelBase
	{
		#region Private

			//Declair property private fields...
			private Visibility _hopperMeterVisibility;
			/// <summary>
			/// Holds the localized name of the current HopperType, for the hopper meter button.
			/// </summary>
			private string _hopperMeterTypeText;

			/// <summary>
			/// Visible only while the hopper type is one of the two meter types that have a
			/// K-factor to edit.
			/// </summary>
			private Visibility _KFactorVisibility;
			/// <summary>
			/// Holds "label = value unit" for whichever K-factor belongs to the current hopper
			/// type; it is left unchanged when the type is None.
			/// </summary>
			private string _KFactorText;

            /// <summary>
            /// Mirrors UseIntelliFlowPressureTransducer from the IntelliFlow status; clicking the
            /// box does not set it directly.
            /// </summary>
            private bool _usePressureTransducerChecked;
            private Visibility _pressureTransducerVisibility;

            private Visibility _autoBoomdispersalVisibility;

            private string _primaryBoomRelayNormalPositionText;
            private string _flowInputText;

            /// <summary>
            /// Visible whenever the liquid flow controller is IntelliFlow_3, whether or not it is
            /// connected.
            /// </summary>
            private Visibility _IF23_Visibility;

        #endregion

        #region Public declaired properties...

        public Visibility HopperMeterVisibility
		{
			get { return _hopperMeterVisibility; }
			set { SetProperty(ref _hopperMeterVisibility, value); }
		}
		public string HopperMeterTypeText
		{
			get { return _hopperMeterTypeText; }
			set { SetProperty(ref _hopperMeterTypeText, value); }
		}
		public Visibility KFactorVisibility
		{
			get { return _KFactorVisibility; }
			set { SetProperty(ref _KFactorVisibility, value); }
		}
		public string KFactorText
		{
			get { return _KFactorText; }
			set { SetProperty(ref _KFactorText, value); }
		}
        public bool UsePressureTransducerChecked
        {
            get { return _usePressureTransducerChecked; }
            set { SetProperty(ref _usePressureTransducerChecked, value); }
        }
        public Visibility PressureTransducerVisibility
		{
			get { return _pressureTransducerVisibility; }
			set { SetProperty(ref _pressureTransducerVisibility, value); }
		}
        public Visibility AutoBoomdispersalVisibility
        {
            get { return _autoBoomdispersalVisibility; }
            set { SetProperty(ref _autoBoomdispersalVisibility, value); }
        }
        public string PrimaryBoomRelayNormalPositionText
        {
            get { return _primaryBoomRelayNormalPositionText; }
            set { SetProperty(ref _primaryBoomRelayNormalPositionText, value); }
        }
        public string FlowInputText
        {
            get { return _flowInputText; }
            set { SetProperty(ref _flowInputText, value); }
        }
        public Visibility IF23_Visibility
        {
            get { return _IF23_Visibility; }
            set { SetProperty(ref _IF23_Visibility, value); }
        }

        #endregion

        #region Construtor(s)...

        /// <summary>
        /// Subscribing first means later model changes refresh this view; the final UpdateDisplay
        /// call fills the properties so the view has values before any event is published.
        /// </summary>
        public LiquidAccessoriesViewModel()
		{
			//Subscribe to events ...
			EventAggregator.GetEvent<DevicesLiquidAccessoriesViewUpdateEvent>().Subscribe(UpdateDisplay);

			//Initialize...
			IntializeCommands();

			//Init display...
			UpdateDisplay();
		}

		#endregion

		#region Commands...

		/// <summary>
		/// All five commands share SetupsGlobalMethods.CanExecute as their enable check.
		/// </summary>
		public ICommand HopperMeterTypeCommand { get; private set; }
		public ICommand KFactorCommand { get; private set; }
        public ICommand UsePressureTransducerCommand { get; private set; }
        public ICommand PrimaryBoomRelayNormalPositionCommand { get; private set; }
        public ICommand FlowInputCommand { get; private set; }

        #endregion

        #region Command Methods

        private void IntializeCommands()
		{
			HopperMeterTypeCommand = new DelegateCommand(HopperMeterTypeMethod, SetupsGlobalMethods.CanExecute);
			KFactorCommand = new DelegateCommand(KFactorMethod, SetupsGlobalMethods.CanExecute);

            UsePressureTransducerCommand = new DelegateCommand(UsePressureTransducerMethod, SetupsGlobalMethods.CanExecute);
            PrimaryBoomRelayNormalPositionCommand = new DelegateCommand(PrimaryBoomRelayNormalPositionMethod, SetupsGlobalMethods.CanExecute);
            FlowInputCommand = new DelegateCommand(FlowInputMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Offers the two relay circuit settings in a fixed order, with the model's current setting
        /// passed as the preselected entry.
        /// </summary>
        private void PrimaryBoomRelayNormalPositionMethod()
        {
            ObservableCollection<string> selections = new ObservableCollection<string>();

            selections.Add(Extensions.ToName(E_AutoDispersalFlowingRelayOutputCircuitSetting.OpenRelayCircuitToFlow, false));
            selections.Add(Extensions.ToName(E_AutoDispersalFlowingRelayOutputCircuitSetting.CloseRelayCircuitToFlow, false));

            string current = Extensions.ToName(MainControlService.DevicesLiquidAccessoriesModel.PrimaryBoomRelayOutputCircuitSetting, false);

            ShowSelectionDialog(E_SelectionDialogType.DevicesLiquidAccessoriesPrimaryBoomRelayNormalPosition, TranslationSource.Instance["Dialog_Title_FlowInput"], current, selections, -1, 3, true);
        }

        /// <summary>
        /// Offers the two flow switch options, Closed_When_Flowing first, with the model's current
        /// FlowSwitchInput preselected.
        /// </summary>
        private void FlowInputMethod()
        {
            ObservableCollection<string> selections = new ObservableCollection<string>();

            selections.Add(Extensions.ToName(E_FlowSwitchRequirements.Closed_When_Flowing, false));
            selections.Add(Extensions.ToName(E_FlowSwitchRequirements.Open_When_Flowing, false));

            string current = Extensions.ToName(MainControlService.DevicesLiquidAccessoriesModel.FlowSwitchInput, false);

            ShowSelectionDialog(E_SelectionDialogType.DevicesLiquidAccessoriesFlowSwitchRequirements, TranslationSource.Instance["Dialog_Title_FlowSwitch"], current, selections, -1, 3, true);
        }

        /// <summary>
        /// Sends no dialog: it queues a CAN action that carries the primary FlowT value together
        /// with the pressure transducer flag.
        /// </summary>
        private void UsePressureTransducerMethod()
        {

            List<int> para = new List<int>();

            // FlowT is scaled by 10000 and truncated by the int cast, e.g. 1.5 becomes 15000 and
            // 0.12345 becomes 1234.
            para.Add((int)(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowT.Value * 10000));
            // Sends 0 while the transducer is currently in use and 1 while it is not; the checkbox
            // only changes once the status updates and UpdateDisplay runs.
            para.Add(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.UseIntelliFlowPressureTransducer == true ? 0 : 1);

            MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryFlowTAndPressTrans.SetActionNeeded(para);
        }

        /// <summary>
        /// The options depend on unlocks and hardware: Falcon Pro needs the FalconPro unlock and
        /// the COM3 jumper set to FlowMeter, IntelliFlow needs ControllerIntelliFlow, and None is
        /// always offered last.
        /// </summary>
        private void HopperMeterTypeMethod()
		{
            List<string> hopperSelections = new List<string>();
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper == E_COM3_HopperMeter_Jumper.FlowMeter)
            {
                hopperSelections.Add(Extensions.ToName(E_HopperType.Falcon_Pro_IF1_IF2, false));
            }

            if (MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow)
            {
                hopperSelections.Add(Extensions.ToName(E_HopperType.IntelliFlow3_IF2_IF3, false));
            }

            //Convert to Observables and add the none case...
            ObservableCollection<string> selections = SetupsGlobalMethods.ConvertToObservableCollection(hopperSelections, true);
            // Added after the conversion so that None is always the last entry, even when neither
            // meter type qualifies.
            selections.Add(Extensions.ToName(E_HopperType.None, false));

            string current = Extensions.ToName(MainControlService.DevicesLiquidAccessoriesModel.HopperType, false);

            ShowSelectionDialog(E_SelectionDialogType.DevicesLiquidAccessoriesHopperMeterType, TranslationSource.Instance["Dialog_Title_HopperMeter"], current, selections, -1, 3, true);
        }

		/// <summary>
		/// Picks which stored K-factor to edit from the hopper type; for None or any other value no
		/// dialog opens, which matches the button being collapsed in those cases.
		/// </summary>
		private void KFactorMethod()
		{
            NumericDialogInputData data;

			switch (MainControlService.DevicesLiquidAccessoriesModel.HopperType)
			{
				case E_HopperType.Falcon_Pro_IF1_IF2:
					data = new NumericDialogInputData(MainControlService.DevicesLiquidAccessoriesModel.FalconHopperMeterKFactor);
					ShowNumericInputDialog(E_NumericDialogType.DevicesLiquidAccessoriesFalconHopperMeterKFactor, data, -1);
					break;

				case E_HopperType.IntelliFlow3_IF2_IF3:
					// For the IntelliFlow hopper, the value edited is the IntelliFlow primary
					// flowmeter factor, not a value stored in the accessories model.
					data = new NumericDialogInputData(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor);
					ShowNumericInputDialog(E_NumericDialogType.DevicesLiquidControllerPrimaryFlowmeterKFactor, data, -1);
					break;

				default:
					break;
			}
		}

        #endregion

        #region Private Methods...

        /// <summary>
        /// The order matters: ErrorCheck may change HopperType, and both the visibility rules and
        /// the texts below read it afterward.
        /// </summary>
        private void UpdateDisplay()
        {
            ErrorCheck();

            SetUIControlsVisibility();

            FlowInputText = Extensions.ToName(MainControlService.DevicesLiquidAccessoriesModel.FlowSwitchInput, false);
            HopperMeterTypeText = Extensions.ToName(MainControlService.DevicesLiquidAccessoriesModel.HopperType, false);

            //Set the k-fact...
            switch (MainControlService.DevicesLiquidAccessoriesModel.HopperType)
			{
				case E_HopperType.Falcon_Pro_IF1_IF2:
                    // The text is built from the value's label, its user value formatted with the
                    // name of its format specifier, and the localized unit; e.g. label "K", value
                    // 650 and specifier "F1" give "K = 650.0 " followed by the unit.
                    KFactorText = string.Format("{0} = {1} " + TranslationSource.Instance["Global_Unit_PulsesPerGal"], MainControlService.DevicesLiquidAccessoriesModel.FalconHopperMeterKFactor.TextLabel, MainControlService.DevicesLiquidAccessoriesModel.FalconHopperMeterKFactor.UserValue.ToString(Extensions.ToName(MainControlService.DevicesLiquidAccessoriesModel.FalconHopperMeterKFactor.FormatSpecifierUser, false)));
                    break;

				// Same layout as the Falcon case, but read from the IntelliFlow flowmeter factor.
				case E_HopperType.IntelliFlow3_IF2_IF3:
                    KFactorText = string.Format("{0} = {1} " + TranslationSource.Instance["Global_Unit_PulsesPerGal"], MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.TextLabel, MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.UserValue.ToString(Extensions.ToName(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.FormatSpecifierUser, false)));
                    break;
			}

            //Pressure Transducer...
            UsePressureTransducerChecked = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.UseIntelliFlowPressureTransducer;

            //Primary Boom Relay...
            switch (MainControlService.DevicesLiquidAccessoriesModel.PrimaryBoomRelayOutputCircuitSetting)
            {
                // Maps the stored relay setting to a localized button caption.
                case E_AutoDispersalFlowingRelayOutputCircuitSetting.OpenRelayCircuitToFlow:
                    PrimaryBoomRelayNormalPositionText = TranslationSource.Instance["LiquidAcc_Button_BoomRelayOpen"];
                    break;

                case E_AutoDispersalFlowingRelayOutputCircuitSetting.CloseRelayCircuitToFlow:
                // Any value other than OpenRelayCircuitToFlow is shown as closed.
                default:
                    PrimaryBoomRelayNormalPositionText = TranslationSource.Instance["LiquidAcc_Button_BoomRelayClosed"];
                    break;
            }
        }

        /// <summary>
        /// Drops a Falcon Pro hopper selection that the current setup no longer supports, writing
        /// None into the shared model rather than just hiding it.
        /// </summary>
        private void ErrorCheck()
        {
            if (MainControlService.DevicesLiquidAccessoriesModel.HopperType == E_HopperType.Falcon_Pro_IF1_IF2)
            {
                // Applies when the FalconPro unlock is missing or the COM3 jumper is set to COM3.
                // HopperMeterTypeMethod only offers the option when the jumper is set to
                // FlowMeter, so the two checks match only if the jumper has no other values.
                if (!MainControlService.AdvancedUnlocksModel.FalconPro || (MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper == E_COM3_HopperMeter_Jumper.COM3))
                {
                    MainControlService.DevicesLiquidAccessoriesModel.HopperType = E_HopperType.None;
                }
            }
        }

        /// <summary>
        /// Each visibility is either Visible or Collapsed, so hidden controls take up no layout
        /// space.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            AutoBoomdispersalVisibility = MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked() ? Visibility.Visible : Visibility.Collapsed;
            HopperMeterVisibility = MainControlService.AdvancedVisibilityModel.HopperMeter ? Visibility.Visible : Visibility.Collapsed;
            KFactorVisibility = MainControlService.DevicesLiquidAccessoriesModel.HopperType == E_HopperType.Falcon_Pro_IF1_IF2 || MainControlService.DevicesLiquidAccessoriesModel.HopperType == E_HopperType.IntelliFlow3_IF2_IF3 ? Visibility.Visible : Visibility.Collapsed;
            // The pressure transducer row needs all three conditions: the IntelliFlow controller
            // must be enabled, the liquid controller must be IntelliFlow_3, and the IntelliFlow
            // must be connected at the time of the refresh.
            PressureTransducerVisibility = MainControlService.AdvancedVisibilityModel.ControllerIntelliFlow && MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow_3 && MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected() ? Visibility.Visible : Visibility.Collapsed;
            IF23_Visibility = MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow_3 ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion
    }
}
