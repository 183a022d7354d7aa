// Stand-in for FTDI's managed D2XX wrapper FTD2XX_NET.FTDI (FTD2XX_NET.dll, not served here), with
// only the members 014's FTDIFunctions calls. It is a plain stand-in for the FT900 USB bridge device:
// - one device, described "FT900 D2XX A", is listed while the environment variables
//   FTD2XX_STANDIN_RX and FTD2XX_STANDIN_TX both name files (with no files there is no line to the
//   board, as with the board unplugged);
// - bytes written to the device are appended to the file FTD2XX_STANDIN_TX names;
// - bytes the device sends are taken from the file FTD2XX_STANDIN_RX names, from its start on, keeping
//   a read position, so bytes appended to that file later are read later;
// - GetRxBytesAvailable and the event notification follow that file: the notification handle is set
//   while unread bytes are there.
// Status numbers are those of the D2XX driver (FT_OK = 0 ...).
using System;
using System.IO;
using System.Threading;

namespace FTD2XX_NET
{
    public class FTDI
    {
        private const string DESCRIPTION = "FT900 D2XX A";
        private const string SERIAL_NUMBER = "FT900STANDIN";
        private const uint VERSION = 0x00010000; // stand-in version 1.0.0 in the driver's 0x00MMmmbb form
        private const uint FT_EVENT_RXCHAR = 1;

        // The device's state is shared by every handle object, as the one device is.
        private static readonly object deviceLock = new object();
        private static long rxPosition;
        private static EventWaitHandle rxEventHandle;
        private static Thread rxEventThread;

        private bool isOpen;
        private uint readTimeout;

        #region Enums and types

        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE = 1,
            FT_DEVICE_NOT_FOUND = 2,
            FT_IO_ERROR = 4
        }

        public class FT_DATA_BITS
        {
            public const byte FT_BITS_8 = 0x08;
        }

        public class FT_STOP_BITS
        {
            public const byte FT_STOP_BITS_1 = 0x00;
        }

        public class FT_PARITY
        {
            public const byte FT_PARITY_NONE = 0x00;
        }

        public class FT_FLOW_CONTROL
        {
            public const ushort FT_FLOW_RTS_CTS = 0x0100;
        }

        public class FT_DEVICE_INFO_NODE
        {
            public string SerialNumber;
            public string Description;
        }

        #endregion

        private static string RxFile => Environment.GetEnvironmentVariable("FTD2XX_STANDIN_RX");

        private static string TxFile => Environment.GetEnvironmentVariable("FTD2XX_STANDIN_TX");

        private static bool DevicePresent => !string.IsNullOrEmpty(RxFile) && !string.IsNullOrEmpty(TxFile);

        private static long RxBytesAvailable()
        {
            var file = new FileInfo(RxFile);
            return file.Exists ? Math.Max(0, file.Length - rxPosition) : 0;
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = DevicePresent ? 1u : 0u;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            if (DevicePresent && devicelist.Length > 0)
            {
                devicelist[0] = new FT_DEVICE_INFO_NODE { SerialNumber = SERIAL_NUMBER, Description = DESCRIPTION };
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            if (!DevicePresent || serialnumber != SERIAL_NUMBER)
            {
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            }
            isOpen = true;
            return FT_STATUS.FT_OK;
        }

        /// <summary>Makes the device re-enumerate; as in the wrapper, the handle is closed by it.</summary>
        public FT_STATUS CyclePort()
        {
            if (!isOpen)
            {
                return FT_STATUS.FT_INVALID_HANDLE;
            }
            isOpen = false;
            return FT_STATUS.FT_OK;
        }

        // The line settings have no effect on the file-backed line; they succeed on an open handle.
        public FT_STATUS SetBaudRate(uint BaudRate) => OpenStatus();

        public FT_STATUS SetDataCharacteristics(byte DataBits, byte StopBits, byte Parity) => OpenStatus();

        public FT_STATUS SetFlowControl(ushort FlowControl, byte Xon, byte Xoff) => OpenStatus();

        public FT_STATUS InTransferSize(uint InTransferSize) => OpenStatus();

        public FT_STATUS SetDeadmanTimeout(uint DeadmanTimeout) => OpenStatus();

        public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout)
        {
            if (isOpen)
            {
                readTimeout = ReadTimeout;
            }
            return OpenStatus();
        }

        public FT_STATUS GetLibraryVersion(ref uint LibraryVersion)
        {
            LibraryVersion = VERSION;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDriverVersion(ref uint DriverVersion)
        {
            if (!isOpen)
            {
                return FT_STATUS.FT_INVALID_HANDLE;
            }
            DriverVersion = VERSION;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// With FT_EVENT_RXCHAR (1) in the mask, the handle is set whenever unread bytes are in the
        /// RX file. A later call replaces the handle.
        /// </summary>
        public FT_STATUS SetEventNotification(uint eventmask, EventWaitHandle eventhandle)
        {
            if (!isOpen)
            {
                return FT_STATUS.FT_INVALID_HANDLE;
            }
            lock (deviceLock)
            {
                rxEventHandle = (eventmask & FT_EVENT_RXCHAR) != 0 ? eventhandle : null;
                if (rxEventThread == null)
                {
                    rxEventThread = new Thread(WatchRxFile) { IsBackground = true, Name = "FTD2XX stand-in RX" };
                    rxEventThread.Start();
                }
            }
            return FT_STATUS.FT_OK;
        }

        private static void WatchRxFile()
        {
            while (true)
            {
                lock (deviceLock)
                {
                    try
                    {
                        if (rxEventHandle != null && DevicePresent && RxBytesAvailable() > 0)
                        {
                            rxEventHandle.Set();
                        }
                    }
                    catch (IOException)
                    {
                    }
                }
                Thread.Sleep(10);
            }
        }

        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            if (!isOpen)
            {
                return FT_STATUS.FT_INVALID_HANDLE;
            }
            lock (deviceLock)
            {
                RxQueue = (uint)Math.Min(RxBytesAvailable(), uint.MaxValue);
            }
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Reads up to numBytesToRead bytes; as the driver does, it waits up to the read timeout for
        /// the rest and then returns the bytes it has.
        /// </summary>
        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            if (!isOpen)
            {
                return FT_STATUS.FT_INVALID_HANDLE;
            }
            var wanted = (int)Math.Min(numBytesToRead, (uint)dataBuffer.Length);
            var deadline = DateTime.UtcNow.AddMilliseconds(readTimeout);
            try
            {
                while (true)
                {
                    lock (deviceLock)
                    {
                        if (File.Exists(RxFile))
                        {
                            using (var stream = new FileStream(RxFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                            {
                                stream.Position = rxPosition;
                                var count = stream.Read(dataBuffer, (int)numBytesRead, wanted - (int)numBytesRead);
                                rxPosition += count;
                                numBytesRead += (uint)count;
                            }
                        }
                    }
                    if (numBytesRead >= wanted || DateTime.UtcNow >= deadline)
                    {
                        return FT_STATUS.FT_OK;
                    }
                    Thread.Sleep(1);
                }
            }
            catch (IOException)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            if (!isOpen)
            {
                return FT_STATUS.FT_INVALID_HANDLE;
            }
            try
            {
                lock (deviceLock)
                {
                    using (var stream = new FileStream(TxFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
                    {
                        stream.Write(dataBuffer, 0, numBytesToWrite);
                    }
                }
                numBytesWritten = (uint)numBytesToWrite;
                return FT_STATUS.FT_OK;
            }
            catch (IOException)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        private FT_STATUS OpenStatus()
        {
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_INVALID_HANDLE;
        }
    }
}
