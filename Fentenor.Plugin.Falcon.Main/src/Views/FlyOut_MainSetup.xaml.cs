/*
 * Code-behind for the main setup flyout: a MahApps Flyout that builds its XAML content in the
 * constructor and reports "MainSetup" as its IFlyoutView name.
 */
using MahApps.Metro.Controls;
using Prism.Events;
using Fentenor.Plugin.Falcon.Main.ViewModels;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Windows.Media.Animation;
using Trace = System.Diagnostics.Trace;

namespace Fentenor.Plugin.Falcon.Main.Views
{
    /// <summary>
    /// Interaction logic for MainSetupFlyout.xaml
    /// </summary>
    public partial class MainSetupFlyout : Flyout, IFlyoutView
    {
        public MainSetupFlyout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The reported name is the class name without its Flyout suffix.
        /// </summary>
        public string FlyoutName => "MainSetup";
    }
}
