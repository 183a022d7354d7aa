/*
 * Drives the hot key setup screen: it exposes bindable texts and visibilities for the active hot
 * key set and its current page, and commands that page through it, add pages, create or copy sets,
 * or open selection, naming and confirmation dialogs. All data is read from and written to
 * MainControlService.DisplayHotKeysModel, with the active set reached through
 * ActiveHotKeyPagedSet() and a CurrentHotKeySetIndex below zero treated as having no active set.
 * Paging and adding a page change the model and then call UpdateDisplay, which re-derives every
 * text and visibility from the model in one pass. Dialog commands only build choice lists and hand
 * them, with a dialog type, to the base-class Show methods. UpdateDisplay also runs whenever
 * DisplayHotKeysViewUpdateEvent is published, which the constructor subscribes to.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// View model for the hot keys view; it keeps no copy of the hot key data, so every displayed
    /// value comes from DisplayHotKeysModel at the moment UpdateDisplay runs.
    /// </summary>
    public class HotKeysViewModel : CustomViewModelBase
    {
        #region Properties
        private E_FlightMode _currentlyChangingDefault;

        /// <summary>
        /// Pack URI into the images folder of the Setups assembly; each read of the getter builds a
        /// new BitmapImage rather than returning a stored one.
        /// </summary>
        public BitmapImage MapBackground => new BitmapImage(new Uri("pack://application:,,,/Fentenor.Plugin.Falcon.Setups;component/images/MapBackground.png", UriKind.Absolute));

        #region Visibility 
        /// <summary>
        /// The bindable properties below all follow one pattern, a backing field written through
        /// the base class's SetProperty, and except for HotKeyBackground they are assigned only
        /// from UpdateDisplay and SetUIControlsVisibility.
        /// </summary>
        private Visibility _hotKeySetListVisibility;
        public Visibility HotKeySetListVisibility
        {
            get { return _hotKeySetListVisibility; }

            set { SetProperty(ref _hotKeySetListVisibility, value); }
        }

        private Visibility _deleteHotKeySetCommandVisibility;
        public Visibility DeleteHotKeySetCommandVisibility
        {
            get { return _deleteHotKeySetCommandVisibility; }

            set { SetProperty(ref _deleteHotKeySetCommandVisibility, value); }
        }

        private Visibility _hotKeySetNameVisibility;
        public Visibility HotKeySetNameVisibility
        {
            get { return _hotKeySetNameVisibility; }

            set { SetProperty(ref _hotKeySetNameVisibility, value); }
        }

        private string _hotKeySetNameText;
        public string HotKeySetNameText
        {
            get { return _hotKeySetNameText; }

            set { SetProperty(ref _hotKeySetNameText, value); }
        }

        private string _isDefaultForText;
        public string IsDefaultForText
        {
            get { return _isDefaultForText; }

            set { SetProperty(ref _isDefaultForText, value); }
        }

        private Visibility _isDefaultForVisibility;
        public Visibility IsDefaultForVisibility
        {
            get { return _isDefaultForVisibility; }

            set { SetProperty(ref _isDefaultForVisibility, value); }
        }

        /// <summary>
        /// HotKey0Text to HotKey6Text show the names of slots 0 to 6 of the active page's HotKeys,
        /// the same indices the matching HotKeyNCommand passes to HotKeyAllMethod.
        /// </summary>
        private string _hotKey0Text;
        public string HotKey0Text
        {
            get { return _hotKey0Text; }

            set { SetProperty(ref _hotKey0Text, value); }
        }

        private string _hotKey1Text;
        public string HotKey1Text
        {
            get { return _hotKey1Text; }

            set { SetProperty(ref _hotKey1Text, value); }
        }

        private string _hotKey2Text;
        public string HotKey2Text
        {
            get { return _hotKey2Text; }

            set { SetProperty(ref _hotKey2Text, value); }
        }

        private string _hotKey3Text;
        public string HotKey3Text
        {
            get { return _hotKey3Text; }

            set { SetProperty(ref _hotKey3Text, value); }
        }

        private string _hotKey4Text;
        public string HotKey4Text
        {
            get { return _hotKey4Text; }

            set { SetProperty(ref _hotKey4Text, value); }
        }

        private string _hotKey5Text;
        public string HotKey5Text
        {
            get { return _hotKey5Text; }

            set { SetProperty(ref _hotKey5Text, value); }
        }

        private string _hotKey6Text;
        public string HotKey6Text
        {
            get { return _hotKey6Text; }

            set { SetProperty(ref _hotKey6Text, value); }
        }

        /// <summary>
        /// Built from the translated page label with a 1-based page number, so CurrentPage 0 is
        /// shown as page 1.
        /// </summary>
        private string _hotKeyPageText;
        public string HotKeyPageText
        {
            get { return _hotKeyPageText; }

            set { SetProperty(ref _hotKeyPageText, value); }
        }

        /// <summary>
        /// Assigned once in the constructor to GlobalBrushes.AquaBackground and not changed
        /// elsewhere in this class.
        /// </summary>
        private Brush _hotKeyBackground;
        public Brush HotKeyBackground
        {
            get { return _hotKeyBackground; }

            set { SetProperty(ref _hotKeyBackground, value); }
        }

        private Visibility _hotKeyPageNumberVisibility;
        public Visibility HotKeyPageNumberVisibility
        {
            get { return _hotKeyPageNumberVisibility; }

            set { SetProperty(ref _hotKeyPageNumberVisibility, value); }
        }

        /// <summary>
        /// The page arrows use Hidden while the set has several pages and Collapsed when it has one
        /// or none; Hidden keeps the arrow's layout space, Collapsed gives it up.
        /// </summary>
        private Visibility _hotKeyPageLowerVisibility;
        public Visibility HotKeyPageLowerVisibility
        {
            get { return _hotKeyPageLowerVisibility; }

            set { SetProperty(ref _hotKeyPageLowerVisibility, value); }
        }

        private Visibility _hotKeyPageHigherVisibility;
        public Visibility HotKeyPageHigherVisibility
        {
            get { return _hotKeyPageHigherVisibility; }

            set { SetProperty(ref _hotKeyPageHigherVisibility, value); }
        }

        /// <summary>
        /// Visible while the active set has fewer than 20 pages; see the page block in
        /// UpdateDisplay.
        /// </summary>
        private Visibility _addHotKeyPageCommandVisibility;
        public Visibility AddHotKeyPageCommandVisibility
        {
            get { return _addHotKeyPageCommandVisibility; }

            set { SetProperty(ref _addHotKeyPageCommandVisibility, value); }
        }

        private Visibility _deleteHotKeyPageCommandVisibility;
        public Visibility DeleteHotKeyPageCommandVisibility
        {
            get { return _deleteHotKeyPageCommandVisibility; }

            set { SetProperty(ref _deleteHotKeyPageCommandVisibility, value); }
        }

        #endregion Visibility
        #endregion

        #region Commands
        /// <summary>
        /// Command properties have private setters and raise no change notification, so they must
        /// be assigned before the view reads them, which the constructor does through
        /// IntializeCommands.
        /// </summary>
        public ICommand NewHotKeySetCommand { get; private set; }

        public ICommand DeleteHotKeySetCommand { get; private set; }

        public ICommand HotKeySetNameCommand { get; private set; }

        public ICommand HotKeySetListCommand { get; private set; }

        public ICommand IsDefaultForListCommand { get; private set; }

        public ICommand HotKey0Command { get; private set; }

        public ICommand HotKey1Command { get; private set; }

        public ICommand HotKey2Command { get; private set; }

        public ICommand HotKey3Command { get; private set; }

        public ICommand HotKey4Command { get; private set; }

        public ICommand HotKey5Command { get; private set; }

        public ICommand HotKey6Command { get; private set; }

        public ICommand HotKeyPageLowerCommand { get; private set; }

        public ICommand HotKeyPageHigherCommand { get; private set; }

        public ICommand AddHotKeyPageCommand { get; private set; }

        public ICommand DeleteHotKeyPageCommand { get; private set; }

        public ICommand CopyHotKeySetCommand { get; private set; }

        /// <summary>
        /// Wraps each command method in a DelegateCommand that shares the single predicate
        /// SetupsGlobalMethods.CanExecute, so all commands are enabled or disabled together.
        /// </summary>
        private void IntializeCommands()
        {
            HotKeySetListCommand = new DelegateCommand(HotKeySetListMethod, SetupsGlobalMethods.CanExecute);

            NewHotKeySetCommand = new DelegateCommand(NewHotKeySetMethod, SetupsGlobalMethods.CanExecute);

            DeleteHotKeySetCommand = new DelegateCommand(DeleteHotKeySetMethod, SetupsGlobalMethods.CanExecute);

            HotKeySetNameCommand = new DelegateCommand(HotKeySetNameMethod, SetupsGlobalMethods.CanExecute);

            IsDefaultForListCommand = new DelegateCommand(IsDefaultForListMethod, SetupsGlobalMethods.CanExecute);

            HotKey0Command = new DelegateCommand(HotKey0Method, SetupsGlobalMethods.CanExecute);

            HotKey1Command = new DelegateCommand(HotKey1Method, SetupsGlobalMethods.CanExecute);

            HotKey2Command = new DelegateCommand(HotKey2Method, SetupsGlobalMethods.CanExecute);

            HotKey3Command = new DelegateCommand(HotKey3Method, SetupsGlobalMethods.CanExecute);

            HotKey4Command = new DelegateCommand(HotKey4Method, SetupsGlobalMethods.CanExecute);

            HotKey5Command = new DelegateCommand(HotKey5Method, SetupsGlobalMethods.CanExecute);

            HotKey6Command = new DelegateCommand(HotKey6Method, SetupsGlobalMethods.CanExecute);

            HotKeyPageLowerCommand = new DelegateCommand(HotKeyPageLowerMethod, SetupsGlobalMethods.CanExecute);

            HotKeyPageHigherCommand = new DelegateCommand(HotKeyPageHigherMethod, SetupsGlobalMethods.CanExecute);

            AddHotKeyPageCommand = new DelegateCommand(AddHotKeyPageMethod, SetupsGlobalMethods.CanExecute);

            DeleteHotKeyPageCommand = new DelegateCommand(DeleteHotKeyPageMethod, SetupsGlobalMethods.CanExecute);

            CopyHotKeySetCommand = new DelegateCommand(CopyHotKeySetMethod, SetupsGlobalMethods.CanExecute);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Appends an empty page to the active set and makes it the current page.
        /// </summary>
        private void AddHotKeyPageMethod()
        {
            MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeyPageList.Add(new HotKeysPage());
            // The new page is the last one, so its index is Count - 1; with two existing pages the
            // list grows to three and CurrentPage becomes 2.
            MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeyPageList.Count - 1;
            // Refreshes the page label and arrows before the change is reported, so the view
            // already shows the new page.
            UpdateDisplay();
            // Reports the changed model to MainControlService; the true argument is passed as it
            // stands.
            MainControlService.DisplayHotKeysChange(MainControlService.DisplayHotKeysModel, true);
        }

        /// <summary>
        /// Only asks for confirmation through a Yes/No message dialog; this method removes nothing
        /// from the model.
        /// </summary>
        private void DeleteHotKeyPageMethod()
        {
            // The message uses the 1-based page number, so CurrentPage 2 is named as page 3.
            MessageDialogInputData inputData = new MessageDialogInputData(string.Format(TranslationSource.Instance["Dialog_Message_DeleteHotKeyPage"], (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage + 1)), E_MessageDialogButtons.YesNo, "", false);
            ShowMessageDialog(E_MessageDialogType.ConfirmDeleteHotKeyPage, inputData);
        }

        /// <summary>
        /// Moves one page forward in the active set when a further page exists.
        /// </summary>
        private void HotKeyPageHigherMethod()
        {
            // With three pages and CurrentPage 2 the test is 3 < 3, which fails, so the last page
            // stays current and nothing is refreshed.
            if (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage + 1 < MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeyPageList.Count)
            {
                MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage + 1;
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Moves one page back; on page index 0 the test is -1 &gt;= 0, which fails, so nothing
        /// changes.
        /// </summary>
        private void HotKeyPageLowerMethod()
        {
            if (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage - 1 >= 0)
            {
                MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage - 1;
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Each of the seven HotKeyNMethod wrappers forwards its fixed slot index, 0 to 6, to
        /// HotKeyAllMethod.
        /// </summary>
        private void HotKey0Method()
        {
            HotKeyAllMethod(0);
        }

        private void HotKey1Method()
        {
            HotKeyAllMethod(1);
        }

        private void HotKey2Method()
        {
            HotKeyAllMethod(2);
        }

        private void HotKey3Method()
        {
            HotKeyAllMethod(3);
        }

        private void HotKey4Method()
        {
            HotKeyAllMethod(4);
        }

        private void HotKey5Method()
        {
            HotKeyAllMethod(5);
        }

        private void HotKey6Method()
        {
            HotKeyAllMethod(6);
        }

        /// <summary>
        /// Builds a four-tab selection dialog of hot key names and opens it with the current
        /// assignment of the given slot preselected.
        /// </summary>
        private void HotKeyAllMethod(int hotkey)
        {
            // One header and one item list per tab, in matching order: Flow, Job, Tracking, Other.
            ObservableCollection<ObservableCollection<string>> tabItemCollection = new ObservableCollection<ObservableCollection<string>>();
            ObservableCollection<string> headerCollection = new ObservableCollection<string>();
            headerCollection.Add(TranslationSource.Instance["Dialog_Tab_Flow"]);
            headerCollection.Add(TranslationSource.Instance["Dialog_Tab_Job"]);
            headerCollection.Add(TranslationSource.Instance["Dialog_Tab_Tracking"]);
            headerCollection.Add(TranslationSource.Instance["Dialog_Tab_Other"]);

            // Four empty placeholders are added first because the tab blocks below assign by
            // index; assigning index 0 to 3 of an empty collection would throw
            // ArgumentOutOfRangeException.
            tabItemCollection.Add(new ObservableCollection<string>());
            tabItemCollection.Add(new ObservableCollection<string>());
            tabItemCollection.Add(new ObservableCollection<string>());
            tabItemCollection.Add(new ObservableCollection<string>());

            // Holds the names for one tab at a time and is replaced with a new list before each
            // later tab.
            List<string> currentHotKeyList = new List<string>();

            // Flow tab
            {
                // None is offered only in the Flow tab, so clearing a slot is done from that tab.
                currentHotKeyList.Add(E_Hotkeys.None.ToName());
                currentHotKeyList.Add(E_Hotkeys.Valve60.ToName());
                currentHotKeyList.Add(E_Hotkeys.Valve61.ToName());

                tabItemCollection[0] = SetupsGlobalMethods.ConvertToObservableCollection(currentHotKeyList);
            }

            // Job tab
            {
                // A fresh list is needed here; reusing the previous one would carry the Flow
                // entries into the Job tab.
                currentHotKeyList = new List<string>();

                currentHotKeyList.Add(E_Hotkeys.Aircraft0.ToName());
                currentHotKeyList.Add(E_Hotkeys.Aircraft1.ToName());
                currentHotKeyList.Add(E_Hotkeys.Aircraft2.ToName());
                currentHotKeyList.Add(E_Hotkeys.BoomUp.ToName());
                currentHotKeyList.Add(E_Hotkeys.BoomDown.ToName());
                currentHotKeyList.Add(E_Hotkeys.BoomLeftAndRight.ToName());
                currentHotKeyList.Add(E_Hotkeys.Fan1.ToName());
                currentHotKeyList.Add(E_Hotkeys.Fan2.ToName());
                currentHotKeyList.Add(E_Hotkeys.Liquid.ToName());
                currentHotKeyList.Add(E_Hotkeys.LiquidAndDrySwitch.ToName());
                currentHotKeyList.Add(E_Hotkeys.PrimaryOrSecondaryOnly.ToName());

                tabItemCollection[1] = SetupsGlobalMethods.ConvertToObservableCollection(currentHotKeyList);
            }

            // Tracking tab
            {
                currentHotKeyList = new List<string>();

                currentHotKeyList.Add(E_Hotkeys.AutolandOnRight.ToName());
                currentHotKeyList.Add(E_Hotkeys.AutolandOnLeft.ToName());
                currentHotKeyList.Add(E_Hotkeys.NavOn.ToName());
                currentHotKeyList.Add(E_Hotkeys.TooCloseToRightBoundary.ToName());
                currentHotKeyList.Add(E_Hotkeys.TooCloseToTheLeftBoundary.ToName());
                currentHotKeyList.Add(E_Hotkeys.UseLightBar.ToName());

                tabItemCollection[2] = SetupsGlobalMethods.ConvertToObservableCollection(currentHotKeyList);
            }

            // Other tab
            {
                currentHotKeyList = new List<string>();

                currentHotKeyList.Add(E_Hotkeys.Applicator1.ToName());
                currentHotKeyList.Add(E_Hotkeys.MUX.ToName());
                currentHotKeyList.Add(E_Hotkeys.Sonic.ToName());

                tabItemCollection[3] = SetupsGlobalMethods.ConvertToObservableCollection(currentHotKeyList);

                // Added to the converted collection instead of the list, it still ends up last in
                // the Other tab: Applicator1, MUX, Sonic, ReducedSpreadWidth.
                tabItemCollection[3].Add(E_Hotkeys.ReducedSpreadWidth.ToName());
            }

            // Reads the slot from the active page of the active set; the slot index is also passed
            // to the dialog next to the dialog type.
            string currentSelection = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[hotkey].ToName();
            ShowSelectionTabDialog(E_SelectionTabDialogType.HotKeySelection, hotkey, TranslationSource.Instance["Dialog_Title_HotKey"], currentSelection, tabItemCollection, headerCollection);
        }

        /// <summary>
        /// Offers the flight modes the active hot key set can be made the default for, filtered by
        /// unlocks and visibility settings.
        /// </summary>
        private void IsDefaultForListMethod()
        {
            List<string> powerMode = new List<string>();

            // The two dry modes need both the FalconPro unlock and their own visibility flag; the
            // liquid modes below need only their visibility flag.
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryGate)
            {
                powerMode.Add(E_FlightMode.DryGate.ToName());
            }

            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryMetered)
            {
                powerMode.Add(E_FlightMode.DryMetered.ToName());
            }

            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual)
            {
                powerMode.Add(E_FlightMode.LiquidDual.ToName());
            }

            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquid)
            {
                powerMode.Add(E_FlightMode.Liquid.ToName());
            }

            // Mixed is always offered and NotSet is always the last choice. With FalconPro off and
            // every visibility flag on, the list is LiquidDual, Liquid, Mixed, NotSet.
            powerMode.Add(E_FlightMode.Mixed.ToName());
            ObservableCollection<string> currentListChoices = SetupsGlobalMethods.ConvertToObservableCollection(powerMode);
            currentListChoices.Add(E_FlightMode.NotSet.ToName());

            string currentChoice = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().IsDefaultFor.ToName();
            // The current choice is the active set's IsDefaultFor name; the choices are laid out
            // in three columns.
            ShowSelectionDialog(E_SelectionDialogType.HotKeysDefaultFor, TranslationSource.Instance["Dialog_Title_HotKeyDefaultFor"], currentChoice, currentListChoices, optionalColumnDisplayCount: 3);
        }

        /// <summary>
        /// Opens a text input dialog to rename the active hot key set.
        /// </summary>
        private void HotKeySetNameMethod()
        {
            List<string> hotkeySetNameList = new List<string>();
            foreach (HotKeysPagedSet hotKeysPagedSet in MainControlService.DisplayHotKeysModel.HotKeyPagedSetList)
            {
                // Compares descriptions as strings, so besides the active set, any other set with
                // the same description is also left out of the list.
                if (hotKeysPagedSet.HotKeySetDescription != MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription)
                {
                    hotkeySetNameList.Add(hotKeysPagedSet.HotKeySetDescription);
                }
            }

            // Passes the current description as the starting text, the names of the other sets,
            // and the translated default set name.
            StringDialogInputData inputData = new StringDialogInputData(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription, TranslationSource.Instance["Dialog_Label_HotKeySet"], false, hotkeySetNameList, TranslationSource.Instance["Dialog_Default_HotKeySet"]);
            ShowStringInputDialog(E_StringDialogType.NameHotKeyPagedSet, false, inputData);
        }

        private void DeleteHotKeySetMethod()
        {
            MessageDialogInputData inputData = new MessageDialogInputData(string.Format(TranslationSource.Instance["Dialog_Message_DeleteX"], MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription), E_MessageDialogButtons.YesNo, "", false);
            ShowMessageDialog(E_MessageDialogType.ConfirmDeleteHotKeyPagedSet, inputData);
        }

        /// <summary>
        /// Appends a copy of the active set, makes it active, and opens the naming dialog for it.
        /// </summary>
        private void CopyHotKeySetMethod()
        {
            // Captured before the list grows, so it is the index of the set that was active before
            // the copy; it is handed to the dialog at the end.
            int index = MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex;
            // Taken before the copy is added, so it holds the original's name but not the copy's
            // new name; NewHotKeySetMethod takes its list after adding instead.
            List<string> hotkeySetNameList = MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Select(a => a.HotKeySetDescription).ToList();
            MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Add(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().Copy());
            HotKeysPagedSet currentHotKeyPagedSet = MainControlService.DisplayHotKeysModel.HotKeyPagedSetList[MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Count - 1];
            // The copy's name becomes the original name, " - " and the translated copy text, so a
            // set named A gets A - followed by that text.
            currentHotKeyPagedSet.HotKeySetDescription = currentHotKeyPagedSet.HotKeySetDescription + " - " + TranslationSource.Instance["Global_Text_Copy"];
            // The copy starts as default for no flight mode, leaving the original's IsDefaultFor
            // setting only on the original.
            MainControlService.DisplayHotKeysModel.HotKeyPagedSetList[MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Count - 1].IsDefaultFor = E_FlightMode.NotSet;
            // With three sets and set 1 active, the copy lands at index 2 and becomes active, and
            // 1 goes to the dialog.
            MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex = MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Count - 1;
            ErrorCorrection(true);

            StringDialogInputData inputData = new StringDialogInputData(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription, TranslationSource.Instance["Dialog_Label_HotKeySet"], false, hotkeySetNameList, TranslationSource.Instance["Dialog_Default_HotKeySet"]);
            ShowStringInputDialog(E_StringDialogType.NameHotKeyPagedSet, true, inputData, index);
        }

        /// <summary>
        /// Appends a new set named with the translated default name, makes it active, and opens the
        /// naming dialog for it.
        /// </summary>
        private void NewHotKeySetMethod()
        {
            int index = MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex;
            HotKeysPagedSet newHotKeysPagedSet = new HotKeysPagedSet();
            MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Add(newHotKeysPagedSet);
            MainControlService.DisplayHotKeysModel.HotKeyPagedSetList[MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Count - 1].HotKeySetDescription = TranslationSource.Instance["Dialog_Default_HotKeySet"];
            MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex = MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Count - 1;
            ErrorCorrection(true);

            // Taken after the new set was added, so the list includes the new set's default name.
            List<string> hotkeySetNameList = MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Select(a => a.HotKeySetDescription).ToList();
            StringDialogInputData inputData = new StringDialogInputData(MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription, TranslationSource.Instance["Dialog_Label_HotKeySet"], false, hotkeySetNameList, TranslationSource.Instance["Dialog_Default_HotKeySet"]);
            ShowStringInputDialog(E_StringDialogType.NameHotKeyPagedSet, true, inputData, index);
        }

        private void ErrorCorrection(bool silent = false)
        {
        }

        /// <summary>
        /// Opens a list dialog for choosing the active hot key set, with an extra None entry first.
        /// </summary>
        private void HotKeySetListMethod()
        {
            List<string> hotkeySetList = new List<string>();
            foreach (HotKeysPagedSet hotKeysPagedSet in MainControlService.DisplayHotKeysModel.HotKeyPagedSetList)
            {
                // A set that is default for a flight mode is listed as its name, a colon and the
                // mode name; any other set by its name alone.
                if (hotKeysPagedSet.IsDefaultFor != E_FlightMode.NotSet)
                {
                    hotkeySetList.Add(string.Format("{0}: {1}", hotKeysPagedSet.HotKeySetDescription, hotKeysPagedSet.IsDefaultFor.ToName()));
                }
                else
                {
                    hotkeySetList.Add(hotKeysPagedSet.HotKeySetDescription);
                }
            }

            ObservableCollection<string> hotKeySetNamesList = SetupsGlobalMethods.ConvertToObservableCollection(hotkeySetList);
            // Inserting None at position 0 shifts every set down by one, so set index i is shown
            // at list position i + 1; sets A (no default) and B (default for Liquid) give None, A,
            // then B with the Liquid mode name.
            hotKeySetNamesList.Insert(0, TranslationSource.Instance["Global_Text_None"]);
            string hotKeySetName = TranslationSource.Instance["Global_Text_None"];

            // A negative CurrentHotKeySetIndex means no set is active, and None stays preselected.
            if (MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex >= 0)
            {
                hotKeySetName = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription;

                if (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().IsDefaultFor != E_FlightMode.NotSet)
                {
                    hotKeySetName = string.Format("{0}: {1}", MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription, MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().IsDefaultFor.ToName());
                }
            }

            ShowSelectionListDialog(E_SelectionListDialogType.HotKeys, TranslationSource.Instance["Dialog_Title_HotKeySet"], hotKeySetName, hotKeySetNamesList);
        }

        /// <summary>
        /// Recomputes every bindable text and visibility from DisplayHotKeysModel; called after
        /// paging and adding pages, from the constructor, and on each
        /// DisplayHotKeysViewUpdateEvent.
        /// </summary>
        private void UpdateDisplay()
        {
            ErrorCheck();
            // Set-level buttons are updated first and do not depend on the page checks below.
            SetUIControlsVisibility();

            // The page label is guarded by a null check on the active set, while the block below
            // is guarded by the index instead.
            if (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet() != null)
            {
                HotKeyPageText = string.Format(TranslationSource.Instance["Dialog_Label_HotKeyPage"], (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage + 1).ToString());
            }

            // Seven slots, indices 0 to 6, are read from the active page, one per HotKeyNText
            // property.
            if (MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex >= 0)
            {
                HotKey0Text = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[0].ToName();
                HotKey1Text = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[1].ToName();
                HotKey2Text = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[2].ToName();
                HotKey3Text = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[3].ToName();
                HotKey4Text = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[4].ToName();
                HotKey5Text = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[5].ToName();
                HotKey6Text = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[6].ToName();

                if (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().IsDefaultFor != E_FlightMode.NotSet)
                {
                    // Here the mode comes first and the name goes on a second line, the reverse of
                    // the name-then-mode order used in HotKeySetListMethod.
                    HotKeySetNameText = string.Format("{0}:\r\n{1}", MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().IsDefaultFor.ToName(), MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription);
                }
                else
                {
                    HotKeySetNameText = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeySetDescription;
                }

                HotKeyPageNumberVisibility = Visibility.Visible;

                // Paging, deleting and adding are shown only in the forms that make sense for the
                // page count.
                if (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeyPageList.Count > 1)
                {
                    // With three pages and CurrentPage 0, Higher is Visible and Lower Hidden; on
                    // CurrentPage 2, Higher is Hidden and Lower Visible.
                    HotKeyPageHigherVisibility = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeyPageList.Count - 1 > MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage ? Visibility.Visible : Visibility.Hidden;
                    HotKeyPageLowerVisibility = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage > 0 ? Visibility.Visible : Visibility.Hidden;
                    DeleteHotKeyPageCommandVisibility = Visibility.Visible;
                    // Twenty pages is the most the add button allows: at Count 20 it collapses.
                    AddHotKeyPageCommandVisibility = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeyPageList.Count < 20 ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    // With a single page there is nothing to page to or delete, so only the add
                    // button remains.
                    HotKeyPageHigherVisibility = Visibility.Collapsed;
                    HotKeyPageLowerVisibility = Visibility.Collapsed;
                    DeleteHotKeyPageCommandVisibility = Visibility.Collapsed;
                    AddHotKeyPageCommandVisibility = Visibility.Visible;
                }
            }
            else
            {
                // Without an active set all page controls are collapsed, and the hot key texts
                // keep their previous values.
                HotKeyPageHigherVisibility = Visibility.Collapsed;
                HotKeyPageLowerVisibility = Visibility.Collapsed;
                HotKeyPageNumberVisibility = Visibility.Collapsed;
                DeleteHotKeyPageCommandVisibility = Visibility.Collapsed;
                AddHotKeyPageCommandVisibility = Visibility.Collapsed;
            }

            // IsDefaultForText is only updated when HasHotKeyPagedSet() reports true; otherwise it
            // keeps its last value.
            if (MainControlService.DisplayHotKeysModel.HasHotKeyPagedSet())
            {
                IsDefaultForText = string.Format(TranslationSource.Instance["Global_Text_IsDefaultFor"], MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().IsDefaultFor.ToName());
            }
        }

        private void ErrorCheck()
        {
        }

        /// <summary>
        /// Shows the delete, rename and default-for controls only when a set is active, and the set
        /// list button whenever at least one set exists, so with sets present but none active only
        /// the list button appears.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            DeleteHotKeySetCommandVisibility = MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex >= 0 ? Visibility.Visible : Visibility.Collapsed;
            HotKeySetNameVisibility = MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex >= 0 ? Visibility.Visible : Visibility.Collapsed;
            HotKeySetListVisibility = MainControlService.DisplayHotKeysModel.HotKeyPagedSetList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            IsDefaultForVisibility = MainControlService.DisplayHotKeysModel.CurrentHotKeySetIndex >= 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        /// <summary>
        /// Subscribes to updates, creates the commands, sets the background and fills the display
        /// from the current model state.
        /// </summary>
        public HotKeysViewModel()
        {
            //Event registration
            EventAggregator.GetEvent<DisplayHotKeysViewUpdateEvent>().Subscribe(UpdateDisplay);

            // Must run here, before the view binds, because the command properties raise no change
            // notification.
            IntializeCommands();

            HotKeyBackground = GlobalBrushes.AquaBackground;

            // Brings the view in line with whatever DisplayHotKeysModel already holds when the
            // view model is created.
            UpdateDisplay();
        }
    }
}
