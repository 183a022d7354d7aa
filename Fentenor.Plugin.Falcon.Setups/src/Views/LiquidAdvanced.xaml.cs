/*
 * Code-behind of the advanced liquid settings page; it only builds its XAML and passes its two
 * services on to the base.
 */
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Shows LiquidAdvancedViewModel (DataContext set in the XAML).
    /// </summary>
    public partial class LiquidAdvanced : UserControlBase
    {
        public LiquidAdvanced(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            // The DataContext is declared in the XAML, so this call is what creates the view
            // model.
            InitializeComponent();
        }
    }
}
