/*
 * Title-bar command panel that reacts to tab-step events from the event aggregator by moving a
 * focus position through itself and handing focus on to other views in the config manager's active
 * view tree. Both handlers do nothing unless the "Menu Bar" view is active, and they defer their
 * work to the UI dispatcher at background priority. The local focus index is reset from the shared
 * NextLevel and PreviousLevel flags, which mark the direction focus arrived from. Those flags are
 * cleared on every step and set again only when focus leaves this panel.
 */
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Fentenor.Plugin.Shell.Views
{
    /// <summary>
    /// Interaction logic for RightTitlebarCommands.xaml
    /// </summary>
    public partial class RightTitlebarCommands : StackPanel
    {
        /// <summary>
        /// Backing store for Event Aggregator
        /// </summary>
        private IEventAggregator _eventAggregator;
        private IConfigManagerService _configManager;

        /// <summary>
        /// Position inside this panel: -1 is before the first item, so a first Next step lands on
        /// 0.
        /// </summary>
        private int _focusIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="RightTitlebarCommands" /> class.
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="configManager"></param>
        /// <param name="viewModel"></param>
        public RightTitlebarCommands(IEventAggregator eventAggregator, IConfigManagerService configManager, ViewModels.RightTitlebarCommandsViewModel viewModel)
        {
            this.InitializeComponent();
            DataContext = viewModel;

            _configManager = configManager;

            // save the event aggregator.
            _eventAggregator = eventAggregator;

            // subscribe to events
            _eventAggregator.GetEvent<IterateTabIndex>().Subscribe(IterateTabIndexEvent);
            _eventAggregator.GetEvent<ClickButtonEvent>().Subscribe(ControlClickEvent);
        }

        /// <summary>
        /// Worked case: arriving through Next resets the index to -1, and the first Next moves it
        /// to 0. A second Next moves it to 1, which is above 0, so with more than one view in the
        /// tree focus moves to view 1. Arriving through Prev resets the index to 1, and a Prev step
        /// then lands on 0.
        /// </summary>
        public void IterateTabIndexEvent(int value)
        {
            if (!_configManager.IsActivateView("Menu Bar"))
            {
                return;
            }

            // The configuration checks inside run on the UI thread after pending work and read the
            // state at that later time.
            Application.Current.Dispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new Action(() =>
                {
                    if (_configManager.IsMapScreen)
                    {
                        // On the map screen a step is forwarded as lightbar increment/decrement
                        // data, and focus does not move.
                        _eventAggregator.GetEvent<LightbarIncDecDataEvent>().Publish(value);
                        return;
                    }

                    if (_configManager.NextLevel)
                    {
                        _focusIndex = -1;
                    }

                    if (_configManager.PreviousLevel)
                    {
                        _focusIndex = 1;
                    }

                    // Clearing the flags after reading them makes each arrival reset the index
                    // only once.
                    _configManager.NextLevel = false;
                    _configManager.PreviousLevel = false;

                    if (value.Equals((int)TabIndexEvent.Next))
                    {
                        _focusIndex++;
                        if (_focusIndex > 0 && _configManager.ActiveViewTree.Count > 1)
                        {
                            _configManager.SetActiveView(1);
                            _configManager.NextLevel = true;
                        }
                    }
                    else if (value.Equals((int)TabIndexEvent.Prev))
                    {
                        _focusIndex--;
                        if (_focusIndex < 0 && _configManager.ActiveViewTree.Count > 1)
                        {
                            // Stepping back past the start hands focus to the last view in the
                            // tree and flags the backward direction for it.
                            _configManager.SetActiveView((_configManager.ActiveViewTree.Count - 1));
                            _configManager.PreviousLevel = true;
                        }
                    }
                }));
        }

        public void ControlClickEvent(object value)
        {
            if (!_configManager.IsActivateView("Menu Bar"))
            {
                return;
            }

            Application.Current.Dispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new Action(() => 
                {
                }));
        }
    }
}
