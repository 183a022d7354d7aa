using System;

namespace Fentenor.Plugin.Manager
{
    [Serializable]
    public class PluginObject
    {
        public string FileName { get; set; }

        public string Version { get; set; }

        public int Type { get; set; }

        /// <summary>
        /// Written and read by Json.NET as an ISO 8601 string; its Kind decides whether an offset
        /// is included.
        /// </summary>
        public DateTime ModifiedDate { get; set; }
        
        /// <summary>
        /// The values of Type, as the updater (008) reads them.
        /// </summary>
        public enum ModuleTypes
        {
            CorePlugins = 0,
            LinkUnit = 1,
            AuthorizeUnit = 2,
            Falcon = 3,
            Base = 4
        }
    }
}
