/*
 * Presents the aircraft setup page and lets the dash encoder step focus across its buttons and
 * press the focused one. The constructor gathers the buttons into the inherited _buttonList.
 * IterateTabIndexEvent turns an encoder step into a position in _indexList and focuses the button
 * whose TabIndex matches the value there. ControlClickEvent presses whatever is focused. Both act
 * only while this view is active and the primary ring is selected.
 */
#region Using Directives

using Prism.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;

#endregion Using Directives

namespace Fentenor.Plugin.Falcon.Setups.Views
{
  /// <summary>
  /// Interaction logic for AircraftSetup.xaml
  /// </summary>
  public partial class AircraftSetup : UserControlBase
  {
    #region Constructors

    public AircraftSetup(IEventAggregator eventAggregator, IConfigManagerService configManager) : base(eventAggregator, configManager)
    {
      InitializeComponent();
      // Must follow InitializeComponent, since the XAML buttons are not in the visual tree until
      // it has run.
      _buttonList.FindVisualChildren<Button>(this);
    }

    #endregion Constructors

    #region Events

    public override void IterateTabIndexEvent(int value)
    {
      if (ConfigManager.IsActivateView("Aircraft Setup") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.PRIMARY)
      {
        UpdateIndexList();

        if (_indexList.Count > 0)
        {
          SetFocusIndex(value, _indexList.Count);

          if (_buttonList.Count > 0)
          {
            var control = _buttonList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

            if (control != null)
            {
              this._focusedControl = control;
              this._focusControlType = E_FocusControlType.Button;
              SetControlFocus();
            }
          }
        }
      }
    }

    public override void ControlClickEvent(object value)
    {
      if (ConfigManager.IsActivateView("Aircraft Setup") && ConfigManager.ActiveEncoderRing == Enums.E_DashEncoderKnob.PRIMARY)
      {
        FocusControlClicked();
      }
    }

    #endregion Events
  }
}
