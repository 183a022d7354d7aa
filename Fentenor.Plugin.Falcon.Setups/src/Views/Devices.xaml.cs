/*
 * Serves as a setup menu of buttons that are highlighted one at a time through
 * SetButtonBackground. The outer encoder ring steps focus through the buttons that are currently
 * visible and presses the focused one, and both handlers are gated on this menu view being active
 * rather than a page view. Hot key requests arriving over the event aggregator are matched by
 * display name to a button and pressed through UI Automation, so they take the same click path as
 * a touch. _defaultBrush, captured once in the constructor, is the brush every unselected button
 * is painted with.
 */
#region Using Directives

using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;

#endregion Using Directives

namespace Fentenor.Plugin.Falcon.Setups.Views
{
  /// <summary>
  /// Interaction logic for Devices.xaml
  /// </summary>
  public partial class Devices : UserControlBase
  {
    #region Constructors

    public Devices(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
    {
      EventAggregator.GetEvent<HotKeysRequestEvent>().Subscribe(ReceiveHotKeyRequestEvent);

      InitializeComponent();
      // Taken from btnBoomControls before any recolouring, so it holds the XAML default. The next
      // line then marks that button as selected at start and gives every other listed button this
      // brush.
      _defaultBrush = btnBoomControls.Background;
      SetButtonBackground(btnBoomControls.Name, GlobalBrushes.ButtonSelectedBrush);
      _buttonList.FindVisualChildren<Button>(this);
    }

    #endregion Constructors

    #region Events

    public override void IterateTabIndexEvent(int value)
    {
      if (ConfigManager.IsActivateMenuView("Devices") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.OuterRing)
      {
        if (_buttonList.Count > 0)
        {
          // Rebuilt on every step, so buttons hidden since the last step are skipped. Focus here
          // is by position in this list, not by TabIndex as in the other setup views.
          _filteredButtonList = _buttonList.Where(a => a.Visibility == Visibility.Visible).ToList();
        }

        if (_filteredButtonList.Count > 0)
        {
          // For example, with 13 buttons of which 4 are collapsed, the list has 9 entries.
          // _focusIndex must then land in 0 to 8, because it indexes the list directly on the next
          // line.
          SetFocusIndex(value, _filteredButtonList.Count);

          Button control = _filteredButtonList[_focusIndex];

          if (control != null)
          {
            _focusedControl = control;
            _focusControlType = E_FocusControlType.Button;
            SetControlFocus();
          }
        }
      }
    }

    public override void ControlClickEvent(object value)
    {
      if (ConfigManager.IsActivateMenuView("Devices") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.OuterRing)
      {
        FocusControlClicked();
      }
    }

    /// <summary>
    /// Highlights the clicked button by its name, and every other button listed in
    /// SetButtonBackground goes back to _defaultBrush.
    /// </summary>
    private void Button_Click(object sender, RoutedEventArgs e)
    {
      SetButtonBackground(((Button)sender).Name, GlobalBrushes.ButtonSelectedBrush);
    }

    private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
    {
      // Marking the feedback handled stops WPF from shifting the whole window when a touch pan
      // runs past the scroll limit.
      e.Handled = true;
    }

    /// <summary>
    /// Maps a hot key display name to its menu button and presses it through a ButtonAutomationPeer
    /// instead of calling handlers directly.
    /// </summary>
    private void ReceiveHotKeyRequestEvent(string displayName)
    {
      ButtonAutomationPeer peer;
      switch (displayName)
      {
        case "AgLaser":
          peer = new ButtonAutomationPeer(btnAgLaser);
          break;

        case "Aircraft Setup":
          peer = new ButtonAutomationPeer(btnAircraftSetup);
          break;

        case "Booms":
          peer = new ButtonAutomationPeer(btnBoomControls);
          break;

        case "Falcon Advanced":
          peer = new ButtonAutomationPeer(btnFalconAdvanced);
          break;

        case "Liquid Accessories":
          peer = new ButtonAutomationPeer(btnLiquidAccessories);
          break;

        case "Liquid Controller":
          peer = new ButtonAutomationPeer(btnLiquidControllers);
          break;

        case "Liquid Advanced":
          peer = new ButtonAutomationPeer(btnLiquidAdvanced);
          break;

        case "Gate Setup":
          peer = new ButtonAutomationPeer(btnInitialGateSetup);
          break;

        case "Meterate Setup":
          peer = new ButtonAutomationPeer(btnMeterateSetup);
          break;

        case "Spreader Setup":
          peer = new ButtonAutomationPeer(btnSpreaderSetup);
          break;

        case "Input":
          peer = new ButtonAutomationPeer(btnInput);
          break;

        case "Output":
          peer = new ButtonAutomationPeer(btnOutput);
          break;

        case "AIMMS":
          peer = new ButtonAutomationPeer(btnAIMMS);
          break;

        // Names not listed return here and leave every button as it was.
        default:
          return;
      }

      // The invoke pattern raises the button's Click event as a real press would, so the handlers
      // wired to it, including any highlight change, run as for a touch.
      var invokeProv = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
      invokeProv.Invoke();
    }

    /// <summary>
    /// Compares controlName with each of the 13 button names. The match gets color and the rest get
    /// _defaultBrush, so at most one button is highlighted. For example, passing "btnInput" paints
    /// btnInput and resets the other twelve, while a name that matches none resets all 13.
    /// </summary>
    private void SetButtonBackground(string controlName, System.Windows.Media.Brush color)
    {
      btnAgLaser.Background = btnAgLaser.Name.Equals(controlName) ? color : _defaultBrush;
      btnBoomControls.Background = btnBoomControls.Name.Equals(controlName) ? color : _defaultBrush;
      btnLiquidControllers.Background = btnLiquidControllers.Name.Equals(controlName) ? color : _defaultBrush;
      btnLiquidAccessories.Background = btnLiquidAccessories.Name.Equals(controlName) ? color : _defaultBrush;
      btnFalconAdvanced.Background = btnFalconAdvanced.Name.Equals(controlName) ? color : _defaultBrush;
      btnAircraftSetup.Background = btnAircraftSetup.Name.Equals(controlName) ? color : _defaultBrush;
      btnLiquidAdvanced.Background = btnLiquidAdvanced.Name.Equals(controlName) ? color : _defaultBrush;
      btnInitialGateSetup.Background = btnInitialGateSetup.Name.Equals(controlName) ? color : _defaultBrush;
      btnMeterateSetup.Background = btnMeterateSetup.Name.Equals(controlName) ? color : _defaultBrush;
      btnSpreaderSetup.Background = btnSpreaderSetup.Name.Equals(controlName) ? color : _defaultBrush;
      btnInput.Background = btnInput.Name.Equals(controlName) ? color : _defaultBrush;
      btnOutput.Background = btnOutput.Name.Equals(controlName) ? color : _defaultBrush;
      btnAIMMS.Background = btnAIMMS.Name.Equals(controlName) ? color : _defaultBrush;
    }

    #endregion Events
  }
}
