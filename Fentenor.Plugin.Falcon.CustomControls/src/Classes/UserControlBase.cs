/*
 * Base for WPF user controls whose focus and activation are driven by aggregator events instead of
 * keyboard input. The per-type lists hold buttons, drop-down buttons, toggle switches and
 * checkboxes. UpdateIndexList gathers the tab indexes of those that are currently usable, and
 * SetFocusIndex cycles _focusIndex through a count. Once _focusedControl and _focusControlType are
 * set, SetControlFocus gives that control focus and FocusControlClicked activates it. Both run
 * later on the UI dispatcher, and like the other helpers they log exceptions through ConfigManager
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MahApps.Metro.Controls;
using Prism.Events;
using Infrastructure = Fentenor.Plugin.Infrastructure;

namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    public class UserControlBase : UserControl
    {
        #region Member Variables
        /// <summary>
        /// Unlike the dialog base, this index has no -1 stop once cycling starts, because
        /// SetFocusIndex keeps it within 0 to count-1 for a positive count.
        /// </summary>
        protected int _focusIndex { get; set; } = -1;
        protected List<Button> _buttonList = new List<Button>();
        protected List<Button> _filteredButtonList = new List<Button>();
        protected List<DropDownButton> _dropDownList = new List<DropDownButton>();
        protected List<DropDownButton> _filteredDropDownList = new List<DropDownButton>();
        protected List<ToggleSwitch> _toggleSwitchList = new List<ToggleSwitch>();
        protected List<ToggleSwitch> _filteredToggleSwitchList = new List<ToggleSwitch>();
        protected List<CheckBox> _checkBoxList = new List<CheckBox>();
        protected List<CheckBox> _filteredCheckBoxList = new List<CheckBox>();
        /// <summary>
        /// Holds the sorted tab indexes of the controls that were usable at the last
        /// UpdateIndexList call. Each call replaces it with a new list.
        /// </summary>
        protected List<int> _indexList = new List<int>();
        protected Control _focusedControl = null;
        protected Brush _defaultBrush;
        /// <summary>
        /// Must match the real type of _focusedControl. FocusControlClicked casts with as, so a
        /// mismatch yields null and the exception is logged instead of the control being activated.
        /// </summary>
        protected E_FocusControlType _focusControlType;
        private const string CODE_FILE = "CustomControlBase.cs";


        /// <summary>
        /// The public setters allow assignment after the parameterless constructor, but that path
        /// subscribes to no events.
        /// </summary>
        public IEventAggregator EventAggregator { get; set; }
        public Infrastructure.Interfaces.IConfigManagerService ConfigManager { get; set; }

        #endregion



        static UserControlBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UserControlBase), new FrameworkPropertyMetadata(typeof(UserControlBase)));
        }

        public UserControlBase() { }
        /// <summary>
        /// Subscribes only the tab-iteration and click events, since this class has no
        /// IncDecDataEvent handler.
        /// </summary>
        public UserControlBase(IEventAggregator eventAggregator, Infrastructure.Interfaces.IConfigManagerService configManager) : this()
        {
            EventAggregator = eventAggregator;
            ConfigManager = configManager;


            EventAggregator.GetEvent<Infrastructure.Events.IterateTabIndex>().Subscribe(IterateTabIndexEvent);
            EventAggregator.GetEvent<Infrastructure.Events.ClickButtonEvent>().Subscribe(ControlClickEvent);
        }

        #region EventHandlers
        public virtual void ControlClickEvent(object value)
        {

        }

        public virtual void IterateTabIndexEvent(int value)
        {

        }
        #endregion

        #region Member Methods

        /// <summary>
        /// Wraps within 0 to count-1, and values other than 0 and 1 change nothing. With count 3,
        /// forward from 2 gives 0 and back from 0 gives 2. With count 0, a forward step gives 0,
        /// and a back step from 0 or -1 gives -1.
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
                        _focusIndex = 0;
                    }
                }
                else if (value.Equals(1))
                {
                    _focusIndex--;
                    if (_focusIndex < 0)
                    {
                        _focusIndex = count - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                string preMessage = string.Format("{0} : {1} : SetFocusIndex in UserControlBase [{2}].", DateTime.Now, "Failed ", CODE_FILE);
                ConfigManager.SaveLogFile(preMessage, string.Format("{0} : Exception : {1}.", preMessage, ex.ToString()));
            }
        }

        protected void FocusControlClicked()
        {
            if(_focusedControl == null) { return;}

            // Queued at Background priority. It reads _focusedControl and _focusControlType only
            // when it runs, so changes made before then decide what gets activated.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => 
            {
                try
                {
                    // Only a button also raises Click. For a drop-down button or checkbox this
                    // code just runs the Command and leaves IsChecked alone, while a toggle switch
                    // flips IsChecked first so its Command sees the new value.
                    switch (_focusControlType)
                    {
                        case E_FocusControlType.Button:
                            Button button = _focusedControl as Button;

                            // Execute the command if button has one
                            if (button.Command != null)
                                button.Command.Execute(button.CommandParameter);
                            // Thus raising the button click.
                            button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

                            break;

                        case E_FocusControlType.DropdownButton:
                            DropDownButton dropDownButton = _focusedControl as DropDownButton;

                            if (dropDownButton.Command != null)
                                dropDownButton.Command.Execute(dropDownButton.CommandParameter);

                            break;

                        case E_FocusControlType.ToggleSwitch:
                            ToggleSwitch toggleSwitch = _focusedControl as ToggleSwitch;
                            toggleSwitch.IsChecked = !toggleSwitch.IsChecked;

                            if (toggleSwitch.Command != null)
                                toggleSwitch.Command.Execute(toggleSwitch.CommandParameter);

                            break;

                        case E_FocusControlType.CheckBox:
                            CheckBox checkBox = _focusedControl as CheckBox;

                            if (checkBox.Command != null)
                                checkBox.Command.Execute(checkBox.CommandParameter);

                            break;
                    }

                }
                catch (Exception ex)
                {
                    string preMessage = string.Format("{0} : {1} : FocusControlClicked [{2}].", DateTime.Now, "Failed ", CODE_FILE);
                    ConfigManager.SaveLogFile(preMessage, string.Format("{0} : Exception : {1}.", preMessage, ex.ToString()));
                }
            })); 

        }

        /// <summary>
        /// Focusable is forced on because Focus() has no effect on a non-focusable element. The
        /// call is deferred so it runs after higher-priority queued work such as layout.
        /// </summary>
        protected void SetControlFocus()
        {
            if (_focusedControl == null) { return; }

            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                try
                {
                    if (!_focusedControl.Focusable)
                    {
                        _focusedControl.Focusable = true;
                    }
                    _focusedControl.Focus();
                }
                catch (Exception ex)
                {
                    string preMessage = string.Format("{0} : {1} : SetControlFocus [{2}].", DateTime.Now, "Failed ", CODE_FILE);
                    ConfigManager.SaveLogFile(preMessage, string.Format("{0} : Exception : {1}.", preMessage, ex.ToString()));
                }
            }));
        }

        /// <summary>
        /// Collects tab indexes from all four lists, keeping only controls that are Visible (Hidden
        /// and Collapsed are skipped) and enabled, then sorts them ascending. Buttons at 3 and 1
        /// plus a checkbox at 2 give [1, 2, 3], and equal tab indexes stay as duplicates. If this
        /// control is disabled, the list ends empty.
        /// </summary>
        protected void UpdateIndexList()
        {
            try
            {
                // The new list is assigned before it is filled, so an exception partway leaves a
                // partial list, not the previous one.
                _indexList = new List<int>();

                if (_buttonList.Count > 0)
                {
                     // The enabled test reads both this view's IsEnabled and the control's, so a
                     // disabled control inside an enabled view is not listed.
                     _indexList.AddRange(_buttonList.Where(a => a.Visibility == Visibility.Visible && this.IsEnabled == true && a.IsEnabled).Select(a => a.TabIndex).ToList());
                }

                if (_dropDownList.Count > 0)
                {
                     _indexList.AddRange(_dropDownList.Where(a => a.Visibility == Visibility.Visible && this.IsEnabled == true && a.IsEnabled).Select(a => a.TabIndex).ToList());
                }

                if (_toggleSwitchList.Count > 0)
                {
                     _indexList.AddRange(_toggleSwitchList.Where(a => a.Visibility == Visibility.Visible && this.IsEnabled == true && a.IsEnabled).Select(a => a.TabIndex).ToList());
                }

                if (_checkBoxList.Count > 0)
                {
                     _indexList.AddRange(_checkBoxList.Where(a => a.Visibility == Visibility.Visible && this.IsEnabled == true && a.IsEnabled).Select(a => a.TabIndex).ToList());
                }
                _indexList.Sort();
            }
            catch (Exception ex)
            {
                string preMessage = string.Format("{0} : {1} : CreateIndexList [{2}].", DateTime.Now, "Failed ", CODE_FILE);
                ConfigManager.SaveLogFile(preMessage, string.Format("{0} : Exception : {1}.", preMessage, ex.ToString()));
            }
        }
        #endregion

        /// <summary>
        /// Selects which cast and which action FocusControlClicked applies to _focusedControl.
        /// </summary>
        public enum E_FocusControlType
        {
            Button,
            DropdownButton, 
            CheckBox,
            ToggleSwitch,
        }
    }
}
