/*
 * Lets the left encoder ring step focus through the GPS/IMU Setup view's buttons and click the
 * focused one, while the view model is taken from the service locator. Buttons are the only focus
 * target. Each rotation rebuilds the tab index list, picks an entry and focuses the button whose
 * TabIndex matches it.
 */
using Prism.Events;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for MappingGPSSetup.xaml
    /// </summary>
    public partial class MappingGPSSetup
    {
        public MappingGPSSetup(IEventAggregator eventAggregator, IConfigManagerService configManager)
              : base(eventAggregator, configManager)
        {
            InitializeComponent();
            // Its view model takes services, so it comes from the container rather than the XAML.
            DataContext = CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.MappingGPSSetupViewModel>();

            _buttonList.FindVisualChildren(this);
        }

        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("GPS/IMU Setup") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Left)
            {
                UpdateIndexList();
                if (_indexList.Count > 0)
                {
                    SetFocusIndex(value, _indexList.Count);

                    if (_buttonList.Count > 0)
                    {
                        // If no button has the chosen TabIndex, nothing new is focused and
                        // _focusedControl keeps its previous value, even though _focusIndex has
                        // advanced.
                        var focusControl = _buttonList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();

                        if (focusControl != null)
                        {
                            _focusedControl = focusControl;
                            _focusControlType = E_FocusControlType.Button;

                            SetControlFocus();
                        }
                    }
                }
            }
        }

        public override void ControlClickEvent(object value)
        {
            // Uses the same guard as the rotation handler, so a click only reaches the focused
            // button while GPS/IMU Setup is the active view on the left ring.
            if (ConfigManager.IsActivateView("GPS/IMU Setup") && ConfigManager.ActiveEncoderRing == E_DashEncoderKnob.Left)
            {
                FocusControlClicked();
            }
        }
    }
}
