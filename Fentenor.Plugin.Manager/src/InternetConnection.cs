/*
 * Serializable flag for connection activity, with the time it last connected.
 */
using System;

namespace Fentenor.Plugin.Manager
{
    [Serializable]
    public class InternetConnection
    {
        public bool Active { get; set; }

        public DateTime LastConnected { get; set; }
        
    }
}
