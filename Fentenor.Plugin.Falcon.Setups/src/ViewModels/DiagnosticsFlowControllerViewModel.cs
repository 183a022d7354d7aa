/*
 * Drives a diagnostics screen for the selected flow controller. It reads live status from
 * MainControlService and turns it into header text, diagnostic text, encoder lines and visibility
 * flags for bound controls. Its commands open numeric dialogs or call SetActionNeeded on valve,
 * goto-encoder and reset actions. UpdateDisplay is the single refresh path: it runs once in the
 * constructor, on every DiagnosticsFlowViewUpdateEvent and after each Status/Info/Warnings tab
 * choice, and branches on flow mode and then on the chosen controller. Two pieces of state shape
 * every refresh: _currentDisplay picks which tab's text GenerateIFDiagnosticText builds, and
 * ValveMove, flipped by the start/stop command, hides the diagnostic panel in the IntelliFlow and
 * legacy branches and shows a valve-moving panel. SetUIControlsVisibility settles the valve panels
 * last, after the branch-specific properties are set.
 */
using Prism.Commands;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Units;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
  public class DiagnosticsFlowControllerViewModel : CustomViewModelBase
  {
    #region Local Enums
    /// <summary>
    /// The three tab views of the diagnostic panel. Status is the first member, so a
    /// _currentDisplay that has never been assigned starts on Status.
    /// </summary>
    enum E_CurrentDisplay
    {
      Status,
      Info,
      Warnings
    }
    #endregion

    #region Private Fields
    /// <summary>
    /// Selected tab. UpdateDisplay reads it for reset button visibility, SetUIControlsVisibility
    /// for the valve test panel, UpdateButtonColorsInvoked for the tab brushes, and
    /// GenerateIFDiagnosticText to choose which block of text to build.
    /// </summary>
    private E_CurrentDisplay _currentDisplay;
    /// <summary>
    /// Locally tracked flag for a running test valve move. Only StartStopMoveMethod flips it, so it
    /// starts false and nothing in this class resets it from controller status.
    /// </summary>
    private bool ValveMove;
    #endregion

    #region Public Properties
    private string _headerText;
    /// <summary>
    /// First line of the panel. For CAN IntelliFlow it is translated attached or not-detected
    /// wording; for the legacy controller and the air repair gate it is fixed English with a
    /// trailing newline.
    /// </summary>
    public string HeaderText
    {
      get { return _headerText; }
      set { SetProperty(ref _headerText, value); }
    }
    private string _startStopMoveText;
    /// <summary>
    /// Start/stop button caption, chosen from ValveMove in the IntelliFlow and legacy branches, and
    /// only while that controller has a heartbeat.
    /// </summary>
    public string StartStopMoveText
    {
      get { return _startStopMoveText; }
      set { SetProperty(ref _startStopMoveText, value); }
    }
    private string _currentEncoderText;
    /// <summary>
    /// Current liquid encoder line for the IntelliFlow moving panel. It is recomputed only while
    /// ValveMove is true; otherwise it keeps its last value.
    /// </summary>
    public string CurrentEncoderText
    {
      get { return _currentEncoderText; }
      set { SetProperty(ref _currentEncoderText, value); }
    }
    private string _legacyCurrentEncoderText;
    /// <summary>
    /// Current encoder line for the legacy panel. It is refreshed on every update while the legacy
    /// controller has a heartbeat, whether or not a move is running.
    /// </summary>
    public string LegacyCurrentEncoderText
    {
      get { return _legacyCurrentEncoderText; }
      set { SetProperty(ref _legacyCurrentEncoderText, value); }
    }
    private string _minMaxEncoderText;
    /// <summary>
    /// Open and closed encoder pair, written as label: open/closed, and updated together with
    /// CurrentEncoderText.
    /// </summary>
    public string MinMaxEncoderText
    {
      get { return _minMaxEncoderText; }
      set { SetProperty(ref _minMaxEncoderText, value); }
    }
    private string _diagnosticText;
    /// <summary>
    /// Multi-line body text for the active tab. GenerateIFDiagnosticText assigns it whole;
    /// UpdateDisplay sets it directly to empty or to a heartbeat line for the no-controller and air
    /// gate cases.
    /// </summary>
    public string DiagnosticText
    {
      get { return _diagnosticText; }
      set { SetProperty(ref _diagnosticText, value); }
    }
    private Visibility _diagnosticVisibility;
    /// <summary>
    /// Diagnostic panel. It is shown only when a controller is present and, on the IntelliFlow and
    /// legacy paths, only when no valve move is running.
    /// </summary>
    public Visibility DiagnosticVisibility
    {
      get { return _diagnosticVisibility; }
      set { SetProperty(ref _diagnosticVisibility, value); }
    }
    private Visibility _diagnosticWarningVisibility;
    /// <summary>
    /// Tab button visibility. Status and Info show for both IntelliFlow types and the legacy
    /// controller. Warnings shows only for a connected CAN IntelliFlow with no valve move. All
    /// three collapse for no controller and for the air repair gate.
    /// </summary>
    public Visibility DiagnosticWarningVisibility
    {
      get { return _diagnosticWarningVisibility; }
      set { SetProperty(ref _diagnosticWarningVisibility, value); }
    }
    private Visibility _diagnosticStatusVisibility;
    public Visibility DiagnosticStatusVisibility
    {
      get { return _diagnosticStatusVisibility; }
      set { SetProperty(ref _diagnosticStatusVisibility, value); }
    }
    private Visibility _diagnosticInfoVisibility;
    public Visibility DiagnosticInfoVisibility
    {
      get { return _diagnosticInfoVisibility; }
      set { SetProperty(ref _diagnosticInfoVisibility, value); }
    }
    private Visibility _resetButtonVisibility;
    /// <summary>
    /// Reset button, visible only on the Status tab with a CAN IntelliFlow type reported as
    /// connected.
    /// </summary>
    public Visibility ResetButtonVisibility
    {
      get { return _resetButtonVisibility; }
      set { SetProperty(ref _resetButtonVisibility, value); }
    }
    private Brush _showStatusBackground;
    /// <summary>
    /// Background brushes that mark the selected tab. UpdateButtonColorsInvoked sets them on the
    /// application dispatcher.
    /// </summary>
    public Brush ShowStatusBackground
    {
      get { return _showStatusBackground; }
      set { SetProperty(ref _showStatusBackground, value); }
    }
    private Brush _showInformationBackground;
    public Brush ShowInformationBackground
    {
      get { return _showInformationBackground; }
      set { SetProperty(ref _showInformationBackground, value); }
    }
    private Brush _showWarningsBackground;
    public Brush ShowWarningsBackground
    {
      get { return _showWarningsBackground; }
      set { SetProperty(ref _showWarningsBackground, value); }
    }
    private Visibility _valveTestVisibility;
    /// <summary>
    /// Valve test panel, decided only in SetUIControlsVisibility from speed, tab, flow mode and
    /// controller presence.
    /// </summary>
    public Visibility ValveTestVisibility
    {
      get { return _valveTestVisibility; }
      set { SetProperty(ref _valveTestVisibility, value); }
    }
    private Visibility _valveMovingVisibility;
    /// <summary>
    /// Moving panel for the CAN IntelliFlow; visible only while ValveMove is true and that
    /// controller is selected.
    /// </summary>
    public Visibility ValveMovingVisibility
    {
      get { return _valveMovingVisibility; }
      set { SetProperty(ref _valveMovingVisibility, value); }
    }
    private Visibility _legacyValveMovingVisibility;
    /// <summary>
    /// Moving panel for the legacy controller, with the same ValveMove rule as the IntelliFlow
    /// panel.
    /// </summary>
    public Visibility LegacyValveMovingVisibility
    {
      get { return _legacyValveMovingVisibility; }
      set { SetProperty(ref _legacyValveMovingVisibility, value); }
    }
    private string _valveMoveTimePerClickText;
    /// <summary>
    /// The TestValveOpenCloseTime setting's TextLabel followed by its formatted value. It is
    /// refreshed only in the IntelliFlow and legacy branches while a heartbeat is present.
    /// </summary>
    public string ValveMoveTimePerClickText
    {
      get { return _valveMoveTimePerClickText; }
      set { SetProperty(ref _valveMoveTimePerClickText, value); }
    }
    private bool _menuButtonsEnabled = true;
    /// <summary>
    /// Mirrors the ApplicationMenuEnabledCommand payload. It starts true, so the buttons are
    /// enabled before any event arrives.
    /// </summary>
    public bool MenuButtonsEnabled
    {
      get { return _menuButtonsEnabled; }
      set { SetProperty(ref _menuButtonsEnabled, value); }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Subscribes both handlers, builds the commands, then calls UpdateDisplay once so every bound
    /// property has a value before the first update event. With Prism's default Subscribe, handlers
    /// run on the publisher's thread, so UpdateDisplay can run off the UI thread. The only
    /// dispatcher hop inside it is for the tab brushes.
    /// </summary>
    public DiagnosticsFlowControllerViewModel()
    {
      EventAggregator.GetEvent<DiagnosticsFlowViewUpdateEvent>().Subscribe(UpdateDisplay);
      EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Subscribe(ReceiveMenuEnabledEvent);
      IntializeCommands();
      UpdateDisplay();
    }
    #endregion

    #region Commands
    /// <summary>
    /// Bound commands. Each is created once in IntializeCommands, and all of them use the same
    /// CanExecute predicate.
    /// </summary>
    public ICommand ShowStatusCommand { get; private set; }
    public ICommand ShowInformationCommand { get; private set; }
    public ICommand ShowWarningsCommand { get; private set; }
    public ICommand ResetCommand { get; private set; }
    public ICommand TestValveOpenCommand { get; private set; }
    public ICommand TestValveCloseCommand { get; private set; }
    public ICommand LegacyTestValveOpenCommand { get; private set; }
    public ICommand LegacyTestValveCloseCommand { get; private set; }
    public ICommand ValveMoveTimePerClickCommand { get; private set; }
    public ICommand StartStopMoveCommand { get; private set; }
    public ICommand FullOpenCommand { get; private set; }
    public ICommand FullCloseCommand { get; private set; }
    public ICommand GotoEncoderCommand { get; private set; }
    public ICommand LegacyGotoEncoderCommand { get; private set; }

    /// <summary>
    /// Every command is guarded by SetupsGlobalMethods.CanExecute, so whether any button is enabled
    /// depends on that one shared predicate. MenuButtonsEnabled is a separate bound property and is
    /// not consulted here.
    /// </summary>
    private void IntializeCommands()
    {
      ShowStatusCommand = new DelegateCommand(ShowStatusMethod, SetupsGlobalMethods.CanExecute);
      ShowInformationCommand = new DelegateCommand(ShowInformationMethod, SetupsGlobalMethods.CanExecute);
      ShowWarningsCommand = new DelegateCommand(ShowWarningsMethod, SetupsGlobalMethods.CanExecute);
      ResetCommand = new DelegateCommand(ResetMethod, SetupsGlobalMethods.CanExecute);
      ValveMoveTimePerClickCommand = new DelegateCommand(ValveMoveTimePerClickMethod, SetupsGlobalMethods.CanExecute);
      TestValveOpenCommand = new DelegateCommand(TestValveOpenMethod, SetupsGlobalMethods.CanExecute);
      TestValveCloseCommand = new DelegateCommand(TestValveCloseMethod, SetupsGlobalMethods.CanExecute);
      LegacyTestValveOpenCommand = new DelegateCommand(LegacyTestValveOpenMethod, SetupsGlobalMethods.CanExecute);
      LegacyTestValveCloseCommand = new DelegateCommand(LegacyTestValveCloseMethod, SetupsGlobalMethods.CanExecute);
      StartStopMoveCommand = new DelegateCommand(StartStopMoveMethod, SetupsGlobalMethods.CanExecute);
      FullOpenCommand = new DelegateCommand(FullOpenMethod, SetupsGlobalMethods.CanExecute);
      FullCloseCommand = new DelegateCommand(FullCloseMethod, SetupsGlobalMethods.CanExecute);
      GotoEncoderCommand = new DelegateCommand(GotoEncoderMethod, SetupsGlobalMethods.CanExecute);
      LegacyGotoEncoderCommand = new DelegateCommand(LegacyGotoEncoderMethod, SetupsGlobalMethods.CanExecute);
    }

    /// <summary>
    /// Flips ValveMove first, then passes its negation, which is the state before the flip.
    /// Starting a move (false to true) calls SetActionNeeded(false); stopping (true to false) calls
    /// SetActionNeeded(true). Only the IntelliFlow and LegacyIntelliFlow liquid controllers get a
    /// request, but ValveMove flips for any controller. Nothing here refreshes the view, so the
    /// caption and panels change on the next UpdateDisplay.
    /// </summary>
    private void StartStopMoveMethod()
    {
      ValveMove = !ValveMove;
      if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow)
      {
        MainControlService.CurrentStatus.DoActions.IntelliFlowStartStopValveMove.SetActionNeeded(!ValveMove);
      }
      else if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.LegacyIntelliFlow)
      {
        MainControlService.CurrentStatus.DoActions.LegacyIntelliFlowStartStopValveMove.SetActionNeeded(!ValveMove);
      }
    }
    private void ValveMoveTimePerClickMethod()
    {
      // Seeds the dialog with the current TestValveOpenCloseTime setting. The dialog is keyed by
      // FlowLiquidValveMoveTime, and this method stores no result itself.
      NumericDialogInputData _numericInfo = new NumericDialogInputData(MainControlService.DevicesLiquidAdvancedModel.TestValveOpenCloseTime);
      ShowNumericInputDialog(E_NumericDialogType.FlowLiquidValveMoveTime, _numericInfo);
    }

    private void GotoEncoderMethod()
    {
      // The label embeds the formatted PositionT text. The start value is the live current
      // encoder, and the reported open and closed encoders follow the Min/Max limit types, so the
      // values offered track what the controller reports.
      NumericDialogInputData _numericInfo = new NumericDialogInputData(new SLInt($"{string.Format(TranslationSource.Instance["DiagFlow_Label_EncoderValue"], MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionT.FormattedText(E_FormattedTextSeparators.Plain))}", MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.CurrentEncoder.Value, E_ValueLimitType.Min, E_ValueLimitType.Max, MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.OpenEncoder.Value, MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.ClosedEncoder.Value, 5));
      ShowNumericInputDialog(E_NumericDialogType.GoToEncoderLiquidValue, _numericInfo);
    }

    private void LegacyGotoEncoderMethod()
    {
      // Uses a literal English label and fixed 0 and 5000 where the IntelliFlow version passes the
      // open and closed encoders. The start value is the legacy current encoder.
      NumericDialogInputData _numericInfo = new NumericDialogInputData(new SLInt($"Encoder Value: ", MainControlService.CurrentStatus.LegacyIntelliFlowStatus.CurrentEncoder.Value, E_ValueLimitType.Min, E_ValueLimitType.Max, 0, 5000, 5));
      ShowNumericInputDialog(E_NumericDialogType.LegacyGoToEncoderLiquidValue, _numericInfo);
    }
    private void TestValveOpenMethod()
    {
      // The CAN IntelliFlow open and close requests take no argument, unlike the legacy requests,
      // which carry the open/close time.
      MainControlService.CurrentStatus.DoActions.CAN_IntelliFlowOpenValve.SetActionNeeded();
    }
    private void TestValveCloseMethod()
    {
      MainControlService.CurrentStatus.DoActions.CAN_IntelliFlowCloseValve.SetActionNeeded();
    }
    private void LegacyTestValveOpenMethod()
    {
      // Formats the test time with "#0", meaning no decimals and at least one digit. A fractional
      // 2.6 becomes "3" and 0.4 becomes "0", and that string is what the legacy request carries.
      string _showTime = MainControlService.DevicesLiquidAdvancedModel.TestValveOpenCloseTime.Value.ToString("#0");
      MainControlService.CurrentStatus.DoActions.CAN_LegacyIntelliFlowOpenValve.SetActionNeeded(_showTime);
    }
    private void LegacyTestValveCloseMethod()
    {
      // Same whole-number formatting as the legacy open request.
      string _showTime = MainControlService.DevicesLiquidAdvancedModel.TestValveOpenCloseTime.Value.ToString("#0");
      MainControlService.CurrentStatus.DoActions.CAN_LegacyIntelliFlowCloseValve.SetActionNeeded(_showTime);
    }
    private void FullCloseMethod()
    {
      // Full close reuses the goto-encoder request with the reported closed encoder value. There
      // is no legacy counterpart for full open or full close.
      MainControlService.CurrentStatus.DoActions.CAN_IntelliFlowGotoValveEncoder.SetActionNeeded(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.ClosedEncoder.Value);
    }
    private void FullOpenMethod()
    {
      // Full open targets the reported open encoder value through the same goto-encoder request.
      MainControlService.CurrentStatus.DoActions.CAN_IntelliFlowGotoValveEncoder.SetActionNeeded(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.OpenEncoder.Value);
    }
    private void ResetMethod()
    {
      // Reset for the CAN IntelliFlow. Its button is visible only on the Status tab.
      MainControlService.CurrentStatus.DoActions.CAN_IntelliFlowReset.SetActionNeeded();
    }
    private void ShowStatusMethod()
    {
      // Changes the tab and then refreshes, so the brushes, the reset button and the diagnostic
      // text all follow the new tab at once.
      _currentDisplay = E_CurrentDisplay.Status;
      UpdateDisplay();
    }
    private void ShowInformationMethod()
    {
      _currentDisplay = E_CurrentDisplay.Info;
      UpdateDisplay();
    }
    private void ShowWarningsMethod()
    {
      _currentDisplay = E_CurrentDisplay.Warnings;
      UpdateDisplay();
    }


    #endregion

    #region Private Methods
    /// <summary>
    /// Refreshes everything bound to the view. The tab brushes are queued with BeginInvoke, so they
    /// run later on the UI thread, possibly after this method returns; all other properties are set
    /// directly. The outer switch has cases only for LiquidOnly and DryOnly. In any other flow mode
    /// only SetUIControlsVisibility runs, and the other properties keep their previous values.
    /// </summary>
    private void UpdateDisplay()
    {
      Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate { UpdateButtonColorsInvoked(); });
      switch (MainControlService.ApplicationFlowControlModel.FlowMode)
      {
        case E_FlowMode.LiquidOnly:
          switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
          {
            case E_FlowController.IntelliFlow:
              // The diagnostic panel needs a CAN IntelliFlow type attached and no valve move. The
              // Status and Info buttons are shown regardless.
              if (!ValveMove && MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType != E_FentenorFlowControllerAttachedToCAN.NoIntelliFlow)
                DiagnosticVisibility = Visibility.Visible;
              else
                DiagnosticVisibility = Visibility.Collapsed;
              DiagnosticStatusVisibility = Visibility.Visible;
              DiagnosticInfoVisibility = Visibility.Visible;
              // The Warnings button uses the same rule as the diagnostic panel, so it hides during
              // a valve move.
              if (!ValveMove && MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType != E_FentenorFlowControllerAttachedToCAN.NoIntelliFlow)
                DiagnosticWarningVisibility = Visibility.Visible;
              else
                DiagnosticWarningVisibility = Visibility.Collapsed;
              // Reset depends on the tab as well as the connection, so switching to Info or
              // Warnings hides it.
              if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType != E_FentenorFlowControllerAttachedToCAN.NoIntelliFlow && _currentDisplay == E_CurrentDisplay.Status)
                ResetButtonVisibility = Visibility.Visible;
              else
                ResetButtonVisibility = Visibility.Collapsed;
              // Without a heartbeat, the header falls back to the not-detected wording and the
              // text is cleared, even if ConnectedCANIFType still names a controller.
              if (MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating)
              {
                switch (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType)
                {
                  // A heartbeat with no CAN controller type gives the same header as no heartbeat,
                  // and the text is emptied.
                  case E_FentenorFlowControllerAttachedToCAN.NoIntelliFlow:
                    HeaderText = TranslationSource.Instance["DiagFlow_Label_NoIntelliFlow"];
                    DiagnosticText = "";
                    break;
                  case E_FentenorFlowControllerAttachedToCAN.CAN_IntelliFlow:
                    HeaderText = string.Format(TranslationSource.Instance["DiagFlow_Label_ControllerAttached"], E_FentenorFlowControllerAttachedToCAN.CAN_IntelliFlow.ToName());
                    GenerateIFDiagnosticText();
                    break;
                  case E_FentenorFlowControllerAttachedToCAN.CAN_IntelliFlowDryGate:
                    HeaderText = string.Format(TranslationSource.Instance["DiagFlow_Label_ControllerAttached"], E_FentenorFlowControllerAttachedToCAN.CAN_IntelliFlowDryGate.ToName());
                    GenerateIFDiagnosticText();
                    break;
                }
                // The caption and per-click time are refreshed only inside the heartbeat branch,
                // so they keep their last values when the heartbeat stops.
                ValveMoveTimePerClickText = $"{MainControlService.DevicesLiquidAdvancedModel.TestValveOpenCloseTime.TextLabel} {MainControlService.DevicesLiquidAdvancedModel.TestValveOpenCloseTime.FormattedValueText()}";
                StartStopMoveText = ValveMove ? TranslationSource.Instance["DiagFlow_Button_StopTestValve"] : TranslationSource.Instance["DiagFlow_Button_StartTestValve"];
                // The encoder lines are recomputed only while a move runs, so the moving panel
                // shows live values; otherwise the lines keep whatever was last written.
                if (ValveMove)
                {
                  CurrentEncoderText = string.Format(TranslationSource.Instance["DiagFlow_Text_LiquidCurrentEncoder"] + ": {0}", MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.CurrentEncoder.FormattedValueText());
                  MinMaxEncoderText = string.Format(TranslationSource.Instance["DiagFlow_Text_LiquidFullEncoder"] + ": {0}/{1}", MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.OpenEncoder.FormattedValueText(), MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.ClosedEncoder.FormattedValueText());
                }
              }
              else
              {
                HeaderText = TranslationSource.Instance["DiagFlow_Label_NoIntelliFlow"];
                DiagnosticText = "";
              }
              break;
            case E_FlowController.LegacyIntelliFlow:
              // The legacy panel depends on its heartbeat rather than ConnectedCANIFType. With a
              // heartbeat it is still hidden during a valve move.
              if (!MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
                DiagnosticVisibility = Visibility.Collapsed;
              else
              {
                if (!ValveMove)
                  DiagnosticVisibility = Visibility.Visible;
                else
                  DiagnosticVisibility = Visibility.Collapsed;
              }
              DiagnosticStatusVisibility = Visibility.Visible;
              DiagnosticInfoVisibility = Visibility.Visible;
              // The legacy controller gets no Warnings tab and no reset button.
              DiagnosticWarningVisibility = Visibility.Collapsed;
              ResetButtonVisibility = Visibility.Collapsed;
              if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
              {
                HeaderText = "Legacy IntelliFlow Attached" + Environment.NewLine;
                // GenerateIFDiagnosticText takes its legacy branch here because the liquid
                // controller is LegacyIntelliFlow.
                GenerateIFDiagnosticText();
                // Written on every refresh with a heartbeat, unlike CurrentEncoderText, which
                // waits for ValveMove.
                LegacyCurrentEncoderText = string.Format(TranslationSource.Instance["DiagFlow_Text_LiquidCurrentEncoder"] + ": {0}", MainControlService.CurrentStatus.LegacyIntelliFlowStatus.CurrentEncoder.FormattedValueText());

                ValveMoveTimePerClickText = $"{MainControlService.DevicesLiquidAdvancedModel.TestValveOpenCloseTime.TextLabel} {MainControlService.DevicesLiquidAdvancedModel.TestValveOpenCloseTime.FormattedValueText()}";
                StartStopMoveText = ValveMove ? TranslationSource.Instance["DiagFlow_Button_StopTestValve"] : TranslationSource.Instance["DiagFlow_Button_StartTestValve"];
              }
              else
              {
                HeaderText = "No Legacy IntelliFlow Detected" + Environment.NewLine;
                DiagnosticText = "";
              }
              break;
            // No controller: hides the tabs, reset button and panel and sets a fixed header.
            // DiagnosticText is not touched.
            case E_FlowController.None:
              HeaderText = "No Flow Controller Selected";
              DiagnosticStatusVisibility = Visibility.Collapsed;
              DiagnosticInfoVisibility = Visibility.Collapsed;
              DiagnosticWarningVisibility = Visibility.Collapsed;
              ResetButtonVisibility = Visibility.Collapsed;
              DiagnosticVisibility = Visibility.Collapsed;
              break;
            // Any other liquid controller value changes nothing in this switch.
            default:
              break;
          }
          break;
        case E_FlowMode.DryOnly:
          switch (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate)
          {
            // Both IntelliFlow types share one dry path. ValveMove and ConnectedCANIFType gate the
            // panel and Warnings button the same way as in the liquid path.
            case E_FlowController.IntelliFlow:
            case E_FlowController.IntelliFlowDryGate:
              if (!ValveMove && MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType != E_FentenorFlowControllerAttachedToCAN.NoIntelliFlow)
                DiagnosticVisibility = Visibility.Visible;
              else
                DiagnosticVisibility = Visibility.Collapsed;
              DiagnosticStatusVisibility = Visibility.Visible;
              DiagnosticInfoVisibility = Visibility.Visible;
              if (!ValveMove && MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType != E_FentenorFlowControllerAttachedToCAN.NoIntelliFlow)
                DiagnosticWarningVisibility = Visibility.Visible;
              else
                DiagnosticWarningVisibility = Visibility.Collapsed;
              if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType != E_FentenorFlowControllerAttachedToCAN.NoIntelliFlow && _currentDisplay == E_CurrentDisplay.Status)
                ResetButtonVisibility = Visibility.Visible;
              else
                ResetButtonVisibility = Visibility.Collapsed;
              if (MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating)
              {
                // Same header choice as the liquid path. Building the text before the header
                // changes nothing, since the two are separate properties.
                switch (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType)
                {
                  case E_FentenorFlowControllerAttachedToCAN.NoIntelliFlow:
                    DiagnosticText = "";
                    HeaderText = TranslationSource.Instance["DiagFlow_Label_NoIntelliFlow"];
                    break;
                  case E_FentenorFlowControllerAttachedToCAN.CAN_IntelliFlow:
                    GenerateIFDiagnosticText();
                    HeaderText = string.Format(TranslationSource.Instance["DiagFlow_Label_ControllerAttached"], E_FentenorFlowControllerAttachedToCAN.CAN_IntelliFlow.ToName());
                    break;
                  case E_FentenorFlowControllerAttachedToCAN.CAN_IntelliFlowDryGate:
                    GenerateIFDiagnosticText();
                    HeaderText = string.Format(TranslationSource.Instance["DiagFlow_Label_ControllerAttached"], E_FentenorFlowControllerAttachedToCAN.CAN_IntelliFlowDryGate.ToName());
                    break;
                }
              }
              else
              {
                HeaderText = TranslationSource.Instance["DiagFlow_Label_NoIntelliFlow"];
                DiagnosticText = "";
              }
              break;
            // Air repair gate: its heartbeat alone decides the panel. There are no tabs or reset
            // button, and the body is only the last heartbeat time.
            case E_FlowController.ARGate:

              if (!MainControlService.CurrentStatus.AirRepairGateStatus.HeartBeating)
                DiagnosticVisibility = Visibility.Collapsed;
              else
                DiagnosticVisibility = Visibility.Visible;
              DiagnosticStatusVisibility = Visibility.Collapsed;
              DiagnosticInfoVisibility = Visibility.Collapsed;
              DiagnosticWarningVisibility = Visibility.Collapsed;
              ResetButtonVisibility = Visibility.Collapsed;
              if (MainControlService.CurrentStatus.AirRepairGateStatus.HeartBeating)
              {
                HeaderText = "Air Repair Gate Controller Attached" + Environment.NewLine;
                // ToLongTimeString uses the current culture's long time pattern.
                DiagnosticText = $"Last Heartbeat: {MainControlService.CurrentStatus.AirRepairGateStatus.LastHeartbeat.ToLongTimeString()}";
              }
              else
              {
                HeaderText = "No Air Repair Gate Controller Detected" + Environment.NewLine;
                DiagnosticText = "";
              }
              break;
            case E_FlowController.None:
              HeaderText = "No Flow Controller Selected";
              DiagnosticStatusVisibility = Visibility.Collapsed;
              DiagnosticInfoVisibility = Visibility.Collapsed;
              DiagnosticWarningVisibility = Visibility.Collapsed;
              ResetButtonVisibility = Visibility.Collapsed;
              DiagnosticVisibility = Visibility.Collapsed;
              break;
            // Any other dry controller value leaves every property as it was.
            default:
              break;
          }
          break;
      }
      // Runs after the switch in every flow mode, so the valve panels are re-evaluated on each
      // refresh.
      SetUIControlsVisibility();
    }
    private void SetUIControlsVisibility()
    {
      // The valve test panel needs all of the following: recent average ground speed below
      // FlyingSpeedThreshold (both compared as UserValue), the Status tab, liquid-only mode, and
      // either a connected CAN IntelliFlow or a legacy controller with a heartbeat. For example,
      // on the Info tab the panel hides even when the ground speed is below the threshold.
      if (MainControlService.CurrentStatus.TrackingData.RecentGroundSpeedAverage(ConfigManagerService.TrackingInput).UserValue < MainControlService.AdvancedSettingsModel.FlyingSpeedThreshold.UserValue &&
        _currentDisplay == E_CurrentDisplay.Status &&
        MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.LiquidOnly &&
        ((MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow &&
        MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType != E_FentenorFlowControllerAttachedToCAN.NoIntelliFlow) ||
        (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.LegacyIntelliFlow &&
        MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)))
        ValveTestVisibility = Visibility.Visible;
      else
        ValveTestVisibility = Visibility.Collapsed;
      // The moving panels depend only on ValveMove and the liquid controller setting, not on flow
      // mode, speed or tab. A running move therefore stays visible after the test panel hides.
      if (ValveMove && MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow)
        ValveMovingVisibility = Visibility.Visible;
      else
        ValveMovingVisibility = Visibility.Collapsed;
      if (ValveMove && MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.LegacyIntelliFlow)
        LegacyValveMovingVisibility = Visibility.Visible;
      else
        LegacyValveMovingVisibility = Visibility.Collapsed;
    }
    private void UpdateButtonColorsInvoked()
    {
      // Exactly one of the three brushes gets the selected brush, matching _currentDisplay. The
      // default case leaves all three unchanged.
      switch (_currentDisplay)
      {
        case E_CurrentDisplay.Status:
          ShowStatusBackground = GlobalBrushes.ButtonSelectedBrush;
          ShowInformationBackground = GlobalBrushes.ButtonDefaultBrush;
          ShowWarningsBackground = GlobalBrushes.ButtonDefaultBrush;
          break;
        case E_CurrentDisplay.Info:
          ShowStatusBackground = GlobalBrushes.ButtonDefaultBrush;
          ShowInformationBackground = GlobalBrushes.ButtonSelectedBrush;
          ShowWarningsBackground = GlobalBrushes.ButtonDefaultBrush;
          break;
        case E_CurrentDisplay.Warnings:
          ShowStatusBackground = GlobalBrushes.ButtonDefaultBrush;
          ShowInformationBackground = GlobalBrushes.ButtonDefaultBrush;
          ShowWarningsBackground = GlobalBrushes.ButtonSelectedBrush;
          break;
        default:
          break;
      }

    }
    private void ReceiveMenuEnabledEvent(bool _pEnabled)
    {
      // Copies the event payload straight to the bound property.
      MenuButtonsEnabled = _pEnabled;
    }
    /// <summary>
    /// Builds the whole text in a local string and assigns DiagnosticText once at the end, so
    /// bindings see a single change. It branches on flow mode, then (for liquid only) on the
    /// controller, then on the tab. Any path that appends nothing sets DiagnosticText to an empty
    /// string: another flow mode, another liquid controller, or the legacy Warnings tab.
    /// </summary>
    private void GenerateIFDiagnosticText()
    {
      string tempText = "";
      int _errors = MainControlService.CurrentStatus.IntelliFlowStatus.CANErrors;
      // CAN error counts below 10 are shown as 0. For example, 7 displays 0, while 10 and 12
      // display as they are.
      if (_errors < 10)
        _errors = 0;
      if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.LiquidOnly)
      {
        if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow)
        {
          if (_currentDisplay == E_CurrentDisplay.Status)
          {
            // Status block: controller state, alive time, then message and error counts on one
            // line, a blank line, then trim, current encoder, open/closed encoders and the
            // applying flag.
            tempText += $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}{Environment.NewLine}";
            tempText += $"{TranslationSource.Instance["Diag_Text_AliveTime"]}: {(float)MainControlService.CurrentStatus.IntelliFlowStatus.Alivems} {TranslationSource.Instance["Global_Unit_sec"]}{Environment.NewLine}";
            // No newline follows the message count, so the Errors entry continues on the same line
            // after five spaces.
            tempText += $"{TranslationSource.Instance["DiagFlow_Text_CommCount"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.CANMessages}     ";
            tempText += $"{TranslationSource.Instance["Global_Text_Errors"]}: {_errors}{Environment.NewLine}{Environment.NewLine}";
            tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_PrimaryTrim"] + ": {0}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.Primary_Liquid_Trim_Percent.FormattedValueText());
            tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_LiquidCurrentEncoder"] + ": {0}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.CurrentEncoder.FormattedValueText());
            tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_LiquidFullEncoder"] + ": {0}/{1}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.OpenEncoder.FormattedValueText(), MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.ClosedEncoder.FormattedValueText());
            // Shows the translated applying or not-applying wording, depending on
            // MainControlService.Applying().
            tempText += string.Format("{0}" + Environment.NewLine, MainControlService.Applying() ? TranslationSource.Instance["DiagFlow_Text_Applying"] : TranslationSource.Instance["DiagFlow_Text_NotApplying"]);
          }
          else if (_currentDisplay == E_CurrentDisplay.Info)
          {
            // Info block: firmware, hardware ID with revision, manufacture date as year/month/day,
            // serial, a blank line, usage hours, then three FormattedText readings that carry
            // their own labels.
            tempText += $"{TranslationSource.Instance["Diag_Text_FirmwareVersion"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.ToString()}{Environment.NewLine}";
            tempText += $"{TranslationSource.Instance["DiagFlow_Text_ProcessorID"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.HardwareID} {MainControlService.CurrentStatus.IntelliFlowStatus.HardwareRevision.ToString()}{Environment.NewLine}";
            tempText += $"{TranslationSource.Instance["DiagFlow_Text_ProcessorDate"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.MfgYear}/{MainControlService.CurrentStatus.IntelliFlowStatus.MfgMonth}/{MainControlService.CurrentStatus.IntelliFlowStatus.MfgDay}{Environment.NewLine}";
            tempText += $"{TranslationSource.Instance["DiagFlow_Text_ProcessorSerial"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.SerialNumber.ToString()}{Environment.NewLine}{Environment.NewLine}";
            tempText += $"{TranslationSource.Instance["DiagFlow_Text_ProcessorUsage"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.UpHours}{Environment.NewLine}";
            tempText += $"{MainControlService.CurrentStatus.IntelliFlowStatus.Temperature.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}";
            tempText += $"{MainControlService.CurrentStatus.IntelliFlowStatus.AircraftVoltage.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}";
            tempText += $"{MainControlService.CurrentStatus.IntelliFlowStatus.UBVoltage.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}";
          }
          else if (_currentDisplay == E_CurrentDisplay.Warnings)
          {
            // Each primary fault flag that is set adds its own translated line before the warning
            // list is appended.
            if (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryMotorHBError)
              tempText += $"{TranslationSource.Instance["DiagFlow_Text_ErrorPrimaryOverCurrent"]}{Environment.NewLine}";
            if (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryValvePotError)
              tempText += $"{TranslationSource.Instance["DiagFlow_Text_ErrorPrimaryValveEncoder"]}{Environment.NewLine}";
            if (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTurbineSensorError)
              tempText += $"{TranslationSource.Instance["DiagFlow_Text_ErrorPrimaryFlowmeterSensor"]}{Environment.NewLine}";
            if (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryPressureTransducerError)
              tempText += $"{TranslationSource.Instance["DiagFlow_Text_ErrorPrimaryPressureTransducer"]}{Environment.NewLine}";
            if (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryHopperError)
              tempText += $"{TranslationSource.Instance["DiagFlow_Text_ErrorPrimaryHopperSensor"]}{Environment.NewLine}";
            // The no-warnings line appears only when the warning list is empty and no flag added
            // text. If flags are set and the list is empty, the loop adds nothing more.
            if (MainControlService.CurrentStatus.IntelliFlowStatus.WarningList.Count == 0 && tempText == "")
              tempText += $"{TranslationSource.Instance["DiagFlow_Text_NoWarnings"]}";
            else
              foreach (var item in MainControlService.CurrentStatus.IntelliFlowStatus.WarningList)
                tempText += $"{item.ToName()}{Environment.NewLine}";
          }
        }
        else if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.LegacyIntelliFlow)
        {
          if (_currentDisplay == E_CurrentDisplay.Status)
          {
            // Legacy lines are fixed English, unlike the translated IntelliFlow text. The last
            // heartbeat uses the short time pattern.
            if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
            {
              tempText += $"Last Heartbeat: {MainControlService.CurrentStatus.LegacyIntelliFlowStatus.LastHeartbeat.ToShortTimeString()}{Environment.NewLine}";
              if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.Status_Reinit_Ctrl)
                tempText += $"Initializing System{Environment.NewLine}";
              tempText += $"Encoder: {MainControlService.CurrentStatus.LegacyIntelliFlowStatus.CurrentEncoder.FormattedValueText()}{Environment.NewLine}";
              // Each of the four settings prints Acknowledged or NOT Acknowledged from its own
              // check, followed by a blank line and the hopper switch state.
              if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.SwathSet())
                tempText += $"Swath Width: Acknowledged{Environment.NewLine}";
              else
                tempText += $"Swath Width: NOT Acknowledged{Environment.NewLine}";
              if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.MeterCalSet())
                tempText += $"Meter Calibration: Acknowledged{Environment.NewLine}";
              else
                tempText += $"Meter Calibration: NOT Acknowledged{Environment.NewLine}";
              if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.TADSet())
                tempText += $"Turn Around Delay: Acknowledged{Environment.NewLine}";
              else
                tempText += $"Turn Around Delay: NOT Acknowledged{Environment.NewLine}";
              if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.TurnsOnOffSet())
                tempText += $"Move On Turns: Acknowledged{Environment.NewLine}";
              else
                tempText += $"Move On Turns: NOT Acknowledged{Environment.NewLine}";
              tempText += Environment.NewLine;
              if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.Status_Hopper_Open)
                tempText += $"Hopper Switch: Flow{Environment.NewLine}";
              else
                tempText += $"Hopper Switch: No Flow{Environment.NewLine}";
            }
            else
            {
              tempText += $"No Heartbeat{Environment.NewLine}";
            }
          }
          else if (_currentDisplay == E_CurrentDisplay.Info)
          {
            // Firmware version and date are printed only once FirmwareSet returns true; otherwise
            // a single not-received message replaces them.
            if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.FirmwareSet())
            {
              tempText += $"{TranslationSource.Instance["Diag_Text_FirmwareVersion"]}: {MainControlService.CurrentStatus.LegacyIntelliFlowStatus.FirmwwareVersion}{Environment.NewLine}";
              tempText += $"Firmware Date: {MainControlService.CurrentStatus.LegacyIntelliFlowStatus.FirmwwareDateTime}{Environment.NewLine}";
            }
            else
              tempText += $"Legacy IntelliFlow Information not received.";
          }
          else if (_currentDisplay == E_CurrentDisplay.Warnings)
          {
          }
        }
      }
      else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryOnly)
      {
        // This dry branch does not check which controller is selected. UpdateDisplay calls it in
        // dry mode only for the two IntelliFlow types.
        if (_currentDisplay == E_CurrentDisplay.Status)
        {
          tempText += $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}{Environment.NewLine}";
          tempText += $"{TranslationSource.Instance["Diag_Text_AliveTime"]}: {(float)MainControlService.CurrentStatus.IntelliFlowStatus.Alivems} {TranslationSource.Instance["Global_Unit_sec"]}{Environment.NewLine}";
          // Same layout as the liquid status line: errors follow the message count on one line,
          // using the count already clamped below 10.
          tempText += $"{TranslationSource.Instance["DiagFlow_Text_CommCount"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.CANMessages}     ";
          tempText += $"{TranslationSource.Instance["Global_Text_Errors"]}: {_errors}{Environment.NewLine}{Environment.NewLine}";
          tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_DryCurrentEncoder"] + ": {0}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.FormattedValueText());
          tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_ArmSwitch"] + ": {0}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ArmSwitchState.ToName());
          tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_SecuritySwitch"] + ": {0}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.SecuritySwitchState.ToName());
          tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_TriggerSwitch"] + ": {0}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.TriggerSwitchState.ToName());
          tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_GateSwitch"] + ": {0}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GateSwitchState.ToName());
          tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_GateStatus"] + ": {0}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GateStatus.ToName());
          // Gate encoder health is shown as the translated Operative or Faulty wording, taken from
          // GateEncoderOperative.
          tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_GateEncoder"] + ": {0}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GateEncoderOperative ? TranslationSource.Instance["DiagFlow_Text_Operative"] : TranslationSource.Instance["DiagFlow_Text_Faulty"]);
          // Gate level mapping: below -1 prints Unknown, -1 prints Latched, 0 prints Soft close,
          // and a positive n prints SixteenthValueToString(n - 1). For example, 5 prints
          // SixteenthValueToString(4).
          int sixteenths = MainControlService.GetDryGateLevelSixteenthFromEncoder();
          if (sixteenths < -1)
            tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_GateLevel"] + ": {0}" + Environment.NewLine, TranslationSource.Instance["Global_Text_Unknown"]);
          else if (sixteenths < 0)
            tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_GateLevel"] + ": {0}" + Environment.NewLine, TranslationSource.Instance["Global_Text_Latched"]);
          else if (sixteenths == 0)
            tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_GateLevel"] + ": {0}" + Environment.NewLine, TranslationSource.Instance["Global_Text_SoftClose"]);
          else
            tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_GateLevel"] + ": {0}" + Environment.NewLine, FractionalConversionClass.SixteenthValueToString(sixteenths - 1));
          tempText += string.Format(TranslationSource.Instance["DiagFlow_Text_GateOperationalState"] + ": {0}" + Environment.NewLine, MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.GateOperationalState.ToName());
        }
        else if (_currentDisplay == E_CurrentDisplay.Info)
        {
          // Dry Info repeats the liquid device information and then appends the gate calibration
          // results.
          tempText += $"{TranslationSource.Instance["Diag_Text_FirmwareVersion"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.ToString()}{Environment.NewLine}";
          tempText += $"{TranslationSource.Instance["DiagFlow_Text_ProcessorID"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.HardwareID} {MainControlService.CurrentStatus.IntelliFlowStatus.HardwareRevision.ToString()}{Environment.NewLine}";
          tempText += $"{TranslationSource.Instance["DiagFlow_Text_ProcessorDate"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.MfgYear}/{MainControlService.CurrentStatus.IntelliFlowStatus.MfgMonth}/{MainControlService.CurrentStatus.IntelliFlowStatus.MfgDay}{Environment.NewLine}";
          tempText += $"{TranslationSource.Instance["DiagFlow_Text_ProcessorSerial"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.SerialNumber.ToString()}{Environment.NewLine}{Environment.NewLine}";
          tempText += $"{TranslationSource.Instance["DiagFlow_Text_ProcessorUsage"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.UpHours}{Environment.NewLine}";
          tempText += $"{MainControlService.CurrentStatus.IntelliFlowStatus.Temperature.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}";
          tempText += $"{MainControlService.CurrentStatus.IntelliFlowStatus.AircraftVoltage.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}";
          tempText += $"{MainControlService.CurrentStatus.IntelliFlowStatus.UBVoltage.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}";
          // A blank line separates the device information from the calibration results.
          tempText += $"{Environment.NewLine}";
          tempText += $"{TranslationSource.Instance["DiagFlow_Text_DryCalibrationResults"]}{Environment.NewLine}";
          // Time-to-target and overshoot-count statistics print through FormattedText, which
          // supplies their labels.
          tempText += ($"{MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.TimeToTargetMean.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}");
          tempText += ($"{MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.TimeToTargetMedian.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}");
          tempText += ($"{MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.TimeToTargetMin.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}");
          tempText += ($"{MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.TimeToTargetMax.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}");
          tempText += ($"{MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.NumOvershootMean.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}");
          tempText += ($"{MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.NumOvershootMedian.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}");
          tempText += ($"{MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.NumOvershootMin.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}");
          tempText += ($"{MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.NumOvershootMax.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}");
          tempText += ($"{MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.StepTestsWithZeroOvershoots.FormattedText(E_FormattedTextSeparators.Plain)}{Environment.NewLine}");
          // The max overshoot values are held in thirty-seconds and converted by
          // ThirtySecondValueToString, each after its own translated label.
          tempText += ($"{TranslationSource.Instance["DiagFlow_Text_MaxOvershootMean"]} {FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.MaxOvershootMeanThirtySeconds)}{Environment.NewLine}");
          tempText += ($"{TranslationSource.Instance["DiagFlow_Text_MaxOvershootMedian"]} {FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.MaxOvershootMedianThirtySeconds)}{Environment.NewLine}");
          tempText += ($"{TranslationSource.Instance["DiagFlow_Text_MaxOvershootMin"]} {FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.MaxOvershootMinThirtySeconds)}{Environment.NewLine}");
          tempText += ($"{TranslationSource.Instance["DiagFlow_Text_MaxOvershootMax"]} {FractionalConversionClass.ThirtySecondValueToString(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationHealth.MaxOvershootMaxThirtySeconds)}{Environment.NewLine}");
        }
        else if (_currentDisplay == E_CurrentDisplay.Warnings)
        {
          // Each dry fault flag that is set adds a translated line before the warning list.
          if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderError)
            tempText += $"{TranslationSource.Instance["DiagFlow_Text_ErrorDryEncoder"]}{Environment.NewLine}";
          if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.DryPumpMotorSolenoidError)
            tempText += $"{TranslationSource.Instance["DiagFlow_Text_ErrorDryPumpOverCurrent"]}{Environment.NewLine}";
          if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.Dry_PWM_OPEN_SolenoidError)
            tempText += $"{TranslationSource.Instance["DiagFlow_Text_ErrorDryOpenOverCurrent"]}{Environment.NewLine}";
          if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.Dry_PWM_CLOSE_SolenoidError)
            tempText += $"{TranslationSource.Instance["DiagFlow_Text_ErrorDryCloseOverCurrent"]}{Environment.NewLine}";
          // Same rule as the liquid warnings: the no-warnings line appears only when there are no
          // flags and the list is empty.
          if (MainControlService.CurrentStatus.IntelliFlowStatus.WarningList.Count == 0 && tempText == "")
            tempText += $"{TranslationSource.Instance["DiagFlow_Text_NoWarnings"]}";
          else
            foreach (var item in MainControlService.CurrentStatus.IntelliFlowStatus.WarningList)
              tempText += $"{item.ToName()}{Environment.NewLine}";
        }
      }
      // Single assignment of the built text. An empty tempText clears the panel.
      DiagnosticText = tempText;
    }
    #endregion

    #region Event Reactors
    #endregion
  }
}
