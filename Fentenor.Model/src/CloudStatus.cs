/*
 * Tracks the internet and cloud connection states. Both start UnKnown with DateTime.MinValue as
 * the last connection time, so an untouched instance reads as never connected.
 */
using System;
using Fentenor.Enums;


namespace Fentenor.Model
{
    [Serializable]
    public class CloudStatus : BaseObjectNonActive
    {
        public E_ConnectionStatus InternetConnectionActive = E_ConnectionStatus.UnKnown;
        public DateTime InternetConnectionLastConnected = DateTime.MinValue;
        public E_ConnectionStatus CloudConnectionActive = E_ConnectionStatus.UnKnown;
        public DateTime CloudConnectionLastConnected = DateTime.MinValue;
    }
}
