// Stand-in for MahApps.Metro 1.x MahApps.Metro.Controls.ToggleSwitch (not served here): a WPF
// ToggleButton, which gives the IsChecked, Command and CommandParameter that the callers use.
using System.Windows.Controls.Primitives;

namespace MahApps.Metro.Controls
{
    public class ToggleSwitch : ToggleButton
    {
    }
}
