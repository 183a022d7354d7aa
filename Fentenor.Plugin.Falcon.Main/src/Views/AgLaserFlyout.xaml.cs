/*
 * Code-behind for the AgLaser flyout: a MahApps Flyout that builds its XAML content and reports
 * "AgLaserFlyout" as its IFlyoutView name.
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
    /// Interaction logic for AgLaserFlyout.xaml
    /// </summary>
    public partial class AgLaserFlyout : Flyout, IFlyoutView
    {
        public AgLaserFlyout()
        {
            // InitializeComponent creates the elements declared in the XAML, and named elements
            // stay null until it has run.
            InitializeComponent();
        }

        public string FlyoutName => "AgLaserFlyout";
    }
}
