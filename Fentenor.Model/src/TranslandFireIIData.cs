using System;
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// Latest state reported by the fire-gate controller.
    /// </summary>
    [Serializable]
    public class TranslandFireIIData : BaseObjectNonActive
    {
        /// <summary>
        /// Clears only the live gate state. LastHeartbeat, DataIndex and the GPS speed flags keep
        /// their values.
        /// </summary>
        public void Reset()
        {
            HeartBeating = false;
            GateOpen = false;
            AutoMode = false;
            // This is the enum's zero value, which may differ from the Unknown used as the initial
            // value below.
            GateLevel = default(E_TranslandFireIILevel);
        }
        public DateTime LastHeartbeat { get; set; }
        public int DataIndex { get; set; }
        public E_TranslandFireIILevel GateLevel { get; set; } = E_TranslandFireIILevel.Level_Unknown;
        public bool GateOpen { get; set; } = false;
        public bool AutoMode { get; set; } = false;
        public bool GPSSpeed { get; set; } = false;
        public bool ReflectedGPSSpeed { get; set; } = false;
        public bool HeartBeating { get; set; } = false;

        /// <summary>
        /// Bit masks of the status byte the Falcon uP forwards (MainControlService.ReceiveTranslandFireII).
        /// Level is the 3-bit E_TranslandFireIILevel read as (b &amp; Level) &gt;&gt; 2; the other bit
        /// positions are assumed in the order the receiver reads them.
        /// </summary>
        public static class PositionFlags
        {
            public const byte GateOpen = 0x01;
            public const byte Auto = 0x02;
            public const byte Level = 0x1C;
            public const byte GPSSpeed = 0x20;
            public const byte ReflectedGPSSpeed = 0x40;
        }
    }
}
