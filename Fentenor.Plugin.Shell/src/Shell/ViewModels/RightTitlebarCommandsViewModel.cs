/*
 * Backs the right-hand title bar. It keeps the injected application commands, copies
 * ApplicationMenuEnabledCommand payloads into MenuButtonsEnabled, and during construction marks
 * the "Menu Bar" view active through ConfigManagerService.
 */
using System.Windows.Input;

using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure;
using System;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Enums;
using Fentenor.Plugin.Infrastructure.Services;

namespace Fentenor.Plugin.Shell.ViewModels
{
    public class RightTitlebarCommandsViewModel : ViewModelBase
    {
        IApplicationCommands _applicationCommands;
        public ICommand LoadHopperCommand { get; private set; }
        public ICommand LiquidControllerCommand { get; private set; }

        public bool MenuButtonsEnabled
        {
            get { return _menuButtonsEnabled; }
            set { SetProperty(ref _menuButtonsEnabled, value); }
        }
        /// <summary>
        /// Starts true, like the left title bar, so both sides agree until the first enabled event.
        /// </summary>
        private bool _menuButtonsEnabled = true;

        public RightTitlebarCommandsViewModel(IApplicationCommands applicationCommands)
        {
            _applicationCommands = applicationCommands;
            EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Subscribe(ReceiveMenuEnabledEvent);
            IntializeCommands();
          
            // Runs after the subscription and command setup, so the menu bar is marked active as
            // soon as this view model is built.
            ConfigManagerService.SetActiveView("Menu Bar", true, false);
        }

        private void IntializeCommands()
        {
        }

        private bool CanExecute()
        {
            return true;
        }

        private void ReceiveMenuEnabledEvent(bool _pEnabled)
        {
            MenuButtonsEnabled = _pEnabled;
        }
    }
}
