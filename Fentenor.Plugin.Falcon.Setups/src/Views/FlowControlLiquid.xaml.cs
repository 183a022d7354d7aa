/*
 * Code-behind of the liquid flow-control page; it builds the XAML and gives both injected services
 * to the shared page base.
 */
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Shows FlowControlLiquidViewModel (DataContext set in the XAML).
    /// </summary>
    public partial class FlowControlLiquid : UserControlBase
    {
        public FlowControlLiquid(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // The DataContext comes from the XAML, so this call creates the view model.
            InitializeComponent();
        }
    }
}
