using MahApps.Metro.Controls;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Shell.ViewModels;

namespace Fentenor.Plugin.Shell.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        public MainWindow(MainWindowViewModel viewModel, IConfigManagerService configManager)
        {
            InitializeComponent();

            DataContext = viewModel;

            // The view models and the progress dialogs use this window as their owner.
            configManager.MainWindow = this;
        }
    }
}
