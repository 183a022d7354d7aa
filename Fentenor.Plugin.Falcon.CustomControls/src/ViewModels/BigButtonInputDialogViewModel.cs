/*
 * Drives a big-button dialog in one of three layouts, chosen by which input-data class is passed
 * to the constructor. Each constructor copies its input into private fields, wires the commands
 * for its layout and calls UpdateDisplay, which turns those fields into the bound label, brush and
 * visibility properties. In the single-button layout, every click toggles a flag and publishes it
 * on BigButtonDialogEvent, and OK publishes a fixed final value before closing. In the two- and
 * three-button layouts, a click stores its button index in ButtonSelection and closes. Every close
 * path goes through CloseDialog, which makes the previous view active and then runs the caller's
 * close handler.
 */
using Prism.Commands;
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// BigButtonType is fixed by whichever constructor was used. Every command handler and
    /// UpdateDisplay switch on it, so the same button command behaves differently per layout.
    /// </summary>
    public class BigButtonInputDialogViewModel : ViewModelBase
    {
        #region Property declarations

        /// <summary>
        /// Layout of the dialog. Each constructor sets exactly one value and nothing changes it
        /// afterwards, so the default branches of the switches below are not reached through the
        /// constructors.
        /// </summary>
        private enum E_BigButtonType
        {
            OneActiveButton = 0,
            TwoChoices = 1,
            ThreeChoices = 2
        }
        private E_BigButtonType BigButtonType = E_BigButtonType.OneActiveButton;

        /// <summary>
        /// Source texts and brushes copied from the input data; UpdateDisplay reads them to fill
        /// the ButtonLabel and background properties. The inactive text and colour are used only by
        /// the single-button layout.
        /// </summary>
        private string ActiveTextButton1 = null;
        private string InactiveText = null;
        private Brush ActiveBackgroundColorButton1 = null;
        private Brush InactiveBackgroundColor = null;
        private E_BigButtonDialogtype BigButtonDialogType;
        /// <summary>
        /// Current toggle state of the single button, starting from InitialState. BigButton1Method
        /// flips it, and UpdateDisplay picks the active or inactive text and brush from it.
        /// </summary>
        private bool InternalValue = false;
        /// <summary>
        /// Never changed after construction, so OK publishes the same value however often the
        /// button was toggled.
        /// </summary>
        private bool FinalValue;      // This is the value to publish when the OK button is selected

        /// <summary>
        /// Only the two- and three-button constructors fill these; in the single-button layout they
        /// stay null and are never read.
        /// </summary>
        private string ActiveTextButton2 = null;
        private Brush ActiveBackgroundColorButton2 = null;

        private string ActiveTextButton3 = null;
        private Brush ActiveBackgroundColorButton3 = null;

        /// <summary>
        /// Single-button layout. OK uses a Prism DelegateCommand whose CanExecute always returns
        /// true. BigButton2Command and BigButton3Command are not assigned here and stay null. The
        /// OK button gets the translated OK text and the dialog is 550 wide.
        /// </summary>
        public BigButtonInputDialogViewModel(BigButtonDialogInputData BigButtonDialogInputData, Action<BigButtonInputDialogViewModel> closeHandler)
        {
            ActiveTextButton1 = BigButtonDialogInputData.ActiveText;
            InactiveText = BigButtonDialogInputData.InactiveText;
            ActiveBackgroundColorButton1 = BigButtonDialogInputData.ActiveBackgroundColor;
            InactiveBackgroundColor = BigButtonDialogInputData.InactiveBackgroundColor;
            InternalValue = BigButtonDialogInputData.InitialState;
            FinalValue = BigButtonDialogInputData.FinalState;
            BigButtonDialogType = BigButtonDialogInputData.BigButtonDialogType;

            OKCommand = new DelegateCommand(OKClick, CanExecute);
            BigButton1Command = new SimpleCommand { ExecuteDelegate = o => BigButton1Method() };
            CloseCommand = new SimpleCommand {ExecuteDelegate = o => closeHandler(this) };
            BigButtonType = E_BigButtonType.OneActiveButton;
            OKButtonText = TranslationSource.Instance["Dialog_Button_OK"];
            OverallWidth = 550;
            // Must run after BigButtonType is set, because UpdateDisplay switches on it to decide
            // which panel is visible and which texts and brushes to show.
            UpdateDisplay();
        }

        /// <summary>
        /// Two-choice layout. Here OK only closes the dialog, without publishing or setting
        /// ButtonSelection, so it is labelled with the translated Cancel text. BigButton3Command
        /// stays null.
        /// </summary>
        public BigButtonInputDialogViewModel(TwoBigButtonDialogInputData TwoBigButtonDialogInputData, Action<BigButtonInputDialogViewModel> closeHandler)
        {
            ActiveTextButton1 = TwoBigButtonDialogInputData.TextButton1;
            ActiveBackgroundColorButton1 = TwoBigButtonDialogInputData.BackgroundColorButton1;
            ActiveTextButton2 = TwoBigButtonDialogInputData.TextButton2;
            ActiveBackgroundColorButton2 = TwoBigButtonDialogInputData.BackgroundColorButton2;
            BigButtonDialogType = TwoBigButtonDialogInputData.BigButtonDialogType;

            OKCommand = new SimpleCommand { ExecuteDelegate = o => CloseDialog() };
            BigButton1Command = new SimpleCommand { ExecuteDelegate = o => BigButton1Method() };
            BigButton2Command = new SimpleCommand { ExecuteDelegate = o => BigButton2Method() };
            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            BigButtonType = E_BigButtonType.TwoChoices;
            OverallWidth = 750;
            OKButtonText = TranslationSource.Instance["Dialog_Button_Cancel"];
            UpdateDisplay();
        }

        /// <summary>
        /// Three-choice layout. It matches the two-choice constructor, plus a third button that
        /// records choice 3.
        /// </summary>
        public BigButtonInputDialogViewModel(ThreeBigButtonDialogInputData ThreeBigButtonDialogInputData, Action<BigButtonInputDialogViewModel> closeHandler)
        {
            ActiveTextButton1 = ThreeBigButtonDialogInputData.TextButton1;
            ActiveBackgroundColorButton1 = ThreeBigButtonDialogInputData.BackgroundColorButton1;
            ActiveTextButton2 = ThreeBigButtonDialogInputData.TextButton2;
            ActiveBackgroundColorButton2 = ThreeBigButtonDialogInputData.BackgroundColorButton2;
            ActiveTextButton3 = ThreeBigButtonDialogInputData.TextButton3;
            ActiveBackgroundColorButton3 = ThreeBigButtonDialogInputData.BackgroundColorButton3;
            BigButtonDialogType = ThreeBigButtonDialogInputData.BigButtonDialogType;

            OKCommand = new SimpleCommand { ExecuteDelegate = o => CloseDialog() };
            BigButton1Command = new SimpleCommand { ExecuteDelegate = o => BigButton1Method() };
            BigButton2Command = new SimpleCommand { ExecuteDelegate = o => BigButton2Method() };
            BigButton3Command = new SimpleCommand { ExecuteDelegate = o => BigButton3Method() };
            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            BigButtonType = E_BigButtonType.ThreeChoices;
            OverallWidth = 750;
            OKButtonText = TranslationSource.Instance["Dialog_Button_Cancel"];
            UpdateDisplay();
        }

        #endregion


        private string _buttonLabel1;
        public string ButtonLabel1
        {
            get { return _buttonLabel1; }
            set { SetProperty(ref _buttonLabel1, value); }
        }
        private string _buttonLabel2;
        public string ButtonLabel2
        {
            get { return _buttonLabel2; }
            set { SetProperty(ref _buttonLabel2, value); }
        }
        private string _buttonLabel3;
        public string ButtonLabel3
        {
            get { return _buttonLabel3; }
            set { SetProperty(ref _buttonLabel3, value); }
        }
        private Brush _button1BackgroundColor;
        public Brush Button1BackgroundColor
        {
            get { return _button1BackgroundColor; }
            set { SetProperty(ref _button1BackgroundColor, value); }
        }
        private Brush _button2BackgroundColor;
        public Brush Button2BackgroundColor
        {
            get { return _button2BackgroundColor; }
            set { SetProperty(ref _button2BackgroundColor, value); }
        }
        private Brush _button3BackgroundColor;
        public Brush Button3BackgroundColor
        {
            get { return _button3BackgroundColor; }
            set { SetProperty(ref _button3BackgroundColor, value); }
        }
        private System.Windows.Visibility _oneButtonVisibility;
        public System.Windows.Visibility OneButtonVisibility
        {
            get { return _oneButtonVisibility; }
            set { SetProperty(ref _oneButtonVisibility, value); }
        }
        private System.Windows.Visibility _twoButtonsVisibility;
        public System.Windows.Visibility TwoButtonsVisibility
        {
            get { return _twoButtonsVisibility; }
            set { SetProperty(ref _twoButtonsVisibility, value); }
        }
        private System.Windows.Visibility _threeButtonsVisibility;
        public System.Windows.Visibility ThreeButtonsVisibility
        {
            get { return _threeButtonsVisibility; }
            set { SetProperty(ref _threeButtonsVisibility, value); }
        }
        private string _OKButtonText;
        public string OKButtonText
        {
            get { return _OKButtonText; }
            set { SetProperty(ref _OKButtonText, value); }
        }
        /// <summary>
        /// Dialog width read by the view: 550 for the single button, 750 for the two- and
        /// three-button layouts.
        /// </summary>
        private int _overallWidth;
        public int OverallWidth
        {
            get { return _overallWidth; }
            set { SetProperty(ref _overallWidth, value); }
        }
        /// <summary>
        /// Index of the chosen button in the two- and three-button layouts, 1 to 3. It is written
        /// just before CloseDialog, so the close handler, which receives this instance, can read
        /// it. On the OK/Cancel path this class never writes it, so it stays 0 unless set
        /// elsewhere.
        /// </summary>
        private int _buttonSelection;
        public int ButtonSelection
        {
            get { return _buttonSelection; }
            set { SetProperty(ref _buttonSelection, value); }
        }
        /// <summary>
        /// Each constructor assigns these once; commands a layout does not use stay null.
        /// </summary>
        public ICommand OKCommand { get; private set; }
        public ICommand BigButton1Command { get; private set; }
        public ICommand BigButton2Command { get; private set; }
        public ICommand BigButton3Command { get; private set; }
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// In the single-button layout, publishes a two-item list on BigButtonDialogEvent: index 0
        /// is the dialog type and index 1 is FinalValue. BigButton1Method publishes the same shape
        /// with the toggled value, so readers can tell the two apart only by the boolean. The other
        /// layouts fall through and only close.
        /// </summary>
        private void OKClick()
        {
            switch (BigButtonType)
            {
                case E_BigButtonType.OneActiveButton:
                    List<object> BigButtonValues = new List<object>();
                    BigButtonValues.Add(BigButtonDialogType);
                    BigButtonValues.Add(FinalValue);
                    EventAggregator.GetEvent<BigButtonDialogEvent>().Publish(BigButtonValues);
                    break;
                case E_BigButtonType.TwoChoices:
                    break;
                case E_BigButtonType.ThreeChoices:
                    break;
                default:
                    break;
            }
            CloseDialog();
        }

        /// <summary>
        /// In the single-button layout, flips InternalValue, publishes the dialog type and new
        /// value at once, and redraws the button. Example: from InitialState false the button shows
        /// InactiveText. One click sets true, publishes [type, true] and switches to
        /// ActiveTextButton1 with the active brush. A second click publishes [type, false]. In the
        /// two- and three-button layouts it records choice 1 and closes.
        /// </summary>
        private void BigButton1Method()
        {
            switch (BigButtonType)
            {
                case E_BigButtonType.OneActiveButton:
                    List<object> BigButtonValues = new List<object>();
                    BigButtonValues.Add(BigButtonDialogType);
                    // Flipped before it is added, so the published value is the new state, not the
                    // previous one.
                    InternalValue = !InternalValue;
                    BigButtonValues.Add(InternalValue);
                    EventAggregator.GetEvent<BigButtonDialogEvent>().Publish(BigButtonValues);
                    // Without this the label and colour would keep showing the old state after the
                    // toggle.
                    UpdateDisplay();
                    break;
                case E_BigButtonType.TwoChoices:
                    ButtonSelection = 1;
                    CloseDialog();
                    break;
                case E_BigButtonType.ThreeChoices:
                    ButtonSelection = 1;
                    CloseDialog();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Has no effect in the single-button layout; otherwise records choice 2 and closes.
        /// </summary>
        private void BigButton2Method()
        {
            switch (BigButtonType)
            {
                case E_BigButtonType.OneActiveButton:
                    break;
                case E_BigButtonType.TwoChoices:
                    ButtonSelection = 2;
                    CloseDialog();
                    break;
                case E_BigButtonType.ThreeChoices:
                    ButtonSelection = 2;
                    CloseDialog();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the three-button layout reacts; in the others this does nothing.
        /// </summary>
        private void BigButton3Method()
        {
            if (BigButtonType == E_BigButtonType.ThreeChoices)
            {
                ButtonSelection = 3;
                CloseDialog();
            }
        }

        /// <summary>
        /// Shared by every close path. It makes the previous view active first, then CloseCommand
        /// runs the handler passed to the constructor with this instance.
        /// </summary>
        private void CloseDialog()
        {
            ConfigManagerService.SetPreviousViewAsActive();
#pragma warning disable S4144 // Methods should not have identical implementations
            CloseCommand.Execute(this);
        }

        /// <summary>
        /// Matches the Func&lt;bool&gt; overload of Prism's DelegateCommand; both overloads return
        /// true, so the commands are always enabled.
        /// </summary>
        public static bool CanExecute()
        {
            return true;
        }

        public static bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Maps BigButtonType and the stored fields onto bound properties, leaving exactly one of
        /// the three visibility properties Visible. In the single-button layout, InternalValue
        /// picks the active text and brush when true and the inactive ones when false. The other
        /// layouts always show each button's given text and brush.
        /// </summary>
        private void UpdateDisplay()
        {
            switch (BigButtonType)
            {
                case E_BigButtonType.OneActiveButton:
                    OneButtonVisibility = System.Windows.Visibility.Visible;
                    TwoButtonsVisibility = System.Windows.Visibility.Collapsed;
                    ThreeButtonsVisibility = System.Windows.Visibility.Collapsed;
                    if (InternalValue)
                    {
                        Button1BackgroundColor = ActiveBackgroundColorButton1;
                        ButtonLabel1 = ActiveTextButton1;
                    }
                    else
                    {
                        Button1BackgroundColor = InactiveBackgroundColor;
                        ButtonLabel1 = InactiveText;
                    }
                    break;
                case E_BigButtonType.TwoChoices:
                    OneButtonVisibility = System.Windows.Visibility.Collapsed;
                    TwoButtonsVisibility = System.Windows.Visibility.Visible;
                    ThreeButtonsVisibility = System.Windows.Visibility.Collapsed;
                    ButtonLabel1 = ActiveTextButton1;
                    ButtonLabel2 = ActiveTextButton2;
                    Button1BackgroundColor = ActiveBackgroundColorButton1;
                    Button2BackgroundColor = ActiveBackgroundColorButton2;
                    break;
                case E_BigButtonType.ThreeChoices:
                    OneButtonVisibility = System.Windows.Visibility.Collapsed;
                    TwoButtonsVisibility = System.Windows.Visibility.Collapsed;
                    ThreeButtonsVisibility = System.Windows.Visibility.Visible;
                    ButtonLabel1 = ActiveTextButton1;
                    ButtonLabel2 = ActiveTextButton2;
                    ButtonLabel3 = ActiveTextButton3;
                    Button1BackgroundColor = ActiveBackgroundColorButton1;
                    Button2BackgroundColor = ActiveBackgroundColorButton2;
                    Button3BackgroundColor = ActiveBackgroundColorButton3;
                    break;
                default:
                    break;
            }
        }
    }
#pragma warning restore S4144 // Methods should not have identical implementations

    #region BigButtonDisplayData

    /// <summary>
    /// Input for the single-button layout. InitialState sets the starting toggle state, and
    /// FinalState is the value OK publishes. The constructor takes texts, then both states, then
    /// both brushes, then the dialog type.
    /// </summary>
    public class BigButtonDialogInputData
    {
        public BigButtonDialogInputData(string pActiveText, string pInActiveText, bool pInitialState, bool pFinalState, Brush pActiveBackgroundColor, Brush pInactiveBackgroundColor, E_BigButtonDialogtype pDialogType)
        {
            ActiveText = pActiveText;
            InactiveText = pInActiveText; ;
            InitialState = pInitialState;
            ActiveBackgroundColor = pActiveBackgroundColor;
            InactiveBackgroundColor = pInactiveBackgroundColor;
            BigButtonDialogType = pDialogType;
            FinalState = pFinalState;
        }
        public string ActiveText { get; set; }
        public string InactiveText { get; set; }
        public bool InitialState { get; set; }
        public bool FinalState { get; set; }
        public Brush ActiveBackgroundColor { get; set; }
        public Brush InactiveBackgroundColor { get; set; }
        public E_BigButtonDialogtype BigButtonDialogType { get; set; }
    }
    #endregion

    #region TwoBigButtonsDisplayData

    /// <summary>
    /// Input for the two-choice layout; its texts and brushes are shown as given, with no inactive
    /// variant.
    /// </summary>
    public class TwoBigButtonDialogInputData
    {
        public TwoBigButtonDialogInputData(string pTextButton1, string pTextButton2, Brush pBackgroundColorButton1, Brush pBackgroundColorButton2, E_BigButtonDialogtype pDialogType)
        {
            TextButton1 = pTextButton1;
            BackgroundColorButton1 = pBackgroundColorButton1;
            TextButton2 = pTextButton2;
            BackgroundColorButton2 = pBackgroundColorButton2;
            BigButtonDialogType = pDialogType;
        }
        public string TextButton1 { get; set; }
        public Brush BackgroundColorButton1 { get; set; }
        public string TextButton2 { get; set; }
        public Brush BackgroundColorButton2 { get; set; }
        public E_BigButtonDialogtype BigButtonDialogType { get; set; }
    }
    #endregion

    #region ThreeBigButtonsDisplayData

    /// <summary>
    /// Input for the three-choice layout, shaped like the two-choice input with a third text and
    /// brush.
    /// </summary>
    public class ThreeBigButtonDialogInputData
    {
        public ThreeBigButtonDialogInputData(string pTextButton1, string pTextButton2, string pTextButton3, Brush pBackgroundColorButton1, Brush pBackgroundColorButton2, Brush pBackgroundColorButton3, E_BigButtonDialogtype pDialogType)
        {
            TextButton1 = pTextButton1;
            BackgroundColorButton1 = pBackgroundColorButton1;
            TextButton2 = pTextButton2;
            BackgroundColorButton2 = pBackgroundColorButton2;
            TextButton3 = pTextButton3;
            BackgroundColorButton3 = pBackgroundColorButton3;
            BigButtonDialogType = pDialogType;
        }
        public string TextButton1 { get; set; }
        public Brush BackgroundColorButton1 { get; set; }
        public string TextButton2 { get; set; }
        public Brush BackgroundColorButton2 { get; set; }
        public string TextButton3 { get; set; }
        public Brush BackgroundColorButton3 { get; set; }
        public E_BigButtonDialogtype BigButtonDialogType { get; set; }
    }
    #endregion
}
