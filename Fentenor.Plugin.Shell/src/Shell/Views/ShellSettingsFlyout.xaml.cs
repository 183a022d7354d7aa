/*
 * Settings flyout for the shell that reports a fixed name from the FlyoutNames constants through
 * IFlyoutView, so flyout-handling code can identify it by name.
 */
using MahApps.Metro.Controls;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Shell.Views
{
    /// <summary>
    /// Interaction logic for ShellSettingsFlyout.xaml
    /// </summary>
    public partial class ShellSettingsFlyout : Flyout, IFlyoutView
    {
        public ShellSettingsFlyout()
        {
            InitializeComponent();
        }

        public string FlyoutName
        {
            get { return FlyoutNames.ShellSettingsFlyout; }
        }
    }
}
