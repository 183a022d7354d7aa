using Prism.Modularity;
using Prism.Regions;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Falcon.FlightDisplay.Views;

namespace Fentenor.Plugin.Falcon.FlightDisplay
{
    /// <summary>
    /// The moving-map screen: the FlightDisplay view in the flight display region of the Falcon
    /// main screen (MainDisplay, module Fentenor.Plugin.Falcon.Main), which sits in the shell's
    /// main region. The view and its view model are made through the container when the region
    /// exists.
    /// </summary>
    public class FlightDisplayModule : IModule
    {
        private readonly IRegionManager _regionManager;

        public FlightDisplayModule(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            _regionManager.RegisterViewWithRegion(RegionNames.FlightDisplayRegion, typeof(Views.FlightDisplay));
        }
    }
}
