/*
 * Lets an encoder knob step focus over the Units Setup view's drop-down buttons and press the
 * focused one. This works only while the "Units Setup" view is active and the eGeneralConfig ring
 * is selected. Each step refreshes _indexList, moves _focusIndex and focuses the drop-down whose
 * TabIndex equals the chosen entry.
 */
using MahApps.Metro.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Fentenor.Enums;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for UnitsDisplay.xaml
    /// </summary>
    public partial class UnitsDisplay : UserControlBase
    {
        #region Construction
        public UnitsDisplay(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            InitializeComponent();
            // Its view model takes services, so it comes from the container rather than the XAML.
            DataContext = CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.UnitsDisplayViewModel>();
            // Only drop-down buttons are collected, so they are the only knob targets in this
            // view. The search runs after DataContext is set.
            DependencyObjectExtension.FindVisualChildren<DropDownButton>(_dropDownList, this);
        }
        #endregion

        #region UserControlBase Members
        public override void IterateTabIndexEvent(int value)
        {
            if (ConfigManager.IsActivateView("Units Setup") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.eGeneralConfig)
                return;

            UpdateIndexList();

            // An empty index list ends the step before SetFocusIndex runs, so this method never
            // hands it a count of zero.
            if (0 == _indexList.Count)
                return;

            SetFocusIndex(value, _indexList.Count);

            if (0 < _dropDownList.Count)
            {
                var dropDown = _dropDownList.Where(a => a.TabIndex.Equals(_indexList[_focusIndex])).FirstOrDefault();
                // When no drop-down has the selected TabIndex, the step ends and the previous
                // focus target stays in place.
                if (dropDown == null)
                    return;

                _focusedControl = dropDown;
                _focusControlType = E_FocusControlType.DropdownButton;

                SetControlFocus();
            }
        }

        public override void ControlClickEvent(object value)
        {
            // A press is ignored unless the same view and ring condition as stepping holds.
            if (ConfigManager.IsActivateView("Units Setup") == false ||
                ConfigManager.ActiveEncoderRing != E_DashEncoderKnob.eGeneralConfig)
                return;

            FocusControlClicked();
        }
        #endregion

        #region Events
        /// <summary>
        /// Handled so a touch pan past the scroll limit does not move the window.
        /// </summary>
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }
        #endregion
    }
}
