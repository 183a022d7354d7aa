/*
 * Backs a Falcon device settings view with two hardware jumper choices shown as paired boolean
 * options with matching board images, a port-user choice for COM ports 1 to 3, and loop tests for
 * those ports and the external CAN link. The jumper properties keep no copy of their own: they
 * read and write MainControlService.DevicesFalconAdvancedModel, and each write passes the whole
 * model to DevicesFalconAdvancedChange. The port texts, the external CAN text and COM3Visibility
 * are rebuilt only in UpdateDisplay, which runs once at construction and again on each
 * DevicesFalconDevicesAdvancedViewUpdateEvent. The commands set action flags on
 * MainControlService.CurrentStatus and then open selection or message dialogs through base-class
 * helpers.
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
using Fentenor.Plugin.Infrastructure.Services;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class FalconDeviceAdvancedViewModel : CustomViewModelBase
    {
        /// <summary>
        /// UpdateDisplay is subscribed first and then called directly, so the bound texts are
        /// filled from the current model before any update event is published. IntializeCommands
        /// runs before that call so every command property is set by the time the constructor
        /// returns.
        /// </summary>
        public FalconDeviceAdvancedViewModel()
        {
            EventAggregator.GetEvent<DevicesFalconDevicesAdvancedViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }

        private Visibility _cOM3_HopperMeterVisibility;
        public Visibility COM3_HopperMeterVisibility
        {
            get { return _cOM3_HopperMeterVisibility; }
            set { SetProperty(ref _cOM3_HopperMeterVisibility, value); }
        }

        private Visibility _iO1Visibility;
        public Visibility IO1Visibility
        {
            get { return _iO1Visibility; }
            set { SetProperty(ref _iO1Visibility, value); }
        }

        #region Jumper Settings

        /// <summary>
        /// The getter reads the shared model on every access. The setter writes through
        /// COM3_HopperMeter_Method and then raises change notices for the two boolean views and the
        /// image, because all three are computed from the same model field and have no backing
        /// fields. It raises no notice for COM3Visibility, which changes only on the next
        /// UpdateDisplay.
        /// </summary>
        public E_COM3_HopperMeter_Jumper COM3_HopperMeter_Jumper_Value
        {
            get
            {
                return MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper;
            }

            set
            {
                // The model is updated before the notices are raised, so bindings that re-read
                // COM_Value, HopperMeter_Value or JP56Image see the new jumper value.
                COM3_HopperMeter_Method(value);
                OnPropertyChanged(nameof(COM_Value));
                OnPropertyChanged(nameof(HopperMeter_Value));
                OnPropertyChanged(nameof(JP56Image));
            }
        }

        /// <summary>
        /// True only while the model's jumper value is COM. Together with HopperMeter_Value it
        /// shows one enum value as two mutually exclusive flags.
        /// </summary>
        public Boolean COM_Value
        {
            get
            {
                if (MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper == E_COM3_HopperMeter_Jumper.COM)
                    return true;
                else
                    return false;
            }

            set
            {
               // The assigned boolean is not checked: setting this property to either true or
               // false selects COM and goes through the full jumper setter, including the model
               // change call.
               COM3_HopperMeter_Jumper_Value = E_COM3_HopperMeter_Jumper.COM;
            }
        }

        public Boolean HopperMeter_Value
        {
            get
            {
                if (MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper == E_COM3_HopperMeter_Jumper.HopperMeter)
                    return true;
                else
                    return false;
            }

            set
            {
                COM3_HopperMeter_Jumper_Value = E_COM3_HopperMeter_Jumper.HopperMeter;
            }
        }

        /// <summary>
        /// Like JP2Image, this builds a new pack URI image from the model on every read. For
        /// example, HopperMeter gives …;component/images/JP5&amp;6AsHopper.png in the
        /// Fentenor.Plugin.Falcon.Setups assembly. Any jumper value other than the two cases leaves
        /// the file name empty, so the URI ends at images/.
        /// </summary>
        public BitmapImage JP56Image
        {
            get
            {
                string fileName = "";

                switch (MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper)
                {
                    case E_COM3_HopperMeter_Jumper.COM:
                        fileName = "JP5&6AsCOM.png";
                        break;
                    case E_COM3_HopperMeter_Jumper.HopperMeter:
                        fileName = "JP5&6AsHopper.png";
                        break;
                }

                return new BitmapImage(new Uri(String.Format("pack://application:,,,/{0};component/images/{1}", "Fentenor.Plugin.Falcon.Setups", fileName), UriKind.Absolute));
            }

            set
            {
                SetProperty(ref _JP56Image, value);
            }
        }

        /// <summary>
        /// The model field is assigned first, and then the same model instance is handed to
        /// DevicesFalconAdvancedChange, so whatever that call does works with the updated jumper
        /// value.
        /// </summary>
        private void COM3_HopperMeter_Method(E_COM3_HopperMeter_Jumper parameter)
        {
            MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper = parameter;
            MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
        }

        private BitmapImage _JP56Image;

        /// <summary>
        /// Follows the same pattern as the COM3/hopper jumper, applied to IO1_Direction. The setter
        /// writes through IO1ControlMethod and then refreshes the input flag, the output flag and
        /// JP2Image, which are all derived from that field.
        /// </summary>
        public E_IO1_Direction IO1_Jumper_Value
        {
            get
            {
                return MainControlService.DevicesFalconAdvancedModel.IO1_Direction;
            }

            set
            {
                IO1ControlMethod(value);
                OnPropertyChanged(nameof(IO1Input_Value));
                OnPropertyChanged(nameof(IO1Output_Value));
                OnPropertyChanged(nameof(JP2Image));
            }
        }

        public Boolean IO1Input_Value
        {
            get
            {
                if (MainControlService.DevicesFalconAdvancedModel.IO1_Direction == E_IO1_Direction.INPUT)
                    return true;
                else
                    return false;
            }

            set
            {
                // Any assigned boolean selects INPUT; the value written is never read.
                IO1_Jumper_Value = E_IO1_Direction.INPUT;
            }
        }

        public Boolean IO1Output_Value
        {
            get
            {
                if (MainControlService.DevicesFalconAdvancedModel.IO1_Direction == E_IO1_Direction.OUTPUT)
                    return true;
                else
                    return false;
            }

            set
            {
                // Any assigned boolean selects OUTPUT, just as the input flag's setter always
                // selects INPUT.
                IO1_Jumper_Value = E_IO1_Direction.OUTPUT;
            }
        }

        public BitmapImage JP2Image
        {
            // A new image is built from the model's IO1 direction on each read. For example,
            // OUTPUT gives …;component/images/JP2Output.png in the Fentenor.Plugin.Falcon.Setups
            // assembly.
            get
            {
                string fileName = "";

                switch (MainControlService.DevicesFalconAdvancedModel.IO1_Direction)
                {
                    case E_IO1_Direction.INPUT:
                        fileName = "JP2Input.png";
                        break;
                    case E_IO1_Direction.OUTPUT:
                        fileName = "JP2Output.png";
                        break;
                }

                return new BitmapImage(new Uri(String.Format("pack://application:,,,/{0};component/images/{1}", "Fentenor.Plugin.Falcon.Setups", fileName), UriKind.Absolute));
            }

            set
            {
                SetProperty(ref _JP2Image, value);
            }
        }

        /// <summary>
        /// Mirrors COM3_HopperMeter_Method: the direction is stored on the shared model before that
        /// model is passed to DevicesFalconAdvancedChange.
        /// </summary>
        private void IO1ControlMethod(E_IO1_Direction parameter)
        {
            MainControlService.DevicesFalconAdvancedModel.IO1_Direction = parameter;
            MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
        }

        private BitmapImage _JP2Image;

        #endregion Jumper Settings

        #region Start Stop

        private string _COM1Text;
        public string COM1Text
        {
            get { return _COM1Text; }
            set { SetProperty(ref _COM1Text, value); }
        }

        public ICommand COMPortCommand1 { get; private set; }

        private List<MenuItemCommand> _COMPortCommands1 = new List<MenuItemCommand>();

        private string _COM2Text;
        public string COM2Text
        {
            get { return _COM2Text; }
            set { SetProperty(ref _COM2Text, value); }
        }
        public ICommand COMPortCommand2 { get; private set; }

        private string _COM3Text;
        public string COM3Text
        {
            get { return _COM3Text; }
            set { SetProperty(ref _COM3Text, value); }
        }

        public ICommand COMPortCommand3 { get; private set; }

        public ICommand StartStopCOM1Command { get; private set; }
        public ICommand StartStopCOM2Command { get; private set; }
        public ICommand StartStopCOM3Command { get; private set; }

        /// <summary>
        /// All seven commands share SetupsGlobalMethods.CanExecute as their can-execute check. Each
        /// one maps a bound ICommand to one private handler in this class.
        /// </summary>
        private void IntializeCommands()
        {
            COMPortCommand1 = new DelegateCommand(COMPortMethod1, SetupsGlobalMethods.CanExecute);
            COMPortCommand2 = new DelegateCommand(COMPortMethod2, SetupsGlobalMethods.CanExecute);
            COMPortCommand3 = new DelegateCommand(COMPortMethod3, SetupsGlobalMethods.CanExecute);
            StartStopCOM1Command = new DelegateCommand(StartStopCOM1Method, SetupsGlobalMethods.CanExecute);
            StartStopCOM2Command = new DelegateCommand(StartStopCOM2Method, SetupsGlobalMethods.CanExecute);
            StartStopCOM3Command = new DelegateCommand(StartStopCOM3Method, SetupsGlobalMethods.CanExecute);
            StartStopExtCAN = new DelegateCommand(StartStopExtCANMethod, SetupsGlobalMethods.CanExecute);
        }

        private bool _startStopCOM1Enabled;
        public bool StartStopCOM1Enabled
        {
            get
            {
                return _startStopCOM1Enabled;
            }
            set
            {
                SetProperty(ref _startStopCOM1Enabled, value);
            }
        }

        private bool _startStopCOM2Enabled;
        public bool StartStopCOM2Enabled
        {
            get
            {
                return _startStopCOM2Enabled;
            }
            set
            {
                SetProperty(ref _startStopCOM2Enabled, value);
            }
        }

        private bool _startStopCOM3Enabled;
        public bool StartStopCOM3Enabled
        {
            get
            {
                return _startStopCOM3Enabled;
            }
            set
            {
                SetProperty(ref _startStopCOM3Enabled, value);
            }
        }

        private string _startStopCOM1Text;
        public string StartStopCOM1Text
        {
            get
            {
                return _startStopCOM1Text;
            }
            set
            {
                SetProperty(ref _startStopCOM1Text, value);
            }
        }

        private string _startStopCOM2Text;
        public string StartStopCOM2Text
        {
            get
            {
                return _startStopCOM2Text;
            }
            set
            {
                SetProperty(ref _startStopCOM2Text, value);
            }
        }

        private string _startStopCOM3Text;
        public string StartStopCOM3Text
        {
            get
            {
                return _startStopCOM3Text;
            }
            set
            {
                SetProperty(ref _startStopCOM3Text, value);
            }
        }

        /// <summary>
        /// Builds the localized loop-test message with {0} set to "1", marks the COM1 CAN action as
        /// needed with LoopTest as the port user, and only then shows the broadcast dialog. The
        /// COM2 and COM3 handlers differ only in the port number and the action object.
        /// </summary>
        private void StartStopCOM1Method()
        {
            MessageDialogInputData inputData = new MessageDialogInputData(String.Format(TranslationSource.Instance["Dialog_Message_COMLoopTest"], "1"));
            MainControlService.CurrentStatus.DoActions.CAN_SetCOM1Device.SetActionNeeded(E_PortUsers.LoopTest);
            ShowMessageDialog(E_MessageDialogType.FalconCANBroadcast, inputData);

        }

        private void StartStopCOM2Method()
        {
            MessageDialogInputData inputData = new MessageDialogInputData(String.Format(TranslationSource.Instance["Dialog_Message_COMLoopTest"], "2"));
            MainControlService.CurrentStatus.DoActions.CAN_SetCOM2Device.SetActionNeeded(E_PortUsers.LoopTest);
            ShowMessageDialog(E_MessageDialogType.FalconCANBroadcast, inputData);
        }

        private void StartStopCOM3Method()
        {
            MessageDialogInputData inputData = new MessageDialogInputData(String.Format(TranslationSource.Instance["Dialog_Message_COMLoopTest"], "3"));
            MainControlService.CurrentStatus.DoActions.CAN_SetCOM3Device.SetActionNeeded(E_PortUsers.LoopTest);
            ShowMessageDialog(E_MessageDialogType.FalconCANBroadcast, inputData);
        }

        /// <summary>
        /// Offers the port users whose feature flags are on in AdvancedVisibilityModel, in a fixed
        /// order: AG, then Transland_Meterate, then Legacy_IntelliFlow. For example, with only
        /// AGLaser and ControllerLegacyIntelliFlow true, the list is the AG name, then the
        /// Legacy_IntelliFlow name, then None.
        /// </summary>
        private void COMPortMethod1()
        {
            List<String> COMUserList = new List<String>();

            if (MainControlService.AdvancedVisibilityModel.AGLaser)
            {
                COMUserList.Add(E_PortUsers.AG.ToName()); // AG
            }
            if (MainControlService.AdvancedVisibilityModel.ControllerTranslandMeterate)
            {
                COMUserList.Add(E_PortUsers.Transland_Meterate.ToName()); // Transland/Meterate
            }
            if (MainControlService.AdvancedVisibilityModel.ControllerLegacyIntelliFlow)
            {
                COMUserList.Add(E_PortUsers.Legacy_IntelliFlow.ToName()); // Legacy/IntelliFlow
            }

            var comUserList = COMUserList.ConvertToObservableCollection();
            // None is appended after the conversion, so it is always offered and always last, even
            // when every flag is off and it is the only entry.
            comUserList.Add(E_PortUsers.None.ToName());


            // The current user of slot 0 is preselected as it is. If its feature flag is now off,
            // the preselected name is not among the offered items.
            String selectedItem = MainControlService.DevicesCOMPortModel.COMPortDeviceArray[0].PortUser.ToName();

            // The title is formatted with port "1". The index 0 matches the array slot read above,
            // and the final 3 is passed the same way by all three port methods.
            ShowSelectionDialog(E_SelectionDialogType.DevicesCOMPortSelection, String.Format(TranslationSource.Instance["Dialog_Title_COMPort"], "1"), selectedItem, comUserList, 0, 3);
        }

        /// <summary>
        /// The same as COMPortMethod1, except that it reads slot 1 and uses port "2" in the title
        /// and index 1 in the dialog call.
        /// </summary>
        private void COMPortMethod2()
        {
            List<String> COMUserList = new List<String>();

            if (MainControlService.AdvancedVisibilityModel.AGLaser)
            {
                COMUserList.Add(E_PortUsers.AG.ToName()); // AG
            }
            if (MainControlService.AdvancedVisibilityModel.ControllerTranslandMeterate)
            {
                COMUserList.Add(E_PortUsers.Transland_Meterate.ToName()); // Transland/Meterate
            }
            if (MainControlService.AdvancedVisibilityModel.ControllerLegacyIntelliFlow)
            {
                COMUserList.Add(E_PortUsers.Legacy_IntelliFlow.ToName()); // Legacy/IntelliFlow
            }

            var comUserList = COMUserList.ConvertToObservableCollection();
            comUserList.Add(E_PortUsers.None.ToName());

            String selectedItem = MainControlService.DevicesCOMPortModel.COMPortDeviceArray[1].PortUser.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DevicesCOMPortSelection, String.Format(TranslationSource.Instance["Dialog_Title_COMPort"], "2"), selectedItem, comUserList, 1, 3);
        }

        /// <summary>
        /// The same as COMPortMethod1, except that it reads slot 2 and uses port "3" in the title
        /// and index 2 in the dialog call.
        /// </summary>
        private void COMPortMethod3()
        {
            List<String> COMUserList = new List<String>();

            if (MainControlService.AdvancedVisibilityModel.AGLaser)
            {
                COMUserList.Add(E_PortUsers.AG.ToName()); // AG
            }
            if (MainControlService.AdvancedVisibilityModel.ControllerTranslandMeterate)
            {
                COMUserList.Add(E_PortUsers.Transland_Meterate.ToName()); // Transland/Meterate
            }
            if (MainControlService.AdvancedVisibilityModel.ControllerLegacyIntelliFlow)
            {
                COMUserList.Add(E_PortUsers.Legacy_IntelliFlow.ToName()); // Legacy/IntelliFlow
            }

            var comUserList = COMUserList.ConvertToObservableCollection();
            comUserList.Add(E_PortUsers.None.ToName());

            String selectedItem = MainControlService.DevicesCOMPortModel.COMPortDeviceArray[2].PortUser.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DevicesCOMPortSelection, String.Format(TranslationSource.Instance["Dialog_Title_COMPort"], "3"), selectedItem, comUserList, 2, 3);
        }

        /// <summary>
        /// Visibility is recomputed before the texts. The method reads COMPortDeviceArray slots 0
        /// to 2, so it depends on that array holding at least three entries.
        /// </summary>
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();

            // Each port line is the localized COM label with {0} set to the port number, followed
            // by ": " and the name of the slot's current port user. For example, slot 1 holding
            // None gives the label for "2", then ": ", then None's name.
            COM1Text = string.Format(TranslationSource.Instance["Global_Text_COM"], "1") + ": " + MainControlService.DevicesCOMPortModel.COMPortDeviceArray[0].PortUser.ToName();
            COM2Text = string.Format(TranslationSource.Instance["Global_Text_COM"], "2") + ": " + MainControlService.DevicesCOMPortModel.COMPortDeviceArray[1].PortUser.ToName();
            COM3Text = string.Format(TranslationSource.Instance["Global_Text_COM"], "3") + ": " + MainControlService.DevicesCOMPortModel.COMPortDeviceArray[2].PortUser.ToName();
            // The external CAN line joins the localized label to the name of
            // CurrentStatus.CANDataSource, so it follows the status object, not the advanced
            // model.
            ExtCANText = TranslationSource.Instance["FalconDevices_Text_ExternalCAN"] + ": " + MainControlService.CurrentStatus.CANDataSource.ToName();
        }

        #endregion Start Stop

        #region External CAN

        private string _extCANText;

        public string ExtCANText
        {
            get { return _extCANText; }
            set { SetProperty(ref _extCANText, value); }
        }

        public ICommand StartStopExtCAN { get; private set; }

        /// <summary>
        /// Set only by SetUIControlsVisibility. It therefore reflects the jumper value as of the
        /// last UpdateDisplay, not each jumper change.
        /// </summary>
        private Visibility _COM3Visibility;
        public Visibility COM3Visibility
        {
            get
            {
                return _COM3Visibility;
            }

            set
            {
                SetProperty(ref _COM3Visibility, value);
            }
        }

        /// <summary>
        /// Follows the same order as the COM loop tests: the external CAN action is flagged first,
        /// with NotUsed as its data source, and then the FalconCANExt dialog is shown with the
        /// localized loop-test message.
        /// </summary>
        private void StartStopExtCANMethod()
        {
            MessageDialogInputData inputData = new MessageDialogInputData(TranslationSource.Instance["Dialog_Message_ExCANLoopTest"]);
            MainControlService.CurrentStatus.DoActions.CAN_SetExtCANDevice.SetActionNeeded(E_FalconuPExtCANDataSourceForSetup.NotUsed);
            ShowMessageDialog(E_MessageDialogType.FalconCANExt, inputData);
        }
        #endregion External CAN

        private void SetUIControlsVisibility()
        {
            // COM3 controls are shown only when the jumper is set to COM. Any other value,
            // including HopperMeter, gives Collapsed, which in WPF also removes the controls from
            // the layout.
            COM3Visibility = (MainControlService.DevicesFalconAdvancedModel.COM3_HopperMeter_Jumper == E_COM3_HopperMeter_Jumper.COM) ? Visibility.Visible : Visibility.Collapsed;
        }

    }
}
