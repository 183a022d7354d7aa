/*
 * Code-behind for a dialog driven by a rotary encoder and a push control rather than direct
 * clicks. OnLoaded marks the view active under the key "Canadian Legal Land Dialog", preselects
 * the Cancel button and sets the numeric-box flag. Both event overrides return at once unless that
 * same key is still the active view, then queue their work on the UI dispatcher. A press runs
 * whatever command the selected button is bound to.
 */
using Prism.Events;
using System;
using System.Windows;
using System.Windows.Controls;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for CanadianLegalLandDialog.xaml
    /// </summary>
    public partial class CanadianLegalLandDialog
    {
        #region Variables

        /// <summary>
        /// Set to true in OnLoaded and read inside the IncDecDataEvent callback to decide whether a
        /// rotation is meant for the numeric box.
        /// </summary>
        private bool _isNumericBoxFocus = false;

        #endregion


        #region Custom Dialog Binding

        public CanadianLegalLandDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("Canadian Legal Land Dialog", true);
            DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);
            _isNumericBoxFocus = true;
            _selectedButton = btnCancel;
        }

        protected override void IncDecDataEvent(int value)
        {
            if (!_configManagerService.IsActivateView("Canadian Legal Land Dialog")) { return; }
            // BeginInvoke returns immediately and Background priority queues the callback behind
            // pending input and render work, so the caller never waits on it.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                if (_isNumericBoxFocus)
                {
                    var k = string.Empty;
                    var n = _configManagerService.ActiveEncoderRing;
                    if (value.Equals((int)EncoderRotation.Left_Turn))
                    {
                    }
                    else if (value.Equals((int)EncoderRotation.Right_Turn))
                    {
                    }
                }
                else { }
                return;
            }));
        }

        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Canadian Legal Land Dialog")) { return; }
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                // Executes the bound command directly, so the button's Click event is not raised;
                // a button with no Command makes the press do nothing.
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
            }));
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        #endregion
    }
}
