/*
 * Code-behind of the dry-gate flow-control page; its constructor builds the XAML and forwards the
 * two injected services to UserControlBase.
 */
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Shows FlowControlDryGateViewModel (DataContext set in the XAML).
    /// </summary>
    public partial class FlowControlDryGate : UserControlBase
    {
        public FlowControlDryGate(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // The XAML sets the DataContext, so the view model is created during this call.
            InitializeComponent();
        }
    }
}
