using Prism.Modularity;
using Prism.Regions;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Falcon.Main.Views;

namespace Fentenor.Plugin.Falcon.Main
{
    /// <summary>
    /// The Falcon main screen: MainDisplay in the main window's main region and the four flyouts
    /// in its flyout region, where FlyoutService finds them by FlyoutName.
    /// </summary>
    public class FalconMainModule : IModule
    {
        private readonly IRegionManager _regionManager;

        public FalconMainModule(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            _regionManager.RegisterViewWithRegion(RegionNames.MainRegion, typeof(MainDisplay));
            _regionManager.RegisterViewWithRegion(RegionNames.FlyoutRegion, typeof(MainHeaderFlyout));
            _regionManager.RegisterViewWithRegion(RegionNames.FlyoutRegion, typeof(MainSetupFlyout));
            _regionManager.RegisterViewWithRegion(RegionNames.FlyoutRegion, typeof(AgLaserFlyout));
            _regionManager.RegisterViewWithRegion(RegionNames.FlyoutRegion, typeof(MessageFlyout));
        }
    }
}
