namespace Fentenor.Plugin.Infrastructure.Constants
{
    /// <summary>
    /// Names under which windows are registered in the container.
    /// </summary>
    public static class WindowNames
    {
        public const string MainWindowName = "MainWindow";
    }
}
