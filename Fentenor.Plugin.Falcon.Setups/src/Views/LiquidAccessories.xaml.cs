/*
 * Runs the liquid accessories page. The primary encoder ring steps focus across its dropdowns,
 * buttons and toggle switches by tab index, and a press activates the focused control. Three
 * buttons change their own text through a shared helper. The constructor gathers each control kind
 * into its own inherited list, and IterateTabIndexEvent searches those lists for the tab index at
 * the current focus position. Both encoder handlers act only while this view is active and the
 * primary ring is selected.
 */
#region Using Directives

using Prism.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.Setups.Classes;
using MahApps.Metro.Controls;

#endregion Using Directives

namespace Fentenor.Plugin.Falcon.Setups.Views
{
  /// <summary>
  /// Interaction logic for LiquidAccessories.xaml
  /// </summary>
  public partial class LiquidAccessories : UserControlBase
  {
    #region Constructors

    public LiquidAccessories(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
    {
      InitializeComponent();
      _buttonList.FindVisualChildren<Button>(this);
      _dropDownList.FindVisualChildren<DropDownButton>(this);
      // Fully qualified because MahApps.Metro.Controls, which is also imported, has its own
      // ToggleSwitch type. All three lists need InitializeComponent to have run first.
      _toggleSwitchList.FindVisualChildren<Fentenor.Plugin.Falcon.CustomControls.Classes.ToggleSwitch>(this);
    }

    #endregion Constructors

    #region Events

    public override void IterateTabIndexEvent(int value)
    {
      if (ConfigManager.IsActivateView("Liquid Accessories") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.PRIMARY)
      {
        UpdateIndexList();

        if (_indexList.Count > 0)
        {
          SetFocusIndex(value, _indexList.Count);
          // Lookup order is dropdown, then button, then toggle switch. Each later list is searched
          // only if no earlier one held the tab index. If none holds it, _focusedControl is left
          // unchanged even though _focusIndex has moved.
          bool found = false;

          if (_dropDownList.Count > 0)
          {
            var control = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

            if (control != null)
            {
              found = true;
              _focusedControl = control;
              _focusControlType = E_FocusControlType.DropdownButton;
              SetControlFocus();
            }
          }

          if (!found && _buttonList.Count > 0)
          {
            var control = _buttonList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

            if (control != null)
            {
              found = true;
              _focusedControl = control;
              _focusControlType = E_FocusControlType.Button;
              SetControlFocus();
            }
          }

          if (!found && _toggleSwitchList.Count > 0)
          {
            // For example, a toggle switch with TabIndex 6 is found here only when neither a
            // dropdown nor a button has TabIndex 6.
            var control = _toggleSwitchList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

            if (control != null)
            {
              found = true;
              _focusedControl = control;
              _focusControlType = E_FocusControlType.ToggleSwitch;
              SetControlFocus();
            }
          }
        }
      }
    }

    public override void ControlClickEvent(object value)
    {
      if (ConfigManager.IsActivateView("Liquid Accessories") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.PRIMARY)
      {
        FocusControlClicked();
      }
    }

    private void btnTransducer_Click(object sender, RoutedEventArgs e)
    {
      // Uses the same helper and label pairs as the matching handlers in BoomControls. The cast
      // requires each of these handlers to be attached only to a Button.
      SetupsGlobalMethods.SetOnOffButton((Button)sender, "Using", "Not Using");
    }

    private void btnHopperMeter_Click(object sender, RoutedEventArgs e)
    {
      SetupsGlobalMethods.SetOnOffButton((Button)sender, "Hopper Meter Connected to Falcon", "No Falcon Hopper Meter");
    }

    private void btnHopperGauge_Click(object sender, RoutedEventArgs e)
    {
      SetupsGlobalMethods.SetOnOffButton((Button)sender, "Connected", "Not Connected");
    }

    #endregion Events
  }
}
