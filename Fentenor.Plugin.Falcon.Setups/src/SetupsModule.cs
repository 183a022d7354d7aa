using Prism.Modularity;
using Prism.Regions;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Falcon.Setups.Views;

namespace Fentenor.Plugin.Falcon.Setups
{
    /// <summary>
    /// The setup screens: the MainSetup hub in the "MainSetup" flyout's region and the quick
    /// settings in the "QuickSettings" flyout's region (both flyouts are the Falcon main module's),
    /// and the "Poly Pattern" and "Poly Selection" flyouts in the shell's flyout region, where
    /// FlyoutService finds them by FlyoutName. The section pages are registered by
    /// MainSetupViewModel on each section's first visit.
    /// </summary>
    public class SetupsModule : IModule
    {
        private readonly IRegionManager _regionManager;

        public SetupsModule(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            _regionManager.RegisterViewWithRegion(SetupsGlobal.REGION_MAIN_SETUP, typeof(MainSetup));
            _regionManager.RegisterViewWithRegion(SetupsGlobal.REGION_QUICK_SETTINGS, typeof(QuickSettings));
            _regionManager.RegisterViewWithRegion(RegionNames.FlyoutRegion, typeof(EnterPolyPatternFlyout));
            _regionManager.RegisterViewWithRegion(RegionNames.FlyoutRegion, typeof(PolySelectionFlyout));
        }
    }
}
