/*
 * Code-behind for the message flyout: a MahApps Flyout that builds its XAML content and reports
 * "MessageFlyout", its own class name, as its IFlyoutView name.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Main.Views
{
    /// <summary>
    /// Interaction logic for MessageFlyout.xaml
    /// </summary>
    public partial class MessageFlyout : Flyout, IFlyoutView
    {
        public MessageFlyout()
        {
            InitializeComponent();
        }

        public string FlyoutName => "MessageFlyout";
    }
}
