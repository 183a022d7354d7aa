using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Page with no view model of its own: it shows in its section's region and keeps the section's DataContext.
    /// </summary>
    public partial class DiagnosticSoftware : UserControlBase
    {
        public DiagnosticSoftware(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            InitializeComponent();
        }
    }
}
