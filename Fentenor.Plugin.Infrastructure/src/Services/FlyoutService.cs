/*
 * Opens and closes named MahApps flyouts found in the configuration manager's region, and keeps
 * the active view name and the map-screen flags in step with each change. A string command is
 * registered with the application's shared commands; its flyout name goes to ShowFlyout, which
 * toggles the matching flyout. ShowFlyout then runs a branch for that name, which may also close
 * or toggle related flyouts. "GotoMainSetup" and "GotoQuickSettings" are rewritten to the opposite
 * flyout's name to drive a swap between the two. Any exception is logged and not rethrown.
 */
using System;
using System.Linq;
using System.Windows.Input;

using Prism.Commands;
using Prism.Regions;

using MahApps.Metro.Controls;

using Fentenor.Enums;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Model;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public class FlyoutService : IFlyoutService
    {
        #region Private Members
        private IRegionManager _regionManager;

        /// <summary>
        /// Supplies the flyout region and holds the shared UI state this service rewrites:
        /// ActiveView, PolyPatternParentView, IsMapScreen and ReturnToMapScreen.
        /// </summary>
        private IConfigManagerService _configManager;
        private ILoggingService _loggingService;
        /// <summary>
        /// Used only when Main Setup closes, to set the job status to READY_2_CONTINUE unless it is
        /// StandAlone.
        /// </summary>
        private IMainControlService _mainControlService;
        #endregion Private Members

        #region Contants
        /// <summary>
        /// Names this source in the failure line written by ShowFlyout's catch block.
        /// </summary>
        private const string CODE_FILE = "FlyoutService.cs";
        #endregion Contants

        #region IFlyoutService Implementation
        public ICommand ShowFlyoutCommand { get; private set; }

        public FlyoutService(IRegionManager regionManager, IApplicationCommands applicationCommands,
            IConfigManagerService configManager, ILoggingService loggingService, IMainControlService mainControlService)
        {
            _regionManager = regionManager;
            _configManager = configManager;
            _loggingService = loggingService;
            _mainControlService = mainControlService;

            // CanShowFlyout always returns true, so the command never reports itself disabled;
            // adding it to the shared ShowFlyoutCommand lets code that executes the shared command
            // with a flyout name reach ShowFlyout.
            ShowFlyoutCommand = new DelegateCommand<string>(ShowFlyout, CanShowFlyout);
            applicationCommands.ShowFlyoutCommand.RegisterCommand(ShowFlyoutCommand);
        }

        /// <summary>
        /// Each call flips the named flyout's IsOpen, so calling twice with the same plain name
        /// opens and then closes it; the branch that follows tests the new IsOpen value.
        /// </summary>
        public void ShowFlyout(string flyoutName)
        {
            try
            {
                var region = _configManager.Region;
                var bShowAlt = false;
                // Goto names target the other flyout: with "GotoMainSetup" and Quick Settings
                // open, Quick Settings is toggled closed, and its closing branch, seeing bShowAlt,
                // opens Main Setup; with Quick Settings closed, the same call just opens Quick
                // Settings.
                if (flyoutName.Equals("GotoMainSetup"))
                {
                    flyoutName = "QuickSettings";
                    bShowAlt = true;
                }
                else if (flyoutName.Equals("GotoQuickSettings"))
                {
                    flyoutName = "MainSetup";
                    bShowAlt = true;
                }

                if (region != null)
                {
                    // Takes the first region view whose FlyoutName matches; if none matches, or
                    // the view is not a Flyout, nothing else happens.
                    var viewFlyout = region.Views
                    .Where(v => v is IFlyoutView && ((IFlyoutView)v).FlyoutName.Equals(flyoutName))
                    .FirstOrDefault() as Flyout;

                    if (viewFlyout != null)
                    {
                        // Clears any object a hotkey left in Tag through HotKeyService, so this
                        // flyout opens without that payload.
                        viewFlyout.Tag = null;
                        viewFlyout.IsOpen = !viewFlyout.IsOpen;
                        if (flyoutName.Equals("MainSetup"))
                        {
                            // Cleared before either outcome; only the plain close path further
                            // down sets it back to true.
                            _configManager.ReturnToMapScreen = false;
                            if (viewFlyout.IsOpen)
                            {
                                _configManager.SetActiveView("Main Setup", true, false);
                                _configManager.IsMapScreen = false;
                            }
                            else
                            {
                                if (bShowAlt)
                                {
                                    if (_mainControlService.CurrentStatus.MainJobStatus != E_MainJobStatus.StandAlone)
                                        _mainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.READY_2_CONTINUE;
                                    // This swap path toggles Quick Settings instead of forcing it
                                    // open, so Quick Settings ends up closed if it was already
                                    // open.
                                    var flyoutQuick = region.Views
                                        .Where(v => v is IFlyoutView && ((IFlyoutView)v).FlyoutName.Equals("QuickSettings"))
                                        .FirstOrDefault() as Flyout;

                                    if (flyoutQuick != null)
                                    {
                                        flyoutQuick.Tag = null;
                                        flyoutQuick.IsOpen = !flyoutQuick.IsOpen;
                                    }
                                    _configManager.SetActiveView("Quick Settings", true, false);
                                    _configManager.IsMapScreen = false;
                                }
                                else
                                {
                                    if (_mainControlService.CurrentStatus.MainJobStatus != E_MainJobStatus.StandAlone)
                                        _mainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.READY_2_CONTINUE;
                                    _configManager.SetActiveView("Menu Bar", true, false);
                                    _configManager.IsMapScreen = true;
                                    _configManager.ReturnToMapScreen = true;
                                    // Here Quick Settings is forced shut rather than toggled, so a
                                    // plain close of Main Setup always returns to the map screen.
                                    var flyoutQuick = region.Views
                                        .Where(v => v is IFlyoutView && ((IFlyoutView)v).FlyoutName.Equals("QuickSettings"))
                                        .FirstOrDefault() as Flyout;

                                    if (flyoutQuick != null)
                                    {
                                        flyoutQuick.Tag = null;
                                        flyoutQuick.IsOpen = false;
                                    }
                                }

                                // Both close paths of Main Setup also force the Poly Pattern and
                                // Poly Selection flyouts shut.
                                var flyoutPoly = region.Views
                                    .Where(v => v is IFlyoutView && ((IFlyoutView)v).FlyoutName.Equals("Poly Pattern"))
                                    .FirstOrDefault() as Flyout;
                                if (flyoutPoly != null)
                                {
                                    flyoutPoly.Tag = null;
                                    flyoutPoly.IsOpen = false;
                                }
                                var flyoutPolySelection = region.Views
                                    .Where(v => v is IFlyoutView && ((IFlyoutView)v).FlyoutName.Equals("Poly Selection"))
                                    .FirstOrDefault() as Flyout;
                                if (flyoutPolySelection != null)
                                {
                                    flyoutPolySelection.Tag = null;
                                    flyoutPolySelection.IsOpen = false;
                                }
                            }
                        }
                        else if (flyoutName.Equals("QuickSettings"))
                        {
                            if (viewFlyout.IsOpen)
                            {
                                _configManager.SetActiveView("Quick Settings", true, false);
                                _configManager.IsMapScreen = false;
                            }
                            else
                            {
                                if (bShowAlt)
                                {
                                    // Main Setup is toggled directly here, so the Main Setup
                                    // branch's job status change and poly flyout closing do not
                                    // run on this swap.
                                    var flyoutMain = region.Views
                                    .Where(v => v is IFlyoutView && ((IFlyoutView)v).FlyoutName.Equals("MainSetup"))
                                    .FirstOrDefault() as Flyout;

                                    if (flyoutMain != null)
                                    {
                                        flyoutMain.Tag = null;
                                        flyoutMain.IsOpen = !flyoutMain.IsOpen;
                                    }
                                    _configManager.SetActiveView("Main Setup", true, false);
                                    _configManager.IsMapScreen = false;
                                    _configManager.ReturnToMapScreen = false;
                                }
                                else
                                {
                                    _configManager.SetActiveView("Menu Bar", true, false);
                                    _configManager.IsMapScreen = true;
                                    _configManager.ReturnToMapScreen = true;
                                }
                                
                            }
                        }
                        else if (flyoutName.Equals("Poly Pattern"))
                        {
                            if (viewFlyout.IsOpen)
                            {
                                // Remembers the view that was active before Poly Pattern opened,
                                // so closing it can return there.
                                _configManager.PolyPatternParentView = _configManager.ActiveView;
                                _configManager.SetActiveView("Poly Pattern", true, false);
                                _configManager.IsMapScreen = false;
                            }
                            else
                            {
                                _configManager.SetActiveView(_configManager.PolyPatternParentView, true, false);
                                // For a parent other than "Menu Bar", IsMapScreen keeps the false
                                // value set when Poly Pattern opened.
                                if (_configManager.PolyPatternParentView.Equals("Menu Bar"))
                                {
                                    _configManager.IsMapScreen = true;
                                    _configManager.ReturnToMapScreen = true;
                                }
                            }
                        }
                        else if (flyoutName.Equals("Poly Selection"))
                        {
                            if (viewFlyout.IsOpen)
                            {
                                _configManager.SetActiveView("Poly Selection", true, false);
                                _configManager.IsMapScreen = false;
                            }
                            else
                            {
                                _configManager.SetActiveView("Menu Bar", true, false);
                                _configManager.IsMapScreen = true;
                                _configManager.ReturnToMapScreen = true;
                            }
                        }
                        else if (_configManager.ReturnToMapScreen)
                        {
                            _configManager.SetActiveView("Menu Bar", true, false);
                            _configManager.IsMapScreen = true;
                            _configManager.ReturnToMapScreen = true;
                        }
                    }
                }
            }
            catch (Exception xcp)
            {

                // A null flyoutName throws at the first Equals call and ends up here; the
                // timestamp is UTC now plus CurrentStatus.UTCOffset.
                string strFailed = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed " +
                    $" : ShowFlyout [{CODE_FILE}].";
                _loggingService.SaveLogFile(strFailed, $"{strFailed} : Exception : {xcp.ToString()}.");
            }
        }

        public bool CanShowFlyout(string flyoutName) {return true;}
        #endregion IFlyoutService Implementation
    }
}
