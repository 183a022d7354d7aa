/*
 * Shows the aircraft's liquid total hopper volume and dry total hopper weight from
 * MainControlService.DevicesAircraftSetupModel as formatted text, and lets the user open a numeric
 * input dialog for each. UpdateDisplay fills both display strings once on construction and again
 * on every DevicesAircraftSetupViewUpdateEvent. The commands only open dialogs seeded with the
 * current values and never write to the model here.
 */
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class AircraftSetupViewModel : CustomViewModelBase
    {
        private string _totalHopperVolumeDisplay;
        public string TotalHopperVolumeDisplay
        {
            get { return _totalHopperVolumeDisplay; }
            set { SetProperty(ref _totalHopperVolumeDisplay, value); }
        }

        private string _totalHopperWeightDisplay;
        public string TotalHopperWeightDisplay
        {
            get { return _totalHopperWeightDisplay; }
            set { SetProperty(ref _totalHopperWeightDisplay, value); }
        }

        /// <summary>
        /// Subscribe, create the commands, then populate once so the bound text has values from
        /// construction on.
        /// </summary>
        public AircraftSetupViewModel() : base()
        {
            EventAggregator.GetEvent<Infrastructure.Events.DevicesAircraftSetupViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }


        public ICommand TotalHopperVolumeCommand { get; private set; }
        public ICommand TotalHopperWeightCommand { get; private set; }
        /// <summary>
        /// Both commands share SetupsGlobalMethods.CanExecute, so they are enabled or disabled
        /// together.
        /// </summary>
        private void IntializeCommands()
        {
            TotalHopperVolumeCommand = new Prism.Commands.DelegateCommand(ShowTotalHopperVolumeInput, SetupsGlobalMethods.CanExecute);
            TotalHopperWeightCommand = new Prism.Commands.DelegateCommand(TotalHopperWeightMethod, SetupsGlobalMethods.CanExecute);
        }

        private void ShowTotalHopperVolumeInput()
        {
            // Seeds the dialog with the liquid hopper volume; the dialog type marks which setting
            // the entered value is for.
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid);
            ShowNumericInputDialog(E_NumericDialogType.DevicesAircraftSetupTotalHopperVolume, inputData, -1);
        }

        private void TotalHopperWeightMethod()
        {
            // Uses the dry hopper weight, the same value UpdateDisplay shows in
            // TotalHopperWeightDisplay.
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry);
            ShowNumericInputDialog(E_NumericDialogType.DevicesAircraftSetupTotalHopperWeight, inputData, -1);
        }

        /// <summary>
        /// Reformats both values with forced units; it re-runs on each update event so the text
        /// follows model changes published through that event.
        /// </summary>
        private void UpdateDisplay()
        {
            TotalHopperVolumeDisplay = MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.FormattedText(E_FormattedTextSeparators.CommasWithForcedUnits);
            TotalHopperWeightDisplay = MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.FormattedText(E_FormattedTextSeparators.CommasWithForcedUnits);
            SetUIControlsVisibility();
        }

        private void SetUIControlsVisibility()
        {
        }


    }
}
