// Stand-in for MahApps.Metro 1.x MahApps.Metro.Controls.MetroWindow (not served here):
// a plain WPF Window, without MahApps' chrome or theming.
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
