/*
 * Backs the waypoint (pin) setup page by mirroring the active pin of
 * MainControlService.MappingGeneralPinsModel into bound text and visibility properties and turning
 * each button into a dialog request. UpdateDisplay runs once at construction and again whenever
 * MappingPinsSetupViewUpdateEvent fires, recomputing visibility first and then the pin texts. Most
 * command handlers only open dialogs seeded with the active pin's current values, and this class
 * does not apply the chosen values itself. NewPinsMethod and the direct branch of SetHomeMethod
 * are the only places here that change the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using Prism.Mvvm;
using Fentenor.Plugin.Infrastructure.Events;
using System.Windows;
using System.Windows.Input;
using Prism.Commands;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Infrastructure.Services;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    class MappingPinsViewModel : CustomViewModelBase
    {

        //----------------------------------------------------------------
        // PRIVATE VALUES
        //----------------------------------------------------------------
        private readonly IFlyoutService _flyoutService;  //Flyout Panel Interface

        /// <summary>
        /// Backing fields for the bound properties below. Every assignment in this class goes
        /// through the matching property, so SetProperty can notify the view.
        /// </summary>
        private Visibility _pinsListVisibility;
        private Visibility _deletePinsCommandVisibility;
        private Visibility _pinsNameVisibility;
        private string _pinsNameText;
        private string _latitudeText;
        private string _longitudeText;
        private Visibility _latLonVisible;
        private Visibility _setHomeVisibility;
        private string _pinTypeText;

        //----------------------------------------------------------------
        // PUBLIC VALUES
        //----------------------------------------------------------------
        public Visibility PinsListVisibility
        {
            get
            {
                return _pinsListVisibility;
            }
            set
            {
                SetProperty(ref _pinsListVisibility, value);
            }
        }

        public Visibility DeletePinsCommandVisibility
        {
            get
            {
                return _deletePinsCommandVisibility;
            }
            set
            {
                SetProperty(ref _deletePinsCommandVisibility, value);
            }
        }

        public Visibility PinsNameVisibility
        {
            get
            {
                return _pinsNameVisibility;
            }
            set
            {
                SetProperty(ref _pinsNameVisibility, value);
            }
        }

        public string PinsNameText
        {
            get { return _pinsNameText; }
            set { SetProperty(ref _pinsNameText, value); }
        }

        public string LatitudeText
        {
            get { return _latitudeText; }
            set { SetProperty(ref _latitudeText, value); }
        }

        public string LongitudeText
        {
            get { return _longitudeText; }
            set { SetProperty(ref _longitudeText, value); }
        }

        public Visibility LatLonVisible
        {
            get
            {
                return _latLonVisible;
            }
            set
            {
                SetProperty(ref _latLonVisible, value);
            }
        }

        public Visibility SetHomeVisibility
        {
            get
            {
                return _setHomeVisibility;
            }
            set
            {
                SetProperty(ref _setHomeVisibility, value);
            }
        }

        public string PinTypeText
        {
            get { return _pinTypeText; }
            set { SetProperty(ref _pinTypeText, value); }
        }

        //----------------------------------------------------------------
        // CONSTRUCTORS
        //----------------------------------------------------------------
        public MappingPinsViewModel(IFlyoutService flyoutService)
        {
            // Subscribe to the Event
            this.EventAggregator
                .GetEvent<MappingPinsSetupViewUpdateEvent>()
                .Subscribe(UpdateDisplay);

            //Flyout Service
            _flyoutService = flyoutService;

            // Initialize Commands
            IntializeCommands();
            // Runs after the commands exist, so the properties reflect the model before any update
            // event has been published.
            UpdateDisplay();
        }

        //----------------------------------------------------------------
        // PUBLIC COMMANDS
        //----------------------------------------------------------------
        public ICommand PinsListCommand { get; private set; }
        public ICommand NewPinsCommand { get; private set; }
        public ICommand DeletePinsCommand { get; private set; }
        public ICommand PinsNameCommand { get; private set; }
        public ICommand LatitudeCommand { get; private set; }
        public ICommand LongitudeCommand { get; private set; }
        public ICommand SetHomeCommand { get; private set; }
        public ICommand PinTypeCommand { get; private set; }

        //Initialize Commands
        private void IntializeCommands()
        {
            // All eight commands evaluate the same SetupsGlobalMethods.CanExecute predicate.
            PinsListCommand = new DelegateCommand(PinsListMethod, SetupsGlobalMethods.CanExecute);
            NewPinsCommand = new DelegateCommand(NewPinsMethod, SetupsGlobalMethods.CanExecute);
            DeletePinsCommand = new DelegateCommand(DeletePinsMethod, SetupsGlobalMethods.CanExecute);
            PinsNameCommand = new DelegateCommand(PinsNameMethod, SetupsGlobalMethods.CanExecute);
            LatitudeCommand = new DelegateCommand(LatitudeMethod, SetupsGlobalMethods.CanExecute);
            LongitudeCommand = new DelegateCommand(LongitudeMethod, SetupsGlobalMethods.CanExecute);
            SetHomeCommand = new DelegateCommand(SetHomeMethod, SetupsGlobalMethods.CanExecute);
            PinTypeCommand = new DelegateCommand(PinTypeMethod, SetupsGlobalMethods.CanExecute);
        }

        //Command Methods
        private void PinTypeMethod()
        {

            // Offers the three pin types by display name. The selection dialog gets the active
            // pin's type name as the preselected value and is tagged MappingPinType.
            var List = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>
                {
                    E_PinType.Waypoint.ToName(),
                    E_PinType.ObstacleLine.ToName(),
                    E_PinType.ObstaclePoint.ToName()
                });

            string Value = MainControlService.MappingGeneralPinsModel.ActivePin().PinType.ToName();

            ShowSelectionDialog(E_SelectionDialogType.MappingPinType, "Waypoint Type", Value, List);
        }

        private void SetHomeMethod()
        {
            // A non-negative result is treated below as the position in GeneralPinList of an
            // existing home pin.
            int Index = MainControlService.MappingGeneralPinsModel.IndexForHome();

            // Example: with A at index 0 marked home and B active, Index is 0 and B is not home,
            // so the user is asked to replace A with B. If no pin is home (negative Index), or the
            // active pin already is home, the else branch marks the active pin home directly.
            if (!MainControlService.MappingGeneralPinsModel.ActivePin().HomePin && Index >= 0)
            {
                var details = new MessageDialogInputData(
                    String.Format("{0} is the currently the Home Pin.\r\nReplace with {1}?", 
                        MainControlService.MappingGeneralPinsModel.GeneralPinList[Index].PinDescription, 
                        MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription),
                    E_MessageDialogButtons.OkCancel, "", false, false, 
                    E_MessageDialogType.Notification);

                // Nothing changes here. Any replacement follows from the ConfirmOverwriteDefaultHomePin
                // dialog response.
                ShowMessageDialog(E_MessageDialogType.ConfirmOverwriteDefaultHomePin, details, E_FlightMode.None);
            }
            else
            {
                // The active pin is edited in place, and the whole model is then passed to
                // MappingGeneralPinsChange so the change goes through MainControlService.
                MainControlService.MappingGeneralPinsModel.ActivePin().HomePin = true;
                MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
            }
        }

        private void LatitudeMethod()
        {
            // Seeds the coordinate dialog with the active pin's stored latitude and the user's
            // LatLonFormat. isLatitute selects latitude handling, and WaypointLat tags the dialog.
            CoordinateDialogInputData details = new CoordinateDialogInputData(MainControlService.MappingGeneralPinsModel.ActivePin().Latitude, MainControlService.DisplayUnitSystemModel.LatLonFormat, isLatitute: true);

            ShowCoordinateInputDialog(E_CoordinateDialogType.WaypointLat, details);
        }

        private void LongitudeMethod()
        {
            // Mirror of LatitudeMethod, with isLatitute false and the WaypointLon tag.
            CoordinateDialogInputData details = new CoordinateDialogInputData(MainControlService.MappingGeneralPinsModel.ActivePin().Longitude, MainControlService.DisplayUnitSystemModel.LatLonFormat, isLatitute: false);

            ShowCoordinateInputDialog(E_CoordinateDialogType.WaypointLon, details);
        }

        private void NewPinsMethod()
        {
            // Captured before the append because CurrentPinIndex is moved to the new pin below. It
            // is handed to the dialog as its return index.
            int OldIndex = MainControlService.MappingGeneralPinsModel.CurrentPinIndex;

            // The new pin is appended, given the translated default name and made current, so
            // ActivePin() below returns it. Example: with three pins and index 1 selected, the new
            // pin lands at index 3, CurrentPinIndex becomes 3, and OldIndex 1 goes to the dialog.
            MainControlService.MappingGeneralPinsModel.GeneralPinList.Add(new GeneralPin());
            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].PinDescription = TranslationSource.Instance["Dialog_Default_Waypoint"];
            MainControlService.MappingGeneralPinsModel.CurrentPinIndex = (MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1);
            ErrorCorrection(true);

            // Unlike the list in EditPinName, this one holds every name, including the new pin's
            // own default name.
            List<string> List = MainControlService.MappingGeneralPinsModel.GeneralPinList.Select(a => a.PinDescription).ToList();

            StringDialogInputData details = new StringDialogInputData(MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription, TranslationSource.Instance["Dialog_Label_Waypoint"], false, List, TranslationSource.Instance["Dialog_Default_Waypoint"]);
            // The new pin opens with adding true, while a plain rename passes false.
            ShowStringInputDialog(E_StringDialogType.NameWaypoint, adding: true, details, OldIndex);
        }
        private void PinsNameMethod()
        {
            // A rename from the name button passes -1 as the return index, whereas NewPinsMethod
            // passes the previously selected index.
            EditPinName(-1);
        }

        private void EditPinName(int returnIndex)
        {
            //get a list of the general pin names
            List<string> List = new List<string>();
            // Collects the other pins' names. string.Equals is ordinal and case-sensitive, and any
            // pin whose name equals the active one's is left out, so a duplicate of the active
            // name is excluded too.
            foreach (var gp in MainControlService.MappingGeneralPinsModel.GeneralPinList)
            {
                if (!string.Equals(gp.PinDescription, MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription) ) {
                     List.Add(gp.PinDescription);
                }
            }

            StringDialogInputData details = new StringDialogInputData(MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription, TranslationSource.Instance["Dialog_Label_Waypoint"], false, List, TranslationSource.Instance["Dialog_Default_Waypoint"]);
            ShowStringInputDialog(E_StringDialogType.NameWaypoint, adding: false, details, returnIndex);
        }

        private void ErrorCorrection(bool silent = false)
        {
        }

        /// <summary>
        /// The prompt fills Dialog_Message_DeleteX with the active pin's description and offers Yes
        /// and No buttons.
        /// </summary>
        private void DeletePinsMethod()
        {
            // Only prompts. Any removal follows from the ConfirmGeneralPinDeletion response.
            var details = new MessageDialogInputData(
                string.Format(TranslationSource.Instance["Dialog_Message_DeleteX"], MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription),
                E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.Notification);

            ShowMessageDialog(E_MessageDialogType.ConfirmGeneralPinDeletion, details, E_FlightMode.None);
        }


        private void PinsListMethod()
        {
            // Display list for the selection dialog: a leading None entry that stays first,
            // followed by the sorted display names of all pins, where a home pin's name is wrapped
            // in the Mapping_Text_Home template.
            var List = new System.Collections.ObjectModel.ObservableCollection<string>();
            var PlList = new List<string>();

            foreach (var gp in MainControlService.MappingGeneralPinsModel.GeneralPinList)
            {
                if (gp.HomePin)
                {
                    PlList.Add(string.Format(TranslationSource.Instance["Mapping_Text_Home"], gp.PinDescription));
                }
                else{
                    PlList.Add(gp.PinDescription);
                }
            }
            // Sorts the formatted strings with the default culture-aware comparer, so a home pin
            // sorts by its wrapped text rather than its bare name.
            PlList.Sort();
            List.Add(TranslationSource.Instance["Global_Text_None"]);
            foreach (var gp in PlList)
            {
                List.Add(gp);
            }

            // currentTitle is built the same way as the list entries, so it equals one of them.
            // Example: an active home pin named Alpha yields the same Mapping_Text_Home string
            // that was added for Alpha above.
            string currentTitle = TranslationSource.Instance["Global_Text_None"];

            // A negative CurrentPinIndex means no selection, and ActivePin() is only called past
            // this check.
            if (MainControlService.MappingGeneralPinsModel.CurrentPinIndex >= 0)
            {
                currentTitle = MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription;
                if (MainControlService.MappingGeneralPinsModel.ActivePin().HomePin)
                {
                    currentTitle = string.Format(TranslationSource.Instance["Mapping_Text_Home"], MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription);
                }
            }

            ShowSelectionListDialog(E_SelectionListDialogType.GeneralPins, TranslationSource.Instance["Dialog_Title_Waypoint"], currentTitle, List);
        }

        //----------------------------------------------------------------
        // ONCHANGE EVENTS
        //----------------------------------------------------------------
        //On Change Method
        private void UpdateDisplay()
        {
            // Visibility is set first and regardless of HasPin. When HasPin is false, the four
            // text properties keep their previous values.
            SetUIControlsVisibility();

            if (MainControlService.MappingGeneralPinsModel.HasPin())
            {
                ErrorCheck();

                if (MainControlService.MappingGeneralPinsModel.ActivePin().HomePin)
                {
                    // Each pin text is a label, a colon, a line break and then the description.
                    // The label differs for the home pin.
                    PinsNameText = String.Format(TranslationSource.Instance["Mapping_Text_HomeWaypoint"] + ":\r\n{0}", MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription);
                }
                else
                {
                    PinsNameText = String.Format(TranslationSource.Instance["Global_Text_Waypoint"] + ":\r\n{0}", MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription);
                }

                // Coordinates are converted from the stored values with the current LatLonFormat
                // on every update, so a format change shows once this method runs again.
                LatitudeText = TranslationSource.Instance["Global_Text_Latitude"] + ": " + SLDouble.ConvertCoordinateToUserString(MainControlService.MappingGeneralPinsModel.ActivePin().Latitude, MainControlService.DisplayUnitSystemModel.LatLonFormat, true);
                LongitudeText = TranslationSource.Instance["Global_Text_Longitude"] + ": " + SLDouble.ConvertCoordinateToUserString(MainControlService.MappingGeneralPinsModel.ActivePin().Longitude, MainControlService.DisplayUnitSystemModel.LatLonFormat, false);
                PinTypeText = TranslationSource.Instance["Mapping_Text_WaypointType"] + ": " + MainControlService.MappingGeneralPinsModel.ActivePin().PinType.ToName();
             }
        }

        private void ErrorCheck()
        {
        }

        private void SetUIControlsVisibility()
        {
            // The list button needs only a non-empty list, while the per-pin controls need a
            // selected pin (CurrentPinIndex >= 0).
            PinsListVisibility = MainControlService.MappingGeneralPinsModel.GeneralPinList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            DeletePinsCommandVisibility = MainControlService.MappingGeneralPinsModel.CurrentPinIndex >= 0 ? Visibility.Visible : Visibility.Collapsed;
            PinsNameVisibility = MainControlService.MappingGeneralPinsModel.CurrentPinIndex >= 0 ? Visibility.Visible : Visibility.Collapsed;
            LatLonVisible = MainControlService.MappingGeneralPinsModel.CurrentPinIndex >= 0 ? Visibility.Visible : Visibility.Collapsed;
            // Short-circuit && keeps ActivePin() from being called when nothing is selected. Set
            // Home is offered only for a selected Waypoint that is not already home, so obstacle
            // pins never show it.
            SetHomeVisibility = (MainControlService.MappingGeneralPinsModel.CurrentPinIndex >= 0 
                                && !MainControlService.MappingGeneralPinsModel.ActivePin().HomePin 
                                && MainControlService.MappingGeneralPinsModel.ActivePin().PinType == E_PinType.Waypoint) ? Visibility.Visible : Visibility.Collapsed;
        }


    }
}
