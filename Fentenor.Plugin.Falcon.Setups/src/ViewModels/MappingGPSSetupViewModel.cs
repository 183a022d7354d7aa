/*
 * Backs the mapping GPS/IMU setup page by copying the shared GPSIMUSetupModel and device status
 * held by MainControlService into bindable text and visibility properties, and by turning user
 * commands back into changes on that model. Commands that change the model set a field on it and
 * then call GPSIMUSetupChange(model, true); the wizard's cancel path is the exception, restoring a
 * field without that call. UpdateDisplay runs once at construction and again each time
 * MappingGPSSetupViewUpdateEvent fires. The orientation wizard is a two-step state machine kept in
 * _wizardState: StartIMUOrientationWizardMethod opens the first question through ShowWizard, and
 * HandleWizardSelection, subscribed to WizardSelectionResponse, reads each answer, either moving
 * to a second question or writing the final FalconOrientation and showing a power-cycle notice.
 */
namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Input;
	using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
	using Fentenor.Plugin.Falcon.Setups.Classes;
	using Fentenor.Plugin.Infrastructure.Events;
	using Prism.Commands;
	using Prism.Events;
	using Prism.Mvvm;
	using Fentenor.Enums;
	using Fentenor.Languages;
	using Fentenor.Model;
	using Fentenor.Units;
	using MahApps.Metro.Controls.Dialogs;

	/// <summary>
	/// The bindable values are recopied from MainControlService.GPSIMUSetupModel and CurrentStatus
	/// by UpdateDisplay, so a change to the model shows on screen only after that method runs
	/// again.
	/// </summary>
	internal class MappingGPSSetupViewModel : CustomViewModelBase
	{
		#region Private members

		/// <summary>
		/// Orientation read from the model when the wizard starts; a cancel at either step writes
		/// it back to the model.
		/// </summary>
		private E_FalconOrientation _lastOrientation;
		/// <summary>
		/// Wizard step: starts at -1, holds an IMUOrientationWizard value while a question is open,
		/// and is set to 0 after a cancel or a recognized final answer; HandleWizardSelection
		/// ignores responses while it is 0, and a value matching no case falls to the default
		/// branch without effect.
		/// </summary>
		private int					_wizardState = -1;
		private string				_IMUOrientationText;
		/// <summary>
		/// Formatted copies of the three GPS1 antenna offsets, refreshed by UpdateDisplay through
		/// FormattedText().
		/// </summary>
		private string				_GPS1_X_Offset_Text;
		private string				_GPS1_Y_Offset_Text;
		private string				_GPS1_Z_Offset_Text;
		private Visibility			_IMUOrientationVisibility;
		private Visibility			_resetOrientationVisibility;
		private Visibility			_IMUFeedbackVisibility;
		/// <summary>
		/// Holds either three measured-angle lines or the acceleration-not-received message; it is
		/// not cleared when the feedback area collapses.
		/// </summary>
		private string				_IMUFeedbackText;
		private Visibility			_IMUEnabledVisibility;
		/// <summary>
		/// Mirror of GPSIMUSetupModel.EnableIMU; IMUEnabledMethod flips the model value, not this
		/// field, so the field follows only after the next UpdateDisplay.
		/// </summary>
		private bool				_IMUEnabledChecked = false;
		/// <summary>
		/// Text and visibility for the no-IMU-detected note, driven by the CPS HeartHasBeat flag.
		/// </summary>
		private string				_whyNotVisibleText;
		private Visibility			_whyNotVisibleVisibility;

		#endregion Private members

		#region Constructors

		/// <summary>
		/// Subscribes to both events before the first UpdateDisplay, so updates and wizard answers
		/// are handled from construction on.
		/// </summary>
		public MappingGPSSetupViewModel(IDialogCoordinator dialogCoordinator)
		{
			// Any publish of this event re-reads the model and status into the bound properties.
			EventAggregator.GetEvent<MappingGPSSetupViewUpdateEvent>().Subscribe(UpdateDisplay);
			// Answers from the wizard's selection dialogs arrive here; the handler uses
			// _wizardState to decide which question they answer.
			EventAggregator.GetEvent<WizardSelectionResponse>().Subscribe(HandleWizardSelection);
			IntializeCommands();
			// Fills the properties once so the page has values before the first update event.
			UpdateDisplay();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Bindable display values; each setter goes through SetProperty, and UpdateDisplay and
		/// SetUIControlsVisibility are the only code here that assigns them.
		/// </summary>
		public string IMUOrientationText
		{
			get { return this._IMUOrientationText; }
			set { this.SetProperty(ref this._IMUOrientationText, value); }
		}

		public string GPS1_X_Offset_Text
		{
			get { return this._GPS1_X_Offset_Text; }
			set { this.SetProperty(ref this._GPS1_X_Offset_Text, value); }
		}

		public string GPS1_Y_Offset_Text
		{
			get { return this._GPS1_Y_Offset_Text; }
			set { this.SetProperty(ref this._GPS1_Y_Offset_Text, value); }
		}

		public string GPS1_Z_Offset_Text
		{
			get { return this._GPS1_Z_Offset_Text; }
			set { this.SetProperty(ref this._GPS1_Z_Offset_Text, value); }
		}

		public Visibility IMUOrientationVisibility
		{
			get { return this._IMUOrientationVisibility; }
			set { this.SetProperty(ref this._IMUOrientationVisibility, value); }
		}

		public Visibility ResetOrientationVisibility
		{
			get { return this._resetOrientationVisibility; }
			set { this.SetProperty(ref this._resetOrientationVisibility, value); }
		}

		public Visibility IMUFeedbackVisibility
		{
			get { return this._IMUFeedbackVisibility; }
			set { this.SetProperty(ref this._IMUFeedbackVisibility, value); }
		}

		public string IMUFeedbackText
		{
			get { return this._IMUFeedbackText; }
			set { this.SetProperty(ref this._IMUFeedbackText, value); }
		}

		public Visibility IMUEnabledVisibility
		{
			get { return this._IMUEnabledVisibility; }
			set { this.SetProperty(ref this._IMUEnabledVisibility, value); }
		}

		/// <summary>
		/// Set from the model by UpdateDisplay; IMUEnabledCommand toggles the model value and does
		/// not read this property.
		/// </summary>
		public bool IMUEnabledChecked
		{
			get { return this._IMUEnabledChecked; }
			set { this.SetProperty(ref this._IMUEnabledChecked, value); }
		}

		public string WhyNotVisibleText
		{
			get { return this._whyNotVisibleText; }
			set { this.SetProperty(ref this._whyNotVisibleText, value); }
		}

		public Visibility WhyNotVisibleVisibility
		{
			get { return this._whyNotVisibleVisibility; }
			set { this.SetProperty(ref this._whyNotVisibleVisibility, value); }
		}

		#endregion Properties

		#region Commands

		// Orientation	
		public ICommand StartIMUOrientationWizardCommand { get; private set; }

		//  GPS Offset Commands
		public ICommand GPS1_X_Offset_Command { get; private set; }
		public ICommand GPS1_Y_Offset_Command { get; private set; }
		public ICommand GPS1_Z_Offset_Command { get; private set; }

		// Reset Orientation
		public ICommand ResetOrientationCommand { get; private set; }

		// IMU Commands
		public ICommand IMUEnabledCommand { get; set; }

		#endregion Commands

		#region Command Methods

		/// <summary>
		/// All six commands share one parameterless enable test, SetupsGlobalMethods.CanExecute,
		/// and differ only in the method they run.
		/// </summary>
		private void IntializeCommands()
		{
			this.StartIMUOrientationWizardCommand = new DelegateCommand(this.StartIMUOrientationWizardMethod, SetupsGlobalMethods.CanExecute);

			this.GPS1_X_Offset_Command = new DelegateCommand(this.GPS1_X_Offset_Method, SetupsGlobalMethods.CanExecute);
			this.GPS1_Y_Offset_Command = new DelegateCommand(this.GPS1_Y_Offset_Method, SetupsGlobalMethods.CanExecute);
			this.GPS1_Z_Offset_Command = new DelegateCommand(this.GPS1_Z_Offset_Method, SetupsGlobalMethods.CanExecute);

			this.ResetOrientationCommand = new DelegateCommand(this.ResetOrientationMethod, SetupsGlobalMethods.CanExecute);
			this.IMUEnabledCommand = new DelegateCommand(this.IMUEnabledMethod, SetupsGlobalMethods.CanExecute);
		}

		/// <summary>
		/// Toggles EnableIMU on the shared model and commits it; the power-cycle notice appears
		/// only when the new value is true. Example: false becomes true, the change is committed,
		/// then the IMU power-cycle message opens; true becomes false and no message is shown.
		/// </summary>
		private void IMUEnabledMethod()
		{
			this.MainControlService.GPSIMUSetupModel.EnableIMU = !this.MainControlService.GPSIMUSetupModel.EnableIMU;
			this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
			if (this.MainControlService.GPSIMUSetupModel.EnableIMU) this.ShowPowerCycleIMUEnable();
		}

		/// <summary>
		/// Sets FalconOrientation to NotSet and commits it; after the next UpdateDisplay the IMU
		/// feedback area collapses, because it requires an orientation other than NotSet.
		/// </summary>
		private void ResetOrientationMethod()
		{
			this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.NotSet;
			this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
		}

		/// <summary>
		/// Opens the numeric dialog seeded with the current X offset and tagged GPS1_X_Offset; this
		/// method writes nothing back to the model itself.
		/// </summary>
		private void GPS1_X_Offset_Method()
		{
			var data = new NumericDialogInputData(this.MainControlService.GPSIMUSetupModel.X_GPS1_Antenna_Relative_to_CPU);
			this.ShowNumericInputDialog(E_NumericDialogType.GPS1_X_Offset, data, -1);
		}

		/// <summary>
		/// Same as the X offset method, for the Y value and its dialog type.
		/// </summary>
		private void GPS1_Y_Offset_Method()
		{
			var data = new NumericDialogInputData(this.MainControlService.GPSIMUSetupModel.Y_GPS1_Antenna_Relative_to_CPU);
			this.ShowNumericInputDialog(E_NumericDialogType.GPS1_Y_Offset, data, -1);
		}

		/// <summary>
		/// Same as the X offset method, for the Z value and its dialog type.
		/// </summary>
		private void GPS1_Z_Offset_Method()
		{
			var data = new NumericDialogInputData(this.MainControlService.GPSIMUSetupModel.Z_GPS1_Antenna_Relative_to_CPU);
			this.ShowNumericInputDialog(E_NumericDialogType.GPS1_Z_Offset, data, -1);
		}

		/// <summary>
		/// Snapshots the current orientation before anything else so a cancel can restore it, then
		/// opens the first question.
		/// </summary>
		private void StartIMUOrientationWizardMethod()
		{
			this._lastOrientation = this.MainControlService.GPSIMUSetupModel.FalconOrientation;
			this._wizardState = (int)IMUOrientationWizard.StateTabFacingUp;
			this.ShowWizard();
		}

		/// <summary>
		/// Opens the selection dialog for the current _wizardState; values with no case, such as 0
		/// or -1, open nothing.
		/// </summary>
		private void ShowWizard()
		{
			string caption;

			switch (this._wizardState)
			{
				default:
					break;

				// First question: which way the main connectors face, with six direction options.
				case (int)IMUOrientationWizard.StateTabFacingUp:
					caption = TranslationSource.Instance["Dialog_Title_MainConnectorsFace"];
					var optionsList1 = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>(){ 
					E_OrientationDirections.East.ToName(), 
					E_OrientationDirections.West.ToName(), 
					E_OrientationDirections.North.ToName(), 
					E_OrientationDirections.Down.ToName(), 
					E_OrientationDirections.South.ToName(), 
					E_OrientationDirections.Up.ToName() });
					string select1 = "";
					// The preselected option comes from comparing the stored orientation with <=,
					// so it relies on E_FalconOrientation values lying in six runs in enum order,
					// each ending at an OrientationDeg270 variant. Example: OrientationDeg270
					// itself preselects South; a value above OrientationDeg270_L passes no test
					// and leaves select1 empty.
					if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270) select1 = E_OrientationDirections.South.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270_R) select1 = E_OrientationDirections.East.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270_U) select1 = E_OrientationDirections.Up.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270_B) select1 = E_OrientationDirections.North.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270_D) select1 = E_OrientationDirections.Down.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270_L) select1 = E_OrientationDirections.West.ToName();

					this.ShowSelectionDialog(E_SelectionDialogType.Wizard, caption, select1, optionsList1, -1);
					break;

				// Second question after South; in HandleWizardSelection, East, Down, West and Up
				// map to MainGroundGPSNose, MainGroundGPSStarboard, MainGroundGPSTail and
				// OrientationDeg270.
				case (int)IMUOrientationWizard.StateAntennaConnectorsEastNormal:
					caption = TranslationSource.Instance["Dialog_Title_AntennaConnectorsFace"];
					var optionsList2 = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>(){ 
					E_OrientationDirections.East.ToName(), 
					E_OrientationDirections.West.ToName(), 
					E_OrientationDirections.Down.ToName(), 
					E_OrientationDirections.Up.ToName() });
					string select2 = "";
					// Equality picks the Nose value first; the <= tests that follow rely on
					// Starboard, Tail and OrientationDeg270 coming after it in enum order,
					// matching the four values HandleWizardSelection can write for this state.
					if (this.MainControlService.GPSIMUSetupModel.FalconOrientation == E_FalconOrientation.MainGroundGPSNose) select2 = E_OrientationDirections.East.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainGroundGPSStarboard) select2 = E_OrientationDirections.Down.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainGroundGPSTail) select2 = E_OrientationDirections.West.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270) select2 = E_OrientationDirections.Up.ToName();
					this.ShowSelectionDialog(E_SelectionDialogType.Wizard, caption, select2, optionsList2, -1);
					break;

				// Second question after East; North, Down, Up and South map to MainNoseGPSSky,
				// MainNoseGPSStarboard, MainNoseGPSPort and OrientationDeg270_R.
				case (int)IMUOrientationWizard.StateAntennaConnectorsSouthNormal:
					caption = TranslationSource.Instance["Dialog_Title_AntennaConnectorsFace"];
					var optionsList3 = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>(){ 
					E_OrientationDirections.North.ToName(), 
					E_OrientationDirections.Down.ToName(), 
					E_OrientationDirections.South.ToName(), 
					E_OrientationDirections.Up.ToName() });
					string select3 = "";
					if (this.MainControlService.GPSIMUSetupModel.FalconOrientation == E_FalconOrientation.MainNoseGPSSky) select3 = E_OrientationDirections.North.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainNoseGPSStarboard) select3 = E_OrientationDirections.Down.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainNoseGPSPort) select3 = E_OrientationDirections.Up.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270_R) select3 = E_OrientationDirections.South.ToName();
					this.ShowSelectionDialog(E_SelectionDialogType.Wizard, caption, select3, optionsList3, -1);
					break;

				// Second question after Up; North, East, West and South map to MainPortGPSSky,
				// MainPortGPSNose, MainPortGPSTail and OrientationDeg270_U.
				case (int)IMUOrientationWizard.StateAntennaConnectorsWestNormal:
					caption = TranslationSource.Instance["Dialog_Title_AntennaConnectorsFace"];
					var optionsList4 = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>(){ 
					E_OrientationDirections.East.ToName(), 
					E_OrientationDirections.West.ToName(), 
					E_OrientationDirections.North.ToName(), 
					E_OrientationDirections.South.ToName() });
					string select4 = "";
					if (this.MainControlService.GPSIMUSetupModel.FalconOrientation == E_FalconOrientation.MainPortGPSSky) select4 = E_OrientationDirections.North.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainPortGPSNose) select4 = E_OrientationDirections.East.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainPortGPSTail) select4 = E_OrientationDirections.West.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270_U) select4 = E_OrientationDirections.South.ToName();
					this.ShowSelectionDialog(E_SelectionDialogType.Wizard, caption, select4, optionsList4, -1);
					break;

				// Second question after North; East, Down, West and Up map to MainSkyGPSNose,
				// MainSkyGPSStarboard, MainSkyGPSTail and OrientationDeg270_B.
				case (int)IMUOrientationWizard.StateAntennaConnectorsNorthNormal:
					caption = TranslationSource.Instance["Dialog_Title_AntennaConnectorsFace"];
					var optionsList5 = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>(){ 
					E_OrientationDirections.East.ToName(), 
					E_OrientationDirections.West.ToName(), 
					E_OrientationDirections.Down.ToName(), 
					E_OrientationDirections.Up.ToName() });
					string select5 = "";
					if (this.MainControlService.GPSIMUSetupModel.FalconOrientation == E_FalconOrientation.MainSkyGPSNose) select5 = E_OrientationDirections.East.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainSkyGPSStarboard) select5 = E_OrientationDirections.Down.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainSkyGPSTail) select5 = E_OrientationDirections.West.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270_B) select5 = E_OrientationDirections.Up.ToName();
					this.ShowSelectionDialog(E_SelectionDialogType.Wizard, caption, select5, optionsList5, -1);
					break;

				// Second question after Down; North, East, West and South map to
				// MainStarboardGPSSky, MainStarboardGPSNose, MainStarboardGPSTail and
				// OrientationDeg270_D.
				case (int)IMUOrientationWizard.StateAntennaConnectorsUpNormal:
					caption = TranslationSource.Instance["Dialog_Title_AntennaConnectorsFace"];
					var optionsList6 = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>(){ 
					E_OrientationDirections.East.ToName(), 
					E_OrientationDirections.West.ToName(), 
					E_OrientationDirections.North.ToName(), 
					E_OrientationDirections.South.ToName() });
					string select6 = "";
					if (this.MainControlService.GPSIMUSetupModel.FalconOrientation == E_FalconOrientation.MainStarboardGPSSky) select6 = E_OrientationDirections.North.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainStarboardGPSNose) select6 = E_OrientationDirections.East.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainStarboardGPSTail) select6 = E_OrientationDirections.West.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270_D) select6 = E_OrientationDirections.South.ToName();
					this.ShowSelectionDialog(E_SelectionDialogType.Wizard, caption, select6, optionsList6, -1);
					break;

				// Second question after West; North, Down, Up and South map to MainTailGPSSky,
				// MainTailGPSStarboard, MainTailGPSPort and OrientationDeg270_L.
				case (int)IMUOrientationWizard.StateAntennaConnectorsDownNormal:
					caption = TranslationSource.Instance["Dialog_Title_AntennaConnectorsFace"];
					var optionsList7 = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>(){ 
					E_OrientationDirections.North.ToName(), 
					E_OrientationDirections.Down.ToName(), 
					E_OrientationDirections.South.ToName(), 
					E_OrientationDirections.Up.ToName() });
					string select7 = "";
					if (this.MainControlService.GPSIMUSetupModel.FalconOrientation == E_FalconOrientation.MainTailGPSSky) select7 = E_OrientationDirections.North.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainTailGPSStarboard) select7 = E_OrientationDirections.Down.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.MainTailGPSPort) select7 = E_OrientationDirections.Up.ToName();
					else if (this.MainControlService.GPSIMUSetupModel.FalconOrientation <= E_FalconOrientation.OrientationDeg270_L) select7 = E_OrientationDirections.South.ToName();
					this.ShowSelectionDialog(E_SelectionDialogType.Wizard, caption, select7, optionsList7, -1);
					break;
			}
		}

		/// <summary>
		/// Advances the wizard from a dialog answer. Each handled state casts response to
		/// DropdownSelectionDialogViewModel, so an object of another type throws
		/// InvalidCastException there. A cancel at either step sets the state to 0 and restores
		/// _lastOrientation without committing; a recognized first answer moves to one of six
		/// second-step states and reopens ShowWizard; a recognized second answer writes the
		/// orientation, commits it and sets the state to 0.
		/// </summary>
		private void HandleWizardSelection(object response)
		{
			// 0 marks that no question is open, so responses arriving after the wizard finished or
			// was cancelled are dropped here.
			if (this._wizardState == 0) return;
			switch (this._wizardState)
			{
				default:
					break;
				// First answer to second state: South to EastNormal, East to SouthNormal, Up to
				// WestNormal, North to NorthNormal, Down to UpNormal, West to DownNormal. This
				// pairing must agree with the select1 preselection in ShowWizard. An answer
				// matching none of the six leaves the state unchanged and opens nothing.
				case (int)IMUOrientationWizard.StateTabFacingUp:
					var result1 = (DropdownSelectionDialogViewModel)response;
					if (result1.Cancel) { this._wizardState = 0; this.MainControlService.GPSIMUSetupModel.FalconOrientation = this._lastOrientation; return; }

					// SelectedData is compared with the same ToName() strings that built the
					// option list, so both must produce identical text.
					if (result1.SelectedData.Equals(E_OrientationDirections.South.ToName()))
					{
						this._wizardState = (int)IMUOrientationWizard.StateAntennaConnectorsEastNormal;
						this.ShowWizard();
					}
					else if (result1.SelectedData.Equals(E_OrientationDirections.East.ToName()))
					{
						this._wizardState = (int)IMUOrientationWizard.StateAntennaConnectorsSouthNormal;
						this.ShowWizard();
					}
					else if (result1.SelectedData.Equals(E_OrientationDirections.Up.ToName()))
					{
						this._wizardState = (int)IMUOrientationWizard.StateAntennaConnectorsWestNormal;
						this.ShowWizard();
					}
					else if (result1.SelectedData.Equals(E_OrientationDirections.North.ToName()))
					{
						this._wizardState = (int)IMUOrientationWizard.StateAntennaConnectorsNorthNormal;
						this.ShowWizard();
					}
					else if (result1.SelectedData.Equals(E_OrientationDirections.Down.ToName()))
					{
						this._wizardState = (int)IMUOrientationWizard.StateAntennaConnectorsUpNormal;
						this.ShowWizard();
					}
					else if (result1.SelectedData.Equals(E_OrientationDirections.West.ToName()))
					{
						this._wizardState = (int)IMUOrientationWizard.StateAntennaConnectorsDownNormal;
						this.ShowWizard();
					}
					break;

				// Final step of the South branch; each matched branch resets the state to 0 before
				// committing the orientation.
				case (int)IMUOrientationWizard.StateAntennaConnectorsEastNormal:
					var result2 = (DropdownSelectionDialogViewModel)response;
					if (result2.Cancel) { this._wizardState = 0; this.MainControlService.GPSIMUSetupModel.FalconOrientation = this._lastOrientation; return; }

					if (result2.SelectedData.Equals(E_OrientationDirections.East.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainGroundGPSNose;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result2.SelectedData.Equals(E_OrientationDirections.Down.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainGroundGPSStarboard;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result2.SelectedData.Equals(E_OrientationDirections.West.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainGroundGPSTail;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result2.SelectedData.Equals(E_OrientationDirections.Up.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.OrientationDeg270;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					// Runs after any answer that is not a cancel, including one that matches none
					// of the four options, in which case _wizardState keeps its value.
					this.ShowPowerCycleIMUOrientation();
					break;

				// Final step of the East branch, following the same pattern.
				case (int)IMUOrientationWizard.StateAntennaConnectorsSouthNormal:
					var result3 = (DropdownSelectionDialogViewModel)response;
					if (result3.Cancel) { this._wizardState = 0; this.MainControlService.GPSIMUSetupModel.FalconOrientation = this._lastOrientation; return; }

					if (result3.SelectedData.Equals(E_OrientationDirections.North.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainNoseGPSSky;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result3.SelectedData.Equals(E_OrientationDirections.Down.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainNoseGPSStarboard;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result3.SelectedData.Equals(E_OrientationDirections.Up.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainNoseGPSPort;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result3.SelectedData.Equals(E_OrientationDirections.South.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.OrientationDeg270_R;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					this.ShowPowerCycleIMUOrientation();
					break;

				// Final step of the Up branch, following the same pattern.
				case (int)IMUOrientationWizard.StateAntennaConnectorsWestNormal:
					var result4 = (DropdownSelectionDialogViewModel)response;
					if (result4.Cancel) { this._wizardState = 0; this.MainControlService.GPSIMUSetupModel.FalconOrientation = this._lastOrientation; return; }

					if (result4.SelectedData.Equals(E_OrientationDirections.North.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainPortGPSSky;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result4.SelectedData.Equals(E_OrientationDirections.East.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainPortGPSNose;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result4.SelectedData.Equals(E_OrientationDirections.West.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainPortGPSTail;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result4.SelectedData.Equals(E_OrientationDirections.South.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.OrientationDeg270_U;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					this.ShowPowerCycleIMUOrientation();
					break;

				// Final step of the North branch, following the same pattern.
				case (int)IMUOrientationWizard.StateAntennaConnectorsNorthNormal:
					var result5 = (DropdownSelectionDialogViewModel)response;
					if (result5.Cancel) { this._wizardState = 0; this.MainControlService.GPSIMUSetupModel.FalconOrientation = this._lastOrientation; return; }

					if (result5.SelectedData.Equals(E_OrientationDirections.East.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainSkyGPSNose;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result5.SelectedData.Equals(E_OrientationDirections.Down.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainSkyGPSStarboard;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result5.SelectedData.Equals(E_OrientationDirections.West.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainSkyGPSTail;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result5.SelectedData.Equals(E_OrientationDirections.Up.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.OrientationDeg270_B;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					this.ShowPowerCycleIMUOrientation();
					break;

				// Final step of the Down branch, following the same pattern.
				case (int)IMUOrientationWizard.StateAntennaConnectorsUpNormal:
					var result6 = (DropdownSelectionDialogViewModel)response;
					if (result6.Cancel) { this._wizardState = 0; this.MainControlService.GPSIMUSetupModel.FalconOrientation = this._lastOrientation; return; }

					if (result6.SelectedData.Equals(E_OrientationDirections.North.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainStarboardGPSSky;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result6.SelectedData.Equals(E_OrientationDirections.East.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainStarboardGPSNose;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result6.SelectedData.Equals(E_OrientationDirections.West.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainStarboardGPSTail;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result6.SelectedData.Equals(E_OrientationDirections.South.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.OrientationDeg270_D;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					this.ShowPowerCycleIMUOrientation();
					break;

				// Final step of the West branch, following the same pattern.
				case (int)IMUOrientationWizard.StateAntennaConnectorsDownNormal:
					var result7 = (DropdownSelectionDialogViewModel)response;
					if (result7.Cancel) { this._wizardState = 0; this.MainControlService.GPSIMUSetupModel.FalconOrientation = this._lastOrientation; return; }

					if (result7.SelectedData.Equals(E_OrientationDirections.North.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainTailGPSSky;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result7.SelectedData.Equals(E_OrientationDirections.Down.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainTailGPSStarboard;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result7.SelectedData.Equals(E_OrientationDirections.Up.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.MainTailGPSPort;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					else if (result7.SelectedData.Equals(E_OrientationDirections.South.ToName()))
					{
						this._wizardState = 0;
						this.MainControlService.GPSIMUSetupModel.FalconOrientation = E_FalconOrientation.OrientationDeg270_L;
						this.MainControlService.GPSIMUSetupChange(this.MainControlService.GPSIMUSetupModel, true);
					}
					this.ShowPowerCycleIMUOrientation();
					break;
			}
		}

		/// <summary>
		/// Notice after an orientation is committed: an Ok button only, tagged
		/// Navigate_to_Mapping_Setup; it differs from ShowPowerCycleIMUEnable only in its message
		/// key.
		/// </summary>
		private void ShowPowerCycleIMUOrientation()
		{
			var data = new MessageDialogInputData(TranslationSource.Instance["Dialog_Message_PowerCycleUpdate"], E_MessageDialogButtons.Ok, "", false, false, E_MessageDialogType.Navigate_to_Mapping_Setup);
			this.ShowMessageDialog(E_MessageDialogType.Navigate_to_Mapping_Setup, data);
		}

		/// <summary>
		/// Same dialog with the IMU power-cycle message, opened only by IMUEnabledMethod after
		/// enabling.
		/// </summary>
		private void ShowPowerCycleIMUEnable()
		{
			var data = new MessageDialogInputData(TranslationSource.Instance["Dialog_Message_PowerCycleIMU"], E_MessageDialogButtons.Ok, "", false, false, E_MessageDialogType.Navigate_to_Mapping_Setup);
			this.ShowMessageDialog(E_MessageDialogType.Navigate_to_Mapping_Setup, data);
		}

		/// <summary>
		/// Recopies model and device status into the bound properties in this order: model values,
		/// the firmware-gated IMU enable option, the measured-angle feedback, control visibility,
		/// and the no-IMU note.
		/// </summary>
		private void UpdateDisplay()
		{
			this.IMUOrientationText = this.MainControlService.GPSIMUSetupModel.FalconOrientation.ToName();
			this.GPS1_X_Offset_Text = this.MainControlService.GPSIMUSetupModel.X_GPS1_Antenna_Relative_to_CPU.FormattedText();
			this.GPS1_Y_Offset_Text = this.MainControlService.GPSIMUSetupModel.Y_GPS1_Antenna_Relative_to_CPU.FormattedText();
			this.GPS1_Z_Offset_Text = this.MainControlService.GPSIMUSetupModel.Z_GPS1_Antenna_Relative_to_CPU.FormattedText();
			this.IMUEnabledChecked = this.MainControlService.GPSIMUSetupModel.EnableIMU;
			// The IMU enable option needs a CPS heartbeat, Compare(...) >= 0 of the CPS firmware
			// against VersionInfoList[2], and of the IRS firmware against VersionInfoList[1]; if
			// any one fails, the option collapses.
			this.IMUEnabledVisibility = (this.MainControlService.CurrentStatus.AIMMSCPSStatus.HeartHasBeat && this.MainControlService.CurrentStatus.AIMMSCPSStatus.FirmwareVersionInfo.Compare(MainControlService.VersionData.CPSFirmware.VersionInfoList[2]) >= 0 && this.MainControlService.CurrentStatus.AIMMSIRSStatus.FirmwareVersionInfo.Compare(MainControlService.VersionData.IRSFirmware.VersionInfoList[1]) >= 0) ? Visibility.Visible : Visibility.Collapsed;
			
            // IMU Feedback
			if (this.MainControlService.GPSIMUSetupModel.FalconOrientation != E_FalconOrientation.NotSet && this.MainControlService.CurrentStatus.AIMMSCPSStatus.FirmwareVersionInfo.Compare(MainControlService.VersionData.CPSFirmware.VersionInfoList[1]) >= 0)
			{
				// Reached when a stored orientation other than NotSet exists and the CPS firmware
				// compares >= 0 against VersionInfoList[1]; otherwise the area collapses and the
				// old text stays.
				this.IMUFeedbackVisibility = Visibility.Visible;
				// Acceleration older than two seconds counts as not received. Example: a last
				// sample 1.5 s ago shows the angles; 2.0 s or more shows the not-received label.
				if ((DateTime.Now - this.MainControlService.CurrentStatus.AIMMSCPSStatus.LastAcceleration).TotalSeconds < 2.0)
				{
					var vertical = string.Format("{0} (G)", TranslationSource.Instance["Mapping_Text_Vertical"]);
					var pitch = string.Format("{0} ({1})", TranslationSource.Instance["Mapping_Text_Pitch"], TranslationSource.Instance["Global_Unit_degrees"]);
					var roll = string.Format("{0} ({1})", TranslationSource.Instance["Mapping_Text_Roll"], TranslationSource.Instance["Global_Unit_degrees"]);
					// Length of the longest of the three labels; each label is padded to it so the
					// tab-separated values line up. Example: label lengths of 12, 15 and 14 pad
					// all three to 15 characters.
					var maxLenght = Math.Max(Math.Max(vertical.Length, pitch.Length), roll.Length);
					this.IMUFeedbackText = TranslationSource.Instance["Mapping_Text_IMUMeasuredAngles"] + "\r\n";
					// The vertical reading is -Z divided by AccelerationConversionToG, with a
					// nominal value of 1. Example: Z equal to minus the conversion factor shows
					// 1.00; the format #,0.00 gives two decimals with group separators.
					this.IMUFeedbackText += string.Format("   " + (vertical).PadRight(maxLenght) + "\t" + TranslationSource.Instance["Mapping_Text_Actual"] + ": {0}\t" + TranslationSource.Instance["Mapping_Text_Nominal"] + ": 1\r\n", ((-1.0 * this.MainControlService.CurrentStatus.AIMMSCPSStatus.ZAcceleration) / SLDouble.AccelerationConversionToG).ToString("#,0.00"));
					// Pitch is the arcsine of X over the conversion factor, in degrees. Example: X
					// at half the factor gives asin(0.5), shown as 30.00. A ratio beyond ±1 makes
					// Math.Asin return NaN.
					var pitchActualAngle = TrackingData.RadianToDegree(Math.Asin(this.MainControlService.CurrentStatus.AIMMSCPSStatus.XAcceleration / SLDouble.AccelerationConversionToG));
					this.IMUFeedbackText += string.Format("   " + (pitch).PadRight(maxLenght) + "\t" + TranslationSource.Instance["Mapping_Text_Actual"] + ": {0}\t" + TranslationSource.Instance["Mapping_Text_Nominal"] + ": " + TranslationSource.Instance["Mapping_Text_JustAbove0"] + "\r\n", pitchActualAngle.ToString("#,0.00"));
					// Roll uses Y the same way, with the sign flipped, so Y at half the factor
					// shows -30.00.
					var rollActualAngle = -TrackingData.RadianToDegree(Math.Asin(this.MainControlService.CurrentStatus.AIMMSCPSStatus.YAcceleration / SLDouble.AccelerationConversionToG));
					this.IMUFeedbackText += string.Format("   " + (roll).PadRight(maxLenght) + "\t" + TranslationSource.Instance["Mapping_Text_Actual"] + ": {0}\t" + TranslationSource.Instance["Mapping_Text_Nominal"] + ": 0\r\n", rollActualAngle.ToString("#,0.00"));
				}
				else
				{
					// Replaces the whole text, so stale angle lines from an earlier update do not
					// remain.
					this.IMUFeedbackText = TranslationSource.Instance["Mapping_Label_AccelerationNotReceived"];
				}
			}
			else
			{
				this.IMUFeedbackVisibility = Visibility.Collapsed;
			}
			// Orientation and reset controls are refreshed on every update, after the feedback
			// block.
			this.SetUIControlsVisibility();
			// The no-IMU note follows HeartHasBeat, the same flag that gates the IMU enable
			// option; its text is set only when the note becomes visible.
			if (this.MainControlService.CurrentStatus.AIMMSCPSStatus.HeartHasBeat)
			{
				this.WhyNotVisibleVisibility = Visibility.Collapsed;
			}
			else
			{
				this.WhyNotVisibleText = TranslationSource.Instance["Mapping_Label_NoIMUDetected"];
				this.WhyNotVisibleVisibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Orientation controls follow HeartBeating, a different status flag from the HeartHasBeat
		/// used elsewhere in UpdateDisplay.
		/// </summary>
		private void SetUIControlsVisibility()
		{
			this.IMUOrientationVisibility = this.MainControlService.CurrentStatus.AIMMSCPSStatus.HeartBeating ? Visibility.Visible : Visibility.Collapsed;
			// Resetting the orientation to invalid is offered only in TemporaryFentenorTestMode.
			this.ResetOrientationVisibility = this.MainControlService.CurrentStatus.TemporaryFentenorTestMode ? Visibility.Visible : Visibility.Collapsed;
		}
		#endregion Command Methods
	}
}
