/*
 * Code-behind for the main header flyout: a MahApps Flyout that builds its XAML content and
 * identifies itself through IFlyoutView.
 */
using MahApps.Metro.Controls;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using Prism.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Trace = System.Diagnostics.Trace;
using System.Windows.Media.Animation;
using Fentenor.Plugin.Falcon.Main.ViewModels;

namespace Fentenor.Plugin.Falcon.Main.Views
{
    /// <summary>
    /// Interaction logic for MainHeaderFlyout.xaml
    /// </summary>
    public partial class MainHeaderFlyout : Flyout , IFlyoutView
    {
        public MainHeaderFlyout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The reported name is "QuickSettings", which differs from both the class name and the
        /// XAML file name.
        /// </summary>
        public string FlyoutName => "QuickSettings";

    }
}
