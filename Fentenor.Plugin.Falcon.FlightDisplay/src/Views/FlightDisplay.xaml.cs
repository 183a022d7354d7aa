using System.Windows.Controls;
using Fentenor.Plugin.Falcon.FlightDisplay.ViewModels;

namespace Fentenor.Plugin.Falcon.FlightDisplay.Views
{
    /// <summary>
    /// The in-flight moving-map screen. Its DataContext is the FlightDisplayViewModel the module
    /// resolves from the container.
    /// </summary>
    public partial class FlightDisplay : UserControl
    {
        public FlightDisplay(FlightDisplayViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
