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
        
    }
}
