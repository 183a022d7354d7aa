/*
 * Lets the user see and choose the actions bound to each hardware input of the active devices
 * input setup, and manage the list of setups: create, copy, rename, delete, pick one, and set the
 * flight mode it is the default for. Each command handler reads
 * MainControlService.DevicesInputModel, builds a localized list of choices and opens a dialog
 * through an inherited Show… method; none of these handlers writes a chosen value back to the
 * model. Display text is rebuilt by UpdateDisplay, which runs once at construction and again each
 * time DevicesInputViewUpdateEvent is published. New and Copy append to DevicesInputList and make
 * the new entry current before the naming dialog opens, first saving the previous index in
 * _lastIndex.
 */
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// Bindable view model for the input setup page; every command it exposes uses
    /// SetupsGlobalMethods.CanExecute as its can-execute check.
    /// </summary>
    public class InputViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Value of CurrentDevicesInputIndex taken just before NewInputMethod or CopyInputMethod
        /// appends an entry. It is passed to the naming dialog, so the dialog's caller still knows
        /// which setup was active before the switch.
        /// </summary>
        private int _lastIndex;
        /// <summary>
        /// Label texts, each shaped as "&lt;localized label&gt;: &lt;action name&gt;", filled in by
        /// UpdateDisplay from the active setup's event assignments.
        /// </summary>
        private string _topHatUpText;
        private string _topHatRightText;
        private string _topHatDownText;
        private string _topHatLeftText;
        private string _topHatCenterText;
        private string _incrementText;
        private string _decrementText;
        private string _outerKnobText;
        private string _buttonOuterKnobText;
        private string _innerKnobText;
        private string _buttonInnerKnobText;
        private string _buttonText;
        /// <summary>
        /// Visibility flags that SetUIControlsVisibility derives from unlock flags, visibility
        /// flags and the size of the setup list.
        /// </summary>
        private Visibility _falconProEncoderVisibility;
        private Visibility _topHatVisibility;
        private Visibility _inputListVisibility;
        private Visibility _deleteInputCommandVisibility;
        private Visibility _inputNameVisibility;
        /// <summary>
        /// Heading for the active setup. It holds two lines: a localized prefix, then the setup
        /// description.
        /// </summary>
        private string _inputNameText;
        private string _isDefaultForText;

        public string TopHatUpText
        {
            get { return _topHatUpText; }
            // Every setter goes through SetProperty so bound controls are notified when
            // UpdateDisplay assigns new text.
            set { SetProperty(ref _topHatUpText, value); }
        }

        public string TopHatRightText
        {
            get { return _topHatRightText; }
            set { SetProperty(ref _topHatRightText, value); }
        }

        public string TopHatDownText
        {
            get { return _topHatDownText; }
            set { SetProperty(ref _topHatDownText, value); }
        }

        public string TopHatLeftText
        {
            get { return _topHatLeftText; }
            set { SetProperty(ref _topHatLeftText, value); }
        }

        public string TopHatCenterText
        {
            get { return _topHatCenterText; }
            set { SetProperty(ref _topHatCenterText, value); }
        }

        public string IncrementText
        {
            get { return _incrementText; }
            set { SetProperty(ref _incrementText, value); }
        }

        public string DecrementText
        {
            get { return _decrementText; }
            set { SetProperty(ref _decrementText, value); }
        }

        public string OuterKnobText
        {
            get { return _outerKnobText; }
            set { SetProperty(ref _outerKnobText, value); }
        }

        public string ButtonOuterKnobText
        {
            get { return _buttonOuterKnobText; }
            set { SetProperty(ref _buttonOuterKnobText, value); }
        }

        public string InnerKnobText
        {
            get { return _innerKnobText; }
            set { SetProperty(ref _innerKnobText, value); }
        }

        public string ButtonInnerKnobText
        {
            get { return _buttonInnerKnobText; }
            set { SetProperty(ref _buttonInnerKnobText, value); }
        }

        public string ButtonText
        {
            get { return _buttonText; }
            set { SetProperty(ref _buttonText, value); }
        }

        public Visibility FalconProEncoderVisibility
        {
            get { return _falconProEncoderVisibility; }
            set { SetProperty(ref _falconProEncoderVisibility, value); }
        }

        public Visibility TopHatVisibility
        {
            get { return _topHatVisibility; }
            set { SetProperty(ref _topHatVisibility, value); }
        }

        public Visibility InputListVisibility
        {
            get { return _inputListVisibility; }
            set { SetProperty(ref _inputListVisibility, value); }
        }

        public Visibility DeleteInputCommandVisibility
        {
            get { return _deleteInputCommandVisibility; }
            set { SetProperty(ref _deleteInputCommandVisibility, value); }
        }

        public Visibility InputNameVisibility
        {
            get { return _inputNameVisibility; }
            set { SetProperty(ref _inputNameVisibility, value); }
        }

        public string InputNameText
        {
            get { return _inputNameText; }
            set { SetProperty(ref _inputNameText, value); }
        }

        public string IsDefaultForText
        {
            get { return _isDefaultForText; }
            set { SetProperty(ref _isDefaultForText, value); }
        }      
   
        /// <summary>
        /// The order matters. The subscription makes later model changes refresh the view. Commands
        /// are created before the first UpdateDisplay, and that first call fills the texts so the
        /// view does not start blank.
        /// </summary>
        public InputViewModel()
        {
            EventAggregator.GetEvent<DevicesInputViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }

        #region "Commnads"

        public ICommand TopHatUpCommand { get; private set; }

        public ICommand TopHatRightCommand { get; private set; }

        public ICommand TopHatDownCommand { get; private set; }

        public ICommand TopHatLeftCommand { get; private set; }

        public ICommand TopHatCenterCommand { get; private set; }

        public ICommand IncrementCommand { get; private set; }

        public ICommand DecrementCommand { get; private set; }

        public ICommand OuterKnobCommand { get; private set; }

        public ICommand ButtonOuterKnobCommand { get; private set; }

        public ICommand InnerKnobCommand { get; private set; }

        public ICommand ButtonInnerKnobCommand { get; private set; }

        public ICommand ButtonCommand { get; private set; }

        public ICommand InputListCommand { get; private set; }

        public ICommand NewInputCommand { get; private set; }

        public ICommand DeleteInputCommand { get; private set; }

        public ICommand InputNameCommand { get; private set; }

        public ICommand CopyInputCommand { get; private set; }

        public ICommand IsDefaultForListCommand { get; private set; }

        /// <summary>
        /// All eighteen commands share one can-execute predicate, so enabling and disabling is
        /// decided in one place and not per button.
        /// </summary>
        private void IntializeCommands()
        {
            TopHatUpCommand = new DelegateCommand(TopHatUpMethod, SetupsGlobalMethods.CanExecute);
            TopHatRightCommand = new DelegateCommand(TopHatRightMethod, SetupsGlobalMethods.CanExecute);
            TopHatDownCommand = new DelegateCommand(TopHatDownMethod, SetupsGlobalMethods.CanExecute);
            TopHatLeftCommand = new DelegateCommand(TopHatLeftMethod, SetupsGlobalMethods.CanExecute);
            TopHatCenterCommand = new DelegateCommand(TopHatCenterMethod, SetupsGlobalMethods.CanExecute);
            IncrementCommand = new DelegateCommand(IncrementMethod, SetupsGlobalMethods.CanExecute);
            DecrementCommand = new DelegateCommand(DecrementMethod, SetupsGlobalMethods.CanExecute);
            OuterKnobCommand = new DelegateCommand(OuterKnobMethod, SetupsGlobalMethods.CanExecute);
            ButtonOuterKnobCommand = new DelegateCommand(ButtonOuterKnobMethod, SetupsGlobalMethods.CanExecute);
            InnerKnobCommand = new DelegateCommand(InnerKnobMethod, SetupsGlobalMethods.CanExecute);
            ButtonInnerKnobCommand = new DelegateCommand(ButtonInnerKnobMethod, SetupsGlobalMethods.CanExecute);
            ButtonCommand = new DelegateCommand(ButtonMethod, SetupsGlobalMethods.CanExecute);
            InputListCommand = new DelegateCommand(InputListMethod, SetupsGlobalMethods.CanExecute);
            NewInputCommand = new DelegateCommand(NewInputMethod, SetupsGlobalMethods.CanExecute);
            DeleteInputCommand = new DelegateCommand(DeleteInputMethod, SetupsGlobalMethods.CanExecute);
            InputNameCommand = new DelegateCommand(InputNameMethod, SetupsGlobalMethods.CanExecute);
            CopyInputCommand = new DelegateCommand(CopyInputMethod, SetupsGlobalMethods.CanExecute);
            IsDefaultForListCommand = new DelegateCommand(IsDefaultForListMethod, SetupsGlobalMethods.CanExecute);            
        }

        #endregion

        /// <summary>
        /// Opens a selection dialog of the flight modes the active setup can be the default for.
        /// DryGate and DryMetered need both the FalconPro unlock and their visibility flag.
        /// LiquidDual and Liquid need only their visibility flag. Manual is always offered.
        /// Example: FalconPro off, only ControlModeLiquid visible gives Liquid, Manual, then
        /// Default.
        /// </summary>
        private void IsDefaultForListMethod()
        {            
            List<string> assignableFlightModes = new List<string>();

            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryGate)
            {
                assignableFlightModes.Add(E_FlightMode.DryGate.ToName());
            }

            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryMetered)
            {
                assignableFlightModes.Add(E_FlightMode.DryMetered.ToName());
            }

            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual)
            {
                assignableFlightModes.Add(E_FlightMode.LiquidDual.ToName());
            }

            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquid)
            {
                assignableFlightModes.Add(E_FlightMode.Liquid.ToName());
            }

            assignableFlightModes.Add(E_FlightMode.Manual.ToName());

            // Default is added after the conversion, so it is the last entry whatever the
            // conversion does to the modes before it.
            ObservableCollection<string> source = assignableFlightModes.ConvertToObservableCollection<string>(true);

            source.Add(E_FlightMode.Default.ToName());

            // The current assignment is preselected, so the dialog opens on the existing value.
            string selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().IsDefaultFor.ToName();

            // Passes -1 where EncoderFunction passes the encoder function number, because this
            // dialog is not tied to a specific input control.
            ShowSelectionDialog(E_SelectionDialogType.DevicesInputDefaultFor, TranslationSource.Instance["Dialog_Title_InputDefaultFor"], selectedItem, source, -1, 3, true);
        }

        /// <summary>
        /// Opens the rename dialog for the active setup. It passes the names of the other setups so
        /// the dialog can check for name clashes.
        /// </summary>
        private void InputNameMethod()
        {
            List<string> existingInputNames = new List<string>();

            foreach(DevicesInput input in MainControlService.DevicesInputModel.DevicesInputList)
            {
                // Skips every entry whose description matches the active one exactly, since the
                // current name must stay allowed. String.Equals here is ordinal and
                // case-sensitive, so a name differing only in letter case stays in the list.
                if (!String.Equals(input.DevicesInputDescription, MainControlService.DevicesInputModel.ActiveDevicesInput().DevicesInputDescription))
                {
                    existingInputNames.Add(input.DevicesInputDescription);
                }                
            }

            // The last argument is the localized default setup name. It is the same text
            // NewInputMethod gives to freshly created entries.
            StringDialogInputData data = new StringDialogInputData(MainControlService.DevicesInputModel.ActiveDevicesInput().DevicesInputDescription,TranslationSource.Instance["Dialog_Label_InputDescription"], false, existingInputNames, TranslationSource.Instance["Dialog_Default_InputSetup"]);
            ShowStringInputDialog(E_StringDialogType.NameDevicesInput, false, data, -1);
        }

        /// <summary>
        /// Only raises a Yes/No warning dialog tagged ConfirmDeleteInput. The list is not changed
        /// here. The message inserts the active setup's description into the localized "delete X"
        /// template.
        /// </summary>
        private void DeleteInputMethod()
        {
            // Send confirmation message.           
            MessageDialogInputData data = new MessageDialogInputData(String.Format(TranslationSource.Instance["Dialog_Message_DeleteX"], MainControlService.DevicesInputModel.ActiveDevicesInput().DevicesInputDescription), E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.Warning);
            ShowMessageDialog(E_MessageDialogType.ConfirmDeleteInput, data, E_FlightMode.Default);
        }

        /// <summary>
        /// Creates a blank setup, names it with the localized default name, makes it current, then
        /// opens the naming dialog in its new-entry mode.
        /// </summary>
        private void NewInputMethod()
        {            
            // Saved before the append changes the current index. Afterwards the previous selection
            // can no longer be read from the model.
            _lastIndex = MainControlService.DevicesInputModel.CurrentDevicesInputIndex;

            MainControlService.DevicesInputModel.DevicesInputList.Add(new DevicesInput());
            MainControlService.DevicesInputModel.DevicesInputList[MainControlService.DevicesInputModel.DevicesInputList.Count - 1].DevicesInputDescription = TranslationSource.Instance["Dialog_Default_InputSetup"];
            // Count - 1 is the entry just appended. With three setups the new one lands at index
            // 3, and CurrentDevicesInputIndex becomes 3.
            MainControlService.DevicesInputModel.CurrentDevicesInputIndex = MainControlService.DevicesInputModel.DevicesInputList.Count - 1;

            ErrorCorrection(true);

            // Collected after the append, so the list also holds the new entry's own default name.
            List<string> existingInputNames = MainControlService.DevicesInputModel.DevicesInputList.Select(a => a.DevicesInputDescription).ToList();
            StringDialogInputData data = new StringDialogInputData(MainControlService.DevicesInputModel.ActiveDevicesInput().DevicesInputDescription, TranslationSource.Instance["Dialog_Label_InputDescription"], false, existingInputNames, TranslationSource.Instance["Dialog_Default_InputSetup"]);
            ShowStringInputDialog(E_StringDialogType.NameDevicesInput, true, data, _lastIndex);
        }

        /// <summary>
        /// Duplicates the active setup, makes the copy current and opens the naming dialog in its
        /// new-entry mode, passing the previously active index.
        /// </summary>
        private void CopyInputMethod()
        {
            _lastIndex = MainControlService.DevicesInputModel.CurrentDevicesInputIndex;

            // Collected before the copy is appended, so the copy's own suffixed name is not among
            // the existing names.
            List<string> existingInputNames = MainControlService.DevicesInputModel.DevicesInputList.Select(a => a.DevicesInputDescription).ToList();

            MainControlService.DevicesInputModel.DevicesInputList.Add(MainControlService.DevicesInputModel.ActiveDevicesInput().Copy<DevicesInput>());
            // The copy keeps the source description with " - " and the localized copy word added.
            // With an English translation, "Field A" would become "Field A - Copy".
            MainControlService.DevicesInputModel.DevicesInputList[MainControlService.DevicesInputModel.DevicesInputList.Count - 1].DevicesInputDescription = MainControlService.DevicesInputModel.DevicesInputList[MainControlService.DevicesInputModel.DevicesInputList.Count - 1].DevicesInputDescription + " - " + TranslationSource.Instance["Global_Text_Copy"];
            // The copy is reset to Default, so it does not take over the source's default flight
            // mode assignment.
            MainControlService.DevicesInputModel.DevicesInputList[MainControlService.DevicesInputModel.DevicesInputList.Count - 1].IsDefaultFor = E_FlightMode.Default;
            // Making the copy current before the dialog opens means ActiveDevicesInput() on the
            // next line returns the copy and not the source.
            MainControlService.DevicesInputModel.CurrentDevicesInputIndex = MainControlService.DevicesInputModel.DevicesInputList.Count - 1;

            ErrorCorrection(true);

            StringDialogInputData data = new StringDialogInputData(MainControlService.DevicesInputModel.ActiveDevicesInput().DevicesInputDescription, TranslationSource.Instance["Dialog_Label_InputDescription"], false, existingInputNames, TranslationSource.Instance["Dialog_Default_InputSetup"]);
            ShowStringInputDialog(E_StringDialogType.NameDevicesInput, true, data, _lastIndex);
        }

        private void ErrorCorrection(bool silent = false)
        {
        }

        /// <summary>
        /// Opens a selection list of all setups. Each entry is shown as its description, or as
        /// "Description: Mode" when it is the default for a flight mode.
        /// </summary>
        private void InputListMethod()
        {
            ObservableCollection<string> messageItems = new ObservableCollection<string>();
            List<string> tempList = new List<string>();
            string selectedItem;

            foreach (DevicesInput di in MainControlService.DevicesInputModel.DevicesInputList)
            {
                if(di.IsDefaultFor != E_FlightMode.Default)
                {
                    tempList.Add(String.Format("{0}: {1}", di.DevicesInputDescription, di.IsDefaultFor.ToName()));
                }
                else
                {
                    tempList.Add(di.DevicesInputDescription);
                }
            }

            // Sorted with the default string comparer, so positions in messageItems do not match
            // indices in DevicesInputList. Any handler of the choice has to match by text.
            tempList.Sort();

            foreach (string item in tempList)
            {
                messageItems.Add(item);
            }

            // The localized "None" text is the preselection when no setup is current, that is,
            // when the index is negative.
            selectedItem = TranslationSource.Instance["Global_Text_None"];

            if (MainControlService.DevicesInputModel.CurrentDevicesInputIndex >= 0)
            {
                selectedItem = MainControlService.DevicesInputModel.DevicesInputList[MainControlService.DevicesInputModel.CurrentDevicesInputIndex].DevicesInputDescription;

                if(MainControlService.DevicesInputModel.DevicesInputList[MainControlService.DevicesInputModel.CurrentDevicesInputIndex].IsDefaultFor != E_FlightMode.Default)
                {
                    // Formats the preselection exactly like the list entries above, so it matches
                    // one of them.
                    selectedItem = String.Format("{0}: {1}", MainControlService.DevicesInputModel.DevicesInputList[MainControlService.DevicesInputModel.CurrentDevicesInputIndex].DevicesInputDescription, MainControlService.DevicesInputModel.DevicesInputList[MainControlService.DevicesInputModel.CurrentDevicesInputIndex].IsDefaultFor.ToName());
                }
            }

            ShowSelectionListDialog(E_SelectionListDialogType.DevicesInput, TranslationSource.Instance["Dialog_Title_InputSetup"], selectedItem, messageItems);
        }

        private void OuterKnobMethod()
        {
            EncoderFunction(E_EncoderFunction.OuterKnob);
        }

        private void ButtonOuterKnobMethod()
        {
            EncoderFunction(E_EncoderFunction.ButtonOuter);
        }

        private void InnerKnobMethod()
        {
            EncoderFunction(E_EncoderFunction.InnerKnob);
        }

        private void ButtonInnerKnobMethod()
        {
            EncoderFunction(E_EncoderFunction.ButtonInner);
        }

        private void ButtonMethod()
        {
            EncoderFunction(E_EncoderFunction.Button);
        }

        /// <summary>
        /// Builds the action choices for one encoder control and opens a selection dialog. The
        /// rotating and knob-press functions (OuterKnob, ButtonOuter, InnerKnob, ButtonInner) get
        /// the six increment and decrement actions. Only Button gets the margin and help-page
        /// actions. For example, ButtonInner offers DecrementValue … IncrementValueDefault, then
        /// None.
        /// </summary>
        private void EncoderFunction(E_EncoderFunction function)
        {
            List<string> assignableActions = new List<string>();

            if (function != E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.DecrementValue.ToName());
            }

            if (function != E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.IncrementValue.ToName());
            }

            if (function != E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.DecrementValueFast.ToName());
            }

            if (function != E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.IncrementValueFast.ToName());
            }

            if (function != E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.DecrementValueDefault.ToName());
            }

            if(function != E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.IncrementValueDefault.ToName());
            }

            if (function == E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.LeftMargin.ToName());
            }

            if (function == E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.RightMargin.ToName());
            }

            if (function == E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.TopMargin.ToName());
            }

            if (function == E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.BottomMargin.ToName());
            }

            if (function == E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.NextHelpPage.ToName());
            }

            if (function == E_EncoderFunction.Button)
            {
                assignableActions.Add(E_EncoderEvent.PreviousHelpPage.ToName());
            }

            // None is added after the conversion, so it always comes last in the list.
            ObservableCollection<string> source = assignableActions.ConvertToObservableCollection<string>(true);
            source.Add(E_EncoderEvent.None.ToName());

            string selectedItem = "";
            string title = "";

            // Picks the current assignment and the dialog title for the requested control. For a
            // value not matched by any case, both stay empty strings.
            switch (function)
            {
                case E_EncoderFunction.OuterKnob:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().OuterKnob.ToName();
                    title = TranslationSource.Instance["Input_Text_EncoderOuterAction"];
                    break;
                case E_EncoderFunction.ButtonOuter:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().ButtonOuterKnob.ToName();
                    title = TranslationSource.Instance["Input_Text_EncoderOuterActionPress"];
                    break;
                case E_EncoderFunction.InnerKnob:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().InnerKnob.ToName();
                    title = TranslationSource.Instance["Input_Text_EncoderInnerAction"];
                    break;
                case E_EncoderFunction.ButtonInner:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().ButtonInnerKnob.ToName();
                    title = TranslationSource.Instance["Input_Text_EncoderInnerActionPress"];
                    break;
                case E_EncoderFunction.Button:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().Button.ToName();
                    title = TranslationSource.Instance["Input_Text_EncoderButtonAction"];
                    break;
            }

            // The numeric value of the function is passed, so the dialog result can be matched
            // back to the control it was opened for.
            ShowSelectionDialog(E_SelectionDialogType.DevicesEncoderFunction, title, selectedItem, source, (int)function, 3, true);
        }

        /// <summary>
        /// The seven handlers below only choose which momentary button MomentaryAllButton opens the
        /// tabbed selection for.
        /// </summary>
        private void TopHatUpMethod()
        {
            MomentaryAllButton(E_MomentaryInputButton.TopHatUp);
        }

        private void TopHatRightMethod()
        {
            MomentaryAllButton(E_MomentaryInputButton.TopHatRight);
        }

        private void TopHatDownMethod()
        {
            MomentaryAllButton(E_MomentaryInputButton.TopHatDown);
        }

        private void TopHatLeftMethod()
        {
            MomentaryAllButton(E_MomentaryInputButton.TopHatLeft);
        }

        private void TopHatCenterMethod()
        {
            MomentaryAllButton(E_MomentaryInputButton.TopHatCenter);
        }

        private void IncrementMethod()
        {
            MomentaryAllButton(E_MomentaryInputButton.Increment);
        }

        private void DecrementMethod()
        {
            MomentaryAllButton(E_MomentaryInputButton.Decrement);
        }

        #region "Momentary Buttons"

        /// <summary>
        /// Opens a tabbed selection dialog of momentary-button actions. There are three tabs
        /// (Actions, Flow, Other), and a fourth Simulator tab when TemporaryFentenorTestMode is on.
        /// Tab names and item lists are built in the same order, so index i of tabItemNames labels
        /// messageItemsTabs[i].
        /// </summary>
        private void MomentaryAllButton(E_MomentaryInputButton momentarybutton)
        {
            ObservableCollection<ObservableCollection<string>> messageItemsTabs = new ObservableCollection<ObservableCollection<string>>();

            ObservableCollection<string> tabItemNames = new ObservableCollection<string>();

            // Tabs
            tabItemNames.Add(TranslationSource.Instance["Dialog_Tab_Actions"]);
            tabItemNames.Add(TranslationSource.Instance["Dialog_Tab_Flow"]);
            tabItemNames.Add(TranslationSource.Instance["Dialog_Tab_Other"]);

            // The test-mode check has to agree with the checks for messageItemsTabs and for the
            // Simulator assignment. Otherwise the tab count and the list count differ.
            if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
            {
                tabItemNames.Add(TranslationSource.Instance["Dialog_Tab_Simulator"]);
            }

            
            // Master List
            messageItemsTabs.Add(new ObservableCollection<string>());
            messageItemsTabs.Add(new ObservableCollection<string>());
            messageItemsTabs.Add(new ObservableCollection<string>());

            if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
            {                
                messageItemsTabs.Add(new ObservableCollection<string>());
            }

            // Actions Tab            
            List<string> actionsTab = new List<string>();
            actionsTab.Add(E_MomentaryEvent.RecordMode.ToName());
            actionsTab.Add(E_MomentaryEvent.ToggleFlight.ToName());
            actionsTab.Add(E_MomentaryEvent.ToggleIsolation.ToName());
            messageItemsTabs[0] = actionsTab.ConvertToObservableCollection<string>(true);

            // Flow Tab
            actionsTab = new List<string>();
            actionsTab.Add(E_MomentaryEvent.Disengage.ToName());
            actionsTab.Add(E_MomentaryEvent.Engage.ToName());
            actionsTab.Add(E_MomentaryEvent.ProductOff.ToName());
            actionsTab.Add(E_MomentaryEvent.ProductOn.ToName());
            actionsTab.Add(E_MomentaryEvent.ProductReduce.ToName());
            actionsTab.Add(E_MomentaryEvent.ProductIncrease.ToName());
            messageItemsTabs[1] = actionsTab.ConvertToObservableCollection<string>(true);

            // Other Tab
            actionsTab = new List<string>();
            actionsTab.Add(E_MomentaryEvent.IncrementValue.ToName());
            actionsTab.Add(E_MomentaryEvent.DecrementValue.ToName());
            actionsTab.Add(E_MomentaryEvent.IncrementValueFast.ToName());
            actionsTab.Add(E_MomentaryEvent.DecrementValueFast.ToName());
            actionsTab.Add(E_MomentaryEvent.IncrementValueDefault.ToName());
            actionsTab.Add(E_MomentaryEvent.DecrementValueDefault.ToName());
            actionsTab.Add(E_MomentaryEvent.NextHelpPage.ToName());
            actionsTab.Add(E_MomentaryEvent.PreviousHelpPage.ToName());            
            actionsTab.Add(E_MomentaryEvent.ResetOdometer.ToName());
            messageItemsTabs[2] = actionsTab.ConvertToObservableCollection<string>(true);
            // NoAction is appended to the Other tab only, after conversion, so it is the last item
            // of that tab.
            messageItemsTabs[2].Add(E_MomentaryEvent.NoAction.ToName());

            // Simulator Tab            
            actionsTab = new List<string>();

            if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
            {
                actionsTab.Add(E_MomentaryEvent.Sim_SpeedIncrease.ToName());
            }

            if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
            {
                actionsTab.Add(E_MomentaryEvent.Sim_SpeedIncreaseFast.ToName());
            }

            if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
            {
                actionsTab.Add(E_MomentaryEvent.Sim_SpeedDecrease.ToName());
            }

            if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
            {
                actionsTab.Add(E_MomentaryEvent.Sim_SpeedDecreaseFast.ToName());
            }

            if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
            {
                actionsTab.Add(E_MomentaryEvent.SimLeft.ToName());
            }

            if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
            {
                actionsTab.Add(E_MomentaryEvent.SimRight.ToName());
            }

            // Index 3 exists only when the fourth placeholder was added in test mode. Outside test
            // mode this assignment is skipped, and the simulator list built above is discarded.
            if (MainControlService.CurrentStatus.TemporaryFentenorTestMode)
            {
                messageItemsTabs[3] = actionsTab.ConvertToObservableCollection<string>(true);
            }            

            // Current Value
            string selectedItem = "";
            string title = "";
            
            // Picks the current assignment and dialog title for the pressed button. For a value
            // not matched by any case, both stay empty strings.
            switch (momentarybutton)
            {
                case E_MomentaryInputButton.Increment:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().IncButtonEvent.ToName();
                    title = TranslationSource.Instance["Dialog_Title_IncrementButtonAction"];
                    break;
                case E_MomentaryInputButton.Decrement:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().DecButtonEvent.ToName();
                    title = TranslationSource.Instance["Dialog_Title_DecrementButtonAction"];
                    break;
                case E_MomentaryInputButton.TopHatUp:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().TH_UpButtonEvent.ToName();
                    title = TranslationSource.Instance["Dialog_Title_TopHatUpAction"];
                    break;
                case E_MomentaryInputButton.TopHatRight:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().TH_RightButtonEvent.ToName();
                    title = TranslationSource.Instance["Dialog_Title_TopHatRightAction"];
                    break;
                case E_MomentaryInputButton.TopHatDown:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().TH_DownButtonEvent.ToName();
                    title = TranslationSource.Instance["Dialog_Title_TopHatDownAction"];
                    break;   
                case E_MomentaryInputButton.TopHatLeft:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().TH_LeftButtonEvent.ToName();
                    title = TranslationSource.Instance["Dialog_Title_TopHatLeftAction"];
                    break;   
                case E_MomentaryInputButton.TopHatCenter:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().TH_CenterButtonEvent.ToName();
                    title = TranslationSource.Instance["Dialog_Title_TopHatCenterAction"];
                    break;
                case E_MomentaryInputButton.EncoderCenter:
                    selectedItem = MainControlService.DevicesInputModel.ActiveDevicesInput().EncoderCenterButtonEvent.ToName();
                    title = TranslationSource.Instance["Dialog_Title_EncoderCenterAction"];
                    break;
            }            
            
            // The button's numeric value identifies which input the chosen action belongs to.
            ShowSelectionTabDialog(E_SelectionTabDialogType.MomentaryInputSelection, (int)momentarybutton, title, selectedItem, messageItemsTabs, tabItemNames);
        }
        #endregion "Momentary Buttons"
      
        /// <summary>
        /// Refreshes visibility, then all label texts from the active setup. When HasDevicesInput()
        /// is false, only visibility changes and the texts keep their previous values.
        /// </summary>
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();

            if (MainControlService.DevicesInputModel.HasDevicesInput())
            {
                IsDefaultForText = string.Format(TranslationSource.Instance["Global_Text_IsDefaultFor"], MainControlService.DevicesInputModel.ActiveDevicesInput().IsDefaultFor.ToName());

                if (MainControlService.DevicesInputModel.ActiveDevicesInput().IsDefaultFor != E_FlightMode.Default)
                {
                    // The template may use {0} for the flight mode name. The appended ":\r\n{1}"
                    // puts the setup description on a second line.
                    InputNameText = string.Format(TranslationSource.Instance["Input_Text_DefaultForInput"] + ":\r\n{1}", MainControlService.DevicesInputModel.ActiveDevicesInput().IsDefaultFor.ToName(), MainControlService.DevicesInputModel.ActiveDevicesInput().DevicesInputDescription);
                }
                else
                {
                    // Only the description is passed here, so the appended line uses {0}.
                    InputNameText = string.Format(TranslationSource.Instance["Input_Text_InputSetup"] + ":\r\n{0}", MainControlService.DevicesInputModel.ActiveDevicesInput().DevicesInputDescription);
                }
                
                IncrementText = TranslationSource.Instance["Input_Text_IncrementButton"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().IncButtonEvent.ToName();
                DecrementText = TranslationSource.Instance["Input_Text_DecrementButton"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().DecButtonEvent.ToName();
                TopHatUpText = TranslationSource.Instance["Input_Text_TopHatUpButton"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().TH_UpButtonEvent.ToName();
                TopHatRightText = TranslationSource.Instance["Input_Text_TopHatRightButton"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().TH_RightButtonEvent.ToName();
                TopHatDownText = TranslationSource.Instance["Input_Text_TopHatDownButton"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().TH_DownButtonEvent.ToName();
                TopHatLeftText = TranslationSource.Instance["Input_Text_TopHatLeftButton"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().TH_LeftButtonEvent.ToName();
                TopHatCenterText = TranslationSource.Instance["Input_Text_TopHatCenterButton"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().TH_CenterButtonEvent.ToName();

                // Matches the condition for FalconProEncoderVisibility. The dual-encoder labels
                // are filled exactly when their controls are set to visible.
                if (MainControlService.AdvancedUnlocksModel.FalconPro || MainControlService.AdvancedVisibilityModel.DualEncoder)
                {
                    OuterKnobText = TranslationSource.Instance["Input_Text_OuterKnob"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().OuterKnob.ToName();
                    ButtonOuterKnobText = TranslationSource.Instance["Input_Text_OuterKnobPress"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().ButtonOuterKnob.ToName();
                    InnerKnobText = TranslationSource.Instance["Input_Text_InnerKnob"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().InnerKnob.ToName();
                    ButtonInnerKnobText = TranslationSource.Instance["Input_Text_InnerKnobPress"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().ButtonInnerKnob.ToName();
                    ButtonText = TranslationSource.Instance["Input_Text_Button"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().Button.ToName();
                }
                else
                {
                    // Single-encoder case: OuterKnob is shown under the generic encoder label. The
                    // other four encoder texts are not updated in this branch.
                    OuterKnobText = TranslationSource.Instance["Input_Text_EncoderKnob"] + ": " + MainControlService.DevicesInputModel.ActiveDevicesInput().OuterKnob.ToName();
                }                
            }
        }

        /// <summary>
        /// Derives every visibility flag from the current model state. UpdateDisplay calls it
        /// first, so visibility is refreshed even when no setup exists.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            // The top hat controls need the FalconPro unlock alone. The dual encoder controls also
            // appear when DualEncoder is enabled.
            TopHatVisibility = MainControlService.AdvancedUnlocksModel.FalconPro ? Visibility.Visible : Visibility.Collapsed;

            FalconProEncoderVisibility = MainControlService.AdvancedUnlocksModel.FalconPro || MainControlService.AdvancedVisibilityModel.DualEncoder? Visibility.Visible : Visibility.Collapsed;

            // The list and delete controls are collapsed when one or zero setups exist. With a
            // single setup there is nothing to switch to, and the delete control is not shown.
            InputListVisibility = MainControlService.DevicesInputModel.DevicesInputList.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
            // A negative index means no setup is current, so the name heading is collapsed.
            InputNameVisibility = MainControlService.DevicesInputModel.CurrentDevicesInputIndex >= 0 ? Visibility.Visible : Visibility.Collapsed;
            DeleteInputCommandVisibility = MainControlService.DevicesInputModel.DevicesInputList.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
