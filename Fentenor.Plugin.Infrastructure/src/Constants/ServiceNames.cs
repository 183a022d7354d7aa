namespace Fentenor.Plugin.Infrastructure.Constants
{
    /// <summary>
    /// Names under which services are registered in the container.
    /// </summary>
    public static class ServiceNames
    {
        public const string LocalizerService = "LocalizerService";
        public const string MetroMessageDisplayService = "MetroMessageDisplayService";
    }
}
