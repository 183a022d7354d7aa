/*
 * Serializable record pairing an application type and file path with its list of plugins.
 */
using System;
using System.Collections.Generic;

namespace Fentenor.Plugin.Manager
{
    [Serializable]
    public class AppPlugin
    {
        public int AppType { get; set; }

        public string FilePath { get; set; }

       /// <summary>
       /// Starts as an empty list rather than null when constructed.
       /// </summary>
       public List<PluginObject> PluginList { get; set; } = new List<PluginObject>();

        
    }
}
