/*
 * Code-behind of the no-flow-control page; it only builds its XAML and passes the two injected
 * services on to the base.
 */
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Shows FlowControlNoneViewModel (DataContext set in the XAML).
    /// </summary>
    public partial class FlowControlNone : UserControlBase
    {
        public FlowControlNone(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // The view model is declared in the XAML, so it exists only once this has run.
            InitializeComponent();
        }
    }
}
