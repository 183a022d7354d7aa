namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    /// <summary>
    /// The toggle switch whose list UserControlBase keeps (_toggleSwitchList) and the setup views
    /// fill with FindVisualChildren&lt;ToggleSwitch&gt;: the MahApps switch (IsChecked, Command,
    /// CommandParameter) under this namespace.
    /// </summary>
    public class ToggleSwitch : MahApps.Metro.Controls.ToggleSwitch
    {
    }
}
