/*
 * Lets the user build a Canadian legal land description from five parts (meridian, range,
 * township, section, quarter), shows the coordinates those parts resolve to, and then goes to the
 * location, stores it as a waypoint, or hands it to new-waypoint entry. Each part has its own
 * command, which opens a MahApps Metro selection dialog listing the enum names. That dialog's
 * callback turns the chosen name back into an enum, writes it into the shared
 * MainControlService.CurrentStatus.CanadianLegalLandDescription, and calls UpdateDisplay.
 * UpdateDisplay is the single place that copies that shared description into the bound text
 * properties, asks FalconDataService to resolve it, and enables OK only when resolution succeeds.
 * OK and Cancel both end in CloseDialog, which restores the application's active view and then
 * runs the close handler supplied to the constructor.
 */
using MahApps.Metro.Controls.Dialogs;
using Prism.Commands;
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Most of the state this class works on lives outside the instance. Every edit reads and
    /// writes the description held by MainControlService.CurrentStatus, and waypoints go into
    /// MainControlService.MappingGeneralPinsModel. The instance itself keeps only the two mode
    /// flags, the view name captured on construction, and the bound display strings.
    /// </summary>
    public class CanadianLegalLandDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Tag written into every log entry from this class, so failures in ShowStringInputDialog,
        /// ShowSelectionTabDialog, ShowSelectionDialog and UpdateDisplay can be traced to this
        /// file.
        /// </summary>
        private const string CODE_FILE = "CanadianLegalLandDialogViewModel.cs";

        /// <summary>
        /// Set once from the constructor's pShowGoto. When true, the confirm button reads "Go" and
        /// OKClick takes the go-to branch (flight mode switch plus recent list) instead of creating
        /// or filling in a waypoint.
        /// </summary>
        private bool ShowGoto;
        /// <summary>
        /// Set once from pShowCreateWP. UpdateDisplay turns it into CreateWaypointVisibility, so
        /// the create-waypoint button is collapsed unless the constructor argument asked for it.
        /// </summary>
        private bool ShowCreateWP;

        /// <summary>
        /// Snapshot of ConfigManagerService.ActiveView taken in the constructor. CloseDialog makes
        /// it active again when the config manager's previous view is the dialog's own view name.
        /// </summary>
        private string incomingActiveView;

        /// <summary>
        /// Backing field for Cancel. It starts false in the constructor and is changed only by
        /// CancelClick and OKClick.
        /// </summary>
        private bool _cancel;
        private bool _oKEnabled;
        /// <summary>
        /// Backing field for the status line; it holds either the resolved coordinates or the
        /// invalid-input message.
        /// </summary>
        private string _errorText;

        /// <summary>
        /// The five part texts are display copies only. They are overwritten from the shared
        /// description each time UpdateDisplay runs.
        /// </summary>
        private string _meridianText;
        private string _rangeText;
        private string _townshipText;
        private string _sectionText;
        private string _quarterText;
        /// <summary>
        /// Holds only Visible or Collapsed, as chosen by UpdateDisplay from ShowCreateWP.
        /// </summary>
        private Visibility _createWaypointVisibility;
        /// <summary>
        /// Caption of the confirm button, either "Go" or "OK" depending on ShowGoto.
        /// </summary>
        private string _OKText;

        /// <summary>
        /// Result flag read by the close handler. CancelClick sets it to true and OKClick sets it
        /// to false just before CloseDialog runs the handler, so the handler can tell which button
        /// closed the dialog.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                SetProperty(ref _cancel, value);
            }
        }
        /// <summary>
        /// Written only by UpdateDisplay: true when the last resolution of the shared description
        /// returned an object, false when it returned null. If UpdateDisplay throws before that
        /// assignment, the previous value stays.
        /// </summary>
        public bool OKEnabled
        {
            get
            {
                return _oKEnabled;
            }
            set
            {
                SetProperty(ref _oKEnabled, value);
            }
        }
        /// <summary>
        /// Serves as a status line, not only an error message. After a successful resolution it
        /// carries "latitude, longitude (province)"; otherwise it carries "Not valid inputs".
        /// </summary>
        public string ErrorText
        {
            get
            {
                return _errorText;
            }
            set
            {
                SetProperty(ref _errorText, value);
            }
        }
        /// <summary>
        /// Display copy of the meridian name. Setting it only raises a property change; it does not
        /// alter the shared description, and the next UpdateDisplay replaces it.
        /// </summary>
        public string MeridianText
        {
            get
            {
                return _meridianText;
            }
            set
            {
                SetProperty(ref _meridianText, value);
            }
        }
        /// <summary>
        /// Display copy of the range name, refreshed after the range tab dialog writes a new range
        /// into the shared description.
        /// </summary>
        public string RangeText
        {
            get
            {
                return _rangeText;
            }
            set
            {
                SetProperty(ref _rangeText, value);
            }
        }
        /// <summary>
        /// Display copy of the township name, refreshed the same way after the township tab dialog
        /// returns.
        /// </summary>
        public string TownshipText
        {
            get
            {
                return _townshipText;
            }
            set
            {
                SetProperty(ref _townshipText, value);
            }
        }
        /// <summary>
        /// Display copy of the section name, refreshed after the section tab dialog returns.
        /// </summary>
        public string SectionText
        {
            get
            {
                return _sectionText;
            }
            set
            {
                SetProperty(ref _sectionText, value);
            }
        }
        /// <summary>
        /// Display copy of the quarter name, refreshed after the quarter list dialog returns.
        /// </summary>
        public string QuarterText
        {
            get
            {
                return _quarterText;
            }
            set
            {
                SetProperty(ref _quarterText, value);
            }
        }
        /// <summary>
        /// Bound visibility of the create-waypoint button; UpdateDisplay sets it on every refresh
        /// even though ShowCreateWP never changes after construction.
        /// </summary>
        public Visibility CreateWaypointVisibility
        {
            get
            {
                return _createWaypointVisibility;
            }
            set
            {
                SetProperty(ref _createWaypointVisibility, value);
            }
        }
        /// <summary>
        /// Bound caption of the confirm button, chosen by UpdateDisplay from ShowGoto.
        /// </summary>
        public string OKText
        {
            get
            {
                return _OKText;
            }
            set
            {
                SetProperty(ref _OKText, value);
            }
        }
        /// <summary>
        /// Runs the closeHandler passed to the constructor. It is built in the constructor rather
        /// than in IntializeCommands because its lambda must capture that handler.
        /// </summary>
        public ICommand CloseCommand { get; private set; }
        /// <summary>
        /// OKCommand and CreateWaypointCommand are created by IntializeCommands; CancelCommand is
        /// created by the constructor. Each is a DelegateCommand paired with the always-true
        /// CanExecute, so none ever reports itself disabled.
        /// </summary>
        public ICommand OKCommand { get; private set; }
        public ICommand CreateWaypointCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Each of these opens the selection dialog for one part of the description. Quarter and
        /// meridian use the flat list dialog. Section, township and range use the tabbed dialog
        /// because they run to 36, 127 and 34 entries.
        /// </summary>
        public ICommand QuarterCommand { get; private set; }
        public ICommand SectionCommand { get; private set; }
        public ICommand TownshipCommand { get; private set; }
        public ICommand RangeCommand { get; private set; }
        public ICommand MeridianCommand { get; private set; }

        /// <summary>
        /// The order of steps matters. ShowGoto and ShowCreateWP must be assigned before the final
        /// UpdateDisplay, because UpdateDisplay reads them to pick the button caption and the
        /// create-waypoint visibility. Calling it earlier would show "OK" and a collapsed button
        /// whatever the arguments were. The active view is read here so CloseDialog can return to
        /// it later.
        /// </summary>
        public CanadianLegalLandDialogViewModel(bool pShowGoto, bool pShowCreateWP, Action<CanadianLegalLandDialogViewModel> closeHandler)
        {
            // Builds the five part commands plus OK and create-waypoint before any property is
            // set. These commands need nothing from the constructor arguments.
            IntializeCommands();

            // Read once; nothing else in this class updates incomingActiveView afterwards.
            incomingActiveView = ConfigManagerService.ActiveView;

            ShowGoto = pShowGoto;
            ShowCreateWP = pShowCreateWP;

            // Explicit start value, so a handler that reads Cancel before any button is pressed
            // sees false.
            Cancel = false;

            // The lambda ignores its command parameter and hands this view model to the handler.
            // Through it the handler can read Cancel and the other bound results.
            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            CancelCommand = new DelegateCommand(CancelClick, CanExecute);

            // Fills every bound property and runs the first resolution of whatever description
            // already sits in CurrentStatus. Reopening the dialog therefore shows the last entered
            // parts and their coordinates.
            UpdateDisplay();
        }
        /// <summary>
        /// Creates the seven commands that take no constructor argument. Each pairs a private
        /// handler with the parameterless CanExecute overload.
        /// </summary>
        private void IntializeCommands()
        {
            QuarterCommand = new DelegateCommand(QuarterMethod, CanExecute);
            SectionCommand = new DelegateCommand(SectionMethod, CanExecute);
            TownshipCommand = new DelegateCommand(TownshipMethod, CanExecute);
            RangeCommand = new DelegateCommand(RangeMethod, CanExecute);
            MeridianCommand = new DelegateCommand(MeridianMethod, CanExecute);

            OKCommand = new DelegateCommand(OKClick, CanExecute);
            CreateWaypointCommand = new DelegateCommand(CreateWaypointMethod, CanExecute);
        }
        /// <summary>
        /// Appends a general pin at the shared description's latitude and longitude, makes it
        /// current, and then prompts for its description. Cancelling that prompt removes the pin
        /// and restores the earlier current index (see the callback in ShowStringInputDialog).
        /// Accepting replaces the description with the typed text.
        /// </summary>
        private void CreateWaypointMethod()
        {
            // Current pin index before anything is added. It is passed on as OptionalReturnIndex
            // so a cancelled prompt can restore it.
            int incomingWaypointPopup = MainControlService.MappingGeneralPinsModel.CurrentPinIndex;

            // Names are collected before the new pin is appended, so this list holds only the
            // existing descriptions. It is given to the input dialog data.
            List<string> generalPinList = MainControlService.MappingGeneralPinsModel.GeneralPinList.Select(a => a.PinDescription).ToList();

            // The new pin is always the last element of GeneralPinList. The following lines reach
            // it through Count - 1.
            MainControlService.MappingGeneralPinsModel.GeneralPinList.Add(new GeneralPin());
            // The default description is the ToString text of the legal land description, the same
            // text OKClick uses for waypoint names.
            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].PinDescription = MainControlService.CurrentStatus.CanadianLegalLandDescription.ToString();
            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].Latitude.UserValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Latitude;
            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].Longitude.UserValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Longitude;
            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].PinType = E_PinType.PP_General;
            // The cancel path in ShowStringInputDialog removes the pin at CurrentPinIndex, so this
            // assignment is what points that removal at the pin just added.
            MainControlService.MappingGeneralPinsModel.CurrentPinIndex = MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1;

            // The prompt starts from the description written above. The remaining arguments are
            // literals, and the title is "New Waypoint".
            StringDialogInputData stringDialogInputData = new StringDialogInputData(MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription, "Waypoint Description", false, generalPinList, false, "New Waypoint", false, false);
            // Passing adding as true enables the remove-on-cancel path in the callback.
            ShowStringInputDialog(E_StringDialogType.GeneralWaypoint, true, stringDialogInputData, incomingWaypointPopup);
        }
        /// <summary>
        /// Shows a text prompt as a Metro dialog owned by this view model and handles its result in
        /// the callback given to StringInputDialogViewModel. Only the GeneralWaypoint type has
        /// handling; for any other type the callback just hides the dialog. The method returns once
        /// the dialog is started, and the callback runs later, when the prompt's view model invokes
        /// it.
        /// </summary>
        protected void ShowStringInputDialog(E_StringDialogType dialogType, bool adding, StringDialogInputData stringDialogInputData, int OptionalReturnIndex = -1)
        {
            StringInputDialog inputDialog = new StringInputDialog();
            StringInputDialogViewModel viewModel = new StringInputDialogViewModel(stringDialogInputData, stringDialogInputData.ShowBack, async delegate (StringInputDialogViewModel instance)
            {
                try
                {
                    // Hiding is awaited before the pin list is touched, and any exception from
                    // hiding is swallowed so the result is still applied.
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch
                {

                }
                if (dialogType == E_StringDialogType.GeneralWaypoint)
                {
                    // Accepted: the typed text becomes the active pin's description, and the
                    // updated model is published through MappingGeneralPinsChange.
                    if (!instance.Cancel)
                    {
                        MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription = instance.InputData;

                        MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
                    }
                    else
                    {
                        // Removal happens only for a pin the caller added. With adding false, a
                        // cancel leaves the pin list and index untouched.
                        if (adding)
                        {
                            // Relies on CurrentPinIndex still pointing at the pin appended by
                            // CreateWaypointMethod. For example, with 4 existing pins the new one
                            // sits at index 4; a cancel removes index 4 and sets CurrentPinIndex
                            // back to the saved value, say 1.
                            MainControlService.MappingGeneralPinsModel.GeneralPinList.RemoveAt(MainControlService.MappingGeneralPinsModel.CurrentPinIndex);
                            MainControlService.MappingGeneralPinsModel.CurrentPinIndex = OptionalReturnIndex;
                            MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
                        }
                    }
                    // Runs after both accept and cancel of a waypoint prompt, so the bound texts
                    // and status line are refreshed either way.
                    UpdateDisplay();
                }
            }
                );

            // The view is bound to the prompt view model before the dialog is shown.
            inputDialog.DataContext = viewModel;
            try
            {
                // ShowMetroDialogAsync is not awaited. The catch below therefore sees only
                // exceptions thrown while the call starts, not ones raised later by the returned
                // task.
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex1)
            {
                // Log header made of local time (UtcNow plus CurrentStatus.UTCOffset), the method
                // name and CODE_FILE. The same string is repeated as the first field of the
                // message, which here also records the prompt's current text.
                string fileName = string.Format("{0} : Failed  : ShowStringInputDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(fileName, string.Format("{0} : Exception : {1}. Input Text: [{2}]", fileName, ex1.ToString(), inputDialog.TextInput));
            }
        }
        /// <summary>
        /// Offers the nine meridian names in a fixed order and preselects the current one.
        /// GetMeridianEnum matches by name, so reordering this list does not affect the mapping
        /// back to the enum.
        /// </summary>
        private void MeridianMethod()
        {
            ObservableCollection<string> meridianDropdownList = new ObservableCollection<string>();
            meridianDropdownList.Add(E_CLLD_Meridian.W.ToName());
            meridianDropdownList.Add(E_CLLD_Meridian.Z.ToName());
            meridianDropdownList.Add(E_CLLD_Meridian.K.ToName());
            meridianDropdownList.Add(E_CLLD_Meridian.M.ToName());
            meridianDropdownList.Add(E_CLLD_Meridian.C_G.ToName());
            meridianDropdownList.Add(E_CLLD_Meridian.C_R.ToName());
            meridianDropdownList.Add(E_CLLD_Meridian.E.ToName());
            meridianDropdownList.Add(E_CLLD_Meridian.NB.ToName());
            meridianDropdownList.Add(E_CLLD_Meridian.E2.ToName());
            // The preselected value uses the same ToName text as the list entries, so it equals
            // one of them whenever the current meridian is one of the nine listed.
            string selectedValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Meridian.ToName();

            // The list dialog's callback sends the chosen name through GetMeridianEnum and then
            // refreshes the display.
            ShowSelectionDialog(E_SelectionDialogType.CanadianLegalLandMeridian, "Meridian", selectedValue, meridianDropdownList);
        }
        /// <summary>
        /// Splits the 34 range names into four tabs holding 9, 10, 10 and 5 entries. The header at
        /// headerList[i] labels the entries in dropdownList[i], so both collections must keep the
        /// same length and order.
        /// </summary>
        private void RangeMethod()
        {
            ObservableCollection<ObservableCollection<string>> dropdownList = new ObservableCollection<ObservableCollection<string>>();

            ObservableCollection<string> headerList = new ObservableCollection<string>();
            headerList.Add("1-9");
            headerList.Add("10-19");
            headerList.Add("20-29");
            headerList.Add("30-34");

            // One empty inner collection per header, filled by index below.
            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());

            // Tab 0, header "1-9": R1 through R9.
            dropdownList[0].Add(E_CLLD_Range.R1.ToName());
            dropdownList[0].Add(E_CLLD_Range.R2.ToName());
            dropdownList[0].Add(E_CLLD_Range.R3.ToName());
            dropdownList[0].Add(E_CLLD_Range.R4.ToName());
            dropdownList[0].Add(E_CLLD_Range.R5.ToName());
            dropdownList[0].Add(E_CLLD_Range.R6.ToName());
            dropdownList[0].Add(E_CLLD_Range.R7.ToName());
            dropdownList[0].Add(E_CLLD_Range.R8.ToName());
            dropdownList[0].Add(E_CLLD_Range.R9.ToName());
            // Tab 1, header "10-19": ten entries, R10 through R19.
            dropdownList[1].Add(E_CLLD_Range.R10.ToName());
            dropdownList[1].Add(E_CLLD_Range.R11.ToName());
            dropdownList[1].Add(E_CLLD_Range.R12.ToName());
            dropdownList[1].Add(E_CLLD_Range.R13.ToName());
            dropdownList[1].Add(E_CLLD_Range.R14.ToName());
            dropdownList[1].Add(E_CLLD_Range.R15.ToName());
            dropdownList[1].Add(E_CLLD_Range.R16.ToName());
            dropdownList[1].Add(E_CLLD_Range.R17.ToName());
            dropdownList[1].Add(E_CLLD_Range.R18.ToName());
            dropdownList[1].Add(E_CLLD_Range.R19.ToName());
            // Tab 2, header "20-29": R20 through R29.
            dropdownList[2].Add(E_CLLD_Range.R20.ToName());
            dropdownList[2].Add(E_CLLD_Range.R21.ToName());
            dropdownList[2].Add(E_CLLD_Range.R22.ToName());
            dropdownList[2].Add(E_CLLD_Range.R23.ToName());
            dropdownList[2].Add(E_CLLD_Range.R24.ToName());
            dropdownList[2].Add(E_CLLD_Range.R25.ToName());
            dropdownList[2].Add(E_CLLD_Range.R26.ToName());
            dropdownList[2].Add(E_CLLD_Range.R27.ToName());
            dropdownList[2].Add(E_CLLD_Range.R28.ToName());
            dropdownList[2].Add(E_CLLD_Range.R29.ToName());
            // Tab 3, header "30-34": the last five ranges. R34 is also the value GetRangeEnum
            // returns for any unmatched string.
            dropdownList[3].Add(E_CLLD_Range.R30.ToName());
            dropdownList[3].Add(E_CLLD_Range.R31.ToName());
            dropdownList[3].Add(E_CLLD_Range.R32.ToName());
            dropdownList[3].Add(E_CLLD_Range.R33.ToName());
            dropdownList[3].Add(E_CLLD_Range.R34.ToName());

            // Preselects the current range by its display name so the tab dialog opens on it.
            string selectedValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Range.ToName();

            // The tab dialog's callback maps the chosen string back through GetRangeEnum.
            ShowSelectionTabDialog(E_SelectionTabDialogType.CanadianLegalLandRange, "Range", selectedValue, dropdownList, headerList);
        }
        /// <summary>
        /// Uses the same layout as RangeMethod for the 127 township names: six tabs of 19, 20, 20,
        /// 20, 20 and 28 entries, matching headers "1-19" through "100-127".
        /// </summary>
        private void TownshipMethod()
        {
            ObservableCollection<ObservableCollection<string>> dropdownList = new ObservableCollection<ObservableCollection<string>>();

            ObservableCollection<string> headerList = new ObservableCollection<string>();
            headerList.Add("1-19");
            headerList.Add("20-39");
            headerList.Add("40-59");
            headerList.Add("60-79");
            headerList.Add("80-99");
            headerList.Add("100-127");

            // Six inner collections, one per header, in the same order as headerList.
            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());

            // Tab 0 starts at T1, so it holds 19 entries while the four middle tabs hold 20.
            dropdownList[0].Add(E_CLLD_Township.T1.ToName());
            dropdownList[0].Add(E_CLLD_Township.T2.ToName());
            dropdownList[0].Add(E_CLLD_Township.T3.ToName());
            dropdownList[0].Add(E_CLLD_Township.T4.ToName());
            dropdownList[0].Add(E_CLLD_Township.T5.ToName());
            dropdownList[0].Add(E_CLLD_Township.T6.ToName());
            dropdownList[0].Add(E_CLLD_Township.T7.ToName());
            dropdownList[0].Add(E_CLLD_Township.T8.ToName());
            dropdownList[0].Add(E_CLLD_Township.T9.ToName());
            dropdownList[0].Add(E_CLLD_Township.T10.ToName());
            dropdownList[0].Add(E_CLLD_Township.T11.ToName());
            dropdownList[0].Add(E_CLLD_Township.T12.ToName());
            dropdownList[0].Add(E_CLLD_Township.T13.ToName());
            dropdownList[0].Add(E_CLLD_Township.T14.ToName());
            dropdownList[0].Add(E_CLLD_Township.T15.ToName());
            dropdownList[0].Add(E_CLLD_Township.T16.ToName());
            dropdownList[0].Add(E_CLLD_Township.T17.ToName());
            dropdownList[0].Add(E_CLLD_Township.T18.ToName());
            dropdownList[0].Add(E_CLLD_Township.T19.ToName());
            // Tab 1, header "20-39": T20 through T39.
            dropdownList[1].Add(E_CLLD_Township.T20.ToName());
            dropdownList[1].Add(E_CLLD_Township.T21.ToName());
            dropdownList[1].Add(E_CLLD_Township.T22.ToName());
            dropdownList[1].Add(E_CLLD_Township.T23.ToName());
            dropdownList[1].Add(E_CLLD_Township.T24.ToName());
            dropdownList[1].Add(E_CLLD_Township.T25.ToName());
            dropdownList[1].Add(E_CLLD_Township.T26.ToName());
            dropdownList[1].Add(E_CLLD_Township.T27.ToName());
            dropdownList[1].Add(E_CLLD_Township.T28.ToName());
            dropdownList[1].Add(E_CLLD_Township.T29.ToName());
            dropdownList[1].Add(E_CLLD_Township.T30.ToName());
            dropdownList[1].Add(E_CLLD_Township.T31.ToName());
            dropdownList[1].Add(E_CLLD_Township.T32.ToName());
            dropdownList[1].Add(E_CLLD_Township.T33.ToName());
            dropdownList[1].Add(E_CLLD_Township.T34.ToName());
            dropdownList[1].Add(E_CLLD_Township.T35.ToName());
            dropdownList[1].Add(E_CLLD_Township.T36.ToName());
            dropdownList[1].Add(E_CLLD_Township.T37.ToName());
            dropdownList[1].Add(E_CLLD_Township.T38.ToName());
            dropdownList[1].Add(E_CLLD_Township.T39.ToName());
            // Tab 2, header "40-59": T40 through T59.
            dropdownList[2].Add(E_CLLD_Township.T40.ToName());
            dropdownList[2].Add(E_CLLD_Township.T41.ToName());
            dropdownList[2].Add(E_CLLD_Township.T42.ToName());
            dropdownList[2].Add(E_CLLD_Township.T43.ToName());
            dropdownList[2].Add(E_CLLD_Township.T44.ToName());
            dropdownList[2].Add(E_CLLD_Township.T45.ToName());
            dropdownList[2].Add(E_CLLD_Township.T46.ToName());
            dropdownList[2].Add(E_CLLD_Township.T47.ToName());
            dropdownList[2].Add(E_CLLD_Township.T48.ToName());
            dropdownList[2].Add(E_CLLD_Township.T49.ToName());
            dropdownList[2].Add(E_CLLD_Township.T50.ToName());
            dropdownList[2].Add(E_CLLD_Township.T51.ToName());
            dropdownList[2].Add(E_CLLD_Township.T52.ToName());
            dropdownList[2].Add(E_CLLD_Township.T53.ToName());
            dropdownList[2].Add(E_CLLD_Township.T54.ToName());
            dropdownList[2].Add(E_CLLD_Township.T55.ToName());
            dropdownList[2].Add(E_CLLD_Township.T56.ToName());
            dropdownList[2].Add(E_CLLD_Township.T57.ToName());
            dropdownList[2].Add(E_CLLD_Township.T58.ToName());
            dropdownList[2].Add(E_CLLD_Township.T59.ToName());
            // Tab 3, header "60-79": T60 through T79.
            dropdownList[3].Add(E_CLLD_Township.T60.ToName());
            dropdownList[3].Add(E_CLLD_Township.T61.ToName());
            dropdownList[3].Add(E_CLLD_Township.T62.ToName());
            dropdownList[3].Add(E_CLLD_Township.T63.ToName());
            dropdownList[3].Add(E_CLLD_Township.T64.ToName());
            dropdownList[3].Add(E_CLLD_Township.T65.ToName());
            dropdownList[3].Add(E_CLLD_Township.T66.ToName());
            dropdownList[3].Add(E_CLLD_Township.T67.ToName());
            dropdownList[3].Add(E_CLLD_Township.T68.ToName());
            dropdownList[3].Add(E_CLLD_Township.T69.ToName());
            dropdownList[3].Add(E_CLLD_Township.T70.ToName());
            dropdownList[3].Add(E_CLLD_Township.T71.ToName());
            dropdownList[3].Add(E_CLLD_Township.T72.ToName());
            dropdownList[3].Add(E_CLLD_Township.T73.ToName());
            dropdownList[3].Add(E_CLLD_Township.T74.ToName());
            dropdownList[3].Add(E_CLLD_Township.T75.ToName());
            dropdownList[3].Add(E_CLLD_Township.T76.ToName());
            dropdownList[3].Add(E_CLLD_Township.T77.ToName());
            dropdownList[3].Add(E_CLLD_Township.T78.ToName());
            dropdownList[3].Add(E_CLLD_Township.T79.ToName());
            // Tab 4, header "80-99": T80 through T99.
            dropdownList[4].Add(E_CLLD_Township.T80.ToName());
            dropdownList[4].Add(E_CLLD_Township.T81.ToName());
            dropdownList[4].Add(E_CLLD_Township.T82.ToName());
            dropdownList[4].Add(E_CLLD_Township.T83.ToName());
            dropdownList[4].Add(E_CLLD_Township.T84.ToName());
            dropdownList[4].Add(E_CLLD_Township.T85.ToName());
            dropdownList[4].Add(E_CLLD_Township.T86.ToName());
            dropdownList[4].Add(E_CLLD_Township.T87.ToName());
            dropdownList[4].Add(E_CLLD_Township.T88.ToName());
            dropdownList[4].Add(E_CLLD_Township.T89.ToName());
            dropdownList[4].Add(E_CLLD_Township.T90.ToName());
            dropdownList[4].Add(E_CLLD_Township.T91.ToName());
            dropdownList[4].Add(E_CLLD_Township.T92.ToName());
            dropdownList[4].Add(E_CLLD_Township.T93.ToName());
            dropdownList[4].Add(E_CLLD_Township.T94.ToName());
            dropdownList[4].Add(E_CLLD_Township.T95.ToName());
            dropdownList[4].Add(E_CLLD_Township.T96.ToName());
            dropdownList[4].Add(E_CLLD_Township.T97.ToName());
            dropdownList[4].Add(E_CLLD_Township.T98.ToName());
            dropdownList[4].Add(E_CLLD_Township.T99.ToName());
            // The last tab is wider: T100 through T127, 28 entries. T127 is also GetTownshipEnum's
            // fallback.
            dropdownList[5].Add(E_CLLD_Township.T100.ToName());
            dropdownList[5].Add(E_CLLD_Township.T101.ToName());
            dropdownList[5].Add(E_CLLD_Township.T102.ToName());
            dropdownList[5].Add(E_CLLD_Township.T103.ToName());
            dropdownList[5].Add(E_CLLD_Township.T104.ToName());
            dropdownList[5].Add(E_CLLD_Township.T105.ToName());
            dropdownList[5].Add(E_CLLD_Township.T106.ToName());
            dropdownList[5].Add(E_CLLD_Township.T107.ToName());
            dropdownList[5].Add(E_CLLD_Township.T108.ToName());
            dropdownList[5].Add(E_CLLD_Township.T109.ToName());
            dropdownList[5].Add(E_CLLD_Township.T110.ToName());
            dropdownList[5].Add(E_CLLD_Township.T111.ToName());
            dropdownList[5].Add(E_CLLD_Township.T112.ToName());
            dropdownList[5].Add(E_CLLD_Township.T113.ToName());
            dropdownList[5].Add(E_CLLD_Township.T114.ToName());
            dropdownList[5].Add(E_CLLD_Township.T115.ToName());
            dropdownList[5].Add(E_CLLD_Township.T116.ToName());
            dropdownList[5].Add(E_CLLD_Township.T117.ToName());
            dropdownList[5].Add(E_CLLD_Township.T118.ToName());
            dropdownList[5].Add(E_CLLD_Township.T119.ToName());
            dropdownList[5].Add(E_CLLD_Township.T120.ToName());
            dropdownList[5].Add(E_CLLD_Township.T121.ToName());
            dropdownList[5].Add(E_CLLD_Township.T122.ToName());
            dropdownList[5].Add(E_CLLD_Township.T123.ToName());
            dropdownList[5].Add(E_CLLD_Township.T124.ToName());
            dropdownList[5].Add(E_CLLD_Township.T125.ToName());
            dropdownList[5].Add(E_CLLD_Township.T126.ToName());
            dropdownList[5].Add(E_CLLD_Township.T127.ToName());

            // Preselects the current township by name.
            string selectedValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Township.ToName();

            // On confirm, the callback converts the chosen name with GetTownshipEnum.
            ShowSelectionTabDialog(E_SelectionTabDialogType.CanadianLegalLandTownship, "Township", selectedValue, dropdownList, headerList);
        }
        /// <summary>
        /// Spreads the 36 section names over four tabs of 9, 10, 10 and 7 entries, using the same
        /// header and index pairing as the range and township dialogs.
        /// </summary>
        private void SectionMethod()
        {
            ObservableCollection<ObservableCollection<string>> dropdownList = new ObservableCollection<ObservableCollection<string>>();

            ObservableCollection<string> headerList = new ObservableCollection<string>();
            headerList.Add("1-9");
            headerList.Add("10-19");
            headerList.Add("20-29");
            headerList.Add("30-36");

            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());
            dropdownList.Add(new ObservableCollection<string>());

            // Tab 0, header "1-9": S1 through S9.
            dropdownList[0].Add(E_CLLD_Section.S1.ToName());
            dropdownList[0].Add(E_CLLD_Section.S2.ToName());
            dropdownList[0].Add(E_CLLD_Section.S3.ToName());
            dropdownList[0].Add(E_CLLD_Section.S4.ToName());
            dropdownList[0].Add(E_CLLD_Section.S5.ToName());
            dropdownList[0].Add(E_CLLD_Section.S6.ToName());
            dropdownList[0].Add(E_CLLD_Section.S7.ToName());
            dropdownList[0].Add(E_CLLD_Section.S8.ToName());
            dropdownList[0].Add(E_CLLD_Section.S9.ToName());
            // Tab 1, header "10-19": S10 through S19.
            dropdownList[1].Add(E_CLLD_Section.S10.ToName());
            dropdownList[1].Add(E_CLLD_Section.S11.ToName());
            dropdownList[1].Add(E_CLLD_Section.S12.ToName());
            dropdownList[1].Add(E_CLLD_Section.S13.ToName());
            dropdownList[1].Add(E_CLLD_Section.S14.ToName());
            dropdownList[1].Add(E_CLLD_Section.S15.ToName());
            dropdownList[1].Add(E_CLLD_Section.S16.ToName());
            dropdownList[1].Add(E_CLLD_Section.S17.ToName());
            dropdownList[1].Add(E_CLLD_Section.S18.ToName());
            dropdownList[1].Add(E_CLLD_Section.S19.ToName());
            // Tab 2, header "20-29": S20 through S29.
            dropdownList[2].Add(E_CLLD_Section.S20.ToName());
            dropdownList[2].Add(E_CLLD_Section.S21.ToName());
            dropdownList[2].Add(E_CLLD_Section.S22.ToName());
            dropdownList[2].Add(E_CLLD_Section.S23.ToName());
            dropdownList[2].Add(E_CLLD_Section.S24.ToName());
            dropdownList[2].Add(E_CLLD_Section.S25.ToName());
            dropdownList[2].Add(E_CLLD_Section.S26.ToName());
            dropdownList[2].Add(E_CLLD_Section.S27.ToName());
            dropdownList[2].Add(E_CLLD_Section.S28.ToName());
            dropdownList[2].Add(E_CLLD_Section.S29.ToName());
            // Tab 3, header "30-36": S30 through S36. S36 is GetSectionEnum's fallback.
            dropdownList[3].Add(E_CLLD_Section.S30.ToName());
            dropdownList[3].Add(E_CLLD_Section.S31.ToName());
            dropdownList[3].Add(E_CLLD_Section.S32.ToName());
            dropdownList[3].Add(E_CLLD_Section.S33.ToName());
            dropdownList[3].Add(E_CLLD_Section.S34.ToName());
            dropdownList[3].Add(E_CLLD_Section.S35.ToName());
            dropdownList[3].Add(E_CLLD_Section.S36.ToName());

            // Preselects the current section by name.
            string selectedValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Section.ToName();

            // On confirm, the callback converts the chosen name with GetSectionEnum.
            ShowSelectionTabDialog(E_SelectionTabDialogType.CanadianLegalLandSection, "Section", selectedValue, dropdownList, headerList);
        }
        /// <summary>
        /// Lists the nine entries in the reading order of a 3 by 3 compass grid: NW, N, NE, then W,
        /// C, E, then SW, S, SE. ShowSelectionDialog's default column count of 3 is passed through
        /// to the list dialog view model.
        /// </summary>
        private void QuarterMethod()
        {
            ObservableCollection<string> quarterDropdownList = new ObservableCollection<string>();
            quarterDropdownList.Add(E_CLLD_Quarter.NW.ToName());
            quarterDropdownList.Add(E_CLLD_Quarter.N.ToName());
            quarterDropdownList.Add(E_CLLD_Quarter.NE.ToName());
            quarterDropdownList.Add(E_CLLD_Quarter.W.ToName());
            quarterDropdownList.Add(E_CLLD_Quarter.C.ToName());
            quarterDropdownList.Add(E_CLLD_Quarter.E.ToName());
            quarterDropdownList.Add(E_CLLD_Quarter.SW.ToName());
            quarterDropdownList.Add(E_CLLD_Quarter.S.ToName());
            quarterDropdownList.Add(E_CLLD_Quarter.SE.ToName());
            // Preselects the current quarter by its display name.
            string selectedValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Quarter.ToName();

            // The title names the three kinds of choice the one list mixes.
            ShowSelectionDialog(E_SelectionDialogType.CanadianLegalLandQuarter, "Quarter, Half, Center", selectedValue, quarterDropdownList);
        }
        /// <summary>
        /// Opens the tabbed selection dialog. On confirm, it writes the chosen section, township or
        /// range into the shared description according to dialogType and refreshes. Cancel leaves
        /// the description untouched and skips UpdateDisplay. Any other dialogType is hidden and
        /// ignored.
        /// </summary>
        protected void ShowSelectionTabDialog(E_SelectionTabDialogType dialogType, string Title, string selectedValue, ObservableCollection<ObservableCollection<string>> itemList, ObservableCollection<string> headerList)
        {
            DropdownSelectionTabsDialog inputDialog = new DropdownSelectionTabsDialog();
            DropdownSelectionTabsDialogViewModel viewModel = new DropdownSelectionTabsDialogViewModel(Title, selectedValue, itemList, headerList, async delegate (DropdownSelectionTabsDialogViewModel instance)
            {
                try
                {
                    // Any failure while hiding is swallowed so a confirmed choice is still stored.
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch
                {

                }
                // Only a confirmed choice changes the description.
                if (!instance.Cancel)
                {
                    if (dialogType == E_SelectionTabDialogType.CanadianLegalLandSection)
                    {
                        // SelectedData is the chosen name string. GetSectionEnum turns anything it
                        // does not recognise into S36.
                        MainControlService.CurrentStatus.CanadianLegalLandDescription.Section = GetSectionEnum(instance.SelectedData);

                        UpdateDisplay();
                    }
                    else if (dialogType == E_SelectionTabDialogType.CanadianLegalLandTownship)
                    {
                        // Any township name that GetTownshipEnum does not match becomes T127.
                        MainControlService.CurrentStatus.CanadianLegalLandDescription.Township = GetTownshipEnum(instance.SelectedData);

                        UpdateDisplay();
                    }
                    else if (dialogType == E_SelectionTabDialogType.CanadianLegalLandRange)
                    {
                        // Any range name that GetRangeEnum does not match becomes R34.
                        MainControlService.CurrentStatus.CanadianLegalLandDescription.Range = GetRangeEnum(instance.SelectedData);

                        UpdateDisplay();
                    }
                }
            }
                );

            // The view is bound to its view model before the dialog is shown.
            inputDialog.DataContext = viewModel;
            try
            {
                // Not awaited, so the catch covers only exceptions thrown while the call starts.
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex1)
            {
                // Same log header format as the other dialog helpers, tagged with this method's
                // name.
                string fileName = string.Format("{0} : Failed  : ShowSelectionTabDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(fileName, string.Format("{0} : Exception : {1}.", fileName, ex1.ToString()));
            }
        }
        /// <summary>
        /// Flat-list counterpart of ShowSelectionTabDialog, handling the quarter and meridian
        /// types. CancelVisible and optionalColumnDisplayCount are forwarded to
        /// DropdownSelectionDialogViewModel as its fourth and last constructor arguments.
        /// </summary>
        protected void ShowSelectionDialog(E_SelectionDialogType inputType, string Title, string selectedValue, ObservableCollection<string> itemList, int optionalIndex = -1, int optionalColumnDisplayCount = 3, bool CancelVisible = true)
        {
            DropdownSelectionDialog inputDialog = new DropdownSelectionDialog();
            DropdownSelectionDialogViewModel viewModel = new DropdownSelectionDialogViewModel(Title, selectedValue, itemList, CancelVisible, false, async delegate (DropdownSelectionDialogViewModel instance)
            {
                try
                {
                    // Hiding is awaited first; exceptions from it are swallowed so the selection
                    // is still applied.
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch
                {

                }
                // A cancelled selection leaves the shared description and the display unchanged.
                if (!instance.Cancel)
                {
                    if (inputType == E_SelectionDialogType.CanadianLegalLandQuarter)
                    {
                        // An unmatched string maps to the center quarter through GetQuarterEnum's
                        // fallback.
                        MainControlService.CurrentStatus.CanadianLegalLandDescription.Quarter = GetQuarterEnum(instance.SelectedData);

                        UpdateDisplay();
                    }
                    else if (inputType == E_SelectionDialogType.CanadianLegalLandMeridian)
                    {
                        // An unmatched string maps to E2 through GetMeridianEnum's fallback.
                        MainControlService.CurrentStatus.CanadianLegalLandDescription.Meridian = GetMeridianEnum(instance.SelectedData);

                        UpdateDisplay();
                    }
                }
            }, optionalColumnDisplayCount);

            // Only the two MPS tracking types turn on the search box. This class calls the method
            // with the quarter and meridian types, which fall through the switch and keep the view
            // model's own SearchVisibility.
            switch (inputType)
            {
                case E_SelectionDialogType.MPS_Tracking_Backup_Pole:
                case E_SelectionDialogType.MPS_Tracking_Edge_Reference:
                    {
                        viewModel.SearchVisibility = Visibility.Visible;
                        break;
                    }
            }

            // The view is bound before it is shown, as in the other dialog helpers.
            inputDialog.DataContext = viewModel;
            try
            {
                // Not awaited, so this catch covers only exceptions thrown while the call starts.
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex1)
            {
                // Same log header format as the other dialog helpers, tagged with this method's
                // name.
                string fileName = string.Format("{0} : Failed  : ShowSelectionDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(fileName, string.Format("{0} : Exception : {1}.", fileName, ex1.ToString()));
            }
        }
        /// <summary>
        /// Reverse of ToName for ranges. It compares the string with each name from R1 through R33
        /// in order and returns the first match. For example, R12's name stops at the twelfth test,
        /// while a name found in none of them passes all 33 tests and yields R34. The string must
        /// not be null, since Equals is called on it.
        /// </summary>
        private E_CLLD_Range GetRangeEnum(string instance)
        {
            if (instance.Equals(E_CLLD_Range.R1.ToName()))
            {
                return E_CLLD_Range.R1;
            }
            else if (instance.Equals(E_CLLD_Range.R2.ToName()))
            {
                return E_CLLD_Range.R2;
            }
            else if (instance.Equals(E_CLLD_Range.R3.ToName()))
            {
                return E_CLLD_Range.R3;
            }
            else if (instance.Equals(E_CLLD_Range.R4.ToName()))
            {
                return E_CLLD_Range.R4;
            }
            else if (instance.Equals(E_CLLD_Range.R5.ToName()))
            {
                return E_CLLD_Range.R5;
            }
            else if (instance.Equals(E_CLLD_Range.R6.ToName()))
            {
                return E_CLLD_Range.R6;
            }
            else if (instance.Equals(E_CLLD_Range.R7.ToName()))
            {
                return E_CLLD_Range.R7;
            }
            else if (instance.Equals(E_CLLD_Range.R8.ToName()))
            {
                return E_CLLD_Range.R8;
            }
            else if (instance.Equals(E_CLLD_Range.R9.ToName()))
            {
                return E_CLLD_Range.R9;
            }
            else if (instance.Equals(E_CLLD_Range.R10.ToName()))
            {
                return E_CLLD_Range.R10;
            }
            else if (instance.Equals(E_CLLD_Range.R11.ToName()))
            {
                return E_CLLD_Range.R11;
            }
            else if (instance.Equals(E_CLLD_Range.R12.ToName()))
            {
                return E_CLLD_Range.R12;
            }
            else if (instance.Equals(E_CLLD_Range.R13.ToName()))
            {
                return E_CLLD_Range.R13;
            }
            else if (instance.Equals(E_CLLD_Range.R14.ToName()))
            {
                return E_CLLD_Range.R14;
            }
            else if (instance.Equals(E_CLLD_Range.R15.ToName()))
            {
                return E_CLLD_Range.R15;
            }
            else if (instance.Equals(E_CLLD_Range.R16.ToName()))
            {
                return E_CLLD_Range.R16;
            }
            else if (instance.Equals(E_CLLD_Range.R17.ToName()))
            {
                return E_CLLD_Range.R17;
            }
            else if (instance.Equals(E_CLLD_Range.R18.ToName()))
            {
                return E_CLLD_Range.R18;
            }
            else if (instance.Equals(E_CLLD_Range.R19.ToName()))
            {
                return E_CLLD_Range.R19;
            }
            else if (instance.Equals(E_CLLD_Range.R20.ToName()))
            {
                return E_CLLD_Range.R20;
            }
            else if (instance.Equals(E_CLLD_Range.R21.ToName()))
            {
                return E_CLLD_Range.R21;
            }
            else if (instance.Equals(E_CLLD_Range.R22.ToName()))
            {
                return E_CLLD_Range.R22;
            }
            else if (instance.Equals(E_CLLD_Range.R23.ToName()))
            {
                return E_CLLD_Range.R23;
            }
            else if (instance.Equals(E_CLLD_Range.R24.ToName()))
            {
                return E_CLLD_Range.R24;
            }
            else if (instance.Equals(E_CLLD_Range.R25.ToName()))
            {
                return E_CLLD_Range.R25;
            }
            else if (instance.Equals(E_CLLD_Range.R26.ToName()))
            {
                return E_CLLD_Range.R26;
            }
            else if (instance.Equals(E_CLLD_Range.R27.ToName()))
            {
                return E_CLLD_Range.R27;
            }
            else if (instance.Equals(E_CLLD_Range.R28.ToName()))
            {
                return E_CLLD_Range.R28;
            }
            else if (instance.Equals(E_CLLD_Range.R29.ToName()))
            {
                return E_CLLD_Range.R29;
            }
            else if (instance.Equals(E_CLLD_Range.R30.ToName()))
            {
                return E_CLLD_Range.R30;
            }
            else if (instance.Equals(E_CLLD_Range.R31.ToName()))
            {
                return E_CLLD_Range.R31;
            }
            else if (instance.Equals(E_CLLD_Range.R32.ToName()))
            {
                return E_CLLD_Range.R32;
            }
            else if (instance.Equals(E_CLLD_Range.R33.ToName()))
            {
                return E_CLLD_Range.R33;
            }
            else
            {
                // Fallback branch, reached by R34's own name and by every unmatched string.
                return E_CLLD_Range.R34;
            }
        }
        /// <summary>
        /// Linear scan for townships: T1 through T126 are tested in order, and anything else gives
        /// T127. A name near the end costs up to 126 comparisons, each calling ToName again. A null
        /// string throws, because Equals is called on it.
        /// </summary>
        private E_CLLD_Township GetTownshipEnum(string instance)
        {
            if (instance.Equals(E_CLLD_Township.T1.ToName()))
            {
                return E_CLLD_Township.T1;
            }
            else if (instance.Equals(E_CLLD_Township.T2.ToName()))
            {
                return E_CLLD_Township.T2;
            }
            else if (instance.Equals(E_CLLD_Township.T3.ToName()))
            {
                return E_CLLD_Township.T3;
            }
            else if (instance.Equals(E_CLLD_Township.T4.ToName()))
            {
                return E_CLLD_Township.T4;
            }
            else if (instance.Equals(E_CLLD_Township.T5.ToName()))
            {
                return E_CLLD_Township.T5;
            }
            else if (instance.Equals(E_CLLD_Township.T6.ToName()))
            {
                return E_CLLD_Township.T6;
            }
            else if (instance.Equals(E_CLLD_Township.T7.ToName()))
            {
                return E_CLLD_Township.T7;
            }
            else if (instance.Equals(E_CLLD_Township.T8.ToName()))
            {
                return E_CLLD_Township.T8;
            }
            else if (instance.Equals(E_CLLD_Township.T9.ToName()))
            {
                return E_CLLD_Township.T9;
            }
            else if (instance.Equals(E_CLLD_Township.T10.ToName()))
            {
                return E_CLLD_Township.T10;
            }
            else if (instance.Equals(E_CLLD_Township.T11.ToName()))
            {
                return E_CLLD_Township.T11;
            }
            else if (instance.Equals(E_CLLD_Township.T12.ToName()))
            {
                return E_CLLD_Township.T12;
            }
            else if (instance.Equals(E_CLLD_Township.T13.ToName()))
            {
                return E_CLLD_Township.T13;
            }
            else if (instance.Equals(E_CLLD_Township.T14.ToName()))
            {
                return E_CLLD_Township.T14;
            }
            else if (instance.Equals(E_CLLD_Township.T15.ToName()))
            {
                return E_CLLD_Township.T15;
            }
            else if (instance.Equals(E_CLLD_Township.T16.ToName()))
            {
                return E_CLLD_Township.T16;
            }
            else if (instance.Equals(E_CLLD_Township.T17.ToName()))
            {
                return E_CLLD_Township.T17;
            }
            else if (instance.Equals(E_CLLD_Township.T18.ToName()))
            {
                return E_CLLD_Township.T18;
            }
            else if (instance.Equals(E_CLLD_Township.T19.ToName()))
            {
                return E_CLLD_Township.T19;
            }
            else if (instance.Equals(E_CLLD_Township.T20.ToName()))
            {
                return E_CLLD_Township.T20;
            }
            else if (instance.Equals(E_CLLD_Township.T21.ToName()))
            {
                return E_CLLD_Township.T21;
            }
            else if (instance.Equals(E_CLLD_Township.T22.ToName()))
            {
                return E_CLLD_Township.T22;
            }
            else if (instance.Equals(E_CLLD_Township.T23.ToName()))
            {
                return E_CLLD_Township.T23;
            }
            else if (instance.Equals(E_CLLD_Township.T24.ToName()))
            {
                return E_CLLD_Township.T24;
            }
            else if (instance.Equals(E_CLLD_Township.T25.ToName()))
            {
                return E_CLLD_Township.T25;
            }
            else if (instance.Equals(E_CLLD_Township.T26.ToName()))
            {
                return E_CLLD_Township.T26;
            }
            else if (instance.Equals(E_CLLD_Township.T27.ToName()))
            {
                return E_CLLD_Township.T27;
            }
            else if (instance.Equals(E_CLLD_Township.T28.ToName()))
            {
                return E_CLLD_Township.T28;
            }
            else if (instance.Equals(E_CLLD_Township.T29.ToName()))
            {
                return E_CLLD_Township.T29;
            }
            else if (instance.Equals(E_CLLD_Township.T30.ToName()))
            {
                return E_CLLD_Township.T30;
            }
            else if (instance.Equals(E_CLLD_Township.T31.ToName()))
            {
                return E_CLLD_Township.T31;
            }
            else if (instance.Equals(E_CLLD_Township.T32.ToName()))
            {
                return E_CLLD_Township.T32;
            }
            else if (instance.Equals(E_CLLD_Township.T33.ToName()))
            {
                return E_CLLD_Township.T33;
            }
            else if (instance.Equals(E_CLLD_Township.T34.ToName()))
            {
                return E_CLLD_Township.T34;
            }
            else if (instance.Equals(E_CLLD_Township.T35.ToName()))
            {
                return E_CLLD_Township.T35;
            }
            else if (instance.Equals(E_CLLD_Township.T36.ToName()))
            {
                return E_CLLD_Township.T36;
            }
            else if (instance.Equals(E_CLLD_Township.T37.ToName()))
            {
                return E_CLLD_Township.T37;
            }
            else if (instance.Equals(E_CLLD_Township.T38.ToName()))
            {
                return E_CLLD_Township.T38;
            }
            else if (instance.Equals(E_CLLD_Township.T39.ToName()))
            {
                return E_CLLD_Township.T39;
            }
            else if (instance.Equals(E_CLLD_Township.T40.ToName()))
            {
                return E_CLLD_Township.T40;
            }
            else if (instance.Equals(E_CLLD_Township.T41.ToName()))
            {
                return E_CLLD_Township.T41;
            }
            else if (instance.Equals(E_CLLD_Township.T42.ToName()))
            {
                return E_CLLD_Township.T42;
            }
            else if (instance.Equals(E_CLLD_Township.T43.ToName()))
            {
                return E_CLLD_Township.T43;
            }
            else if (instance.Equals(E_CLLD_Township.T44.ToName()))
            {
                return E_CLLD_Township.T44;
            }
            else if (instance.Equals(E_CLLD_Township.T45.ToName()))
            {
                return E_CLLD_Township.T45;
            }
            else if (instance.Equals(E_CLLD_Township.T46.ToName()))
            {
                return E_CLLD_Township.T46;
            }
            else if (instance.Equals(E_CLLD_Township.T47.ToName()))
            {
                return E_CLLD_Township.T47;
            }
            else if (instance.Equals(E_CLLD_Township.T48.ToName()))
            {
                return E_CLLD_Township.T48;
            }
            else if (instance.Equals(E_CLLD_Township.T49.ToName()))
            {
                return E_CLLD_Township.T49;
            }
            else if (instance.Equals(E_CLLD_Township.T50.ToName()))
            {
                return E_CLLD_Township.T50;
            }
            else if (instance.Equals(E_CLLD_Township.T51.ToName()))
            {
                return E_CLLD_Township.T51;
            }
            else if (instance.Equals(E_CLLD_Township.T52.ToName()))
            {
                return E_CLLD_Township.T52;
            }
            else if (instance.Equals(E_CLLD_Township.T53.ToName()))
            {
                return E_CLLD_Township.T53;
            }
            else if (instance.Equals(E_CLLD_Township.T54.ToName()))
            {
                return E_CLLD_Township.T54;
            }
            else if (instance.Equals(E_CLLD_Township.T55.ToName()))
            {
                return E_CLLD_Township.T55;
            }
            else if (instance.Equals(E_CLLD_Township.T56.ToName()))
            {
                return E_CLLD_Township.T56;
            }
            else if (instance.Equals(E_CLLD_Township.T57.ToName()))
            {
                return E_CLLD_Township.T57;
            }
            else if (instance.Equals(E_CLLD_Township.T58.ToName()))
            {
                return E_CLLD_Township.T58;
            }
            else if (instance.Equals(E_CLLD_Township.T59.ToName()))
            {
                return E_CLLD_Township.T59;
            }
            else if (instance.Equals(E_CLLD_Township.T60.ToName()))
            {
                return E_CLLD_Township.T60;
            }
            else if (instance.Equals(E_CLLD_Township.T61.ToName()))
            {
                return E_CLLD_Township.T61;
            }
            else if (instance.Equals(E_CLLD_Township.T62.ToName()))
            {
                return E_CLLD_Township.T62;
            }
            else if (instance.Equals(E_CLLD_Township.T63.ToName()))
            {
                return E_CLLD_Township.T63;
            }
            else if (instance.Equals(E_CLLD_Township.T64.ToName()))
            {
                return E_CLLD_Township.T64;
            }
            else if (instance.Equals(E_CLLD_Township.T65.ToName()))
            {
                return E_CLLD_Township.T65;
            }
            else if (instance.Equals(E_CLLD_Township.T66.ToName()))
            {
                return E_CLLD_Township.T66;
            }
            else if (instance.Equals(E_CLLD_Township.T67.ToName()))
            {
                return E_CLLD_Township.T67;
            }
            else if (instance.Equals(E_CLLD_Township.T68.ToName()))
            {
                return E_CLLD_Township.T68;
            }
            else if (instance.Equals(E_CLLD_Township.T69.ToName()))
            {
                return E_CLLD_Township.T69;
            }
            else if (instance.Equals(E_CLLD_Township.T70.ToName()))
            {
                return E_CLLD_Township.T70;
            }
            else if (instance.Equals(E_CLLD_Township.T71.ToName()))
            {
                return E_CLLD_Township.T71;
            }
            else if (instance.Equals(E_CLLD_Township.T72.ToName()))
            {
                return E_CLLD_Township.T72;
            }
            else if (instance.Equals(E_CLLD_Township.T73.ToName()))
            {
                return E_CLLD_Township.T73;
            }
            else if (instance.Equals(E_CLLD_Township.T74.ToName()))
            {
                return E_CLLD_Township.T74;
            }
            else if (instance.Equals(E_CLLD_Township.T75.ToName()))
            {
                return E_CLLD_Township.T75;
            }
            else if (instance.Equals(E_CLLD_Township.T76.ToName()))
            {
                return E_CLLD_Township.T76;
            }
            else if (instance.Equals(E_CLLD_Township.T77.ToName()))
            {
                return E_CLLD_Township.T77;
            }
            else if (instance.Equals(E_CLLD_Township.T78.ToName()))
            {
                return E_CLLD_Township.T78;
            }
            else if (instance.Equals(E_CLLD_Township.T79.ToName()))
            {
                return E_CLLD_Township.T79;
            }
            else if (instance.Equals(E_CLLD_Township.T80.ToName()))
            {
                return E_CLLD_Township.T80;
            }
            else if (instance.Equals(E_CLLD_Township.T81.ToName()))
            {
                return E_CLLD_Township.T81;
            }
            else if (instance.Equals(E_CLLD_Township.T82.ToName()))
            {
                return E_CLLD_Township.T82;
            }
            else if (instance.Equals(E_CLLD_Township.T83.ToName()))
            {
                return E_CLLD_Township.T83;
            }
            else if (instance.Equals(E_CLLD_Township.T84.ToName()))
            {
                return E_CLLD_Township.T84;
            }
            else if (instance.Equals(E_CLLD_Township.T85.ToName()))
            {
                return E_CLLD_Township.T85;
            }
            else if (instance.Equals(E_CLLD_Township.T86.ToName()))
            {
                return E_CLLD_Township.T86;
            }
            else if (instance.Equals(E_CLLD_Township.T87.ToName()))
            {
                return E_CLLD_Township.T87;
            }
            else if (instance.Equals(E_CLLD_Township.T88.ToName()))
            {
                return E_CLLD_Township.T88;
            }
            else if (instance.Equals(E_CLLD_Township.T89.ToName()))
            {
                return E_CLLD_Township.T89;
            }
            else if (instance.Equals(E_CLLD_Township.T90.ToName()))
            {
                return E_CLLD_Township.T90;
            }
            else if (instance.Equals(E_CLLD_Township.T91.ToName()))
            {
                return E_CLLD_Township.T91;
            }
            else if (instance.Equals(E_CLLD_Township.T92.ToName()))
            {
                return E_CLLD_Township.T92;
            }
            else if (instance.Equals(E_CLLD_Township.T93.ToName()))
            {
                return E_CLLD_Township.T93;
            }
            else if (instance.Equals(E_CLLD_Township.T94.ToName()))
            {
                return E_CLLD_Township.T94;
            }
            else if (instance.Equals(E_CLLD_Township.T95.ToName()))
            {
                return E_CLLD_Township.T95;
            }
            else if (instance.Equals(E_CLLD_Township.T96.ToName()))
            {
                return E_CLLD_Township.T96;
            }
            else if (instance.Equals(E_CLLD_Township.T97.ToName()))
            {
                return E_CLLD_Township.T97;
            }
            else if (instance.Equals(E_CLLD_Township.T98.ToName()))
            {
                return E_CLLD_Township.T98;
            }
            else if (instance.Equals(E_CLLD_Township.T99.ToName()))
            {
                return E_CLLD_Township.T99;
            }
            else if (instance.Equals(E_CLLD_Township.T100.ToName()))
            {
                return E_CLLD_Township.T100;
            }
            else if (instance.Equals(E_CLLD_Township.T101.ToName()))
            {
                return E_CLLD_Township.T101;
            }
            else if (instance.Equals(E_CLLD_Township.T102.ToName()))
            {
                return E_CLLD_Township.T102;
            }
            else if (instance.Equals(E_CLLD_Township.T103.ToName()))
            {
                return E_CLLD_Township.T103;
            }
            else if (instance.Equals(E_CLLD_Township.T104.ToName()))
            {
                return E_CLLD_Township.T104;
            }
            else if (instance.Equals(E_CLLD_Township.T105.ToName()))
            {
                return E_CLLD_Township.T105;
            }
            else if (instance.Equals(E_CLLD_Township.T106.ToName()))
            {
                return E_CLLD_Township.T106;
            }
            else if (instance.Equals(E_CLLD_Township.T107.ToName()))
            {
                return E_CLLD_Township.T107;
            }
            else if (instance.Equals(E_CLLD_Township.T108.ToName()))
            {
                return E_CLLD_Township.T108;
            }
            else if (instance.Equals(E_CLLD_Township.T109.ToName()))
            {
                return E_CLLD_Township.T109;
            }
            else if (instance.Equals(E_CLLD_Township.T110.ToName()))
            {
                return E_CLLD_Township.T110;
            }
            else if (instance.Equals(E_CLLD_Township.T111.ToName()))
            {
                return E_CLLD_Township.T111;
            }
            else if (instance.Equals(E_CLLD_Township.T112.ToName()))
            {
                return E_CLLD_Township.T112;
            }
            else if (instance.Equals(E_CLLD_Township.T113.ToName()))
            {
                return E_CLLD_Township.T113;
            }
            else if (instance.Equals(E_CLLD_Township.T114.ToName()))
            {
                return E_CLLD_Township.T114;
            }
            else if (instance.Equals(E_CLLD_Township.T115.ToName()))
            {
                return E_CLLD_Township.T115;
            }
            else if (instance.Equals(E_CLLD_Township.T116.ToName()))
            {
                return E_CLLD_Township.T116;
            }
            else if (instance.Equals(E_CLLD_Township.T117.ToName()))
            {
                return E_CLLD_Township.T117;
            }
            else if (instance.Equals(E_CLLD_Township.T118.ToName()))
            {
                return E_CLLD_Township.T118;
            }
            else if (instance.Equals(E_CLLD_Township.T119.ToName()))
            {
                return E_CLLD_Township.T119;
            }
            else if (instance.Equals(E_CLLD_Township.T120.ToName()))
            {
                return E_CLLD_Township.T120;
            }
            else if (instance.Equals(E_CLLD_Township.T121.ToName()))
            {
                return E_CLLD_Township.T121;
            }
            else if (instance.Equals(E_CLLD_Township.T122.ToName()))
            {
                return E_CLLD_Township.T122;
            }
            else if (instance.Equals(E_CLLD_Township.T123.ToName()))
            {
                return E_CLLD_Township.T123;
            }
            else if (instance.Equals(E_CLLD_Township.T124.ToName()))
            {
                return E_CLLD_Township.T124;
            }
            else if (instance.Equals(E_CLLD_Township.T125.ToName()))
            {
                return E_CLLD_Township.T125;
            }
            else if (instance.Equals(E_CLLD_Township.T126.ToName()))
            {
                return E_CLLD_Township.T126;
            }
            else
            {
                // Fallback branch, covering T127's own name and any unmatched string.
                return E_CLLD_Township.T127;
            }
        }
        /// <summary>
        /// Same pattern for sections: S1 through S35 are tested in order, and every other string
        /// gives S36. A null string throws on the Equals call.
        /// </summary>
        private E_CLLD_Section GetSectionEnum(string instance)
        {
            if (instance.Equals(E_CLLD_Section.S1.ToName()))
            {
                return E_CLLD_Section.S1;
            }
            else if (instance.Equals(E_CLLD_Section.S2.ToName()))
            {
                return E_CLLD_Section.S2;
            }
            else if (instance.Equals(E_CLLD_Section.S3.ToName()))
            {
                return E_CLLD_Section.S3;
            }
            else if (instance.Equals(E_CLLD_Section.S4.ToName()))
            {
                return E_CLLD_Section.S4;
            }
            else if (instance.Equals(E_CLLD_Section.S5.ToName()))
            {
                return E_CLLD_Section.S5;
            }
            else if (instance.Equals(E_CLLD_Section.S6.ToName()))
            {
                return E_CLLD_Section.S6;
            }
            else if (instance.Equals(E_CLLD_Section.S7.ToName()))
            {
                return E_CLLD_Section.S7;
            }
            else if (instance.Equals(E_CLLD_Section.S8.ToName()))
            {
                return E_CLLD_Section.S8;
            }
            else if (instance.Equals(E_CLLD_Section.S9.ToName()))
            {
                return E_CLLD_Section.S9;
            }
            else if (instance.Equals(E_CLLD_Section.S10.ToName()))
            {
                return E_CLLD_Section.S10;
            }
            else if (instance.Equals(E_CLLD_Section.S11.ToName()))
            {
                return E_CLLD_Section.S11;
            }
            else if (instance.Equals(E_CLLD_Section.S12.ToName()))
            {
                return E_CLLD_Section.S12;
            }
            else if (instance.Equals(E_CLLD_Section.S13.ToName()))
            {
                return E_CLLD_Section.S13;
            }
            else if (instance.Equals(E_CLLD_Section.S14.ToName()))
            {
                return E_CLLD_Section.S14;
            }
            else if (instance.Equals(E_CLLD_Section.S15.ToName()))
            {
                return E_CLLD_Section.S15;
            }
            else if (instance.Equals(E_CLLD_Section.S16.ToName()))
            {
                return E_CLLD_Section.S16;
            }
            else if (instance.Equals(E_CLLD_Section.S17.ToName()))
            {
                return E_CLLD_Section.S17;
            }
            else if (instance.Equals(E_CLLD_Section.S18.ToName()))
            {
                return E_CLLD_Section.S18;
            }
            else if (instance.Equals(E_CLLD_Section.S19.ToName()))
            {
                return E_CLLD_Section.S19;
            }
            else if (instance.Equals(E_CLLD_Section.S20.ToName()))
            {
                return E_CLLD_Section.S20;
            }
            else if (instance.Equals(E_CLLD_Section.S21.ToName()))
            {
                return E_CLLD_Section.S21;
            }
            else if (instance.Equals(E_CLLD_Section.S22.ToName()))
            {
                return E_CLLD_Section.S22;
            }
            else if (instance.Equals(E_CLLD_Section.S23.ToName()))
            {
                return E_CLLD_Section.S23;
            }
            else if (instance.Equals(E_CLLD_Section.S24.ToName()))
            {
                return E_CLLD_Section.S24;
            }
            else if (instance.Equals(E_CLLD_Section.S25.ToName()))
            {
                return E_CLLD_Section.S25;
            }
            else if (instance.Equals(E_CLLD_Section.S26.ToName()))
            {
                return E_CLLD_Section.S26;
            }
            else if (instance.Equals(E_CLLD_Section.S27.ToName()))
            {
                return E_CLLD_Section.S27;
            }
            else if (instance.Equals(E_CLLD_Section.S28.ToName()))
            {
                return E_CLLD_Section.S28;
            }
            else if (instance.Equals(E_CLLD_Section.S29.ToName()))
            {
                return E_CLLD_Section.S29;
            }
            else if (instance.Equals(E_CLLD_Section.S30.ToName()))
            {
                return E_CLLD_Section.S30;
            }
            else if (instance.Equals(E_CLLD_Section.S31.ToName()))
            {
                return E_CLLD_Section.S31;
            }
            else if (instance.Equals(E_CLLD_Section.S32.ToName()))
            {
                return E_CLLD_Section.S32;
            }
            else if (instance.Equals(E_CLLD_Section.S33.ToName()))
            {
                return E_CLLD_Section.S33;
            }
            else if (instance.Equals(E_CLLD_Section.S34.ToName()))
            {
                return E_CLLD_Section.S34;
            }
            else if (instance.Equals(E_CLLD_Section.S35.ToName()))
            {
                return E_CLLD_Section.S35;
            }
            else
            {
                // Fallback branch, covering S36 and unmatched strings.
                return E_CLLD_Section.S36;
            }
        }
        /// <summary>
        /// Tests the first eight meridian names in the same order MeridianMethod lists them. E2 is
        /// returned both for its own name and for anything unmatched.
        /// </summary>
        private E_CLLD_Meridian GetMeridianEnum(string instance)
        {
            if (instance.Equals(E_CLLD_Meridian.W.ToName()))
            {
                return E_CLLD_Meridian.W;
            }
            else if (instance.Equals(E_CLLD_Meridian.Z.ToName()))
            {
                return E_CLLD_Meridian.Z;
            }
            else if (instance.Equals(E_CLLD_Meridian.K.ToName()))
            {
                return E_CLLD_Meridian.K;
            }
            else if (instance.Equals(E_CLLD_Meridian.M.ToName()))
            {
                return E_CLLD_Meridian.M;
            }
            else if (instance.Equals(E_CLLD_Meridian.C_G.ToName()))
            {
                return E_CLLD_Meridian.C_G;
            }
            else if (instance.Equals(E_CLLD_Meridian.C_R.ToName()))
            {
                return E_CLLD_Meridian.C_R;
            }
            else if (instance.Equals(E_CLLD_Meridian.E.ToName()))
            {
                return E_CLLD_Meridian.E;
            }
            else if (instance.Equals(E_CLLD_Meridian.NB.ToName()))
            {
                return E_CLLD_Meridian.NB;
            }
            else
            {
                return E_CLLD_Meridian.E2;
            }
        }
        /// <summary>
        /// Tests N, E, S, W, NE, SE, SW, NW in that order, which differs from the display order in
        /// QuarterMethod. Each test is an exact string match, so the order matters only if two
        /// quarters share a name. C is the fallback, so an unmatched string selects the center.
        /// </summary>
        private E_CLLD_Quarter GetQuarterEnum(string instance)
        {
            if (instance.Equals(E_CLLD_Quarter.N.ToName()))
            {
                return E_CLLD_Quarter.N;
            }
            else if (instance.Equals(E_CLLD_Quarter.E.ToName()))
            {
                return E_CLLD_Quarter.E;
            }
            else if (instance.Equals(E_CLLD_Quarter.S.ToName()))
            {
                return E_CLLD_Quarter.S;
            }
            else if (instance.Equals(E_CLLD_Quarter.W.ToName()))
            {
                return E_CLLD_Quarter.W;
            }
            else if (instance.Equals(E_CLLD_Quarter.NE.ToName()))
            {
                return E_CLLD_Quarter.NE;
            }
            else if (instance.Equals(E_CLLD_Quarter.SE.ToName()))
            {
                return E_CLLD_Quarter.SE;
            }
            else if (instance.Equals(E_CLLD_Quarter.SW.ToName()))
            {
                return E_CLLD_Quarter.SW;
            }
            else if (instance.Equals(E_CLLD_Quarter.NW.ToName()))
            {
                return E_CLLD_Quarter.NW;
            }
            else
            {
                // Fallback branch, covering C's own name and unmatched strings.
                return E_CLLD_Quarter.C;
            }
        }
        /// <summary>
        /// Central refresh, called by the constructor and by the dialog callbacks after an edit. It
        /// pushes the mode flags and the five part names into bound properties, then resolves the
        /// shared description through FalconDataService. On success it copies latitude, longitude
        /// and province back into that same description with SetResults; OKClick and
        /// CreateWaypointMethod later read the coordinates from there. Any exception is logged and
        /// swallowed, and properties set before the failure keep their new values.
        /// </summary>
        private void UpdateDisplay()
        {
            try
            {
                // ShowCreateWP is fixed after construction, so the result is the same on every
                // call.
                CreateWaypointVisibility = ShowCreateWP ? Visibility.Visible : Visibility.Collapsed;

                // The caption follows the same flag that selects the go-to branch in OKClick.
                OKText = ShowGoto ? "Go" : "OK";

                // The part texts are re-read from the shared description each time, so they show
                // what the dialog callbacks last stored.
                MeridianText = MainControlService.CurrentStatus.CanadianLegalLandDescription.Meridian.ToName();
                RangeText = MainControlService.CurrentStatus.CanadianLegalLandDescription.Range.ToName();
                TownshipText = MainControlService.CurrentStatus.CanadianLegalLandDescription.Township.ToName();
                SectionText = MainControlService.CurrentStatus.CanadianLegalLandDescription.Section.ToName();
                QuarterText = MainControlService.CurrentStatus.CanadianLegalLandDescription.Quarter.ToName();

                // A null result is treated as an invalid combination of parts.
                CanadianLegalLandDescription results = FalconDataService.GetCanadianLegalLandDescription(MainControlService.CurrentStatus.CanadianLegalLandDescription);
                // OK is enabled exactly when a resolution result exists.
                OKEnabled = results != null;
                if (results != null)
                {
                    // The resolved values are written into the shared description rather than kept
                    // in this instance, so later reads of CurrentStatus see them.
                    MainControlService.CurrentStatus.CanadianLegalLandDescription.SetResults(results.Latitude, results.Longitude, results.Province);
                    // Format: for a resolved latitude of 50.1 and longitude of -110.2 the text is
                    // "50.1, -110.2 (" followed by the province's display name and ")". The
                    // numbers use the default string form of the Latitude and Longitude values.
                    ErrorText = string.Format("{0}, {1} ({2})", MainControlService.CurrentStatus.CanadianLegalLandDescription.Latitude, MainControlService.CurrentStatus.CanadianLegalLandDescription.Longitude, MainControlService.CurrentStatus.CanadianLegalLandDescription.Province.ToName());
                }
                else
                {
                    // This method does not clear latitude or longitude on failure; only OKEnabled
                    // and the message change.
                    ErrorText = "Not valid inputs";
                }
            }
            catch (Exception ex)
            {
                // Same log header format as the dialog helpers, tagged with UpdateDisplay.
                string fileName = string.Format("{0} : Failed  : UpdateDisplay [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(fileName, string.Format("{0} : Exception : {1}.", fileName, ex.ToString()));
            }
        }
        /// <summary>
        /// Restores the view state and then runs the close handler. Both OK and Cancel end here,
        /// and Cancel is already set when the handler sees it.
        /// </summary>
        private void CloseDialog()
        {
            // string.Compare without options is a culture-sensitive, case-sensitive comparison. An
            // exact match of the stored previous view with "Canadian Legal Land Dialog" makes the
            // view captured in the constructor active again; any other previous view is made
            // active through SetPreviousViewAsActive.
            if (string.Compare(ConfigManagerService.GetPreviousView(), "Canadian Legal Land Dialog") == 0)
            {
                ConfigManagerService.SetActiveView(incomingActiveView);
            }
            else
            {
                ConfigManagerService.SetPreviousViewAsActive();
            }
            // Executing CloseCommand calls the constructor's closeHandler with this instance; the
            // parameter passed here is ignored by its lambda.
            CloseCommand.Execute(this);
        }
        /// <summary>
        /// Sets Cancel before closing so the handler sees it. Part edits made while the dialog was
        /// open stay in the shared description, because each dialog callback writes them there
        /// straight away.
        /// </summary>
        private void CancelClick()
        {
            Cancel = true;
            CloseDialog();
        }
        /// <summary>
        /// Commits the resolved description in one of three ways. With ShowGoto set, it goes to the
        /// location. Otherwise, if NewWaypointState is anything but CanadianEntry, it adds a
        /// uniquely named general pin. In CanadianEntry state it fills the new-waypoint fields of
        /// CurrentStatus. All three paths then clear Cancel and close.
        /// </summary>
        private void OKClick()
        {
            if (ShowGoto)
            {
                // Records a flight mode switch status change for ferrying to a pin and flags the
                // push pins for reloading.
                MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.ToPin));
                MainControlService.ReloadPushPinsRequired = true;

                // Duplicates are found by comparing ToString text, so two descriptions with the
                // same parts count as one recent entry.
                bool found = false;
                foreach (CanadianLegalLandDescription instance in MainControlService.MappingGeneralPinsModel.RecentCanadianList)
                {
                    if (string.Compare(instance.ToString(), MainControlService.CurrentStatus.CanadianLegalLandDescription.ToString()) == 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // The result of CanadianLegalLandDescription.Copy goes to index 0, so the
                    // newest entry is always first.
                    MainControlService.MappingGeneralPinsModel.RecentCanadianList.Insert(0, CanadianLegalLandDescription.Copy(MainControlService.CurrentStatus.CanadianLegalLandDescription));
                    // Trims from the end to at most 12 entries. Inserting a 13th drops the entry
                    // at index 12, which is the oldest one.
                    while (MainControlService.MappingGeneralPinsModel.RecentCanadianList.Count > 12)
                    {
                        MainControlService.MappingGeneralPinsModel.RecentCanadianList.RemoveAt(MainControlService.MappingGeneralPinsModel.RecentCanadianList.Count - 1);
                    }

                    // Published only when the recent list changed. Going to a description that is
                    // already listed changes nothing in the model.
                    MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
                }
            }
            else if (MainControlService.CurrentStatus.NewWaypointState != E_NewWaypointState.CanadianEntry)
            {
                // Snapshot of pin names taken before any pin is added. The uniqueness loop checks
                // candidate names against this list only.
                List<string> generalPinList = MainControlService.MappingGeneralPinsModel.GeneralPinList.Select(a => a.PinDescription).ToList();

                // The base name is the description's ToString text, the same text
                // CreateWaypointMethod offers as a default.
                string waypointName = MainControlService.CurrentStatus.CanadianLegalLandDescription.ToString();

                // replicate selects the candidate name: 0 means the bare name, and n means the
                // name plus " copy n".
                int replicate = 0;
                bool found = true;

                // Each pass tests one candidate. A match bumps replicate and loops again; no match
                // adds the pin and ends the loop. For example, with pins "A" and "A copy 1"
                // present, pass 1 matches "A", pass 2 matches "A copy 1", and pass 3 adds "A copy
                // 2".
                while (found == true)
                {
                    found = false;
                    if (replicate == 0)
                    {
                        foreach (string item in generalPinList)
                        {
                            if (string.Compare(waypointName, item) == 0)
                            {
                                found = true;
                                ++replicate;
                                break;
                            }
                        }
                        if (found == false)
                        {
                            // Same pin setup as CreateWaypointMethod, but with no prompt: the pin
                            // is added, made current and published at once.
                            MainControlService.MappingGeneralPinsModel.GeneralPinList.Add(new GeneralPin());
                            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].PinDescription = waypointName;
                            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].Latitude.UserValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Latitude;
                            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].Longitude.UserValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Longitude;
                            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].PinType = E_PinType.PP_General;
                            MainControlService.MappingGeneralPinsModel.CurrentPinIndex = MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1;
                            MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription = waypointName;
                            MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
                        }
                    }
                    else
                    {
                        // The suffix starts at 1 because replicate was bumped when the bare name
                        // matched.
                        string nameAttempt = waypointName + " copy " + replicate.ToString();
                        foreach (string item in generalPinList)
                        {
                            if (string.Compare(nameAttempt, item) == 0)
                            {
                                found = true;
                                ++replicate;
                                break;
                            }
                        }
                        if (found == false)
                        {
                            // Adds the pin under the first free suffixed name and makes it
                            // current, as in the bare-name case.
                            MainControlService.MappingGeneralPinsModel.GeneralPinList.Add(new GeneralPin());
                            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].PinDescription = nameAttempt;
                            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].Latitude.UserValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Latitude;
                            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].Longitude.UserValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Longitude;
                            MainControlService.MappingGeneralPinsModel.GeneralPinList[MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1].PinType = E_PinType.PP_General;
                            MainControlService.MappingGeneralPinsModel.CurrentPinIndex = MainControlService.MappingGeneralPinsModel.GeneralPinList.Count - 1;
                            MainControlService.MappingGeneralPinsModel.ActivePin().PinDescription = nameAttempt;
                            MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
                        }
                    }
                }
            }
            else
            {
                // New-waypoint entry state: no pin is created here. Only the NewWaypoint latitude,
                // longitude and name in CurrentStatus are filled.
                MainControlService.CurrentStatus.NewWaypointLatitude.UserValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Latitude;
                MainControlService.CurrentStatus.NewWaypointLongitude.UserValue = MainControlService.CurrentStatus.CanadianLegalLandDescription.Longitude;

                string waypointName = MainControlService.CurrentStatus.CanadianLegalLandDescription.ToString();

                bool found = false;
                // This check reads the pin list as it is now, unlike the snapshot used in the
                // general-pin branch.
                foreach (string item in MainControlService.MappingGeneralPinsModel.GeneralPinList.Select(a => a.PinDescription).ToList())
                {
                    if (string.Compare(waypointName, item) == 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    // When the name is already taken, the name is left empty instead of getting a
                    // " copy n" suffix as in the general-pin branch.
                    MainControlService.CurrentStatus.NewWaypointName = "";
                }
                else
                {
                    MainControlService.CurrentStatus.NewWaypointName = waypointName;
                }
            }

            // Set explicitly so the close handler reads false on every OK path.
            Cancel = false;
            CloseDialog();
        }

        /// <summary>
        /// Always true, so the DelegateCommands built with it are never disabled by this check.
        /// This parameterless overload is the one passed to every DelegateCommand in this class.
        /// </summary>
        public static bool CanExecute()
        {
            return true;
        }
        /// <summary>
        /// Object-parameter overload with the same constant result; no command in this class is
        /// given it.
        /// </summary>
        public static bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
