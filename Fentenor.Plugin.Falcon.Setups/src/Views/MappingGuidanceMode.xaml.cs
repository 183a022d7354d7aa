using CommonServiceLocator;
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Falcon.Setups.ViewModels;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Shows MappingGuidanceModeViewModel; its view model takes services, so it comes from the container.
    /// </summary>
    public partial class MappingGuidanceMode : UserControlBase
    {
        public MappingGuidanceMode(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            InitializeComponent();
            DataContext = ServiceLocator.Current.GetInstance<MappingGuidanceModeViewModel>();
        }
    }
}
