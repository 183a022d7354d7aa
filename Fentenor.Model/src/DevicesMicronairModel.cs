/*
 * Holds the Micronair device settings: a serial baud rate defaulting to BR57600 and an update rate
 * defaulting to OneSecond.
 */
using System;
using Fentenor.Enums;
using Fentenor.Units;


namespace Fentenor.Model
{
    [Serializable]
    public class DevicesMicronairModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;
        public E_SerialBaudRates BaudRate { get; set; } = E_SerialBaudRates.BR57600;
        public E_MicronairUpdateRates UpdateRate { get; set; } = E_MicronairUpdateRates.OneSecond;

        public DevicesMicronairModel()
        {

        }
    }
}
