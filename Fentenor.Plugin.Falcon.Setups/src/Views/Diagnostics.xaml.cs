/*
 * Code-behind of the diagnostics page; it builds the XAML and gives the event aggregator and
 * configuration manager to the shared page base.
 */
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Shows DiagnosticsViewModel (DataContext set in the XAML).
    /// </summary>
    public partial class Diagnostics : UserControlBase
    {
        public Diagnostics(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // The DataContext is declared in the XAML, so the view model is made during this call.
            InitializeComponent();
        }
    }
}
