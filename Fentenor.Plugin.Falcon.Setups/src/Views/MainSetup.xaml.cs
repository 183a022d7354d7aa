using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.Setups.ViewModels;
using MahApps.Metro.Controls;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// The setup hub shown in the "MainSetup" flyout: section tiles, and one region per section
    /// whose menu page MainSetupViewModel registers on the section's first visit.
    /// </summary>
    public partial class MainSetup : UserControl
    {
        private Flyout _flyout;

        public MainSetup(MainSetupViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            Loaded += OnLoaded;
        }

        /// <summary>
        /// HotKeyService hands a hot key's HotKeyDisplay to the "MainSetup" flyout through its Tag
        /// as it opens it: the flyout's opening then shows that tile and passes the display name on.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_flyout == null)
            {
                DependencyObject parent = this;
                while (parent != null && !(parent is Flyout)) parent = VisualTreeHelper.GetParent(parent);
                _flyout = parent as Flyout;
                if (_flyout == null) return;
                DependencyPropertyDescriptor.FromProperty(Flyout.IsOpenProperty, typeof(Flyout)).AddValueChanged(_flyout, (s, a) => ShowHotKey());
            }
            ShowHotKey();
        }

        private void ShowHotKey()
        {
            if (_flyout.IsOpen && _flyout.Tag is HotKeyDisplay hotKey)
            {
                _flyout.Tag = null;
                var viewModel = (MainSetupViewModel)DataContext;
                viewModel.ShowViewCommand.Execute(hotKey.TileName);
                viewModel.ExecuteHotKey(hotKey.DisplayName);
            }
        }
    }
}
