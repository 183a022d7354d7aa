namespace Fentenor.Plugin.Infrastructure.Constants
{
    /// <summary>
    /// Names the shell's flyouts are opened by (IFlyoutView.FlyoutName).
    /// </summary>
    public static class FlyoutNames
    {
        public const string ShellSettingsFlyout = "ShellSettingsFlyout";
    }
}
