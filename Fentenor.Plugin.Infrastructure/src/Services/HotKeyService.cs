/*
 * Toggles the Main Setup flyout through a command registered with the application's shared hotkey
 * command. The hotkey argument is stored in the flyout's Tag, where ShowFlyout would clear it to
 * null. The active view and the map-screen flags are left unchanged.
 */
using System.Windows.Input;

using Prism.Commands;
using Prism.Regions;

using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Linq;
using MahApps.Metro.Controls;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public class HotKeyService : IHotKeyService
    {
        #region Private Members
        private IConfigManagerService _configManager;

        private IRegionManager _regionManager;
        #endregion Private Members

        #region IHotKeyService Implementation
        public ICommand ShowHotKeyCommand { get; private set; }

        public HotKeyService(IRegionManager regionManager, IApplicationCommands applicationCommands, IConfigManagerService configManager)
        {
            _regionManager = regionManager;
            _configManager = configManager;

            // CanShowHotKey always returns true, so the registered command never reports itself
            // disabled.
            ShowHotKeyCommand = new DelegateCommand<object>(ShowHotKeyUI, CanShowHotKey);
            applicationCommands.ShowHotKeyCommand.RegisterCommand(ShowHotKeyCommand);
        }

        public void ShowHotKeyUI(object hotkeyObject)
        {
            // Get the main setup flyout
            var region = _configManager.Region;
            if (region != null)
            {
                var viewFlyout = region.Views
                .Where(v => v is IFlyoutView && ((IFlyoutView)v).FlyoutName.Equals("MainSetup"))
                .FirstOrDefault() as Flyout;

                if (viewFlyout != null)
                {
                    // Passes the hotkey argument to the flyout through Tag, and sets it on every
                    // call, including the call that closes the flyout.
                    viewFlyout.Tag = hotkeyObject;
                    // No exception handling here, unlike ShowFlyout, so a failure goes back to
                    // whoever executed the command.
                    viewFlyout.IsOpen = !viewFlyout.IsOpen ;
                }
            }
        }

        public bool CanShowHotKey(object arg)
        {
            return true;
        }
        #endregion IHotKeyService Implementation
    }
}
