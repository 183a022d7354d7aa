using Fentenor.Enums;

namespace Fentenor.Plugin.Infrastructure.FTDI
{
    /// <summary>
    /// The USB link to the bridge board, as FTDIFunctions provides it: the devices found, opening,
    /// supervising and cycling the data channel, and sending whole frames.
    /// </summary>
    public interface IFTDIFunctions
    {
        FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[] DeviceList { get; }

        void StartFTDIActiveTimer();
        void ConnectDevice();
        void ResetFTStatus();
        void DisconnectDevice();

        /// <summary>
        /// Writes the bytes to the data channel and returns the resulting status.
        /// </summary>
        E_FTDIStatus SendData(byte[] byteArray);
    }
}
