using System.Windows.Controls;
using Fentenor.Plugin.Falcon.Setups.ViewModels;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// The quick settings shown in the "QuickSettings" flyout.
    /// </summary>
    public partial class QuickSettings : UserControl
    {
        public QuickSettings(QuickSettingsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
