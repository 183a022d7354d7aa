/*
 * Presents the ag laser settings on a setup page. It shows three numeric values from
 * MainControlService.DevicesAgLaserModel as formatted text, along with the COM port the ag laser
 * is assigned to. Bound commands open numeric input dialogs, or a COM port selection dialog,
 * seeded with the current model values; this class never writes to the models itself.
 * UpdateDisplay rebuilds all bound text from the models. It runs once on construction and again
 * whenever DevicesAgLaserViewUpdateEvent is published.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// Every bound property below is set through SetProperty, so each assignment made in
    /// UpdateDisplay goes through the base class's change handling.
    /// </summary>
    public class AgLaserViewModel : CustomViewModelBase
    {
        private string _agLaserOffsetText;
        public string AgLaserOffsetText
        {
            get { return _agLaserOffsetText; }
            set { SetProperty(ref _agLaserOffsetText, value); }
        }

        private string _agLaserMaxHeightText;
        public string AgLaserMaxHeightText
        {
            get { return _agLaserMaxHeightText; }
            set { SetProperty(ref _agLaserMaxHeightText, value); }
        }

        private string _agLaserMinHeightText;
        public string AgLaserMinHeightText
        {
            get { return _agLaserMinHeightText; }
            set { SetProperty(ref _agLaserMinHeightText, value); }
        }

        private string _COMText;
        public string COMText
        {
            get { return _COMText; }
            set { SetProperty(ref _COMText, value); }
        }

        /// <summary>
        /// Collapsed when the ag laser has no COM port index from 0 to 2, which hides the setup
        /// controls; in this class it is set only by UpdateDisplay.
        /// </summary>
        private Visibility _agLaserSetupVisibility;
        public Visibility AgLaserSetupVisibility
        {
            get { return _agLaserSetupVisibility; }
            set { SetProperty(ref _agLaserSetupVisibility, value); }
        }


        /// <summary>
        /// Order matters here: subscribe to the update event, create the commands, then fill the
        /// display once so the bound text has values from construction on.
        /// </summary>
        public AgLaserViewModel() : base()
        {
            EventAggregator.GetEvent<Infrastructure.Events.DevicesAgLaserViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }

        public ICommand AgLaserOffsetCommand { get; private set; }
        public ICommand AgLaserMaxCommand { get; private set; }
        public ICommand AgLaserMinCommand { get; private set; }
        public ICommand COMPortCommand { get; private set; }

        /// <summary>
        /// All four commands share SetupsGlobalMethods.CanExecute as their enable check, so one
        /// rule enables or disables them together.
        /// </summary>
        private void IntializeCommands()
        {
            AgLaserOffsetCommand = new Prism.Commands.DelegateCommand(ShowAgLaserOffsetInput, SetupsGlobalMethods.CanExecute);
            AgLaserMaxCommand = new Prism.Commands.DelegateCommand(ShowAgLaserMaxInput, SetupsGlobalMethods.CanExecute);
            AgLaserMinCommand = new Prism.Commands.DelegateCommand(ShowAgLaserMinInput, SetupsGlobalMethods.CanExecute);
            COMPortCommand = new Prism.Commands.DelegateCommand(COMPortMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Builds the entries for the COM port dialog: one per available port, labelled with the
        /// device currently using it, then a None entry. It preselects the entry for the port the
        /// ag laser already holds.
        /// </summary>
        private void COMPortMethod()
        {
            List<string> stringListForUserCOMs = new List<string>();
            // Array index 0 is COM1 and index 1 is COM2. Each label is the Global_Text_COM format
            // filled with the port number, followed by the name of the port's current user.
            stringListForUserCOMs.Add(string.Format(TranslationSource.Instance["Global_Text_COM"], "1") + ": " + MainControlService.DevicesCOMPortModel.COMPortDeviceArray[0].PortUser.ToName(false));
            stringListForUserCOMs.Add(string.Format(TranslationSource.Instance["Global_Text_COM"], "2") + ": " + MainControlService.DevicesCOMPortModel.COMPortDeviceArray[1].PortUser.ToName(false));

            // COM3 is offered only when the COM3/hopper meter jumper is set to COM3, so the list
            // ends up with three or four entries.
            if (MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper == E_COM3_HopperMeter_Jumper.COM3)
            {
                stringListForUserCOMs.Add(string.Format(TranslationSource.Instance["Global_Text_COM"], "3") + ": " + MainControlService.DevicesCOMPortModel.COMPortDeviceArray[2].PortUser.ToName(false));
            }

            stringListForUserCOMs.Add(E_COMPorts.None.ToName(false));

            ObservableCollection<string> COMPortsInUse = stringListForUserCOMs.ConvertToObservableCollection(false);

            // FindCOMPortFromUser gives a zero-based index, and adding 1 turns it into the port
            // number; a result of -1 becomes 0, which selects None below.
            int portInUse = MainControlService.DevicesCOMPortModel.FindCOMPortFromUser(E_PortUsers.AgLaser) + 1;
            // The selected text is built the same way as the list entries, with AgLaser as the
            // user, so it matches the entry for the ag laser's port. For example, index 1 gives
            // portInUse 2 and selects the COM2 entry.
            string selectedText = portInUse != 0 ? string.Format(TranslationSource.Instance["Global_Text_COM"], portInUse.ToString()) + ": " + E_PortUsers.AgLaser.ToName(false) : E_COMPorts.None.ToName(false);

            ShowSelectionDialog(E_SelectionDialogType.AgLaserCOMPortSelection, TranslationSource.Instance["Dialog_Title_AgLaserCOM"], selectedText, COMPortsInUse, -1, 3, true);
        }

        /// <summary>
        /// Opens the numeric dialog seeded with the current offset; the E_NumericDialogType value
        /// identifies which setting the entered value belongs to.
        /// </summary>
        private void ShowAgLaserOffsetInput()
        {
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.DevicesAgLaserModel.AgLaserOffset);
            ShowNumericInputDialog(E_NumericDialogType.AgLaserOffset, inputData, -1);
        }

        private void ShowAgLaserMaxInput()
        {
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.DevicesAgLaserModel.AgLaserMaxHeight);
            ShowNumericInputDialog(E_NumericDialogType.AgLaserMaxHeight, inputData, -1);
        }

        private void ShowAgLaserMinInput()
        {
            NumericDialogInputData inputData = new NumericDialogInputData(MainControlService.DevicesAgLaserModel.AgLaserMinHeight);
            ShowNumericInputDialog(E_NumericDialogType.AgLaserMinHeight, inputData, -1);
        }

        /// <summary>
        /// Refreshes all bound text from the models; it is called from the constructor and on every
        /// DevicesAgLaserViewUpdateEvent.
        /// </summary>
        private void UpdateDisplay()
        {
            AgLaserOffsetText = MainControlService.DevicesAgLaserModel.AgLaserOffset.FormattedText(E_FormattedTextSeparators.CommasWithForcedUnits);
            AgLaserMaxHeightText = MainControlService.DevicesAgLaserModel.AgLaserMaxHeight.FormattedText(E_FormattedTextSeparators.CommasWithForcedUnits);
            AgLaserMinHeightText = MainControlService.DevicesAgLaserModel.AgLaserMinHeight.FormattedText(E_FormattedTextSeparators.CommasWithForcedUnits);

            SetUIControlsVisibility();

            int portInUse = MainControlService.DevicesCOMPortModel.FindCOMPortFromUser(E_PortUsers.AgLaser);
            // Only indexes 0 to 2 map to COM1 to COM3, and any other result, such as -1, counts as
            // no port. For example, index 2 shows the COM3 label and makes the setup controls
            // visible.
            if (portInUse >= 0 && portInUse <= 2)
            {
                COMText = TranslationSource.Instance["Global_Text_AgLaser"] + ": " + string.Format(TranslationSource.Instance["Global_Text_COM"], (portInUse + 1).ToString());
                AgLaserSetupVisibility = Visibility.Visible;
            }
            else
            {
                COMText = TranslationSource.Instance["Global_Text_AgLaser"] + ": " + TranslationSource.Instance["Global_Text_NoCOM"];
                AgLaserSetupVisibility = Visibility.Collapsed;
            }
        }

        private void SetUIControlsVisibility()
        {
        }

    }
}
