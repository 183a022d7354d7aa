using System.Windows.Controls;
using Fentenor.Plugin.Falcon.Setups.ViewModels;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// The setup hub shown in the "MainSetup" flyout: section tiles, and one region per section
    /// whose menu page MainSetupViewModel registers on the section's first visit.
    /// </summary>
    public partial class MainSetup : UserControl
    {
        public MainSetup(MainSetupViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
