/*
 * Splash window that keeps itself above ordinary windows: each time it is about to lose keyboard
 * focus, the handler sets Topmost to true again.
 */
using System.Windows.Input;
using MahApps.Metro.Controls;

namespace Fentenor.Plugin.CoreUpdate
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : MetroWindow
    {
        public SplashScreen()
        {
            this.InitializeComponent();
        }

        private void MetroWindow_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            (sender as MetroWindow).Topmost = true;
        }

    }
}
