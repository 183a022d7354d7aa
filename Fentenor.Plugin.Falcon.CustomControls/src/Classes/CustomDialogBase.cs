/*
 * Base for MahApps custom dialogs that respond to published aggregator events instead of direct
 * input. The constructor gets the event aggregator and config service from the global service
 * locator and subscribes three handlers, and OnClose removes them. The helpers work on shared
 * protected state: SetFocusIndex moves _focusIndex, and SetControlFocus and FocusControlClicked
 * act on whatever Button is in _focusedControl when their queued dispatcher callback runs.
 * Failures in these helpers are logged through SaveLogFile and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MahApps.Metro.Controls.Dialogs;
using CommonServiceLocator;
using Prism.Events;

using Infrastructure = Fentenor.Plugin.Infrastructure;

namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    public class CustomDialogBase : CustomDialog
    {
        protected IEventAggregator _eventAggregator;
        protected Infrastructure.Interfaces.IConfigManagerService _configManagerService;
        protected List<Button> _buttonList = new List<Button>();
        protected List<Button> _filteredButtonList = new List<Button>();
        protected Button _selectedButton = null;
        /// <summary>
        /// -1 means no button is focused, and SetFocusIndex treats it as a real stop between the
        /// last index and the first.
        /// </summary>
        protected int _focusIndex = -1;
        protected Button _focusedControl = null;
        private const string CODE_FILE = "CustomControlBase.cs";


        /// <summary>
        /// Makes WPF look up the default style keyed by CustomDialogBase instead of CustomDialog's,
        /// and derived types inherit this key unless they override it too.
        /// </summary>
        static CustomDialogBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomDialogBase), new FrameworkPropertyMetadata(typeof(CustomDialogBase)));
        }


        /// <summary>
        /// ServiceLocator.Current must already provide both services, or construction fails here.
        /// From this point until OnClose, the instance handles all three events.
        /// </summary>
        public CustomDialogBase()
        {
            _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            _configManagerService = ServiceLocator.Current.GetInstance<Infrastructure.Interfaces.IConfigManagerService>();
                
            _eventAggregator.GetEvent<Infrastructure.Events.IterateTabIndex>().Subscribe(IterateTabIndexEvent);
            _eventAggregator.GetEvent<Infrastructure.Events.IncDecDataEvent>().Subscribe(IncDecDataEvent);
            _eventAggregator.GetEvent<Infrastructure.Events.ClickButtonEvent>().Subscribe(ControlClickEvent);
        }


        /// <summary>
        /// Unsubscribes the same method delegates the constructor added, so a closed dialog stops
        /// reacting to events.
        /// </summary>
        protected override void OnClose()
        {
            base.OnClose();

            _eventAggregator.GetEvent<Infrastructure.Events.IterateTabIndex>().Unsubscribe(IterateTabIndexEvent);
            _eventAggregator.GetEvent<Infrastructure.Events.IncDecDataEvent>().Unsubscribe(IncDecDataEvent);
            _eventAggregator.GetEvent<Infrastructure.Events.ClickButtonEvent>().Unsubscribe(ControlClickEvent);
        }


        #region EventHandlers
        /// <summary>
        /// These handlers are empty, so the dialog ignores the events unless a derived class
        /// overrides them.
        /// </summary>
        protected virtual void ControlClickEvent(object value)
        {

        }

        protected virtual void IterateTabIndexEvent(int value)
        {
            
        }

        protected virtual void IncDecDataEvent(int value)
        {

        }
        #endregion


        /// <summary>
        /// A value of 0 steps forward and 1 steps back through count positions plus the -1 stop,
        /// and any other value changes nothing. With count 3, forward goes 0, 1, 2, -1, 0. Back
        /// from -1 reaches -2 and wraps to 2.
        /// </summary>
        protected void SetFocusIndex(int value, int count)
        {
            try
            {
                if (value.Equals(0))
                {
                    _focusIndex++;
                    if (_focusIndex > count - 1)
                    {
                        _focusIndex = -1;
                    }
                }
                else if (value.Equals(1))
                {
                    _focusIndex--;
                    if (_focusIndex < -1)
                    {
                        _focusIndex = count - 1;
                    }
                }

                
            }
            catch (Exception ex)
            {
                string preMessage = string.Format("{0} : {1} : SetFocusIndex in CustomDialogBase [{2}].", DateTime.Now, "Failed ", CODE_FILE);
                _configManagerService.SaveLogFile(preMessage, string.Format("{0} : Exception : {1}.", preMessage, ex.ToString()));
            }
        }

        protected void FocusControlClicked()
        {
            // The null check happens now, but the callback reads _focusedControl again later. If
            // it is null by then, the exception is caught and logged.
            if (_focusedControl == null) { return; }

            // Queued at Background priority, so the Command and Click handlers run after the
            // current code returns and after higher-priority work already queued.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                try
                {
                    // Execute the command if button has one
                    if (_focusedControl.Command != null)
                        _focusedControl.Command.Execute(_focusedControl.CommandParameter);
                    // Thus raising the button click.
                    _focusedControl.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                }
                catch (Exception ex)
                {
                    string preMessage = string.Format("{0} : {1} : FocusControlClicked in CustomDialogBase [{2}].", DateTime.Now, "Failed ", CODE_FILE);
                    _configManagerService.SaveLogFile(preMessage, string.Format("{0} : Exception : {1}.", preMessage, ex.ToString()));
                }
            }));
        }

        protected void SetControlFocus()
        {
            if (_focusedControl == null) { return; }

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                try
                {
                    // Focus() has no effect on a non-focusable element, so Focusable is switched
                    // on first.
                    if (!_focusedControl.Focusable)
                    {
                        _focusedControl.Focusable = true;
                    }
                    _focusedControl.Focus();
                }
                catch (Exception ex)
                {
                    string preMessage = string.Format("{0} : {1} : SetControlFocus in CustomDialogBase [{2}].", DateTime.Now, "Failed ", CODE_FILE);
                    _configManagerService.SaveLogFile(preMessage, string.Format("{0} : Exception : {1}.", preMessage, ex.ToString()));
                }
            }));
        }
    }
}
