using System;

namespace Fentenor.Plugin.Infrastructure.Constants
{
    /// <summary>
    /// Application-wide values shared by the shell and the plug-ins.
    /// </summary>
    public static class AppConstants
    {
        /// <summary>
        /// The folder the program runs from. Files\, Versions\ and Modules\ lie under it, the same
        /// folder the plug-in manager and the updater read as AppDomain.BaseDirectory.
        /// </summary>
        public static readonly string APP_PATH = AppDomain.CurrentDomain.BaseDirectory;
    }
}
