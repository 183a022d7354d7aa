/*
 * Declares a view model that adds no members or behavior beyond CustomViewModelBase.
 */
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    internal class FlowControlLiquidDualViewModel : CustomViewModelBase
    {
        public FlowControlLiquidDualViewModel() { }
    }
}
