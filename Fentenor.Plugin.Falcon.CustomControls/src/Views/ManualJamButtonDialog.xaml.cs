/*
 * Code-behind for a single-button dialog registered as the active view "Big Button Dialog". On
 * load it hands _buttonList to FindVisualChildren<Button> with this dialog as the root and selects
 * btnOK. A press, once the key check passes, runs the selected button's bound command on the UI
 * dispatcher at background priority.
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
    /// Interaction logic for ManualJamButtonDialog.xaml
    /// </summary>
    public partial class ManualJamButtonDialog
    {
        #region Custom Dialog Binding

        public ManualJamButtonDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("Big Button Dialog", true);
            DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);
            // Preselected so ControlClickEvent has a target; nothing in this class reassigns it.
            _selectedButton = btnOK;
        }

        protected override void IterateTabIndexEvent(int value)
        {
            var A = _configManagerService.IsActivateView("Big Button Dialog");
            if (!A)
            {
                return;
            }
            
        }

        protected override void ControlClickEvent(object value)
        {
            if (!_configManagerService.IsActivateView("Big Button Dialog")) { return; }
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                // Executing the command directly does not raise the button's Click event; a null
                // Command makes the press do nothing.
                _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
            }));

        }

        #endregion
    }
}
