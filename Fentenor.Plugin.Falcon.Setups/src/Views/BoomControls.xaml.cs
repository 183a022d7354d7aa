/*
 * Runs the boom settings page. The primary encoder ring steps focus through its dropdowns and
 * buttons by tab index, and a press activates the focused one. Three buttons change their own text
 * through a shared helper. Both encoder handlers do nothing unless this view is active and the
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
  /// Interaction logic for BoomControls.xaml
  /// </summary>
  public partial class BoomControls : UserControlBase
  {
    #region Constructors

    public BoomControls(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
    {
      InitializeComponent();
      _buttonList.FindVisualChildren<Button>(this);
      // Both lists are filled only after InitializeComponent, because the controls come from the
      // XAML.
      _dropDownList.FindVisualChildren<DropDownButton>(this);
    }

    #endregion Constructors

    #region Events

    public override void IterateTabIndexEvent(int value)
    {
      if (ConfigManager.IsActivateView("Booms") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.PRIMARY)
      {
        UpdateIndexList();

        if (_indexList.Count > 0)
        {
          SetFocusIndex(value, _indexList.Count);

          // Dropdowns are searched first, so if a dropdown and a button share a tab index the
          // dropdown wins. Buttons are searched only when no dropdown matched.
          bool found = false;

          if (_dropDownList.Count > 0)
          {
            // _indexList[_focusIndex] is the tab index to focus. For example, with _indexList
            // holding 2, 4 and 7 and _focusIndex at 1, the control whose TabIndex is 4 is chosen.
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
        }
      }
    }

    public override void ControlClickEvent(object value)
    {
      if (ConfigManager.IsActivateView("Booms") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.PRIMARY)
      {
        FocusControlClicked();
      }
    }

    private void btnTransducer_Click(object sender, RoutedEventArgs e)
    {
      // Hands the clicked button and a pair of label strings to the shared helper. The cast
      // requires this handler to be attached only to a Button.
      SetupsGlobalMethods.SetOnOffButton((Button)sender, "Using", "Not Using");
    }

    private void btnHopperMeterFalcon_Click(object sender, RoutedEventArgs e)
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
